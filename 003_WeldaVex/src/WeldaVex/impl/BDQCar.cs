/*
 * Serves the vehicle list stored in the SQLite file at MyConst.DB_BDQCAR. It provides a presence
 * check, a one-row summary for the home list, a paged plate and owner search, and formatted detail
 * text for one record. Every query reads the path from getBlacklistPath, and compare returns null
 * without querying when the file is missing. The summary's listName "BDQCar" is the key FormHome
 * stores in its hidden column to open the car list dialog. Each search result row carries the
 * constants '被盗车辆' and 'BDQCar' as F_TYPE and F_SIGN.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DBHelper;
using Models;
using Utils;
using App;
using WeldaVex.forms;

namespace WeldaVex.impl
{
    /// <summary>
    /// 被盗抢车辆(请勿重命名)
    /// </summary>
    public class BDQCar
    {
        /// <summary>
        /// 被盗抢车辆是否存在
        /// </summary>
        /// <returns></returns>
        public static bool isExist()
        {
            // Checks only that the file exists and does not open it. A present but unreadable file
            // still counts as existing, and getInfo then logs the failure.
            return File.Exists(getBlacklistPath());
        }

        /// <summary>
        /// 被盗抢车辆库信息
        /// </summary>
        /// <returns></returns>
        public static BlacklistInfo getInfo()
        {
            BlacklistInfo info = null;
            Dictionary<string, string> record = null;
            // Only the first row of BlacklistInfo is read. UpdateTime and RecordCount are taken
            // from it as stored strings.
            string sql = "SELECT * FROM BlacklistInfo LIMIT 1";

            try
            {
                record = SQLite.getRecord(getBlacklistPath(), null, sql);
                // A null or empty record leaves info null, and FormHome then adds no row for this
                // list.
                if (null != record && record.Count > 0)
                {
                    info = new BlacklistInfo();
                    // FormHome.dataGridBlacklist_Click compares this exact value to choose
                    // CMP_BDQCAR.
                    info.listName = "BDQCar";
                    info.dbFileName = "BDQCar.db3";
                    info.updateTime = record["UpdateTime"];
                    info.rownum = record["RecordCount"];
                    info.Description = "被盗抢车辆";
                }
            }
            catch (Exception e)
            {
                MyLog.e("BDQCar->getInfo()" + e.Message);
            }
            finally
            {
                if (null != record)
                {
                    record.Clear();
                    record = null;
                }
            }
            return info;
        }

        /// <summary>
        /// 车辆信息对比
        /// </summary>
        /// <param name="carNumber">车牌号</param>
        /// <param name="owner">车主</param>
        /// <param name="pageIndex">当前页码(0开始)</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="rownum">记录总数</param>
        /// <returns>比对结果</returns>
        public static DataTable compare(string carNumber, string owner, int pageIndex, int pageSize, ref int rownum)
        {
            // A missing file returns null and leaves rownum as the caller passed it.
            if (!isExist())
            {
                return null;
            }

            string strWhere = "";   //WHERE条件子句

            // 车牌号
            if (carNumber != null && carNumber.Trim() != "")
            {
                // Plates are upper-cased and matched exactly, so "ab123" searches for
                // HPHM='AB123'.
                strWhere += " WHERE HPHM='" + escape(carNumber.ToUpper()) + "'";
            }
            // 车主
            if (owner != null && owner.Trim() != "")
            {
                // The owner is compared against the stored SYR with trailing spaces trimmed. With
                // both inputs the clause becomes " WHERE HPHM='AB123' AND (rtrim(SYR)='x')". With
                // neither input there is no WHERE and every row matches.
                if (strWhere.Trim() == "")
                {
                    strWhere += " WHERE rtrim(SYR)='" + escape(owner) + "'";
                }
                else
                {
                    strWhere += " AND (rtrim(SYR)='" + escape(owner) + "')";
                }
            }

            string strLimit = "";   //LIMIT子句
            // A negative pageIndex drops the LIMIT and returns every matching row. Otherwise, page
            // 1 with size 20 gives "LIMIT 20,20".
            if (pageIndex >= 0)
            {
                strLimit = " LIMIT "+(pageIndex * pageSize)+","+ pageSize;
            }

            DataTable dataTable = null;
            string sql = "SELECT ID,HPHM,SYR,HPHM,SYR,'被盗车辆' AS F_TYPE,'BDQCar' AS F_SIGN FROM BDQCar" + strWhere + strLimit;
            try
            {
                // The count reuses strWhere without the LIMIT, so rownum is the total number of
                // matches, not the size of the page.
                rownum = Int32.Parse(SQLite.executeScalar(getBlacklistPath(), null, "SELECT COUNT(0) FROM BDQCar" + strWhere));
                dataTable = SQLite.executeQuery(getBlacklistPath(), null, sql);
            }
            catch (Exception e)
            {
                dataTable = null;
                MyLog.e("BDQCar->compare()" + e.Message);
            }
            return dataTable;
        }

        /// <summary>
        /// 获取被盗抢车辆详细信息
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <returns></returns>
        public static String getDetails(String id)
        {
            String strDetails = "";
            StringBuilder sb = new StringBuilder();

            Dictionary<string, string> record = null;
            string sql = "SELECT * FROM BDQCar WHERE ID='" + escape(id) + "'";
            try
            {
                record = SQLite.getRecord(getBlacklistPath(), null, sql);
                // Car type and colour codes are trimmed and mapped through MyDic, and the other
                // fields are copied as stored. If any indexed column is missing from the record,
                // the Dictionary indexer throws and the catch returns an empty string.
                if (null != record)
                {
                    sb.Append("【车 牌  号】" + record["HPHM"] + "\r\n");
                    sb.Append("\r\n【车辆类型】" + MyDic.getCarType(record["CLLX"].Trim())+ "\r\n");
                    sb.Append("\r\n【车辆品牌】" + record["CLPP"] + "\r\n");
                    sb.Append("\r\n【车辆主色】" + MyDic.getColor(record["CSYS"].Trim())+ "\r\n");
                    sb.Append("\r\n【发动机号】" + record["FDJH"] + "\r\n");
                    sb.Append("\r\n【车 架  号】" + record["CLSBDH"] + "\r\n");
                    sb.Append("\r\n【车主姓名】" + record["SYR"] + "\r\n");
                    sb.Append("\r\n【登记时间】" + record["CCDJRQ"] + "\r\n");

                    sb.Append("\r\n【案件性质】" + record["AJXZ"] + "\r\n");
                    sb.Append("\r\n【报 案  人】" + record["BAR"] + "\r\n");
                    sb.Append("\r\n【立案时间】" + record["LA_SJ"] + "\r\n");
                    sb.Append("\r\n【立案 经 办 人】" + record["LA_JBR"] + "\r\n");
                    sb.Append("\r\n【立案单位名称】" + record["LA_DWMC"] + "\r\n");
                    sb.Append("\r\n【立案单位电话】 " + record["LA_DH"] + "\r\n");
                    sb.Append("\r\n【受理 经 办 人】" + record["SL_JBR"] + "\r\n");
                    sb.Append("\r\n【受理单位名称】" + record["SL_DWMC"] + "\r\n");
                    sb.Append("\r\n【受理单位电话】 " + record["SL_DH"] + "\r\n");
                    sb.Append("\r\n【是否参加被盗抢险】" + record["SFBX"] + "\r\n");
                    // The remark text comes last, on its own line after its label, with no
                    // trailing line break.
                    sb.Append("\r\n【备             注】\r\n" + record["BZ"]);

                    strDetails = sb.ToString();
                }
            }
            catch (Exception e)
            {
                strDetails = "";
                MyLog.e("BDQCar->getDetails()" + e.Message);
            }
            finally
            {
                if (null != record)
                {
                    record.Clear();
                    record = null;
                }

                sb = null;
            }

            // Empty when no record was found or when reading or formatting failed.
            return strDetails;
        }

        public static string getBlacklistPath()
        {
            return MyConst.DB_BDQCAR;
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string escape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
