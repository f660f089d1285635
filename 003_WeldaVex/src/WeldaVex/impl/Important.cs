/*
 * Answers queries against the SQLite database of the important-persons list, whose path comes from
 * App.MyConst.DB_IMPORTANT. getInfo reads the list's header row, compare counts and pages matches
 * by name and ID number, and getDetails formats one record as display text. Each query is built by
 * string concatenation, with escape doubling single quotes in caller values. Failures are logged
 * through App.MyLog and turned into null or an empty string instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using Utils;
using DBHelper;

namespace WeldaVex.impl
{
    /// <summary>
    /// 重点人员处理类
    /// </summary>
    public class Important
    {
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <returns>是否存在</returns>
        public static bool isExist() {
            // compare checks this first and returns null without querying when the file is absent.
            return File.Exists(Important.getBlacklistPath());
        }

        /// <summary>
        /// 读取信息
        /// </summary>
        /// <returns>BlacklistInfo实体</returns>
        public static Models.BlacklistInfo getInfo() {
            Models.BlacklistInfo info = null;
            Dictionary<string, string> record = null;
            string sql = "SELECT * FROM BlacklistInfo LIMIT 1";

            try {
                // Only the first row of BlacklistInfo is read; UpdateTime and RecordCount come
                // from it, and the remaining fields are fixed values for this list.
                record = SQLite.getRecord(Important.getBlacklistPath(), null, sql);
                // An empty record leaves info null, which is also the result when the query
                // throws.
                if (record != null && record.Count > 0) {
                    info = new Models.BlacklistInfo();
                    info.listName = "Important";
                    info.dbFileName = "Important.db3";
                    info.updateTime = record["UpdateTime"];
                    info.rownum = record["RecordCount"];
                    info.Description = "重点人员";
                }
            } catch (Exception e) {
                App.MyLog.e("Important->getInfo()" + e.Message);
            } finally{
                if (record != null) {
                    record.Clear();
                    record = null;
                }
            }

            return info;
        }

        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="name">姓名</param>
        /// <param name="cardId">证件号</param>
        /// <param name="pageIndex">分页索引</param>
        /// <param name="pageSize">分页大小</param>
        /// <param name="rownum">返回查询记录数</param>
        /// <returns>查询结果</returns>
        public static DataTable compare(string name, string cardId, int pageIndex, int pageSize, ref int rownum) {
            if (Important.isExist() == false) {
                return null;
            }

            // 查询条件
            string conditions = "";
            // A null, empty or whitespace-only argument adds no filter; if both are blank the
            // query matches the whole table.
            if (name != null && name.Trim() != "") {
                conditions += " WHERE F_NAME='" + escape(name) + "'";
            }
            if (cardId != null && cardId.Trim() != "") {
                if (conditions.Trim() == "") {
                    // The ID is matched against both F_CARDID and F_CARDID18, so either stored
                    // form finds the row.
                    conditions += " WHERE F_CARDID='" + escape(cardId) + "' OR F_CARDID18='" + escape(cardId) + "'";
                } else {
                    // The parentheses keep the OR inside the ID test, giving WHERE F_NAME='a' AND
                    // (F_CARDID='b' OR F_CARDID18='b') instead of letting an F_CARDID18 match skip
                    // the name test.
                    conditions += " AND (F_CARDID='" + escape(cardId) + "' OR F_CARDID18='" + escape(cardId) + "')";
                }
            }

            // 分页SQL
            string pageSQL = "";
            // A negative pageIndex omits LIMIT and returns every match; otherwise SQLite's LIMIT
            // offset,count is used, so pageIndex 2 with pageSize 11 gives LIMIT 22,11.
            if (pageIndex >= 0) {
                pageSQL = " LIMIT " + (pageIndex * pageSize) + "," + pageSize;
            }

            // 查询SQL
            DataTable result = null;
            string countSQL = "";
            // The constant F_TYPE and F_SIGN columns label every returned row with this list's
            // name and sign.
            string sql = "SELECT F_ID,F_NAME,F_CARDID,'重点人员' AS F_TYPE,'Important' AS F_SIGN FROM Important" + conditions + pageSQL;

            try{
                // Same conditions without LIMIT, so rownum is the total number of matches rather
                // than the page size.
                countSQL = "SELECT COUNT(0) FROM Important" + conditions;
                // rownum is written before the page query runs; if counting throws, rownum keeps
                // the caller's value and the result is null.
                rownum = int.Parse(SQLite.executeScalar(Important.getBlacklistPath(), null, countSQL));
                result = SQLite.executeQuery(Important.getBlacklistPath(), null, sql);
            } catch (Exception e) {
                result = null;
                App.MyLog.e("Important->compare()" + e.Message);
            }

            return result;
        }

        /// <summary>
        /// 查看详细信息
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>详细信息</returns>
        public static string getDetails(string id) {
            string result = "";
            StringBuilder builder = new StringBuilder();
            Dictionary<string, string> record = null;
            string sql = "SELECT * FROM Important WHERE F_ID='" + escape(id) + "'";

            try {
                record = SQLite.getRecord(Important.getBlacklistPath(), null, sql);
                if (record != null) {
                    // A column missing from the record makes the indexer throw
                    // KeyNotFoundException, which the catch turns into an empty result.
                    builder.Append("【人员编号】" + record["F_RYBH"] + "\r\n");
                    builder.Append("\r\n【人员姓名】" + record["F_NAME"] + "\r\n");
                    // F_SEX "1" is shown as male; any other value, empty included, is shown as
                    // female.
                    builder.Append("\r\n【人员性别】" + (record["F_SEX"] == "1"?"男":"女") + "\r\n");
                    builder.Append("\r\n【出生日期】" + Utils.DateTime.toLong(record["F_BIRTHDATE"]) + "\r\n");
                    builder.Append("\r\n【身份证号】" + record["F_CARDID"] + "\r\n");
                    // A blank height is shown as 0.
                    builder.Append("\r\n【人员身高】" + (record["F_STATURE"].Trim() == ""?"0":record["F_STATURE"]) + "厘米\r\n");
                    builder.Append("\r\n【户籍详址】" + record["F_HOMEADDRESS"] + "\r\n");
                    builder.Append("\r\n【现住详址】" + record["F_NOWADDRESS"] + "\r\n");
                    // Coded fields are trimmed and translated through MyDic before display.
                    builder.Append("\r\n【文化程度】" + MyDic.getCulture(record["F_CULTURE"].Trim()) + "\r\n");
                    builder.Append("\r\n【兵役状况】" + MyDic.getArmyState(record["F_ARMYSTATE"].Trim()) + "\r\n");
                    builder.Append("\r\n【婚姻状况】" + MyDic.getMerryState(record["F_MARRIAGE"].Trim()) + "\r\n");
                    builder.Append("\r\n【人员血型】" + MyDic.getBloodType(record["F_BLOODTYPE"].Trim()) + "\r\n");
                    builder.Append("\r\n【政治面貌】" + MyDic.getZZMM(record["F_RANK"].Trim()) + "\r\n");
                    builder.Append("\r\n【联系电话】" + record["F_LINKTEL"] + "\r\n");
                    builder.Append("\r\n【家庭主要成员】" + record["F_FAMILYPERSON"] + "\r\n");
                    builder.Append("\r\n【违法犯罪记录】" + record["F_CRIMESTORY"]);
                    result = builder.ToString();
                }
            } catch (Exception e) {
                result = "";
                App.MyLog.e("Important->getDetails()" + e.Message);
            } finally {
                if (record != null) {
                    record.Clear();
                    record = null;
                }

                builder = null;
            }

            return result;
        }

        /// <summary>
        /// 获取黑名单数据库完整路径
        /// </summary>
        /// <returns>完整路径</returns>
        public static string getBlacklistPath() {
            return App.MyConst.DB_IMPORTANT;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string escape(string value) {
            // Doubling each single quote keeps the value inside the quoted SQL literal; null stays
            // null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
