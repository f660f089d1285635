/*
 * Keeps person records in the SQLite table T_JCZ_CJPERSON and stores each record's photo as
 * "<personId>.jpg" in a per-day subfolder of MyConst.PHOTO_DIR. createId makes new IDs from a
 * daily counter kept in the XML file MyConst.GUID_FILE. addNew and modify fill "?" placeholders
 * built by getSql4AddPerson and getSql4UpdatePerson, so their values.Add calls follow the same
 * column order. modify, delete and deleteBatch find the photo folder from the yyMMdd part of the
 * ID. Failures are logged through MyLog and reported as "", false, null or -1 instead of being
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using Models;
using DBHelper;
using Utils;
using App;

namespace BELVIRA.impl
{
    /// <summary>
    /// 人员
    /// </summary>
    public class Person
    {
        #region 生成人员编号
        /// <summary>
        /// 生成人员编号
        /// </summary>
        public static string createId()
        {
            // Stays "" on any failure, so callers get an empty string instead of an exception.
            string nowId = "";
            string nextId = "0";

            string today;

            today = System.DateTime.Now.ToString("yyyyMMdd");
            try
            {
                // The counter in the XML is kept only for the date saved with it; a stored date
                // other than today restarts numbering at "0".
                string fileDate = Xml.getAttribute(MyConst.GUID_FILE, "orderid", "car", "date");
                if (fileDate != today)
                {
                    nextId = "0";
                }
                else
                {
                    // On the same day, counting continues from the last saved id.
                    nextId = Xml.getAttribute(MyConst.GUID_FILE, "orderid", "car", "id");
                }
                //获取下一个编号
                nextId = Text.getNextOrderId(nextId, 4);

                //保存编号
                Xml.setAttribute(MyConst.GUID_FILE, "orderid", "car", "id", nextId);
                Xml.setAttribute(MyConst.GUID_FILE, "orderid", "car", "date", today);

                // Gives "W" + getImeiLast() + yyMMdd + counter. modify and delete read the date as
                // Substring(12, 6), which matches this layout only when getImeiLast() returns 11
                // characters.
                nowId = string.Format("W{0}{1}{2}", Device.getImeiLast(), System.DateTime.Now.ToString("yyMMdd"), nextId);

            }
            catch
            {
                nowId = "";
            }
            return nowId;
        }
        #endregion

        #region 获取记录列表
        /// <summary>
        /// 获取记录列表
        /// </summary>
        public DataTable getList(int pageIndex, int pageSize, bool isUpload, string filter)
        {
            DataTable dt = null;
            // pageIndex is zero-based. For example, pageIndex 2 with pageSize 20 gives "LIMIT
            // 40,20", which returns rows 41 to 60 of the descending ID order.
            int index = pageIndex * pageSize;
            string whereSql = " WHERE F_ISUPLOAD='0'";
            if (isUpload)
            {
                whereSql = " WHERE F_ISUPLOAD='1'";
            }

            // filter is inserted raw between the WHERE clause and ORDER BY. A non-empty filter
            // must therefore continue the condition (for example, start with AND), and it is not
            // escaped.
            string sql = "SELECT F_PERSONID,F_NAME,F_SEX,F_CARDID,F_INPUTTIME,F_UPLOADTIME FROM T_JCZ_CJPERSON" + whereSql + " " + filter + " ORDER BY F_PERSONID DESC LIMIT " + index + "," + pageSize;
            try
            {
                // Returns null on failure, so callers must check for null before reading rows.
                dt = SQLite.executeQuery(MyConst.DB_JCZ, null, sql);
            }
            catch (Exception ex)
            {
                dt = null;
                MyLog.e("Location->getList()" + ex.Message);
            }
            return dt;
        }
        #endregion

        #region 添加人员
        /// <summary>
        /// 添加人员
        /// </summary>
        /// <param name="personInfo">人员信息对象</param>
        /// <returns>true/false</returns>
        public static bool addNew(PersonInfo personInfo)
        {
            if (personInfo == null)
            {
                // A null argument is rejected without touching the database.
                return false;
            }
            bool flag = false;
            List<ParamSQL> list = new List<ParamSQL>();
            try
            {
                ParamSQL psql = new ParamSQL();
                // The insert has 26 placeholders; the 26 Add calls below follow the column order
                // of getSql4AddPerson.
                psql.sql = getSql4AddPerson();
                psql.values.Add("F_PERSONID", personInfo.personId);
                psql.values.Add("F_CARID", personInfo.carId);
                psql.values.Add("F_PERSONTYPE", personInfo.personType);
                psql.values.Add("F_NAME", personInfo.name);
                psql.values.Add("F_BNAME", personInfo.bName);
                psql.values.Add("F_SEX", personInfo.sex);
                psql.values.Add("F_BIRTHDAY", personInfo.birthday);
                psql.values.Add("F_NATION", personInfo.nation);
                psql.values.Add("F_CARDID", personInfo.cardId);
                psql.values.Add("F_HOMEREGION", personInfo.homeRegion);
                psql.values.Add("F_HOMEADDRESS", personInfo.homeAddress);
                psql.values.Add("F_NOWADDRESS", personInfo.nowAddress);
                psql.values.Add("F_LINKTEL", personInfo.tel);
                psql.values.Add("F_FWCS", personInfo.workPlace);
                psql.values.Add("F_TMDIS", personInfo.bodyMemo);
                psql.values.Add("F_CHECKPOINTID", personInfo.checkPointId);
                psql.values.Add("F_ADDPERSONNAME", personInfo.policeName);
                psql.values.Add("F_INPUTPERSON", personInfo.policeId);
                psql.values.Add("F_INPUTTIME", personInfo.addTime);
                psql.values.Add("F_OPEPERSON", personInfo.operateId);
                psql.values.Add("F_OPETIME", personInfo.operateTime);
                psql.values.Add("F_COLLECTION_TYPE", personInfo.terminalType);
                psql.values.Add("F_ZDNUMBER", personInfo.deviceNum);
                psql.values.Add("F_COMPANYID", personInfo.companyId);
                // New rows start as not uploaded, so getList(..., false, ...) lists them until
                // something sets F_ISUPLOAD to '1'.
                psql.values.Add("F_ISUPLOAD", "0");
                psql.values.Add("F_UPLOADTIME", "");

                list.Add(psql);
                SQLite.executeTransaction(MyConst.DB_JCZ, null, list);
                // Success is fixed once the insert commits. Photo handling below can fail
                // (including a null photo, where Trim throws) without changing the return value.
                flag = true;

                try
                {
                if (personInfo.photo.Trim() != "")
                {
                    // The folder is named from today's date (yyyyMMdd), not from the ID. modify
                    // and delete rebuild it as "20" + the ID's yyMMdd, so the two agree when the
                    // ID was created on the day the person is added.
                    string subDir = MyConst.PHOTO_DIR + System.DateTime.Now.ToString("yyyyMMdd") + @"\";
                    if (!Directory.Exists(subDir))
                    {
                        Directory.CreateDirectory(subDir);
                    }
                    if (File.Exists(personInfo.photo))
                    {
                        // File.Move fails if the target exists, so any earlier photo with this ID
                        // is removed first. The source file is moved, not copied.
                        File.Delete(subDir + personInfo.personId + ".jpg");
                        File.Move(personInfo.photo, subDir + personInfo.personId + ".jpg");
                    }
                }
                }
                catch (Exception e)
                {
                    MyLog.e("person->addNew()" + e.Message);
                }

                MyLog.v("添加人员信息成功,人员编号:" + personInfo.personId);
            }
            catch (Exception ex)
            {
                flag = false;
                MyLog.e("person->addNew()" + ex.Message);
            }
            finally
            {
                // The list is always non-null here; clearing it only drops the parameter objects.
                if (list != null)
                {
                    list.Clear();
                    list = null;
                }
            }

            return flag;
        }
        #endregion

        #region 修改人员
        /// <summary>
        /// 修改人员
        /// </summary>
        /// <param name="personInfo">人员信息对象</param>
        /// <returns>true/false</returns>
        public static bool modify(PersonInfo personInfo)
        {
            if (personInfo == null)
            {
                return false;
            }
            bool flag = false;
            StringBuilder sql = new StringBuilder();
            List<ParamSQL> list = new List<ParamSQL>();
            try
            {
                ParamSQL psql = new ParamSQL();
                // Only these 14 columns plus the key are bound. Car, checkpoint, input and upload
                // fields stay as they were inserted.
                psql.sql = getSql4UpdatePerson();
                psql.values.Add("F_PERSONTYPE", personInfo.personType);
                psql.values.Add("F_NAME", personInfo.name);
                psql.values.Add("F_BNAME", personInfo.bName);
                psql.values.Add("F_SEX", personInfo.sex);
                psql.values.Add("F_BIRTHDAY", personInfo.birthday);
                psql.values.Add("F_NATION", personInfo.nation);
                psql.values.Add("F_CARDID", personInfo.cardId);
                psql.values.Add("F_HOMEREGION", personInfo.homeRegion);
                psql.values.Add("F_HOMEADDRESS", personInfo.homeAddress);
                psql.values.Add("F_NOWADDRESS", personInfo.nowAddress);
                psql.values.Add("F_LINKTEL", personInfo.tel);
                psql.values.Add("F_FWCS", personInfo.workPlace);
                psql.values.Add("F_TMDIS", personInfo.bodyMemo);
                psql.values.Add("F_OPETIME", personInfo.operateTime);
                // Added last because the key fills the WHERE placeholder, which comes after the 14
                // SET placeholders.
                psql.values.Add("F_PERSONID", personInfo.personId);


                list.Add(psql);
                SQLite.executeTransaction(MyConst.DB_JCZ, null, list);
                // An UPDATE that matches no row still counts as success here.
                flag = true;
                try
                {
                if (personInfo.photo.Trim() != "")
                {
                    // Characters 12–17 of the ID are the yyMMdd part; prefixing "20" gives the
                    // same yyyyMMdd folder name addNew uses. An ID shorter than 18 characters
                    // throws here, and the inner catch only logs it.
                    string subDir = MyConst.PHOTO_DIR + "20" + personInfo.personId.Substring(12, 6) + @"\";
                    if (!Directory.Exists(subDir))
                    {
                        Directory.CreateDirectory(subDir);
                    }
                    // Skips the move when the photo already sits at its final path; otherwise
                    // Delete would remove the source file before Move.
                    if (personInfo.photo != subDir + personInfo.personId + ".jpg")
                    {
                        if (File.Exists(personInfo.photo))
                        {
                            File.Delete(subDir + personInfo.personId + ".jpg");
                            File.Move(personInfo.photo, subDir + personInfo.personId + ".jpg");
                        }
                    }
                }
                }
                catch (Exception e)
                {
                    MyLog.e("Perosn->modify()" + e.Message);
                }

                MyLog.v("修改人员信息成功,人员编号:" + personInfo.personId);

            }
            catch (Exception ex)
            {
                flag = false;
                MyLog.e("Perosn->modify()" + ex.Message);
            }
            finally
            {
                if (list != null)
                {
                    list.Clear();
                    list = null;
                }
            }
            return flag;
        }
        #endregion

        #region 获取某条记录的对象
        /// <summary>
        /// 获取某条记录的对象
        /// </summary>
        public static PersonInfo getDetails(string id)
        {
            PersonInfo obj = null;
            Dictionary<string, string> dict = null;
            string tableName = "T_JCZ_CJPERSON";
            string sql;
            // The ID is placed inside a quoted literal, so escapeSql doubles any single quote in
            // it.
            sql = "SELECT * FROM " + tableName + " WHERE F_PERSONID='" + escapeSql(id) + "'";
            try
            {
                dict = SQLite.getRecord(MyConst.DB_JCZ, null, sql);
                // A null result means no matching row, and the method returns null.
                if (dict != null)
                {
                    // Only the editable fields are filled from the row; personId, photo and the
                    // audit fields are left at their defaults. A missing column throws and also
                    // yields null.
                    obj = new PersonInfo();

                    obj.carId = dict["F_CARID"];
                    obj.personType = dict["F_PERSONTYPE"];
                    obj.name = dict["F_NAME"];
                    obj.bName = dict["F_BNAME"];
                    obj.cardId = dict["F_CARDID"];
                    obj.sex = dict["F_SEX"];
                    obj.birthday = dict["F_BIRTHDAY"];
                    obj.nation = dict["F_NATION"];
                    obj.homeRegion = dict["F_HOMEREGION"];
                    obj.homeAddress = dict["F_HOMEADDRESS"];
                    obj.nowAddress = dict["F_NOWADDRESS"];
                    obj.tel = dict["F_LINKTEL"];
                    obj.workPlace = dict["F_FWCS"];
                    obj.bodyMemo = dict["F_TMDIS"];
                }
            }
            catch (Exception ex)
            {
                obj = null;
                MyLog.e("Person->getDetails()" + ex.Message);
            }
            finally
            {
                if (dict != null)
                {
                    dict.Clear();
                    dict = null;
                }
            }
            return obj;
        }
        #endregion

        #region 删除一条记录
        /// <summary>
        /// 删除一条记录
        /// </summary>
        public static bool delete(string id)
        {
            bool flag = false;
            List<string> sqlList = new List<string>(2);

            // Zero affected rows is not treated as an error, so deleting an unknown ID still
            // returns true.
            sqlList.Add("DELETE FROM T_JCZ_CJPERSON WHERE F_PERSONID='" + escapeSql(id) + "'");

            try
            {
                SQLite.executeTransaction(MyConst.DB_JCZ, null, sqlList);
                // The row is already gone here; a failure while removing the photo is only logged
                // and the result stays true.
                flag = true;
                try
                {
                //删除照片文件
                string filePath = MyConst.PHOTO_DIR + "20" + id.Substring(12, 6) + @"\" + id + ".jpg";
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                }
                catch (Exception e)
                {
                    MyLog.e("Person->delete()" + e.Message);
                }

                MyLog.v("删除人员信息成功,人员编号:" + id);

            }
            catch (Exception ex)
            {
                flag = false;
                MyLog.e("Person->delete()" + ex.Message);
            }
            finally
            {
                sqlList.Clear();
                sqlList = null;
            }
            return flag;
        }
        #endregion

        #region 批量删除
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <returns>删除记录数,0表示没有可删除的记录</returns>
        public static int deleteBatch(string carId, string startDate, string endDate)
        {
            int result = -1;
            DataTable dt = null;
            List<string> sqlList = new List<string>();

            // BETWEEN compares the stored strings, so startDate and endDate must use the same text
            // format as F_INPUTTIME for the range to work.
            string sql = "SELECT F_PERSONID FROM T_JCZ_CJPERSON WHERE F_CARID='" + escapeSql(carId) + "' AND F_INPUTTIME BETWEEN '" + escapeSql(startDate) + "' AND '" + escapeSql(endDate) + "'";
            try
            {
                // IDs are read before deleting, because once the rows are removed their photo
                // paths can no longer be found.
                dt = SQLite.executeQuery(MyConst.DB_JCZ, null, sql);
                if (dt != null)
                {
                    string id = "";
                    string filePath = "";
                    int count = dt.Rows.Count;
                    // One DELETE with the same conditions as the SELECT removes all matched rows.
                    // Rows added between the two statements could be deleted without their photos.
                    sqlList.Add("DELETE FROM T_JCZ_CJPERSON WHERE F_CARID='" + escapeSql(carId) + "' AND F_INPUTTIME BETWEEN '" + escapeSql(startDate) + "' AND '" + escapeSql(endDate) + "'");
                    SQLite.executeTransaction(MyConst.DB_JCZ, null, sqlList);
                    for (int i = 0; i < count; i++)
                    {
                        id = dt.Rows[i]["F_PERSONID"].ToString().Trim();
                        // Same date-based folder rule as delete. An ID shorter than 18 characters
                        // throws here, and the outer catch then returns -1 even though the rows
                        // are already deleted.
                        filePath = MyConst.PHOTO_DIR + "20" + id.Substring(12, 6) + @"\" + id + ".jpg";
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }
                    }

                    // The count comes from the earlier SELECT, not from the DELETE itself. An
                    // empty result table yields 0 through this branch.
                    result = count;
                    MyLog.v("批量删除人员信息成功,共删除" + count + "条");
                }
                else
                {
                    result = 0;
                    MyLog.v("批量删除人员信息成功,共删除0条");
                }
            }
            catch (Exception ex)
            {
                // -1 means failure, as distinct from 0, which means nothing matched.
                result = -1;
                MyLog.e("Person->deleteBatch()" + ex.Message);
            }
            finally
            {
                sqlList.Clear();
                sqlList = null;
                if (dt != null)
                {
                    dt.Clear();
                    dt.Dispose();
                    dt = null;
                }
            }
            return result;
        }

        #endregion

        #region 获取N条记录
        /// <summary>
        /// 获取N条记录
        /// </summary>
        public static List<String> getPersonIdList(int maxRownum)
        {
            List<String> list = null;
            DataTable dt = null;
            // The oldest entries by F_INPUTTIME come first.
            string sql = "SELECT F_PERSONID FROM T_JCZ_CJPERSON ORDER BY F_INPUTTIME ASC LIMIT " + maxRownum;
            try
            {
                dt = SQLite.executeQuery(MyConst.DB_JCZ, null, sql);
                // With no rows the method returns null, not an empty list, so callers must check
                // for null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // A negative maxRownum makes this constructor throw, so the catch returns
                    // null. maxRownum 0 gives "LIMIT 0", no rows, and so also null.
                    list = new List<String>(maxRownum);
                    int count = dt.Rows.Count;
                    for (int i = 0; i < count; i++)
                    {
                        list.Add(dt.Rows[i]["F_PERSONID"].ToString().Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                list = null;
                MyLog.e("Person->getPersonIdList()" + ex.Message);
            }
            finally
            {
                if (dt != null)
                {
                    dt.Clear();
                    dt.Dispose();
                    dt = null;
                }
            }
            return list;
        }
        #endregion

        #region 内部方法
        #region 获取添加人员SQL

        private static string getSql4AddPerson()
        {
            string sql = "";

            StringBuilder sb = new StringBuilder("INSERT INTO T_JCZ_CJPERSON(");
            sb.Append("F_PERSONID,");
            sb.Append("F_CARID,");
            sb.Append("F_PERSONTYPE,");
            sb.Append("F_NAME,");
            sb.Append("F_BNAME,");
            sb.Append("F_SEX,");
            sb.Append("F_BIRTHDAY,");
            sb.Append("F_NATION,");
            sb.Append("F_CARDID,");
            sb.Append("F_HOMEREGION,");
            sb.Append("F_HOMEADDRESS,");
            sb.Append("F_NOWADDRESS,");
            sb.Append("F_LINKTEL,");
            sb.Append("F_FWCS,");
            sb.Append("F_TMDIS,");
            sb.Append("F_CHECKPOINTID,");
            sb.Append("F_ADDPERSONNAME,");
            sb.Append("F_INPUTPERSON,");
            sb.Append("F_INPUTTIME,");
            sb.Append("F_OPEPERSON,");
            sb.Append("F_OPETIME,");
            sb.Append("F_COLLECTION_TYPE,");
            sb.Append("F_ZDNUMBER,");
            sb.Append("F_COMPANYID,");
            sb.Append("F_ISUPLOAD,");
            sb.Append("F_UPLOADTIME");

            sb.Append(") VALUES(");
            // 26 must equal the number of columns listed above and the number of values addNew
            // adds. Adding a column means changing all three together.
            for (int i = 0; i < 26; i++)
            {
                sb.Append("?,");
            }
            // TrimEnd removes the comma after the last "?", for example "VALUES(?,?,?," becomes
            // "VALUES(?,?,?" before ")" is appended.
            sql = sb.ToString().TrimEnd(',') + ")";

            sb = null;
            return sql;
        }
        #endregion

        #region 获取修改人员SQL

        private static string getSql4UpdatePerson()
        {
            string sql = "";

            StringBuilder sb = new StringBuilder("UPDATE T_JCZ_CJPERSON SET ");
            sb.Append("F_PERSONTYPE=?,");
            sb.Append("F_NAME=?,");
            sb.Append("F_BNAME=?,");
            sb.Append("F_SEX=?,");
            sb.Append("F_BIRTHDAY=?,");
            sb.Append("F_NATION=?,");
            sb.Append("F_CARDID=?,");
            sb.Append("F_HOMEREGION=?,");
            sb.Append("F_HOMEADDRESS=?,");
            sb.Append("F_NOWADDRESS=?,");
            sb.Append("F_LINKTEL=?,");
            sb.Append("F_FWCS=?,");
            sb.Append("F_TMDIS=?,");
            sb.Append("F_OPETIME=?");

            // The statement ends up with 15 placeholders: 14 SET values, then the key. modify adds
            // its values in exactly that order.
            sb.Append(" WHERE F_PERSONID=?");

            sql = sb.ToString();
            sb = null;
            return sql;
        }
        #endregion

        #region 转义SQL字符串

        /// <summary>
        /// Makes a value safe to put inside a single-quoted SQL literal by doubling quotes, for
        /// example ab'c becomes ab''c.
        /// </summary>
        private static string escapeSql(string value)
        {
            if (value == null)
            {
                // null is returned unchanged. When it is concatenated into SQL it becomes an empty
                // string, so the query compares against ''.
                return value;
            }
            return value.Replace("'", "''");
        }
        #endregion
        #endregion

    }
}
