/*
 * Uploads the records not yet uploaded, in FormActive's bar that shows WS's progress text.
 * Flag picks what: 0 passengers (T_Person), 1 the vehicle (T_ConfigInfo), 2 the orders with their
 * routes (T_OrderInfo). Rows go one by one through WS, which marks them; the first refusal stops
 * the run and its message stays shown.
 */
using System;
using System.Data;
using VALTATRA.COM;
using VALTATRA.Public;

namespace VALTATRA.Main.Forms
{
    public class Frm_Upload : SystemSet.FormActive
    {
        /// <summary>
        /// 0:乘客信息 1:车辆信息 2:班次线路信息
        /// </summary>
        public int Flag = 0;
        public Frm_Upload()
        {
            this.Text = "信息上传";
        }

        protected override void run()
        {
            upload();
        }

        private void upload()
        {
            DataTable dt = null;
            try
            {
                if (Flag == 0)
                    dt = DBHelper.SQLite.executeQuery(PublicVar._AppPath + "\\database\\Passenger.db3", "SELECT F_Id FROM T_Person WHERE F_IsUpload='0'");
                else if (Flag == 1)
                    dt = DBHelper.SQLite.executeQuery(PublicVar._AppPath + "\\database\\Config.db3", "SELECT F_CarId FROM T_ConfigInfo WHERE F_IsUpload='0'");
                else
                    dt = DBHelper.SQLite.executeQuery(PublicVar._AppPath + "\\database\\Config.db3", "SELECT F_OrderId FROM T_OrderInfo WHERE F_IsUpload='0'");
                int count = dt == null ? 0 : dt.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    string id = dt.Rows[i][0].ToString();
                    bool ok = Flag == 0 ? ws.UploadPersonInfo(id) == 1 : Flag == 1 ? ws.UploadCarInfo(id) : ws.UploadOrderInfo(id);
                    if (!ok)
                        return;
                }
                ws.onCallWeb(new CallWebEvent("", count == 0 ? "没有需要上传的信息" : "上传完成,共" + count + "条"));
            }
            catch
            { }
            finally
            {
                if (dt != null)
                    dt.Dispose();
            }
        }
    }
}
