/*
 * VALTATRA's start, login, main screen, passengers, password, settings, backup and exit,
 * through its own forms on the test folder's copy of the data. Message boxes are answered by a
 * timer that records their text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using VALTATRA.Main.BLL;
using VALTATRA.Main.Forms;
using VALTATRA.Main.Forms.Backup;
using VALTATRA.Main.Forms.Passenger;
using VALTATRA.Main.Forms.SystemSet;
using VALTATRA.Public;
using DBHelper;
using SQLite = global::DBHelper.SQLite;
using Xml = global::Utils.Xml;

namespace VALTATRA.Tests
{
    public class ValtatraBaseTests
    {
        private readonly string dir, configDb, passengerDb, configXml;

        public ValtatraBaseTests()
        {
            // xUnit builds a new instance for every test, so these paths and PublicVar._AppPath
            // are reset before each one; the forms and BLL classes under test resolve their files
            // from _AppPath.
            dir = global::Utils.Files.getAppDir();
            PublicVar._AppPath = dir;
            // The data paths use Windows separators, while the photo and backup paths built later
            // use forward slashes; Windows accepts both, so either form reaches the same files.
            configDb = dir + "\\database\\Config.db3";
            passengerDb = dir + "\\database\\Passenger.db3";
            configXml = dir + "\\config\\Config.xml";
        }

        // Runs the action while a timer answers each message box with the given result; returns their texts.
        private static List<string> Answer(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            // Timer resolves to the Windows Forms timer, which ticks only while a message loop
            // runs. A modal message box runs its own loop, so the tick fires while the box is open
            // and can close it.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Only one box is answered per tick because of the break. A second box opened
                    // by the same action is answered on a later tick, and its text is appended in
                    // the order the boxes appeared.
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        // Setting DialogResult on a modal form closes it, which returns control to
                        // the code that showed the box.
                        f.DialogResult = answer;
                        break;
                    }
                }
            };
            timer.Start();
            // The timer is disposed in finally, so a failing action cannot leave it ticking and
            // answering boxes that belong to a later test.
            try { action(); }
            finally { timer.Dispose(); }
            return texts;
        }

        /// <summary>
        /// Reads an instance field, public or not, by its exact name; a wrong name makes GetField
        /// return null and the test fails with an exception.
        /// </summary>
        private static object Get(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Invokes an instance method by name with the given arguments, so private event handlers
        /// can be driven without clicking on screen.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        private static void Click(object o, string handler)
        {
            // Event handlers take (sender, EventArgs); the sender is passed as null, so this only
            // suits handlers that do not read it.
            Call(o, handler, null, EventArgs.Empty);
        }

        private static void Exec(string db, string sql, params object[] values)
        {
            ParamSQL p = new ParamSQL();
            p.sql = sql;
            // Values are bound in order as @p0, @p1, …, so the SQL text must name them the same
            // way. For example, Exec(db, "… WHERE F_Id=@p0", id) binds id to @p0.
            for (int i = 0; i < values.Length; i++)
            {
                p.values.Add("@p" + i, values[i]);
            }
            SQLite.executeNonQuery(db, null, p);
        }

        private string Count(string db, string sql)
        {
            // Returns the first column of the first row as a string, so it serves both for COUNT
            // queries and for reading a single stored value such as a plate number.
            return SQLite.executeScalar(db, sql);
        }

        // A passenger row of T_Person or T_OldPerson, registered on the given day.
        private void AddPassenger(string table, string id, string name, string cardId, string day)
        {
            // The existing row with the same id is removed first, so the test can run repeatedly
            // against the same database without a duplicate key.
            Exec(passengerDb, "DELETE FROM " + table + " WHERE F_Id=@p0", id);
            // The bound values are: @p0 the id, @p1 the name, @p2 the card number, @p3 the day,
            // @p4 the day plus "080000", @p5 the photo path "\day\id.jpg" and @p6 a flag that is
            // "0" for T_Person and "1" for every other table.
            Exec(passengerDb, "INSERT INTO " + table + " VALUES(@p0,'H6O1','0013701000001','A12345',@p1,'','1','01','19800101',@p2,'370100','','','','',"
                + "'370100001','110000001',@p3,'0830','','','005.30',@p4,@p5,@p6,'')",
                id, name, cardId, day, day + "080000", "\\" + day + "\\" + id + ".jpg", table == "T_Person" ? "0" : "1");
        }

        private void SetConfigRow()
        {
            // All rows are deleted first, so exactly one configuration row exists. The login and
            // settings tests rely on that single row being the one they read back.
            Exec(configDb, "DELETE FROM T_ConfigInfo");
            Exec(configDb, "INSERT INTO T_ConfigInfo VALUES(@p0,@p1,@p2,'45','Host','139','Brand','White','',@p3,'','0','')",
                "0013701000001", "370100001", "A12345", "13800000000");
        }

        // Runs Frm_Main as the program does; the step sees the open login or main form on each tick.
        private static void RunMain(Func<Frm_Main, Frm_Login, bool> step)
        {
            // Application.Run below blocks this thread in the main form's message loop, so all
            // checks happen inside timer ticks on the UI thread.
            Frm_Main main = new Frm_Main();
            Timer timer = new Timer();
            timer.Interval = 100;
            int ticks = 0;
            timer.Tick += delegate
            {
                Frm_Login login = null;
                foreach (Form f in Application.OpenForms)
                {
                    if (f is Frm_Login) login = (Frm_Login)f;
                }
                // The step returns true when it is done. The tick counter caps the run at about
                // 300 ticks of 100 ms, roughly 30 seconds, so a screen that never appears cannot
                // hang the test.
                if (step(main, login) || ++ticks > 300)
                {
                    timer.Stop();
                    // The login is closed and main is disposed, which ends Application.Run so the
                    // test can continue with its assertions.
                    if (login != null) login.Close();
                    if (!main.IsDisposed) main.Dispose();
                }
            };
            timer.Start();
            Application.Run(main);
            timer.Dispose();
        }

        [Fact]
        public void Start_OpensLoginOnTheUiThread_AndEndsWhenItCloses()
        {
            bool? loginOnUiThread = null;
            Frm_Main shown = null;
            RunMain(delegate (Frm_Main main, Frm_Login login)
            {
                shown = main;
                // The step never returns true. It only closes the login, so the run ends when the
                // program itself disposes the main form, which is what the last assertion checks.
                if (login == null) return false;
                loginOnUiThread = !login.InvokeRequired;
                login.Close();
                return false;
            });
            // If the login never appeared, loginOnUiThread stays null and Assert.True fails on it.
            Assert.True(loginOnUiThread);
            Assert.True(shown.IsDisposed);
        }

        [Fact]
        public void Login_ChecksPassword_AndLoadsSettings()
        {
            Exec(configDb, "DELETE FROM T_UserInfo");
            Exec(configDb, "INSERT INTO T_UserInfo VALUES(@p0)", "123456");
            Xml.setAttribute(configXml, "config", "savedays", "days", "7");
            SetConfigRow();
            Environment.SetEnvironmentVariable("DEVICE_IMEI", "860000000000123");

            Assert.True(Login.Func_CheckPassWord("123456"));
            Assert.False(Login.Func_CheckPassWord("654321"));
            Assert.False(Login.Func_CheckPassWord(""));
            // _AppPath is cleared so the next assertion proves that getFileConfig sets it back to
            // the application folder rather than keeping the constructor's value.
            PublicVar._AppPath = "";
            Assert.True(Login.getFileConfig());
            Assert.Equal(dir, PublicVar._AppPath);
            // The assertions expect getFileConfig to take _IMEI from the DEVICE_IMEI environment
            // variable set above, and _ClearDay from the savedays entry of Config.xml.
            Assert.Equal("860000000000123", PublicVar._IMEI);
            Assert.Equal("7", PublicVar._ClearDay);
            // SetConfigRow leaves exactly one row, and the call is expected to return 1 and copy
            // that row's company, plate, SIM and station values into PublicVar.
            Assert.Equal(1, Login.getDataBaseConfig());
            Assert.Equal("0013701000001", PublicVar._CompanyNum);
            Assert.Equal("A12345", PublicVar._CarCode);
            Assert.Equal("13800000000", PublicVar._Sim);
            Assert.Equal("370100001", PublicVar._StationNum);
        }

        [Fact]
        public void Login_ClearDataBase_PurgesOnlyUploadedRowsOlderThanSaveDays()
        {
            // With save days set to 7, a row dated 10 days back is past the limit, while a row
            // dated today is within it.
            string old = DateTime.Now.AddDays(-10).ToString("yyyyMMdd"), today = DateTime.Now.ToString("yyyyMMdd");
            AddPassenger("T_OldPerson", "0013701000001" + old + "900001", "Old", "370102198001019001", old);
            AddPassenger("T_OldPerson", "0013701000001" + today + "900002", "New", "370102198001019002", today);
            AddPassenger("T_Person", "0013701000001" + old + "900003", "Waiting", "370102198001019003", old);
            // The photo sits under photo/person at the same relative path that AddPassenger
            // stores, "\day\id.jpg", so the purge can locate and delete it along with the row.
            string photo = dir + "/photo/person/" + old + "/0013701000001" + old + "900001.jpg";
            Directory.CreateDirectory(Path.GetDirectoryName(photo));
            File.WriteAllText(photo, "jpg");
            PublicVar._ClearDay = "7";

            Login.ClearDataBase();

            // Only the old uploaded row and its photo go. The uploaded row from today and the old
            // row still waiting in T_Person both remain.
            Assert.Equal("0", Count(passengerDb, "SELECT COUNT(0) FROM T_OldPerson WHERE F_NAME='Old'"));
            Assert.False(File.Exists(photo));
            Assert.Equal("1", Count(passengerDb, "SELECT COUNT(0) FROM T_OldPerson WHERE F_NAME='New'"));
            Assert.Equal("1", Count(passengerDb, "SELECT COUNT(0) FROM T_Person WHERE F_NAME='Waiting'"));
        }

        [Fact]
        public void MainScreen_ShowsCountsOrdersCrewAndSavedChoice_AndOrderChangeRefreshesRoute()
        {
            Exec(configDb, "DELETE FROM T_UserInfo");
            Exec(configDb, "INSERT INTO T_UserInfo VALUES(@p0)", "123456");
            SetConfigRow();
            // Rows from earlier runs are removed by their test id prefix and crew phone patterns,
            // so only this test's orders, stops and crew members match.
            Exec(configDb, "DELETE FROM T_OrderInfo WHERE F_OrderId LIKE 'H6O%'");
            Exec(configDb, "DELETE FROM T_RouteInfo WHERE F_OrderId LIKE 'H6O%'");
            Exec(configDb, "DELETE FROM T_SuiteInfo WHERE F_TEL LIKE '1391111111_' OR F_TEL LIKE '1392222222_'");
            Exec(configDb, "INSERT INTO T_OrderInfo VALUES('H6O1','1','Aa','A','0830','3','Cc','C','005.30','0','')");
            Exec(configDb, "INSERT INTO T_OrderInfo VALUES('H6O2','1','Aa','A','1415','4','Dd','D','004.00','0','')");
            // Each order gets stops numbered 001 upward and ends with 999. H6O2 has two stops, so
            // its route reads "Aa->Dd"; H6O1 has three, so it reads "Aa->Bb->Cc".
            foreach (string[] r in new string[][] { new[] { "H6O1", "001", "Aa" }, new[] { "H6O1", "002", "Bb" }, new[] { "H6O1", "999", "Cc" }, new[] { "H6O2", "001", "Aa" }, new[] { "H6O2", "999", "Dd" } })
            {
                Exec(configDb, "INSERT INTO T_RouteInfo(F_OrderId,F_RouteNum,F_RouteName) VALUES(@p0,@p1,@p2)", r[0], r[1], r[2]);
            }
            Exec(configDb, "INSERT INTO T_SuiteInfo VALUES('1','Li','13911111111')");
            Exec(configDb, "INSERT INTO T_SuiteInfo VALUES('2','Wang','13922222222')");
            string orderXml = dir + "\\config\\OrderConfig.xml";
            // OrderConfig.xml stores the last choice: order H6O2 and crew member Wang. The main
            // screen is expected to restore both.
            Xml.setAttribute(orderXml, "config", "order", "id", "H6O2");
            Xml.setAttribute(orderXml, "config", "order", "name", "Aa—>Dd");
            Xml.setAttribute(orderXml, "config", "order", "time", "14:15");
            Xml.setAttribute(orderXml, "config", "person", "value", "Wang 13922222222");

            bool loggedIn = false;
            string org = null, counts = null, savedOrder = null, route = null, changedRoute = null;
            List<string> crew = new List<string>();
            RunMain(delegate (Frm_Main main, Frm_Login login)
            {
                // On the first tick that finds the login, the password is typed and the login
                // handler is invoked; later ticks wait until the login is gone and the main form
                // is shown.
                if (login != null && !loggedIn)
                {
                    loggedIn = true;
                    ((TextBox)Get(login, "Txt_Password")).Text = "123456";
                    Click(login, "Btn_LoginClick");
                    return false;
                }
                if (login != null || !loggedIn || !main.Visible) return false;
                ComboBox order = (ComboBox)Get(main, "Cb_Order");
                org = ((Label)Get(main, "lbl_Org")).Text;
                counts = ((Label)Get(main, "lbl_UploadInfo")).Text;
                savedOrder = (string)order.SelectedValue;
                route = ((Label)Get(main, "lbl_Station")).Text;
                foreach (Control c in ((Panel)Get(main, "Pnl_PersonList")).Controls)
                {
                    // A checked crew box is recorded with a trailing "+", so the expected ["Li",
                    // "Wang+"] means only the saved member is ticked.
                    if (c is CheckBox && (c.Text == "Li" || c.Text == "Wang")) crew.Add(c.Text + (((CheckBox)c).Checked ? "+" : ""));
                }
                // Setting SelectedValue runs the change handler at once, so the route label can be
                // read on the very next line.
                order.SelectedValue = "H6O1";
                changedRoute = ((Label)Get(main, "lbl_Station")).Text;
                return true;
            });
            // The test rows are removed before the assertions, so they are cleared even when an
            // assertion fails.
            Exec(configDb, "DELETE FROM T_OrderInfo WHERE F_OrderId LIKE 'H6O%'");
            Exec(configDb, "DELETE FROM T_RouteInfo WHERE F_OrderId LIKE 'H6O%'");
            Exec(configDb, "DELETE FROM T_SuiteInfo WHERE F_TEL LIKE '1391111111_' OR F_TEL LIKE '1392222222_'");

            Assert.Equal("济南市公安局", org);
            // The expected counts are read from the database, because other tests add passenger
            // rows to the same file.
            Assert.Equal("未上传乘客【" + Count(passengerDb, "SELECT COUNT(0) FROM T_Person") + "】条  已上传乘客【" + Count(passengerDb, "SELECT COUNT(0) FROM T_OldPerson") + "】条", counts);
            Assert.Equal("H6O2", savedOrder);
            Assert.Equal("Aa->Dd", route);
            Assert.Equal(new[] { "Li", "Wang+" }, crew.ToArray());
            Assert.Equal("Aa->Bb->Cc", changedRoute);
        }

        [Fact]
        public void Passengers_ListQueryDetailsAndDeleteNotUploaded()
        {
            string today = DateTime.Now.ToString("yyyyMMdd");
            string id1 = "0013701000001" + today + "910001", id2 = "0013701000001" + today + "910002";
            AddPassenger("T_Person", id1, "Liu", "370102198001019101", today);
            AddPassenger("T_Person", id2, "Chen", "370102198001019102", today);
            AddPassenger("T_OldPerson", "0013701000001" + today + "910003", "Zhang", "370102198001019103", today);
            PublicVar._CarCode = "A12345";

            FormPassenger list = new FormPassenger();
            list.Show();
            DataGrid grid = (DataGrid)Get(list, "dataGridPassengerList");
            // The waiting count is read from the database rather than fixed, since earlier runs
            // may have left T_Person rows.
            string waiting = Count(passengerDb, "SELECT COUNT(0) FROM T_Person WHERE F_IsUpload='0'");
            Assert.Equal("共 " + waiting + " 条信息", ((Label)Get(list, "lblRowCount")).Text);

            FormDetails details = new FormDetails();
            details.PaId = id2;
            details.Tablename = "T_Person";
            details.Show();
            Assert.Equal("Chen", ((TextBox)Get(details, "txtname")).Text);
            Assert.Equal("5", ((TextBox)Get(details, "txttimespan")).Text);
            details.Dispose();

            int row = 0;
            while (grid[row, 0].ToString() != id2) row++;
            grid.CurrentRowIndex = row;
            // Answering No must leave the row in place; answering Yes then deletes only id2, and
            // the list count drops by exactly one.
            Assert.Equal(new[] { "确定要删除吗？" }, Answer(DialogResult.No, () => Call(list, "deleteMenu")).ToArray());
            Assert.Equal("1", Count(passengerDb, "SELECT COUNT(0) FROM T_Person WHERE F_Id='" + id2 + "'"));
            List<string> texts = Answer(DialogResult.Yes, () => Call(list, "deleteMenu"));
            Assert.Contains("信息删除成功", texts);
            Assert.Equal("0", Count(passengerDb, "SELECT COUNT(0) FROM T_Person WHERE F_Id='" + id2 + "'"));
            Assert.Equal("1", Count(passengerDb, "SELECT COUNT(0) FROM T_Person WHERE F_Id='" + id1 + "'"));
            Assert.Equal("共 " + (int.Parse(waiting) - 1) + " 条信息", ((Label)Get(list, "lblRowCount")).Text);

            FormQuery query = new FormQuery();
            ((TextBox)Get(query, "txtcardid")).Text = "019103";
            ((RadioButton)Get(query, "rbtupload")).Checked = true;
            Click(query, "menuItemOk_Click");
            Assert.Equal("T_OldPerson", query.tablename);
            // The list's private table name and filter are set by hand, and then bindList reloads
            // the grid.
            list.GetType().GetField("TableName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(list, query.tablename);
            list.GetType().GetField("filter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(list, query.sql);
            Call(list, "bindList", 0);
            Assert.Equal("共 1 条信息", ((Label)Get(list, "lblRowCount")).Text);
            Assert.Equal("Zhang", grid[0, 1].ToString());
            list.Dispose();
        }

        [Fact]
        public void ChangePassword_RefusesWrongOldPassword_ThenStoresNewOne()
        {
            Exec(configDb, "DELETE FROM T_UserInfo");
            Exec(configDb, "INSERT INTO T_UserInfo VALUES(@p0)", "123456");
            PublicVar._PassWord = "123456";
            Frm_UpdatePwd f = new Frm_UpdatePwd();
            ((TextBox)Get(f, "txt_oldpwd")).Text = "111111";
            ((TextBox)Get(f, "txt_newpwd1")).Text = "abc123";
            ((TextBox)Get(f, "txt_newpwd2")).Text = "abc123";
            // A wrong old password only shows the message; the stored password is still the old
            // one.
            Assert.Equal(new[] { "旧口令与现有口令不一致!" }, Answer(DialogResult.OK, () => Call(f, "UpdatePWD")).ToArray());
            Assert.True(Login.Func_CheckPassWord("123456"));

            ((TextBox)Get(f, "txt_oldpwd")).Text = "123456";
            Assert.Equal(new[] { "口令修改成功!" }, Answer(DialogResult.OK, () => Call(f, "UpdatePWD")).ToArray());
            Assert.True(Login.Func_CheckPassWord("abc123"));
            Assert.False(Login.Func_CheckPassWord("123456"));
            Assert.Equal("abc123", PublicVar._PassWord);
            // The password is put back to the value the other tests log in with.
            Exec(configDb, "UPDATE T_UserInfo SET F_UserPass=@p0", "123456");
            f.Dispose();
        }

        [Fact]
        public void Settings_SaveVehicleToConfigInfo_AndNetworkAndDaysToConfigXml()
        {
            SetConfigRow();
            Frm_SystemSetting f = new Frm_SystemSetting();
            f.Show();
            Assert.Equal("A12345", ((TextBox)Get(f, "txt_Cph")).Text);
            ((TextBox)Get(f, "txt_Cph")).Text = "";
            // An empty plate is refused with a message before anything is saved.
            Assert.Equal(new[] { "请输入车牌号。" }, Answer(DialogResult.OK, () => Click(f, "Btn_SaveCompany_Click")).ToArray());
            ((TextBox)Get(f, "txt_Cph")).Text = "B54321";
            ((TextBox)Get(f, "txt_Sim")).Text = "13700000000";
            Answer(DialogResult.OK, () => Click(f, "Btn_SaveCompany_Click"));
            // After the save, the table still holds a single row, so the existing row is updated
            // rather than a second one added.
            Assert.Equal("1", Count(configDb, "SELECT COUNT(0) FROM T_ConfigInfo"));
            Assert.Equal("B54321", Count(configDb, "SELECT F_CARCODE FROM T_ConfigInfo"));
            Assert.Equal("13700000000", Count(configDb, "SELECT F_SIM FROM T_ConfigInfo"));
            Assert.Equal("B54321", PublicVar._CarCode);

            ((TextBox)Get(f, "txt_Port")).Text = "80a";
            // A port containing a letter is refused with a message.
            Assert.Equal(new[] { "服务器端口只能填写数字" }, Answer(DialogResult.OK, () => Click(f, "Btn_Upload_Click")).ToArray());
            ((TextBox)Get(f, "txt_Port")).Text = "8732";
            ((NumericUpDown)Get(f, "numericUpDownTimeOut")).Value = 60;
            ((NumericUpDown)Get(f, "numericUpDownSaveDay")).Value = 15;
            // Both handlers run inside one Answer call, so the message box from each one is closed
            // in turn.
            Answer(DialogResult.OK, () => { Click(f, "Btn_Upload_Click"); Click(f, "Btn_Clear_Click"); });
            Assert.Equal("8732", Xml.getAttribute(configXml, "config", "server", "port"));
            Assert.Equal("60", Xml.getAttribute(configXml, "config", "server", "timeout"));
            Assert.Equal("15", Xml.getAttribute(configXml, "config", "savedays", "days"));
            // The port is set back so later runs start from the same server settings.
            Xml.setAttribute(configXml, "config", "server", "port", "8731");
            f.Dispose();
        }

        [Fact]
        public void SystemSet_InsertsTheVehicleWhenNoRowExists()
        {
            Exec(configDb, "DELETE FROM T_ConfigInfo");
            // ValidateExit reports whether a configuration row exists: false on the empty table,
            // true after the insert.
            Assert.False(SystemSet.ValidateExit());
            VALTATRA.Main.Model.ConfigInfo c = new VALTATRA.Main.Model.ConfigInfo();
            c.CarId = "0013701000009"; c.STATIONID = "370100001"; c.CARCODE = "C1"; c.CAR_MAXNUM = "9"; c.CAR_HOST = "H";
            c.CAR_HOST_TEL = "1"; c.CAR_BRAND = "B"; c.CAR_COLOR = "W"; c.MEMO = ""; c.SIM = "2"; c.REGTIME = "20260101000000"; c.IsUpload = "0";
            SystemSet.InsertConfigInfo(c);
            Assert.True(SystemSet.ValidateExit());
            Assert.Equal("0013701000009", SystemSet.getConfigInfo().CarId);
        }

        [Fact]
        public void Backup_CopiesDataToTodaysFolder_AndRestoresIt()
        {
            string day = DateTime.Now.ToString("yyyyMMdd");
            Exec(configDb, "DELETE FROM T_SuiteInfo WHERE F_Name='Before'");
            // The marker row is written before the backup, deleted afterwards, and is expected to
            // return after the restore. This proves that Config.db3 was copied both ways.
            Exec(configDb, "INSERT INTO T_SuiteInfo VALUES('1','Before','1')");
            Directory.CreateDirectory(dir + "/photo/person");
            Frm_BackUp f = new Frm_BackUp();
            f.Show();
            List<string> texts = Answer(DialogResult.Yes, delegate
            {
                Click(f, "buttonBackup_Click");
                // The backup finishes on its own. The loop pumps messages for up to 5 seconds
                // until PersonKey.xml appears, then 2 more seconds so the result box appears and
                // is answered.
                for (int i = 0; i < 100 && !File.Exists(dir + "/备份/" + day + "/config/PersonKey.xml"); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                for (int i = 0; i < 40; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            });
            Assert.Contains("数据备份成功", texts);
            Assert.True(File.Exists(dir + "/备份/" + day + "/database/Config.db3"));
            Assert.Contains(day, ((ComboBox)Get(f, "cbBackupList")).Items.Cast<object>().Select(o => o.ToString()));

            Exec(configDb, "DELETE FROM T_SuiteInfo WHERE F_Name='Before'");
            ((ComboBox)Get(f, "cbBackupList")).Text = day;
            texts = Answer(DialogResult.Yes, delegate
            {
                Click(f, "buttonRecover_Click");
                // The wait ends once the marker row is back, or after 5 seconds; the extra pumping
                // lets the success box be shown and recorded.
                for (int i = 0; i < 100 && Count(configDb, "SELECT COUNT(0) FROM T_SuiteInfo WHERE F_Name='Before'") == "0"; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                for (int i = 0; i < 40; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            });
            Assert.Contains("数据恢复成功,请重新启动软件!", texts);
            Assert.Equal("1", Count(configDb, "SELECT COUNT(0) FROM T_SuiteInfo WHERE F_Name='Before'"));

            // A backup without its database folder fails to restore, and the form can still close.
            Directory.CreateDirectory(dir + "/备份/20000101/config");
            ((ComboBox)Get(f, "cbBackupList")).Text = "20000101";
            texts = Answer(DialogResult.Yes, delegate
            {
                Click(f, "buttonRecover_Click");
                for (int i = 0; i < 60; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            });
            // The dated folder is removed before the assertions, so a failed check does not leave
            // a broken backup in the list.
            Directory.Delete(dir + "/备份/20000101", true);
            Assert.Contains(texts, t => t.StartsWith("数据恢复失败!"));
            System.ComponentModel.CancelEventArgs closing = new System.ComponentModel.CancelEventArgs();
            // Closing the form after a failed restore must not be cancelled.
            Call(f, "FormBackup_Closing", f, closing);
            Assert.False(closing.Cancel);
            f.Dispose();
        }

        [Fact]
        public void Exit_AsksForConfirmation()
        {
            Frm_Main main = new Frm_Main();
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            Assert.Equal(new[] { "确定要退出吗？" }, Answer(DialogResult.No, () => Call(main, "Frm_Main_Closing", main, e)).ToArray());
            Assert.True(e.Cancel);
            // The same event args are passed again while Cancel is still true, so the test
            // requires the handler to clear Cancel when the answer is Yes.
            Answer(DialogResult.Yes, () => Call(main, "Frm_Main_Closing", main, e));
            Assert.False(e.Cancel);
        }
    }
}
