/*
 * Activation, uploads and time sync through VALTATRA's forms and WS, against the server
 * stand-in started on a free loopback port, with Config.xml pointed at it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;
using VALTATRA.COM.Model;
using VALTATRA.Main.Forms;
using VALTATRA.Main.Forms.SystemSet;
using VALTATRA.Main.Forms.TimeSync;
using VALTATRA.Public;
using SQLite = global::DBHelper.SQLite;
using Xml = global::Utils.Xml;

namespace VALTATRA.Tests
{
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// Each fixture instance gets its own folder under the temp path, named with a new GUID, so
        /// parallel runs never share devices, uploads or clock files.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "valtatra-server-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        private readonly global::Server.Server server;

        public ServerFixture()
        {
            Directory.CreateDirectory(Dir);
            // Two registered devices: the first row's IMEI is ServerTests.ON, which activates as
            // company 4401 and car 粤A12345; the second is OFF, which the tests expect to be
            // refused as disabled.
            File.WriteAllText(Path.Combine(Dir, "devices.txt"), "861000000000001,4401,4401000000001,粤A12345,1\n861000000000002,4402,4402000000002,粤B54321,0\n");
            // Binding to port 0 makes the OS pick a free loopback port; it is read back and
            // released so the server can bind it next.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // Uploads land under Dir/uploads, which ServerTests.stored reads back as
            // uploads/<method>/<IMEI>_<id>.xml.
            server = new global::Server.Server(Path.Combine(Dir, "devices.txt"), Port, Path.Combine(Dir, "uploads"));
            server.Start();
        }

        public void Dispose()
        {
            // The server is stopped before Dir is deleted recursively, which also removes the
            // uploads folder and any clock file the tests wrote.
            server.Stop();
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// xUnit shares one ServerFixture across every test here but builds a new ServerTests per test,
    /// so the constructor resets config, environment and tables before each one.
    /// </summary>
    public class ServerTests : IClassFixture<ServerFixture>, IDisposable
    {
        /// <summary>
        /// UNKNOWN has no row in devices.txt; ON and OFF match its two rows.
        /// </summary>
        private const string ON = "861000000000001", OFF = "861000000000002", UNKNOWN = "861000000000009";
        private readonly ServerFixture server;
        private readonly string config, clock, passengerDb, configDb;
        /// <summary>
        /// The process's previous DEVICE_IMEI and DEVICE_CLOCK_FILE values are captured here so
        /// Dispose can restore them after each test.
        /// </summary>
        private readonly string imei = Environment.GetEnvironmentVariable("DEVICE_IMEI"), clockFile = Environment.GetEnvironmentVariable("DEVICE_CLOCK_FILE");

        public ServerTests(ServerFixture server)
        {
            this.server = server;
            // _AppPath must be set before the paths below are built, because Config.xml and both
            // databases are resolved from it.
            PublicVar._AppPath = global::Utils.Files.getAppDir();
            config = PublicVar._AppPath + "\\config\\Config.xml";
            passengerDb = PublicVar._AppPath + "\\database\\Passenger.db3";
            configDb = PublicVar._AppPath + "\\database\\Config.db3";
            // Config.xml is pointed at the fixture's loopback port, so every form under test talks
            // to this fixture's server.
            Xml.setAttribute(config, "config", "server", "ip", "127.0.0.1");
            Xml.setAttribute(config, "config", "server", "port", server.Port.ToString());
            Xml.setAttribute(config, "config", "server", "timeout", "10");
            // The clock file is deleted up front so a test can tell from its existence whether the
            // code set the clock.
            clock = Path.Combine(server.Dir, "clock.txt");
            File.Delete(clock);
            Environment.SetEnvironmentVariable("DEVICE_CLOCK_FILE", clock);
            // ON is the default device; refusal tests switch DEVICE_IMEI themselves.
            Environment.SetEnvironmentVariable("DEVICE_IMEI", ON);
            // All five tables are emptied so COUNT and F_IsUpload checks see only rows the current
            // test inserted.
            SQLite.executeNonQuery(passengerDb, "DELETE FROM T_Person");
            SQLite.executeNonQuery(passengerDb, "DELETE FROM T_OldPerson");
            SQLite.executeNonQuery(configDb, "DELETE FROM T_ConfigInfo");
            SQLite.executeNonQuery(configDb, "DELETE FROM T_OrderInfo");
            SQLite.executeNonQuery(configDb, "DELETE FROM T_RouteInfo");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("DEVICE_IMEI", imei);
            Environment.SetEnvironmentVariable("DEVICE_CLOCK_FILE", clockFile);
        }

        /// <summary>
        /// Runs the form's worker method on this thread (the form's own), returns the text shown.
        /// </summary>
        private static string run(Form form, string method)
        {
            // The using block disposes the form once its message has been read.
            using (form)
            {
                // Reading Handle creates the window handle on this thread before the method runs.
                IntPtr handle = form.Handle;
                // GetMethod finds a private instance method by name and calls it with no
                // arguments; a wrong name makes GetMethod return null and the call throw.
                form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                // The result is whatever the form left in its control named lblMessage.
                return form.Controls["lblMessage"].Text;
            }
        }

        private static string upload(int flag)
        {
            Frm_Upload form = new Frm_Upload();
            // Flag picks what Frm_Upload sends: 0 passengers, 1 vehicle, 2 orders, as the tests
            // below use it.
            form.Flag = flag;
            return run(form, "upload");
        }

        private T stored<T>(string method, string id)
        {
            // For example method "uploadCarInfo" and id "4401000000001" open
            // uploads/uploadCarInfo/861000000000001_4401000000001.xml.
            using (FileStream fs = File.OpenRead(Path.Combine(server.Dir, "uploads", method, ON + "_" + id + ".xml")))
                return (T)new XmlSerializer(typeof(T)).Deserialize(fs);
        }

        private void addPassengers()
        {
            // Rows differ only in the trailing digit n, so n = "2" gives record id
            // 4401000000001202612180002 and name 张三2; both rows carry F_IsUpload '0'.
            foreach (string n in new[] { "1", "2" })
                SQLite.executeNonQuery(passengerDb, "INSERT INTO T_Person VALUES('440100000000120261218000" + n + "','T01','4401','4401000000001','张三" + n + "','ZS','1','01','19800101','44010019800101001" + n + "','440100','广州','20100101','20300101','公安局','S1','S2','20261218','0800','李四','1380000','200','20261218080000','','0','')");
        }

        private void addVehicle(string carId)
        {
            // The inserted row has F_IsUpload '0'; an empty carId is used to trigger the server's
            // format refusal.
            SQLite.executeNonQuery(configDb, "INSERT INTO T_ConfigInfo VALUES('" + carId + "','4401','粤A12345','40','王五','1390000','宇通','白','','1350000','20261218080000','0','')");
        }

        private string count(string db, string sql)
        {
            return SQLite.executeScalar(db, sql);
        }

        [Fact]
        public void ActivateDevice_WritesCompanyAndSetsClock()
        {
            // czid is blanked first so the assertions can only pass if activation writes it.
            Xml.setAttribute(config, "config", "company", "czid", "");
            FormActive form = new FormActive();
            form.imei = ON;
            Assert.Equal("设备激活成功", run(form, "activeDevice"));
            // All three values come from the ON row of devices.txt.
            Assert.Equal("4401", Xml.getAttribute(config, "config", "company", "czid"));
            Assert.Equal("4401000000001", Xml.getAttribute(config, "config", "company", "carid"));
            Assert.Equal("粤A12345", Xml.getAttribute(config, "config", "company", "carcode"));
            // Activation must also write the clock file as a 14-digit yyyyMMddHHmmss timestamp.
            Assert.Matches("^[0-9]{14}$", File.ReadAllText(clock));
        }

        [Fact]
        public void ActivateDevice_RefusesUnknownAndDisabledDevice()
        {
            Xml.setAttribute(config, "config", "company", "czid", "");
            FormActive form = new FormActive();
            form.imei = UNKNOWN;
            Assert.Equal("设备激活失败或未注册", run(form, "activeDevice"));
            form = new FormActive();
            form.imei = OFF;
            Assert.Equal("企业已停用,无法激活设备!", run(form, "activeDevice"));
            // Neither refusal may write company data or touch the clock.
            Assert.Equal("", Xml.getAttribute(config, "config", "company", "czid"));
            Assert.False(File.Exists(clock));
        }

        [Fact]
        public void UploadPassengers_MovesRowsToOldPerson()
        {
            addPassengers();
            // A successful passenger upload empties T_Person and leaves both rows in T_OldPerson
            // marked uploaded.
            Assert.Equal("上传完成,共2条", upload(0));
            Assert.Equal("0", count(passengerDb, "SELECT COUNT(*) FROM T_Person"));
            Assert.Equal("2", count(passengerDb, "SELECT COUNT(*) FROM T_OldPerson WHERE F_IsUpload='1'"));
            Assert.Equal("张三2", stored<PersonInfo>("uploadPassengerInfo", "4401000000001202612180002").F_NAME);
        }

        [Fact]
        public void UploadVehicle_MarksConfigInfo()
        {
            addVehicle("4401000000001");
            Assert.Equal("上传完成,共1条", upload(1));
            // The single vehicle row is flagged F_IsUpload = 1 after sending.
            Assert.Equal("1", count(configDb, "SELECT F_IsUpload FROM T_ConfigInfo"));
            Assert.Equal("粤A12345", stored<ConfigInfo>("uploadCarInfo", "4401000000001").CARCODE);
        }

        [Fact]
        public void UploadOrders_SendsRoutesAndMarksOrders()
        {
            foreach (string n in new[] { "1", "2" })
            {
                // Each order gets route 2 inserted before route 1, so the sent Order_RouteId
                // "S1,S2" shows routes ordered by F_RouteNum, not insertion order.
                SQLite.executeNonQuery(configDb, "INSERT INTO T_OrderInfo VALUES('T0" + n + "','S1','广州','GZ','0800','S2','深圳','SZ','002.30','0','')");
                SQLite.executeNonQuery(configDb, "INSERT INTO T_RouteInfo(F_OrderId,F_RouteNum,F_RouteId,F_RouteName,F_RouteName_PY,F_RunTimeLen,F_RouteType,F_IsUpload,F_UploadTime) VALUES('T0" + n + "','2','S2','深圳','SZ','002.30','2','0','')");
                SQLite.executeNonQuery(configDb, "INSERT INTO T_RouteInfo(F_OrderId,F_RouteNum,F_RouteId,F_RouteName,F_RouteName_PY,F_RunTimeLen,F_RouteType,F_IsUpload,F_UploadTime) VALUES('T0" + n + "','1','S1','广州','GZ','000.00','0','0','')");
            }
            Assert.Equal("上传完成,共2条", upload(2));
            Assert.Equal("2", count(configDb, "SELECT COUNT(*) FROM T_OrderInfo WHERE F_IsUpload='1'"));
            OrderInfo order = stored<OrderInfo>("uploadOrderInfo", "T02");
            Assert.Equal("S1,S2", order.Order_RouteId);
            Assert.Equal("广州,深圳", order.Order_RouteName);
        }

        [Fact]
        public void SyncTime_SetsClockFromServer()
        {
            Assert.Equal("日期时间同步成功", run(new Frm_TimeSync(), "syncDateTime"));
            System.DateTime set = System.DateTime.ParseExact(File.ReadAllText(clock), "yyyyMMddHHmmss", null);
            // The server's time must land in the clock file within one minute of local time.
            Assert.True(Math.Abs((set - System.DateTime.Now).TotalMinutes) < 1);
        }

        [Fact]
        public void Refusals_UnregisteredAndDisabledDeviceUploadNothing()
        {
            addPassengers();
            Environment.SetEnvironmentVariable("DEVICE_IMEI", UNKNOWN);
            // Both an unregistered and a disabled IMEI must be refused for uploads and time sync
            // alike.
            Assert.Equal("软件未注册", upload(0));
            Assert.Equal("软件未注册", run(new Frm_TimeSync(), "syncDateTime"));
            Environment.SetEnvironmentVariable("DEVICE_IMEI", OFF);
            Assert.Equal("软件已停用", upload(0));
            Assert.Equal("软件已停用", run(new Frm_TimeSync(), "syncDateTime"));
            // Refused uploads leave both passengers unsent and no clock file written.
            Assert.Equal("2", count(passengerDb, "SELECT COUNT(*) FROM T_Person WHERE F_IsUpload='0'"));
            Assert.False(File.Exists(clock));
        }

        [Fact]
        public void Refusals_BadFormatLeavesVehicleUnmarked()
        {
            addVehicle("");
            Assert.Equal("车辆信息格式不正确", upload(1));
            Assert.Equal("0", count(configDb, "SELECT F_IsUpload FROM T_ConfigInfo"));
        }

        [Fact]
        public void Refusals_ServerNotRunningLeavesRowsUnmarked()
        {
            // A fresh free port with no listener makes the upload's connection fail.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Xml.setAttribute(config, "config", "server", "port", ((IPEndPoint)l.LocalEndpoint).Port.ToString());
            l.Stop();
            addPassengers();
            // The failure message must not contain the word that the completion message starts
            // with.
            Assert.DoesNotContain("上传", upload(0));
            Assert.Equal("2", count(passengerDb, "SELECT COUNT(*) FROM T_Person WHERE F_IsUpload='0'"));
        }
    }
}
