/*
 * Carries one registered contraband item, which can point at a vehicle through carId. It holds the
 * item's type, drug category, name, quantity and unit, the collecting officer, the add, operate
 * and upload times and four photo paths. Its company, device, officer, operation and time fields
 * mirror those of CarInfo and PersonInfo.
 */
using System.Xml.Serialization;

namespace Models
{
    /// <summary>
    /// 违禁物品表
    /// </summary>
    public class ArticleInfo
    {
        /// <summary>
        /// 物业公司代码
        /// </summary>
        public string companyId = "";
        /// <summary>
        /// 采集机器编码
        /// </summary>
        public string deviceNum = "";
        /// <summary>
        /// 终端设备型号（Android平板型号：YT01；微型采集工作站型号：YT02）
        /// </summary>
        public string terminalType = "";
        /// <summary>
        /// 采集对象ID
        /// </summary>
        public string articleId = "";
        /// <summary>
        /// 车辆ID
        /// </summary>
        public string carId = "";
        /// <summary>
        /// 物品类型(01-物品 02-毒品）
        /// </summary>
        public string articleType = "";
        /// <summary>
        /// 毒品类型(1：鸦片、咖啡因、地卡因、哌替啶等阿片类毒品 2：海洛因、吗啡、杜冷丁等海洛因类毒品 3：甲基苯丙胺（冰毒） 4：甲基苯丙胺片剂（麻古） 5："摇头丸"及其衍生物类 6：大麻（原植物、树脂、油） 7：可卡因 8：苯二氮卓类 9：其他毒品 10:曲马多类药物 99：未知毒品)
        /// </summary>
        public string drugType = "";
        /// <summary>
        /// 物品名称
        /// </summary>
        public string memo = "";
        /// <summary>
        /// 物品数量
        /// </summary>
        public string number = "";
        /// <summary>
        /// 单位
        /// </summary>
        public string unit = "";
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
        /// 上传时间（格式：yyyy-mm-dd hh：mm:ss）
        /// </summary>
        public string uploadTime = "";
        /// <summary>
        /// 大照片地址
        /// </summary>
        public string photo1 = "";
        /// <summary>
        /// 小照片地址
        /// </summary>
        public string photo2 = "";
        /// <summary>
        /// 缩略图小照片地址
        /// </summary>
        public string photo3 = "";
        /// <summary>
        /// 物品照片地址
        /// </summary>
        public string photo4 = "";
        /// <summary>
        /// articleType uses two-digit text codes such as "01" and "02", while drugType uses
        /// unpadded codes from "1" up to "99". A comparison must therefore keep the leading zero,
        /// because "1" does not equal "01". number is text as well, so a quantity such as "2.5"
        /// must be parsed before it can be summed. The constructor sets nothing, leaving every
        /// field at its empty initialiser.
        /// </summary>
        public ArticleInfo()
        {
        }
    }
}
