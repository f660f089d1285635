/*
 * Holds a set of waybill details as static strings, so one shared copy serves the whole process.
 * Each value starts as an empty string until some code assigns it.
 */
namespace VALTATRA.Main.Forms.Person
{
    public class PersonPublic
    {
        //运单信息
        public static string OrderId = "";
        public static string OrderName = "";
        public static string StartDate = "";
        public static string StartTime = "";
        public static string PersonName = "";
        public static string PersonTel = "";
        public static string StartStation = "";
        public static string StartStationName = "";
        public static string DestStation = "";
        public static string DestStationName = "";
        public static string DestTimeSpan = "";
    }
}
