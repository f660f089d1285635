/*
 * Static access to the T_User table in the App.MyConst.DB_USER SQLite database: add, delete, list,
 * check that a user exists, look up a password and change the configured user's password. Writes
 * pass values through ParamSQL with ? placeholders, while lookups build the SQL text and double
 * single quotes through escape. Exceptions from the database calls are logged through App.MyLog
 * and turn into false, null or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DBHelper;
using Models;

namespace BELVIRA.impl
{
    public class User
    {
        /// <summary>
        /// Returns false for null input without touching the database; otherwise true only when the
        /// insert reports at least one affected row.
        /// </summary>
        public static bool addUser(UserInfo userInfo)
        {
            if (userInfo == null)
            {
                return false;
            }

            bool isTrue = false;

            ParamSQL paramSql = new ParamSQL();
            paramSql.sql = "INSERT INTO T_User"
                        + "(F_USER_ID,F_USER_NAME,F_USER_PWD) VALUES(?,?,?)";

            paramSql.values.Add("F_USER_ID", userInfo.userId);
            paramSql.values.Add("F_USER_NAME", userInfo.userName);
            paramSql.values.Add("F_USER_PWD", userInfo.userPwd);

            try
            {
                int result = SQLite.executeNonQuery(App.MyConst.DB_USER, null, paramSql);

                isTrue = (result > 0);
            }
            catch (Exception e)
            {
                isTrue = false;
                App.MyLog.e("User->addUser()" + e.Message);
            }
            finally
            {
                paramSql = null;
            }

            return isTrue;
        }

        /// <summary>
        /// Deletes by the F_ID row key, not by the officer id in F_USER_ID; false when no row
        /// matched or the call failed.
        /// </summary>
        public static bool deleteUser(string id)
        {
            bool isTrue = false;

            ParamSQL paramSql = new ParamSQL();
            paramSql.sql = "DELETE FROM T_User WHERE F_ID=?";
            paramSql.values.Add("F_ID", id);

            try
            {
                int result = SQLite.executeNonQuery(App.MyConst.DB_USER, null, paramSql);

                isTrue = (result > 0);
            }
            catch (Exception e)
            {
                isTrue = false;
                App.MyLog.e("User->deleteUser()" + e.Message);
            }

            return isTrue;
        }

        /// <summary>
        /// Rows come back ordered by F_ID; null means the query failed.
        /// </summary>
        public static DataTable getUserList()
        {
            DataTable dataTable = null;

            string sql = "SELECT F_ID,F_USER_ID,F_USER_NAME,F_USER_PWD FROM T_User ORDER BY F_ID ASC";

            try
            {
                dataTable = dataTable = SQLite.executeQuery(App.MyConst.DB_USER, null, sql);
            }
            catch (Exception e)
            {
                App.MyLog.e("User->getUserList()" + e.Message);
            }

            return dataTable;
        }

        /// <summary>
        /// True only when the count parses to more than zero; a failed query or an unparsable
        /// result counts as no user.
        /// </summary>
        public static bool existUser(string policeId)
        {
            string sql = "SELECT COUNT(0) FROM T_User WHERE F_USER_ID='" + escape(policeId) + "'";

            int num = 0;
            bool isTrue = false;

            try
            {
                num = Int32.Parse(SQLite.executeScalar(App.MyConst.DB_USER, null, sql));
            }
            catch (Exception e)
            {
                App.MyLog.e("User->existUser()" + e.Message);
            }

            if (num > 0)
            {
                isTrue = true;
            }

            return isTrue;
        }

        /// <summary>
        /// Both id and name must match. The password comes from F_USER_PWD of the returned record,
        /// and an empty string comes back when nothing matches or the query fails, which FormLogin
        /// treats as a wrong password.
        /// </summary>
        public static string getPwd(string policeId, string police)
        {
            string pwd = "";
            Dictionary<String, String> record = null;

            string sql = "SELECT * FROM T_User WHERE F_USER_ID='" + escape(policeId) + "' AND F_USER_NAME='" + escape(police) + "'";

            try
            {
                record = SQLite.getRecord(App.MyConst.DB_USER, null, sql);

                if (record != null)
                {
                    pwd = record["F_USER_PWD"];
                }
            }
            catch (Exception e)
            {
                App.MyLog.e("User->getPwd()" + e.Message);
            }
            finally
            {
                if (record != null)
                {
                    record.Clear();
                    record = null;
                }
            }

            return pwd;
        }

        /// <summary>
        /// Updates the row of the user currently held in App.MyConfig and copies the new password
        /// into the config only when at least one row changed; with zero rows or an error the
        /// config keeps its old password.
        /// </summary>
        public static bool savePwd(string pwd)
        {
            if (pwd == null)
            {
                return false;
            }

            bool isTrue = false;

            ParamSQL paramSql = new ParamSQL();
            paramSql.sql = "UPDATE T_User SET F_USER_PWD=? WHERE F_USER_ID=? AND F_USER_NAME=?";

            paramSql.values.Add("F_USER_PWD", pwd);
            paramSql.values.Add("F_USER_ID", App.MyConfig.getPoliceId());
            paramSql.values.Add("F_USER_NAME", App.MyConfig.getUserName());

            try
            {
                int result = SQLite.executeNonQuery(App.MyConst.DB_USER, null, paramSql);

                isTrue = (result > 0);
                if (isTrue)
                {
                    App.MyConfig.setPwd(pwd);
                }
            }
            catch (Exception e)
            {
                isTrue = false;
                App.MyLog.e("User->savePwd()" + e.Message);
            }
            finally
            {
                paramSql = null;
            }

            return isTrue;
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null becomes an empty string.
        /// </summary>
        private static string escape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
