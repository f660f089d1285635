/*
 * Schedule record sent by UploadOrderInfo. getJson4OrderInfo fills it from one T_OrderInfo row and
 * its ordered T_RouteInfo rows, and every field starts empty, so unset values serialize as empty
 * text.
 */
using System;

namespace VALTATRA.COM.Model
{
    /// <summary>
    /// 班次配置信息实体
    /// </summary>
    [Serializable]
    public class OrderInfo
    {
        /// <summary>
        /// 班次ID
        /// </summary>
        public string OrderId;

        /// <summary>
        /// 发车时间
        /// </summary>
        public string Order_Time;

        /// <summary>
        /// 发车站点
        /// </summary>
        public string Order_Start;

        /// <summary>
        /// 到站站点
        /// </summary>
        public string Order_End;

        /// <summary>
        /// 途经路线编码(用“,”隔开)
        /// </summary>
        public string Order_RouteId;

        /// <summary>
        /// 途经路线名称(用“,”隔开)
        /// </summary>
        public string Order_RouteName;

        /// <summary>
        /// 运行时长
        /// </summary>
        public string Timespan_end;

        /// <summary>
        /// Timespan_end receives the F_RunTimeLen column, and Order_Start and Order_End receive the
        /// start and end station id columns.
        /// </summary>
        public OrderInfo()
        {
            this.OrderId = "";
            this.Order_Time = "";
            this.Order_Start = "";
            this.Order_End = "";
            this.Order_RouteId = "";
            this.Order_RouteName = "";
            this.Timespan_end = "";
        }
    }
}
