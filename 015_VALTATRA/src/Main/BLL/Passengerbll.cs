/*
 * Reads, deletes and summarises records in the terminal's SQLite files under the application path.
 * getPassengerinfo loads one row by F_Id from a table named by the caller in Passenger.db3 and
 * copies each column, trimmed, into a Passengerinfo. deleteinfo removes that row and the matching
 * photo file. getOrderInfo builds a start-to-end route label from T_OrderInfo in Config.db3. Every
 * id value passes through escapeSql before it is placed inside quotes, and any failure is rethrown
 * as a new Exception that carries only the original message.
 */
using System;
using System.Collections.Generic;

using VALTATRA.DBHelper;
using VALTATRA.Main.Model;
using VALTATRA.Public;

namespace VALTATRA.Main.BLL
{
    /// <summary>
    /// 乘客业务逻辑类
    /// </summary>
    public class Passengerbll
    {

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string escapeSql(string value)
        {
            // Doubling each single quote keeps the value inside its quoted SQL literal, so O'Brien
            // becomes O''Brien; a null value becomes an empty literal instead of throwing.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取乘客对象
        /// </summary>
        /// <param name="aid">身份证号码</param>
        /// <returns></returns>
        public static Passengerinfo getPassengerinfo(string aid, string aTablename)
        {
            Passengerinfo _passenger = null;
            Dictionary<string, string> _passengerclass = null;

            // The caller picks the table, so the same lookup serves any table that has these F_
            // columns.
            string sql = "SELECT * FROM " + aTablename + " WHERE F_Id='" + escapeSql(aid) + "'";

            try
            {
                _passengerclass = DBHelper.SQLite.getSingleRecord(PublicVar._AppPath + "\\database\\Passenger.db3",sql);
                // When no row matches, the method returns null rather than throwing.
                if (_passengerclass == null) return null;

                _passenger = new Passengerinfo();
                // Each indexer read needs that column in the returned dictionary, and each value
                // must be non-null for Trim; a missing key or a null value throws and is rethrown
                // below.
                _passenger.BIRTHDAY = _passengerclass["F_BIRTHDAY"].Trim();
                _passenger.CARDEDATA = _passengerclass["F_IDCARD_EDATE"].Trim();
                _passenger.CARDID = _passengerclass["F_CARDID"].Trim();
                _passenger.CARDISSUEORG = _passengerclass["F_IDCARD_ISSUEORG"].Trim();
                _passenger.CARDSDATA = _passengerclass["F_IDCARD_SDATE"].Trim();
                _passenger.CARNUM = _passengerclass["F_CarNum"].Trim();
                _passenger.CARSUITENAME = _passengerclass["F_CAR_SUITE_NAME"].Trim();
                _passenger.CARSUITETEL = _passengerclass["F_CAR_SUITE_TEL"].Trim();
                _passenger.COMPANYNUM = _passengerclass["F_CompanyNum"].Trim();
                _passenger.DESTSTAION = _passengerclass["F_DEST_STATION"].Trim();
                _passenger.ID = _passengerclass["F_Id"].Trim();
                _passenger.ISUPLOAD = _passengerclass["F_IsUpload"].Trim();
                _passenger.NAME = _passengerclass["F_NAME"].Trim();
                _passenger.NAMEPY = _passengerclass["F_NAMEPY"].Trim();
                _passenger.NATION = _passengerclass["F_NATION"].Trim();
                _passenger.ORDERDATA = _passengerclass["F_ORDER_DATE"].Trim();
                _passenger.ORDERID = _passengerclass["F_ORDER_ID"].Trim();
                _passenger.ORDERTIME = _passengerclass["F_ORDER_TIME"].Trim();
                _passenger.REGADDRESS = _passengerclass["F_REGION_ADDRESS"].Trim();
                _passenger.REGION = _passengerclass["F_REGION"].Trim();
                _passenger.REGTIME = _passengerclass["F_REGTIME"].Trim();
                _passenger.SEX = _passengerclass["F_SEX"].Trim();
                _passenger.STARTSTATION = _passengerclass["F_START_STATION"].Trim();
                _passenger.TIMESPANDEST = _passengerclass["F_TIMESPAN_DEST"].Trim();
                _passenger.UPLOADTIME =_passengerclass["F_UploadTime"].Trim();
                return _passenger;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // The finally block also runs after the return above, so the dictionary is emptied
                // whether the mapping succeeded or threw.
                if (_passengerclass != null)
                {
                    _passengerclass.Clear();
                    _passengerclass = null;
                }
            }
        }


        /// <summary>
        /// 删除乘客资料
        /// </summary>
        /// <param name="aid">身份证号</param>
        /// <returns></returns>
        public static bool deleteinfo(string aid,string atablename)
        {
            bool _flag = false;
            string sql = "DELETE FROM " + atablename + " WHERE F_Id='" + escapeSql(aid) + "'";

            try
            {
                // _flag reports only whether at least one row was deleted; the photo is still
                // removed when no row matched.
                if (DBHelper.SQLite.executeNonQuery(PublicVar._AppPath + "\\database\\Passenger.db3",sql) > 0)
                {
                    _flag = true;
                }
                // The photo folder is named by the eight characters starting at index 13, so aid
                // needs at least 21 characters; for example, a 21-character id uses its last eight
                // characters. A shorter id makes Substring throw after the row has already been
                // deleted.
                string img = PublicVar._AppPath + "\\photo\\person\\" + aid.Substring(13, 8) + "\\" + aid + ".jpg";
                if (System.IO.File.Exists(img))
                {
                    System.IO.File.Delete(img);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return _flag;
        }


        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <param name="aOrderid">订单号</param>
        /// <returns></returns>
        public static string getOrderInfo(string aOrderid)
        {
            string _ordername = "";
            // SQLite's || operator joins the start name, an arrow and the end name into one
            // column, so start A and end B give A—>B; if either name is NULL, the whole result is
            // NULL.
            string sql = "select F_Order_Start_Name || '—>' || F_Order_End_Name AS F_OrderName From T_OrderInfo Where F_OrderId='" + escapeSql(aOrderid) + "'";
            try
            { 
                string _dr = DBHelper.SQLite.executeScalar(PublicVar._AppPath+"\\database\\Config.db3",sql);
                // A missing row, a NULL label and an empty label all leave the result as an empty
                // string.
                if (_dr!=null && _dr != "")
                {
                    _ordername = _dr.Trim();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return _ordername;
        }
    }
}
