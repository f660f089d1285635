/*
 * Runs SQL against a SQLite database file named by path. Each static method opens its own
 * connection, does one kind of work, and releases everything in a finally block. No state is
 * shared between calls, so they can be made in any order, but every call opens the file anew.
 * Failures of any kind reach the caller as a plain Exception carrying only the original message.
 * Results come back as simple .NET values: a row count, a detached DataTable, a string, or a
 * column-name dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace DBHelper
{
    /// <summary>
    /// Holds no fields, and every member is static, so an instance is never needed to call them.
    /// </summary>
    public partial class SQLite
    {
        public SQLite() { }

        /// <summary>
        /// 执行SQL
        /// 
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <param name="sql"></param>
        /// <returns>返回影响的行数</returns>
        public static int executeNonQuery(string dbFileName, string sql)
        {
            // Declared outside the try so the finally block can release whatever was created
            // before a failure.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;
            try
            {
                conn = new SQLiteConnection("Data Source=" + dbFileName);
                conn.Open();

                cmd = new SQLiteCommand(sql, conn);
                int rows = cmd.ExecuteNonQuery();

                return rows;
            }
            catch (Exception err)
            {
                // Callers see a plain Exception with only the message, so they must catch
                // Exception rather than a SQLite-specific type.
                throw new Exception(err.Message);
            }
            finally
            {
                // Runs on both success and failure; the return value is already computed before
                // this cleanup happens.
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
            }
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable executeQuery(string dbFileName, string sql)
        {
            DataTable tbl = new DataTable();
            // A DataTable needs a non-empty name before it can be written as XML.
            tbl.TableName = "table";

            SQLiteConnection conn = null;
            SQLiteDataAdapter adpt = null;
            SQLiteCommand cmd = null;
            try
            {
                conn = new SQLiteConnection("Data Source=" + dbFileName);
                conn.Open();

                cmd = new SQLiteCommand(sql, conn);
                adpt = new SQLiteDataAdapter(cmd);

                // Fill copies every row into tbl, so the table stays usable after the connection
                // is closed in finally.
                adpt.Fill(tbl);

                return tbl;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
                if (adpt != null)
                {
                    adpt.Dispose();
                    adpt = null;
                }
            }
        }

        /// <summary>
        /// 查询结果集的第一行第一列
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static string executeScalar(string dbFileName, string sql)
        {
            // Stays empty when the query returns no row at all.
            string ret = "";
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;
            try
            {
                conn = new SQLiteConnection("Data Source=" + dbFileName);
                conn.Open();

                cmd = new SQLiteCommand(sql, conn);
                object obj = cmd.ExecuteScalar();
                if (obj != null)
                {
                    // A SQL NULL arrives as DBNull, whose ToString is also empty, so the caller
                    // cannot tell a NULL from a missing row.
                    ret = obj.ToString();
                }

                return ret;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
            }
        }

        public static void executeTransaction(string dbFileName, List<string> sqlList)
        {
            // A null or empty list returns before any connection is opened, so nothing touches the
            // file.
            if (sqlList == null || sqlList.Count <= 0)
            {
                return;
            }

            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;
            SQLiteTransaction tran = null;
            try
            {
                conn = new SQLiteConnection("Data Source=" + dbFileName);
                conn.Open();
                
                cmd = new SQLiteCommand(conn);
                cmd.Transaction = tran;

                string sqlString = "";
                int iCount = sqlList.Count;
                // Every statement below runs inside this one transaction, so either all take
                // effect at Commit or none do.
                tran = conn.BeginTransaction();

                for (int i = 0; i < iCount; i++)
                {
                    sqlString = sqlList[i];
                    // Null or blank entries are skipped rather than sent; for example ["INSERT
                    // ...", " ", "UPDATE ..."] runs just two statements.
                    if (sqlString != null && sqlString.Trim() != "")
                    {
                        cmd.CommandText = sqlString;
                        cmd.ExecuteNonQuery();
                    }
                }
                tran.Commit();
            }
            catch (Exception err)
            {
                // tran is still null if the failure came before BeginTransaction, such as a failed
                // Open, and then there is nothing to roll back.
                if (tran != null)
                {
                    tran.Rollback();
                }
                throw new Exception(err.Message);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                }
                if (tran != null)
                {
                    tran.Dispose();
                    tran = null;
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
            }
        }

        /// <summary>
        /// 获取第一行的结果
        /// 列名会被用作字典的Key
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <param name="sql"></param>
        /// <returns>第一行：列名作为字典的Key</returns>
        public static Dictionary<string, string> getSingleRecord(string dbFileName, string sql)
        {
            Dictionary<string, string> dicValue = new Dictionary<string, string>();
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;
            SQLiteDataReader reader = null;
            try
            {
                conn = new SQLiteConnection("Data Source=" + dbFileName);
                conn.Open();

                cmd = new SQLiteCommand(sql, conn);
                reader = cmd.ExecuteReader();

                // No row gives null rather than an empty dictionary, so callers must check for
                // null before reading keys.
                if (!reader.Read())
                {
                    dicValue = null;
                    return null;
                }

                int iCount = reader.FieldCount;
                for (int i = 0; i < iCount; i++)
                {
                    // Dictionary.Add throws on a repeated key, so a query such as SELECT a.id,
                    // b.id, which returns two columns both named id, fails and surfaces as an
                    // Exception. NULL values become empty strings.
                    dicValue.Add(reader.GetName(i), reader.GetValue(i).ToString());
                }
                return dicValue;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                // The reader is closed before the connection it reads from.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
            }
        }
    }
}
