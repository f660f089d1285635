/*
 * Holds one watch-list entry about a person, keyed by id and identity card number, with every
 * value kept as a string that starts empty.
 */
using System.Xml.Serialization;

namespace Models
{
    public class FocusInfo
    {
        public string id = "";
        public string name = "";
        public string cardId = "";
        public string addTime = "";
        public string director = "";
        public string linkWay = "";
        public string reason = "";
        public string comment = "";
        public FocusInfo()
        {
        }
    }
}
