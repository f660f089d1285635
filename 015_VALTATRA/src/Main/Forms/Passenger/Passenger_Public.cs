/*
 * Holds two static lookups shared by the passenger forms. The first reads a station name from the
 * local SQLite station database, and the second maps a two-digit nation code to its Chinese name.
 * Neither reports a missing value as an error: the lookup returns an empty string when the query
 * throws, and the code map returns an empty string for any code it does not list. Neither keeps
 * state, and the only setup they need is PublicVar._AppPath pointing at the application folder.
 */
using System;
using DBHelper;
using VALTATRA.Public;

namespace VALTATRA.Main.Forms.Passenger
{
    /// <summary>
    /// 本地乘客查询 及 乘客相关公用方法
    /// </summary>
    public class Passenger_Public
    {
        /// <summary>
        /// Returns F_StationName for the row whose F_StationId equals aId. A null id is treated as
        /// empty, and each single quote is doubled so the id stays one literal, so A'1 is queried
        /// as 'A''1'.
        /// </summary>
        public static string getStationName(string aId)
        {

            string sql = "SELECT F_StationName FROM T_Station WHERE F_StationId='" + (aId ?? "").Replace("'", "''") + "'";
            try
            {
                // Reads Station.db3 in the database folder under the application path. What comes
                // back when no row matches depends on executeScalar.
                string result = DBHelper.SQLite.executeScalar(PublicVar._AppPath + "\\database\\Station.db3", sql);
                return result;
            }
            catch
            {
                // Any exception, such as a missing file or table, is swallowed and turned into an
                // empty string.
                return "";
            }
        }

        /// <summary>
        /// 获取民族对应名字
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static String getNation(string code)
        {
            // Starts as empty, so a null or unlisted code returns "" instead of throwing. Matching
            // is exact, so "1" or " 01" does not match "01".
            string nation = "";
            switch (code)
            {
                // Codes "01" to "56" each map to one name. Besides those only "97" and "98" are
                // listed, so "57" to "96", "99" and anything else fall through to the empty
                // default.
                case "01":
                    nation = "汉";
                    break;
                case "02":
                    nation = "蒙古";
                    break;
                case "03":
                    nation = "回";
                    break;
                case "04":
                    nation = "藏";
                    break;
                case "05":
                    nation = "维吾尔";
                    break;
                case "06":
                    nation = "苗";
                    break;
                case "07":
                    nation = "彝";
                    break;
                case "08":
                    nation = "壮";
                    break;
                case "09":
                    nation = "布依";
                    break;
                case "10":
                    nation = "朝鲜";
                    break;
                case "11":
                    nation = "满";
                    break;
                case "12":
                    nation = "侗";
                    break;
                case "13":
                    nation = "瑶";
                    break;
                case "14":
                    nation = "白";
                    break;
                case "15":
                    nation = "土家";
                    break;
                case "16":
                    nation = "哈尼";
                    break;
                case "17":
                    nation = "哈萨克";
                    break;
                case "18":
                    nation = "傣";
                    break;
                case "19":
                    nation = "黎";
                    break;
                case "20":
                    nation = "傈僳";
                    break;
                case "21":
                    nation = "佤";
                    break;
                case "22":
                    nation = "畲";
                    break;
                case "23":
                    nation = "高山";
                    break;
                case "24":
                    nation = "拉祜";
                    break;
                case "25":
                    nation = "水";
                    break;
                case "26":
                    nation = "东乡";
                    break;
                case "27":
                    nation = "纳西";
                    break;
                case "28":
                    nation = "景颇";
                    break;
                case "29":
                    nation = "柯尔克孜";
                    break;
                case "30":
                    nation = "土";
                    break;
                case "31":
                    nation = "达斡尔";
                    break;
                case "32":
                    nation = "仫佬";
                    break;
                case "33":
                    nation = "羌";
                    break;
                case "34":
                    nation = "布朗";
                    break;
                case "35":
                    nation = "撒拉";
                    break;
                case "36":
                    nation = "毛南";
                    break;
                case "37":
                    nation = "仡佬";
                    break;
                case "38":
                    nation = "锡伯";
                    break;
                case "39":
                    nation = "阿昌";
                    break;
                case "40":
                    nation = "普米";
                    break;
                case "41":
                    nation = "塔吉克";
                    break;
                case "42":
                    nation = "怒";
                    break;
                case "43":
                    nation = "乌孜别克";
                    break;
                case "44":
                    nation = "俄罗斯";
                    break;
                case "45":
                    nation = "鄂温克";
                    break;
                case "46":
                    nation = "德昂";
                    break;
                case "47":
                    nation = "保安";
                    break;
                case "48":
                    nation = "裕固";
                    break;
                case "49":
                    nation = "京";
                    break;
                case "50":
                    nation = "塔塔尔";
                    break;
                case "51":
                    nation = "独龙";
                    break;
                case "52":
                    nation = "鄂伦春";
                    break;
                case "53":
                    nation = "赫哲";
                    break;
                case "54":
                    nation = "门巴";
                    break;
                case "55":
                    nation = "珞巴";
                    break;
                case "56":
                    nation = "基诺";
                    break;
                case "97":
                    nation = "其他";
                    break;
                case "98":
                    nation = "外国血统中国籍人士";
                    break;
            }
            // Returns the mapped name or the empty default and never echoes the code back.
            return nation;
        }
    }
}
