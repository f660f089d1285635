/*
 * Lets a logged-in user change their password through a small form. F2 runs UpdatePWD, which calls
 * Forms_Validator first. Only if every check passes does it call BLL.Login.Func_UpdatePassWord
 * with the new and old text, both trimmed. On success it also updates the cached password in
 * Public.PublicVar._PassWord, which the validator uses on the next attempt. F1 closes the form
 * without saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VALTATRA.Main.Forms
{
	/// <summary>
	/// Frm_UpdatePwd 的摘要说明。
	/// </summary>
	public class Frm_UpdatePwd : Form
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txt_oldpwd;
		private System.Windows.Forms.TextBox txt_newpwd1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.TextBox txt_newpwd2;
		private System.Windows.Forms.Label label3;

		#region 构造函数
		public Frm_UpdatePwd()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		#endregion

		#region "Dispose"
		/// <summary> 
		/// 清理所有正在使用的资源。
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
		#endregion

		#region "Windows 窗体设计器生成的代码"
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txt_newpwd2 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txt_newpwd1 = new System.Windows.Forms.TextBox();
			this.txt_oldpwd = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuItem1);
			this.mainMenu.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "F1 返回";
			this.menuItem1.Click += new System.EventHandler(this.menuCancel_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "F2 修改";
			this.menuItem2.Click += new System.EventHandler(this.menuUpdate_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("楷体_GB2312", 12F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(0, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 25);
			this.label1.Text = "公路客运实名制系统";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.txt_newpwd2);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.txt_newpwd1);
			this.panel1.Controls.Add(this.txt_oldpwd);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location = new System.Drawing.Point(0, 51);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 214);
			// 
			// txt_newpwd2
			// 
			this.txt_newpwd2.Location = new System.Drawing.Point(91, 138);
			this.txt_newpwd2.MaxLength = 10;
			this.txt_newpwd2.Name = "txt_newpwd2";
			this.txt_newpwd2.PasswordChar = '*';
			this.txt_newpwd2.Size = new System.Drawing.Size(128, 21);
			this.txt_newpwd2.TabIndex = 22;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(13, 139);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 20);
			this.label3.Text = "确认新口令：";
			// 
			// txt_newpwd1
			// 
			this.txt_newpwd1.Location = new System.Drawing.Point(91, 105);
			this.txt_newpwd1.MaxLength = 10;
			this.txt_newpwd1.Name = "txt_newpwd1";
			this.txt_newpwd1.PasswordChar = '*';
			this.txt_newpwd1.Size = new System.Drawing.Size(128, 21);
			this.txt_newpwd1.TabIndex = 20;
			// 
			// txt_oldpwd
			// 
			this.txt_oldpwd.Location = new System.Drawing.Point(91, 72);
			this.txt_oldpwd.MaxLength = 10;
			this.txt_oldpwd.Name = "txt_oldpwd";
			this.txt_oldpwd.PasswordChar = '*';
			this.txt_oldpwd.Size = new System.Drawing.Size(128, 21);
			this.txt_oldpwd.TabIndex = 19;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(13, 107);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(83, 20);
			this.label4.Text = "新口令：";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(13, 73);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(83, 20);
			this.label2.Text = "旧口令：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Frm_UpdatePwd
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 310);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.Name = "Frm_UpdatePwd";
			this.Text = "修改口令";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region  菜单事件
		//修改
		private void menuUpdate_Click(object sender, EventArgs e)
		{
			UpdatePWD();
		}

		//退出
		private void menuCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region  修改口令
		/// <summary>
		/// Validation must come first: Func_UpdatePassWord is reached only when Forms_Validator
		/// returns true.
		/// </summary>
		private void UpdatePWD()
		{
			if(Forms_Validator())
			{
				// The arguments go in the order new password, then old password.
				if(BLL.Login.Func_UpdatePassWord(this.txt_newpwd1.Text.Trim(),this.txt_oldpwd.Text.Trim()))
				{
					// Refreshing the cached password keeps a second change in the same session
					// right, because Forms_Validator checks the old-password box against this
					// value and not against the database.
					Public.PublicVar._PassWord=this.txt_newpwd1.Text.Trim();
					Public.MsgBox.info("口令修改成功!");
				}
				else
				{
					Public.MsgBox.info("口令修改失败!");
				}
			}
		}
		#endregion

		#region  界面数据验证
		//验证界面字段数据
		private bool Forms_Validator()
		{
			// The checks run in a fixed order and stop at the first failure, which shows one
			// message and moves focus to that box. Each empty test uses the untrimmed text, so a
			// box of only spaces passes it and goes on to the format check as an empty string.
			bool bValidator=true;
			//旧口令是否为空
			if(this.txt_oldpwd.Text=="")
			{
				Public.MsgBox.info("请输入旧口令!");
				this.txt_oldpwd.Focus();
				bValidator=false;
			}
			else if(!Utils.Text.Validator_Number_Letter(this.txt_oldpwd.Text.Trim()))
			{
				Public.MsgBox.info("旧口令格式输入不正确!");
				this.txt_oldpwd.Focus();
				bValidator=false;
			}
			else if(this.txt_newpwd1.Text=="")
			{
				Public.MsgBox.info("请输入新口令!");
				this.txt_newpwd1.Focus();
				bValidator=false;
			}
			else if(!Utils.Text.Validator_Number_Letter(this.txt_newpwd1.Text.Trim()))
			{
				Public.MsgBox.info("新口令格式输入不正确!");
				this.txt_newpwd1.Focus();
				bValidator=false;
			}
			else if(this.txt_newpwd2.Text=="")
			{
				Public.MsgBox.info("请确认新口令!");
				this.txt_newpwd2.Focus();
				bValidator=false;
			}
			else if(!Utils.Text.Validator_Number_Letter(this.txt_newpwd2.Text.Trim()))
			{
				Public.MsgBox.info("确认新口令格式输入不正确!");
				this.txt_newpwd2.Focus();
				bValidator=false;
			}
			else if(this.txt_oldpwd.Text.Trim().CompareTo(Public.PublicVar._PassWord)!=0)
			{
				// The old password is checked only against the value cached in memory, before any
				// database call is made.
				Public.MsgBox.info("旧口令与现有口令不一致!");
				this.txt_oldpwd.Focus();
				bValidator=false;
			}
			else if(this.txt_newpwd1.Text.Trim().CompareTo(this.txt_newpwd2.Text.Trim())!=0)
			{
				// The two new-password boxes are compared after trimming, so "abc " and "abc"
				// count as equal.
				Public.MsgBox.info("新口令输入不一致!");
				this.txt_newpwd1.Focus();
				bValidator=false;
			}
			return bValidator;
		}
		#endregion

	}
}
