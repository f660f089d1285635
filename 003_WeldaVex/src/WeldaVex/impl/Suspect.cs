/*
 * Answers queries against the SQLite database of the suspect list at App.MyConst.DB_SUSPECT.
 * getInfo reads the header row of BlacklistInfo, compare counts and pages matches in the Suspect
 * table by name and ID number, and getDetails turns one record into display text. Caller values
 * pass through escape, which doubles single quotes, before being placed in the SQL text. Errors
 * are logged and returned as null or an empty string.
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
    /// 布控人员处理类
    /// </summary>
    public class Suspect
    {
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <returns>是否存在</returns>
        public static bool isExist() {
            // compare returns null without querying when this file is missing.
            return File.Exists(Suspect.getBlacklistPath());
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
                // UpdateTime and RecordCount come from the first BlacklistInfo row; the other
                // fields are fixed for this list.
                record = SQLite.getRecord(Suspect.getBlacklistPath(), null, sql);
                // info stays null for an empty record or a failed query.
                if (record != null && record.Count > 0) {
                    info = new Models.BlacklistInfo();
                    info.listName = "Suspect";
                    info.dbFileName = "Suspect.db3";
                    info.updateTime = record["UpdateTime"];
                    info.rownum = record["RecordCount"];
                    info.Description = "布控人员";
                }
            } catch (Exception e) {
                App.MyLog.e("Suspect->getInfo()" + e.Message);
            } finally {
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
            if (Suspect.isExist() == false) {
                return null;
            }

            // 查询条件
            string conditions = "";
            // Blank arguments add no filter, so with both blank every row of Suspect matches.
            if (name != null && name.Trim() != "") {
                conditions += " WHERE F_NAME='" + escape(name) + "'";
            }
            if (cardId != null && cardId.Trim() != "") {
                if (conditions.Trim() == "") {
                    conditions += " WHERE F_CARDID='" + escape(cardId) + "' OR F_CARDID18='" + escape(cardId) + "'";
                } else {
                    // With a name given, the ID test is parenthesised so the OR between the two ID
                    // columns cannot override the name condition.
                    conditions += " AND (F_CARDID='" + escape(cardId) + "' OR F_CARDID18='" + escape(cardId) + "')";
                }
            }

            // 分页SQL
            string pageSQL = "";
            // A negative pageIndex returns all matches; pageIndex 1 with pageSize 11 gives LIMIT
            // 11,11, the second page.
            if (pageIndex >= 0) {
                pageSQL = " LIMIT " + (pageIndex * pageSize) + "," + pageSize;
            }

            // 查询SQL
            DataTable result = null;
            string countSQL = "";
            string sql = "SELECT F_ID,F_NAME,F_CARDID,'布控人员' AS F_TYPE,'Suspect' AS F_SIGN FROM Suspect" + conditions + pageSQL;

            try {
                // The count uses the same conditions but no LIMIT, so rownum receives the total
                // number of matches.
                countSQL = "SELECT COUNT(0) FROM Suspect" + conditions;
                // If counting throws, rownum keeps its previous value and null is returned.
                rownum = int.Parse(SQLite.executeScalar(Suspect.getBlacklistPath(), null, countSQL));
                result = SQLite.executeQuery(Suspect.getBlacklistPath(), null, sql);
            } catch (Exception e) {
                result = null;
                App.MyLog.e("Suspect->compare()" + e.Message);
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
            string sql = "SELECT * FROM Suspect WHERE F_ID='" + escape(id) + "'";

            try {
                record = SQLite.getRecord(Suspect.getBlacklistPath(), null, sql);
                // Any field name absent from the record throws, and the catch then returns an
                // empty string.
                if (record != null) {
                    builder.Append("【人员姓名】" + record["F_NAME"] + "\r\n");
                    // "1" is shown as male; every other value as female.
                    builder.Append("\r\n【人员性别】" + (record["F_SEX"] == "1" ? "男" : "女") + "\r\n");
                    // The birth date comes from F_BIRTHDAYMIN and, like F_ADDTIME, goes through
                    // Utils.DateTime.toLong.
                    builder.Append("\r\n【出生日期】" + Utils.DateTime.toLong(record["F_BIRTHDAYMIN"]) + "\r\n");
                    builder.Append("\r\n【身份证号】" + record["F_CARDID"] + "\r\n");
                    builder.Append("\r\n【人员身高】" + (record["F_STATURE"].Trim() == "" ? "0" : record["F_STATURE"]) + "厘米\r\n");
                    builder.Append("\r\n【户籍详址】" + record["F_HOMEADDRESS"] + "\r\n");
                    builder.Append("\r\n【现住详址】" + record["F_NOWADDRESS"] + "\r\n");
                    builder.Append("\r\n【联  系  人】" + record["F_DIRECTOR"] + "\r\n");
                    builder.Append("\r\n【联系方式】" + record["F_LINKWAY"] + "\r\n");
                    // The case type code is trimmed and translated by MyDic.getCaseType.
                    builder.Append("\r\n【案件类别】" + MyDic.getCaseType(record["F_CASEKIND"].Trim()) + "\r\n");
                    builder.Append("\r\n【添加时间】" + Utils.DateTime.toLong(record["F_ADDTIME"]) + "\r\n");
                    // The note starts on its own indented line and ends the text without a
                    // trailing line break.
                    builder.Append("\r\n【布控原因】\r\n  " + record["F_NOTE"]);
                    result = builder.ToString();
                }
            } catch (Exception e) {
                result = "";
                App.MyLog.e("Suspect->getDetails()" + e.Message);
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
            return App.MyConst.DB_SUSPECT;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string escape(string value) {
            // Doubling single quotes keeps the value within the quoted SQL literal; null passes
            // through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
