/*
 * Wraps System.Data.SQLite so that each public static call opens its own connection to the
 * database file at the given path, does its work, and closes everything in a finally block, so no
 * connection or command outlives a call. Each method builds the connection string as Data Source
 * plus the path, and applies the password before opening only when it is not blank. Writes come in
 * plain and ParamSQL overloads, transactions run a list of statements as one unit, and queries
 * return a DataTable, a scalar string or one row as a dictionary. isExistTable is built on
 * getRecord, and any exception reaches the caller after cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;

namespace DBHelper
{
    public partial class SQLite
    {
        /// <summary>
        /// 执行插入、修改、删除操作
        /// </summary>
        public static int executeNonQuery(string database, string password, string sql)
        {
            // Holds the affected-row count from ExecuteNonQuery; a failure is rethrown rather than
            // returned, so the starting -1 does not reach a caller through the error path.
            int execCount = -1;
            SQLiteConnection sqliteConn = null;
            SQLiteCommand sqliteCmd = null;

            try
            {
                sqliteConn = new SQLiteConnection("Data Source=" + database);
                // A null, empty or whitespace-only password leaves the connection without one, so
                // an unencrypted file opens as it is; SetPassword has to come before Open to take
                // effect.
                if ((password != null) && (password.Trim().Length > 0))
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteCmd = new SQLiteCommand(sql, sqliteConn);
                // The statement runs as a single command with no parameters, and the result is the
                // number of rows it changed.
                execCount = sqliteCmd.ExecuteNonQuery();
            }
            catch (System.Exception err)
            {
                throw (err);
            }
            finally
            {
                // Cleanup runs on success and on failure alike; the null checks cover a failure
                // that happened before the connection or command was created.
                if (sqliteConn != null)
                {
                    sqliteConn.Close();
                    sqliteConn.Dispose();
                    sqliteConn = null;
                }
                if (sqliteCmd != null)
                {
                    sqliteCmd.Dispose();
                    sqliteCmd = null;
                }
            }

            return execCount;
        }

        /// <summary>
        /// 插入、修改、删除操作(支持参数化的sql)
        /// </summary>
        public static int executeNonQuery(string database, string password, ParamSQL paramSql)
        {
            int execCount = -1;
            SQLiteCommand sqliteCmd = null;
            SQLiteConnection sqliteConn = null;

            try
            {
                sqliteConn = new SQLiteConnection("Data Source=" + database);
                if ((password != null) && (password.Trim().Length > 0))
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteCmd = new SQLiteCommand(paramSql.sql, sqliteConn);
                // Each dictionary key becomes a parameter name that must match a placeholder in
                // the SQL, for example key "@id" with value 5 binds to "where id=@id".
                foreach (string paramKey in paramSql.values.Keys)
                {
                    sqliteCmd.Parameters.Add(new SQLiteParameter(paramKey, paramSql.values[paramKey]));
                }
                execCount = sqliteCmd.ExecuteNonQuery();
            }
            catch (System.Exception err)
            {
                throw (err);
            }
            finally
            {
                if (sqliteConn != null)
                {
                    sqliteConn.Close();
                    sqliteConn.Dispose();
                    sqliteConn = null;
                }
                if (sqliteCmd != null)
                {
                    sqliteCmd.Dispose();
                    sqliteCmd = null;
                }
            }

            return execCount;
        }

        /// <summary>
        /// 执行带事务的sql操作
        /// </summary>
        public static void executeTransaction(string database, string password, List<string> sqls)
        {
            // A null or empty list returns before any connection is opened, so the database file
            // is not touched.
            if (sqls == null || sqls.Count <= 0)
            {
                return;
            }
            SQLiteConnection sqliteConn = null;
            SQLiteCommand sqliteCmd = null;
            SQLiteTransaction trans = null;

            try
            {
                sqliteConn = new SQLiteConnection("Data Source=" + database);
                if (password != null && password.Trim().Length > 0)
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteCmd = new SQLiteCommand(sqliteConn);
                sqliteCmd.Transaction = trans;
                // Every statement after this point runs inside one transaction on this connection,
                // so the list commits or fails as a unit.
                trans = sqliteConn.BeginTransaction();
                foreach (string sql in sqls)
                {
                    // Null or blank entries are skipped without error; for a list of three where
                    // the middle one is blank, two statements run.
                    if (sql != null && sql.Trim() != "")
                    {
                        sqliteCmd.CommandText = sql;
                        // The same command object is reused, so only CommandText changes from one
                        // statement to the next.
                        sqliteCmd.ExecuteNonQuery();
                    }
                }
                // The commit is reached only after every non-blank statement has succeeded, so
                // nothing is written if the loop stops early.
                trans.Commit();
            }
            catch (System.Exception err)
            {
                // trans is still null if the failure came before BeginTransaction, such as a bad
                // path or password, and then there is nothing to roll back.
                if (trans != null)
                {
                    // Rolling back undoes every statement already run in this call before the
                    // exception goes on to the caller.
                    trans.Rollback();
                }
                throw (err);
            }
            finally
            {
                if (sqliteConn != null)
                {
                    sqliteConn.Close();
                    sqliteConn.Dispose();
                    sqliteConn = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
                if (sqliteCmd != null)
                {
                    sqliteCmd.Dispose();
                    sqliteCmd = null;
                }
            }
        }


        /// <summary>
        /// sql 支持参数化的带事务操作
        /// </summary>
        public static void executeTransaction(string database, string password, List<ParamSQL> sqls)
        {
            if (sqls == null || sqls.Count <= 0)
            {
                return;
            }
            SQLiteConnection sqliteConn = null;
            SQLiteCommand sqliteCmd = null;
            SQLiteTransaction trans = null;

            try
            {
                sqliteConn = new SQLiteConnection("Data Source=" + database);
                if (password != null && password.Trim().Length > 0)
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteCmd = new SQLiteCommand(sqliteConn);
                sqliteCmd.Transaction = trans;
                trans = sqliteConn.BeginTransaction();
                foreach (ParamSQL psql in sqls)
                {
                    if (psql.sql != null && psql.sql.Trim() != "")
                    {
                        sqliteCmd.CommandText = psql.sql;
                        // Clearing stops one statement's parameters from being bound to the next
                        // statement that shares this command.
                        sqliteCmd.Parameters.Clear();
                        // A statement with an empty values dictionary runs with no parameters.
                        if (psql.values.Count > 0)
                        {
                            foreach (string paramKey in psql.values.Keys)
                            {
                                sqliteCmd.Parameters.Add(new SQLiteParameter(paramKey, psql.values[paramKey]));
                            }
                        }
                        sqliteCmd.ExecuteNonQuery();
                    }
                }
                trans.Commit();
            }
            catch (System.Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw (err);
            }
            finally
            {
                if (sqliteConn != null)
                {
                    sqliteConn.Close();
                    sqliteConn.Dispose();
                    sqliteConn = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
                if (sqliteCmd != null)
                {
                    sqliteCmd.Dispose();
                    sqliteCmd = null;
                }
            }
        }

        /// <summary>
        /// 查询，返回DataTable
        /// </summary>
        public static DataTable executeQuery(string database, string password, string sql)
        {
            DataTable dataTable = new DataTable();
            // A fixed, non-empty name lets the returned table be serialized, for example with
            // WriteXml, which needs a table name.
            dataTable.TableName = "table";
            SQLiteConnection sqliteConn = null;
            SQLiteDataAdapter sqliteAdapter = null;
            SQLiteCommand sqliteCmd = null;

            try
            {
                sqliteConn = new SQLiteConnection("Data Source=" + database);
                if ((password != null) && (password.Trim().Length > 0))
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteCmd = new SQLiteCommand(sql, sqliteConn);
                sqliteAdapter = new SQLiteDataAdapter(sqliteCmd);
                // Fill creates a column for each result column and loads every returned row; a
                // query that matches nothing gives a table with zero rows.
                sqliteAdapter.Fill(dataTable);
            }
            catch (System.Exception err)
            {
                throw (err);
            }
            finally
            {
                if (sqliteConn != null)
                {
                    sqliteConn.Close();
                    sqliteConn.Dispose();
                    sqliteConn = null;
                }
                if (sqliteCmd != null)
                {
                    sqliteCmd.Dispose();
                    sqliteCmd = null;
                }
                if (sqliteAdapter != null)
                {
                    sqliteAdapter.Dispose();
                    sqliteAdapter = null;
                }
            }

            return dataTable;
        }

        /// <summary>
        /// 返回查询结果第1行第1列的值
        /// </summary>
        public static string executeScalar(string database, string password, string sql)
        {
            // Stays the empty string when the query yields no row; a NULL first cell also ends up
            // empty, because DBNull converts to an empty string.
            string val = "";
            SQLiteConnection sqliteConn = null;
            SQLiteCommand sqliteCmd = null;

            try
            {
                sqliteConn = new SQLiteConnection("Data Source=" + database);
                if ((password != null) && (password.Trim().Length > 0))
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteCmd = new SQLiteCommand(sql, sqliteConn);
                object obj = sqliteCmd.ExecuteScalar();
                if (obj != null)
                {
                    // Values of any type become text through ToString, so an integer 42 comes back
                    // as "42".
                    val = obj.ToString();
                }
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                if (sqliteConn != null)
                {
                    sqliteConn.Close();
                    sqliteConn.Dispose();
                    sqliteConn = null;
                }
                if (sqliteCmd != null)
                {
                    sqliteCmd.Dispose();
                    sqliteCmd = null;
                }
            }

            return val;
        }

        /// <summary>
        ///  返回单行记录
        /// </summary>
        public static Dictionary<string,string> getRecord(string database, string password, string sql)
        {
            // Maps each column name to the first row's value as text; a select with two columns of
            // the same name makes Add throw.
            Dictionary<string, string> rs = new Dictionary<string, string>();
            SQLiteConnection sqliteConn = null;
            SQLiteCommand sqliteCmd = null;
            SQLiteDataReader sqlDataReader = null;

            try
            {
                sqliteConn = new SQLiteConnection("Data Source=" + database);
                if ((password != null) && (password.Trim().Length > 0))
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteCmd = new SQLiteCommand(sql, sqliteConn);
                sqlDataReader = sqliteCmd.ExecuteReader();
                // No row at all yields null instead of an empty dictionary, which isExistTable
                // depends on; any rows after the first are ignored.
                if (!sqlDataReader.Read())
                {
                    rs = null;
                    // Returning from inside the try block still runs the finally block, so the
                    // reader and the connection are closed.
                    return null;
                }
                else
                {
                    int columnCount = sqlDataReader.FieldCount;
                    for (int i = 0; i < columnCount; i++)
                    {
                        // GetDataTypeName gives the column's declared type and is compared in
                        // lower case, so BLOB and blob both match; every other type is stored
                        // through ToString, where NULL becomes an empty string.
                        if (sqlDataReader.GetDataTypeName(i).ToLower() != "blob")
                        {
                            rs.Add(sqlDataReader.GetName(i), sqlDataReader.GetValue(i).ToString());
                        }
                        else
                        {
                            if (!sqlDataReader.IsDBNull(i))
                            {
                                // Blob bytes are stored as Base64 text, so the bytes 1, 2, 3
                                // become "AQID".
                                rs.Add(sqlDataReader.GetName(i), System.Convert.ToBase64String((byte[])sqlDataReader.GetValue(i)));
                            }
                            else
                            {
                                // A NULL blob is stored as an empty string, which is also what an
                                // empty byte array encodes to.
                                rs.Add(sqlDataReader.GetName(i), "");
                            }
                        }
                    }

                    return rs;
                }
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                // The reader is closed before the connection it reads from.
                if (sqlDataReader != null)
                {
                    sqlDataReader.Close();
                    sqlDataReader.Dispose();
                    sqlDataReader = null;
                }
                if (sqliteConn != null)
                {
                    sqliteConn.Close();
                    sqliteConn.Dispose();
                    sqliteConn = null;
                }
                if (sqliteCmd != null)
                {
                    sqliteCmd.Dispose();
                    sqliteCmd = null;
                }
            }
        }

        /// <summary>
        /// 设置数据库密码
        /// </summary>
        public static void setPassword(string database, string oldPwd, string newPwd)
        {
            SQLiteConnection conn = null;
            try
            {
                conn = new SQLiteConnection("Data Source=" + database);
                // A blank old password opens the file without one, as for a database that has no
                // password yet.
                if (oldPwd != null && oldPwd.Trim() != "")
                {
                    conn.SetPassword(oldPwd);
                }

                conn.Open();
                // ChangePassword needs an open connection, which is why Open comes first; it
                // applies newPwd to the database file.
                conn.ChangePassword(newPwd);
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                }
            }
        }

        /// <summary>
        /// 数据库是否存在表
        /// </summary>
        public static bool isExistTable(string database, string password, string tableName)
        {
            bool rs = false;
            Dictionary<string, string> dict = null;

            // Doubling single quotes keeps the name inside the SQL string literal, so O'Hara
            // becomes 'O''Hara'; a null name is queried as an empty string.
            string sql = "select tbl_name from sqlite_master where type='table' and name='" + (tableName ?? "").Replace("'", "''") + "'";
            try
            {
                dict = getRecord(database, password, sql);
                // True only when a row came back and its tbl_name equals tableName by exact,
                // case-sensitive string comparison; a null tableName therefore always gives false.
                rs = (dict != null && dict["tbl_name"] == tableName);
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                if (dict != null)
                {
                    dict.Clear();
                    dict = null;
                }
            }

            return rs;
        }
    }
}
