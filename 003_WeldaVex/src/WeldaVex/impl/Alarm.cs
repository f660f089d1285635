/*
 * Reads and deletes alarm records in two tables, T_AlarmPerson and T_AlarmCar, both in the
 * database file returned by getCheckDbPath. The list methods return one page, newest first, and
 * pass back through the ref argument the total row count from a separate COUNT query. The delete
 * methods remove one row by F_ID and log the outcome using the caller's descriptive fields. All
 * four list and delete methods go through the SQLite helper and log exceptions rather than
 * throwing them.
 */
using System;
using System.Data;
using DBHelper;
using App;

namespace WeldaVex.impl
{
    public class Alarm
    {
        /// <summary>
        /// 获取报警记录
        /// </summary>
        /// <param name="pageIndex">当前页码(0开始)</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="rownum">记录总数</param>
        public static DataTable getAlarmList(int pageIndex, int pageSize, ref int rownum)
        {
            DataTable dataTable = null;

            // Paging is zero-based. pageIndex 2 with pageSize 10 gives offset 20, so "LIMIT 20,10"
            // returns rows 21 to 30 in descending alarm time.
            int index = pageIndex * pageSize;
            string sql = "SELECT * FROM T_AlarmPerson ORDER BY F_AlarmTime DESC LIMIT "+index+","+pageSize;

            try
            {
                // The total is set first and covers the whole table, not just the page. If the
                // page query then fails, rownum already holds the new total while null is
                // returned. If the count itself fails, rownum is left as passed in.
                rownum = Int32.Parse(SQLite.executeScalar(getCheckDbPath(), null, "SELECT COUNT(0) FROM T_AlarmPerson"));
                dataTable = SQLite.executeQuery(getCheckDbPath(), null, sql);
            }
            catch (Exception e)
            {
                dataTable = null;
                MyLog.e("Alarm->getAlarmList()" + e.Message);
            }

            return dataTable;
        }

        /// <summary>
        /// 获取报警记录
        /// </summary>
        /// <param name="pageIndex">当前页码(0开始)</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="rownum">记录总数</param>
        public static DataTable getCarAlarmList(int pageIndex, int pageSize, ref int rownum)
        {
            DataTable dataTable = null;

            // Same offset arithmetic as getAlarmList, applied to the car alarm table.
            int index = pageIndex * pageSize;
            string sql = "SELECT * FROM T_AlarmCar ORDER BY F_AlarmTime DESC LIMIT " + index + "," + pageSize;

            try
            {
                rownum = Int32.Parse(SQLite.executeScalar(getCheckDbPath(), null, "SELECT COUNT(0) FROM T_AlarmCar"));
                dataTable = SQLite.executeQuery(getCheckDbPath(), null, sql);
            }
            catch (Exception e)
            {
                dataTable = null;
                MyLog.e("Alarm->getCarAlarmList()" + e.Message);
            }

            return dataTable;
        }

        /// <summary>
        /// 删除报警记录
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>执行结果</returns>
        public static bool deleteAlarm(string id, string name, string cardId)
        {
            bool bRes = false;

            // The id goes through escape, so a null id becomes '' instead of breaking the
            // statement.
            string sql = "DELETE FROM T_AlarmPerson WHERE F_ID='" + escape(id) + "'";
            try
            {
                // True only when at least one row was removed. An id with no matching row gives
                // false and a failure log line. name and cardId are used only in the log text.
                bRes = SQLite.executeNonQuery(getCheckDbPath(), null, sql) > 0;
                if (bRes)
                {
                    MyLog.v("报警信息删除成功,姓名:" + name + ",身份证号:" + cardId);
                }
                else
                {
                    MyLog.v("报警信息删除失败,姓名:" + name + ",身份证号:" + cardId);
                }
            }
            catch (Exception e)
            {
                MyLog.e("Alarm->deleteAlarm()" + e.Message);
            }

            return bRes;
        }

        /// <summary>
        /// 删除报警记录
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>执行结果</returns>
        public static bool deleteCarAlarm(string id, string owner, string carNumber)
        {
            bool bRes = false;

            // Same single-row delete by F_ID as deleteAlarm. owner and carNumber only appear in
            // the log messages.
            string sql = "DELETE FROM T_AlarmCar WHERE F_ID='" + escape(id) + "'";
            try
            {
                bRes = SQLite.executeNonQuery(getCheckDbPath(), null, sql) > 0;
                if (bRes)
                {
                    MyLog.v("报警信息删除成功,车主:" + owner + ",车牌号:" + carNumber);
                }
                else
                {
                    MyLog.v("报警信息删除失败,车主:" + owner + ",车牌号:" + carNumber);
                }
            }
            catch (Exception e)
            {
                MyLog.e("Alarm->deleteCarAlarm()" + e.Message);
            }

            return bRes;
        }

        /// <summary>
        /// 获取数据库路径
        /// </summary>
        public static String getCheckDbPath()
        {
            return MyConst.DB_CHECK;
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string escape(string value)
        {
            // Doubling single quotes keeps the value inside the SQL string literal, so a'b becomes
            // a''b.
            return value == null ? "" : value.Replace("'", "''");
        }

    }
}
