/*
 * Modal dialog for editing four vehicle query criteria. The public fields seed the text boxes on
 * load and are overwritten from them only when OK is chosen, and setting DialogResult then closes
 * the form. Region and letter are filled through dictionary pickers opened on focus, while number
 * and brand are typed with the input panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using DicPicker;

namespace BELVIRA.forms
{
	/// <summary>
	/// 车辆查询。
	/// </summary>
	public class FormCarQuery : System.Windows.Forms.Form
	{
		#region 1) 基本定义；

		/// <summary>
		/// True while a picker dialog is showing, so a GotFocus raised during that time does not
		/// open a second one.
		/// </summary>
		private bool focus;

		//车牌首字母
		public string region = "";
		//车牌字母
		public string letter = "";
		//车牌号码
		public string number = "";
		//车辆品牌
		public string brand = "";

		#endregion

		#region 2) Windows 窗体设计器

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.Label label2;
		private MainMenu mainMenu;
		private MenuItem menuItemCancel;
		private MenuItem menuItemOK;
		private TextBox textBoxBrand;
		private Label label1;
		private InputPanel inputPanel;

		private System.Windows.Forms.TextBox textBoxLetter;
		private System.Windows.Forms.TextBox textBoxRegion;
		private System.Windows.Forms.TextBox textBoxNumber;

		public FormCarQuery(string region,
					string letter,
					string number,
					string brand)
		{
			Cursor.Current = Cursors.WaitCursor;
			this.InitializeComponent();

			this.region = region;
			this.letter = letter;
			this.number = number;
			this.brand = brand;
		}

		#endregion

		private void FormCarQuery_Load(object sender, EventArgs e)
		{
			textBoxRegion.Text = region;
			textBoxLetter.Text = letter;
			textBoxNumber.Text = number;
			textBoxBrand.Text = brand;

			// Focus ends on the clear button, so no text box starts out focused.
			this.buttonClear.Focus();
			Cursor.Current = Cursors.Default;
		}

		private void FormCarQuery_Closed(object sender, EventArgs e)
		{

		}

		private void buttonClear_Click(object sender, EventArgs e)
		{
			// Empties only the boxes; the public fields keep their values until OK.
			textBoxLetter.Text = "";
			textBoxRegion.Text = "";
			textBoxNumber.Text = "";
			textBoxBrand.Text = "";
		}

		private void menuItemCancel_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes a modal form and leaves the fields as they were.
			DialogResult = DialogResult.Cancel;
		}

		private void menuItemOK_Click(object sender, EventArgs e)
		{
			region = textBoxRegion.Text;
			letter = textBoxLetter.Text;
			// Only number and brand are trimmed; region and letter are copied as they stand.
			number = textBoxNumber.Text.Trim();
			brand = textBoxBrand.Text.Trim();

			DialogResult = DialogResult.OK;
		}


		private void textBoxNumber_GotFocus(object sender, EventArgs e)
		{
			Utils.InputMethod.inputPY(inputPanel, true);
		}

		private void textBoxRegion_GotFocus(object sender, EventArgs e)
		{
			if (false == focus)
			{
				this.focus = true;
				// Uses the T_Region table of App.MyConst.DB_DIC; the letter box below does the
				// same with T_Letter.
				FormDicPicker fd = new FormDicPicker(this.textBoxRegion, "车牌号区域", App.MyConst.DB_DIC, "T_Region");
				fd.ShowDialog();
				fd.Dispose();
				fd = null;
				// Mono captures the mouse for the box and keeps it focused once this handler returns: undo both after.
				BeginInvoke(new MethodInvoker(delegate { this.textBoxRegion.Capture = false; this.buttonClear.Focus(); this.focus = false; }));
			}
			// Moving focus away afterwards lets a later focus on the box open the picker again.
			this.buttonClear.Focus();
		}

		private void textBoxLetter_GotFocus(object sender, EventArgs e)
		{
			if (false == focus)
			{
				this.focus = true;
				FormDicPicker fd = new FormDicPicker(this.textBoxLetter, "车牌号字母", App.MyConst.DB_DIC, "T_Letter");
				fd.ShowDialog();
				fd.Dispose();
				fd = null;
				BeginInvoke(new MethodInvoker(delegate { this.textBoxLetter.Capture = false; this.buttonClear.Focus(); this.focus = false; }));
			}
			this.buttonClear.Focus();
		}

		private void textBoxBrand_GotFocus(object sender, EventArgs e)
		{
			Utils.InputMethod.inputQP(inputPanel, true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.buttonClear = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemCancel = new System.Windows.Forms.MenuItem();
			this.menuItemOK = new System.Windows.Forms.MenuItem();
			this.textBoxBrand = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.textBoxLetter = new System.Windows.Forms.TextBox();
			this.textBoxRegion = new System.Windows.Forms.TextBox();
			this.textBoxNumber = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// buttonClear
			// 
			this.buttonClear.Location = new System.Drawing.Point(3, 109);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(230, 25);
			this.buttonClear.TabIndex = 10;
			this.buttonClear.Text = "清空查询条件";
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 58);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 15);
			this.label2.Text = "车辆品牌:";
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
			// textBoxBrand
			// 
			this.textBoxBrand.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxBrand.Location = new System.Drawing.Point(3, 74);
			this.textBoxBrand.Name = "textBoxBrand";
			this.textBoxBrand.Size = new System.Drawing.Size(230, 21);
			this.textBoxBrand.TabIndex = 9;
			this.textBoxBrand.GotFocus += new System.EventHandler(this.textBoxBrand_GotFocus);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 15);
			this.label1.Text = "车牌号:";
			// 
			// textBoxLetter
			// 
			this.textBoxLetter.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxLetter.Location = new System.Drawing.Point(42, 25);
			this.textBoxLetter.MaxLength = 15;
			this.textBoxLetter.Name = "textBoxLetter";
			this.textBoxLetter.Size = new System.Drawing.Size(36, 21);
			this.textBoxLetter.TabIndex = 77;
			this.textBoxLetter.GotFocus += new System.EventHandler(this.textBoxLetter_GotFocus);
			// 
			// textBoxRegion
			// 
			this.textBoxRegion.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxRegion.Location = new System.Drawing.Point(3, 25);
			this.textBoxRegion.MaxLength = 15;
			this.textBoxRegion.Name = "textBoxRegion";
			this.textBoxRegion.Size = new System.Drawing.Size(38, 21);
			this.textBoxRegion.TabIndex = 76;
			this.textBoxRegion.GotFocus += new System.EventHandler(this.textBoxRegion_GotFocus);
			// 
			// textBoxNumber
			// 
			this.textBoxNumber.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxNumber.Location = new System.Drawing.Point(79, 25);
			this.textBoxNumber.Name = "textBoxNumber";
			this.textBoxNumber.Size = new System.Drawing.Size(152, 21);
			this.textBoxNumber.TabIndex = 75;
			this.textBoxNumber.GotFocus += new System.EventHandler(this.textBoxNumber_GotFocus);
			// 
			// FormCarQuery
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 310);
			this.Controls.Add(this.textBoxLetter);
			this.Controls.Add(this.textBoxRegion);
			this.Controls.Add(this.textBoxNumber);
			this.Controls.Add(this.buttonClear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxBrand);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu;
			this.Name = "FormCarQuery";
			this.Text = "车辆查询";
			this.Load += new System.EventHandler(this.FormCarQuery_Load);
			this.Closed += new System.EventHandler(this.FormCarQuery_Closed);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
