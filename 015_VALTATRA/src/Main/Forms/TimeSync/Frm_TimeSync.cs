/*
 * Sets the device clock from the server's (WS.syncDateTime), in a bar like FormActive's that
 * shows WS's progress text.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using VALTATRA.COM;
using VALTATRA.Public;

namespace VALTATRA.Main.Forms.TimeSync
{
    public partial class Frm_TimeSync : Form
    {
        private WS ws;
        public Frm_TimeSync()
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
            Thread t = new Thread(syncDateTime);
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

        private void syncDateTime()
        {
            try
            {
                ws.syncDateTime();
            }
            catch
            { }
        }
    }
}
