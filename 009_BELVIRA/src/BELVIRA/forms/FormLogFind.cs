/*
 * A search dialog that turns a date range and a log level into an SQL WHERE clause held in the
 * public whereCase field. The two date pickers copy their chosen day into read-only text boxes.
 * Pressing OK runs makeWhereCase, which builds the clause from those boxes and the radio buttons,
 * then closes the dialog with OK. Clear resets the boxes, the level, the picker flags and the
 * clause.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Models;

using Utils;
using DBHelper;
using DicPicker;

namespace BELVIRA.forms
{
    public class FormLogFind : Form
    {
        /// <summary>
        /// These flags are set by the DropDown handlers and read by the GotFocus handlers. Until a
        /// picker has been opened once, it does not write its date into its box when it gets focus.
        /// </summary>
        bool starTimeEnable = false;
        bool endTimeEnable = false;


        /// <summary>
        /// Holds either an empty string or text starting with " WHERE", so it can be appended
        /// directly to a query.
        /// </summary>
        public string whereCase = "";

        public FormLogFind()
        {
            // The wait cursor covers building the controls; the Load handler puts back the default
            // cursor.
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();

        }

        private void FormLogFind_Load(object sender, EventArgs e)
        {

            Cursor.Current = Cursors.Default;
        }
        private void FormLogFind_Closed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 清空数据
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            this.textBoxTimeStart.Text = "";
            this.textBoxTimeEnd.Text = "";
            // Choosing the All option adds no Level condition to the clause.
            this.radioButtonAll.Checked = true;
            this.whereCase = "";
            this.starTimeEnable = false;
            this.endTimeEnable = false;
        }



        //菜单点击事件
        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves whereCase as it was, so an earlier clause survives.
            DialogResult = DialogResult.Cancel;
        }

        private void menuItemOK_Click(object sender, EventArgs e)
        {

            makeWhereCase();
            DialogResult = DialogResult.OK;
        }

        private void makeWhereCase()
        {

            // Reset first, so pressing OK again does not append to the previous clause.
            whereCase = "";
            string timeStart = "";
            string timeEnd = "";

            //处理日志时间条件
            if (this.textBoxTimeStart.Text.Trim() != "" && this.textBoxTimeEnd.Text.Trim() != "")
            {
                // Adding 000000 to the start and 235959 to the end stretches the bounds to the
                // first and last second of the chosen days. Because BETWEEN is inclusive, entries
                // from both end days are kept.
                timeStart = Utils.DateTime.toShort(this.textBoxTimeStart.Text) + "000000";
                timeEnd = Utils.DateTime.toShort(this.textBoxTimeEnd.Text) + "235959";
                this.whereCase = " WHERE (Time BETWEEN '" + timeStart + "' AND '" + timeEnd + "')";

            }
            else if (this.textBoxTimeStart.Text.Trim() != "" && this.textBoxTimeEnd.Text.Trim() == "")
            {
                timeStart = Utils.DateTime.toShort(this.textBoxTimeStart.Text) + "000000";
                this.whereCase = " WHERE Time>='" + timeStart + "'";

            }
            else if (this.textBoxTimeStart.Text.Trim() == "" && this.textBoxTimeEnd.Text.Trim() != "")
            {
                timeEnd = Utils.DateTime.toShort(this.textBoxTimeEnd.Text) + "235959";
                this.whereCase = " WHERE Time<='" + timeEnd + "'";
            }

            //处理日志类型条件
            if (this.radioButtonError.Checked)
            {
                // The level condition either opens the clause or joins it with AND. For example, a
                // start date with Error selected gives " WHERE Time>='…000000' AND Level='E'".
                if (this.whereCase.Trim() == "")
                    this.whereCase = " WHERE Level='E'";
                else
                    this.whereCase += " AND Level='E'";
            }
            else if (this.radioButtonRun.Checked)
            {
                if (this.whereCase.Trim() == "")
                    this.whereCase = " WHERE Level='V'";
                else
                    this.whereCase += " AND Level='V'";
            }

        }

        // The drop-down arms the fill, not a lost focus: Mono takes the focus off and back while the form opens.
        private void dateTimePickerStart_DropDown(object sender, EventArgs e)
        {
            this.starTimeEnable = true;
        }

        private void dateTimePickerStart_GotFocus(object sender, EventArgs e)
        {
            if (this.starTimeEnable)
            {
                // Both text boxes are read-only, so these handlers are the only way a date reaches
                // them. The dates are written as yyyy-MM-dd.
                this.textBoxTimeStart.Text = this.dateTimePickerStart.Value.ToString("yyyy-MM-dd");
            }
        }

        private void dateTimePickerEnd_DropDown(object sender, EventArgs e)
        {
            this.endTimeEnable = true;
        }

        private void dateTimePickerEnd_GotFocus(object sender, EventArgs e)
        {
            if (this.endTimeEnable)
            {
                this.textBoxTimeEnd.Text = this.dateTimePickerEnd.Value.ToString("yyyy-MM-dd");
            }
        }


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu;
        private MenuItem menuItemCancel;
        private MenuItem menuItemOK;
        private Label label1;
        private DateTimePicker dateTimePickerStart;
        private DateTimePicker dateTimePickerEnd;
        private Label label3;
        private Panel panelLogLevel;
        private RadioButton radioButtonError;
        private RadioButton radioButtonRun;
        private RadioButton radioButtonAll;
        private Label label2;
        private Label label4;
        private TextBox textBoxTimeStart;
        private TextBox textBoxTimeEnd;
        private Button buttonClear;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container, and only when called from Dispose rather than
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.menuItemOK = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.panelLogLevel = new System.Windows.Forms.Panel();
            this.radioButtonError = new System.Windows.Forms.RadioButton();
            this.radioButtonRun = new System.Windows.Forms.RadioButton();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxTimeStart = new System.Windows.Forms.TextBox();
            this.textBoxTimeEnd = new System.Windows.Forms.TextBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.panelLogLevel.SuspendLayout();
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
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 15);
            this.label1.Text = "日志时间:";
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.Location = new System.Drawing.Point(130, 25);
            this.dateTimePickerStart.MaxDate = new System.DateTime(2113, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerStart.MinDate = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new System.Drawing.Size(32, 22);
            this.dateTimePickerStart.TabIndex = 1;
            this.dateTimePickerStart.GotFocus += dateTimePickerStart_GotFocus;
            this.dateTimePickerStart.DropDown += dateTimePickerStart_DropDown;
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Location = new System.Drawing.Point(130, 50);
            this.dateTimePickerEnd.MaxDate = new System.DateTime(2113, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerEnd.MinDate = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(32, 22);
            this.dateTimePickerEnd.TabIndex = 2;
            this.dateTimePickerEnd.GotFocus += dateTimePickerEnd_GotFocus;
            this.dateTimePickerEnd.DropDown += dateTimePickerEnd_DropDown;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 15);
            this.label3.Text = "日志类型:";
            // 
            // panelLogLevel
            // 
            this.panelLogLevel.Controls.Add(this.radioButtonError);
            this.panelLogLevel.Controls.Add(this.radioButtonRun);
            this.panelLogLevel.Controls.Add(this.radioButtonAll);
            this.panelLogLevel.Location = new System.Drawing.Point(0, 119);
            this.panelLogLevel.Name = "panelLogLevel";
            this.panelLogLevel.Size = new System.Drawing.Size(240, 70);
            // 
            // radioButtonError
            // 
            this.radioButtonError.Location = new System.Drawing.Point(3, 47);
            this.radioButtonError.Name = "radioButtonError";
            this.radioButtonError.Size = new System.Drawing.Size(100, 20);
            this.radioButtonError.TabIndex = 2;
            this.radioButtonError.TabStop = false;
            this.radioButtonError.Text = "异常日志";
            // 
            // radioButtonRun
            // 
            this.radioButtonRun.Location = new System.Drawing.Point(3, 24);
            this.radioButtonRun.Name = "radioButtonRun";
            this.radioButtonRun.Size = new System.Drawing.Size(100, 20);
            this.radioButtonRun.TabIndex = 1;
            this.radioButtonRun.TabStop = false;
            this.radioButtonRun.Text = "运行日志";
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.Checked = true;
            this.radioButtonAll.Location = new System.Drawing.Point(3, 1);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(100, 20);
            this.radioButtonAll.TabIndex = 0;
            this.radioButtonAll.Text = "全部日志";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 15);
            this.label2.Text = "开始时间:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 15);
            this.label4.Text = "结束时间:";
            // 
            // textBoxTimeStart
            // 
            this.textBoxTimeStart.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxTimeStart.Location = new System.Drawing.Point(58, 25);
            this.textBoxTimeStart.Multiline = true;
            this.textBoxTimeStart.Name = "textBoxTimeStart";
            this.textBoxTimeStart.ReadOnly = true;
            this.textBoxTimeStart.Size = new System.Drawing.Size(90, 22);
            this.textBoxTimeStart.TabIndex = 12;
            // 
            // textBoxTimeEnd
            // 
            this.textBoxTimeEnd.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxTimeEnd.Location = new System.Drawing.Point(58, 50);
            this.textBoxTimeEnd.Multiline = true;
            this.textBoxTimeEnd.Name = "textBoxTimeEnd";
            this.textBoxTimeEnd.ReadOnly = true;
            this.textBoxTimeEnd.Size = new System.Drawing.Size(90, 22);
            this.textBoxTimeEnd.TabIndex = 13;
            // 
            // buttonClear
            // 
            this.buttonClear.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonClear.Location = new System.Drawing.Point(0, 281);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(240, 25);
            this.buttonClear.TabIndex = 14;
            this.buttonClear.Text = "清空查询条件";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // FormLogFind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxTimeEnd);
            this.Controls.Add(this.textBoxTimeStart);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.dateTimePickerEnd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panelLogLevel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerStart);
            this.Menu = this.mainMenu;
            this.Name = "FormLogFind";
            this.Text = "日志查询";
            this.Load += new System.EventHandler(this.FormLogFind_Load);
            this.Closed += new System.EventHandler(this.FormLogFind_Closed);
            this.panelLogLevel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }
}
