/*
 * Stores, reads and removes trips in the T_OrderInfo table of Config.db3 and keeps the matching
 * endpoint rows in T_RouteInfo in step with them. Every method builds its SQL text by
 * concatenation, passes each value through SqlText to double its single quotes, and runs it
 * through DBHelper.SQLite against the database under PublicVar._AppPath. Writes that touch both
 * tables are gathered into a list and handed to executeTransaction in a single call. A trip's
 * start and end stations are mirrored as route rows numbered 001 and 999, with route types 0 and
 * 2, while intermediate stops carry type 1; insert, update and delete all keep that pairing.
 * AddZero is also used by the route edit form to format run times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALTATRA.Main.Model;
using VALTATRA.Public;

namespace VALTATRA.Main.BLL
{
    /// <summary>
    ///订单业务
    /// </summary>
    public class Order
    {
        /// <summary>
        /// 获取订单主键
        /// </summary>
        /// <returns>主键</returns>
        public static String getNewOrderId( string aCarNum )
        {
            String _id = "";
            // The day is part of the id prefix, so the four-digit sequence starts again from 0001
            // on each new local calendar day for the same car.
            String _day = DateTime.Now.ToString( "yyyyMMdd" );
            //oid = carNum + yyyyMMdd + "0001"
            string _sql = "SELECT F_ORDERID FROM T_ORDERINFO WHERE F_ORDERID LIKE '" + SqlText( aCarNum.Trim() ) + _day + "%' ORDER BY F_ORDERID DESC";
            
            try
            {
                // The query lists this car's ids for the day in descending text order. The prefix
                // is shared and the suffix is fixed-width, so text order equals numeric order and
                // the first value is the highest sequence, e.g. ...0012 comes before ...0009.
                _id = DBHelper.SQLite.executeScalar( PublicVar._AppPath + @"\database\Config.db3" , _sql );
                // The code takes an empty result to mean that no trip exists yet for this car on
                // this day, so numbering starts at 0001.
                if ( _id == "" )
                {
                    _id = aCarNum + _day + "0001";
                }
                else
                {
                    // The suffix is read at the offset given by the trimmed car number length plus
                    // the eight date digits, so the four digits there hold the sequence that is
                    // passed to getNextOrderId with width 4.
                    _id = aCarNum + _day + Utils.Text.getNextOrderId( _id.Trim().Substring( aCarNum.Trim().Length + _day.Length ,4 ) ,4 );
                }
            }
            catch( Exception e )
            {
                // Callers receive a plain Exception that carries only the message; the original
                // exception type and stack trace are not passed on.
                throw new Exception( e.Message );
            }
            return _id;
        }

        /// <summary>
        /// 根据班次主键获取班次信息
        /// </summary>
        /// <param name="aOrderId">班次主键</param>
        /// <returns>班次信息</returns>
        public static OrderInfo GetOrder( String aOrderId )
        {
            // Returns a filled OrderInfo when the id matches a row and null when it does not, so
            // callers must check for null before using the result.
            OrderInfo _orderinfo = new OrderInfo();
            Dictionary<string ,string> _tempdata = null;
            string _sql = "select * from T_OrderInfo where F_OrderId='" + SqlText( aOrderId ) + "'";
            try
            {
                // getSingleRecord yields a dictionary from column name to value. Each key read
                // below must be present, or the dictionary indexer throws KeyNotFoundException.
                _tempdata = DBHelper.SQLite.getSingleRecord( PublicVar._AppPath + @"\database\Config.db3" , _sql );
                if ( _tempdata != null )
                {
                    // Every value is trimmed before it is stored, so padding saved in the database
                    // never reaches the caller.
                    _orderinfo.IsUpload        = _tempdata[ "F_IsUpload" ].Trim();
                    _orderinfo.Order_End_ID    = _tempdata[ "F_Order_End_ID" ].Trim();
                    _orderinfo.Order_End_Name  = _tempdata[ "F_Order_End_Name" ].Trim();
                    _orderinfo.Order_End_PY    = _tempdata[ "F_Order_End_PY" ].Trim();
                    _orderinfo.Order_Start_ID  = _tempdata[ "F_Order_Start_ID" ].Trim();
                    _orderinfo.Order_Start_Name= _tempdata[ "F_Order_Start_Name" ].Trim();
                    _orderinfo.Order_Start_PY  = _tempdata[ "F_Order_Start_PY" ].Trim();
                    _orderinfo.Order_Start_Time= _tempdata[ "F_Order_Start_Time" ].Trim();
                    _orderinfo.OrderId         = _tempdata[ "F_OrderId" ].Trim();
                    _orderinfo.RunTimeLen      = _tempdata[ "F_RunTimeLen" ].Trim();
                    _orderinfo.UploadTime      = _tempdata[ "F_UploadTime" ].Trim();
                }
                else
                {
                    _orderinfo = null;
                }
            }
            catch( Exception )
            {
                // Exceptions pass through unchanged here, unlike the other methods in this class,
                // which rewrap them.
                throw;
            }
            finally
            {
                if ( _tempdata != null )
                {
                    // The dictionary is emptied in finally so it is released on both the success
                    // path and the failure path. The returned OrderInfo keeps its own references
                    // to the strings, not to the dictionary.
                    _tempdata.Clear();
                    _tempdata = null;
                }
            }
            return _orderinfo;
        }

        /// <summary>
        /// 保存班次信息
        /// </summary>
        /// <param name="aOrderInfo">班次信息</param>
        public static void InsertOrder( OrderInfo aOrderInfo )
        {
            // Collects the three INSERT statements so they reach the database in a single
            // executeTransaction call.
            List<string> mySQLList = new List<string>();

            try
            {
                #region  保存信息
                // Precondition: every field except IsUpload must be non-null, because Trim is
                // called before SqlText. IsUpload alone goes through SqlText untrimmed, where null
                // becomes an empty string.
                String _sql = "INSERT INTO T_OrderInfo(F_OrderId,F_Order_Start_ID,F_Order_Start_Name,F_Order_Start_PY,"; 
                       _sql += "F_Order_Start_Time,F_Order_End_ID,F_Order_End_Name,F_Order_End_PY,F_RunTimeLen,F_IsUpload)" + "values(";
                       _sql +=       "'" + SqlText( aOrderInfo.OrderId.Trim() )          + "'";
                       _sql +=      ",'" + SqlText( aOrderInfo.Order_Start_ID.Trim() )   + "'";  
                       _sql +=      ",'" + SqlText( aOrderInfo.Order_Start_Name.Trim() ) + "'" ;
                       _sql +=      ",'" + SqlText( aOrderInfo.Order_Start_PY.Trim() )   + "'"; 
                       _sql +=      ",'" + SqlText( aOrderInfo.Order_Start_Time.Trim() ) + "'";   
                       _sql +=      ",'" + SqlText( aOrderInfo.Order_End_ID.Trim() )     + "'"; 
                       _sql +=      ",'" + SqlText( aOrderInfo.Order_End_Name.Trim() )   + "'"; 
                       _sql +=      ",'" + SqlText( aOrderInfo.Order_End_PY.Trim() )     + "'"; 
                       _sql +=      ",'" + SqlText( aOrderInfo.RunTimeLen.Trim() )       + "'"; 
                       _sql +=      ",'" + SqlText( aOrderInfo.IsUpload ) + "')";
                mySQLList.Add( _sql );

                //将起始站加为途经站(插第一个)
                _sql = "insert into T_RouteInfo(F_OrderId,F_RouteNum,F_RouteId,F_RouteName,F_RouteName_PY,";
                _sql +=               "F_RunTimeLen,F_RouteType,F_IsUpload)values(";
                      _sql +=      "'" + SqlText( aOrderInfo.OrderId.Trim() )          + "'";
                      // 001 is the lowest three-digit route number, so the start station gets the
                      // lowest number of any stop on the trip.
                      _sql +=      ",'" + "001" + "'";
                      _sql +=      ",'" + SqlText( aOrderInfo.Order_Start_ID.Trim() )   + "'"; 
                      _sql +=      ",'" + SqlText( aOrderInfo.Order_Start_Name.Trim() ) + "'" ;
                      _sql +=      ",'" + SqlText( aOrderInfo.Order_Start_PY.Trim() )   + "'"; 
                      // The start station's run time is zero, written in the same text form of
                      // hours, a dot and minutes that the other run times use.
                      _sql +=      ",'" + "000.0" + "'";
                      // Route type 0 marks the start row, 2 the end row and 1 an intermediate
                      // stop. UpdateOrder and IsHaveRouteInfo rely on this split.
                      _sql +=      ",'" + "0" + "'";   
                      _sql +=      ",'" + "0" + "')";
                mySQLList.Add( _sql );

                //将终点站加为途经站(插最后一个)
                _sql = "insert into T_RouteInfo(F_OrderId,F_RouteNum,F_RouteId,F_RouteName,F_RouteName_PY,";
                _sql +=               "F_RunTimeLen,F_RouteType,F_IsUpload)values(";
                      _sql +=      "'" + SqlText( aOrderInfo.OrderId.Trim() )          + "'"; 
                      // 999 is the highest three-digit number, which keeps the end station last.
                      _sql +=      ",'" + "999" + "'";
                      _sql +=      ",'" + SqlText( aOrderInfo.Order_End_ID.Trim() )     + "'"; 
                      _sql +=      ",'" + SqlText( aOrderInfo.Order_End_Name.Trim() )   + "'"; 
                      _sql +=      ",'" + SqlText( aOrderInfo.Order_End_PY.Trim() )     + "'"; 
                      // The end row carries the whole trip's run time, not a per-stop value.
                      _sql +=      ",'" + SqlText( aOrderInfo.RunTimeLen.Trim() )       + "'"; 
                      _sql +=      ",'" + "2" + "'";   
                      _sql +=      ",'" + "0" + "')";
                mySQLList.Add( _sql );

               string _dbName = PublicVar._AppPath;
               // The order row and both endpoint rows are passed in one call, in this order.
               DBHelper.SQLite.executeTransaction( _dbName + @"\database\Config.db3" ,mySQLList );
                #endregion
            }
            catch ( Exception e )
            {
                throw new Exception( e.Message );
            }
            finally
            {
                mySQLList = null;
            }
        }

        /// <summary>
        /// 更新班次信息
        /// </summary>
        /// <param name="aOrderInfo">班次信息</param>
        public static void UpdateOrder( OrderInfo aOrderInfo )
        {
            List<string> mySQLList = new List<string>();

            try
            {
                // The WHERE clause matches on the same OrderId that is written back, so this
                // statement never changes a trip's id. The row to update must already carry
                // aOrderInfo.OrderId.
                String _sql = "UPDATE T_ORDERINFO SET " 
                                        + "F_OrderId='"          + SqlText( aOrderInfo.OrderId.Trim() ) 
                                        + "',F_Order_Start_ID='" + SqlText( aOrderInfo.Order_Start_ID.Trim() ) 
                                        + "',F_Order_Start_Name='" + SqlText( aOrderInfo.Order_Start_Name.Trim() ) 
                                        + "',F_Order_Start_PY='" + SqlText( aOrderInfo.Order_Start_PY.Trim() ) 
                                        + "',F_Order_Start_Time='" + SqlText( aOrderInfo.Order_Start_Time.Trim() ) 
                                        + "',F_Order_End_ID='" + SqlText( aOrderInfo.Order_End_ID.Trim() ) 
                                        + "',F_Order_End_Name='" + SqlText( aOrderInfo.Order_End_Name.Trim() ) 
                                        + "',F_Order_End_PY='" + SqlText( aOrderInfo.Order_End_PY.Trim() ) 
                                        + "',F_RunTimeLen='" + SqlText( aOrderInfo.RunTimeLen.Trim() ) 
                                        + "',F_IsUpload='" + SqlText( aOrderInfo.IsUpload )
                            + "' where F_OrderId='" + SqlText( aOrderInfo.OrderId.Trim() ) + "'";
                mySQLList.Add( _sql );

                // Removes only the start and end rows (types 0 and 2) so that intermediate stops
                // (type 1) survive the update. It must run before the two inserts below, or the
                // old endpoint rows would remain beside the new ones.
                _sql = "DELETE FROM T_ROUTEINFO WHERE F_ORDERID='" + SqlText( aOrderInfo.OrderId.Trim() ) + "' AND F_ROUTETYPE<>'1'";
                mySQLList.Add( _sql );

                //将起始站加为途经站(插第一个)
                _sql = "insert into T_RouteInfo(F_OrderId,F_RouteNum,F_RouteId,F_RouteName,F_RouteName_PY,";
                _sql +=               "F_RunTimeLen,F_RouteType,F_IsUpload)values(";
                      _sql +=      "'" + SqlText( aOrderInfo.OrderId.Trim() )          + "'";
                      _sql +=      ",'" + "001" + "'";
                      _sql +=      ",'" + SqlText( aOrderInfo.Order_Start_ID.Trim() )   + "'"; 
                      _sql +=      ",'" + SqlText( aOrderInfo.Order_Start_Name.Trim() ) + "'" ;
                      _sql +=      ",'" + SqlText( aOrderInfo.Order_Start_PY.Trim() )   + "'"; 
                      _sql +=      ",'" + "000.0" + "'";
                      _sql +=      ",'" + "0" + "'";   
                      _sql +=      ",'" + "0" + "')";
                mySQLList.Add( _sql );

                //将终点站加为途经站(插最后一个)
                _sql = "insert into T_RouteInfo(F_OrderId,F_RouteNum,F_RouteId,F_RouteName,F_RouteName_PY,";
                _sql +=               "F_RunTimeLen,F_RouteType,F_IsUpload)values(";
                      _sql +=      "'" + SqlText( aOrderInfo.OrderId.Trim() )          + "'"; 
                      _sql +=      ",'" + "999" + "'";
                      _sql +=      ",'" + SqlText( aOrderInfo.Order_End_ID.Trim() )     + "'"; 
                      _sql +=      ",'" + SqlText( aOrderInfo.Order_End_Name.Trim() )   + "'"; 
                      _sql +=      ",'" + SqlText( aOrderInfo.Order_End_PY.Trim() )     + "'"; 
                      // Rebuilding the end row makes its run time follow any change to the trip's
                      // total run time.
                      _sql +=      ",'" + SqlText( aOrderInfo.RunTimeLen.Trim() )       + "'"; 
                      _sql +=      ",'" + "2" + "'";   
                      _sql +=      ",'" + "0" + "')";
                mySQLList.Add( _sql );

                string _dbName = PublicVar._AppPath;
                // The statements are passed in the order update, delete, then the two inserts.
                DBHelper.SQLite.executeTransaction( _dbName + @"\database\Config.db3", mySQLList );
            }
            catch ( Exception e )
            {
                 throw new Exception( e.Message );
            }
            finally
            {
                mySQLList = null;
            }
        }

        /// <summary>
        /// 删除班次信息
        /// </summary>
        /// <param name="aOrderID">班次主键</param>
        public static void DeleteOrder( String aOrderID )
        {
            List<string> mySQLList = new List<string>();
            try
            {
                
                // Removes the trip and every one of its route rows, intermediate stops included.
                // An id that matches nothing runs both statements without deleting anything.
                String sql = "DELETE FROM T_ORDERINFO WHERE F_ORDERID='" + SqlText( aOrderID ) + "'";
                mySQLList.Add( sql );
                sql = "DELETE FROM T_ROUTEINFO WHERE F_ORDERID='" + SqlText( aOrderID ) + "'";
                mySQLList.Add( sql );

                string dbName = PublicVar._AppPath;
                DBHelper.SQLite.executeTransaction( dbName + @"\database\Config.db3" ,mySQLList );
            }
            catch ( Exception e )
            {
                 throw new Exception( e.Message );
            }
            finally
            {
                mySQLList = null;
            }
        }

        /// <summary>
        /// 判斷該班次是否有途經站
        /// </summary>
        /// <param name="aOrderId">班次主鍵</param>
        /// <returns>如果有則返回true,沒有則返回false</returns>
        public static bool IsHaveRouteInfo( String aOrderId )
        {
            bool _IsHave = false;
            try
            {
                // Only type 1 rows count, so the start and end rows that every trip has never make
                // this true. A trip with only its two endpoints returns false.
                String strWhere = "SELECT F_ID FROM T_ROUTEINFO WHERE F_ORDERID='" + SqlText( aOrderId ) + "' AND F_ROUTETYPE='1'";
                string _dbName = PublicVar._AppPath;
                String _id = DBHelper.SQLite.executeScalar( _dbName + @"\database\Config.db3" , strWhere );
                if ( _id != "" )
                {
                    _IsHave = true;
                }
            }
            catch ( Exception e )
            {
                throw new Exception( e.Message );
            }
            return _IsHave;
        }
        public static String AddZero(  string aAddZeroStr ,int aStrLength )
        {
            String _addZeroStr = "";
            // Left-pads with zeros up to aStrLength, e.g. ("7", 3) gives "007" and ("45", 2) stays
            // "45". A longer input such as ("1234", 3) is returned unchanged, because the loop
            // bound is then negative.
            for( int i = 0 ; i < aStrLength - aAddZeroStr.Length ; i ++ )
            {
                _addZeroStr += "0";
            }
            return _addZeroStr.Trim() + aAddZeroStr;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static String SqlText( String aValue )
        {
            // Doubling each single quote keeps a value inside its SQL literal, e.g. a'b becomes
            // a''b. Null becomes an empty string.
            return aValue == null ? "" : aValue.Replace( "'", "''" );
        }
    }   
}
