 /*
  * Looks up a region's name by id in region.db3, escaping single quotes in the id, treating a null
  * id as empty and returning an empty string if the query fails for any reason.
  */
 using System;

namespace VALTATRA.Public
{
    public class Region
    {
        /// <summary>
        /// 获得区域名称
        /// </summary>
        /// <param name="regionId"></param>
        /// <returns></returns>
        public static String getNameById( String regionId )
        {
            string _sql = "SELECT F_Name FROM T_Region WHERE F_Id='" + ( regionId ?? "" ).Replace( "'", "''" ) + "'";
            try
            {
               return DBHelper.SQLite.executeScalar( PublicVar._AppPath + @"\database\region.db3" , _sql );
            }
            catch
            {
                return "";
            }
        }
    }
}
