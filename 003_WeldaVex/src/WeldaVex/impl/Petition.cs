/*
 * Reads the petitioner list, which is kept in its own SQLite file at MyConst.DB_PETITION. getInfo
 * reads the summary row from BlacklistInfo. compare searches the Petition table by name and/or ID
 * number, matching either stored ID form, with optional paging and a total count. getDetails
 * formats one record as labelled lines for FormDetails. All access goes through getBlacklistPath,
 * and text inputs pass through escapeSql before being placed inside quoted SQL literals. Errors
 * are logged and returned as null or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;

using DBHelper;
using Models;
using Utils;
using App;

namespace WeldaVex.impl
{
    /// <summary>
    /// 上访人员
    /// </summary>
    public class Petition
    {
        /// <summary>
        /// Petition.db3是否存在
        /// </summary>
        /// <returns>true-存在;false-不存在</returns>
        public static bool isExist()
        {
            // compare returns null without querying when this is false.
            return File.Exists(getBlacklistPath());
        }

        /// <summary>
        /// 获取黑名单信息
        /// </summary>
        /// <returns></returns>
        public static BlacklistInfo getInfo()
        {
            BlacklistInfo info = null;
            Dictionary<string, string> record = null;
            string sqlStr = "SELECT * FROM BlacklistInfo LIMIT 1";

            try
            {
                record = SQLite.getRecord(getBlacklistPath(), null, sqlStr);
                // Returns null unless the first BlacklistInfo row came back with at least one
                // column.
                if (null != record && record.Count > 0)
                {
                    info = new BlacklistInfo();
                    info.listName = "Petition";
                    info.dbFileName = "Petition.db3";
                    info.updateTime = record["UpdateTime"];
                    info.rownum = record["RecordCount"];
                    info.Description = "上访人员";
                }
            }
            catch (Exception e)
            {
                MyLog.e("Petition->getInfo()" + e.Message);
            }
            finally
            {
                // Clears the row dictionary on every path, including after an exception.
                if (null != record)
                {
                    record.Clear();
                    record = null;
                }
            }

            return info;
        }

        /// <summary>
        /// 按条件比对数据库
        /// </summary>
        /// <param name="name">上访人员姓名</param>
        /// <param name="cardId">上访人员身份证号</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="rownum">总记录个数</param>
        /// <returns>DataTable</returns>
        public static DataTable compare(string name, string cardId, int pageIndex, int pageSize, ref int rownum)
        {
            //获取数据源
            if (!Petition.isExist())
            {
                return null;
            }

            //条件语句
            string sqlWhere = "";
            // Blank or whitespace-only criteria are ignored. With neither criterion given, every
            // row matches.
            if (null != name && name.Trim() != "")
            {
                sqlWhere = sqlWhere + " WHERE F_NAME='" + escapeSql(name) + "'";
            }
            if (null != cardId && cardId.Trim() != "")
            {
                // The ID number is checked against both F_CARDID and F_CARDID18. After a name
                // clause the OR is bracketed so the filter reads name AND (card OR card18).
                // Without the brackets, a matching F_CARDID18 alone would satisfy the filter.
                if (sqlWhere.Trim() == "")
                {
                    sqlWhere = sqlWhere + " WHERE F_CARDID='" + escapeSql(cardId) + "' OR F_CARDID18='" + escapeSql(cardId) + "'";
                }
                else
                {
                    sqlWhere = sqlWhere + " AND (F_CARDID='" + escapeSql(cardId) + "' OR F_CARDID18='" + escapeSql(cardId) + "')";
                }
            }

            //分页语句
            string sqlPage = "";
            if (pageIndex >= 0)
            {
                // pageIndex 1 with pageSize 15 gives LIMIT 15,15, which is rows 16 to 30. A
                // negative pageIndex returns every match.
                sqlPage = " LIMIT " + pageIndex * pageSize + "," + pageSize;
            }

            //查询语句
            DataTable result = null;
            // There is no ORDER BY, so row order across pages is whatever SQLite returns. The
            // constant F_TYPE and F_SIGN columns name this list on every row.
            string sqlStr = "SELECT F_ID,F_NAME,F_CARDID,'上访人员' AS F_TYPE,'Petition' AS F_SIGN FROM Petition" + sqlWhere + sqlPage;
            try
            {
                // The count uses the same WHERE without LIMIT, so rownum is the total number of
                // matches. It is set before the page query, so it can be updated even when null is
                // returned.
                rownum = int.Parse(SQLite.executeScalar(getBlacklistPath(), null, "SELECT COUNT(0) FROM Petition" + sqlWhere));
                result = SQLite.executeQuery(getBlacklistPath(), null, sqlStr);
            }
            catch (Exception e)
            {
                result = null;
                MyLog.e("Petition->compare()" + e.Message);
            }

            return result;
        }

        /// <summary>
        /// 详情
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public static string getDetails(string id)
        {
            string result = "";

            StringBuilder strDetails = new StringBuilder();
            Dictionary<string, string> record = null;
            // The key is compared as a quoted literal, with its single quotes doubled.
            string sqlStr = "SELECT * FROM Petition WHERE F_ID='" + escapeSql(id) + "'";

            try
            {
                record = SQLite.getRecord(getBlacklistPath(), null, sqlStr);
                // A null record leaves the result empty. A missing column throws, and the catch
                // also ends in "".
                if (null != record)
                {
                    strDetails.Append("【人员编号】" + record["F_SWXXBH"] + "\r\n");
                    strDetails.Append("\r\n【人员姓名】" + record["F_NAME"] + "\r\n");
                    // Any F_SEX value other than "1", including a blank one, is shown as 女.
                    strDetails.Append("\r\n【人员性别】" + (record["F_SEX"] == "1" ? "男" : "女") + "\r\n");
                    strDetails.Append("\r\n【出生日期】" + Utils.DateTime.toLong(record["F_BIRTHDAY"]) + "\r\n");
                    strDetails.Append("\r\n【身份证号】" + record["F_CARDID"] + "\r\n");
                    // The nation code is trimmed before MyDic maps it to a name.
                    strDetails.Append("\r\n【人员民族】" + MyDic.getNationName(record["F_NATION"].Trim()) + "\r\n");
                    strDetails.Append("\r\n【户籍详址】" + record["F_REGIONADDRESS"] + "\r\n");
                    strDetails.Append("\r\n【现住详址】" + record["F_NOWADDRESS"] + "\r\n");
                    strDetails.Append("\r\n【联系方式】" + record["F_LINKS"] + "\r\n");
                    strDetails.Append("\r\n【管控等级】" + record["F_GKGRADE"] + "\r\n");
                    strDetails.Append("\r\n【社会关系】" + record["F_SOCIETYRELATION"] + "\r\n");
                    strDetails.Append("\r\n【列管事由】" + record["F_GKREASON"] + "\r\n");
                    strDetails.Append("\r\n【管控方法】" + record["F_GKMEASURE"] + "\r\n");
                    strDetails.Append("\r\n【责 任  人】" + record["F_DUTYPERSON"] + "\r\n");
                    // Every field after the first is preceded by a blank line, and this last field
                    // gets no trailing newline.
                    strDetails.Append("\r\n【责任人电话】" + record["F_DUTYPERSONTEL"]);

                    result = strDetails.ToString();
                }
            }
            catch (Exception e)
            {
                result = "";
                MyLog.e("Petition->getDetails()" + e.Message);
            }
            finally
            {
                if (null != record)
                {
                    record.Clear();
                    record = null;
                }
                strDetails = null;
            }

            return result;
        }

        /// <summary>
        /// 获取Petition.db3文件路径
        /// </summary>
        /// <returns></returns>
        public static string getBlacklistPath()
        {
            return MyConst.DB_PETITION;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string escapeSql(string value)
        {
            // Doubles each single quote, so a'b becomes a''b. A null value is returned as null.
            return null == value ? value : value.Replace("'", "''");
        }
    }

}
