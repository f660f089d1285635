/*
 * Reads, checks for, inserts and updates the vehicle's registration record in table T_CONFIGINFO
 * of Config.db3 under the application's database folder. Every method builds a SQL string,
 * resolves the path from PublicVar._AppPath and hands both to DBHelper.SQLite, so the statics keep
 * no state of their own. Writes splice values into the SQL text between single quotes, passing
 * each through EscapeSql first. Any failure reaches the caller as a plain Exception carrying only
 * the original message.
 */
using System;
using System.Collections.Generic;
using VALTATRA.Main.Model;

namespace VALTATRA.Main.BLL
{
    /// <summary>
    /// 缓存基本设置
    /// </summary>
    public class SystemSet
    {
        /// <summary>
        /// 读取配置信息
        /// </summary>
        public static ConfigInfo getConfigInfo()
        {
            // Returns null rather than an empty model when getSingleRecord yields no dictionary,
            // so callers must check for null. MEMO, REGTIME, IsUpload and UploadTime are not read
            // here and keep whatever ConfigInfo sets by default.
            ConfigInfo model = new ConfigInfo();
            Dictionary<string, string> aConfigInfo = null;
            string sql = "SELECT * FROM T_CONFIGINFO";
            try
            {
                string appPath = VALTATRA.Public.PublicVar._AppPath;
                aConfigInfo = DBHelper.SQLite.getSingleRecord(appPath + @"\database\Config.db3", sql);
                if (aConfigInfo != null)
                {
                    // Values are looked up by column name: a missing key makes the Dictionary
                    // indexer throw, and a null value makes Trim throw. Either error surfaces
                    // through the catch below.
                    model.STATIONID = aConfigInfo["F_STATIONID"].Trim();
                    model.CarId = aConfigInfo["F_CarId"].Trim();
                    model.SIM = aConfigInfo["F_SIM"].Trim();
                    model.CARCODE = aConfigInfo["F_CARCODE"].Trim();

                    model.CAR_BRAND = aConfigInfo["F_CAR_BRAND"].Trim();
                    model.CAR_COLOR = aConfigInfo["F_CAR_COLOR"].Trim();
                    model.CAR_HOST = aConfigInfo["F_CAR_HOST"].Trim();
                    model.CAR_HOST_TEL = aConfigInfo["F_CAR_HOST_TEL"].Trim();
                    model.CAR_MAXNUM = aConfigInfo["F_CAR_MAXNUM"].Trim();
                }
                else
                {
                    model = null ;
                }
            }
            catch (Exception ex)
            {
                throw new Exception (ex.Message);
            }
            finally
            {
                // Runs on success and on failure; the dictionary is local, so clearing it only
                // drops its entries early.
                if (aConfigInfo != null)
                {
                    aConfigInfo.Clear();
                    aConfigInfo = null;
                }
            }
            return model;
        }

