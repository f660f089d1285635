/*
 * Person and vehicle checks against a blacklist on a small-screen Windows CE form. Two radio
 * buttons switch between the modes by showing or hiding the vehicle panel, which lies over the
 * person fields. Each check button reads its text boxes, calls Compare, saves a record through
 * Check if its checkbox is ticked, and offers a detail list when there is a hit. Some fields take
 * their input only from modal pickers opened in their GotFocus handlers. A shared focus flag stops
 * those handlers from running again while a picker is open, and focus is then moved to a button. A
 * separate button runs an external card-reader program and waits for it to exit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace BELVIRA.forms
{
    /// <summary>
    /// 核查界面
    /// </summary>
    public class FormCheck : System.Windows.Forms.Form
    {
        // 车辆核查
        private System.Windows.Forms.Panel panelTop;
        /// <summary>
        /// Both radio buttons sit in panelTop, so checking one unchecks the other. radioBtnCar
        /// starts checked, so the form opens in vehicle mode.
        /// </summary>
        private System.Windows.Forms.RadioButton radioBtnPerson;
        private System.Windows.Forms.RadioButton radioBtnCar;
        /// <summary>
        /// Docked Fill below panelTop, this panel covers the area where the person controls sit
        /// directly on the form. Its Visible flag is what switches the visible mode.
        /// </summary>
        private System.Windows.Forms.Panel panelCar;
        private System.Windows.Forms.Button buttonCheckCarRecord;
        /// <summary>
        /// Starts checked. It decides whether buttonCheckCar_Click writes a vehicle check record.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSaveCar;
        private System.Windows.Forms.Button buttonCheckCar;
        private System.Windows.Forms.TextBox textBoxCarNumber;
        private System.Windows.Forms.TextBox textBoxOwner;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// textBoxRegion, textBoxLetter and textBoxCarNumber are joined in that order to form the
        /// plate searched by buttonCheckCar_Click.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxLetter;
        private System.Windows.Forms.TextBox textBoxRegion;

        /// <summary>
        /// Owns inputPanel, which is created with this container, so Dispose releases it with the
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.Button buttonClear;
        /// <summary>
        /// Read-only, so its text is set only by the numeric input dialog opened in
        /// textBoxCardId_GotFocus, or cleared by menuItemClear_Click.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxCardId;
        private System.Windows.Forms.TextBox textBoxName;
        /// <summary>
        /// Hidden button that only serves as a focus target. Moving focus here leaves no text box
        /// focused, so the next tap on a box raises GotFocus again.
        /// </summary>
        private System.Windows.Forms.Button buttonFocus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemClear;
        private System.Windows.Forms.Button buttonCheck;
        /// <summary>
        /// Starts checked. It controls whether a person check is saved, and it is passed as "1" or
        /// "0" to the card-reader program.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSave;
        private System.Windows.Forms.Button buttonCheckRecord;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed children are released only on an explicit dispose, not from the finalizer
            // path.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemClear = new System.Windows.Forms.MenuItem();
            this.buttonClear = new System.Windows.Forms.Button();
            this.textBoxCardId = new System.Windows.Forms.TextBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.buttonFocus = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.checkBoxSave = new System.Windows.Forms.CheckBox();
            this.buttonCheckRecord = new System.Windows.Forms.Button();
            // 
            // 车辆核查
            // 
            this.panelTop = new System.Windows.Forms.Panel();
            this.radioBtnPerson = new System.Windows.Forms.RadioButton();
            this.radioBtnCar = new System.Windows.Forms.RadioButton();
            this.panelCar = new System.Windows.Forms.Panel();
            this.buttonCheckCarRecord = new System.Windows.Forms.Button();
            this.checkBoxSaveCar = new System.Windows.Forms.CheckBox();
            this.buttonCheckCar = new System.Windows.Forms.Button();
            this.textBoxCarNumber = new System.Windows.Forms.TextBox();
            this.textBoxOwner = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxLetter = new System.Windows.Forms.TextBox();
            this.textBoxRegion = new System.Windows.Forms.TextBox();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);

            // 车辆核查
            this.panelTop.SuspendLayout();
            this.panelCar.SuspendLayout();

            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemBack);
            this.mainMenu.MenuItems.Add(this.menuItemClear);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "返回F1";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // menuItemClear
            // 
            this.menuItemClear.Text = "清空F2";
            this.menuItemClear.Click += new System.EventHandler(this.menuItemClear_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.BackColor = System.Drawing.Color.OrangeRed;
            this.buttonClear.Location = new System.Drawing.Point(3, 120);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(234, 25);
            this.buttonClear.TabIndex = 14;
            this.buttonClear.Text = "核 查";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // textBoxCardId
            // 
            this.textBoxCardId.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxCardId.Location = new System.Drawing.Point(3, 92);
            this.textBoxCardId.Name = "textBoxCardId";
            this.textBoxCardId.ReadOnly = true;
            this.textBoxCardId.Size = new System.Drawing.Size(234, 21);
            this.textBoxCardId.TabIndex = 12;
            this.textBoxCardId.GotFocus += new System.EventHandler(this.textBoxCardId_GotFocus);
            // 
            // textBoxName
            // 
            this.textBoxName.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxName.Location = new System.Drawing.Point(3, 51);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(234, 21);
            this.textBoxName.TabIndex = 11;
            this.textBoxName.GotFocus += new System.EventHandler(this.textBoxName_GotFocus);
            // 
            // buttonFocus
            // 
            this.buttonFocus.Location = new System.Drawing.Point(165, 72);
            this.buttonFocus.Name = "buttonFocus";
            this.buttonFocus.Size = new System.Drawing.Size(72, 20);
            this.buttonFocus.TabIndex = 13;
            this.buttonFocus.Text = "Focus";
            this.buttonFocus.Visible = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 17);
            this.label2.Text = "身份证号:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 17);
            this.label1.Text = "人员姓名:";
            // 
            // buttonCheck
            // 
            this.buttonCheck.BackColor = System.Drawing.Color.Coral;
            this.buttonCheck.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonCheck.ForeColor = System.Drawing.Color.Black;
            this.buttonCheck.Location = new System.Drawing.Point(0, 276);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new System.Drawing.Size(240, 30);
            this.buttonCheck.TabIndex = 17;
            this.buttonCheck.Text = "使用二代证读卡器核查";
            this.buttonCheck.Visible = false;
            this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
            // 
            // checkBoxSave
            // 
            this.checkBoxSave.Checked = true;
            this.checkBoxSave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSave.Location = new System.Drawing.Point(3, 219);
            this.checkBoxSave.Name = "checkBoxSave";
            this.checkBoxSave.Size = new System.Drawing.Size(100, 20);
            this.checkBoxSave.TabIndex = 20;
            this.checkBoxSave.Text = "保存核查记录";
            // 
            // buttonCheckRecord
            // 
            this.buttonCheckRecord.Location = new System.Drawing.Point(3, 192);
            this.buttonCheckRecord.Name = "buttonCheckRecord";
            this.buttonCheckRecord.Size = new System.Drawing.Size(234, 25);
            this.buttonCheckRecord.TabIndex = 21;
            this.buttonCheckRecord.Text = "查看核查记录";
            this.buttonCheckRecord.Click += new System.EventHandler(this.buttonCheckRecord_Click);
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.White;
            this.panelTop.Controls.Add(this.radioBtnPerson);
            this.panelTop.Controls.Add(this.radioBtnCar);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(240, 30);
            // 
            // radioBtnPerson
            // 
            this.radioBtnPerson.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.radioBtnPerson.Location = new System.Drawing.Point(100, 7);
            this.radioBtnPerson.Name = "radioBtnPerson";
            this.radioBtnPerson.Size = new System.Drawing.Size(90, 20);
            this.radioBtnPerson.TabIndex = 2;
            this.radioBtnPerson.TabStop = false;
            this.radioBtnPerson.Text = "人员核查";
            this.radioBtnPerson.CheckedChanged += new System.EventHandler(this.radioBtnPerson_CheckedChanged);
            // 
            // radioBtnCar
            // 
            this.radioBtnCar.Checked = true;
            this.radioBtnCar.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.radioBtnCar.Location = new System.Drawing.Point(3, 7);
            this.radioBtnCar.Name = "radioBtnCar";
            this.radioBtnCar.Size = new System.Drawing.Size(91, 20);
            this.radioBtnCar.TabIndex = 1;
            this.radioBtnCar.Text = "车辆核查";
            this.radioBtnCar.CheckedChanged += new System.EventHandler(this.radioBtnCar_CheckedChanged);
            // 
            // panelCar
            // 
            this.panelCar.AutoScroll = true;
            this.panelCar.Controls.Add(this.textBoxLetter);
            this.panelCar.Controls.Add(this.textBoxRegion);
            this.panelCar.Controls.Add(this.buttonCheckCarRecord);
            this.panelCar.Controls.Add(this.checkBoxSaveCar);
            this.panelCar.Controls.Add(this.buttonCheckCar);
            this.panelCar.Controls.Add(this.textBoxCarNumber);
            this.panelCar.Controls.Add(this.textBoxOwner);
            this.panelCar.Controls.Add(this.label3);
            this.panelCar.Controls.Add(this.label4);
            this.panelCar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCar.Location = new System.Drawing.Point(0, 30);
            this.panelCar.Name = "panelCar";
            this.panelCar.Size = new System.Drawing.Size(240, 246);
            // 
            // textBoxLetter
            // 
            this.textBoxLetter.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxLetter.Location = new System.Drawing.Point(42, 62);
            this.textBoxLetter.MaxLength = 15;
            this.textBoxLetter.Name = "textBoxLetter";
            this.textBoxLetter.Size = new System.Drawing.Size(36, 21);
            this.textBoxLetter.TabIndex = 68;
            this.textBoxLetter.GotFocus += new System.EventHandler(this.textBoxLetter_GotFocus);
            // 
            // textBoxRegion
            // 
            this.textBoxRegion.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxRegion.Location = new System.Drawing.Point(3, 62);
            this.textBoxRegion.MaxLength = 15;
            this.textBoxRegion.Name = "textBoxRegion";
            this.textBoxRegion.Size = new System.Drawing.Size(38, 21);
            this.textBoxRegion.TabIndex = 67;
            this.textBoxRegion.GotFocus += new System.EventHandler(this.textBoxRegion_GotFocus);
            // 
            // buttonCheckCarRecord
            // 
            this.buttonCheckCarRecord.Location = new System.Drawing.Point(3, 162);
            this.buttonCheckCarRecord.Name = "buttonCheckCarRecord";
            this.buttonCheckCarRecord.Size = new System.Drawing.Size(234, 25);
            this.buttonCheckCarRecord.TabIndex = 29;
            this.buttonCheckCarRecord.Text = "查看核查记录";
            this.buttonCheckCarRecord.Click += new System.EventHandler(this.buttonCheckCarRecord_Click);
            // 
            // checkBoxSaveCar
            // 
            this.checkBoxSaveCar.Checked = true;
            this.checkBoxSaveCar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSaveCar.Location = new System.Drawing.Point(3, 189);
            this.checkBoxSaveCar.Name = "checkBoxSaveCar";
            this.checkBoxSaveCar.Size = new System.Drawing.Size(100, 20);
            this.checkBoxSaveCar.TabIndex = 28;
            this.checkBoxSaveCar.Text = "保存核查记录";
            // 
            // buttonCheckCar
            // 
            this.buttonCheckCar.BackColor = System.Drawing.Color.OrangeRed;
            this.buttonCheckCar.Location = new System.Drawing.Point(3, 90);
            this.buttonCheckCar.Name = "buttonCheckCar";
            this.buttonCheckCar.Size = new System.Drawing.Size(234, 25);
            this.buttonCheckCar.TabIndex = 27;
            this.buttonCheckCar.Text = "核 查";
            this.buttonCheckCar.Click += new System.EventHandler(this.buttonCheckCar_Click);
            // 
            // textBoxCarNumber
            // 
            this.textBoxCarNumber.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxCarNumber.Location = new System.Drawing.Point(79, 62);
            this.textBoxCarNumber.Name = "textBoxCarNumber";
            this.textBoxCarNumber.Size = new System.Drawing.Size(158, 21);
            this.textBoxCarNumber.TabIndex = 25;
            this.textBoxCarNumber.GotFocus += new System.EventHandler(this.textBoxCarNumber_GotFocus);
            // 
            // textBoxOwner
            // 
            this.textBoxOwner.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxOwner.Location = new System.Drawing.Point(3, 21);
            this.textBoxOwner.Name = "textBoxOwner";
            this.textBoxOwner.Size = new System.Drawing.Size(234, 21);
            this.textBoxOwner.TabIndex = 24;
            this.textBoxOwner.GotFocus += new System.EventHandler(this.textBoxOwner_GotFocus);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 17);
            this.label3.Text = "车牌号:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 17);
            this.label4.Text = "车主姓名:";
            // 
            // FormCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.panelCar);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.buttonCheckRecord);
            this.Controls.Add(this.checkBoxSave);
            this.Controls.Add(this.buttonCheck);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.textBoxCardId);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.buttonFocus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu;
            this.Name = "FormCheck";
            this.Text = "核查";
            this.Load += new System.EventHandler(this.FormCheck_Load);
            this.Closed += new System.EventHandler(this.FormCheck_Closed);

            this.panelTop.ResumeLayout(false);
            this.panelCar.ResumeLayout(false);

            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Soft input panel, switched off on load and raised by the GotFocus handlers through
        /// Utils.InputMethod.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        /// <summary>
        /// Re-entrancy guard shared by the picker handlers. When a modal picker closes, focus can
        /// go back to the box that opened it and raise GotFocus again. While this is true, that
        /// second event skips opening another picker.
        /// </summary>
        bool focus = false;

        /// <summary>
        /// 入口
        /// </summary>
        public FormCheck()
        {
            // The wait cursor stays on while controls are built. FormCheck_Load sets it back to
            // the default.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            InitializeComponent();
        }

        /// <summary>
        /// 窗口加载事件
        /// </summary>
        private void FormCheck_Load(object sender, System.EventArgs e)
        {
            // Keeps any text box from holding focus at start. Otherwise a picker dialog or the
            // input panel would open as soon as the form appears.
            this.buttonFocus.Focus();
            inputPanel.Enabled = false;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        private void FormCheck_Closed(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 返回事件
        /// </summary>
        private void menuItemBack_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 清空事件
        /// </summary>
        private void menuItemClear_Click(object sender, System.EventArgs e)
        {
            // Clears the fields of both modes, whichever one is showing. The save checkboxes and
            // the radio selection stay as they are.
            this.textBoxRegion.Text = "";
            this.textBoxLetter.Text = "";
            this.textBoxName.Text = "";
            this.textBoxCardId.Text = "";
            this.textBoxCarNumber.Text = "";
            this.textBoxOwner.Text = "";
        }

        /// <summary>
        /// 身份证号获得焦点
        /// </summary>
        private void textBoxCardId_GotFocus(object sender, System.EventArgs e)
        {
            if (!focus)
            {
                focus = true;
                // The dialog is given the text box itself and writes the entered number into it.
                NumInput.FormInput form = new NumInput.FormInput(this.textBoxCardId, NumInput.FormInput.LocationAlign.LEFT);
                form.ShowDialog();
                form.Dispose();
                form = null;
                // Mono captures the mouse for the clicked box once this handler returns, and
                // gives it the focus back: release both after that.
                BeginInvoke(new MethodInvoker(delegate { textBoxCardId.Capture = false; focus = false; }));
            }
            // Runs whether or not a dialog opened, so the read-only box never keeps focus.
            this.buttonFocus.Focus();
        }

        /// <summary>
        /// 自动读卡
        /// </summary>
        private void buttonCheck_Click(object sender, System.EventArgs e)
        {
            // The photo and XML files in TEMP_DIR are removed before the reader runs. This way
            // only files from this run can be found there afterwards.
            string zppath = App.MyConst.TEMP_DIR + @"\zp.jpg";
            string xmlpath = App.MyConst.TEMP_DIR + @"\wz.xml";

            #region 清空证照
            if (System.IO.Directory.Exists(App.MyConst.TEMP_DIR))
            {
                System.IO.File.Delete(zppath);
                System.IO.File.Delete(xmlpath);
            }
            else
            {
                // Only the directory is created here. Because the directory did not exist, there
                // are no old files to delete.
                System.IO.Directory.CreateDirectory(App.MyConst.TEMP_DIR);
            }
            #endregion

            // The reader executable depends on the device generation reported by MyConfig:
            // READER_NEW by default, READER_OLD for older devices.
            string path = App.MyConst.READER_NEW;

            // 老版本设备
            if (!App.MyConfig.getIsNewDevs())
            {
                path = App.MyConst.READER_OLD;
            }

            System.Diagnostics.Process p = null;
            bool started = false;
            try
            {
                p = new System.Diagnostics.Process();
                p.StartInfo.FileName = path;
                // Three space-separated arguments: a fixed "1", the save flag from checkBoxSave,
                // and the current user name. For example, with the box ticked the result is "1 1 "
                // followed by the user name.
                p.StartInfo.Arguments = String.Format(
                    "{0} {1} {2}",
                    "1",
                    this.checkBoxSave.Checked ? "1" : "0",
                    App.MyConfig.getUserName()
                    );
                p.Start();
                started = true;
                // Blocks the UI thread until the reader program exits, so this form cannot respond
                // meanwhile.
                p.WaitForExit();
            }
            catch (Exception ex)
            {
                // A failure to start or wait is logged with its message and shown to the user. The
                // handler then returns normally.
                App.MyLog.e("Reader:" + ex.Message);
                MessageBox.Show("启动读卡器失败,请重新再试.若问题依然存在，请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // started tells apart a process that never launched from one that did. Close is
                // called only on a launched process that is still running, and Dispose is called
                // in every case where an object was created.
                if (p != null)
                {
                    // 没有退出
                    if (started && !p.HasExited)
                    {
                        p.Close();
                    }
                    p.Dispose();
                    p = null;
                }
            }
        }

        /// <summary>
        /// 人员核查事件
        /// </summary>
        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            // The card number is trimmed before use, but the name is passed to Compare and
            // saveCheckPerson untrimmed. A name of only spaces still counts as blank in the check
            // below.
            string cardId = this.textBoxCardId.Text.Trim();
            string name = this.textBoxName.Text;

            // At least one of card number or name must be non-blank. Either one alone is enough to
            // run a check.
            if (cardId.Trim() == "" && name.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show("请输入待核查人员的身份证号或姓名", "注意", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            // 设为不可用
            this.buttonClear.Enabled = false;

            // 是否比对成功
            if (WeldaVex.impl.Compare.execute(name, cardId))
            {
                // 选中核查记录
                if (this.checkBoxSave.Checked)
                {
                    // Saves the record with the hit flag set to true. The else branch saves it
                    // with false.
                    WeldaVex.impl.Check.saveCheckPerson(name, cardId, true);
                }

                // 询问
                if (System.Windows.Forms.MessageBox.Show("发现黑名单人员!\r\n是否马上查看比对详情?",
                    "注意",
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Warning,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1)
                    == System.Windows.Forms.DialogResult.Yes)
                {
                    // Opens the detail list modally with the same name and card number. It is
                    // disposed once the dialog closes.
                    WeldaVex.forms.FormCmpList form = new WeldaVex.forms.FormCmpList(name, cardId, true);
                    form.ShowDialog();
                    form.Dispose();
                    form = null;
                }
            }
            else
            {
                // 选中核查记录
                if (this.checkBoxSave.Checked)
                {
                    WeldaVex.impl.Check.saveCheckPerson(name, cardId, false);
                }

                // 弹出提示框
                System.Windows.Forms.MessageBox.Show("核查完毕,未发现黑名单人员",
                    "提示",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            // 设为可用
            this.buttonClear.Enabled = true;
        }

        /// <summary>
        /// 查看核查记录事件
        /// </summary>
        private void buttonCheckRecord_Click(object sender, System.EventArgs e)
        {
            // Modal list of saved person check records, disposed once it closes.
            FormCheckList form = new FormCheckList();
            form.ShowDialog();
            form.Dispose();
            form = null;
        }

        /// <summary>
        /// 车辆核查选择按钮
        /// </summary>
        private void radioBtnCar_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being unchecked and the one being checked.
            // Only the newly checked button acts.
            if (this.radioBtnCar.Checked)
            {
                this.panelCar.Visible = true;

                // The card-reader button belongs to person mode and is hidden while the vehicle
                // panel shows.
                this.buttonCheck.Visible = false;
            }
        }

        /// <summary>
        /// 人员核查选择按钮
        /// </summary>
        private void radioBtnPerson_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioBtnPerson.Checked)
            {
                this.panelCar.Visible = false;

                this.buttonCheck.Visible = true;
            }
        }

        /// <summary>
        /// 车辆核查事件
        /// </summary>
        private void buttonCheckCar_Click(object sender, System.EventArgs e)
        {
            // Only the number part is trimmed and upper-cased. Region and letter are taken as they
            // are. For example, region "R", letter "A" and number " b12 " give "RAb12" upper-cased
            // on the number only: "RAB12".
            string carNumber = this.textBoxRegion.Text + this.textBoxLetter.Text + this.textBoxCarNumber.Text.Trim().ToUpper();
            string owner = this.textBoxOwner.Text;

            // At least one of plate or owner must be non-blank before Compare.executeCar runs.
            if (carNumber.Trim() == "" && owner.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show("请输入待核查车辆的车主姓名或车牌号", "注意", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            // 设为不可用
            this.buttonCheckCar.Enabled = false;

            // 是否比对成功
            if (WeldaVex.impl.Compare.executeCar(owner, carNumber))
            {
                // 选中核查记录
                if (this.checkBoxSaveCar.Checked)
                {
                    WeldaVex.impl.Check.saveCheckCar(owner, carNumber, true);
                }

                // 询问
                if (System.Windows.Forms.MessageBox.Show("发现黑名单车辆!\r\n是否马上查看比对详情?",
                    "注意",
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Warning,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1)
                    == System.Windows.Forms.DialogResult.Yes)
                {
                    // This constructor takes the plate first and the owner second, which is the
                    // reverse of the executeCar and saveCheckCar calls above.
                    WeldaVex.forms.FormCmpCarList form = new WeldaVex.forms.FormCmpCarList(carNumber, owner, true);
                    form.ShowDialog();
                    form.Dispose();
                    form = null;
                }
            }
            else
            {
                // 选中核查记录
                if (this.checkBoxSaveCar.Checked)
                {
                    WeldaVex.impl.Check.saveCheckCar(owner, carNumber, false);
                }

                // 弹出提示框
                System.Windows.Forms.MessageBox.Show("核查完毕,未发现黑名单车辆",
                    "提示",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            // 设为可用
            this.buttonCheckCar.Enabled = true;
        }

        /// <summary>
        /// 查看核查记录事件
        /// </summary>
        private void buttonCheckCarRecord_Click(object sender, System.EventArgs e)
        {
            // Modal list of saved vehicle check records, disposed once it closes.
            FormCheckCarList form = new FormCheckCarList();
            form.ShowDialog();
            form.Dispose();
            form = null;
        }

        /// <summary>
        /// 车牌号区域 获得焦点事件
        /// </summary>
        private void textBoxRegion_GotFocus(object sender, EventArgs e)
        {
            if (!focus)
            {
                focus = true;
                // The picker offers entries from the T_RegionArea table of the DB_DIC_BLACKLIST
                // dictionary and writes the chosen one into textBoxRegion.
                DicPicker.FormDicPicker form = new DicPicker.FormDicPicker(this.textBoxRegion, "车牌号区域",
                    App.MyConst.DB_DIC_BLACKLIST, "T_RegionArea");
                form.ShowDialog();
                form.Dispose();
                form = null;
                // Reset right after the modal dialog returns. The card-number handler instead
                // defers its reset through BeginInvoke.
                focus = false;
            }
            // Focus moves to the check button so that a later tap on the region box opens the
            // picker again.
            this.buttonCheckCar.Focus();
        }

        /// <summary>
        /// 车牌号字母 获得焦点事件
        /// </summary>
        private void textBoxLetter_GotFocus(object sender, EventArgs e)
        {
            if (!focus)
            {
                focus = true;
                // Same pattern as the region picker, using the T_Letter table to fill
                // textBoxLetter.
                DicPicker.FormDicPicker form = new DicPicker.FormDicPicker(this.textBoxLetter, "车牌号字母",
                    App.MyConst.DB_DIC_BLACKLIST, "T_Letter");
                form.ShowDialog();
                form.Dispose();
                form = null;
                focus = false;
            }
            this.buttonCheckCar.Focus();
        }

        /// <summary>
        /// 获得焦点事件
        /// </summary>
        private void textBoxOwner_GotFocus(object sender, EventArgs e)
        {
            // Owner and person name both use inputQP. The plate number uses inputPY instead.
            Utils.InputMethod.inputQP(inputPanel, true);
        }

        /// <summary>
        /// 获得焦点事件
        /// </summary>
        private void textBoxName_GotFocus(object sender, EventArgs e)
        {
            Utils.InputMethod.inputQP(inputPanel, true);
        }

        /// <summary>
        /// 车牌号 获得焦点事件
        /// </summary>
        private void textBoxCarNumber_GotFocus(object sender, EventArgs e)
        {
            // Raises the input panel in its inputPY mode. No handler in this form lowers it again.
            Utils.InputMethod.inputPY(inputPanel, true);
        }
    }
}
