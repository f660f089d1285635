/*
 * Turns stored codes into readable names by looking up F_NAME for a given F_ID in a named table of
 * the MyConst.DB_DIC_BLACKLIST database. Every get* method passes its own fixed table name to
 * getValueByCode, which builds the query, runs it as a scalar lookup and yields an empty string
 * when the lookup throws.
 */
using System;

using DBHelper;
using App;

namespace WeldaVex.impl
{
    public class MyDic
    {
        public static string getValueByCode(string tableName, string code)
        {
            string result = "";
            // Doubling single quotes keeps a code such as O'B inside the SQL string literal as
            // 'O''B', and a null code is queried as an empty string instead of throwing.
            string safeCode = code == null ? "" : code.Replace("'", "''");
            string sql = "SELECT F_NAME FROM " + tableName + " WHERE F_ID='" + safeCode + "'";
            try
            {
                // The second argument is passed as null and the whole query, with the value
                // already inlined, goes in the third.
                result = DBHelper.SQLite.executeScalar(MyConst.DB_DIC_BLACKLIST,null, sql);
            }
            catch (Exception ex) {
                // Any failure, such as a missing table, is logged and reported to callers as an
                // empty name, so callers cannot tell it apart from a blank stored name.
                result = "";
                MyLog.e("MyDic->getValueByCode()" + ex.Message);
            }
            return result;
            
        }

        public static string getNationName(string nationCode)
        {
            // Nation codes are stored with two characters, so a one-character code like "5" is
            // looked up as "05"; unlike getValueByCode, this calls Trim directly, so nationCode
            // must not be null.
            if(nationCode.Trim().Length<2)
            {
                nationCode = "0" + nationCode;
            }
            return getValueByCode("T_Nation", nationCode);
        }

        public static string getMerryState(string merryCode)
        {
            return getValueByCode("T_Merry", merryCode);
        }

        public static string getWorkName(string workCode) {
            return getValueByCode("T_WorkType", workCode);
        }

        public static string getCaseType(string caseTypeCode) {
            return getValueByCode("T_CaseType", caseTypeCode);
        }

        public static string getCulture(string culture)
        {
            return getValueByCode("T_Culture", culture);
        }

        public static string getArmyState(string armyState)
        {
            return getValueByCode("T_ArmyState", armyState);
        }

        public static string getBloodType(string bloodType)
        {
            return getValueByCode("T_BloodType", bloodType);
        }

        public static string getZZMM(string zzmm)
        {
            return getValueByCode("T_ZZMM", zzmm);
        }

        public static string getColor(string color)
        {
            return getValueByCode("T_Color", color);
        }
        public static string getCarType(string carType)
        {
            return getValueByCode("T_CarType", carType);
        }

    }
}
