/*
 * Carries one vehicle registration made at a checkpoint: the company and device that recorded it,
 * the vehicle's plate, make and identifiers, the officer who collected it, its add, operate and
 * upload times, and up to four photo paths. Every field is a string that starts empty, so coded
 * values such as useNature and property are stored and compared as text. Nothing here checks a
 * value against its listed codes or formats.
 */
using System.Xml.Serialization;

namespace Models
{
    /// <summary>
    /// 车辆表，包含车辆的基本信息
    /// </summary>
    public class CarInfo
    {
        /// <summary>
        /// 车辆ID
        /// </summary>
        public string carId = "";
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
        /// 机器牌照类型
        /// </summary>
        public string plateType = "";
        /// <summary>
        /// 车辆类型
        /// </summary>
        public string carType = "";
        /// <summary>
        /// 车辆厂牌
        /// </summary>
        public string brand = "";
        /// <summary>
        /// 车体颜色
        /// </summary>
        public string color = "";
        /// <summary>
        /// 车辆号牌
        /// </summary>
        public string carNumber = "";
        /// <summary>
        /// 发动机号
        /// </summary>
        public string engineId = "";
        /// <summary>
        /// 车辆识别代号
        /// </summary>
        public string vin = "";
        /// <summary>
        /// 运营性质（1：客运 2：货运 3：其他）
        /// </summary>
        public string useNature = "";
        /// <summary>
        /// 车辆所有人名称
        /// </summary>
        public string owner = "";
        /// <summary>
        /// 产权性质：1-国有 2-集体 3-个体 4-股份制 5-联营 6-股份合作 7-中外合资 8-合作 9-中外合作 10-外商独资11-其他
        /// </summary>
        public string property = "";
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
        /// 车辆照片地址1
        /// </summary>
        public string photo1 = "";
        /// <summary>
        /// 车辆照片地址2
        /// </summary>
        public string photo2 = "";
        /// <summary>
        /// 车辆照片地址3
        /// </summary>
        public string photo3 = "";
        /// <summary>
        /// 车辆照片地址4
        /// </summary>
        public string photo4 = "";
        /// <summary>
        /// The empty constructor leaves every field at its "" initialiser, so an object made with
        /// new CarInfo(), or by any serializer that calls the parameterless constructor, has no
        /// null fields, and any field it is not given stays empty. The timestamps keep a
        /// fixed-width year-month-day-time layout, so two of them compare in time order under
        /// ordinal string comparison. The property codes do not: "10" and "11" sort before "2" as
        /// text.
        /// </summary>
        public CarInfo()
        {
        }
    }
}
