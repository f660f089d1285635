/*
 * Holds the program's fixed file locations, reads and writes its settings in one XML file, and
 * records log rows in a SQLite database. MyConst derives every folder and database path from the
 * application directory when the type initializes. Each MyConfig accessor passes one element name
 * and one attribute name under the config root to Utils.Xml. Each accessor catches its own
 * exceptions, logs them through MyLog.e and returns a default, so callers see false, an empty
 * string or a fixed number instead of an error. MyLog swallows its own failures, so logging a
 * settings error never raises a second exception.
 */
using System;

namespace App
{
    /**
     * App固定常量
     */
    public class MyConst
    {
        /** App类型 */
        public static string APP_TYPE = "4";

        /** 根目录 */
        public static string APP_DIR = Utils.Files.getAppDir();
        /** App临时文件夹 */
        public static string TEMP_DIR = APP_DIR + "\\temp\\";
        /** App备份文件夹 */
        public static string BACKUP_DIR = APP_DIR + "\\backup\\";
        /** 保存App配置文件的文件夹 */
        public static string CONFIG_DIR = APP_DIR + "\\config\\";
        /** 照片文件夹 */
        public static string PHOTO_DIR = APP_DIR + "\\photo\\";
        /** 数据库保存目录 */
        public static string DB_DIR = APP_DIR + "\\database\\";
        /** 布控数据保存目录 */
        public static string BLACKLIST_DIR = DB_DIR + "blacklist\\";

        // 内部数据库
        public static string DB_DIC = DB_DIR + "jcz\\dic.db3";
        /// <summary>
        /// These paths are built from DB_DIR when the type initializes. Static fields initialize in
        /// textual order, so APP_DIR and DB_DIR must stay declared above every field that
        /// concatenates them; otherwise the concatenation would see null and produce only the
        /// relative suffix.
        /// </summary>
        public static string DB_JCZ = DB_DIR + "jcz\\jcz.db3";
        /// <summary>
        /// DB_LOG is the database that MyLog.writeLog inserts every log row into.
        /// </summary>
        public static string DB_LOG = DB_DIR + "jcz\\log.db3";
        public static string DB_USER = DB_DIR + "jcz\\user.db3";
        /// <summary>
        /// DB_REG is the database that getRegionName queries for the T_Region table.
        /// </summary>
        public static string DB_REG = DB_DIR + "jcz\\region.db3";
        public static string DB_ORG = DB_DIR + "jcz\\org.db3";

        // 布控数据库
        public static string DB_CHECK = DB_DIR + "blacklist\\Check.db3";
        /// <summary>
        /// DB_DIR plus "blacklist\\" names the same folder as BLACKLIST_DIR, so these files sit
        /// beside the ones declared below.
        /// </summary>
        public static string DB_FOCUS = DB_DIR + "blacklist\\Focus.db3";
        public static string DB_DIC_BLACKLIST = DB_DIR + "blacklist\\dic_blacklist.db3";

        // 与抓逃平台接口数据库
        public static string DB_ESCAPEE = BLACKLIST_DIR + "Escapee.db3";
        /// <summary>
        /// These paths depend on BLACKLIST_DIR, which depends on DB_DIR, which depends on APP_DIR,
        /// so that chain must keep its declaration order.
        /// </summary>
        public static string DB_SUSPECT = BLACKLIST_DIR + "Suspect.db3";
        public static string DB_SUSPECTCAR = BLACKLIST_DIR + "SuspectCar.db3";
        public static string DB_BDQCAR = BLACKLIST_DIR + "BDQCar.db3";
        public static string DB_INVESTIGATE = BLACKLIST_DIR + "Investigate.db3";
        public static string DB_DRUG = BLACKLIST_DIR + "Drug.db3";
        public static string DB_PETITION = BLACKLIST_DIR + "Petition.db3";
        public static string DB_IMPORTANT = BLACKLIST_DIR + "Important.db3";

        /** 配置文件 */
        public static string CONFIG_FILE = APP_DIR + "\\config\\config.xml";

