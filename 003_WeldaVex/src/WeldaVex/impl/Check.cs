/*
 * Records each person and vehicle check in T_CheckPerson and T_CheckCar at App.MyConst.DB_CHECK,
 * with the configured user name and the time as yyyyMMddHHmmss text. It reads these records back
 * as newest-first pages or as formatted detail text, and deletes them by day range. Because the
 * time is fixed-width digits, text order equals time order, which both the ORDER BY and the
 * BETWEEN deletes rely on. Inserts pass values as parameters, while reads and deletes build SQL
 * with quotes doubled. Exceptions are logged and swallowed: saves just return, lists give null,
 * details give "" and clears give -1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace WeldaVex.impl
{
    /// <summary>
    /// 核查
    /// </summary>
    public class Check
    {
        /// <summary>
        /// 保存核查信息
        /// </summary>
        /// <param name="name">姓名</param>
        /// <param name="cardId">证件号</param>
        /// <param name="isAlarm">是否报警</param>
        public static void saveCheckPerson(string name, string cardId, bool isAlarm)
        {
            // All three start empty and stay empty unless the card number passes the check below,
            // so an unrecognised number is saved with blank sex and birthday.
            string eBirthday = "";
            string eAddress = "";
            string eSex = "";
            // cardId must be non-null, because Trim is called on it directly.
            if (cardId.Trim() != "")
            {
                if (Utils.IDCard.check(cardId, Utils.IDCard.CheckLevel.MID))
                {
                    Utils.IDCard.parser(cardId, ref eAddress, ref eBirthday, ref eSex);

                    // The parsed code is kept and the word is appended: "1" becomes "1 男", and any
                    // other code x becomes "x 女".
                    if (eSex == "1")
                    {
                        eSex += " 男";
                    }
                    else
                    {
                        eSex += " 女";
                    }
                }
            }
            if (eBirthday.Trim() != "")
            {
                // The birthday must hold at least eight digits: the first four become the year
                // before 年, the next two the month before 月, and the next two the day before 日.
                eBirthday = "" + eBirthday.Substring(0, 4) + "年" + eBirthday.Substring(4, 2) + "月" + eBirthday.Substring(6, 2) + "日";

            }

            DBHelper.ParamSQL sql = new DBHelper.ParamSQL();
            // The values below are added in the same order as the ten columns and ? marks;
            // F_Nation and F_Address are always saved empty.
            sql.sql = "INSERT INTO T_CheckPerson(F_CardId,F_Name,F_Sex,F_Birthday,F_Nation,F_Address,F_UserName,F_CheckTime,F_IsAlarm,F_IsReader) VALUES(?,?,?,?,?,?,?,?,?,?)";
            sql.values.Add("F_CardId", cardId);
            sql.values.Add("F_Name", name);
            sql.values.Add("F_Sex", eSex);
            sql.values.Add("F_Birthday", eBirthday);
            sql.values.Add("F_Nation", "");
            sql.values.Add("F_Address", "");
            sql.values.Add("F_UserName", App.MyConfig.getUserName());
            // This fixed-width timestamp is what getCheckList sorts on and clearupCheck compares
            // against.
            sql.values.Add("F_CheckTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
            sql.values.Add("F_IsAlarm", (isAlarm ? "1" : "0"));
            // Records saved here always carry F_IsReader "0", so getDetails shows them as 手动核查.
            sql.values.Add("F_IsReader", "0");
            try
            {
                // A failed insert is only logged, and the caller gets no signal.
                DBHelper.SQLite.executeNonQuery(getCheckDbPath(), null, sql);
            }
            catch (Exception ex)
            {
                App.MyLog.e("Check->saveCheckPerson()" + ex.Message);
            }
            finally
            {
                sql = null;
            }
        }

        /// <summary>
        /// 保存查车记录
        /// </summary>
        /// <param name="owner">车主姓名</param>
        /// <param name="carNumber">车牌号</param>
        /// <param name="isAlarm">是否报警</param>
        public static void saveCheckCar(string owner, string carNumber, bool isAlarm)
        {
            DBHelper.ParamSQL sql = new DBHelper.ParamSQL();
            // Only the owner and plate come from the caller; the other vehicle columns are stored
            // empty, in the same column order as the ? marks.
            sql.sql = "INSERT INTO T_CheckCar(F_HostName,F_CarKind,F_Brand,F_Color,F_CarCode,F_EngineCode,F_FrameCode,F_UserName,F_CheckTime,F_IsAlarm,F_IsReader) VALUES(?,?,?,?,?,?,?,?,?,?,?)";
            sql.values.Add("F_HostName", owner);
            sql.values.Add("F_CarKind", "");
            sql.values.Add("F_Brand", "");
            sql.values.Add("F_Color", "");
            sql.values.Add("F_CarCode", carNumber);
            sql.values.Add("F_EngineCode", "");
            sql.values.Add("F_FrameCode", "");
            sql.values.Add("F_UserName", App.MyConfig.getUserName());
            sql.values.Add("F_CheckTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
            sql.values.Add("F_IsAlarm", (isAlarm ? "1" : "0"));
            sql.values.Add("F_IsReader", "0");
            try
            {
                DBHelper.SQLite.executeNonQuery(getCheckDbPath(), null, sql);
            }
            catch (Exception ex)
            {
                App.MyLog.e("Check->saveCheckCar()" + ex.Message);
            }
            finally
            {
                sql = null;
            }
        }

        /// <summary>
        /// 获取核查记录列表
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页数据量</param>
        /// <param name="rownum">总数据量</param>
        /// <returns></returns>
        public static DataTable getCheckList(int pageIndex, int pageSize, ref int rownum)
        {
            DataTable table = null;
            // The page is zero-based in newest-first order. For example, pageIndex 3 and pageSize
            // 20 give LIMIT 60,20, which is the 61st to 80th most recent records.
            int startRow = pageIndex * pageSize;
            string sql = "SELECT * FROM T_CheckPerson ORDER BY F_CheckTime DESC LIMIT " + startRow + "," + pageSize;

            try
            {
                // rownum counts the whole table, since this list has no filter; on any failure
                // table is null.
                rownum = int.Parse(DBHelper.SQLite.executeScalar(getCheckDbPath(), null, "SELECT COUNT(0) FROM T_CheckPerson"));
                table = DBHelper.SQLite.executeQuery(getCheckDbPath(), null, sql);
            }
            catch (Exception ex)
            {
                table = null;
                App.MyLog.e("Check->getCheckList()" + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// 获取核查车辆记录列表  
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页数据量</param>
        /// <param name="rownum">总数据量</param>
        /// <returns></returns>
        public static DataTable getCheckCarList(int pageIndex, int pageSize, ref int rownum)
        {
            DataTable table = null;
            // This uses the same paging arithmetic as getCheckList, over T_CheckCar.
            int startRow = pageIndex * pageSize;
            string sql = "SELECT * FROM T_CheckCar ORDER BY F_CheckTime DESC LIMIT " + startRow + "," + pageSize;

            try
            {
                // rownum is the total car-check count, used to work out the number of pages.
                rownum = int.Parse(DBHelper.SQLite.executeScalar(getCheckDbPath(), null, "SELECT COUNT(0) FROM T_CheckCar"));
                table = DBHelper.SQLite.executeQuery(getCheckDbPath(), null, sql);
            }
            catch (Exception ex)
            {
                table = null;
                App.MyLog.e("Check->getCheckCarList()" + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// 获取核查记录详情
        /// </summary>
        /// <param name="id">主键编号</param>
        /// <returns></returns>
        public static string getDetails(string id)
        {
            string details = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            Dictionary<string, string> person = null;
            // A null id becomes an empty literal, which matches only a record with an empty F_ID.
            string sql = "SELECT * FROM T_CheckPerson WHERE F_ID='" + (id == null ? "" : id.Replace("'", "''")) + "'";
            try
            {
                person = DBHelper.SQLite.getRecord(getCheckDbPath(), null, sql);
                if (person != null)
                {

                    // F_Sex and F_Birthday are shown as stored, already formatted by
                    // saveCheckPerson, such as "1 男".
                    builder.Append("【人员姓名】" + person["F_Name"] + "\r\n");
                    builder.Append("\r\n【身份证号】" + person["F_CardId"] + "\r\n");
                    builder.Append("\r\n【人员性别】" + person["F_Sex"] + "\r\n");
                    builder.Append("\r\n【出生日期】" + person["F_Birthday"] + "\r\n");
                    builder.Append("\r\n【人员民族】" + person["F_Nation"] + "\r\n");
                    builder.Append("\r\n【户籍地址】" + person["F_Address"] + "\r\n");
                    builder.Append("\r\n【核查人员】" + person["F_UserName"] + "\r\n");
                    builder.Append("\r\n【核查时间】" + Utils.DateTime.toLong(person["F_CheckTime"]) + "\r\n");
                    // Only F_IsReader "1" shows as 读卡核查; anything else shows as 手动核查.
                    builder.Append("\r\n【核查方式】" + (person["F_IsReader"] == "1" ? "读卡核查" : "手动核查"));

                    // Assigned only after all appends, so a missing column yields "" rather than
                    // partial text.
                    details = builder.ToString();
                }
            }
            catch (Exception ex)
            {
                details = "";
                App.MyLog.e("Check->getDetails()" + ex.Message);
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
        /// 获取核查车辆记录详情
        /// </summary>
        /// <param name="id">主键编号</param>
        /// <returns></returns>
        public static string getCarDetails(string id)
        {
            string details = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            Dictionary<string, string> person = null;
            // The car record is looked up by F_ID with the same quote doubling as getDetails.
            string sql = "SELECT * FROM T_CheckCar WHERE F_ID='" + (id == null ? "" : id.Replace("'", "''")) + "'";
            try
            {
                person = DBHelper.SQLite.getRecord(getCheckDbPath(), null, sql);
                if (person != null)
                {
                    builder.Append("【车主姓名】" + person["F_HostName"] + "\r\n");
                    builder.Append("\r\n【车 牌  号】" + person["F_CarCode"] + "\r\n");
                    builder.Append("\r\n【核查人员】" + person["F_UserName"] + "\r\n");
                    // The time is passed through Utils.DateTime.toLong, as in the person details.
                    builder.Append("\r\n【核查时间】" + Utils.DateTime.toLong(person["F_CheckTime"]) + "\r\n");

                    details = builder.ToString();
                }
            }
            catch (Exception ex)
            {
                details = "";
                App.MyLog.e("Check->getCarDetails()" + ex.Message);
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
        /// 清理核查记录
        /// </summary>
        /// <param name="startDate">起始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns></returns>
        public static int clearupCheck(string startDate, string endDate)
        {
            int rows = 0;

            // Both dates are expected as yyyyMMdd. The suffixes make the range span whole days
            // inclusive, so equal start and end dates delete exactly that day. A start after the
            // end matches nothing and returns 0.
            startDate += "000000";
            endDate += "235959";
            string sql = "DELETE FROM T_CheckPerson WHERE F_CheckTime BETWEEN '" + startDate.Replace("'", "''") + "' AND '" + endDate.Replace("'", "''") + "'";
            try
            {
                // rows is the number deleted. -1 on exception lets the caller tell a failure apart
                // from zero matches.
                rows = DBHelper.SQLite.executeNonQuery(App.MyConst.DB_CHECK, null, sql);
                App.MyLog.v("清理核查记录成功,共清理" + rows + "条");
            }
            catch (Exception ex)
            {
                rows = -1;
                App.MyLog.e("Check->clearupCheck()" + ex.Message);
            }
            return rows;
        }

        /// <summary>
        /// 清理核查车辆记录
        /// </summary>
        /// <param name="startDate">起始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns></returns>
        public static int clearupCarCheck(string startDate, string endDate)
        {
            int rows = 0;

            startDate += "000000";
            endDate += "235959";
            // This uses the same whole-day range as clearupCheck, applied to T_CheckCar.
            string sql = "DELETE FROM T_CheckCar WHERE F_CheckTime BETWEEN '" + startDate.Replace("'", "''") + "' AND '" + endDate.Replace("'", "''") + "'";
            try
            {
                rows = DBHelper.SQLite.executeNonQuery(App.MyConst.DB_CHECK, null, sql);
                // The success log text is identical to the person clear, so only the count tells
                // the two apart.
                App.MyLog.v("清理核查记录成功,共清理" + rows + "条");
            }
            catch (Exception ex)
            {
                rows = -1;
                App.MyLog.e("Check->clearupCarCheck()" + ex.Message);
            }
            return rows;
        }

        /// <summary>
        /// 获取数据库路径
        /// </summary>
        /// <returns></returns>
        public static string getCheckDbPath()
        {
            // Every method except the two clear methods reads its path from here; those use
            // App.MyConst.DB_CHECK directly.
            return App.MyConst.DB_CHECK;
        }
    }
}
