/*
 * Manages vehicle records in the SQLite table T_JCZ_CJCAR, together with their photo files on disk
 * and, when deleting, the linked person and article rows and photos. createId builds the next
 * vehicle id from a per-day counter kept in an XML file. addNew and modify write a row inside a
 * transaction and then move up to four photos into a dated folder. getList pages through rows by
 * upload state, and getDetails loads one row into a CarInfo. delete and deleteBatch read the
 * linked ids first, remove the rows in one transaction, and only then remove photo files found
 * from date digits inside each id.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using Models;
using App;
using Utils;
using DBHelper;
namespace BELVIRA.impl
{
    /// <summary>
    /// All members are static except getList, which must be called on an instance. The photo paths
    /// built here assume the id layout produced by createId, with a yyMMdd date at character index
    /// 12.
    /// </summary>
    class Car
    {
        /// <summary>
        /// 获取车辆唯一编号
        /// </summary>
        /// <returns></returns>
        public static String createId()
        {
            // newId stays empty unless every XML read and write succeeds, so callers get either a
            // complete id or an empty string.
            string newId = "";
            string lastId = "0";
            string id = "";
            System.DateTime date1 = System.DateTime.Now;
            string today = date1.ToString("yyyyMMdd");
      
            try
            {
                // The stored date is in yyyyMMdd form, like today. If it differs, including on the
                // first call of a new day, the counter restarts from "0" and the stored id is
                // ignored.
                string date = Xml.getAttribute(MyConst.GUID_FILE, "orderid", "car", "date");
                if (date != today)
                {
                    lastId = "0";
                }
                else
                {
                    lastId = Xml.getAttribute(MyConst.GUID_FILE, "orderid", "car", "id");
                }
                // The stored counter is advanced through Text.getNextOrderId with a width argument
                // of 4. The new value and today's date are written back before the id is built, so
                // the next call continues from this value.
                lastId = Text.getNextOrderId(lastId, 4);
                Xml.setAttribute(MyConst.GUID_FILE, "orderid", "car", "id", lastId);
                Xml.setAttribute(MyConst.GUID_FILE, "orderid", "car", "date", today);

                // The layout is "W", then Device.getImeiLast(), then a yyMMdd date, then the
                // counter. modify, delete and deleteBatch take Substring(12, 6) of an id as that
                // yyMMdd part and prefix "20" to get the photo folder name.
                newId = String.Format("W{0}{1}{2}", Device.getImeiLast(), System.DateTime.Now.ToString("yyMMdd"), lastId);

             
           
            }
            catch
            {
                // Any exception from the XML helpers or the device call lands here. The caller
                // receives "" and must treat that as failure rather than as an id.
                newId = "";
            }
            return newId;
            
        }
        

        /// <summary>
        /// 获取可操作列表
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页显示记录数</param>
        /// <param name="isUpload">是否已上传</param>
        /// <param name="filter">附加过滤条件,也可直接传WHERE...</param>
        /// <returns>返回组织结果列表,出错返回null</returns>
        public System.Data.DataTable getList(int pageIndex, int pageSize, bool isUpload, string filter)
        {
            DataTable data = null;
            // pageIndex is zero-based and becomes the row offset of the SQLite LIMIT offset,count
            // clause. For example, pageIndex 2 and pageSize 20 give rowsCount 40, so LIMIT 40,20
            // returns rows 41 to 60.
            int rowsCount = pageIndex * pageSize;
          
            // Rows are split by the text flag F_ISUPLOAD: '0' for not yet uploaded, which is what
            // addNew writes, and '1' for uploaded.
            string strWhere = " WHERE F_ISUPLOAD='0'";
            if (isUpload)
            {
                strWhere = " WHERE F_ISUPLOAD='1'";
            }
            // filter is inserted verbatim between the upload condition and ORDER BY. Its text
            // therefore joins the WHERE clause exactly as given. Results are ordered newest id
            // first because F_CARID is sorted descending.
            string querySql = "SELECT F_CARID,F_COLOR,F_CARCODE,F_CARKIND,F_BRAND,F_ADDPERSONNAME,F_INPUTPERSON,F_INPUTTIME,F_UPLOADTIME FROM T_JCZ_CJCAR"
                + strWhere + " " + filter + " ORDER BY F_CARID DESC LIMIT " + rowsCount + "," + pageSize;
            try
            {
                data = SQLite.executeQuery(MyConst.DB_JCZ, null, querySql);
            }
            catch (Exception e)
            {
                // Returning null on error, rather than an empty table, lets callers tell a failed
                // query apart from a page with no rows.
                data = null;
                MyLog.e("Location->getList()" + e.Message);
            }
            return data;
        }

        /// <summary>
        /// 添加车辆
        /// </summary>
        /// <param name="carInfo">车辆信息对象</param>
        /// <returns>成功true,失败false</returns>
        public static bool addNew(CarInfo carInfo)
        {
            // A null argument returns false before any database or file work.
            if (carInfo == null) return false;
            bool result = false;
            List<ParamSQL> sqlList = new List<ParamSQL>();
            try
            {
                // The values are added in the same order and count as the 22 columns and unnamed
                // "?" placeholders in getSql4AddCar. Adding or moving a column means changing both
                // places in step.
                ParamSQL carData = new ParamSQL();
                carData.sql = getSql4AddCar();
                carData.values.Add("F_CARID", carInfo.carId);
                carData.values.Add("F_HPZL", carInfo.plateType);
                carData.values.Add("F_CARKIND", carInfo.carType);
                carData.values.Add("F_BRAND", carInfo.brand);
                carData.values.Add("F_COLOR", carInfo.color);
                carData.values.Add("F_CARCODE", carInfo.carNumber);
                carData.values.Add("F_ENGINECODE", carInfo.engineId);
                carData.values.Add("F_FRAMECODE", carInfo.vin);
                carData.values.Add("F_SYXZ", carInfo.useNature);
                carData.values.Add("F_HOSTNAME", carInfo.owner);
                carData.values.Add("F_CARPROPERTY", carInfo.property);
                carData.values.Add("F_CHECKPOINTID", carInfo.checkPointId);
                carData.values.Add("F_ADDPERSONNAME", carInfo.policeName);
                carData.values.Add("F_INPUTPERSON", carInfo.policeId);
                carData.values.Add("F_INPUTTIME", carInfo.addTime);
                carData.values.Add("F_OPEPERSON", carInfo.operateId);
                carData.values.Add("F_OPETIME", carInfo.operateTime);
                carData.values.Add("F_COLLECTION_TYPE", carInfo.terminalType);
                carData.values.Add("F_ZDNUMBER", carInfo.deviceNum);
                carData.values.Add("F_COMPANYID", carInfo.companyId);
                // Every new row starts as not uploaded with an empty upload time, so it appears in
                // getList(isUpload: false).
                carData.values.Add("F_ISUPLOAD", "0");
                carData.values.Add("F_UPLOADTIME", "");
                sqlList.Add(carData);
                // If the transaction throws, control jumps to the outer catch. result stays false
                // and no photo is moved.
                SQLite.executeTransaction(MyConst.DB_JCZ, null, sqlList);
                // result is set to true once the row is committed. The photo moves below run in
                // their own try, so a file error is only logged and does not turn a saved record
                // into a failure.
                result = true;
                try
                {
              
                // The block runs if at least one of the four paths is non-blank. A null path
                // throws here, inside the inner try, so it is logged and result stays true.
                if (carInfo.photo1.Trim() != "" || carInfo.photo2.Trim() != "" || carInfo.photo3.Trim() != "" || carInfo.photo4.Trim() != "")
                {
              
                    // Photos are filed under the current date as yyyyMMdd plus a backslash, for
                    // example PHOTO_DIR + "20yyMMdd\\". The folder is created on first use.
                    string picDir = MyConst.PHOTO_DIR + System.DateTime.Now.ToString("yyyyMMdd") + "\\";

                    if (!System.IO.Directory.Exists(picDir))
                    {
                        System.IO.Directory.CreateDirectory(picDir);
                    }

                    // Each photo N goes to picDir + carId + "zN.jpg". A path that already equals
                    // its target is left alone, and a source that does not exist, such as a blank
                    // entry, is skipped.
                    if (carInfo.photo1 != (picDir + carInfo.carId.ToString() + "z1.jpg"))
                    {
                        if (System.IO.File.Exists(carInfo.photo1))
                        {
                            // File.Move does not overwrite, so any old file at the target is
                            // deleted first. File.Delete does nothing when the target is absent.
                            System.IO.File.Delete(picDir + carInfo.carId.ToString() + "z1.jpg");
                            System.IO.File.Move(carInfo.photo1, picDir +carInfo.carId.ToString() + "z1.jpg");
                        }
                    }
                    if (carInfo.photo2 != (picDir + carInfo.carId.ToString() + "z2.jpg"))
                    {
                        if (System.IO.File.Exists(carInfo.photo2))
                        {
                            System.IO.File.Delete(picDir + carInfo.carId.ToString() + "z2.jpg");
                            System.IO.File.Move(carInfo.photo2, picDir +carInfo.carId.ToString() + "z2.jpg");
                        }
                    }
                    if (carInfo.photo3 != (picDir + carInfo.carId.ToString() + "z3.jpg"))
                    {
                        if (System.IO.File.Exists(carInfo.photo3))
                        {
                            System.IO.File.Delete(picDir + carInfo.carId.ToString() + "z3.jpg");
                            System.IO.File.Move(carInfo.photo3, picDir +carInfo.carId.ToString() + "z3.jpg");
                        }
                    }
                    if (carInfo.photo4 != (picDir + carInfo.carId.ToString() + "z4.jpg"))
                    {
                        if (System.IO.File.Exists(carInfo.photo4))
                        {
                            System.IO.File.Delete(picDir + carInfo.carId.ToString() + "z4.jpg");
                            System.IO.File.Move(carInfo.photo4, picDir + carInfo.carId.ToString() + "z4.jpg");
                        }
                    }   
                }
                }
                catch (Exception ex)
                {
                    MyLog.e("car->addNew()" + ex.Message);
                }
                MyLog.v("添加车辆信息成功,车辆编号:" + carInfo.carId);
            }
            catch (Exception e)
            {
                result = false;
                MyLog.e("car->addNew()" + e.Message);
            }
            finally
            {
                // sqlList is always non-null here because it is created before the try. The block
                // only clears it.
                if (sqlList != null)
                {
                    sqlList.Clear();
                    sqlList = null;
                }
            }
            return result;
        }

        /// <summary>
        /// 修改车辆
        /// </summary>
        /// <param name="carInfo">车辆信息对象</param>
        /// <returns>成功true,失败false</returns>
        public static bool modify(CarInfo carInfo)
        {
            // Mirrors addNew, but updates the existing row and files photos under the id's own
            // date.
            if (carInfo == null) return false;
            bool result = false;
            StringBuilder sb = new StringBuilder();
            //添加插入信息
            List<ParamSQL> sqlList = new List<ParamSQL>();

            try
            {
                // The order must match getSql4Updatecar: the eleven SET columns first, then
                // F_CARID last for the WHERE placeholder. Check point, input person, input time
                // and upload state are not part of the update, so they keep their stored values.
                ParamSQL carData = new ParamSQL();
                carData.sql = getSql4Updatecar();
                carData.values.Add("F_HPZL", carInfo.plateType);
                carData.values.Add("F_CARKIND", carInfo.carType);
                carData.values.Add("F_BRAND", carInfo.brand);
                carData.values.Add("F_COLOR", carInfo.color);
                carData.values.Add("F_CARCODE", carInfo.carNumber);
                carData.values.Add("F_ENGINECODE", carInfo.engineId);
                carData.values.Add("F_FRAMECODE", carInfo.vin);
                carData.values.Add("F_SYXZ", carInfo.useNature);
                carData.values.Add("F_HOSTNAME", carInfo.owner);
                carData.values.Add("F_CARPROPERTY", carInfo.property);
                carData.values.Add("F_OPETIME", carInfo.operateTime);
                carData.values.Add("F_CARID", carInfo.carId);
                sqlList.Add(carData);

                SQLite.executeTransaction(MyConst.DB_JCZ, null, sqlList);
                result = true;
                try
                {
                if (carInfo.photo1.Trim() != "" || carInfo.photo2.Trim() != "" || carInfo.photo3.Trim() != "" || carInfo.photo4.Trim() != "")
                {
                    // The folder comes from the id, not today's date. Characters 12 to 17 hold
                    // yyMMdd, and "20" is prefixed to form "20yyMMdd". An id shorter than 18
                    // characters throws here inside the inner try, which is logged while result
                    // stays true.
                    string picDir = MyConst.PHOTO_DIR + "20" + carInfo.carId.ToString().Substring(12, 6) + "\\";


                    if (!System.IO.Directory.Exists(picDir))
                    {
                        System.IO.Directory.CreateDirectory(picDir);
                    }

                    // Same move rule as addNew. A photo already at its target is untouched, and a
                    // new source replaces the target file.
                    if (carInfo.photo1 != (picDir + carInfo.carId.ToString() + "z1.jpg"))
                    {
                        if (System.IO.File.Exists(carInfo.photo1))
                        {
                            System.IO.File.Delete(picDir + carInfo.carId.ToString() + "z1.jpg");
                            System.IO.File.Move(carInfo.photo1, picDir + carInfo.carId.ToString() + "z1.jpg");
                        }
                    }
                    if (carInfo.photo2 != (picDir + carInfo.carId.ToString() + "z2.jpg"))
                    {
                        if (System.IO.File.Exists(carInfo.photo2))
                        {
                            System.IO.File.Delete(picDir + carInfo.carId.ToString() + "z2.jpg");
                            System.IO.File.Move(carInfo.photo2, picDir + carInfo.carId.ToString() + "z2.jpg");
                        }
                    }
                    if (carInfo.photo3 != (picDir + carInfo.carId.ToString() + "z3.jpg"))
                    {
                        if (System.IO.File.Exists(carInfo.photo3))
                        {
                            System.IO.File.Delete(picDir + carInfo.carId.ToString() + "z3.jpg");
                            System.IO.File.Move(carInfo.photo3, picDir + carInfo.carId.ToString() + "z3.jpg");
                        }
                    }
                    if (carInfo.photo4 != (picDir + carInfo.carId.ToString() + "z4.jpg"))
                    {
                        if (System.IO.File.Exists(carInfo.photo4))
                        {
                            System.IO.File.Delete(picDir + carInfo.carId.ToString() + "z4.jpg");
                            System.IO.File.Move(carInfo.photo4, picDir + carInfo.carId.ToString() + "z4.jpg");
                        }
                    }

                }
                }
                catch (Exception ex)
                {
                    MyLog.e("car->modify()" + ex.Message);
                }
                MyLog.v("修改车辆信息成功,车辆编号:" + carInfo.carId);
            }
            catch (Exception e)
            {
                result = false;
                MyLog.e("car->modify()" + e.Message);
            }
            finally
            {
                if (sqlList != null)
                {
                    sqlList.Clear();
                    sqlList = null;
                }
            }
            return result;
        }


        /// <summary>
        /// 获取车辆对象详细信息(不包括关联的人员和物品)
        /// </summary>
        /// <param name="id">车辆编号</param>
        /// <returns>成功返回Models.CarInfo对象,出错返回null</returns>
        public static Models.CarInfo getDetails(string id)
        {
            Dictionary<string, string> dic = null;
            Models.CarInfo result = null;
            string tableName = "T_JCZ_CJCAR";
            // The id is embedded as a quoted literal after escapeSql doubles any single quotes.
            string sql = "SELECT * FROM " + tableName + " WHERE F_CARID='" + escapeSql(id) + "'";
            try
            {
                dic = SQLite.getRecord(MyConst.DB_JCZ, null, sql);
                // A null dictionary, meaning no matching row, leaves result null. Null is
                // therefore returned for both "not found" and "error".
                if (dic != null)
                {
                    result = new CarInfo();
                    // Only the descriptive vehicle columns are copied. Input, operator, upload and
                    // photo fields of CarInfo are left unset. A key missing from the dictionary
                    // throws KeyNotFoundException, which the catch turns into null.
                    result.carId = dic["F_CARID"];
                    result.plateType = dic["F_HPZL"];
                    result.carType = dic["F_CARKIND"];
                    result.brand = dic["F_BRAND"];
                    result.color = dic["F_COLOR"];
                    result.carNumber = dic["F_CARCODE"];
                    result.engineId = dic["F_ENGINECODE"];
                    result.vin = dic["F_FRAMECODE"];
                    result.useNature = dic["F_SYXZ"];
                    result.owner = dic["F_HOSTNAME"];
                    result.property = dic["F_CARPROPERTY"];

                }
            }
            catch (Exception e)
            {
                result = null;
                MyLog.e("car->getDetails()" + e.Message);
            }
            finally
            {
                // The dictionary is cleared whether or not the mapping succeeded. The returned
                // CarInfo holds its own string references, so it is unaffected.
                if (dic != null)
                {
                    dic.Clear();
                    dic = null;
                }
            }
            return result;
        }


        /// <summary>
        /// 根据车辆编号,删除车辆信息
        /// </summary>
        /// <param name="id">车辆编号</param>
        /// <returns>成功true,失败false</returns>
        public static bool delete(string id)
        {
            bool result = false;
            DataTable dt = null;
            // Three statements are added, so the list grows past its initial capacity of 2. All
            // three run in one transaction, which removes the vehicle together with its articles
            // and persons, or none of them.
            List<string> sqlList = new List<string>(2);
            sqlList.Add("DELETE FROM T_JCZ_CJCAR WHERE F_CARID='" + escapeSql(id) + "'");
            sqlList.Add("DELETE FROM T_JCZ_CJARTICLE WHERE F_CARID='" + escapeSql(id) + "'");
            sqlList.Add("DELETE FROM T_JCZ_CJPERSON WHERE F_CARID='" + escapeSql(id) + "'");
            try
            {
                // The linked person and article ids must be read before the transaction deletes
                // their rows. Otherwise nothing would remain to locate their photo files.
                string sql = "SELECT F_PERSONID FROM T_JCZ_CJPERSON WHERE F_CARID ='" + escapeSql(id) + "'";
                dt = SQLite.executeQuery(MyConst.DB_JCZ, null, sql);
                DataTable dtArticle = SQLite.executeQuery(MyConst.DB_JCZ, null, "SELECT F_ARTICLEID FROM T_JCZ_CJARTICLE WHERE F_CARID ='" + escapeSql(id) + "'");
                SQLite.executeTransaction(MyConst.DB_JCZ, null, sqlList);
                // The database deletion counts as success from this point. File cleanup below is
                // best effort and errors are only logged.
                result = true;
                try
                {
                if (dt != null)
                {
                    string tmpid = "";
                    string photoFile = "";
                    for (int i = 0, len = dt.Rows.Count; i < len; i++)
                    {
                        tmpid = dt.Rows[i]["F_PERSONID"].ToString().Trim();
                        // Each person has one photo, named id + ".jpg", in the folder taken from
                        // that person id's own characters 12 to 17.
                        photoFile = MyConst.PHOTO_DIR + "20" + tmpid.Substring(12, 6) + "\\" + tmpid + ".jpg";
                        if (System.IO.File.Exists(photoFile))
                        {
                            System.IO.File.Delete(photoFile);
                        }
                    }
                }
                // dt is reused for the article table, which was queried before the deletion for
                // the same reason as the persons.
                dt = dtArticle;
                if (dt != null)
                {
                    string did = "";
                    for (int i = 0, len = dt.Rows.Count; i < len; i++)
                    {
                        did = dt.Rows[i]["F_ARTICLEID"].ToString().Trim();
                        // Articles follow the vehicle pattern of up to four photos, z1 to z4, in
                        // the folder derived from each article id.
                        string photo1 = MyConst.PHOTO_DIR + "20" + did.Substring(12, 6) + "\\" + did + "z1.jpg";
                        string photo2 = MyConst.PHOTO_DIR + "20" + did.Substring(12, 6) + "\\" + did + "z2.jpg";
                        string photo3 = MyConst.PHOTO_DIR + "20" + did.Substring(12, 6) + "\\" + did + "z3.jpg";
                        string photo4 = MyConst.PHOTO_DIR + "20" + did.Substring(12, 6) + "\\" + did + "z4.jpg";
                        if (System.IO.File.Exists(photo1))
                        {
                            System.IO.File.Delete(photo1);
                        }
                        if (System.IO.File.Exists(photo2))
                        {
                            System.IO.File.Delete(photo2);
                        }
                        if (System.IO.File.Exists(photo3))
                        {
                            System.IO.File.Delete(photo3);
                        }
                        if (System.IO.File.Exists(photo4))
                        {
                            System.IO.File.Delete(photo4);
                        }
                    }
                }
                // Finally the vehicle's own four photos are removed from the folder derived from
                // the vehicle id.
                string photo11 = MyConst.PHOTO_DIR + "20" + id.Substring(12, 6) + "\\" + id + "z1.jpg";
                string photo22 = MyConst.PHOTO_DIR + "20" + id.Substring(12, 6) + "\\" + id + "z2.jpg";
                string photo33 = MyConst.PHOTO_DIR + "20" + id.Substring(12, 6) + "\\" + id + "z3.jpg";
                string photo44 = MyConst.PHOTO_DIR + "20" + id.Substring(12, 6) + "\\" + id + "z4.jpg";

                if (System.IO.File.Exists(photo11))
                {
                    System.IO.File.Delete(photo11);
                }
                if (System.IO.File.Exists(photo22))
                {
                    System.IO.File.Delete(photo22);
                }
                if (System.IO.File.Exists(photo33))
                {
                    System.IO.File.Delete(photo33);
                }
                if (System.IO.File.Exists(photo44))
                {
                    System.IO.File.Delete(photo44);
                }
                }
                catch (Exception ex)
                {
                    MyLog.e("car->delete()" + ex.Message);
                }
                MyLog.v("删除车辆信息成功,车辆编号:" + id);
            }
            catch (Exception e)
            {
                result = false;
                MyLog.e("car->delete()" + e.Message);
            }
            finally
            {
                // sqlList is non-null here because it is created before the try.
                sqlList.Clear();
                sqlList = null;
            }
            return result;
        }


        /// <summary>
        /// 删除指定日期范围内车辆及关联人员物品和照片
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>成功返回处理的车辆记录数,失败返回-1</returns>
        public static int deleteBatch(string startDate, string endDate)
        {
            // -1 marks failure. On success the result is the number of vehicles matched by the
            // range query.
            int count = -1;
            DataTable dt = null;
            DataTable dt1 = null;
            DataTable dt2 = null;
            List<string> sqlList = new List<string>();
            List<string> photoList = new List<string>();
            // BETWEEN is inclusive at both ends and compares F_INPUTTIME as stored. The date
            // arguments must be written in the same format as that column to match.
            string sql = "SELECT F_CARID FROM T_JCZ_CJCAR WHERE F_INPUTTIME BETWEEN '" + escapeSql(startDate) + "' AND '" + escapeSql(endDate) + "'";
           

            try
            {
                dt = SQLite.executeQuery(MyConst.DB_JCZ, null, sql);
                if (dt != null)
                {
                    string tmpid = "";
                    string photoFile = "";
                    int total = dt.Rows.Count;
                    for (int i = 0; i < total; i++)
                    {
                        // For each vehicle, a person delete statement is queued and all related
                        // photo paths are gathered. Nothing is deleted until every lookup has
                        // succeeded.
                        tmpid = dt.Rows[i]["F_CARID"].ToString().Trim();
                        //添加待删除的车辆相关人员
                        sqlList.Add("DELETE FROM T_JCZ_CJPERSON WHERE F_CARID='" + escapeSql(tmpid) + "'");

                        // Only photos that exist at lookup time are recorded, four candidates per
                        // vehicle. The folder comes from the vehicle id's characters 12 to 17.
                        photoFile = MyConst.PHOTO_DIR + "20" + tmpid.Substring(12, 6) + "\\" + tmpid + "z1.jpg";
                        if (System.IO.File.Exists(photoFile))
                        {
                            photoList.Add(photoFile);
                        }
                      
                        photoFile = MyConst.PHOTO_DIR + "20" + tmpid.Substring(12, 6) + "\\" + tmpid + "z2.jpg";
                        if (System.IO.File.Exists(photoFile))
                        {
                            photoList.Add(photoFile);
                        }

                        photoFile = MyConst.PHOTO_DIR + "20" + tmpid.Substring(12, 6) + "\\" + tmpid + "z3.jpg";
                        if (System.IO.File.Exists(photoFile))
                        {
                            photoList.Add(photoFile);
                        }
                        photoFile = MyConst.PHOTO_DIR + "20" + tmpid.Substring(12, 6) + "\\" + tmpid + "z4.jpg";
                        if (System.IO.File.Exists(photoFile))
                        {
                            photoList.Add(photoFile);
                        }
                        //检查并删除人员照片


                        string pSql = "SELECT F_PERSONID FROM T_JCZ_CJPERSON WHERE F_CARID ='" + escapeSql(tmpid) + "'";
                        // Person ids are read now, while the rows still exist, so their single
                        // .jpg photos can be found.
                        dt1 = SQLite.executeQuery(MyConst.DB_JCZ, null, pSql);
                        if (dt1 != null)
                        {
                            string tmpPersonId = "";
                            string tmpPhotoFilePath = "";

                            for (int j = 0, len = dt1.Rows.Count; j < len; j++)
                            {
                                tmpPersonId = dt1.Rows[j]["F_PERSONID"].ToString().Trim();
                                tmpPhotoFilePath = MyConst.PHOTO_DIR + "20" + tmpPersonId.Substring(12, 6) + "\\" + tmpPersonId + ".jpg";
                                
                                if (System.IO.File.Exists(tmpPhotoFilePath))
                                {
                                    photoList.Add(tmpPhotoFilePath);
                                }
                            }
                        }
                        //检查并删除物品照片
                        string iSql = "SELECT F_ARTICLEID FROM T_JCZ_CJARTICLE WHERE F_CARID ='" + escapeSql(tmpid) + "'";
                        // Article ids are also read before deletion, and each contributes up to
                        // four photo paths.
                        dt2 = SQLite.executeQuery(MyConst.DB_JCZ, null, iSql);
                        if (dt2 != null)
                        {
                            string tmpGoodsId = "";
                            string tmpPhotoFilePath = "";

                            for (int j = 0, len = dt2.Rows.Count; j < len; j++)
                            {
                                tmpGoodsId = dt2.Rows[j]["F_ARTICLEID"].ToString().Trim();

                                tmpPhotoFilePath = MyConst.PHOTO_DIR + "20" + tmpGoodsId.Substring(12, 6) + "\\" + tmpGoodsId + "z1.jpg";
                                if (System.IO.File.Exists(tmpPhotoFilePath))
                                {
                                    photoList.Add(tmpPhotoFilePath);
                                }

                                tmpPhotoFilePath = MyConst.PHOTO_DIR + "20" + tmpGoodsId.Substring(12, 6) + "\\" + tmpGoodsId + "z2.jpg";
                                if (System.IO.File.Exists(tmpPhotoFilePath))
                                {
                                    photoList.Add(tmpPhotoFilePath);
                                }

                                tmpPhotoFilePath = MyConst.PHOTO_DIR + "20" + tmpGoodsId.Substring(12, 6) + "\\" + tmpGoodsId + "z3.jpg";
                                if (System.IO.File.Exists(tmpPhotoFilePath))
                                {
                                    photoList.Add(tmpPhotoFilePath);
                                }

                                tmpPhotoFilePath = MyConst.PHOTO_DIR + "20" + tmpGoodsId.Substring(12, 6) + "\\" + tmpGoodsId + "z4.jpg";
                                if (System.IO.File.Exists(tmpPhotoFilePath))
                                {
                                    photoList.Add(tmpPhotoFilePath);
                                }
                            }
                        }
                    }
                    //删除车辆相关人员,车辆及其物品,同一事务
                    List<ParamSQL> carSqls = new List<ParamSQL>(sqlList.Count + 2);
                    // The person delete statements carry the id inline, so their ParamSQL values
                    // stay empty.
                    foreach (string personSql in sqlList)
                    {
                        ParamSQL paramSql = new ParamSQL();
                        paramSql.sql = personSql;
                        carSqls.Add(paramSql);
                    }
                    // The article delete finds its vehicles through a subquery on T_JCZ_CJCAR, so
                    // it must run before the vehicle delete in the same list. The vehicle delete
                    // then binds the same range through @start and @end.
                    string[] deletes = { "DELETE FROM T_JCZ_CJARTICLE WHERE F_CARID IN (SELECT F_CARID FROM T_JCZ_CJCAR WHERE F_INPUTTIME BETWEEN @start AND @end)",
                        "DELETE FROM T_JCZ_CJCAR WHERE F_INPUTTIME BETWEEN @start AND @end" };
                    foreach (string delete in deletes)
                    {
                        ParamSQL paramSql = new ParamSQL();
                        paramSql.sql = delete;
                        paramSql.values.Add("@start", startDate);
                        paramSql.values.Add("@end", endDate);
                        carSqls.Add(paramSql);
                    }
                    // Person, article and vehicle deletions commit together. If this throws, no
                    // photo has been touched yet and the method returns -1.
                    SQLite.executeTransaction(MyConst.DB_JCZ, null, carSqls);
                    //记录删除后再删除照片
                    foreach (string photo in photoList)
                    {
                        // Files are removed only after the commit, so a failed transaction never
                        // leaves records pointing at deleted photos.
                        System.IO.File.Delete(photo);
                    }
                    // The count is the number of vehicles found by the earlier select, not a count
                    // reported by the delete statements.
                    count = total;
                    MyLog.v("批量删除车辆信息成功,共删除" + total + "条");
                }
                else
                {
                    // A null query result is treated as zero matches and reported as success.
                    count = 0;
                    MyLog.v("批量删除车辆信息成功,共删除0条");
                }
            }
            catch (Exception e)
            {
                count = -1;
                MyLog.e("car->deleteBatch()" + e.Message);
            }
            finally
            {
                sqlList.Clear();
                sqlList = null;
                // Only the vehicle table is disposed here. dt1 and dt2 are left for the garbage
                // collector.
                if (dt != null)
                {
                    dt.Clear();
                    dt.Dispose();
                    dt = null;
                }
            }
            return count;
        }

        /// <summary>
        /// 获取添加车辆SQL语句
        /// </summary>
        /// <returns></returns>
        private static string getSql4AddCar()
        {
            // Builds the insert statement with one unnamed placeholder per column, in the order
            // addNew adds its values.
            string sql = "";
            StringBuilder sb = new StringBuilder("INSERT INTO T_JCZ_CJCAR(");

            sb.Append("F_CARID,");
            sb.Append("F_HPZL,");
            sb.Append("F_CARKIND,");
            sb.Append("F_BRAND,");
            sb.Append("F_COLOR,");
            sb.Append("F_CARCODE,");
            sb.Append("F_ENGINECODE,");
            sb.Append("F_FRAMECODE,");
            sb.Append("F_SYXZ,");
            sb.Append("F_HOSTNAME,");
            sb.Append("F_CARPROPERTY,");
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
            // 22 matches the column count above. Changing the column list without changing this
            // number leaves the placeholders out of step with the columns.
            for (int i = 0; i < 22; i++)
            {
                sb.Append("?,");
            }
            // The loop leaves a trailing comma, as in "?,?,", which TrimEnd removes before the
            // closing parenthesis is added, giving "?,?)".
            sql = sb.ToString().TrimEnd(',') + ")";
            sb = null;
            return sql;
        }

        /// <summary>
        /// 获取更新车辆信息sql语句
        /// </summary>
        /// <returns>返回sql语句</returns>
        private static string getSql4Updatecar()
        {
            string sql = "";
            StringBuilder sb = new StringBuilder("UPDATE T_JCZ_CJCAR SET ");
          
        
         
            // There are eleven SET placeholders followed by the WHERE placeholder, twelve in all,
            // matching the order of values in modify.
            sb.Append("F_HPZL=?,");
            sb.Append("F_CARKIND=?,");
            sb.Append("F_BRAND=?,");
            sb.Append("F_COLOR=?,");
            sb.Append("F_CARCODE=?,");
            sb.Append("F_ENGINECODE=?,");
            sb.Append("F_FRAMECODE=?,");
            sb.Append("F_SYXZ=?,");
            sb.Append("F_HOSTNAME=?,");
            sb.Append("F_CARPROPERTY=?,");
            sb.Append("F_OPETIME=?");
            sb.Append(" WHERE F_CARID=?");
          
            sql = sb.ToString();
            sb = null;
            return sql;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string escapeSql(string value)
        {
            // Single quotes are doubled so a value can sit inside a quoted SQL literal. For
            // example, a'b becomes a''b. Null is passed through, and string concatenation then
            // treats it as empty.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
