/*
 * Serves the fugitive watch list stored in its own SQLite file. It provides metadata from
 * BlacklistInfo, searches by name and/or ID number, and builds a formatted detail text for one
 * person. Search results alias the table's columns to the shared names F_ID, F_NAME, F_CARDID,
 * F_TYPE and F_SIGN, with F_SIGN set to "Escapee", so callers can tell which list a row came from.
 * All errors are logged and returned as null or empty results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace WeldaVex.impl
{
    public class Escapee
    {
        public static bool isExist()
        {
            return File.Exists(Escapee.getBlacklistPath());
        }

        /// <summary>
        /// Only the update time and record count come from the first BlacklistInfo row; the list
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
                dic = DBHelper.SQLite.getRecord(Escapee.getBlacklistPath(), null, sql);
                if (dic != null && dic.Count > 0)
                {
                    info = new Models.BlacklistInfo();
                    info.listName = "Escapee";
                    info.dbFileName = "Escapee.db3";
                    info.updateTime = dic["UpdateTime"];
                    info.rownum = dic["RecordCount"];
                    info.Description = "全国在逃人员";
                }
            }
            catch (Exception ex)
            {
                App.MyLog.e("Escapee->getInfo()" + ex.Message);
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
        /// An ID number matches either SFZH or SFZH18. When a name is also given, the ID test is
        /// wrapped in parentheses so the OR stays inside the AND: name X and ID Y give " WHERE
        /// XM='X' AND (SFZH='Y' OR SFZH18='Y')". When both are empty, every row matches. Returns
        /// null when the file is missing.
        /// </summary>
        public static DataTable compare(string name,string cardId,int pageIndex,int pageSize,ref int rownum)
        {
            if (!Escapee.isExist())
            {
                return null;
            }
            string typeCondition = "";
            if (name != null && name.Trim() != "")
            {
                typeCondition = typeCondition + " WHERE XM='" + escapeSql(name) + "'";
            }
            if (cardId != null && cardId.Trim() != "")
            {
                if (typeCondition.Trim() == "")
                {
                    typeCondition = typeCondition + " WHERE SFZH='" + escapeSql(cardId) + "' OR SFZH18='" + escapeSql(cardId)+"'";
                }
                else
                {
                    typeCondition = typeCondition + " AND (SFZH='" + escapeSql(cardId) + "' OR SFZH18='" + escapeSql(cardId) + "')";
                }
            }
            DataTable dataTable = null;
            string sql = "" +
            "SELECT RYID AS F_ID,XM AS F_NAME,SFZH AS F_CARDID,'在逃人员' AS F_TYPE,'Escapee' AS F_SIGN FROM Escapee" +
            typeCondition + " LIMIT 1000";
            try
            {
                dataTable = DBHelper.SQLite.executeQuery(Escapee.getBlacklistPath(), null, sql);
                if (dataTable != null)
                {
                    // rownum is the number of rows returned, so it never exceeds 1000 even when
                    // more records match.
                    rownum = dataTable.Rows.Count;
                }
                else
                {
                    rownum = 0;
                }
            }
            catch (Exception ex)
            {
                dataTable = null;
                App.MyLog.e("Escapee->compare()" + ex.Message);
            }
            return dataTable;
        }

        public static string getDetails(string id)
        {
            string result = "";
            StringBuilder builder = new StringBuilder();
            Dictionary<string, string> dic = null;
            // Each date column has 'T' appended in SQL. The C# side then removes "0:00:00" and any
            // trailing T characters, so a value ending in a midnight time shows with that time
            // removed and a value with no time part shows unchanged. A NULL column concatenated
            // with 'T' stays NULL in SQLite.
            string sql = "SELECT XM,XB_DM,CSRQ_SX||'T' AS CSRQ_SX,SFZH,MZ_DM,SG,ZY_DM,HJD_XZ,XZD_XZ,TPRQ||'T' AS TPRQ,DJ_RQ||'T' AS DJ_RQ,ZB_DWXC,ZB_LXR,ZB_LXFS,AJLB_DM,LASJ||'T' AS LASJ,LA_DWXC,JYAQ FROM Escapee WHERE RYID='" + escapeSql(id) + "'";
            try
            {
                dic = DBHelper.SQLite.getRecord(Escapee.getBlacklistPath(), null, sql);
                if (dic != null)
                {
                    builder.Append("【人员姓名】" + dic["XM"] + "\r\n");

                    // Code "1" shows as male; any other value, including an empty one, shows as
                    // female.
                    builder.Append("\r\n【人员性别】" + (dic["XB_DM"] == "1" ? "男" : "女") + "\r\n");

                    builder.Append("\r\n【出生日期】" + dic["CSRQ_SX"].Replace("0:00:00", "").TrimEnd('T') + "\r\n");

                    builder.Append("\r\n【身份证号】" + dic["SFZH"] + "\r\n");

                    // The nation, occupation and case-type codes are trimmed and translated
                    // through MyDic.
                    builder.Append("\r\n【人员民族】" + MyDic.getNationName(dic["MZ_DM"].Trim()) + "\r\n");

                    // An empty height shows as 0 centimetres.
                    builder.Append("\r\n【人员身高】" + (dic["SG"] == "" ? "0" : dic["SG"]) + "厘米" + "\r\n");

                    builder.Append("\r\n【职业类别】" + MyDic.getWorkName(dic["ZY_DM"].Trim()) + "\r\n");

                    builder.Append("\r\n【户籍地址】" + dic["HJD_XZ"] + "\r\n");

                    builder.Append("\r\n【现住地址】" + dic["XZD_XZ"] + "\r\n");

                    builder.Append("\r\n【逃跑日期】" + dic["TPRQ"].Replace("0:00:00", "").TrimEnd('T') + "\r\n");

                    builder.Append("\r\n【登记日期】" + dic["DJ_RQ"].Replace("0:00:00", "").TrimEnd('T') + "\r\n");

                    builder.Append("\r\n【主办单位】" + dic["ZB_DWXC"] + "\r\n");

                    builder.Append("\r\n【联  系  人】" + dic["ZB_LXR"] + "\r\n");

                    builder.Append("\r\n【联系方式】" + dic["ZB_LXFS"] + "\r\n");

                    builder.Append("\r\n【案件类别】" + MyDic.getCaseType(dic["AJLB_DM"].Trim()) + "\r\n");

                    builder.Append("\r\n【立案时间】" + dic["LASJ"].Replace("0:00:00", "").TrimEnd('T') + "\r\n");

                    builder.Append("\r\n【立案单位】" + dic["LA_DWXC"] + "\r\n");

                    builder.Append("\r\n【简要案情】\r\n    " + dic["JYAQ"]);
                    result = builder.ToString();
                }
            }
            catch (Exception ex)
            {
                // A missing column also ends up here, because the dictionary indexer throws and
                // the whole text is discarded.
                result = "";
                App.MyLog.e("Escapee->getDetails()" + ex.Message);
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
            return App.MyConst.DB_ESCAPEE;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal; a null value is
        /// returned as null.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
