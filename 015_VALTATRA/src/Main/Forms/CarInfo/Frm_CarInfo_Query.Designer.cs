using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using VALTATRA.Main.BLL;
using VALTATRA.Public;

 
using VALTATRA.Main.Forms.SystemSet;
namespace VALTATRA.Main.Forms.CarInfo
{
	public class Frm_CarInfo_Query : System.Windows.Forms.Form
	{

        public string filter;//查询条件

        private System.ComponentModel.IContainer components;

        public Frm_CarInfo_Query()
        {
            InitializeComponent();
        }

		#region Windows Form 设计器生成的代码

		/// <summary>
		/// 释放所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.N_Close = new MenuItem();
            this.N_Query = new MenuItem();
            this.Txt_MaxNum = new TextBox();
            this.label18 = new Label();
            this.Txt_Host_Tel = new TextBox();
            this.Txt_Host_Name = new TextBox();
            this.label17 = new Label();
            this.label16 = new Label();
            this.Txt_CarCode = new TextBox();
            this.label1 = new Label();
            this.inputPanel = new InputPanel(this.components);
            this.label2 = new Label();
            this.Rbt_Yes = new RadioButton();
            this.Rbt_No = new RadioButton();
            this.Rbt_All = new RadioButton();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.N_Close);
            this.mainMenu1.MenuItems.Add(this.N_Query);
            // 
            // N_Close
            // 
            this.N_Close.Text = "F1 返回";
            this.N_Close.Click += new System.EventHandler(this.N_Close_Click);
            // 
            // N_Query
            // 
            this.N_Query.Text = "F2 查询";
            this.N_Query.Click += new System.EventHandler(this.N_Query_Click);
            // 
            // Txt_MaxNum
            // 
            this.Txt_MaxNum.Location = new Point(87, 113);
            this.Txt_MaxNum.MaxLength = 3;
            this.Txt_MaxNum.Name = "Txt_MaxNum";
            this.Txt_MaxNum.Size = new Size(145, 21);
            this.Txt_MaxNum.TabIndex = 60;
            this.Txt_MaxNum.GotFocus += new System.EventHandler(this.Txt_MaxNum_GotFocus);
            // 
            // label18
            // 
            this.label18.ForeColor = Color.Black;
            this.label18.Location = new Point(5, 114);
            this.label18.Name = "label18";
            this.label18.Size = new Size(78, 20);
            this.label18.Text = "额定载客数:";
            this.label18.TextAlign = ContentAlignment.TopRight;
            // 
            // Txt_Host_Tel
            // 
            this.Txt_Host_Tel.Location = new Point(87, 79);
            this.Txt_Host_Tel.MaxLength = 11;
            this.Txt_Host_Tel.Name = "Txt_Host_Tel";
            this.Txt_Host_Tel.Size = new Size(145, 21);
            this.Txt_Host_Tel.TabIndex = 59;
            this.Txt_Host_Tel.GotFocus += new System.EventHandler(this.Txt_Host_Tel_GotFocus);
            // 
            // Txt_Host_Name
            // 
            this.Txt_Host_Name.Location = new Point(87, 45);
            this.Txt_Host_Name.MaxLength = 15;
            this.Txt_Host_Name.Name = "Txt_Host_Name";
            this.Txt_Host_Name.Size = new Size(145, 21);
            this.Txt_Host_Name.TabIndex = 58;
            this.Txt_Host_Name.GotFocus += new System.EventHandler(this.Txt_Host_Name_GotFocus);
            // 
            // label17
            // 
            this.label17.ForeColor = Color.Black;
            this.label17.Location = new Point(5, 81);
            this.label17.Name = "label17";
            this.label17.Size = new Size(78, 20);
            this.label17.Text = "车主电话:";
            this.label17.TextAlign = ContentAlignment.TopRight;
            // 
            // label16
            // 
            this.label16.ForeColor = Color.Black;
            this.label16.Location = new Point(5, 46);
            this.label16.Name = "label16";
            this.label16.Size = new Size(78, 20);
            this.label16.Text = "车主姓名:";
            this.label16.TextAlign = ContentAlignment.TopRight;
            // 
            // Txt_CarCode
            // 
            this.Txt_CarCode.Location = new Point(87, 12);
            this.Txt_CarCode.MaxLength = 10;
            this.Txt_CarCode.Name = "Txt_CarCode";
            this.Txt_CarCode.Size = new Size(145, 21);
            this.Txt_CarCode.TabIndex = 57;
            this.Txt_CarCode.GotFocus += new System.EventHandler(this.Txt_CarCode_GotFocus);
            // 
            // label1
            // 
            this.label1.BackColor = Color.White;
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(22, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(61, 20);
            this.label1.Text = "车  牌 号:";
            // 
            // label2
            // 
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(5, 150);
            this.label2.Name = "label2";
            this.label2.Size = new Size(78, 20);
            this.label2.Text = "是否上传:";
            this.label2.TextAlign = ContentAlignment.TopRight;
            // 
            // Rbt_Yes
            // 
            this.Rbt_Yes.Location = new Point(145, 149);
            this.Rbt_Yes.Name = "Rbt_Yes";
            this.Rbt_Yes.Size = new Size(39, 20);
            this.Rbt_Yes.TabIndex = 67;
            this.Rbt_Yes.Text = "是";
            // 
            // Rbt_No
            // 
            this.Rbt_No.Location = new Point(192, 149);
            this.Rbt_No.Name = "Rbt_No";
            this.Rbt_No.Size = new Size(36, 20);
            this.Rbt_No.TabIndex = 68;
            this.Rbt_No.Text = "否";
            // 
            // Rbt_All
            // 
            this.Rbt_All.Checked = true;
            this.Rbt_All.Location = new Point(88, 148);
            this.Rbt_All.Name = "Rbt_All";
            this.Rbt_All.Size = new Size(53, 20);
            this.Rbt_All.TabIndex = 69;
            this.Rbt_All.Text = "全部";
            // 
            // Frm_CarInfo_Query
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.Rbt_All);
            this.Controls.Add(this.Rbt_No);
            this.Controls.Add(this.Rbt_Yes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Txt_MaxNum);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.Txt_Host_Tel);
            this.Controls.Add(this.Txt_Host_Name);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.Txt_CarCode);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "Frm_CarInfo_Query";
            this.Text = "车辆信息查询";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Frm_CarInfo_Query_Closing);
            this.ResumeLayout(false);
        }
		#endregion

		#region { 界面事件 }

        //关闭软键盘
        private void Frm_CarInfo_Query_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            inputPanel.Enabled = false;
        }

        //车牌号
        private void Txt_MaxNum_GotFocus(object sender, EventArgs e)
        {
            inputPanel.Enabled = false;
        }

        private void Txt_Host_Tel_GotFocus(object sender, EventArgs e)
        {
            inputPanel.Enabled = false;
        }

        private void Txt_Host_Name_GotFocus(object sender, EventArgs e)
        {
            Utils.InputMethod.getInputIdQP(inputPanel, true);
        }

        private void Txt_CarCode_GotFocus(object sender, EventArgs e)
        {
            Utils.InputMethod.getInputIdQP(inputPanel, true);
        }
		private void N_Close_Click(object sender, System.EventArgs e)
		{
            this.filter = null;
			this.Close();
		}

        private void N_Query_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.Txt_CarCode.Text.Trim()))
            {
                this.filter = this.filter + " AND F_CARCODE LIKE '%" + this.Txt_CarCode.Text.Trim().Replace("'", "''") + "%'";
            }

            if (!string.IsNullOrEmpty(this.Txt_Host_Name.Text.Trim()))
            {
                this.filter = this.filter + " AND F_CAR_HOST LIKE '%" + this.Txt_Host_Name.Text.Trim().Replace("'", "''") + "%'";
            }

            if (!string.IsNullOrEmpty(this.Txt_Host_Tel.Text.Trim()))
            {
                this.filter = this.filter + " AND F_CAR_HOST_TEL LIKE '%" + this.Txt_Host_Tel.Text.Trim().Replace("'", "''") + "%'";
            }

            if (!string.IsNullOrEmpty(this.Txt_MaxNum.Text.Trim()))
            {
                this.filter = this.filter + " AND F_CAR_MAXNUM = '" + this.Txt_MaxNum.Text.Trim().Replace("'", "''") + "'";
            }


            //是否上传
            if (!this.Rbt_All.Checked)
            {
                if (this.Rbt_Yes.Checked)
                {
                    this.filter += " AND F_IsUpload = '1'";
                }
                else
                {
                    this.filter += " AND F_IsUpload = '0'";
                }
            }

            //判断空
            if (!string.IsNullOrEmpty(this.filter))
            {
                this.filter = " WHERE 1=1 " + this.filter;
            }

            this.Close();
        }
 		#endregion
		
		private System.Windows.Forms.MainMenu mainMenu1;
        private MenuItem N_Close;
        private MenuItem N_Query;
        private TextBox Txt_MaxNum;
        private Label label18;
        private TextBox Txt_Host_Tel;
        private TextBox Txt_Host_Name;
        private Label label17;
        private Label label16;
        private TextBox Txt_CarCode;
        private Label label1;
        private InputPanel inputPanel;
        private Label label2;
        private RadioButton Rbt_Yes;
        private RadioButton Rbt_No;
        private RadioButton Rbt_All;
	}
}
