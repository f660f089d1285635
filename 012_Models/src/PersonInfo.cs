/*
 * Carries one collected person record, such as a security guard or a cleaner, with identity
 * details, addresses, phone, workplace and appearance. It also holds the collecting officer, the
 * add, operate and upload times and a photo path, the same bookkeeping fields that CarInfo and
 * ArticleInfo carry.
 */
using System.Xml.Serialization;

namespace Models
{
    /// <summary>
    /// personType holds its codes 4 to 7 as text, so a test for a security guard compares against
    /// the string "4" and not the number 4.
    /// </summary>
    public class PersonInfo
    {
        /// <summary>
        /// 物业公司代码
        /// </summary>
        public string companyId = "";
        /// <summary>
        /// Like the other fields, deviceNum starts empty and is never filled by this class, so a
        /// record stays without a device code until a caller sets one.
        /// </summary>
        public string deviceNum = "";
        /// <summary>
        /// This field has no code list of its own here; the same field in CarInfo and ArticleInfo
        /// spells out the accepted terminal models.
        /// </summary>
        public string terminalType = "";
        /// <summary>
        /// 采集对象ID
        /// </summary>
        public string personId = "";
        /// <summary>
        /// 车辆ID
        /// </summary>
        public string carId = "";
        /// <summary>
        /// 对象类型(4:保安员,5:保洁员,6:物业维修员,7:其他)
        /// </summary>
        public string personType = "";
        /// <summary>
        /// 姓名
        /// </summary>
        public string name = "";
        /// <summary>
        /// Kept beside name as a separate string that starts empty; nothing in this class fills it
        /// or derives it from name.
        /// </summary>
        public string bName = "";
        /// <summary>
        /// 性别
        /// </summary>
        public string sex = "";
        /// <summary>
        /// 出生日期(YYYY-MM-DD)
        /// </summary>
        public string birthday = "";
        /// <summary>
        /// 民族
        /// </summary>
        public string nation = "";
        /// <summary>
        /// 身份证号
        /// </summary>
        public string cardId = "";
        /// <summary>
        /// 籍贯
        /// </summary>
        public string homeRegion = "";
        /// <summary>
        /// 户籍地址
        /// </summary>
        public string homeAddress = "";
        /// <summary>
        /// 现地址
        /// </summary>
        public string nowAddress = "";
        /// <summary>
        /// 联系电话
        /// </summary>
        public string tel = "";
        /// <summary>
        /// 单位
        /// </summary>
        public string workPlace = "";
        /// <summary>
        /// 体貌特征
        /// </summary>
        public string bodyMemo = "";
        /// <summary>
        /// 采集点代码
        /// </summary>
        public string checkPointId = "";
        /// <summary>
        /// 采集人姓名
        /// </summary>
        public string policeName = "";
        /// <summary>
        /// 采集人民警察警号
        /// </summary>
        public string policeId = "";
        /// <summary>
        /// 登记时间 （格式：yyyy-mm-dd hh：mm:ss）
        /// </summary>
        public string addTime = "";
        /// <summary>
        /// 操作类型（add：新增 update：修改 del：废除）
        /// </summary>
        public string operateId = "";
        /// <summary>
        /// 操作时间（格式：yyyy-mm-dd hh：mm:ss）
        /// </summary>
        public string operateTime = "";
        /// <summary>
        /// 上传时间 （格式：yyyy-mm-dd hh：mm:ss）
        /// </summary>
        public string uploadTime = "";
        /// <summary>
        /// 照片地址
        /// </summary>
        public string photo = "";
        /// <summary>
        /// The constructor sets nothing, so every field keeps its empty initialiser. A field that
        /// was never given a value reads as "" rather than null.
        /// </summary>
        public PersonInfo()
        {
        }
    }
}
