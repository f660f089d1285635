/*
 * Pairs an organisation ID with its name, both strings that start empty, as a minimal lookup row.
 */
using System.Xml.Serialization;

namespace Models
{
    /// <summary>
    /// 组织机构信息
    /// </summary>
    public class OrgInfo
    {
        /// <summary>
        /// 机构ID
        /// </summary>
        public string id = "";
        /// <summary>
        /// 机构名称
        /// </summary>
        public string name = "";
        public OrgInfo()
        {
        }
    }
}
