/*
 * Passenger record sent by UploadPersonInfo and serialized to XML, one public string field per
 * element. The field names follow the T_Person columns they are copied from. The constructor sets
 * every field to an empty string, so values WS leaves unset, such as F_PHOTOPATH when no photo
 * file exists, go out as empty text rather than null.
 */
using System;

namespace VALTATRA.COM.Model
{
    /// <summary>
    /// 乘客信息实体
    /// </summary>
    [Serializable]
    public class PersonInfo
    {
        public string F_ID;
        public string F_COMPANYNUM;
        public string F_NAME;
        public string F_SEX;
        public string F_NATION;
        public string F_BIRTHDAY;
        public string F_CARDID;
        public string F_REGION;
        public string F_REGION_ADDRESS;
        public string F_IDCARD_SDATE;
        public string F_IDCARD_EDATE;
        public string F_IDCARD_ISSUEORG;
        public string F_START_STATION;
        public string F_DEST_STATION;
        public string F_ORDER_DATE;
        public string F_ORDER_TIME;
        public string F_CAR_SUITE_NAME;
        public string F_CAR_SUITE_TEL;
        public string F_TIMESPAN_DEST;
        public string F_REGTIME;
        public string F_ORDER_ID;
        public string F_CARNUM;
        /// <summary>
        /// Holds the Base64 text of the passenger's JPEG photo, not a file path.
        /// </summary>
        public string F_PHOTOPATH;

        public PersonInfo()
        {
            this.F_ID = "";
            this.F_COMPANYNUM = "";
            this.F_NAME = "";
            this.F_SEX = "";
            this.F_NATION = "";
            this.F_BIRTHDAY = "";
            this.F_CARDID = "";
            this.F_REGION = "";
            this.F_REGION_ADDRESS = "";
            this.F_IDCARD_SDATE = "";
            this.F_IDCARD_EDATE = "";
            this.F_IDCARD_ISSUEORG = "";
            this.F_START_STATION = "";
            this.F_DEST_STATION = "";
            this.F_ORDER_DATE = "";
            this.F_ORDER_TIME = "";
            this.F_CAR_SUITE_NAME = "";
            this.F_CAR_SUITE_TEL = "";
            this.F_TIMESPAN_DEST = "";
            this.F_REGTIME = "";
            this.F_ORDER_ID = "";
            this.F_CARNUM = "";
            this.F_PHOTOPATH = "";
        }
    }
}
