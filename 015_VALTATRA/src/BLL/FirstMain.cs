/*
 * Reads counts and lists from two SQLite files under PublicVar._AppPath: Passenger.db3 for record
 * counts, and Config.db3 for lines, staff, stations and start times. The two count methods swallow
 * any error and return "0". The list and lookup methods rethrow as a plain Exception that keeps
 * only the message. getRouteList writes into a caller's Label instead of returning a value. Every
 * path is built from PublicVar._AppPath, so getFileConfig in Login must have set it first.
 */
using System;
using System.Windows.Forms;
using System.Data;
namespace VALTATRA.BLL
{
    public class FirstMain
    {
        /// <summary>获得上传成功的记录数</summary>
        public static string getUploadCount()
        {
            // COUNT(0) counts every row, whatever the column values are.
            string sql = "SELECT COUNT(0) FROM T_OldPerson";
            try
            {
                return DBHelper.SQLite.executeScalar(VALTATRA.Public.PublicVar._AppPath + "\\database\\Passenger.db3", sql);
            }
            catch
            {
                // A missing file or table shows up as "0", so the caller can always display the
                // result without handling an exception.
                return "0";
            }
        }

        /// <summary>获得未上传的记录数</summary>
        public static string getNoUploadCount()
        {
            string sql = "SELECT COUNT(0) FROM T_Person";
            try
            {
                return DBHelper.SQLite.executeScalar(VALTATRA.Public.PublicVar._AppPath + "\\database\\Passenger.db3", sql);
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>获得线路列表</summary>
        public static DataTable getOrderList()
        {
            DataTable dt = null;
            // SQLite's || joins the start name, an arrow and the end name: start "A" and end "B"
            // give "A—>B". If either name is NULL, the whole F_OrderName is NULL.
            string sql = "select F_OrderId,F_Order_Start_Name || '—>' || F_Order_End_Name AS F_OrderName From T_OrderInfo Order By F_OrderId";
            try
            {
                dt = DBHelper.SQLite.executeQuery(VALTATRA.Public.PublicVar._AppPath +"\\database\\Config.db3", sql);
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack trace are
                // dropped.
                throw new Exception(ex.Message);
            }
            return dt;
        }

        /// <summary>获得当前人员列表</summary>
        public static DataTable getPersonList()
        {
            DataTable dt = null;
            string sql = "select F_Name,F_TEL From T_SuiteInfo";
            try
            {
                dt = DBHelper.SQLite.executeQuery(VALTATRA.Public.PublicVar._AppPath + "\\database\\Config.db3", sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return dt;
        }

        /// <summary>根据线路获得站点</summary>
        public static void getRouteList(string aOrderId, Label lbl_Tip)
        {
            DataTable dt = null;
            // Single quotes in the id are doubled so they stay inside the string literal, and a
            // null id is sent as empty text.
            string sql = "select F_RouteName From T_RouteInfo Where F_OrderId='" + (aOrderId ?? "").Replace("'", "''") + "' Order By F_RouteNum Asc";
            try
            {
                dt = DBHelper.SQLite.executeQuery(VALTATRA.Public.PublicVar._AppPath + "\\database\\Config.db3", sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The loop appends to whatever the label already shows and never clears it.
                    // Stations X, Y, Z on an empty label give "X->Y->Z", and calling the method
                    // twice repeats the chain.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Every station but the last is followed by "->", so the chain has no
                        // trailing arrow.
                        if (i != dt.Rows.Count - 1)
                        {
                            lbl_Tip.Text = lbl_Tip.Text + dt.Rows[i]["F_RouteName"].ToString().Trim() + "->";
                        }
                        else
                        {
                            lbl_Tip.Text += dt.Rows[i]["F_RouteName"].ToString().Trim();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // This runs whether the loop finished or threw, so the table is always released.
                if (dt != null)
                {
                    dt.Clear();
                    dt.Dispose();
                    dt = null;
                }
            }
        }

        /// <summary>根据线路获得始发时间</summary>
        public static string getOrderStartTime(string aOrderId)
        {
            string str = "";
            string sql = "select F_Order_Start_Time From T_OrderInfo Where F_OrderId='" + (aOrderId ?? "").Replace("'", "''") + "'";
            try
            {
                str = DBHelper.SQLite.executeScalar(VALTATRA.Public.PublicVar._AppPath + "\\database\\Config.db3", sql);
                // The stored time is split as four characters HHmm, so "0730" becomes "07:30". A
                // null value or one shorter than four characters makes Substring throw, and the
                // catch rethrows it.
                if (str != "")
                {
                    str = str.Substring(0, 2) + ":" + str.Substring(2, 2);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return str;
        }
    }
}
