/*
 * Asks for part of a crew member's name and/or phone and hands the list a filter that starts with
 * " WHERE", to be appended after "FROM T_SuiteInfo". Returning, or querying with both boxes empty,
 * leaves the filter empty, so the list shows every row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VALTATRA.Main.Forms.Suite
{
	public class Frm_Suite_Query : Form
	{
		/// <summary>
		/// Empty, or " WHERE 1=1" followed by one " AND ... LIKE '%...%'" clause for each box that
		/// has text.
		/// </summary>
		public string filter = ""; //查询条件

		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu;
		private MenuItem menu_Back;
		private MenuItem menu_Query;
		private TextBox textBox_Name;
		private TextBox textBox_Tel;
		private Label label1;
		private Label label2;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel;

		public Frm_Suite_Query()
		{
			InitializeComponent();
		}

		private void menu_Back_Click(object sender, EventArgs e)
		{
			this.filter = "";
			this.Close();
		}

		/// <summary>
		/// Example: name 张 and an empty phone give " WHERE 1=1 AND F_Name LIKE '%张%'"; a quote
		/// typed in a box is doubled so it stays inside the SQL string literal.
		/// </summary>
		private void menu_Query_Click(object sender, EventArgs e)
		{
			// Cleared first so that clauses from an earlier press are not kept.
			this.filter = "";
			if (this.textBox_Name.Text.Trim() != "")
			{
				this.filter += " AND F_Name LIKE '%" + this.textBox_Name.Text.Trim().Replace("'", "''") + "%'";
			}
			if (this.textBox_Tel.Text.Trim() != "")
			{
				this.filter += " AND F_TEL LIKE '%" + this.textBox_Tel.Text.Trim().Replace("'", "''") + "%'";
			}
			if (this.filter != "")
			{
				// The 1=1 lets every clause begin with AND, whichever boxes are filled.
				this.filter = " WHERE 1=1" + this.filter;
			}
			this.Close();
		}

		/// <summary>
		/// Both text boxes share this GotFocus handler.
		/// </summary>
		private void textBox_GotFocus(object sender, EventArgs e)
		{
			Utils.InputMethod.getInputIdQP(inputPanel, true);
		}

		private void Frm_Suite_Query_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Switches the input panel off on every close, whether Back or Query closed the form.
			inputPanel.Enabled = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new MainMenu();
			this.menu_Back = new MenuItem();
			this.menu_Query = new MenuItem();
			this.textBox_Name = new TextBox();
			this.textBox_Tel = new TextBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.SuspendLayout();
			this.mainMenu.MenuItems.Add(this.menu_Back);
			this.mainMenu.MenuItems.Add(this.menu_Query);
			this.menu_Back.Text = "F1返回";
			this.menu_Back.Click += new EventHandler(this.menu_Back_Click);
			this.menu_Query.Text = "F2查询";
			this.menu_Query.Click += new EventHandler(this.menu_Query_Click);
			this.label1.Location = new Point(10, 51);
			this.label1.Size = new Size(66, 20);
			this.label1.Text = "姓　　名:";
			this.textBox_Name.Location = new Point(77, 49);
			this.textBox_Name.MaxLength = 10;
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new Size(154, 21);
			this.textBox_Name.GotFocus += new EventHandler(this.textBox_GotFocus);
			this.label2.Location = new Point(10, 92);
			this.label2.Size = new Size(66, 20);
			this.label2.Text = "联系电话:";
			this.textBox_Tel.Location = new Point(77, 89);
			this.textBox_Tel.MaxLength = 15;
			this.textBox_Tel.Name = "textBox_Tel";
			this.textBox_Tel.Size = new Size(154, 21);
			this.textBox_Tel.GotFocus += new EventHandler(this.textBox_GotFocus);
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(240, 310);
			this.Controls.Add(this.textBox_Tel);
			this.Controls.Add(this.textBox_Name);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu;
			this.Name = "Frm_Suite_Query";
			this.Text = "随车人员查询";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Frm_Suite_Query_Closing);
			this.ResumeLayout(false);
		}
	}
}
