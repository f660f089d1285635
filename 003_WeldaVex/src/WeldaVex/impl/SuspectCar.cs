/*
 * Serves the suspect-car watch list held in its own SQLite file. It reports the list's metadata,
 * searches vehicles by plate and/or owner with paging, and formats one record's full details as
 * display text. Every query opens the file from getBlacklistPath, and user input is placed inside
 * SQL literals after escapeSql doubles single quotes. Failures are logged and turned into null or
 * empty results instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace WeldaVex.impl
{
    public class SuspectCar
    {
        public static bool isExist()
        {
            return File.Exists(SuspectCar.getBlacklistPath());
        }

        /// <summary>
        /// Reads the first row of BlacklistInfo for the update time and record count; the list
        /// name, file name and description are fixed values. Returns null when no row comes back or
        /// the query fails.
        /// </summary>
        public static Models.BlacklistInfo getInfo()
        {
            Models.BlacklistInfo info = null;
            Dictionary<string, string> dic = null;
            string sql = "SELECT * FROM BlacklistInfo LIMIT 1";
            try
            {
                dic = DBHelper.SQLite.getRecord(SuspectCar.getBlacklistPath(), null, sql);
                if (dic != null && dic.Count > 0)
                {
                    info = new Models.BlacklistInfo();
                    info.listName = "SuspectCar";
                    info.dbFileName = "SuspectCar.db3";
                    info.updateTime = dic["UpdateTime"];
                    info.rownum = dic["RecordCount"];
                    info.Description = "布控车辆";
                }
            }
            catch (Exception ex)
            {
                App.MyLog.e("SuspectCar->getInfo()" + ex.Message);
            }
            finally
            {
                if (null != dic)
                {
                    dic.Clear();
                    dic = null;
                }
            }
            return info;
        }

        /// <summary>
        /// Returns one page of matches and sets rownum to the total match count, so the caller can
        /// work out the number of pages. The plate is upper-cased before matching, while the owner
        /// is matched exactly as given. When both are empty there is no WHERE clause and every row
        /// matches. Returns null without touching rownum when the file is missing.
        /// </summary>
        public static DataTable compare(string carNumber, string owner, int pageIndex, int pageSize, ref int rownum)
        {
            if (!SuspectCar.isExist())
            {
                return null;
            }
            string typeCondition = "";
            if (carNumber != null && carNumber.Trim() != "")
            {
                typeCondition = typeCondition + " WHERE F_CARCODE='" + escapeSql(carNumber.ToUpper()) + "'";
            }
            if (owner != null && owner.Trim() != "")
            {
                if (typeCondition.Trim() == "")
                {
                    typeCondition = typeCondition + " WHERE F_HOSTNAME='" + escapeSql(owner) + "'";
                }
                else
                {
                    // Example: plate "abc1" and owner X produce " WHERE F_CARCODE='ABC1' AND
                    // (F_HOSTNAME='X')".
                    typeCondition = typeCondition + " AND (F_HOSTNAME='" + escapeSql(owner) + "')";
                }
            }
            string limitCondition = "";
            // A negative pageIndex disables paging. Otherwise the offset is pageIndex * pageSize:
            // pageIndex 2 with pageSize 10 gives " LIMIT 20,10", which is rows 21 to 30.
            if (pageIndex >= 0)
            {
                limitCondition = " LIMIT " + pageIndex * pageSize + "," + pageSize;
            }
            DataTable dataTable = null;
            string sql = "" +
            "SELECT F_CONTROLID,F_CARCODE,F_HOSTNAME,F_CARCODE,F_HOSTNAME,'布控车辆' AS F_TYPE,'SuspectCar' AS F_SIGN FROM SuspectCar" +
            typeCondition +
            limitCondition;
            try
            {
                // The count reuses the same condition but has no LIMIT, so rownum is the total
                // across all pages. It runs before the page query, so if the page query fails,
                // rownum may already hold the count while null is returned.
                rownum = int.Parse(DBHelper.SQLite.executeScalar(SuspectCar.getBlacklistPath(), null, "SELECT COUNT(0) FROM SuspectCar" + typeCondition));
                dataTable = DBHelper.SQLite.executeQuery(SuspectCar.getBlacklistPath(), null, sql);
            }
            catch (Exception ex)
            {
                dataTable = null;
                App.MyLog.e("SuspectCar->compare()" + ex.Message);
            }
            return dataTable;
        }

        /// <summary>
        /// Looks up one record by F_CONTROLID and builds labelled lines separated by blank lines.
        /// The car type and colour codes are trimmed and translated through MyDic, and the input
        /// time is converted through Utils.DateTime.toLong. Returns an empty string when no
        /// dictionary comes back. It also returns an empty string when an expected column is
        /// missing, because the dictionary indexer then throws into the catch.
        /// </summary>
        public static string getDetails(string id)
        {
            string result = "";
            StringBuilder builder = new StringBuilder();
            Dictionary<string, string> dic = null;
            string sql = "SELECT * FROM SuspectCar WHERE f_controlid='" + escapeSql(id) + "'";
            try
            {
                dic = DBHelper.SQLite.getRecord(SuspectCar.getBlacklistPath(), null, sql);
                if (dic != null)
                {
                    builder.Append("【车 牌  号】" + dic["F_CARCODE"]+"\r\n");

                    builder.Append("\r\n【车辆类型】" +MyDic.getCarType(dic["F_CARKIND"].Trim())+"\r\n");

                    builder.Append("\r\n【车辆品牌】" +dic["F_BRAND"]+"\r\n");

                    builder.Append("\r\n【车辆主色】" + MyDic.getColor(dic["F_COLOR1"].Trim()) + "\r\n");

                    builder.Append("\r\n【发动机号】" + dic["F_ENGINECODE"] + "\r\n");

                    builder.Append("\r\n【车 架  号】" + dic["F_FRAMECODE"] + "\r\n");

                    builder.Append("\r\n【车主姓名】" + dic["F_HOSTNAME"] + "\r\n");
                    
                    builder.Append("\r\n【联 系  人】" + dic["F_DIRECTOR"] + "\r\n");

                    builder.Append("\r\n【联系方式】" + dic["F_LINKWAY"] + "\r\n");

                    builder.Append("\r\n【添加时间】" + Utils.DateTime.toLong(dic["F_INPUTTIME"]) + "\r\n");

                    builder.Append("\r\n【布控原因】\r\n  " + dic["F_NOTE"]);
                    result = builder.ToString();
                }
            }
            catch (Exception ex)
            {
                result = "";
                App.MyLog.e("SuspectCar->getDetails()" + ex.Message);
            }
            finally
            {
                if (null != dic)
                {
                    dic.Clear();
                    dic = null;
                }
                builder = null;
            }
            return result;
        }
        
        public static string getBlacklistPath()
        {
            return App.MyConst.DB_SUSPECTCAR;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal; for example,
        /// O'Neil becomes O''Neil. A null value is returned as null.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
