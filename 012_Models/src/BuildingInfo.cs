/*
 * Holds one building or address entry with its usage, address, region, coordinates, parent
 * address, administering organisation, service-centre relation, company and operator.
 */
using System.Xml.Serialization;

namespace Models
{
    /// <summary>
    /// The longitude and latitude are strings, so they must be parsed before any arithmetic, and an
    /// empty value means no coordinate was set. orderId alone defaults to "1", so a building
    /// created without a usage value already carries the first code.
    /// </summary>
    public class BuildingInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public string id = "";
        /// <summary>
        ///建筑物名称 
        /// </summary>
        public string name = "";
        /// <summary>
        /// 建筑物的用途
        /// </summary>
        public string orderId = "1";
        /// <summary>
        /// 详细地址名称
        /// </summary>
        public string address = "";
        /// <summary>
        /// 详细地址ID
        /// </summary>
        public string locationId = "";
        /// <summary>
        /// 位置
        /// </summary>
        public string region = "";
        /// <summary>
        /// 经度
        /// </summary>
        public string longitude = "";
        /// <summary>
        /// 纬度
        /// </summary>
        public string latitude = "";
        /// <summary>
        /// 上级地址ID
        /// </summary>
        public string parentId = "";
        /// <summary>
        /// 上级地址名称
        /// </summary>
        public string parentName = "";
        /// <summary>
        /// 管辖的上级机构ID
        /// </summary>
        public string parentOrgId = "";
        /// <summary>
        /// “派出所－居委会－服务中心”关系
        /// </summary>
        public string servCenterId = "";
      /// <summary>
       /// 责任民警ID
       /// </summary>
        public string orgId = "";
       /// <summary>
        /// 物业公司ID
       /// </summary>
        public string companyId = "";
        /// <summary>
        /// 操作人员名称
        /// </summary>
        public string operatorName = "";
        /// <summary>
        /// 是否存在，
        /// </summary>
        public string isExist = "";
        /// <summary>
        /// isExist is also plain text. The constructor leaves it empty, so whatever values mark a
        /// building as existing come only from callers.
        /// </summary>
        public BuildingInfo()
        {
        }
    }
}
