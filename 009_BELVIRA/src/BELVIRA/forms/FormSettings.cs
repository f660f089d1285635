/*
 * A two-tab Windows CE settings form that edits the values held by App.MyConfig. The constructor
 * shows a wait cursor, and FormSettings_Load clears it after both tabs are filled from the config
 * and the device id. The Apply menu item acts only on the tab currently shown. It validates that
 * tab's text boxes, writes them through the MyConfig setters, and reloads them on success. Each
 * editable text box picks an input method for the shared InputPanel when it gains focus.
 */
#region system default using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace BELVIRA.Forms
{
	/// <summary>
	/// FormSettings 的摘要说明。
	/// </summary>
	public class FormSettings : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu;
        /// <summary>
        /// The soft input panel is created inside components, so Dispose releases it. It is passed
        /// to the Utils.InputMethod calls in the GotFocus handlers.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private MenuItem menuItemBack;
        private MenuItem menuItemApply;
        private TabPage tabPageOther;
        private Panel panel1;
        private RadioButton radioButtonNew;
        private RadioButton radioButtonOld;
        private TextBox textBoxLogNum;
        private Label label16;
        private Label label15;
        private Label label14;
        private TabPage tabPageCompany;
        private TextBox textBoxDeviceNum;
        private TextBox textBoxCompanyName;
        private TextBox textBoxCompanyId;
        private Label label3;
        private Label label2;
        private Label label1;
        private TabControl tabCtrlSettings;
        private Button buttonFocus;
        private TextBox textBoxImei;
        private Label label5;

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器支持所必需的
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemApply = new System.Windows.Forms.MenuItem();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.tabPageOther = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonNew = new System.Windows.Forms.RadioButton();
            this.radioButtonOld = new System.Windows.Forms.RadioButton();
            this.textBoxLogNum = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.buttonFocus = new System.Windows.Forms.Button();
            this.tabPageCompany = new System.Windows.Forms.TabPage();
            this.textBoxImei = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxDeviceNum = new System.Windows.Forms.TextBox();
            this.textBoxCompanyName = new System.Windows.Forms.TextBox();
            this.textBoxCompanyId = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabCtrlSettings = new System.Windows.Forms.TabControl();
            this.tabPageOther.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPageCompany.SuspendLayout();
            this.tabCtrlSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemBack);
            this.mainMenu.MenuItems.Add(this.menuItemApply);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "返回F1";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // menuItemApply
            // 
            this.menuItemApply.Text = "应用F2";
            this.menuItemApply.Click += new System.EventHandler(this.menuItemApply_Click);
            // 
            // tabPageOther
            // 
            this.tabPageOther.Controls.Add(this.panel1);
            this.tabPageOther.Controls.Add(this.textBoxLogNum);
            this.tabPageOther.Controls.Add(this.label16);
            this.tabPageOther.Controls.Add(this.label15);
            this.tabPageOther.Controls.Add(this.label14);
            this.tabPageOther.Controls.Add(this.buttonFocus);
            this.tabPageOther.Location = new System.Drawing.Point(0, 0);
            this.tabPageOther.Name = "tabPageOther";
            this.tabPageOther.Size = new System.Drawing.Size(232, 280);
            this.tabPageOther.Text = "其他设置";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonNew);
            this.panel1.Controls.Add(this.radioButtonOld);
            this.panel1.Location = new System.Drawing.Point(0, 85);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 49);
            // 
            // radioButtonNew
            // 
            this.radioButtonNew.Checked = true;
            this.radioButtonNew.Location = new System.Drawing.Point(3, 3);
            this.radioButtonNew.Name = "radioButtonNew";
            this.radioButtonNew.Size = new System.Drawing.Size(128, 20);
            this.radioButtonNew.TabIndex = 11;
            this.radioButtonNew.Text = "IDC Reader V1.1";
            // 
            // radioButtonOld
            // 
            this.radioButtonOld.Location = new System.Drawing.Point(3, 28);
            this.radioButtonOld.Name = "radioButtonOld";
            this.radioButtonOld.Size = new System.Drawing.Size(128, 20);
            this.radioButtonOld.TabIndex = 12;
            this.radioButtonOld.TabStop = false;
            this.radioButtonOld.Text = "IDC Reader V1.0";
            // 
            // textBoxLogNum
            // 
            this.textBoxLogNum.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxLogNum.Location = new System.Drawing.Point(3, 21);
            this.textBoxLogNum.MaxLength = 5;
            this.textBoxLogNum.Name = "textBoxLogNum";
            this.textBoxLogNum.Size = new System.Drawing.Size(100, 21);
            this.textBoxLogNum.TabIndex = 5;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(3, 69);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(149, 15);
            this.label16.Text = "二代身份证读卡器版本:";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(103, 24);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 15);
            this.label15.Text = "条系统日志";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(3, 5);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(164, 15);
            this.label14.Text = "在设备上,最多保存:";
            // 
            // buttonFocus
            // 
            this.buttonFocus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonFocus.Location = new System.Drawing.Point(82, 30);
            this.buttonFocus.Name = "buttonFocus";
            this.buttonFocus.Size = new System.Drawing.Size(21, 12);
            this.buttonFocus.TabIndex = 105;
            this.buttonFocus.Text = "焦点";
            this.buttonFocus.Visible = false;
            // 
            // tabPageCompany
            // 
            this.tabPageCompany.Controls.Add(this.textBoxImei);
            this.tabPageCompany.Controls.Add(this.label5);
            this.tabPageCompany.Controls.Add(this.textBoxDeviceNum);
            this.tabPageCompany.Controls.Add(this.textBoxCompanyName);
            this.tabPageCompany.Controls.Add(this.textBoxCompanyId);
            this.tabPageCompany.Controls.Add(this.label3);
            this.tabPageCompany.Controls.Add(this.label2);
            this.tabPageCompany.Controls.Add(this.label1);
            this.tabPageCompany.Location = new System.Drawing.Point(0, 0);
            this.tabPageCompany.Name = "tabPageCompany";
            this.tabPageCompany.Size = new System.Drawing.Size(240, 283);
            this.tabPageCompany.Text = "使用单位";
            // 
            // textBoxImei
            // 
            this.textBoxImei.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxImei.Enabled = false;
            this.textBoxImei.Location = new System.Drawing.Point(3, 19);
            this.textBoxImei.Name = "textBoxImei";
            this.textBoxImei.ReadOnly = true;
            this.textBoxImei.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxImei.Size = new System.Drawing.Size(230, 21);
            this.textBoxImei.TabIndex = 19;
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label5.Location = new System.Drawing.Point(3, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 15);
            this.label5.Text = "设备编号(IMEI):";
            // 
            // textBoxDeviceNum
            // 
            this.textBoxDeviceNum.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxDeviceNum.Location = new System.Drawing.Point(3, 158);
            this.textBoxDeviceNum.MaxLength = 3;
            this.textBoxDeviceNum.Name = "textBoxDeviceNum";
            this.textBoxDeviceNum.Size = new System.Drawing.Size(230, 21);
            this.textBoxDeviceNum.TabIndex = 14;
            this.textBoxDeviceNum.GotFocus += new System.EventHandler(this.textBoxDeviceNum_GotFocus);
            // 
            // textBoxCompanyName
            // 
            this.textBoxCompanyName.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxCompanyName.Location = new System.Drawing.Point(3, 98);
            this.textBoxCompanyName.MaxLength = 20;
            this.textBoxCompanyName.Multiline = true;
            this.textBoxCompanyName.Name = "textBoxCompanyName";
            this.textBoxCompanyName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxCompanyName.Size = new System.Drawing.Size(230, 40);
            this.textBoxCompanyName.TabIndex = 4;
            this.textBoxCompanyName.GotFocus += new System.EventHandler(this.textBoxCompanyName_GotFocus);
            // 
            // textBoxCompanyId
            // 
            this.textBoxCompanyId.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxCompanyId.Location = new System.Drawing.Point(3, 58);
            this.textBoxCompanyId.MaxLength = 13;
            this.textBoxCompanyId.Name = "textBoxCompanyId";
            this.textBoxCompanyId.Size = new System.Drawing.Size(230, 21);
            this.textBoxCompanyId.TabIndex = 3;
            this.textBoxCompanyId.GotFocus += new System.EventHandler(this.textBoxCompanyId_GotFocus);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 143);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 15);
            this.label3.Text = "设备序号:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 15);
            this.label2.Text = "检查站名称:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 15);
            this.label1.Text = "检查站编码:";
            // 
            // tabCtrlSettings
            // 
            this.tabCtrlSettings.Controls.Add(this.tabPageCompany);
            this.tabCtrlSettings.Controls.Add(this.tabPageOther);
            this.tabCtrlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlSettings.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlSettings.Name = "tabCtrlSettings";
            this.tabCtrlSettings.SelectedIndex = 0;
            this.tabCtrlSettings.Size = new System.Drawing.Size(240, 306);
            this.tabCtrlSettings.TabIndex = 0;
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.tabCtrlSettings);
            this.Menu = this.mainMenu;
            this.Name = "FormSettings";
            this.Text = "系统设置";
            this.Load += new System.EventHandler(this.FormSettings_Load);
            this.tabPageOther.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPageCompany.ResumeLayout(false);
            this.tabCtrlSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        public FormSettings()
		{
			// The wait cursor stays on through InitializeComponent and the config reads, and is
			// reset only at the end of FormSettings_Load.
			Cursor.Current = Cursors.WaitCursor;
			// Windows 窗体设计器支持所必需的
			InitializeComponent();
		}
        private void FormSettings_Load( object sender, EventArgs e )
        {
            this.loadCompanyInfo();
            this.loadOtherInfo();

            // The panel is disabled after loading, so it stays closed until a text box with a
            // GotFocus handler turns it on.
            this.inputPanel.Enabled = false;
            Cursor.Current = Cursors.Default;
        }


        private void menuItemBack_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        private void menuItemApply_Click( object sender, EventArgs e )
        {
            // Index 0 is the company tab and 1 is the other tab, matching the order of
            // Controls.Add on tabCtrlSettings. Any other index does nothing.
            switch ( this.tabCtrlSettings.SelectedIndex )
            {
                case 0:
                    if ( this.checkCompanyInfo() )
                    {
                        if ( this.applyCompanyInfo() )
                        {
                            // Reloading shows the values as stored. For example, a device number
                            // typed as "7" shows as "007" after the padding in applyCompanyInfo.
                            this.loadCompanyInfo();
                            MessageBox.Show( "使用单位信息设置成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 );
                        }
                        else
                        {
                            MessageBox.Show( "使用单位信息设置失败,请重新再试", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 );
                        }
                    }
                    break;
                case 1:
                    if ( this.checkOtherInfo() )
                    {
                        if ( this.applyOtherInfo() )
                        {
                            this.loadOtherInfo();
                            MessageBox.Show( "其他设置成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 );
                        }
                        else
                        {
                            MessageBox.Show( "其他设置失败,请重新再试", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 );
                        }
                    }
                    break;
            }
        }

        //载入使用单位信息
        private void loadCompanyInfo()
        {
            // The IMEI box is disabled and read-only. It is refreshed on every load, and no apply
            // path ever writes it.
            this.textBoxImei.Text = Utils.Device.getDeviceId();
            this.textBoxDeviceNum.Text = App.MyConfig.getDeviceNum();
            this.textBoxCompanyId.Text = App.MyConfig.getCompanyId();
            this.textBoxCompanyName.Text = App.MyConfig.getCompanyName();
            
            // Focus moves to a radio button instead of a text box, so this call does not fire any
            // of the GotFocus input-method handlers.
            this.radioButtonNew.Focus();
        }
        //载入其他信息
        private void loadOtherInfo()
        {
            textBoxLogNum.Text = App.MyConfig.getMaxLog().ToString();
            
            // The two radio buttons share panel1, so checking one clears the other. True selects
            // "IDC Reader V1.1".
            if ( App.MyConfig.getIsNewDevs() )
            {
                this.radioButtonNew.Checked = true;
            }
            else
            {
                this.radioButtonOld.Checked = true;
            }
        }

        //检查使用单位信息
        private bool checkCompanyInfo()
        {
            //检查站编号
            if ( this.textBoxCompanyId.Text.Trim() == "" )
            {
                MessageBox.Show( "请填写检查站编码", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 );
                return false;
            }
            //检查站名称
            if ( this.textBoxCompanyName.Text.Trim() == "" )
            {
                MessageBox.Show( "请填写检查站名称", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 );
                return false;
            }
            //设备序号
            if ( this.textBoxDeviceNum.Text.Trim() == "" )
            {
                MessageBox.Show( "请填写设备序号", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 );
                return false;
            }
            // This check runs after the empty check, so isNumber is never given an empty string
            // here.
            if ( !Utils.Text.isNumber( this.textBoxDeviceNum.Text.Trim(), false ) )
            {
                MessageBox.Show( "设备序号必须是数字", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 );
                return false;
            }
            return true;
        }

        //检查其他信息
        private bool checkOtherInfo()
        {
            //日志数
            if ( this.textBoxLogNum.Text.Trim() == "" )
            {
                MessageBox.Show( "请填写设备最多保留日志条数", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 );
                return false;
            }
            // MaxLength 5 limits this text to five characters. applyOtherInfo parses it with
            // int.Parse and relies on this check having passed first.
            if ( !Utils.Text.isNumber( this.textBoxLogNum.Text.Trim(), false ) )
            {
                MessageBox.Show( "设备最多保留日志条数必须是数字", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 );
                return false;
            }
            return true;
        }

        //应用使用单位信息
        private bool applyCompanyInfo()
        {
            // Each &= evaluates its right side, so every setter runs even after an earlier one
            // fails. OK ends true only if all of them succeed. The company id is stored twice, as
            // the company id and as the checkpoint id.
            bool OK = false;
            OK = App.MyConfig.setCompanyId( this.textBoxCompanyId.Text.Trim() );
            OK &= App.MyConfig.setCheckPointId( this.textBoxCompanyId.Text.Trim() );
            OK &= App.MyConfig.setCompanyName( this.textBoxCompanyName.Text.Trim() );
            // PadLeft pads to three characters: "7" becomes "007" and "42" becomes "042". Because
            // MaxLength is 3, longer input cannot reach this line.
            OK &= App.MyConfig.setDeviceNum(this.textBoxDeviceNum.Text.Trim().PadLeft(3,'0'));
            return OK;
        }

        //应用其他信息
        private bool applyOtherInfo()
        {
            bool OK = false;
            // int.Parse is reached only after checkOtherInfo returns true, in menuItemApply_Click.
            OK = App.MyConfig.setMaxLog( int.Parse( this.textBoxLogNum.Text.Trim() ) );
            if(this.radioButtonNew.Checked == true)
            {
                // true is written when the V1.1 radio button is checked, and false otherwise.
                OK &= App.MyConfig.setIsNewDevs(true);
            }
            else
            {
                OK &= App.MyConfig.setIsNewDevs(false);
            }
            return OK;
        }

        private void textBoxCompanyId_GotFocus( object sender, EventArgs e )
        {
            // The company id and device number boxes call inputPY, while the company name box
            // calls inputQP. All of them pass true.
            Utils.InputMethod.inputPY( this.inputPanel, true );
        }

        private void textBoxCompanyName_GotFocus( object sender, EventArgs e )
        {
            Utils.InputMethod.inputQP( this.inputPanel, true );
        }

        private void textBoxDeviceNum_GotFocus( object sender, EventArgs e )
        {
            Utils.InputMethod.inputPY( this.inputPanel, true );
        }
	}

}
