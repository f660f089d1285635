/*
 * Lets the operator pick a start and end date and deletes stored inspection records in that range.
 * The type given at construction decides whether person records or car records are deleted.
 * Confirming OK stores the two dates as yyyyMMdd strings and starts a worker thread. The worker
 * calls the matching Check deletion routine and reports progress and outcome through showMsg,
 * which posts to the UI thread. Both menu items stay disabled while the worker runs; on success
 * the form sets DialogResult.OK, and on failure the menus are re-enabled so the operator can
 * retry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace BELVIRA.forms
{
    public class FormCheckClearup : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.MenuItem menuItemOK;
        private System.Windows.Forms.DateTimePicker dateTimeStart;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Label label2;
        private string startDate = "";
        private string endDate = "";
        /// <summary>
        /// "0" selects person check records; any other value selects car check records in
        /// clearupThread.
        /// </summary>
        private string type = "0";

        public FormCheckClearup()
        {
            // The wait cursor set here stays on until the Load handler restores the default
            // cursor.
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
        }

        public FormCheckClearup(string type)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Assigned before InitializeComponent and read later only by the worker thread.
            this.type = type;
            InitializeComponent();
        }

        private void FormCheckClearup_Load(object sender, EventArgs e)
        {
            this.labelMessage.Text = "";
            Cursor.Current = Cursors.Default;
        }

        private void FormCheckClearup_Closed(object sender, EventArgs e)
        {
        }

        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was shown modally, returning Cancel to
            // the caller.
            base.DialogResult = DialogResult.Cancel;
        }

        private void menuItemOK_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("确认要清理核查记录吗?", "确认", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
            if (dialogResult == DialogResult.Yes)
            {
                // Both fields must be written before clearup starts the worker, because
                // clearupThread reads these fields and not the pickers. Only the date part is
                // kept, and neither the order of the two dates nor the gap between them is checked
                // here.
                this.startDate = this.dateTimeStart.Value.ToString("yyyyMMdd");
                this.endDate = this.dateTimeEnd.Value.ToString("yyyyMMdd");
                clearup();
            }
        }

        private delegate void ShowMsgDelegate(int result, string message);

        /// <summary>
        /// Runs on the UI thread. A result of 0 means work is in progress: the menus are disabled
        /// and the message appears in the label. A result of 1 means success: the label is cleared,
        /// the menus are re-enabled, a message box is shown, then DialogResult.OK closes the form.
        /// Any negative value means failure: the label is cleared, the menus are re-enabled and an
        /// error box is shown, leaving the form open. Other positive values do nothing.
        /// </summary>
        private void showMsgDelegate(int result, string message)
        {
            if (0 == result)
            {
                this.menuItemOK.Enabled = false;
                this.menuItemCancel.Enabled = false;
                this.labelMessage.Text = message;
            }
            else if (1 == result)
            {
                this.labelMessage.Text = "";
                this.menuItemOK.Enabled = true;
                this.menuItemCancel.Enabled = true;
                MessageBox.Show(message, "提示", MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
                base.DialogResult = DialogResult.OK;
            }
            else if (result < 0)
            {
                this.labelMessage.Text = "";
                this.menuItemOK.Enabled = true;
                this.menuItemCancel.Enabled = true;
                MessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Called from the worker thread. BeginInvoke queues showMsgDelegate on the UI thread
        /// without waiting, so controls are only touched there. Any exception raised while posting
        /// is swallowed.
        /// </summary>
        private void showMsg(int result, string message)
        {
            try
            {
                ShowMsgDelegate deleg = new ShowMsgDelegate(this.showMsgDelegate);
                object[] arrayObject = { result, message };
                base.BeginInvoke(deleg, arrayObject);
            }
            catch
            {
            }
        }

        private void clearup()
        {
            System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ThreadStart(this.clearupThread));
            try
            {
                // If Start throws, the error is logged and no message is posted, so the menus stay
                // enabled.
                th.Start();
            }
            catch (Exception ex)
            {
                App.MyLog.e("FormCheckClearup->clearup()" + ex.Message);
            }
            finally
            {
                // Clearing the local reference does not stop the thread that was started.
                th = null;
            }
        }

        private void clearupThread()
        {
            // Posted first so the menus are disabled while the deletion runs.
            this.showMsg(0, "正在清理,请稍后...");
            int result = 0;
            if (type == "0")
            {
                result = WeldaVex.impl.Check.clearupCheck(this.startDate, this.endDate);
            }
            else
            {
                result = WeldaVex.impl.Check.clearupCarCheck(this.startDate, this.endDate);
            }
            // Zero or more is reported as success, so a return of 12 shows a message with the
            // count 12. Any negative return is reported as failure.
            if (result >= 0)
            {
                this.showMsg(1, "清理成功,共清理 " + result + " 条");
            }
            else
            {
                this.showMsg(-1, "清理失败,请重新清理");
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.menuItemOK = new System.Windows.Forms.MenuItem();
            this.dateTimeStart = new System.Windows.Forms.DateTimePicker();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.labelMessage = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu
            //
            this.mainMenu.MenuItems.Add(this.menuItemCancel);
            this.mainMenu.MenuItems.Add(this.menuItemOK);
            this.menuItemCancel.Text = "取消F1";
            this.menuItemCancel.Click+=new EventHandler(this.menuItemCancel_Click);
            this.menuItemOK.Text = "确定F2";
            this.menuItemOK.Click+=new EventHandler(this.menuItemOK_Click);

            this.dateTimeStart.Location = new Point(97, 30);
            this.dateTimeStart.Name = "dateTimeStart";
            this.dateTimeStart.Size=new System.Drawing.Size(110, 22);
            this.dateTimeStart.TabIndex = 0;
            this.dateTimeEnd.Location = new Point(97, 70);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(110, 22);
            this.dateTimeEnd.TabIndex = 1;
            this.label1.Location = new Point(33, 33);
            this.label1.Name = "label1";
            this.label1.Size=new System.Drawing.Size(63, 15);
            this.label1.Text = "开始时间:";
            this.labelMessage.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelMessage.Location = new Point(0, 127);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(240, 20);
            this.labelMessage.Text = "Clearuping...";
            this.labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            //
            this.label2.Location = new Point(33, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 15);
            this.label2.Text = "结束时间:";
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimeEnd);
            this.Controls.Add(this.dateTimeStart);
            this.Menu = this.mainMenu;
            this.Name = "FormCheckClearup";
            this.Text = "清理核查记录";
            this.Load += new EventHandler(this.FormCheckClearup_Load);
            this.Closed += new EventHandler(this.FormCheckClearup_Closed);
            this.ResumeLayout(false);
        }
    }
}
