/*
 * Uploads the records not yet uploaded, in a bar like FormActive's that shows WS's progress text.
 * Flag picks what: 0 passengers (T_Person), 1 the vehicle (T_ConfigInfo), 2 the orders with their
 * routes (T_OrderInfo). Rows go one by one through WS, which marks them; the first refusal stops
 * the run and its message stays shown.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using VALTATRA.COM;
using VALTATRA.Public;

namespace VALTATRA.Main.Forms
{
    public partial class Frm_Upload : Form
    {
        /// <summary>
        /// 0:乘客信息 1:车辆信息 2:班次线路信息
        /// </summary>
        public int Flag = 0;
        private WS ws;
        public Frm_Upload()
        {
            InitializeComponent();
            try
            {
                ws = new WS(PublicVar._CompanyNum);
                ws.CallWebEvent += new CallWebDelegate(showCallWebDelegate);
            }
            catch (Exception ex)
            {
                MsgBox.error(ex.Message);
            }
        }

        private void FormUpload_Load(object sender, EventArgs e)
        {
            Thread t = new Thread(upload);
            t.Start();
            t = null;
        }

        #region 窗体关闭事件
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        delegate void ShowCallWebDelegate(CallWebEvent e);
        public void showCallWeb(CallWebEvent e)
        {
            lblMessage.Text = e.result;
        }
        public void showCallWebDelegate(CallWebEvent e)
        {
            object[] obj = { e };
            this.Invoke(new ShowCallWebDelegate(showCallWeb), obj);
            obj = null;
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
