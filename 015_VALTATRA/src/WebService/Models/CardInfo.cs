/*
 * Plain data holder for one resident ID card: public string fields, dates as yyyyMMdd text, and
 * both a code and a display name for sex and nation.
 */
using System.Xml.Serialization;

namespace VALTATRA.WebService.Models
{
    /// <summary>
    /// 二代居民身份证信息
    /// </summary>
    public class CardInfo
    {
        /// <summary>
        /// 证件ID
        /// </summary>
        public string id;
        /// <summary>
        /// 证件姓名
        /// </summary>
        public string name;
        /// <summary>
        /// 性别代码 
        /// 男=1
        /// 女=2
        /// 未知的性别=9
        /// </summary>
        public string sexCode;
        /// <summary>
        /// 性别名称
        /// </summary>
        public string sex;
        /// <summary>
        /// 出生日期 格式yyyyMMdd
        /// </summary>
        public string birthday;
        /// <summary>
        /// 民族代码
        /// </summary>
        public string nationCode;
        /// <summary>
        /// 民族名称
        /// </summary>
        public string nation;
        /// <summary>
        /// 地址
        /// </summary>
        public string address;
        /// <summary>
        /// 制证机关
        /// </summary>
        public string dept;
        /// <summary>
        /// 证件起始日期 格式yyyyMMdd
        /// </summary>
        public string startDate;
        /// <summary>
        /// 证件到期日期 格式yyyyMMdd,如果为长期则代码永久日期为：20991231
        /// </summary>
        public string endDate;

        /// <summary>
        /// Starts every field as an empty string rather than null, so any field of a partly filled
        /// instance can still be trimmed, compared or concatenated without a null check.
        /// </summary>
        public CardInfo()
        {
            this.id = "";
            this.name = "";
            this.sexCode = "";
            this.sex = "";
            this.birthday = "";
            this.nationCode = "";
            this.nation = "";
            this.address = "";
            this.dept = "";
            this.startDate = "";
            this.endDate = "";
        }


    }
}
