using System;
using System.Windows.Forms;

namespace BELVIRA.forms
{
    public partial class FormDeleteBatch : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.MenuItem menuItemOK;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;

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
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemCancel);
            this.mainMenu.MenuItems.Add(this.menuItemOK);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Text = "取消F1";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // menuItemOK
            // 
            this.menuItemOK.Text = "确定F2";
            this.menuItemOK.Click += new System.EventHandler(this.menuItemOK_Click);
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Location = new System.Drawing.Point(98, 82);
            this.dateTimePickerEnd.MaxDate = new System.DateTime(2113, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerEnd.MinDate = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(105, 22);
            this.dateTimePickerEnd.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(38, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 15);
            this.label2.Text = "开始时间:";
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.Location = new System.Drawing.Point(98, 45);
            this.dateTimePickerStart.MaxDate = new System.DateTime(2113, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerStart.MinDate = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new System.Drawing.Size(105, 22);
            this.dateTimePickerStart.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 15);
            this.label1.Text = "按采集时间批量删除已上传记录";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(38, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 15);
            this.label3.Text = "截止时间:";
            // 
            // FormDeleteBatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.dateTimePickerEnd);
            this.Controls.Add(this.dateTimePickerStart);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Menu = this.mainMenu;
            this.Name = "FormDeleteBatch";
            this.Text = "批量删除";
            this.Load += new System.EventHandler(this.FormDeleteBatch_Load);
            this.Closed += new System.EventHandler(this.FormDeleteBatch_Closed);
            this.ResumeLayout(false);

        }
         
        
        public string startDate ="";
        public string endDate = "";
        private FormDeleteBatch.FormType formType;
        public enum FormType
        {
            FORM_CAR = 0,
            FORM_PERSON = 1,
            FORM_ARTICLE = 2
        }
        private string carId;
        public FormDeleteBatch(FormDeleteBatch.FormType formType)
        {
            this.formType = formType;
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
            
        }
        public FormDeleteBatch(string carId,FormDeleteBatch.FormType formType)
        {
            this.formType = formType;
            this.carId = carId;
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
        }
        private void FormDeleteBatch_Load(object sender, EventArgs e)
        {        
            Cursor.Current = Cursors.Default;
        }



        private void FormDeleteBatch_Closed(object sender, EventArgs e)
        {         

        }

        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void menuItemOK_Click(object sender, EventArgs e)
        {
            // By day: both pickers start at now, the start made a moment after the end.
            if (DateTime.Compare(this.dateTimePickerStart.Value.Date, this.dateTimePickerEnd.Value.Date) > 0)
            {
                MessageBox.Show("您选择的时间段有误,请重新选择", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            
            DialogResult result = MessageBox.Show(String.Format("确定要删除在\r\n{0}~{1}\r\n之间采集的" + (this.formType == FormType.FORM_CAR ? "车辆" : this.formType == FormType.FORM_PERSON ? "人员" : "物品") + "的信息吗?", this.dateTimePickerStart.Value.ToString("yyyy-MM-dd"), this.dateTimePickerEnd.Value.ToString("yyyy-MM-dd")), "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                Cursor.Current = Cursors.WaitCursor;
                this.startDate = this.dateTimePickerStart.Value.ToString("yyyyMMdd000000");
                this.endDate = this.dateTimePickerEnd.Value.ToString("yyyyMMdd235959");
                int num = 0;
                if (this.formType == FormType.FORM_CAR)
                {
                    num = BELVIRA.impl.Car.deleteBatch(this.startDate, this.endDate);
                }
                else if (this.formType == FormType.FORM_PERSON)
                {
                    num = BELVIRA.impl.Person.deleteBatch(this.carId, this.startDate, this.endDate);
                }
                else if (this.formType == FormType.FORM_ARTICLE)
                {
                    num = BELVIRA.impl.Article.deleteBatch(this.carId, this.startDate, this.endDate);
                }
                Cursor.Current = Cursors.Default;
                if (num >= 0)
                {
                    MessageBox.Show("批量删除成功,共删除" + num + "条记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                else
                {
                    MessageBox.Show("批量删除失败,请重新再试", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
        }

    }
}
