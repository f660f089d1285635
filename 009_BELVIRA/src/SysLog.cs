/*
 * Reads and prunes the Log table in the DB_LOG SQLite database. getLogList returns one page of
 * entries and the total count for the same filter; getLogDetails formats one entry as text;
 * clearupLog removes older entries once the count exceeds the configured maximum.
 */
using App;
using DBHelper;
using System.
Collections.
Generic;
using System;
using System.
Data;
using System.
Text;
using Utils;

namespace BELVIRA.
impl
{
    public class SysLog
    {

        /// <summary>
        /// filter is appended directly after "FROM Log", so unlike Article.getList it must supply
        /// its own WHERE. rownum is set before the page query; if counting throws, it keeps its old
        /// value and null is returned.
        /// </summary>
        public static DataTable getLogList(string filter, int pageIndex, int pageSize, ref int rownum)
        {
            DataTable table = null;
            int index = pageIndex * pageSize;
            string sql = "SELECT * FROM Log" + filter + " ORDER BY Time DESC LIMIT " + index + "," + pageSize;
            try
            {
                rownum = int.Parse(SQLite.executeScalar(App.MyConst.DB_LOG, null, "SELECT COUNT(0) FROM Log" + filter));
                table = SQLite.executeQuery(App.MyConst.DB_LOG, null, sql);
            }
            catch (Exception ex)
            {
                table = null;
                MyLog.e("SysLog->getLogList()" + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// Returns "" when no entry matches or reading fails.
        /// </summary>
        public static string getLogDetails(string id)
        {
            string sRet = "";
            Dictionary<string, string> dictLog = null;
            StringBuilder sb = new StringBuilder();
            string sql = "SELECT * FROM Log WHERE LogId='" + escapeSql(id) + "'";
            try
            {
                dictLog = SQLite.getRecord(App.MyConst.DB_LOG, null, sql);
                if (!ReferenceEquals(dictLog, null))
                {
                    // Level "E" selects the first label; any other level selects the second.
                    sb.Append("【日志类型】" + ((dictLog["Level"] == "E") ? "异常日志" : "运行日志") + "\r\n");
                    sb.Append("\r\n【日志时间】" + Utils.DateTime.toLong(dictLog["Time"]) + "\r\n");
                    sb.Append("\r\n【日志内容】\r\n  " + dictLog["Content"]);
                    sRet = sb.ToString();
                }
            }
            catch (Exception ex)
            {
                MyLog.e("SysLog->getLogDetails()" + ex.Message);
            }
            finally
            {
                if (!ReferenceEquals(dictLog, null))
                {
                    dictLog.Clear();
                    dictLog = null;
                }
                sb = null;
            }
            return sRet;
        }

        /// <summary>
        /// 5000 is only a fallback replaced by MyConfig.getMaxLog. When the count exceeds it, every
        /// entry whose Time does not start with today's yyyyMMdd is deleted, so today's entries
        /// always stay; e.g. 6000 entries, max 5000, 800 from today removes 5200.
        /// </summary>
        public static void clearupLog()
		{
			int num = 0;
			int num2 = 5000;
			int num3 = 0;
			string text = "SELECT COUNT(0) FROM Log";
			try
			{
				num = int.Parse(SQLite.executeScalar(MyConst.DB_LOG, null, text));
				num2 = MyConfig.getMaxLog();
				if (num > num2)
				{
					text = "DELETE FROM Log WHERE Time NOT LIKE '" + System.DateTime.Now.ToString("yyyyMMdd") + "%'";
					num3 = SQLite.executeNonQuery(App.MyConst.DB_LOG, null, text);
					MyLog.v("自动清理日志成功,共清理" + num3 + "条日志");
				}
			}
			catch (Exception ex)
			{
				MyLog.e("SysLog->clearupLog()" + ex.Message);
			}
		}

        /// <summary>
        /// Doubles single quotes so the id stays inside its quoted literal.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
