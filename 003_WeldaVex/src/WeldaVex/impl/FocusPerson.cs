/*
 * Manages the temporary watch list, which is kept in its own SQLite file at MyConst.DB_FOCUS.
 * Unlike Drug and Petition, this list can also be written. getInfo reads the summary row, compare
 * searches the Focus table by name and ID number with paging and a total count, and getDetails
 * formats one record for FormDetails. addFocus and delFocus each change a Focus row and the
 * RecordCount/UpdateTime summary in BlacklistInfo within one transaction, which keeps the summary
 * in step with the table. Failures are logged and reported as null, an empty string or false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;

using DBHelper;
using App;
using Models;
using Utils;

namespace WeldaVex.impl
{
    /// <summary>
    /// 临时布控人员
    /// </summary>
    public class FocusPerson
    {
        /// <summary>
        /// Focus.db3是否存在
        /// </summary>
        /// <returns>true-存在;false-不存在</returns>
        public static bool isExist()
        {
            // compare checks this before building any SQL and returns null when the file is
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
                    info.listName = "Focus";
                    info.dbFileName = "Focus.db3";
                    info.updateTime = record["UpdateTime"];
                    info.rownum = record["RecordCount"];
                    info.Description = "临时布控人员";
                }
            }
            catch (Exception e)
            {
                MyLog.e("Focus->getInfo()" + e.Message);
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
        /// <param name="name">临时布控人员姓名</param>
        /// <param name="cardId">临时布控人员身份证号</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="rownum">总记录个数</param>
        /// <returns>DataTable</returns>
        public static DataTable compare(string name, string cardId, int pageIndex, int pageSize, ref int rownum)
        {
            //获取数据源
            if (!FocusPerson.isExist())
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
                // The ID number is matched against both F_CARDID and F_CARDID18, so input in 15-
                // or 18-digit form can find a row stored by addFocus. On its own the OR needs no
                // brackets. After a name clause it is bracketed, so the filter reads name AND
                // (card OR card18) rather than (name AND card) OR card18.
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
                // pageIndex 3 with pageSize 20 gives LIMIT 60,20. A negative pageIndex returns
                // every match.
                sqlPage = " LIMIT " + pageIndex * pageSize + "," + pageSize;
            }

            //查询语句
            DataTable result = null;
            // Sorts by F_ID descending before LIMIT is applied, so page 0 holds the highest F_ID
            // values.
            string sqlStr = "SELECT F_ID,F_NAME,F_CARDID,'临时布控' AS F_TYPE,'Focus' AS F_SIGN FROM Focus" + sqlWhere
                + " ORDER BY F_ID DESC" + sqlPage;
            try
            {
                // The count uses the same WHERE without ORDER BY or LIMIT, so rownum is the total
                // number of matches. It is assigned before the page query, so it can change even
                // when this method then returns null.
                rownum = int.Parse(SQLite.executeScalar(getBlacklistPath(), null, "SELECT COUNT(0) FROM Focus" + sqlWhere));
                result = SQLite.executeQuery(getBlacklistPath(), null, sqlStr);
            }
            catch (Exception e)
            {
                result = null;
                MyLog.e("Focus->compare()" + e.Message);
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
            string sqlStr = "SELECT * FROM Focus WHERE F_ID='" + escapeSql(id) + "'";

            try
            {
                record = SQLite.getRecord(getBlacklistPath(), null, sqlStr);
                // A null record, or a missing column that throws, leaves the result as an empty
                // string.
                if (null != record)
                {
                    strDetails.Append("【人员姓名】" + record["F_NAME"] + "\r\n");
                    strDetails.Append("\r\n【身份证号】" + record["F_CARDID"] + "\r\n");
                    strDetails.Append("\r\n【联  系  人】" + record["F_DIRECTOR"] + "\r\n");
                    strDetails.Append("\r\n【联系方式】" + record["F_LINKWAY"] + "\r\n");
                    strDetails.Append("\r\n【添加时间】" + Utils.DateTime.toLong(record["F_ADDTIME"]) + "\r\n");
                    // The reason goes on its own indented line below the label. As the last field,
                    // it gets no trailing newline.
                    strDetails.Append("\r\n【布控原因】\r\n  " + record["F_REASON"]);

                    result = strDetails.ToString();
                }
            }
            catch (Exception e)
            {
                result = "";
                MyLog.e("Focus->getDetails()" + e.Message);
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
        /// 添加临时布控
        /// </summary>
        /// <param name="focusInfo">添加的临时布控人员对象</param>
        /// <returns>是否添加成功</returns>
        public static bool addFocus(FocusInfo focusInfo)
        {
            // A null argument returns false without touching the database.
            if (null == focusInfo)
            {
                return false;
            }

            bool result = false;
            List<ParamSQL> sqlList = new List<ParamSQL>();
            try
            {
                //插入临时布控人员数据
                ParamSQL param = new ParamSQL();
                // There are eight ? placeholders. The Add calls below follow the same column order
                // as this list.
                param.sql = "INSERT INTO Focus(F_NAME,F_CARDID,F_CARDID18,F_ADDTIME,F_DIRECTOR,F_LINKWAY,F_REASON,F_COMMENT) VALUES(?,?,?,?,?,?,?,?)";
                param.values.Add("F_NAME", focusInfo.name);
                param.values.Add("F_CARDID", focusInfo.cardId);
                // F_CARDID18 keeps an 18-digit form for compare to match on. An ID whose trimmed
                // length is 18 is stored as given, and a 15-character one is converted by
                // IDCard.toCardId18. Any other length stores an empty string. A null cardId throws
                // here, and the method returns false.
                if (focusInfo.cardId.Trim().Length == 18)
                {
                    param.values.Add("F_CARDID18", focusInfo.cardId);
                }
                else if (focusInfo.cardId.Trim().Length == 15)
                {
                    param.values.Add("F_CARDID18", IDCard.toCardId18(focusInfo.cardId));
                }
                else
                {
                    param.values.Add("F_CARDID18", "");
                }
                param.values.Add("F_ADDTIME", focusInfo.addTime);
                param.values.Add("F_DIRECTOR", focusInfo.director);
                param.values.Add("F_LINKWAY", focusInfo.linkWay);
                param.values.Add("F_REASON", focusInfo.reason);
                param.values.Add("F_COMMENT", focusInfo.comment);
                sqlList.Add(param);

                //更新黑名单信息
                ParamSQL paramBlacklistInfo = new ParamSQL();
                // Increments the counter and stamps UpdateTime in the same transaction as the
                // insert, so BlacklistInfo tracks the Focus table. The UPDATE has no WHERE, so it
                // applies to every BlacklistInfo row.
                paramBlacklistInfo.sql = "UPDATE BlacklistInfo SET RecordCount=RecordCount+1,UpdateTime=?";
                paramBlacklistInfo.values.Add("UpdateTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sqlList.Add(paramBlacklistInfo);

                //执行事务
                SQLite.executeTransaction(getBlacklistPath(), null, sqlList);
                result = true;
                MyLog.v("添加临时布控人员成功,身份证号:" + focusInfo.cardId + ",姓名:" + focusInfo.name);
            }
            catch (Exception e)
            {
                result = false;
                MyLog.e("Focus->addFocus()" + e.Message);
            }
            finally
            {
                // Runs on success and failure alike.
                sqlList.Clear();
                sqlList = null;
            }

            return result;
        }

        /// <summary>
        /// 删除添加的临时布控
        /// </summary>
        /// <param name="focusId">主键</param>
        /// <returns>true-删除成功;false-删除失败</returns>
        public static bool delFocus(string focusId)
        {
            bool result = false;
            List<string> sqlList = new List<string>();
            // The delete must come first, because the update below tests its effect. The ID is
            // embedded as a quoted literal with its single quotes doubled.
            sqlList.Add("DELETE FROM Focus WHERE F_ID='" + escapeSql(focusId) + "'");
            // SQLite's changes() reports the rows altered by the most recent INSERT, UPDATE or
            // DELETE on the connection. The counter therefore drops only if the DELETE above
            // removed a row, and RecordCount>=1 keeps it from going below zero. For example, an
            // unknown focusId deletes nothing and leaves RecordCount unchanged.
            sqlList.Add("UPDATE BlacklistInfo SET RecordCount=RecordCount-1,UpdateTime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE RecordCount>=1 AND changes()>0");

            try
            {
                SQLite.executeTransaction(getBlacklistPath(), null, sqlList);
                // true means the transaction ran, not that a row existed; an unknown ID still
                // returns true.
                result = true;
                MyLog.v("删除临时布控人员成功,编号:" + focusId);
            }
            catch (Exception e)
            {
                result = false;
                MyLog.e("Focus->delFocus()" + e.Message);
            }
            finally
            {
                sqlList.Clear();
                sqlList = null;
            }

            return result;
        }

        /// <summary>
        /// 获取Focus.db3文件路径
        /// </summary>
        /// <returns></returns>
        public static string getBlacklistPath()
        {
            return MyConst.DB_FOCUS;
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
