/*
 * Holds a user account row: record id, login id, name and password, all strings that start empty.
 */
using System.Xml.Serialization;

namespace Models
{
    public class UserInfo
    {
        public string id = "";
        public string userId = "";
        public string userName = "";
        public string userPwd = "";

        public UserInfo() { }
    }

}
