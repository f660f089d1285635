/*
 * A serializable person record with one public string per column: the F_ORDER_ID order key,
 * identity card fields, trip and vehicle data, capture time, photo path and upload status. It has
 * no constructor, so every field starts as null. Unlike Passengerinfo and CarOrderInfo, a new
 * instance needs each value assigned before any string method is called on it.
 */
using System;

namespace VALTATRA.Model
{
    /// <summary> 人员信息属性
    /// </summary>
    [Serializable]
    public class PersonInfo
    {
        /// <summary> 唯一ID
        /// </summary>
        public string F_ID;
        /// <summary> 订单编号
        /// </summary>
        public string F_ORDER_ID;
        /// <summary> 运营公司编号
        /// </summary>
        public string F_COMPANYNUM;
        /// <summary> 车辆号（固定3位）
        /// </summary>
        public string F_CARNUM;
        /// <summary> 名称
        /// </summary>
        public string F_NAME;
        /// <summary> 名称简拼
        /// </summary>
        public string F_NAMEPY;
        /// <summary> 性别
        /// </summary>
        public string F_SEX;
        /// <summary> 名族
        /// </summary>
        public string F_NATION;
        /// <summary> 出生日期
        /// </summary>
        public string F_BIRTHDAY;
        /// <summary> 身份证号码
        /// </summary>
        public string F_CARDID;
        /// <summary> 省份
        /// </summary>
        public string F_REGION;
        /// <summary> 具体地址
        /// </summary>
        public string F_REGION_ADDRESS;
        /// <summary> 身份证有效起始日期
        /// </summary>
        public string F_IDCARD_SDATE;
        /// <summary> 身份证有效截至日期
        /// </summary>
        public string F_IDCARD_EDATE;
        /// <summary> 身份证签发机关
        /// </summary>
        public string F_IDCARD_ISSUEORG;
        /// <summary> 上车站
        /// </summary>
        public string F_START_STATION;
        /// <summary> 目的车站
        /// </summary>
        public string F_DEST_STATION;
        /// <summary> 订单日期（结算日期）
        /// </summary>
        public string F_ORDER_DATE;
        /// <summary> 订单时间
        /// </summary>
        public string F_ORDER_TIME;
        /// <summary> 车次号
        /// </summary>
        public string F_CAR_SUITE_NAME;
        /// <summary> 车次电话
        /// </summary>
        public string F_CAR_SUITE_TEL;
        /// <summary> 发车时间
        /// </summary>
        public string F_TIMESPAN_DEST;
        /// <summary> 采集时间
        /// </summary>
        public string F_REGTIME;

        /// <summary>
        /// Holds a photo file path as a string; this is the one field with no counterpart in
        /// Passengerinfo.
        /// </summary>
        public string F_PHOTOPATH;

        /// <summary> 上传标志
        /// </summary>
        public string F_ISUPLOAD;
        /// <summary> 上传时间
        /// </summary>
        public string F_UPLOADTIME;
    }
}
