/*
 * Reads a trip's routes from Config.db3, and writes, counts and looks up passengers in
 * Passenger.db3; both files sit under the application path. To register a passenger, it takes a
 * new id from the daily counter in config\PersonKey.xml and inserts the row. Only after that does
 * it save the id back as the counter and move the captured photo into a per-day folder. Counts and
 * lookups match on order id plus the departure date and time, with dashes and colons removed.
 * Every value put into SQL text passes through EscapeSql first.
 */
using System;
using System.Data;

namespace VALTATRA.BLL
{
    public class OperPerson //操作乘客信息表
    {
        /// <summary>
        /// 获取班次中 路线信息
        /// </summary>
        public static DataTable getRouteList(string aOrderId)
        {
            DataTable dt = null;
            //F_RouteId路线唯一标识
            //F_RouteName路线名称
            //F_RunTimeLen路线运行时长
            string strSQL = "select F_RouteId,F_RouteName,F_RunTimeLen From T_RouteInfo Where F_OrderId='" + EscapeSql(aOrderId) + "' Order By F_RouteNum Asc";
            try
            {
                dt = DBHelper.SQLite.executeQuery(Public.PublicVar._AppPath + "\\database\\Config.db3", strSQL);
            }
            catch (Exception ex)
            {
                // Only the message is kept, so callers always see a plain Exception whatever the
                // driver raised.
                throw new Exception(ex.Message);
            }
            return dt;
        }
        /// <summary>
        /// 添加乘客实体信息
        /// </summary>
        /// <param name="aPerson">乘客实体类</param>
        /// <param name="CarmeaPhoto">摄像头拍摄的照片地址</param>
        public static bool AddPersonInfo(Model.PersonInfo aPerson, string CarmeaPhoto)
        {
            bool blAdd = false;
            string strSQL = "";
            try
            {
                // A null person returns false without touching the database or any file.
                if (aPerson != null)
                {
                    string strPath;
                    DateTime dt = System.DateTime.Now;
                    // Folder name for today's photos as yyyyMMdd. The new id and F_PHOTOPATH below
                    // use the same value, so the file lands in photo\person\<yyyyMMdd>\<id>.jpg.
                    strPath = dt.ToString("yyyyMMdd");

                    //获取新乘客ID
                    aPerson.F_ID = CreatePersonNewId(strPath);
                    //新增时不能为NULL
                    aPerson.F_PHOTOPATH = "\\" + strPath + "\\" + aPerson.F_ID.Trim() + ".jpg";
                    //获取新增SQL语句
                    strSQL = GetAddPersonSQL(aPerson);
                    if (strSQL != "" && aPerson.F_ID != "")
                    {
                        if (DBHelper.SQLite.executeNonQuery(Public.PublicVar._AppPath + "\\database\\Passenger.db3", strSQL) > 0)
                        {
                            // The counter file is advanced only after the row is written, so a
                            // failed insert leaves the same id for the next registration.
                            SetPersonKey(aPerson.F_ID);
                            // The folder is created on the first registration of each day.
                            if (!System.IO.Directory.Exists(Public.PublicVar._AppPath + "\\photo\\person\\" + strPath + "\\"))
                            {
                                System.IO.Directory.CreateDirectory(Public.PublicVar._AppPath + "\\photo\\person\\" + strPath + "\\");
                            }
                            // A null path means the ID-card image at \zp.jpg in the device root.
                            // It is moved by copy then delete, overwriting any file with the same
                            // id name.
                            if (CarmeaPhoto == null)
                            {

                                System.IO.File.Copy("\\zp.jpg", Public.PublicVar._AppPath + "\\photo\\person\\" + aPerson.F_PHOTOPATH, true);
                                System.IO.File.Delete("\\zp.jpg");
                                blAdd = true;
                            }
                            else
                            {
                                // An empty path registers the passenger without copying any photo,
                                // yet still reports success.
                                if (CarmeaPhoto != "")
                                {
                                    System.IO.File.Copy(CarmeaPhoto, Public.PublicVar._AppPath + "\\photo\\person\\" + aPerson.F_PHOTOPATH, true);
                                    System.IO.File.Delete(CarmeaPhoto);
                                }
                                blAdd = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return blAdd;
        }
        /// <summary>
        /// 获取班次中 乘客数量
        /// </summary>
        public static int GetPersonNum(string aOrderId, string aStartDate, string aStartTime, bool IsOld)
        {
            int intAdd = 0;
            // Dates and times are matched without separators, so '-' and ':' are stripped, e.g.
            // time 08:30 is matched as 0830. The date is trimmed but the time is not.
            string strSQL = "";
            string strResult = "";
            // IsOld picks the table: T_Person for regular passengers, T_OldPerson otherwise. Both
            // tables are queried with the same key columns.
            if (!IsOld)
            {
                //这个是记录乘客数量---不是老人数
                strSQL = "SELECT count(0) from T_Person where F_ORDER_ID='" + EscapeSql(aOrderId.Trim()) + "' and F_ORDER_DATE='" + EscapeSql(aStartDate.Trim().Replace("-", "")) + "' and F_ORDER_TIME='" + EscapeSql(aStartTime.Replace(":", "")) + "'";
            }
            else
            {
                //这个是记录老人数量
                strSQL = "SELECT count(0) from T_OldPerson where F_ORDER_ID='" + EscapeSql(aOrderId.Trim()) + "' and F_ORDER_DATE='" + EscapeSql(aStartDate.Trim().Replace("-", "")) + "' and F_ORDER_TIME='" + EscapeSql(aStartTime.Replace(":", "")) + "'";
            }
            try
            {
                strResult = DBHelper.SQLite.executeScalar(Public.PublicVar._AppPath + "\\database\\Passenger.db3", strSQL);
                if (strResult != null && strResult.Trim() != "")
                {
                    // int.Parse throws on a non-numeric result, and the catch below turns that
                    // into 0.
                    intAdd = int.Parse(strResult);
                }
            }
            catch
            {
                // Any query or parse failure reports zero passengers instead of raising.
                intAdd = 0;
            }
            return intAdd;
        }
        /// <summary>
        /// 判断乘客是否已经注册
        /// </summary>
        public static bool IsPersonReg(string aOrderId, string aStartDate, string aStartTime, string aIdCard)
        {
            // Returns true as soon as either table holds a row for this departure and card number.
            // The card id is compared exactly, without trimming.
            bool blResult = false;
            string strSQL;
            string strTmp;
            //先判断身份证在乘客的成人表中是否存在
            strSQL = "SELECT F_Id from T_Person where F_ORDER_ID='" + EscapeSql(aOrderId.Trim()) + "' and F_ORDER_DATE='" + EscapeSql(aStartDate.Trim().Replace("-", "")) + "' and F_ORDER_TIME='" + EscapeSql(aStartTime.Replace(":", "")) + "' and F_CARDID ='" + EscapeSql(aIdCard) + "'";
            strTmp = null;
            try
            {
                strTmp = DBHelper.SQLite.executeScalar(Public.PublicVar._AppPath + "\\database\\Passenger.db3", strSQL);
                if (strTmp != null && strTmp.Trim() != "")
                {
                    blResult = true;
                }
                else
                {
                    //再判断身份证在乘客的老人残疾人表中是否存在
                    strSQL = "SELECT F_Id from T_OldPerson where F_ORDER_ID='" + EscapeSql(aOrderId.Trim()) + "' and F_ORDER_DATE='" + EscapeSql(aStartDate.Trim().Replace("-", "")) + "' and F_ORDER_TIME='" + EscapeSql(aStartTime.Replace(":", "")) + "' and F_CARDID ='" + EscapeSql(aIdCard) + "'";
                    // Reached only when no regular-passenger row matched.
                    strTmp = DBHelper.SQLite.executeScalar(Public.PublicVar._AppPath + "\\database\\Passenger.db3", strSQL);
                    if (strTmp != null && strTmp.Trim() != "")
                    {
                        blResult = true;
                    }
                }
            }
            catch { }
            // Database errors are swallowed, so a failed lookup reads as not registered.
            return blResult;
        }


        //建立一个乘客ID yyyyMMdd000001
        private static string CreatePersonNewId(string strToday)
        {
            string strResult = "";

            try
            {
                //乘客ID生成是根据文件 \PersonKey.xml 里记录的ID生成
                //表示乘客ID今天录入最后的一个ID
                string strPath = (Public.PublicVar._AppPath + "\\config\\PersonKey.xml");
                // Reads attribute id of node person under personid. An empty value means no id has
                // been saved yet, so numbering starts at 000001.
                string strId = Utils.Xml.getAttribute(strPath, "personid", "person", "id");
                string idDate = "";

                if (strId == "")
                {
                    strResult = Public.PublicVar._CompanyNum + strToday + "000001";
                }
                else
                {
                    // Ids are laid out as the company number, then the date as yyyyMMdd, then a
                    // six-digit sequence; both are read from the end. A stored id shorter than 14
                    // characters makes Substring throw, and the method returns an empty id.
                    idDate = strId.Substring(strId.Length - 14, 8);
                    if (strToday == idDate) //今天有记录
                    {
                        // On the same day, the stored six-digit sequence goes to
                        // Utils.Text.getNextOrderId with width 6, and the result is appended after
                        // today's date. A new day restarts at 000001.
                        strId = Utils.Text.getNextOrderId(strId.Substring(strId.Length - 6, 6), 6);
                        strResult = Public.PublicVar._CompanyNum + strToday + strId;
                    }
                    else //今天没有记录
                    {
                        strResult = Public.PublicVar._CompanyNum + strToday + "000001";
                    }
                }

            }
            catch
            {
                // Any failure, including one reading the XML file, gives an empty id.
                strResult = "";
            }
            return strResult;
        }

        /// <summary>
        /// Overwrites the stored id with the one just inserted. Errors are ignored, and the
        /// previous value then stays in the file.
        /// </summary>
        private static void SetPersonKey(string PersonId)//修改文件值
        {
            try
            {
                string strPath = (Public.PublicVar._AppPath + "\\config\\PersonKey.xml");
                Utils.Xml.setAttribute(strPath, "personid", "person", "id", PersonId);
            }
            catch { }
        }

        //转义SQL字符串中的单引号
        private static string EscapeSql(object aValue)
        {
            // null becomes an empty string, so absent fields are inserted as ''.
            if (aValue == null)
            {
                return "";
            }
            // Doubling quotes keeps a value inside its SQL literal, e.g. it's becomes it''s.
            return aValue.ToString().Replace("'", "''");
        }

        //新增乘客数据SQL语句
        private static string GetAddPersonSQL(Model.PersonInfo aPerson)
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
            sbSql.Append("INSERT INTO T_Person(F_Id,F_ORDER_ID,F_CompanyNum,F_CarNum,F_NAME,F_NAMEPY,F_SEX,");
            sbSql.Append("F_NATION,F_BIRTHDAY,F_CARDID,F_REGION,F_REGION_ADDRESS,F_IDCARD_SDATE,F_IDCARD_EDATE,");
            sbSql.Append("F_IDCARD_ISSUEORG,F_START_STATION,F_DEST_STATION,F_ORDER_DATE,F_ORDER_TIME,");
            sbSql.Append("F_CAR_SUITE_NAME,F_CAR_SUITE_TEL,F_TIMESPAN_DEST,F_REGTIME,F_PHOTOPATH,F_IsUpload,F_UploadTime");
            // Every value, upload fields included, is written as a quoted string in the same order
            // as the column list. A new column has to be added at the same position in both
            // places.
            sbSql.Append(")VALUES('");
            sbSql.Append(EscapeSql(aPerson.F_ID) + "','");
            sbSql.Append(EscapeSql(aPerson.F_ORDER_ID) + "','");
            sbSql.Append(EscapeSql(aPerson.F_COMPANYNUM) + "','");
            sbSql.Append(EscapeSql(aPerson.F_CARNUM) + "','");
            sbSql.Append(EscapeSql(aPerson.F_NAME) + "','");
            sbSql.Append(EscapeSql(aPerson.F_NAMEPY) + "','");
            sbSql.Append(EscapeSql(aPerson.F_SEX) + "','");
            sbSql.Append(EscapeSql(aPerson.F_NATION) + "','");
            sbSql.Append(EscapeSql(aPerson.F_BIRTHDAY) + "','");
            sbSql.Append(EscapeSql(aPerson.F_CARDID) + "','");
            sbSql.Append(EscapeSql(aPerson.F_REGION) + "','");
            sbSql.Append(EscapeSql(aPerson.F_REGION_ADDRESS) + "','");
            sbSql.Append(EscapeSql(aPerson.F_IDCARD_SDATE) + "','");
            sbSql.Append(EscapeSql(aPerson.F_IDCARD_EDATE) + "','");
            sbSql.Append(EscapeSql(aPerson.F_IDCARD_ISSUEORG) + "','");
            sbSql.Append(EscapeSql(aPerson.F_START_STATION) + "','");
            sbSql.Append(EscapeSql(aPerson.F_DEST_STATION) + "','");
            sbSql.Append(EscapeSql(aPerson.F_ORDER_DATE) + "','");
            sbSql.Append(EscapeSql(aPerson.F_ORDER_TIME) + "','");
            sbSql.Append(EscapeSql(aPerson.F_CAR_SUITE_NAME) + "','");
            sbSql.Append(EscapeSql(aPerson.F_CAR_SUITE_TEL) + "','");
            sbSql.Append(EscapeSql(aPerson.F_TIMESPAN_DEST) + "','");
            sbSql.Append(EscapeSql(aPerson.F_REGTIME) + "','");
            sbSql.Append(EscapeSql(aPerson.F_PHOTOPATH) + "','");
            //新增上传标记
            sbSql.Append(EscapeSql(aPerson.F_ISUPLOAD) + "','");
            sbSql.Append(EscapeSql(aPerson.F_UPLOADTIME) + "')");
            string strSQL = sbSql.ToString();
            sbSql = null;
            return strSQL;
        }
    }
}
