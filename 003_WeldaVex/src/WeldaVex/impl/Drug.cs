/*
 * Reads the drug-user list, which is kept in its own SQLite file at MyConst.DB_DRUG. getInfo reads
 * the list's summary row from BlacklistInfo. compare searches the Drug table by name and/or ID
 * number, with optional paging and a total count. getDetails formats one record as labelled lines
 * for FormDetails. Every query opens the file through getBlacklistPath, and text inputs pass
 * through escapeSql before being placed inside quoted SQL literals. Errors are logged through
 * MyLog and turned into null or empty results instead of being thrown.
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
    /// 吸毒人员
    /// </summary>
    public class Drug
    {
        /// <summary>
        /// Drug.db3是否存在
        /// </summary>
        /// <returns>true-存在;false-不存在</returns>
        public static bool isExist()
        {
            // compare calls this first and returns null without building any SQL when the file is
            // absent.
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
                    info.listName = "Drug";
                    info.dbFileName = "Drug.db3";
                    info.updateTime = record["UpdateTime"];
                    // RecordCount and UpdateTime are copied as the stored strings, without
                    // parsing.
                    info.rownum = record["RecordCount"];
                    info.Description = "吸毒人员";
                }
            }
            catch (Exception e)
            {
                MyLog.e("Drug->getInfo()" + e.Message);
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
        /// <param name="name">吸毒人员姓名</param>
        /// <param name="cardId">吸毒人员身份证号</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="rownum">总记录个数</param>
        /// <returns>DataTable</returns>
        public static DataTable compare(string name, string cardId, int pageIndex, int pageSize, ref int rownum)
        {
            //获取数据源
            if (!Drug.isExist())
            {
                return null;
            }

            //条件语句
            string sqlWhere = "";
            // Blank or whitespace-only criteria are ignored. With neither criterion given, no
            // WHERE clause is added and every row matches.
            if (null != name && name.Trim() != "")
            {
                sqlWhere = sqlWhere + " WHERE C_XM='" + escapeSql(name) + "'";
            }
            if (null != cardId && cardId.Trim() != "")
            {
                // The first criterion present opens the WHERE clause and the second joins it with
                // AND. For example, both given produces WHERE C_XM='x' AND C_SFZHM='y'.
                if (sqlWhere.Trim() == "")
                {
                    sqlWhere = sqlWhere + " WHERE C_SFZHM='" + escapeSql(cardId) + "'";
                }
                else
                {
                    sqlWhere = sqlWhere + " AND C_SFZHM='" + escapeSql(cardId) + "'";
                }
            }

            //分页语句
            string sqlPage = "";
            // Uses SQLite's LIMIT offset,count form. pageIndex 2 with pageSize 10 gives LIMIT
            // 20,10, which is rows 21 to 30. A negative pageIndex drops paging and returns all
            // matches.
            if (pageIndex >= 0)
            {
                sqlPage = " LIMIT " + pageIndex * pageSize + "," + pageSize;
            }

            //查询语句
            DataTable result = null;
            // Each row carries constant F_TYPE and F_SIGN columns that name this list. There is no
            // ORDER BY, so row order across pages is whatever SQLite returns.
            string sqlStr = "SELECT N_XH,C_XM,C_SFZHM,'吸毒人员' AS F_TYPE,'Drug' AS F_SIGN FROM Drug" + sqlWhere + sqlPage;
            try
            {
                // The count reuses the same WHERE without LIMIT, so rownum is the total number of
                // matches rather than the page size. It is set before the page query runs, so
                // rownum can already be updated when that query fails and null is returned.
                rownum = int.Parse(SQLite.executeScalar(getBlacklistPath(), null, "SELECT COUNT(0) FROM Drug" + sqlWhere));
                result = SQLite.executeQuery(getBlacklistPath(), null, sqlStr);
            }
            catch (Exception e)
            {
                result = null;
                MyLog.e("Drug->compare()" + e.Message);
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
            // id is compared with N_XH as a quoted string literal, with its single quotes doubled
            // by escapeSql.
            string sqlStr = "SELECT * FROM Drug WHERE N_XH='" + escapeSql(id) + "'";

            try
            {
                record = SQLite.getRecord(getBlacklistPath(), null, sqlStr);
                // A null record leaves the result empty. A column missing from the row throws, and
                // the catch also ends in an empty string.
                if (null != record)
                {
                    strDetails.Append("【人员编号】" + record["C_BH"] + "\r\n");
                    strDetails.Append("\r\n【人员姓名】" + record["C_XM"] + "\r\n");
                    // Any sex code other than "1", including a blank one, is shown as 女.
                    strDetails.Append("\r\n【人员性别】" + (record["C_XB"] == "1" ? "男" : "女") + "\r\n");
                    strDetails.Append("\r\n【出生日期】" + record["D_CSTIME"] + "\r\n");
                    strDetails.Append("\r\n【身份证号】" + record["C_SFZHM"] + "\r\n");
                    // A blank height is shown as 0厘米 instead of an empty value.
                    strDetails.Append("\r\n【人员身高】" + (record["N_SG"].Trim() == "" ? "0" : record["N_SG"]) + "厘米\r\n");
                    strDetails.Append("\r\n【文化程度】" + record["WHCDDM"] + "\r\n");
                    // The nation and marriage codes are trimmed before MyDic maps them to display
                    // names.
                    strDetails.Append("\r\n【人员民族】" + MyDic.getNationName(record["MZDM"].Trim()) + "\r\n");
                    strDetails.Append("\r\n【服务处所】" + record["C_FWCS"] + "\r\n");
                    strDetails.Append("\r\n【体貌特征】" + record["C_TBTMTZ"] + "\r\n");
                    strDetails.Append("\r\n【婚姻状况】" + MyDic.getMerryState(record["C_HYZK"].Trim()) + "\r\n");
                    strDetails.Append("\r\n【户籍详址】" + record["C_HJSZDXZ"] + "\r\n");
                    strDetails.Append("\r\n【现住详址】" + record["C_SJJZDXZ"] + "\r\n");
                    strDetails.Append("\r\n【本人电话】" + record["C_BRLXFS"] + "\r\n");
                    strDetails.Append("\r\n【单位电话】" + record["C_LXRXX"] + "\r\n");
                    strDetails.Append("\r\n【案件序号】" + record["N_AJXH"] + "\r\n");
                    // Every field after the first is preceded by a blank line, and this last field
                    // gets no trailing newline.
                    strDetails.Append("\r\n【查获序号】" + record["N_CHXH"]);

                    result = strDetails.ToString();
                }
            }
            catch (Exception e)
            {
                result = "";
                MyLog.e("Drug->getDetails()" + e.Message);
            }
            finally
            {
                if (null != record)
                {
                    record.Clear();
                    record = null;
                }
                // Runs whether or not the read succeeded; result already holds the finished string
                // or "".
                strDetails = null;
            }

            return result;
        }

        /// <summary>
        /// 获取Drug.db3文件路径
        /// </summary>
        /// <returns></returns>
        public static string getBlacklistPath()
        {
            return MyConst.DB_DRUG;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string escapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its SQL literal; for example,
            // a'b becomes a''b. A null value passes through unchanged.
            return null == value ? value : value.Replace("'", "''");
        }
    }
}
