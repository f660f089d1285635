/*
 * A borderless orange strip that, once loaded, calls ws.activeDevice with the public imei field on
 * a background thread and shows each result text it receives. The event handler passes updates to
 * the form's own thread through Invoke before touching the label. imei must be assigned before the
 * form is shown.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using VALTATRA.COM;
using VALTATRA.Public;

namespace VALTATRA.Main.Forms.SystemSet
{
    public partial class FormActive : Form
    {
        public string imei;
        protected WS ws;
        public FormActive()
        {
            InitializeComponent();
            try
            {
                ws = new WS(PublicVar._CompanyNum);
                ws.CallWebEvent += new CallWebDelegate(showCallWebDelegate);
            }
            catch (Exception ex)
            {
                // If construction fails, the error is shown and ws stays null. The later
                // activeDevice call then throws, and its catch swallows that.
                MsgBox.error(ex.Message);
            }
        }

        private void FormUpload_Load(object sender, EventArgs e)
        {
            Thread t = new Thread(run);
            t.Start();
            // Clearing the reference does not stop the thread; it keeps running until activeDevice
            // returns.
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
            // Invoke runs showCallWeb on the thread that owns the form and waits for it, so the
            // label is updated there even when the event is raised on the worker thread.
            this.Invoke(new ShowCallWebDelegate(showCallWeb), obj);
            obj = null;
        }

        /// <summary>The call the bar shows the progress of, on its own thread.</summary>
        protected virtual void run()
        {
            activeDevice();
        }

        private void activeDevice()
        {
            try
            {
                ws.activeDevice(imei);
            }
            catch
            { }
        }
    }
}
