/*
 * Plain record of eleven public string fields that XmlSerializer can write and read, since it has
 * only public fields and a public parameterless constructor.
 */
using System;

namespace VALTATRA.COM.Model
{
    [Serializable]
    public class ConfigInfo
    {
        public String CarId;
        public String STATIONID;
        public String CARCODE;
        public String CAR_MAXNUM;
        public String CAR_HOST;
        public String CAR_HOST_TEL;
        public String CAR_BRAND;
        public String CAR_COLOR;
        public String MEMO;
        public String SIM;
        public String REGTIME;


        /// <summary>
        /// Empty strings rather than nulls make XmlSerializer write an element for every field,
        /// because null strings are left out.
        /// </summary>
        public ConfigInfo()
        {
            this.CarId = "";
            this.STATIONID = "";
            this.CARCODE = "";
            this.CAR_MAXNUM = "";
            this.CAR_HOST = "";
            this.CAR_HOST_TEL = "";
            this.CAR_BRAND = "";
            this.CAR_COLOR = "";
            this.MEMO = "";
            this.SIM = "";
            this.REGTIME = "";
        }
    }


}
