/*
 * Edits one escort person's name and phone in the T_SuiteInfo table of Config.db3. The caller sets
 * suiteId before showing the form, and Load reads that person's row into the two text boxes. The
 * OK menu runs checkInfo and calls updateInfo only when the check passes. A successful update sets
 * isUpdate, so after the form closes the caller can tell that the row changed. Every value placed
 * into SQL text goes through escapeSql.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;


namespace VALTATRA.Main.Forms.Suite
{
	public class Frm_Suite_Update : Form
	{
		#region 私有字段

		/// <summary>
		/// Key matched against F_PersonId; it must be set before the form loads, because Load
		/// queries with it.
		/// </summary>
		public  string suiteId=String.Empty;
		/// <summary>
		/// Stays false unless an UPDATE has changed at least one row.
		/// </summary>
		public bool isUpdate;

		private System.ComponentModel.IContainer components;

		#region 窗体控件
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menu_Back;
		private System.Windows.Forms.MenuItem menu_OK;
		protected System.Windows.Forms.TextBox textBox_Tel;
		protected System.Windows.Forms.TextBox textBox_Name;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
		#endregion

		#endregion

		public Frm_Suite_Update()
		{
			InitializeComponent();
		}

		private void Frm_Suite_Update_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Turns the soft keyboard off so it does not stay up after the form closes.
			inputPanel.Enabled = false;
		}

		private void Frm_Suite_Update_Load(object sender, System.EventArgs e)
		{
			loadDetailInfo();
		}

		private void menu_Back_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void menu_OK_Click(object sender, EventArgs e)
		{
			if (checkInfo())
			{
				updateInfo();
			}
		}

		#region 自定义方法

		/// <summary>
		/// SQL字符串转义
		/// </summary>
		private static string escapeSql(string value)
		{
			// Doubles each single quote so the value stays inside its quoted SQL literal, so
			// O'Brien becomes O''Brien; null becomes an empty string.
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// 加载数据
		/// </summary>
		private void loadDetailInfo()
		{
			string sql = "SELECT * FROM T_SuiteInfo " +
						 "WHERE F_PersonId = '" + escapeSql(this.suiteId) + "'";

			Dictionary<string, string> info = null;

			try
			{
				info = DBHelper.SQLite.getSingleRecord(VALTATRA.Public.PublicVar._AppPath + "\\database\\Config.db3", sql);
				// A null result leaves both boxes empty; a returned row must contain the F_Name
				// and F_TEL keys.
				if (info != null)
				{
					//姓名
					this.textBox_Name.Text = info["F_Name"].ToString();

					//联系电话
					this.textBox_Tel.Text = info["F_TEL"].ToString();
				}
			}
			catch (Exception ex)
			{
				VALTATRA.Public.MsgBox.error(ex.Message);
			}
			finally
			{
				if (info != null)
				{
					info.Clear();
					info = null;
				}
			}
		}

		#region 数据校验和修改
		/// <summary>
		/// 检验
		/// </summary>
		/// <returns></returns>
		private bool checkInfo()
		{
			// Checks run in a fixed order and stop at the first failure, which is reported and
			// given focus: name empty, name over 10 characters, phone empty, phone not numeric,
			// phone over 15 characters. The text boxes' MaxLength of 10 and 15 already limit
			// typing to these lengths.
			bool bFlag = true;

			if (this.textBox_Name.Text == null || this.textBox_Name.Text.Length <= 0)
			{
				VALTATRA.Public.MsgBox.info("请输入随车人员姓名.");
				this.textBox_Name.Focus();
				bFlag = false;
			}
			else if (this.textBox_Name.Text.Length > 10)
			{
				VALTATRA.Public.MsgBox.alert("随车人员姓名最多允许输入10个汉字.");
				this.textBox_Name.Focus();
				bFlag = false;
			}
			else if (this.textBox_Tel.Text == null || this.textBox_Tel.Text.Length <= 0)
			{
				VALTATRA.Public.MsgBox.alert("请输入随车人员联系电话.");
				this.textBox_Tel.Focus();
				bFlag = false;
			}
			else if (!VALTATRA.Utils.Text.isNumber(this.textBox_Tel.Text.Trim(), false))
			{
				VALTATRA.Public.MsgBox.alert("随车人员联系电话只允许输入数字.");
				this.textBox_Tel.Focus();
				bFlag = false;
			}
			else if (this.textBox_Tel.Text.Length > 15)
			{
				VALTATRA.Public.MsgBox.alert("随车人员联系电话最多允许输入15位数字.");
				this.textBox_Tel.Focus();
				bFlag = false;
			}

			return bFlag;
		}

		/// <summary>
		/// 修改
		/// </summary>
		protected virtual void updateInfo()
		{
			try
			{
				string sqlUpdate = "UPDATE T_SuiteInfo " +
						           "SET F_Name='" + escapeSql(this.textBox_Name.Text) + "', " +
								           "F_TEL='" + escapeSql(this.textBox_Tel.Text) + "' " +
								   "WHERE F_PersonId='" + escapeSql(this.suiteId) + "'";
				// Success is judged by the affected row count. Zero rows, as when no row has this
				// F_PersonId, is reported as a failure and leaves isUpdate unchanged.
				if (DBHelper.SQLite.executeNonQuery(VALTATRA.Public.PublicVar._AppPath + "\\database\\Config.db3", sqlUpdate) > 0)
				{
					VALTATRA.Public.MsgBox.info("随车人员信息修改成功.");
					// Focus returns to the name box and the form stays open for further edits.
					this.textBox_Name.Focus();
					isUpdate = true;
				}
				else
				{
					VALTATRA.Public.MsgBox.info("随车人员信息修改失败.");
				}
			}
			catch (Exception ex)
			{
				VALTATRA.Public.MsgBox.error(ex.Message);
			}
		}
		#endregion

		#endregion

		#region 软键盘
		//姓名
		private void textBox_Name_GotFocus(object sender, System.EventArgs e)
		{
			// Both text boxes call the same helper with the form's input panel when they gain
			// focus.
			Utils.InputMethod.getInputIdQP(inputPanel, true);
		}

		//联系电话
		private void textBox_Tel_GotFocus(object sender, System.EventArgs e)
		{
			Utils.InputMethod.getInputIdQP(inputPanel, true);
		}
		#endregion

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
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
			this.menu_Back = new System.Windows.Forms.MenuItem();
			this.menu_OK = new System.Windows.Forms.MenuItem();
			this.textBox_Tel = new System.Windows.Forms.TextBox();
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menu_Back);
			this.mainMenu.MenuItems.Add(this.menu_OK);
			// 
			// menu_Back
			// 
			this.menu_Back.Text = "F1返回";
			this.menu_Back.Click += new System.EventHandler(this.menu_Back_Click);
			// 
			// menu_OK
			// 
			this.menu_OK.Text = "F2确认";
			this.menu_OK.Click += new System.EventHandler(this.menu_OK_Click);
			// 
			// textBox_Tel
			// 
			this.textBox_Tel.BackColor = System.Drawing.SystemColors.Control;
			this.textBox_Tel.Location = new System.Drawing.Point(77, 89);
			this.textBox_Tel.MaxLength = 15;
			this.textBox_Tel.Name = "textBox_Tel";
			this.textBox_Tel.Size = new System.Drawing.Size(154, 21);
			this.textBox_Tel.TabIndex = 8;
			this.textBox_Tel.GotFocus += new System.EventHandler(this.textBox_Tel_GotFocus);
			// 
			// textBox_Name
			// 
			this.textBox_Name.BackColor = System.Drawing.SystemColors.Control;
			this.textBox_Name.Location = new System.Drawing.Point(77, 49);
			this.textBox_Name.MaxLength = 10;
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(154, 21);
			this.textBox_Name.TabIndex = 7;
			this.textBox_Name.GotFocus += new System.EventHandler(this.textBox_Name_GotFocus);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.ForeColor = System.Drawing.Color.Red;
			this.label2.Location = new System.Drawing.Point(10, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 20);
			this.label2.Text = "联系电话:";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(10, 51);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 20);
			this.label1.Text = "姓　　名:";
			// 
			// Frm_Suite_Update
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 310);
			this.Controls.Add(this.textBox_Tel);
			this.Controls.Add(this.textBox_Name);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu;
			this.Name = "Frm_Suite_Update";
			this.Text = "随车人员修改";
			this.Load += new System.EventHandler(this.Frm_Suite_Update_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Frm_Suite_Update_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

	}
}