        /// <summary>
        /// 验证是否存在
        /// </summary>
        /// <returns></returns>
        public static bool ValidateExit()
        {
            // Runs the same query as getConfigInfo but only tests whether getSingleRecord returned
            // a dictionary, giving false otherwise.
            bool aFlag = false;
            Dictionary<string, string> aConfigInfo = null;
            string sql = "SELECT * FROM T_CONFIGINFO";
            try
            {
                string appPath = VALTATRA.Public.PublicVar._AppPath;
                aConfigInfo = DBHelper.SQLite.getSingleRecord(appPath + @"\database\Config.db3", sql);
                if (aConfigInfo != null)
                {
                    aFlag = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception (ex.Message);
            }
            finally
            {
                if (aConfigInfo != null)
                {
                    aConfigInfo.Clear();
                    aConfigInfo = null;
                }
            }
            return aFlag; 
        }

        /// <summary>
        /// 插入配置信息
        /// </summary>
        /// <param name="aConfigInfo"></param>
        public static void InsertConfigInfo(ConfigInfo aConfigInfo)
        {
            // Every string property except IsUpload is trimmed before escaping, so a null one
            // throws NullReferenceException, which is rethrown as Exception. A null IsUpload
            // passes EscapeSql unchanged, and concatenation turns it into the empty quoted value
            // ''. F_UploadTime is not in the column list.
            try
            {
                string sql = "INSERT INTO T_CONFIGINFO(F_CarId,F_STATIONID,F_CARCODE,F_CAR_MAXNUM,F_CAR_HOST,F_CAR_HOST_TEL,F_CAR_BRAND,F_CAR_COLOR,F_MEMO,F_SIM,F_REGTIME,F_IsUpload)values(";
                sql += "'" + EscapeSql(aConfigInfo.CarId.Trim()) + "'"; //班车ID
                sql += ",'" + EscapeSql(aConfigInfo.STATIONID.Trim()) + "'"; //班线编号
                sql += ",'" + EscapeSql(aConfigInfo.CARCODE.Trim()) + "'";//车辆牌照
                sql += ",'" + EscapeSql(aConfigInfo.CAR_MAXNUM.Trim()) + "'";//核定载客数
                sql += ",'" + EscapeSql(aConfigInfo.CAR_HOST.Trim()) + "'";//车主
                sql += ",'" + EscapeSql(aConfigInfo.CAR_HOST_TEL.Trim()) + "'";//车主联系电话
                sql += ",'" + EscapeSql(aConfigInfo.CAR_BRAND.Trim()) + "'";//车辆型号
                sql += ",'" + EscapeSql(aConfigInfo.CAR_COLOR.Trim()) + "'";//车辆颜色
                sql += ",'" + EscapeSql(aConfigInfo.MEMO.Trim()) + "'";//备注
                sql += ",'" + EscapeSql(aConfigInfo.SIM.Trim()) + "'";//设备的SIM卡号
                sql += ",'" + EscapeSql(aConfigInfo.REGTIME.Trim()) + "'";//注册时间
                sql += ",'" + EscapeSql(aConfigInfo.IsUpload)  + "')";//是否上传
                string appPath = VALTATRA.Public.PublicVar._AppPath;
                DBHelper.SQLite.executeNonQuery(appPath + @"\database\Config.db3", sql);

            }
            catch (Exception ex)
            {
               throw new Exception (ex.Message);
            }
        }

        /// <summary>
        /// 更新配置信息
        /// </summary>
        /// <param name="aConfigInfo"></param>
        public static void UpdateConfigInfo(ConfigInfo aConfigInfo)
        {
            // The statement has no WHERE clause, so it rewrites these columns in every row of
            // T_CONFIGINFO. F_REGTIME is not touched, keeping the value set at insert. IsUpload
            // and UploadTime are escaped without Trim, so null ones become empty quoted values.
            try
            {
                string sql = "UPDATE T_CONFIGINFO SET F_CarId='" + EscapeSql(aConfigInfo.CarId.Trim()) + "',";//班车ID
                       sql+="F_STATIONID='" + EscapeSql(aConfigInfo.STATIONID.Trim()) + "',"; //班线编号
                       sql += "F_CARCODE='" + EscapeSql(aConfigInfo.CARCODE.Trim()) + "',";//车辆牌照
                       sql += "F_CAR_MAXNUM='" + EscapeSql(aConfigInfo.CAR_MAXNUM.Trim()) + "',";//核定载客数
                       sql += "F_CAR_HOST='" + EscapeSql(aConfigInfo.CAR_HOST.Trim()) + "',";//车主
                       sql += "F_CAR_HOST_TEL='" + EscapeSql(aConfigInfo.CAR_HOST_TEL.Trim()) + "',";//车主联系电话
                       sql += "F_CAR_BRAND='" + EscapeSql(aConfigInfo.CAR_BRAND.Trim()) + "',";//车辆型号
                       sql += "F_CAR_COLOR='" + EscapeSql(aConfigInfo.CAR_COLOR.Trim()) + "',";//车辆颜色
                       sql += "F_MEMO='" + EscapeSql(aConfigInfo.MEMO.Trim()) + "',";//备注
                       sql += "F_SIM='" + EscapeSql(aConfigInfo.SIM.Trim()) + "',";//设备的SIM卡号
                       sql += "F_IsUpload='" + EscapeSql(aConfigInfo.IsUpload) + "',";//是否上传
                       sql += "F_UploadTime='" + EscapeSql(aConfigInfo.UploadTime) + "'";
                string appPath = VALTATRA.Public.PublicVar._AppPath;
                DBHelper.SQLite.executeNonQuery(appPath + @"\database\Config.db3", sql);
            }
            catch (Exception ex)
            {
               throw new Exception (ex.Message);
            }
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string EscapeSql(string aValue)
        {
            // Doubles each single quote so a value stays inside its quoted SQL literal, e.g. Kid's
            // becomes Kid''s. Null is returned as null, and the callers' string concatenation then
            // renders it as nothing.
            if (aValue == null)
            {
                return aValue;
            }
            return aValue.Replace("'", "''");
        }
    }
}
