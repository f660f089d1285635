/*
 * Looks up the wanted list in the SQLite file at App.MyConst.DB_INVESTIGATE. It reports when the
 * list was updated and how many rows it holds, matches vehicles by plate and owner or people by
 * name and ID number, and formats one record as display text. Each query builds SQL text with
 * single quotes doubled, runs it through DBHelper.SQLite on that path, logs any exception through
 * App.MyLog, and returns null or an empty string instead of throwing. The compare methods first
 * count all matching rows into rownum and then fetch one page of them, so a caller can page
 * through the hits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace WeldaVex.impl
{
    /// <summary>
    /// 查缉堵截
    /// </summary>
    public class Investigate
    {
        /// <summary>
        /// 检查数据库是否存在
        /// </summary>
        /// <returns></returns>
        public static bool isExist()
        {
            // This only checks that the file exists, not that its tables do. compareCar and
            // comparePerson return null without a query when this is false.
            return File.Exists(getBlacklistPath());
        }

        /// <summary>
        /// 查询更新信息
        /// </summary>
        /// <returns></returns>
        public static Models.BlacklistInfo getInfo()
        {
            // info stays null unless the BlacklistInfo query yields a row, and that null is what
            // the caller receives.
            Models.BlacklistInfo info = null;
            Dictionary<string, string> record = null;
            string sql = "SELECT * FROM BlacklistInfo LIMIT 1 ";
            try
            {
                record = DBHelper.SQLite.getRecord(getBlacklistPath(), null, sql);
                if (record != null && record.Count > 0)
                {
                    // Only UpdateTime comes from the database; the name, file name and description
                    // are fixed text.
                    info = new Models.BlacklistInfo();
                    info.listName = "Investigate";
                    info.dbFileName = "Investigate.db3";
                    info.updateTime = record["UpdateTime"];
                    info.Description = "查缉堵截";
                }
                // The count is read back through the key "COUNT(0)", so that key must match this
                // select expression exactly.
                sql = "SELECT COUNT(0) FROM Investigate WHERE ((f_carcode!='') OR (f_hostname!='') OR (f_name!='') OR (f_cardid!='')) AND (f_acceptedstate='1')";

                record = DBHelper.SQLite.getRecord(getBlacklistPath(), null, sql);
                if (record != null && record.Count > 0)
                {
                    info.rownum = record["COUNT(0)"];
                }
            }
            catch (Exception ex)
            {

                App.MyLog.e("Investigate->getInfo()" + ex.Message);

            }
            finally
            {
                // Both lookups share the record variable, so only the dictionary from the second
                // query is cleared here.
                if (record != null)
                {
                    record.Clear();
                    record = null;
                }
            }
            return info;
        }

        /// <summary>
        /// 比对车辆
        /// </summary>
        /// <param name="carNumber">车牌号</param>
        /// <param name="owner">车主姓名</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页数据量</param>
        /// <param name="rownum">总数据量</param>
        /// <returns></returns>
        public static DataTable compareCar(string carNumber, string owner, int pageIndex, int pageSize, ref int rownum)
        {

            if (!isExist()) return null;

            // This base filter always applies, so a row whose four match fields are all empty
            // never appears. With no plate and no owner, every other row matches and
            // f_acceptedstate is not checked.
            string where = " WHERE ((f_carcode!='') OR (f_hostname!='') OR (f_name!='') OR (f_cardid!=''))";
            // The plate is upper-cased before comparison, and a quote is doubled, so a'b is sent
            // as a''b inside the literal.
            if (carNumber != null && carNumber.Trim() != "")
            {
                where += " AND (f_carcode='" + carNumber.ToUpper().Replace("'", "''") + "')";
            }
            if (owner != null && owner.Trim() != "")
            {
                where += " AND (f_hostname='" + owner.Replace("'", "''") + "')";
            }
            // f_acceptedstate='1' is required only when at least one criterion was given.
            if ((carNumber != null && carNumber.Trim() != "") || (owner != null && owner.Trim() != ""))
            {
                where += " AND (f_acceptedstate='1')";
            }

            string limit = "";
            // pageIndex is zero-based, and a negative value drops LIMIT to return every match. For
            // example, pageIndex 2 and pageSize 10 give LIMIT 20,10, which is rows 21 to 30.
            if (pageIndex >= 0)
            {
                limit = " LIMIT " + (pageIndex * pageSize) + "," + pageSize;
            }

            DataTable table = null;
            // F_TYPE and F_SIGN are constant columns that tag every row with this list's label and
            // key; f_infoid is returned as F_ID.
            string sql = "SELECT f_infoid AS F_ID,f_carcode,f_hostname,F_NAME,F_CARDID,'查缉堵截' AS F_TYPE,'Investigate' AS F_SIGN FROM Investigate" + where + limit;
            try
            {
                // The count uses the same filter without LIMIT, so rownum is the total across all
                // pages. If the count throws, rownum keeps the caller's value. If only the page
                // query throws, rownum is set but table is null.
                rownum = int.Parse(DBHelper.SQLite.executeScalar(getBlacklistPath(), null, "SELECT COUNT(0) FROM Investigate" + where));
                table = DBHelper.SQLite.executeQuery(getBlacklistPath(), null, sql);
            }
            catch (Exception ex)
            {
                table = null;


                App.MyLog.e("Investigate->compareCar()" + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// 比对人员
        /// </summary>
        /// <param name="name">姓名</param>
        /// <param name="cardId">证件号</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页数据量</param>
        /// <param name="rownum">总数据量</param>
        /// <returns></returns>
        public static DataTable comparePerson(string name, string cardId, int pageIndex, int pageSize, ref int rownum)
        {
            if (!isExist()) return null;

            // Unlike compareCar, there is no base filter, so with both arguments blank every row
            // matches.
            string where = "";
            if (cardId != null && cardId.Trim() != "")
            {
                where += " WHERE f_cardid='" + cardId.Replace("'", "''") + "'";
            }
            if (name != null && name.Trim() != "")
            {
                // The name opens the WHERE clause when no card number did; otherwise it is joined
                // with AND.
                if (where.Trim() == "")
                {
                    where += " WHERE f_name='" + name.Replace("'", "''") + "'";
                }
                else
                {
                    where += " AND (f_name='" + name.Replace("'", "''") + "')";
                }
            }
            // This is appended with AND, which is valid only because one of the two clauses above
            // has already opened WHERE whenever this condition holds.
            if ((cardId != null && cardId.Trim() != "") || (name != null && name.Trim() != ""))
            {
                where += " AND (f_acceptedstate='1')";
            }

            string limit = "";
            if (pageIndex >= 0)
            {
                limit = " LIMIT " + (pageIndex * pageSize) + "," + pageSize;
            }

            DataTable table = null;
            // f_infoid is not aliased here, unlike compareCar's F_ID, so readers of the two tables
            // use different key column names.
            string sql = "SELECT f_infoid,f_name,f_cardid,'查缉堵截' AS F_TYPE,'Investigate' AS F_SIGN FROM Investigate" + where + limit;
            try
            {
                // The count repeats the filter without LIMIT to give the total for paging.
                rownum = int.Parse(DBHelper.SQLite.executeScalar(getBlacklistPath(), null, "SELECT COUNT(0) FROM Investigate" + where));
                table = DBHelper.SQLite.executeQuery(getBlacklistPath(), null, sql);
            }
            catch (Exception ex)
            {
                table = null;

                App.MyLog.e("Investigate->comparePerson()" + ex.Message);


            }
            return table;
        }

        /// <summary>
        /// 获取人员或车辆资料详情
        /// </summary>
        /// <param name="id">主键编号</param>
        /// <returns></returns>
        public static string getDetails(string id)
        {
            string details = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            Dictionary<string, string> person = null;
            // A null id becomes an empty literal, which matches only a row with an empty f_infoid.
            string sql = "SELECT * FROM Investigate WHERE f_infoid='" + (id == null ? "" : id.Replace("'", "''")) + "'";
            try
            {
                person = DBHelper.SQLite.getRecord(getBlacklistPath(), null, sql);
                // When no record is returned, details stays empty.
                if (person != null)
                {
                    builder.Append("【车 牌  号】" + person["f_carcode"] + "\r\n");
                    // The car type and colour codes are trimmed before MyDic turns them into text.
                    builder.Append("\r\n【车辆类型】" +MyDic.getCarType(person["f_carkind"].Trim()) + "\r\n");
                    builder.Append("\r\n【车辆品牌】" + person["f_brand"] + "\r\n");
                    builder.Append("\r\n【车辆主色】" + MyDic.getColor(person["f_color1"].Trim()) + "\r\n");
                    builder.Append("\r\n【发动机号】" + person["f_enginecode"] + "\r\n");
                    builder.Append("\r\n【车 架  号】" + person["f_framecode"] + "\r\n");
                    builder.Append("\r\n【车主姓名】" + person["f_hostname"] + "\r\n");
                    builder.Append("\r\n【人员姓名】" + person["f_name"] + "\r\n");
                    // Only "1" shows as 男; any other value, including empty, shows as 女.
                    builder.Append("\r\n【人员性别】" + (person["f_sex"] == "1" ? "男" : "女") + "\r\n");
                    builder.Append("\r\n【出生日期】" + Utils.DateTime.toLong(person["f_birthdaymin"]) + "\r\n");
                    builder.Append("\r\n【身份证号】" + person["f_cardid"] + "\r\n");
                    // A blank stature is shown as 0 厘米.
                    builder.Append("\r\n【人员身高】" + (person["f_stature"].Trim() == "" ? "0" : person["f_stature"]) + "厘米\r\n");
                    builder.Append("\r\n【户籍详址】" + person["f_homeaddress"] + "\r\n");
                    builder.Append("\r\n【联 系  人】" + person["f_director"] + "\r\n");
                    builder.Append("\r\n【联系方式】" + person["f_linkway"] + "\r\n");
                    builder.Append("\r\n【添加时间】" + Utils.DateTime.toLong(person["f_inputtime"]) + "\r\n");
                    builder.Append("\r\n【案情描述】\r\n  " + person["f_infocontent"]);

                    // details is assigned only after every append, so a missing column key throws
                    // before assignment and the method returns "" rather than partial text.
                    details = builder.ToString();
                }
            }
            catch (Exception ex)
            {
                details = "";
                App.MyLog.e("Investigate->getDetails()" + ex.Message);
            }
            finally
            {
                if (person != null)
                {
                    person.Clear();
                    person = null;
                }
                builder = null;
            }

            return details;
        }

        /// <summary>
        /// 查询数据库路径
        /// </summary>
        /// <returns></returns>
        public static string getBlacklistPath()
        {
            // isExist and every query read this same path.
            return App.MyConst.DB_INVESTIGATE;
        }
    }
}
