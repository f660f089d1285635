/*
 * Startup and account helpers that share state through PublicVar. getFileConfig fills _AppPath,
 * _IMEI and _ClearDay. getDataBaseConfig then copies the first T_ConfigInfo row into PublicVar.
 * ClearDataBase uses _AppPath and _ClearDay to purge old T_OldPerson rows and their photos, so
 * getFileConfig has to run before the other two. The password methods check and change T_UserInfo
 * in Config.db3. Most failures are swallowed and show up only through the return value.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using VALTATRA.DBHelper;
using VALTATRA.COM;
using System.Data;
using VALTATRA.Public;
namespace VALTATRA.Main.BLL
{
    public class Login
    {
        public static bool Func_CheckPassWord(string pwd)
        {
            bool val = false;

            // Quotes in the input are doubled so they stay inside the literal, and a null password
            // is sent as empty text.
            string sql = "SELECT F_UserPass FROM T_UserInfo WHERE F_UserPass='" + (pwd ?? "").Replace("'", "''") + "'";
            try
            {
                // The path comes from Utils.Files.getAppDir() rather than PublicVar._AppPath, so
                // this check works before getFileConfig has run.
                string pwdStr = VALTATRA.DBHelper.SQLite.executeScalar(Utils.Files.getAppDir() + "\\database\\Config.db3", sql);

                if (pwdStr != "" && pwdStr != null)
                {
                    // val is true only when a row came back and its text equals pwd exactly. A
                    // null pwd compares as unequal, and any exception leaves val false.
                    val = (pwdStr.CompareTo(pwd) == 0) ? true : false;
                }
            }
            catch
            {
            }

            return val;
        }
        //更新操作监控密码
        public static bool Func_UpdatePassWord(string NewPwd, string OldPwd)
        {
            bool val = false;
            // Every row whose password equals OldPwd gets NewPwd. The result is true only if at
            // least one row changed, so a wrong old password returns false.
            string sql = "UPDATE T_UserInfo SET F_UserPass='" + (NewPwd ?? "").Replace("'", "''") + "' WHERE  F_UserPass='" + (OldPwd ?? "").Replace("'", "''") + "'";
            try
            {
                val = VALTATRA.DBHelper.SQLite.executeNonQuery(PublicVar._AppPath + "\\database\\Config.db3", sql) > 0;
            }
            catch
            {
            }
            return val;
        }
        /// <summary>清空乘客信息库</summary>
        public static void ClearDataBase()
        {
            DataTable dt = null;
            try
            {
                string folderPath = PublicVar._AppPath + "\\photo\\person\\";
                string filePath="";
                // A null or non-numeric _ClearDay throws here, and the outer catch then skips the
                // whole purge.
                int setDay = int.Parse(PublicVar._ClearDay);
                string lastTime = Utils.DateTime.addDays(System.DateTime.Now.ToString("yyyyMMdd"), -setDay);
                // Appending 235959 to the cutoff day means any F_REGTIME that starts with that
                // day, up to time 235959, still compares as less than or equal.
                string sql = "SELECT F_PHOTOPATH FROM T_OldPerson WHERE F_REGTIME<='" + lastTime + "235959'";
                // The photo paths are read before the DELETE because the rows cannot be found once
                // they are gone.
                dt = DBHelper.SQLite.executeQuery(PublicVar._AppPath+"\\database\\Passenger.db3", sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    sql = "DELETE FROM T_OldPerson WHERE F_REGTIME<='" + lastTime + "235959'";
                    // The rows are deleted before any file, so if the loop stops early, the
                    // database records are already removed.
                    DBHelper.SQLite.executeNonQuery(PublicVar._AppPath + "\\database\\Passenger.db3",sql);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        filePath = folderPath + dt.Rows[i]["F_PHOTOPATH"].ToString().Trim();
                        // Each file delete has its own catch, so one missing or locked photo does
                        // not stop the rest.
                        try
                        {
                            System.IO.File.Delete(filePath);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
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
        }

        /// <summary>获取数据库配置文件</summary>
        public static int getDataBaseConfig()
        {
            // Results: 1 means the first row was loaded, 2 means the table is empty, and 0 means
            // an exception, such as a missing file or column.
            int val = 0;
            string sql = "SELECT * FROM T_ConfigInfo";
            DataTable dt = null;
            try
            {
                dt = SQLite.executeQuery(PublicVar._AppPath+"\\database\\Config.db3", sql);
                if ((dt != null) && (dt.Rows.Count > 0))
                {
                    // Only row 0 is read; any further rows are ignored.
                    PublicVar._CarCode = dt.Rows[0]["F_CARCODE"].ToString().Trim();
                    PublicVar._CarHost = dt.Rows[0]["F_CAR_HOST"].ToString().Trim();
                    PublicVar._CarHost_Tel = dt.Rows[0]["F_CAR_HOST_TEL"].ToString().Trim();
                    PublicVar._CompanyNum = dt.Rows[0]["F_CarId"].ToString().Trim();
                    PublicVar._Sim = dt.Rows[0]["F_SIM"].ToString().Trim();
                    PublicVar._StationNum = dt.Rows[0]["F_STATIONID"].ToString().Trim();
                    PublicVar._CarMaxNum = dt.Rows[0]["F_CAR_MAXNUM"].ToString().Trim();
                    val = 1;
                }
                else
                {
                    val = 2;
                }
            }
            catch
            {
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
            return val;
        }
        /// <summary>获取配置文件</summary>
        public static bool getFileConfig()
        {
            bool val = false;
            try
            {
                PublicVar._AppPath = Utils.Files.getAppDir();
                PublicVar._IMEI = Utils.Device.getImei();
                PublicVar._ClearDay = Utils.Xml.getAttribute(PublicVar._AppPath + "\\config\\Config.xml", "config", "savedays", "days");
                // The result is true only if all three calls succeed. If an earlier call throws,
                // the fields after it keep their old values.
                val = true;
            }
            catch { }
            return val;
        }
    }
}
