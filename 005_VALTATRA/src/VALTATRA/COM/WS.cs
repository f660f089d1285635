/*
 * Sends locally stored vehicle, schedule and passenger records to the SOAP service and records the
 * outcome in the SQLite databases. It also activates the device and sets the system clock from
 * server replies. Every public operation takes the same path: build an XML payload from one
 * database row, bring up GPRS, call a fresh HDTYRSBSTWebService carrying the shared Header, turn
 * the reply code into a message raised through CallWebEvent, and update the database only on
 * success. The constructor must succeed first, because it reads the server address, timeout and
 * header values that every later call reuses. Failures are both raised as an event message and
 * rethrown as a plain Exception that keeps only the original message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;

using VALTATRA.COM.VALTATRAService;

using VALTATRA.COM.Model;
using VALTATRA.DBHelper;
using VALTATRA.Utils;

namespace VALTATRA.COM
{
    public class WS
    {

        /// <summary>
        /// 系统时间结构体
        /// </summary>
        private struct SYSTEMTIME
        {
            /// <summary>
            /// These eight 16-bit fields must stay in this exact order, because the structure is
            /// passed by reference to the native SetLocalTime, which reads them by position as
            /// year, month, day of week, day, hour, minute, second and milliseconds.
            /// </summary>
            public ushort wYear;

            public ushort wMonth;

            /// <summary>
            /// Filled from DayOfWeek, where Sunday is 0, which matches the numbering the native
            /// structure uses.
            /// </summary>
            public ushort wDayOfWeek;

            public ushort wDay;

            public ushort wHour;

            public ushort wMinute;

            public ushort wSecond;

            public ushort wMilliseconds;
        }

        #region 变量定义

        /// <summary>
        /// 配置文件
        /// </summary>
        private const string CONFIG_FILE = @"\config\Config.xml";

        /// <summary>
        /// 配置数据库文件
        /// </summary>
        private const string CONFIG_DBFILE = @"\database\Config.db3";

        /// <summary>
        /// 乘客数据库文件
        /// </summary>
        private const string PERSON_DBFILE = @"\database\Passenger.db3";

        /// <summary>
        /// 乘客头像目录
        /// </summary>
        private const string PHOTO_DIR = @"\photo\person\";

        /// <summary>
        /// Native clock setter from the Windows CE core library. It takes local time, not UTC, and
        /// returns false when the system rejects the value; setSysDateTime passes that result back
        /// to its caller.
        /// </summary>
        [DllImport("Coredll.dll")]

        private static extern bool SetLocalTime(

           ref SYSTEMTIME lpSystemTime

           );

        /// <summary>
        /// 当前程序目录
        /// </summary>
        private string appDir;

        /// <summary>
        /// 接口访问地址
        /// </summary>
        private string url;

        /// <summary>
        /// 通信超时时间
        /// </summary>
        private int timeout;

        /// <summary>
        /// 头部信息(企业、设备、安装方式)
        /// </summary>
        private Header header;

        #endregion

        #region URL调用事件

        /// <summary>
        /// Backing delegate for CallWebEvent. It is null until a handler is added, which is why
        /// onCallWeb checks it before invoking.
        /// </summary>
        private CallWebDelegate myEvent;

        /// <summary>
        /// 定义CallWeb事件
        /// </summary>
        public event CallWebDelegate CallWebEvent
        {
            add
            {
                this.myEvent += value;
            }
            remove
            {
                this.myEvent -= value;
            }
        }

        /// <summary>
        /// 激发CallWeb事件
        /// </summary>
        public void onCallWeb(CallWebEvent e)
        {
            // Handlers run synchronously on the calling thread, so each progress message is
            // delivered before the next step starts (GPRS, SOAP call or database write). With no
            // subscriber, the messages are simply dropped.
            if (myEvent != null) myEvent(e);
        }

        #endregion

        #region 构造释放函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public WS(string aCompanyId)
        {
            // Construction fails as a whole if config.xml cannot be read or its values cannot be
            // used; no partly built instance is returned.
            try
            {
                this.appDir = Files.getAppDir();

                string serverIP = Xml.getAttribute(this.appDir + CONFIG_FILE, "config", "server", "ip");
                string serverPort = Xml.getAttribute(this.appDir + CONFIG_FILE, "config", "server", "port");
                this.url = "http://" + serverIP + ":" + serverPort + "/VALTATRAService.asmx";
                // The configured timeout is in seconds and is stored in milliseconds, so 30
                // becomes 30000. It is the SOAP call timeout; the GPRS connect gets it back in
                // seconds. A missing or non-numeric value makes int.Parse throw.
                this.timeout = int.Parse(Xml.getAttribute(this.appDir + CONFIG_FILE, "config", "server", "timeout")) * 1000;

                // One Header is built here and attached to every request this instance makes. The
                // company id passed in therefore stays fixed for the instance's lifetime, even
                // after activeDevice writes a new czid into config.xml.
                this.header = new Header();
                this.header.DeviceId = Device.getImei();
                this.header.CompanyId = aCompanyId;
                this.header.InstallType = "4";

            }
            catch (Exception ex)
            {
                // Only the message survives; the original exception type and stack trace are not
                // carried into the new Exception.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~WS()
        {
            this.header = null;
        }

        #endregion

        #region 方法

        /// <summary>
        /// 上传车辆信息
        /// </summary>
        /// <param name="aCarId">车牌好码</param>
        /// <returns>成功(true)</returns>
        public bool UploadCarInfo(string aCarId)
        {
            // Returns true only when the server answers 0 and the local row has been marked. Every
            // other reply gives false with an explanatory event.
            bool result = false;
            HDTYRSBSTWebService ws = null;
            try
            {
                this.onCallWeb(new CallWebEvent("", "正在获取车辆信息..."));
                // An empty string means no T_ConfigInfo row matches the id. The method then reports
                // this and returns false without touching the network.
                string carStr = this.getJson4CarInfo(aCarId);
                if (carStr != "")
                {
                    this.onCallWeb(new CallWebEvent("", "正在连接GPRS..."));
                    // GPRS is brought up only once a payload exists; it takes the timeout in
                    // seconds, the SOAP call in milliseconds.
                    Gprs.connect((uint)this.timeout / 1000);

                    this.onCallWeb(new CallWebEvent("", "正在上传车辆信息..."));
                    // A new client is made for each call and disposed in finally, so no connection
                    // state is kept between uploads.
                    ws = new HDTYRSBSTWebService(this.url);
                    ws.Timeout = this.timeout;
                    ws.HeaderValue = this.header;
                    string str = ws.uploadCarInfo(carStr);

                    // Reply codes: 0 accepted, 1 bad format, 2 not registered, 3 disabled, 9
                    // failed. Any other value gives a generic retry message.
                    if (str == "0")
                    {
                        this.onCallWeb(new CallWebEvent("", "车辆信息上传成功，正在处理..."));
                        // The upload time comes from the device clock as a 14-digit yyyyMMddHHmmss
                        // string. The row is marked only after the server accepted it, so a failed
                        // call leaves it unmarked for another attempt.
                        string sql = "UPDATE T_ConfigInfo SET F_IsUpload='1',F_UploadTime='" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "' WHERE F_CarId = '" + escapeSql(aCarId.Trim()) + "'";
                        DBHelper.SQLite.executeNonQuery(this.appDir + CONFIG_DBFILE, sql);

                        this.onCallWeb(new CallWebEvent("", "车辆信息上传成功"));
                        result = true;
                    }
                    else if (str == "1")
                    {
                        this.onCallWeb(new CallWebEvent("", "车辆信息格式不正确"));
                    }
                    else if (str == "2")
                    {
                        this.onCallWeb(new CallWebEvent("", "软件未注册"));
                    }
                    else if (str == "3")
                    {
                        this.onCallWeb(new CallWebEvent("", "软件已停用"));
                    }
                    else if (str == "9")
                    {
                        this.onCallWeb(new CallWebEvent("", "上传信息失败!"));
                    }
                    else
                    {
                        this.onCallWeb(new CallWebEvent("", "上传信息失败,请重新尝试!"));
                    }
                }
                else
                {
                    this.onCallWeb(new CallWebEvent("", "获取车辆信息失败,无法上传!"));
                }
            }
            catch (Exception ex)
            {
                // Every exception is raised as an event message and then rethrown, so callers see
                // it twice. This includes GPRS errors, SOAP faults, timeouts and database errors.
                this.onCallWeb(new CallWebEvent("", ex.Message));
                throw new Exception(ex.Message);
            }
            finally
            {
                // ws is still null when the failure happened before the client was created, for
                // example while building the payload or connecting GPRS.
                if (ws != null)
                {
                    ws.Dispose();
                    ws = null;
                }
            }
            return result;
        }

        /// <summary>
        /// 上传班次信息
        /// </summary>
        /// <param name="aOrderId">班次编码</param>
        /// <returns>成功(true)</returns>
        public bool UploadOrderInfo(string aOrderId)
        {
            // Same flow and reply codes as UploadCarInfo, but for a schedule whose route list must
            // also be present.
            bool result = false;
            HDTYRSBSTWebService ws = null;
            try
            {
                this.onCallWeb(new CallWebEvent("", "正在获取班次配置信息..."));
                // The result is empty in three cases: the order is missing, it is already uploaded
                // (F_IsUpload not '0'), or it has no T_RouteInfo rows. All three give the same
                // failure message.
                string orderStr = this.getJson4OrderInfo(aOrderId);
                if (orderStr != "")
                {
                    this.onCallWeb(new CallWebEvent("", "正在连接GPRS..."));
                    Gprs.connect((uint)this.timeout / 1000);

                    this.onCallWeb(new CallWebEvent("", "正在上传班次配置信息..."));
                    ws = new HDTYRSBSTWebService(this.url);
                    ws.Timeout = this.timeout;
                    ws.HeaderValue = this.header;
                    string str = ws.uploadOrderInfo(orderStr);

                    if (str == "0")
                    {
                        this.onCallWeb(new CallWebEvent("", "班次配置信息上传成功，正在处理..."));
                        // Setting F_IsUpload='1' removes the order from getJson4OrderInfo's
                        // selection. A repeated call after success therefore reports the fetch
                        // failure instead of sending the order again.
                        string sql = "UPDATE T_OrderInfo SET F_IsUpload='1',F_UploadTime='" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "' Where F_OrderId='" + escapeSql(aOrderId.Trim()) + "'";
                        DBHelper.SQLite.executeNonQuery(this.appDir + CONFIG_DBFILE, sql);

                        this.onCallWeb(new CallWebEvent("", "班次配置信息上传成功"));
                        result = true;
                    }
                    else if (str == "1")
                    {
                        this.onCallWeb(new CallWebEvent("", "班次配置信息格式不正确"));
                    }
                    else if (str == "2")
                    {
                        this.onCallWeb(new CallWebEvent("", "软件未注册"));
                    }
                    else if (str == "3")
                    {
                        this.onCallWeb(new CallWebEvent("", "软件已停用"));
                    }
                    else if (str == "9")
                    {
                        this.onCallWeb(new CallWebEvent("", "上传信息失败!"));
                    }
                    else
                    {
                        this.onCallWeb(new CallWebEvent("", "上传信息失败,请重新尝试!"));
                    }
                }
                else
                {
                    this.onCallWeb(new CallWebEvent("", "获取班次配置信息失败,无法上传!"));
                }
            }
            catch (Exception ex)
            {
                this.onCallWeb(new CallWebEvent("", ex.Message));
                throw new Exception(ex.Message);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                    ws = null;
                }
            }
            return result;
        }

        /// <summary>
        /// 上传乘客信息
        /// </summary>
        /// <param name="aPersonId">乘客编码</param>
        /// <returns>0:失败;1:成功</returns>
        public int UploadPersonInfo(string aPersonId)
        {
            // Returns an int rather than a bool: 1 only when the server replied 0 and the local
            // statements ran, and 0 for every other reply.
            int i = 0;
            // Collects the three follow-up statements so they are handed to executeTransaction
            // together against Passenger.db3.
            System.Collections.Generic.List<string> aSqlList = new System.Collections.Generic.List<string>();
            HDTYRSBSTWebService ws = null;
            try
            {
                this.onCallWeb(new CallWebEvent("", "正在获取待上传乘客信息..."));
                // Only rows still flagged F_IsUpload='0' in T_Person are found. A passenger
                // already archived to T_OldPerson yields an empty string here.
                string personStr = this.getJson4PersonInfo(aPersonId);
                if (personStr != "")
                {
                    this.onCallWeb(new CallWebEvent("", "正在连接GPRS..."));
                    Gprs.connect((uint)this.timeout / 1000);

                    this.onCallWeb(new CallWebEvent("", "正在上传乘客信息..."));
                    ws = new HDTYRSBSTWebService(this.url);
                    ws.Timeout = this.timeout;
                    ws.HeaderValue = this.header;
                    string str = ws.uploadPassengerInfo(personStr);

                    if (str == "0")
                    {
                        this.onCallWeb(new CallWebEvent("", "乘客信息上传成功，正在处理..."));
                        // Order matters. The row is marked first, so the copy inserted into
                        // T_OldPerson already carries F_IsUpload='1' and the upload time. The copy
                        // must come before the delete that removes the row from T_Person. Because
                        // of Select *, T_OldPerson must have the same columns in the same order as
                        // T_Person.
                        aSqlList.Add("UPDATE T_Person SET F_IsUpload='1',F_UploadTime='" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "' where F_Id='" + escapeSql(aPersonId.Trim()) + "'");
                        aSqlList.Add("Insert Into T_OldPerson Select * from T_Person where F_Id='" + escapeSql(aPersonId.Trim()) + "'");
                        aSqlList.Add("delete from T_Person where F_Id = '" + escapeSql(aPersonId.Trim()) + "'");
                        // If this write throws, the catch path reports an error and returns
                        // nothing, even though the server has already accepted the record.
                        DBHelper.SQLite.executeTransaction(this.appDir + PERSON_DBFILE, aSqlList);

                        this.onCallWeb(new CallWebEvent("", "乘客信息上传成功"));
                        i = 1;
                    }
                    else if (str == "1")
                    {
                        this.onCallWeb(new CallWebEvent("", "乘客信息格式不正确"));
                    }
                    else if (str == "2")
                    {
                        this.onCallWeb(new CallWebEvent("", "软件未注册"));
                    }
                    else if (str == "3")
                    {
                        this.onCallWeb(new CallWebEvent("", "软件已停用"));
                    }
                    else if (str == "9")
                    {
                        this.onCallWeb(new CallWebEvent("", "上传信息失败!"));
                    }
                    else
                    {
                        this.onCallWeb(new CallWebEvent("", "上传信息失败,请重新尝试!"));
                    }
                }
                else
                {
                    this.onCallWeb(new CallWebEvent("", "获取待上传乘客信息失败,无法上传!"));
                }
            }
            catch (Exception ex)
            {
                this.onCallWeb(new CallWebEvent("", ex.Message));
                throw new Exception(ex.Message);
            }
            finally
            {
                // The statement list is cleared on every path, including after an exception.
                aSqlList.Clear();
                aSqlList = null;

                if (ws != null)
                {
                    ws.Dispose();
                    ws = null;
                }
            }
            return i;
        }

        /// <summary>
        /// 激活设备并获取设备编码
        /// </summary>
        /// <param name="imei">IMEI编码</param>
        public void activeDevice(string imei)
        {
            // Needs no local data: it connects, sends the IMEI and applies whatever the server
            // returns to config.xml and the clock.
            HDTYRSBSTWebService ws = null;
            try
            {
                this.onCallWeb(new CallWebEvent("", "正在连接GPRS..."));
                Gprs.connect((uint)this.timeout / 1000);

                this.onCallWeb(new CallWebEvent("", "正在激活设备..."));
                ws = new HDTYRSBSTWebService(this.url);
                ws.Timeout = this.timeout;
                ws.HeaderValue = this.header;
                // The IMEI goes as the operation argument, separately from the DeviceId that the
                // header already carries.
                string str = ws.activeDevice(imei);
                // A blank reply means the device is unknown or activation was refused. A null
                // reply would throw on Trim and go to the catch path.
                if (str.Trim() == "")
                {
                    this.onCallWeb(new CallWebEvent("", "设备激活失败或未注册"));
                }
                else
                {
                    // A usable reply has exactly five '$'-separated fields: status, czid, carid,
                    // carcode and server time. For example, 1$c$v$k$t splits into five parts; any
                    // other count is reported as an activation failure.
                    string[] s = str.Split('$');
                    if (s.Length == 5)
                    {
                        // Status 1 means the company is active: the three ids become attributes of
                        // the company element in config.xml, and then the clock is set.
                        if (s[0].Trim() == "1")
                        {
                            Xml.setAttribute(this.appDir + CONFIG_FILE, "config", "company", "czid", s[1]);
                            Xml.setAttribute(this.appDir + CONFIG_FILE, "config", "company", "carid", s[2]);
                            Xml.setAttribute(this.appDir + CONFIG_FILE, "config", "company", "carcode", s[3]);
                            // The time field passes through Utils.DateTime.toLong and
                            // Convert.ToDateTime. If either throws, the three attributes above are
                            // already written but the success message is never sent.
                            setSysDateTime(Convert.ToDateTime(Utils.DateTime.toLong(s[4])));

                            this.onCallWeb(new CallWebEvent("", "设备激活成功"));
                        }
                        else if (s[0].Trim() == "0")
                        {
                            this.onCallWeb(new CallWebEvent("", "企业已停用,无法激活设备!"));
                        }
                        else
                        {
                            this.onCallWeb(new CallWebEvent("", "企业状态不正常,无法激活设备!"));
                        }
                    }
                    else
                    {
                        this.onCallWeb(new CallWebEvent("", "设备激活失败"));
                    }
                    s = null;
                }
            }
            catch (Exception ex)
            {
                this.onCallWeb(new CallWebEvent("", ex.Message));
                throw new Exception(ex.Message);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                    ws = null;
                }
            }
        }

        /// <summary>
        /// 同步服务器日期时间
        /// </summary>
        public void syncDateTime()
        {
            // Asks the server for its time and applies it to the device clock through
            // setSysDateTime.
            HDTYRSBSTWebService ws = null;
            try
            {
                this.onCallWeb(new CallWebEvent("", "正在连接GPRS..."));
                Gprs.connect((uint)this.timeout / 1000);

                this.onCallWeb(new CallWebEvent("", "正在获取服务器日期时间..."));
                ws = new HDTYRSBSTWebService(this.url);
                ws.Timeout = this.timeout;
                ws.HeaderValue = this.header;
                string str = ws.syncDateTime();
                // This operation uses its own codes, 4 for not registered and 5 for disabled, not
                // the 2 and 3 of the upload calls. A blank reply or 9 means failure, and any other
                // reply is taken as the server time.
                if (str == "4")
                {
                    this.onCallWeb(new CallWebEvent("", "软件未注册"));
                }
                else if (str == "5")
                {
                    this.onCallWeb(new CallWebEvent("", "软件已停用"));
                }
                else if (str.Trim() == "" || str.Trim() == "9")
                {
                    this.onCallWeb(new CallWebEvent("", "日期时间同步失败"));
                }
                else
                {
                    // Success is reported only when SetLocalTime returns true. A reply that cannot
                    // be converted throws and takes the catch path instead.
                    if (setSysDateTime(Convert.ToDateTime(Utils.DateTime.toLong(str))))
                    {
                        this.onCallWeb(new CallWebEvent("", "日期时间同步成功"));
                    }
                    else
                    {
                        this.onCallWeb(new CallWebEvent("", "日期时间同步失败"));
                    }
                }
            }
            catch (Exception ex)
            {
                this.onCallWeb(new CallWebEvent("", ex.Message));
                throw new Exception(ex.Message);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                    ws = null;
                }
            }
        }

        /// <summary>
        /// 设置系统时间
        /// </summary>
        /// <param name="dateTime"></param>
        private bool setSysDateTime(System.DateTime dateTime)
        {
            // Copies each DateTime part into the native structure. Every part fits in 16 bits
            // (year at most 9999, milliseconds at most 999), so Convert.ToUInt16 cannot overflow.
            SYSTEMTIME lpSystemTime = new SYSTEMTIME();
            lpSystemTime.wYear = Convert.ToUInt16(dateTime.Year);
            lpSystemTime.wMonth = Convert.ToUInt16(dateTime.Month);
            lpSystemTime.wDay = Convert.ToUInt16(dateTime.Day);
            lpSystemTime.wDayOfWeek = Convert.ToUInt16(dateTime.DayOfWeek);
            lpSystemTime.wHour = Convert.ToUInt16(dateTime.Hour);
            lpSystemTime.wMinute = Convert.ToUInt16(dateTime.Minute);
            lpSystemTime.wSecond = Convert.ToUInt16(dateTime.Second);
            lpSystemTime.wMilliseconds = Convert.ToUInt16(dateTime.Millisecond);

            return SetLocalTime(ref lpSystemTime);
        }

        #endregion

        #region 私有函数

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string escapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal, so a'b
            // becomes a''b. Null becomes an empty string, which matches only rows whose key is
            // empty.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取车辆信息
        /// </summary>
        /// <param name="aCarId">车辆编码</param>
        /// <returns>xml字符串</returns>
        private string getJson4CarInfo(string aCarId)
        {
            // Returns the XML text of one vehicle row, or an empty string when no row matches.
            string jsonStr = "";
            ConfigInfo model = new ConfigInfo();
            Dictionary<string, string> aSingleRecord = null;
            // Unlike the order and passenger queries, this one does not filter on F_IsUpload, so
            // an already uploaded vehicle is still found and can be sent again.
            string sql = "SELECT * FROM T_ConfigInfo WHERE F_CarId = '" + escapeSql(aCarId) + "'";

            try
            {
                aSingleRecord = DBHelper.SQLite.getSingleRecord(this.appDir + CONFIG_DBFILE, sql);
                // getSingleRecord returning null means no row. The empty string then tells
                // UploadCarInfo to skip the upload.
                if (aSingleRecord != null)
                {
                    // Columns are looked up by exact key. A missing key throws
                    // KeyNotFoundException, which reaches the caller as a plain Exception.
                    model.CarId = aSingleRecord["F_CarId"].Trim();
                    model.STATIONID = aSingleRecord["F_STATIONID"].Trim();
                    model.CARCODE = aSingleRecord["F_CARCODE"].Trim();
                    model.CAR_MAXNUM = aSingleRecord["F_CAR_MAXNUM"].Trim();
                    model.CAR_HOST = aSingleRecord["F_CAR_HOST"].Trim();
                    model.CAR_HOST_TEL = aSingleRecord["F_CAR_HOST_TEL"].Trim();
                    model.CAR_BRAND = aSingleRecord["F_CAR_BRAND"].Trim();
                    model.CAR_COLOR = aSingleRecord["F_CAR_COLOR"].Trim();
                    model.MEMO = aSingleRecord["F_MEMO"].Trim();
                    model.SIM = aSingleRecord["F_SIM"].Trim();
                    model.REGTIME = aSingleRecord["F_REGTIME"].Trim();
                    // The serialized model is what uploadCarInfo receives as carStr.
                    jsonStr = DataHelper.Serialization.TXmlSerialization.XmlSerialize_ToStr(model);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                model = null;
                if (aSingleRecord != null)
                {
                    aSingleRecord.Clear();
                    aSingleRecord = null;
                }
            }
            return jsonStr;
        }

        /// <summary>
        /// 获取班次设置信息
        /// </summary>
        /// <param name="aOrderId">班次编号</param>
        /// <returns>xml字符串</returns>
        private string getJson4OrderInfo(string aOrderId)
        {
            // Returns XML for one not-yet-uploaded schedule together with its route lists, or an
            // empty string when either part is missing.
            string jsonStr = "";
            OrderInfo model = new OrderInfo();
            Dictionary<string, string> aSingleRecord = null;
            string routeId = "";
            string routeName = "";
            // aOrderId.Trim() throws on null before any query runs.
            string sql = "SELECT * FROM T_OrderInfo Where F_OrderId = '" + escapeSql(aOrderId.Trim()) + "' AND F_IsUpload='0'";

            try
            {
                aSingleRecord = DBHelper.SQLite.getSingleRecord(this.appDir + CONFIG_DBFILE, sql);
                // Both the order row and at least one route row are needed. routeId and routeName
                // are filled only when getRouteList returns true.
                if (aSingleRecord != null && this.getRouteList(aOrderId, ref routeId, ref routeName))
                {
                    model.OrderId = aSingleRecord["F_OrderId"].Trim();
                    // Start and end come from the station id columns, and Timespan_end from
                    // F_RunTimeLen.
                    model.Order_Start = aSingleRecord["F_Order_Start_ID"].Trim();
                    model.Order_Time = aSingleRecord["F_Order_Start_Time"].Trim();
                    model.Order_End = aSingleRecord["F_Order_End_ID"].Trim();
                    model.Timespan_end = aSingleRecord["F_RunTimeLen"].Trim();
                    model.Order_RouteId = routeId.Trim();
                    model.Order_RouteName = routeName.Trim();
                    jsonStr = DataHelper.Serialization.TXmlSerialization.XmlSerialize_ToStr(model);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                model = null;
                if (aSingleRecord != null)
                {
                    aSingleRecord.Clear();
                    aSingleRecord = null;
                }
            }
            return jsonStr;
        }

        /// <summary>
        /// 获取线路信息
        /// </summary>
        /// <param name="aOrderId">班次编码</param>
        /// <param name="aRouteId">返回线路编码，用“,”隔开</param>
        /// <param name="aRouteName">返回线路名称，用“,”隔开</param>
        /// <returns>true:成功;false:失败</returns>
        private bool getRouteList(string aOrderId, ref string aRouteId, ref string aRouteName)
        {
            // Returns true when at least one T_RouteInfo row belongs to the order.
            bool b = false;
            DataTable dt = null;
            // Rows are ordered by F_RouteNum, so the joined lists keep the route sequence and the
            // ids and names stay position-aligned.
            string sql = "SELECT F_RouteId,F_RouteName FROM T_RouteInfo Where F_OrderId='" + escapeSql(aOrderId.Trim()) + "' Order by F_RouteNum Asc";

            try
            {
                dt = DBHelper.SQLite.executeQuery(this.appDir + CONFIG_DBFILE, sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The ref outputs are reset only when rows exist. With no rows they keep the
                    // caller's values and the method returns false.
                    aRouteId = "";
                    aRouteName = "";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Joins the values with commas and no trailing comma: rows R1, R2 and R3
                        // give R1,R2,R3, and a single row gives just R1.
                        if (i != dt.Rows.Count - 1)
                        {
                            aRouteId = aRouteId + dt.Rows[i]["F_RouteId"].ToString().Trim() + ",";
                            aRouteName = aRouteName + dt.Rows[i]["F_RouteName"].ToString().Trim() + ",";
                        }
                        else
                        {
                            aRouteId = aRouteId + dt.Rows[i]["F_RouteId"].ToString().Trim();
                            aRouteName = aRouteName + dt.Rows[i]["F_RouteName"].ToString().Trim();
                        }
                    }
                    b = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (dt != null)
                {
                    dt.Clear();
                    dt.Dispose();
                    dt = null;
                }
            }
            return b;
        }

        /// <summary>
        /// 获取乘客信息
        /// </summary>
        /// <param name="aPersonId">乘客编码</param>
        /// <returns>xml字符串</returns>
        private string getJson4PersonInfo(string aPersonId)
        {
            // Returns XML for one passenger still flagged F_IsUpload='0', including the photo when
            // its file exists, or an empty string.
            string jsonStr = "";
            PersonInfo model = new PersonInfo();
            Dictionary<string, string> aSingleRecord = null;
            string sql = "SELECT * FROM T_Person Where F_Id = '" + escapeSql(aPersonId.Trim()) + "' AND F_IsUpload='0'";
            try
            {
                aSingleRecord = DBHelper.SQLite.getSingleRecord(this.appDir + PERSON_DBFILE, sql);
                if (aSingleRecord != null)
                {
                    model.F_ID = aSingleRecord["F_Id"].Trim();
                    model.F_COMPANYNUM = aSingleRecord["F_CompanyNum"].Trim();
                    model.F_NAME = aSingleRecord["F_NAME"].Trim();
                    model.F_SEX = aSingleRecord["F_SEX"].Trim();
                    model.F_NATION = aSingleRecord["F_NATION"].Trim();
                    model.F_BIRTHDAY = aSingleRecord["F_BIRTHDAY"].Trim();
                    model.F_CARDID = aSingleRecord["F_CARDID"].Trim();
                    model.F_REGION = aSingleRecord["F_REGION"].Trim();
                    model.F_REGION_ADDRESS = aSingleRecord["F_REGION_ADDRESS"].Trim();
                    model.F_IDCARD_SDATE = aSingleRecord["F_IDCARD_SDATE"].Trim();
                    model.F_IDCARD_EDATE = aSingleRecord["F_IDCARD_EDATE"].Trim();
                    model.F_IDCARD_ISSUEORG = aSingleRecord["F_IDCARD_ISSUEORG"].Trim();
                    model.F_START_STATION = aSingleRecord["F_START_STATION"].Trim();
                    model.F_DEST_STATION = aSingleRecord["F_DEST_STATION"].Trim();
                    model.F_ORDER_DATE = aSingleRecord["F_ORDER_DATE"].Trim();
                    model.F_ORDER_TIME = aSingleRecord["F_ORDER_TIME"].Trim();
                    model.F_CAR_SUITE_NAME = aSingleRecord["F_CAR_SUITE_NAME"].Trim();
                    model.F_CAR_SUITE_TEL = aSingleRecord["F_CAR_SUITE_TEL"].Trim();
                    model.F_TIMESPAN_DEST = aSingleRecord["F_TIMESPAN_DEST"].Trim();
                    model.F_REGTIME = aSingleRecord["F_REGTIME"].Trim();
                    model.F_ORDER_ID = aSingleRecord["F_ORDER_ID"].Trim();
                    model.F_CARNUM = aSingleRecord["F_CarNum"].Trim();

                    // The photo sits in a folder named by the eight characters of F_ID starting at
                    // index 13 (positions 13 to 20), and the file is named F_ID plus .jpg. An F_ID
                    // shorter than 21 characters makes Substring throw, failing the whole fetch.
                    string photoPath = this.appDir + PHOTO_DIR + model.F_ID.Substring(13, 8) + @"\" + model.F_ID + ".jpg";
                    if (File.Exists(photoPath))
                    {
                        // The whole JPEG file is read and stored as Base64 text. Without the file,
                        // F_PHOTOPATH stays empty and the record is still sent.
                        model.F_PHOTOPATH = Convert.ToBase64String(Files.readFile(photoPath));
                    }

                    jsonStr = DataHelper.Serialization.TXmlSerialization.XmlSerialize_ToStr(model);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                model = null;
                if (aSingleRecord != null)
                {
                    aSingleRecord.Clear();
                    aSingleRecord = null;
                }
            }
            return jsonStr;
        }

        #endregion

    }
}
