/*
 * Describes one blacklist by its name, database file, update time and row count; rownum alone
 * starts as "0" rather than empty.
 */
using System.Xml.Serialization;

namespace Models
{
    public class BlacklistInfo
    {
        public string listName = "";
        public string dbFileName = "";
        public string updateTime = "";
        public string rownum = "0";
        public string Description = "";
        public BlacklistInfo()
        {
        }
    }
}
