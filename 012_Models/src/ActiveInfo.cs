/*
 * Records a collection device's activation for a property company: the company, device code,
 * machine state, install mode and service expiry, all as strings.
 */
using System.Xml.Serialization;

namespace Models
{
    /// <summary>
    /// The device field here is spelled DeviceNum, while CarInfo, PersonInfo and ArticleInfo use
    /// deviceNum. C# names are case-sensitive, so code that copies fields by name must match each
    /// spelling.
    /// </summary>
    public class ActiveInfo
    {
        /// <summary>
        /// 物业公司代码
        /// </summary>
        public string companyId = "";
        /// <summary>
        /// 物业公司名称
        /// </summary>
        public string companyName = "";
        /// <summary>
        /// 采集设备编码
        /// </summary>
        public string DeviceNum = "";
        /// <summary>
        /// 机器状态 1：正常状态 2：超时状态 3：禁用状态
        /// </summary>
        public string companyState = "";
        /// <summary>
        /// 客户端程序安装方式，1-在线安装 2-光盘安装
        /// </summary>
        public string installType = "";
        /// <summary>
        /// 物业维护到期时间
        /// </summary>
        public string serviceTime = "";
        public ActiveInfo()
        {
        }
    }
}
