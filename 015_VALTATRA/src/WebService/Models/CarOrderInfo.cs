/*
 * A serializable order record of plain string fields: order id, settlement date, start and end
 * stations, route code and name, and departure time.
 */
using System;

namespace VALTATRA.WebService.Models
{
    /// <summary>
    /// Serializable lets the whole object be turned into a byte stream with its public fields.
    /// </summary>
    [Serializable]
    public class CarOrderInfo
    {
        /// <summary> 订单号XXXXX
        /// </summary>
        public string OrderId;
        /// <summary> 订单日期(结算日期)YYYYMMDD
        /// </summary>
        public string Order_Time;
        /// <summary> 始发车站
        /// </summary>
        public string Order_Start;
        /// <summary> 目的车站
        /// </summary>
        public string Order_End;
        /// <summary> 班线编码
        /// </summary>
        public string Order_RouteId;
        /// <summary> 班线名称
        /// </summary>
        public string Order_RouteName;
        /// <summary> 发车时间YYYYMMDDhh24mmss
        /// </summary>
        public string Timespan_end;

        /// <summary>
        /// Every field starts as an empty string, so a new instance never holds null.
        /// </summary>
        public CarOrderInfo()
        {
            this.OrderId = "";                //订单号XXXXX
            this.Order_Time = "";        //订单日期(结算日期)YYYYMMDD
            this.Order_Start = "";             //始发车站
            this.Order_End = "";                //目的车站
            this.Order_RouteId = "";    //班线编码
            this.Order_RouteName = ""; //班线名称
            this.Timespan_end = "";     //发车时间YYYYMMDDhh24mmss
        }
    }
}
