/*
 * A passenger record held as plain public strings: identity card details, order and vehicle data,
 * the stations, the departure time, and registration and upload status. It has the same set of
 * fields as PersonInfo, under shorter names and without the photo path. Field names such as
 * DESTSTAION are used as spelled.
 */
namespace VALTATRA.Main.Model
{
	/// <summary>
	/// 乘客信息
	/// </summary>
	public class Passengerinfo
	{
        public string ID;
        public string ORDERID;
        public string COMPANYNUM;
        public string CARNUM;
        public string NAME;
        public string NAMEPY;
        public string SEX;
        public string NATION;
        public string BIRTHDAY;
        public string CARDID;
        public string REGION;
        public string REGADDRESS;
        public string CARDSDATA;
        public string CARDEDATA;
        public string CARDISSUEORG;
        public string STARTSTATION;
        public string DESTSTAION;
        public string ORDERDATA;
        public string ORDERTIME;
        public string CARSUITENAME;
        public string CARSUITETEL;
        public string TIMESPANDEST;
        public string REGTIME;
        public string ISUPLOAD;
        public string UPLOADTIME;


        /// <summary>
        /// Every field is set to an empty string, so callers can call Trim or compare values
        /// without checking for null.
        /// </summary>
        public Passengerinfo()
        {

            this.ID = "";
            this.ORDERID = "";
            this.COMPANYNUM = "";
            this.CARNUM = "";
            this.NAME = "";
            this.NAMEPY = "";
            this.SEX = "";
            this.NATION = "";
            this.BIRTHDAY = "";
            this.CARDID = "";
            this.REGION = "";
            this.REGADDRESS = "";
            this.CARDSDATA = "";
            this.CARDEDATA = "";
            this.CARDISSUEORG = "";
            this.STARTSTATION = "";
            this.DESTSTAION = "";
            this.ORDERDATA = "";
            this.ORDERTIME = "";
            this.CARSUITENAME = "";
            this.CARSUITETEL = "";
            this.TIMESPANDEST = "";
            this.REGTIME = "";
            this.ISUPLOAD = "";
            this.UPLOADTIME = "";

        }
	}
}
