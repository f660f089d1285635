/*
 * Holds one region row: its name, pinyin name, level, region code, parent code and owning station.
 * Every field is a string that starts empty, so a new object carries no nulls and no values are
 * parsed here. Regions form a tree in which a row's parentId holds the regionId of the level above
 * it.
 */
using System.Xml.Serialization;

namespace Models
{
    /// <summary>
    /// 地区表，包含省市区等信息
    /// </summary>
    public class LocationInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public string id = "";
        /// <summary>
        /// 名称
        /// </summary>
        public string name = "";
        /// <summary>
        /// 名称拼音
        /// </summary>
        public string namePY = "";
        /// <summary>
        /// 级别(1:省级,2:市级,3:区县级)
        /// </summary>
        public string level = "";
        /// <summary>
        /// 地区代码
        /// </summary>
        public string regionId = "";
        /// <summary>
        /// 上一级地区编码
        /// </summary>
        public string parentId = "";
        /// <summary>
        /// 所属派出所
        /// </summary>
        public string orgId = "";
        public LocationInfo()
        {
        }
    }
}
