/*
 * Data access for routes in the local SQLite file database\Config.db3 under the app path. All SQL
 * is built by string concatenation, with SqlText doubling single quotes in each value. Each
 * insert, update or delete of a route also sets F_ISUPLOAD to '0' on the owning order in the same
 * transaction, so the route change and the order flag succeed or fail together. The class also
 * numbers new routes within an order, checks for duplicate routes, and lists orders with a
 * "start—>end" display name. Most methods wrap failures in a plain Exception that carries only the
 * message.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Utils;

namespace VALTATRA.Main.BLL
{
    public class TRoute
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        private static string SqlText(string aValue)
        {
            // Example: a'b becomes a''b. A null input stays null.
            return aValue == null ? null : aValue.Replace("'", "''");
        }

        /// <summary>
        /// 获取生成班线序号
        /// </summary>
        /// <param name="aOderID"></param>
        /// <returns></returns>
        public static string GetRouteNum(string aOderID)
        {
            string ReturnValue = "";
            // Sorts route numbers for the order in descending order and skips the reserved '999',
            // so the scalar result is the highest number in use.
            string sql = "SELECT F_ROUTENUM FROM T_ROUTEINFO WHERE F_ORDERID = '" + SqlText(aOderID.Trim()) + "' AND F_ROUTENUM<>'999' ORDER BY F_ROUTENUM DESC";
            //执行SQL查询获取当前最大班线序号
            try
            {
				ReturnValue = DBHelper.SQLite.executeScalar(Public.PublicVar._AppPath + "\\database\\Config.db3",sql);
                if (ReturnValue == "")
                {
                    // When the order has no numbered routes yet, numbering starts at "0001".
                    ReturnValue = "0001";
                }
                else
                {
                    // Otherwise the next number is taken from Utils.Text.getNextOrderId, given the
                    // current highest number and 3.
                    ReturnValue = Utils.Text.getNextOrderId(ReturnValue, 3);
                }


            }
            catch (Exception e)
            {
                // Callers get a new Exception with only the message; the original type and stack
                // trace are lost.
                throw new Exception(e.Message);
            }

            return ReturnValue;
        }

        /// <summary>
        /// 获取班线表信息
        /// </summary>
        /// <param name="aID"></param>
        /// <returns></returns>
        public static VALTATRA.Main.Model.RouteInfo GetRoute(string aID)
        {
            VALTATRA.Main.Model.RouteInfo RouteValue = new VALTATRA.Main.Model.RouteInfo();
            Dictionary<string, string> hRouteNames = null;
            string sql = "SELECT * FROM T_ROUTEINFO WHERE F_ID='" + SqlText(aID) + "'";

            try
            {
                hRouteNames = DBHelper.SQLite.getSingleRecord(Public.PublicVar._AppPath + "\\database\\Config.db3", sql);
                // A null record means no row matched the id. In that case the method returns null
                // instead of an empty RouteInfo.
                if (hRouteNames != null)
                {
                    // Each lookup needs that key in the returned dictionary; a missing key makes
                    // the indexer throw.
                    RouteValue.IsUpload = hRouteNames["F_IsUpload"].Trim();
                    RouteValue.Id = hRouteNames["F_Id"].Trim();
                    RouteValue.UploadTime = hRouteNames["F_UploadTime"].Trim();
                    RouteValue.OrderId = hRouteNames["F_OrderId"].Trim();
                    RouteValue.RouteId = hRouteNames["F_RouteId"].Trim();
                    RouteValue.RouteName = hRouteNames["F_RouteName"].Trim();
                    RouteValue.RouteName_PY = hRouteNames["F_RouteName_PY"].Trim();
                    RouteValue.RouteNum = hRouteNames["F_RouteNum"].Trim();
                    RouteValue.RouteType = hRouteNames["F_RouteType"].Trim();
                    RouteValue.RunTimeLen = hRouteNames["F_RunTimeLen"].Trim();
                }
                else
                {
                    RouteValue = null;
                }
            }
            catch (Exception)
            {
                // Rethrowing with a bare throw keeps the original exception and its stack trace,
                // unlike the other methods here.
                throw;

            }
            finally
            {
                if (hRouteNames != null)
                {
                    hRouteNames.Clear();
                    hRouteNames = null;
                }
            }
            return RouteValue;
        }

        /// <summary>
        /// 插入班线表信息
        /// </summary>
        /// <param name="aRouteInfo"></param>
        public static void InsertRoute(VALTATRA.Main.Model.RouteInfo aRouteInfo)
        {
            List<string> arrSql = new List<string>();
            try
            {
                // F_Id and F_UploadTime are not supplied by this insert. Every other field is
                // trimmed, so a null property throws before any SQL runs.
                string sql = "INSERT INTO T_ROUTEINFO(F_OrderId,F_RouteNum,F_RouteId,F_RouteName,F_RouteName_PY,F_RunTimeLen,F_RouteType,F_IsUpload)values(";
                sql = sql + "'" + SqlText(aRouteInfo.OrderId.Trim()) + "'";
                sql = sql + ",'" + SqlText(aRouteInfo.RouteNum.Trim()) + "'";
                sql = sql + ",'" + SqlText(aRouteInfo.RouteId.Trim()) + "'";
                sql = sql + ",'" + SqlText(aRouteInfo.RouteName.Trim()) + "'";
                sql = sql + ",'" + SqlText(aRouteInfo.RouteName_PY.Trim()) + "'";
                sql = sql + ",'" + SqlText(aRouteInfo.RunTimeLen.Trim()) + "'";
                sql = sql + ",'" + SqlText(aRouteInfo.RouteType.Trim()) + "'";
                sql = sql + ",'" + SqlText(aRouteInfo.IsUpload.Trim()) + "')";
                arrSql.Add(sql);
                // Sets the order's upload flag back to '0' in the same transaction as the insert.
                arrSql.Add("UPDATE T_ORDERINFO SET F_ISUPLOAD='0' WHERE F_ORDERID='" + SqlText(aRouteInfo.OrderId.Trim()) + "'");
				DBHelper.SQLite.executeTransaction(Public.PublicVar._AppPath + "\\database\\Config.db3", arrSql);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                arrSql = null;
            }
        }

        /// <summary>
        /// 修改班线表信息
        /// </summary>
        /// <param name="aRouteInfo"></param>
        public static void UpdateRoute(VALTATRA.Main.Model.RouteInfo aRouteInfo)
        {
            List<string> arrSql = new List<string>();
            try
            {
                // Only the order, route id, names and run time are changed. F_RouteNum,
                // F_RouteType and F_IsUpload on the route row keep their stored values.
                string sql = "UPDATE T_ROUTEINFO SET F_OrderId='" + SqlText(aRouteInfo.OrderId.Trim()) + "',F_RouteId='" + SqlText(aRouteInfo.RouteId.Trim()) + "',F_RouteName='" + SqlText(aRouteInfo.RouteName.Trim()) + "',F_RouteName_PY='" + SqlText(aRouteInfo.RouteName_PY.Trim()) + "',F_RunTimeLen='" + SqlText(aRouteInfo.RunTimeLen.Trim()) + "' where F_Id='" + SqlText(aRouteInfo.Id.Trim()) + "'";
                arrSql.Add(sql);
                arrSql.Add("update T_OrderInfo set F_IsUpload='0' where F_OrderId='" + SqlText(aRouteInfo.OrderId.Trim()) + "'");
				DBHelper.SQLite.executeTransaction(Public.PublicVar._AppPath + "\\database\\Config.db3", arrSql);

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                arrSql = null;
            }
        }

        /// <summary>
        /// 删除班线表信息
        /// </summary>
        /// <param name="aID"></param>
        public static void DeleteRoute(string aID, string aOrderID)
        {
            List<string> arrSql = new List<string>();
            try
            {
                // Unlike the other writers, these ids are used without Trim.
                arrSql.Add("DELETE FROM T_RouteInfo WHERE F_Id='" + SqlText(aID) + "'");
                arrSql.Add("UPDATE T_ORDERINFO SET F_ISUPLOAD='0' WHERE F_ORDERID='" + SqlText(aOrderID) + "'");
				DBHelper.SQLite.executeTransaction(Public.PublicVar._AppPath + "\\database\\Config.db3", arrSql);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                arrSql = null;
            }
        }


        /// <summary>
        /// 补齐长度
        /// </summary>
        /// <param name="aAddZeroStr"></param>
        /// <param name="aStrLength"></param>
        /// <returns></returns>
        public static string AddZero(string aAddZeroStr, int aStrLength)
        {
            string ReturnValue = "";
            int i;
            // Pads on the left with zeros up to aStrLength. Example: AddZero("7", 3) runs the loop
            // twice and returns "007". An input already at or over that length comes back
            // unchanged.
            for (i = 0; i < aStrLength - aAddZeroStr.Length; i++)
            {

                ReturnValue = ReturnValue + "0";

            }
            return ReturnValue.Trim() + aAddZeroStr;
        }

        /// <summary>
        /// 查看订单中是否已存在该线路
        /// </summary>
        /// <param name="aOrderID"></param>
        /// <param name="aRouteID"></param>
        /// <returns></returns>
        public static bool RouteIsExitInOrderId(string aOrderID, string aRouteID)
        {
            bool ReturnValue = false;
            // Any matching row makes the result true. Callers can use this to avoid adding the
            // same route twice to one order.
            string sql = "SELECT F_ID FROM T_ROUTEINFO WHERE F_ORDERID='" + SqlText(aOrderID) + "' AND F_ROUTEID='" + SqlText(aRouteID) + "'";
            string DB_ID = "";

            try
            {
				DB_ID = DBHelper.SQLite.executeScalar(Public.PublicVar._AppPath + "\\database\\Config.db3",sql); 
                if (DB_ID != "")
                {
                    ReturnValue = true;
                }

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            return ReturnValue;
        }

        /// <summary>
        /// 获取订单清单
        /// </summary>
        /// <returns></returns>
        public static DataTable getOrderList()
        {
            DataTable SQLReader = null;
            // SQLite's || joins the start and end names with an arrow; if either name is NULL,
            // F_ORDERNAME is NULL.
            string sql = "SELECT F_ORDERID " +
                         " AS F_ORDERID,F_ORDER_START_NAME || '—>' || F_ORDER_END_NAME AS F_ORDERNAME FROM T_ORDERINFO ORDER BY F_ORDERID";

            try
            {
                SQLReader = DBHelper.SQLite.executeQuery(Public.PublicVar._AppPath + "\\database\\Config.db3", sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            return SQLReader;
        }

        /// <summary>
        /// 获取订单线路
        /// </summary>
        /// <param name="aOrderID"></param>
        /// <returns></returns>
        public static string GetOrderNameByOrderID(string aOrderID)
        {
            string ReturnValue = "";
            // Gives the same display text as getOrderList, for a single order.
            string sql = "select F_ORDER_START_NAME || '—>' || F_ORDER_END_NAME AS F_ORDERNAME from T_OrderInfo where F_OrderId='" + SqlText(aOrderID) + "'";
            try
            {
				ReturnValue = DBHelper.SQLite.executeScalar(Public.PublicVar._AppPath + "\\database\\Config.db3",sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            return ReturnValue;
        }
    }
}