        /** 读卡器程序 */
        public static string READER_NEW = System.IO.Path.Combine(APP_DIR, "ZENNETO_NEW.exe");
        /// <summary>
        /// Path.Combine adds a separator only when APP_DIR does not already end with one, unlike
        /// the plain concatenations above, which always add their own backslash.
        /// </summary>
        public static string READER_OLD = System.IO.Path.Combine(APP_DIR, "ZENNETO_OLD.exe");

        /** 身份码文件路径 */
        public static string GUID_FILE_PATH = "\\Windows\\OBMELIA";
        /** 身份码文件 */
        public static string GUID_FILE = "\\Windows\\OBMELIA\\hd-jcz-guid.xml";
    }

    /** App配置信息 */
    public class MyConfig
    {
        /// <summary>
        /// Writes the id attribute of the company element under the config root in CONFIG_FILE. The
        /// result is true only when Utils.Xml.setAttribute returns without throwing; any exception
        /// is logged with MyLog.e and reported as false. The setters below follow the same pattern
        /// with other element and attribute names.
        /// </summary>
        public static bool setCompanyId(string companyId)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "company", "id", companyId);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setCompanyId()" + e.Message);
            }
            return res;
        }

        /// <summary>
        /// Returns an empty string when the read throws, so a read failure looks the same to
        /// callers as a stored empty value. The other string getters behave the same way.
        /// </summary>
        public static string getCompanyId()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "company", "id");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getCompanyId()" + e.Message);
            }
            return value;
        }

        public static bool setCompanyName(string companyName)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "company", "name", companyName);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setCompanyName()" + e.Message);
            }
            return res;
        }

        public static string getCompanyName()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "company", "name");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getCompanyName()" + e.Message);
            }
            return value;
        }

        /// <summary>
        /// deviceNum is stored on the company element beside id and name, not on an element of its
        /// own.
        /// </summary>
        public static bool setDeviceNum(string deviceNum)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "company", "deviceNum", deviceNum);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setDeviceNum()" + e.Message);
            }
            return res;
        }

        public static string getDeviceNum()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "company", "deviceNum");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getDeviceNum()" + e.Message);
            }
            return value;
        }

        /// <summary>
        /// Writes to a separate checkpoint element, so this id attribute is distinct from the
        /// company id.
        /// </summary>
        public static bool setCheckPointId(string checkPointId)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "checkpoint", "id", checkPointId);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setCheckPointId()" + e.Message);
            }
            return res;
        }

        public static string getCheckPointId()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "checkpoint", "id");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getCheckPointId()" + e.Message);
            }
            return value;
        }

        /// <summary>
        /// The user element holds the type, name, police_id, org_id, org_name and pwd attributes.
        /// The shift element holds a parallel set of name, police_id, org_id and org_name, and
        /// getIsShift decides which org set getOrgIdAll and getOrgNameAll read.
        /// </summary>
        public static bool setUserType(string userType)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "user", "type", userType);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setUserType()" + e.Message);
            }
            return res;
        }

        public static bool setUserName(string userName)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "user", "name", userName);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setUserName()" + e.Message);
            }
            return res;
        }

        public static string getUserName()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "user", "name");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getUserName()" + e.Message);
            }
            return value;
        }

        public static bool setPoliceId(string policeId)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "user", "police_id", policeId);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setPoliceId()" + e.Message);
            }
            return res;
        }

        public static string getPoliceId()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "user", "police_id");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getPoliceId()" + e.Message);
            }
            return value;
        }

        public static bool setOrgId(string orgId)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "user", "org_id", orgId);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setOrgId()" + e.Message);
            }
            return res;
        }

        public static string getOrgId()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "user", "org_id");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getOrgId()" + e.Message);
            }
            return value;
        }

        public static bool setOrgName(string orgName)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "user", "org_name", orgName);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setOrgName()" + e.Message);
            }
            return res;
        }

        /// <summary>
        /// This method is private, so outside callers reach the stored org name only through
        /// getOrgNameAll, which may return the shift value instead.
        /// </summary>
        private static string getOrgName()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "user", "org_name");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getOrgName()" + e.Message);
            }
            return value;
        }

        public static bool setPwd(string pwd)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "user", "pwd", pwd);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setPwd()" + e.Message);
            }
            return res;
        }

        public static string getPwd()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "user", "pwd");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getPwd()" + e.Message);
            }
            return value;
        }

        /// <summary>
        /// Stores the flag as "1" for true and "0" for false. getIsShift treats only "1" as true,
        /// so a value written here reads back the same.
        /// </summary>
        public static bool setIsShift(bool isShift)
        {
            bool res = false;
            string value = "0";
            if (isShift)
            {
                value = "1";
            }
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "shift", "is_shift", value);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setIsShift()" + e.Message);
            }
            return res;
        }

        /// <summary>
        /// res starts false, so a read exception returns false. Any stored value other than the
        /// exact string "1", such as "true" or " 1", also reads as false.
        /// </summary>
        public static bool getIsShift()
        {
            bool res = false;
            try
            {
                res = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "shift", "is_shift") == "1" ? true : false;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getIsShift()" + e.Message);
            }
            return res;
        }

        public static bool setShiftUserName(string userName)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "shift", "name", userName);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setShiftUserName()" + e.Message);
            }
            return res;
        }

        public static string getShiftUserName()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "shift", "name");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getShiftUserName()" + e.Message);
            }
            return value;
        }

        public static bool setShiftPoliceId(string policeId)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "shift", "police_id", policeId);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setShiftPoliceId()" + e.Message);
            }
            return res;
        }

        public static string getShiftPoliceId()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "shift", "police_id");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getShiftPoliceId()" + e.Message);
            }
            return value;
        }

        public static bool setShiftOrgId(string orgId)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "shift", "org_id", orgId);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setShiftOrgId()" + e.Message);
            }
            return res;
        }

        public static string getShiftOrgId()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "shift", "org_id");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getShiftOrgId()" + e.Message);
            }
            return value;
        }

        public static bool setShiftOrgName(string orgName)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "shift", "org_name", orgName);
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setShiftOrgName()" + e.Message);
            }
            return res;
        }

        public static string getShiftOrgName()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "shift", "org_name");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getShiftOrgName()" + e.Message);
            }
            return value;
        }

        /// <summary>
        /// Unlike the identity setters, the network setters also log the new value at level V. That
        /// line comes after res = true, so it is skipped when setAttribute throws.
        /// </summary>
        public static bool setUploadIp(string ip)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "network", "upload_ip", ip);
                res = true;
                MyLog.v("设置上传服务器IP为:" + ip);
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setUploadIp()" + e.Message);
            }
            return res;
        }

        public static string getUploadIp()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "network", "upload_ip");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getUpload()" + e.Message);
            }
            return value;
        }

        public static bool setUploadPort(string port)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "network", "upload_port", port);
                res = true;
                MyLog.v("设置上传服务器端口为:" + port);
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setUploadPort()" + e.Message);
            }
            return res;
        }

        /// <summary>
        /// Returns the stored text unparsed, so callers must convert it to a number themselves.
        /// </summary>
        public static string getUploadPort()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "network", "upload_port");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getUploadPort()" + e.Message);
            }
            return value;
        }

        public static bool setDownloadIp(string ip)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "network", "download_ip", ip);
                res = true;
                MyLog.v("设置下载服务器IP为:" + ip);
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setDownloadIp()" + e.Message);
            }
            return res;
        }

        public static string getDownloadIp()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "network", "download_ip");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getDownloadIp()" + e.Message);
            }
            return value;
        }

        public static bool setDownloadPort(string port)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "network", "download_port", port);
                res = true;
                MyLog.v("设置下载服务器端口为:" + port);
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setDownloadPort()" + e.Message);
            }
            return res;
        }

        public static string getDownloadPort()
        {
            string value = "";
            try
            {
                value = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "network", "download_port");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getDownloadPort()" + e.Message);
            }
            return value;
        }

        /// <summary>
        /// The value is stored exactly as given and is meant as seconds, as the log text says.
        /// getTimeout converts it to milliseconds.
        /// </summary>
        public static bool setTimeout(string timeout)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "network", "timeout", timeout);
                res = true;
                MyLog.v("设置网络超时为:" + timeout + "秒");
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setTimeout()" + e.Message);
            }
            return res;
        }

        /// <summary>
        /// Reads the stored seconds and multiplies them by 1000, so a stored "30" yields 30000. If
        /// the attribute is missing, empty or non-numeric, int.Parse throws and the method returns
        /// the default of 20000, which is 20 seconds.
        /// </summary>
        public static int getTimeout()
        {
            int timeout = 20000;
            try
            {
                timeout = int.Parse(Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "network", "timeout")) * 1000;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getTimeout()" + e.Message);
            }
            return timeout;
        }

        /// <summary>
        /// Stores the integer as its decimal text so that getMaxLog can parse it back with
        /// int.Parse.
        /// </summary>
        public static bool setMaxLog(int max)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "other", "log_max", max.ToString());
                res = true;
                MyLog.v("设置系统日志保存条数为:" + max);
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setMaxLog()" + e.Message);
            }
            return res;
        }

        /// <summary>
        /// Returns the default of 5000 whenever the stored text cannot be parsed as an int. A
        /// parsed value is returned without any range check, so zero or a negative number passes
        /// straight through.
        /// </summary>
        public static int getMaxLog()
        {
            int max = 5000;
            try
            {
                max = int.Parse(Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "other", "log_max"));
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getMaxLog()" + e.Message);
            }
            return max;
        }

        /// <summary>
        /// Writes upload_max under the other element, stored as decimal text in the same way as
        /// log_max.
        /// </summary>
        public static bool setMaxUpload(int max)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "other", "upload_max", max.ToString());
                res = true;
                MyLog.v("设置每次批量上传条数为:" + max);
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setMaxUpload()" + e.Message);
            }
            return res;
        }

        /// <summary>
        /// Stores the flag as "1" or "0", the same encoding as is_shift.
        /// </summary>
        public static bool setIsNewDevs(bool isNewDevs)
        {
            bool res = false;
            try
            {
                Utils.Xml.setAttribute(MyConst.CONFIG_FILE, "config", "other", "new_devs", isNewDevs ? "1" : "0");
                res = true;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->setIsNewDevs()" + e.Message);
            }
            return res;
        }

        /// <summary>
        /// res starts true, so a read exception returns true. Any value that is read and is not
        /// "1", including an empty one, returns false. This differs from getIsShift, whose default
        /// on an exception is false.
        /// </summary>
        public static bool getIsNewDevs()
        {
            bool res = true;
            try
            {
                res = Utils.Xml.getAttribute(MyConst.CONFIG_FILE, "config", "other", "new_devs") == "1" ? true : false;
            }
            catch (Exception e)
            {
                MyLog.e("Settings->getIsNewDevs()" + e.Message);
            }
            return res;
        }

        /// <summary>
        /// Takes the org id from the shift element when getIsShift is true and from the user
        /// element otherwise, then discards it if it is too short. getIsShift catches its own
        /// errors and falls back to false, so a failed read leads to the user org id.
        /// </summary>
        public static string getOrgIdAll()
        {
            string orgId = "";
            try
            {
                if (getIsShift())
                { 
                    orgId = getShiftOrgId();
                }
                else
                {
                    orgId = getOrgId();
                }

                // An id shorter than eight characters after trimming becomes empty: "1234567"
                // returns "". "12345678" is returned as stored, including any surrounding spaces,
                // because the trimmed copy is only used to measure the length.
                if (orgId.Trim().Length < 8)
                {
                    orgId = "";
                }
            }
            catch (Exception e)
            {
                MyLog.e("MyConfig->getOrgIdAll()" + e.Message);
            }
            return orgId;
        }

        /// <summary>
        /// Chooses between the shift and user org names with the same getIsShift test as
        /// getOrgIdAll. No length check is applied, so a short or blank name is returned unchanged.
        /// </summary>
        public static string getOrgNameAll()
        {
            string orgName = "";
            try
            {
                if (getIsShift())
                {
                    orgName = getShiftOrgName();
                }
                else
                {
                    orgName = getOrgName();
                }
            }
            catch (Exception e)
            {
                MyLog.e("MyConfig->getOrgNameAll()" + e.Message);
            }
            return orgName;
        }

        /// <summary>
        /// Looks up a region name in the T_Region table of DB_REG, widening the id step by step
        /// when the exact id has no name. The input must be six characters after trimming; null or
        /// any other length returns an empty string before any query runs.
        /// </summary>
        public static string getRegionName(string regionId)
        {
            if (regionId == null || regionId.Trim().Length != 6)
            {
                return "";
            }

            string value = "";

            // Single quotes in the id are doubled before the id is placed inside the quoted SQL
            // literal, so a quote in the input stays part of the text being compared.
            String sql = "SELECT F_Name FROM T_Region WHERE F_Id='" + regionId.Replace("'", "''") + "'";
            try
            {
                value = DBHelper.SQLite.executeScalar(MyConst.DB_REG, null, sql);

                // A null or blank result counts as not found. The first fallback keeps the first
                // four characters and appends "00": for "320581" the second query looks up
                // "320500". If that result is also blank, the third query looks up "320000".
                if (value == null || value.Trim() == "")
                {
                    regionId = regionId.Substring(0, 4) + "00";
                    sql = "SELECT F_Name FROM T_Region WHERE F_Id='" + regionId.Replace("'", "''") + "'";
                    value = DBHelper.SQLite.executeScalar(MyConst.DB_REG, null, sql);

                    if (value == null || value.Trim() == "")
                    {
                        // regionId already holds the four-character fallback at this point, and
                        // its first two characters are the same as in the original id.
                        regionId = regionId.Substring(0, 2) + "0000";
                        sql = "SELECT F_Name FROM T_Region WHERE F_Id='" + regionId.Replace("'", "''") + "'";
                        value = DBHelper.SQLite.executeScalar(MyConst.DB_REG, null, sql);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from any of the queries is logged, and the method returns the value
                // left by the last completed query. That value is "" if the first query failed,
                // and may be null or blank otherwise.
                MyLog.e("MyUtils->getRegionName()" + e.Message);
            }
            return value;
        }
    }

    /** 系统日志 */
    public class MyLog
    {
        /** 记录系统日志, 日志级别:V */
        public static void v(string log)
        {
            // The two public entry points differ only in the letter stored in the Level column.
            // MyConfig uses v after successful network and limit changes, and e in each of its
            // catch blocks.
            writeLog(log, "V");
        }

        /** 记录系统日志, 日志级别:E */
        public static void e(string log)
        {
            writeLog(log, "E");
        }

        /** 当前人员ID */
        public static string userId = "";

        /** 当前人员姓名 */
        public static string userName = "";

        /** 记录系统日志 */
        private static void writeLog(string log, string level)
        {
            DBHelper.ParamSQL ps = new DBHelper.ParamSQL();
            // The five ? placeholders are positional, and the values are added in the same order
            // as the columns Level, Content, UserId, UserName and Time. Adding or reordering a
            // column requires changing the Add calls to match.
            ps.sql = "INSERT INTO LOG(Level,Content,UserId,UserName,Time) VALUES(?,?,?,?,?)";

            // Any exception from building or running the insert is swallowed, so MyConfig's catch
            // blocks can call MyLog without guarding the call themselves.
            try
            {
                ps.values.Add("Level", level);
                ps.values.Add("Content", log);
                // userId and userName are read from the static fields at the moment of each call,
                // so each row records whatever those fields hold then. Both start empty until
                // other code assigns them.
                ps.values.Add("UserId", userId);
                ps.values.Add("UserName", userName);
                // The time is local time written as 14 digits, from year to second with no
                // separators, so rows sort by time as plain text.
                ps.values.Add("Time", DateTime.Now.ToString("yyyyMMddHHmmss"));
                // DB_LOG is a fixed MyConst path rather than a MyConfig lookup, so writing a log
                // row never reads the settings file and cannot loop back into MyConfig's error
                // logging.
                DBHelper.SQLite.executeNonQuery(MyConst.DB_LOG, null, ps);
            }
            catch { }
            finally
            {
                ps = null;
            }
        }
    }
}
