/*
 * Modal dialog for the article query criteria, shaped like FormCarQuery. The public fields seed
 * the text boxes on load and are overwritten from them only when OK is chosen. Article type and
 * drug type are picked from the dictionaries, as FormArticle fills them, opened on a mouse-up (not on
 * focus: under Mono the focus comes back to the box after the picker and would reopen it).
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DicPicker;

namespace BELVIRA.forms
{
	/// <summary>
	/// 物品查询。
	/// </summary>
	public class FormArticleQuery : System.Windows.Forms.Form
	{
		/// <summary>
		/// True only while a dictionary picker is open. pick checks it, so a second mouse-up cannot
		/// open another picker on top of the first.
		/// </summary>
		private bool focus;

		//物品类别
		public string articleType = "";
		//毒品类别
		public string drugType = "";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonClear;
		private MainMenu mainMenu;
		private MenuItem menuItemCancel;
		private MenuItem menuItemOK;
		private Label label1;
		private Label label2;
		private TextBox textBoxArticleType;
		private TextBox textBoxDrugType;

		/// <summary>
		/// Stores the seed values; the wait cursor set here is reset at the end of
		/// FormArticleQuery_Load.
		/// </summary>
		public FormArticleQuery(string articleType, string drugType)
		{
			Cursor.Current = Cursors.WaitCursor;
			this.InitializeComponent();
			this.articleType = articleType;
			this.drugType = drugType;
		}

		private void FormArticleQuery_Load(object sender, EventArgs e)
		{
			textBoxArticleType.Text = articleType;
			textBoxDrugType.Text = drugType;
			this.buttonClear.Focus();
			Cursor.Current = Cursors.Default;
		}

		private void buttonClear_Click(object sender, EventArgs e)
		{
			textBoxArticleType.Text = "";
			textBoxDrugType.Text = "";
		}

		/// <summary>
		/// Setting DialogResult on a modal form closes it, and the public fields keep the values
		/// passed to the constructor.
		/// </summary>
		private void menuItemCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Trims and stores both boxes, even empty ones, then closes by setting DialogResult to OK.
		/// </summary>
		private void menuItemOK_Click(object sender, EventArgs e)
		{
			articleType = textBoxArticleType.Text.Trim();
			drugType = textBoxDrugType.Text.Trim();
			DialogResult = DialogResult.OK;
		}

		private void textBoxArticleType_Click(object sender, EventArgs e)
		{
			pick(this.textBoxArticleType, "物品类别", "T_ArticleType");
		}

		private void textBoxDrugType_Click(object sender, EventArgs e)
		{
			pick(this.textBoxDrugType, "毒品类别", "T_DrugType");
		}

		/// <summary>
		/// FormDicPicker receives the text box itself and the table name in the App.MyConst.DB_DIC
		/// database. Focus moves to the clear button afterwards whether or not the picker was
		/// opened.
		/// </summary>
		private void pick(TextBox textBox, string title, string table)
		{
			if (false == focus)
			{
				this.focus = true;
				FormDicPicker fd = new FormDicPicker(textBox, title, App.MyConst.DB_DIC, table);
				fd.ShowDialog();
				fd.Dispose();
				fd = null;
				this.focus = false;
			}
			this.buttonClear.Focus();
		}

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
		/// MouseUp is bound to the _Click handlers; their EventArgs parameter accepts
		/// MouseEventArgs because it derives from EventArgs.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonClear = new System.Windows.Forms.Button();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemCancel = new System.Windows.Forms.MenuItem();
			this.menuItemOK = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxArticleType = new System.Windows.Forms.TextBox();
			this.textBoxDrugType = new System.Windows.Forms.TextBox();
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
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuItemCancel);
			this.mainMenu.MenuItems.Add(this.menuItemOK);
			this.menuItemCancel.Text = "取消F1";
			this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
			this.menuItemOK.Text = "确定F2";
			this.menuItemOK.Click += new System.EventHandler(this.menuItemOK_Click);
			// 
			// label1, textBoxArticleType
			// 
			this.label1.Location = new System.Drawing.Point(3, 10);
			this.label1.Size = new System.Drawing.Size(68, 15);
			this.label1.Text = "物品类别:";
			this.textBoxArticleType.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxArticleType.Location = new System.Drawing.Point(3, 25);
			this.textBoxArticleType.Name = "textBoxArticleType";
			this.textBoxArticleType.Size = new System.Drawing.Size(230, 21);
			this.textBoxArticleType.TabIndex = 1;
			this.textBoxArticleType.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxArticleType_Click);
			// 
			// label2, textBoxDrugType
			// 
			this.label2.Location = new System.Drawing.Point(3, 58);
			this.label2.Size = new System.Drawing.Size(68, 15);
			this.label2.Text = "毒品类别:";
			this.textBoxDrugType.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxDrugType.Location = new System.Drawing.Point(3, 74);
			this.textBoxDrugType.Name = "textBoxDrugType";
			this.textBoxDrugType.Size = new System.Drawing.Size(230, 21);
			this.textBoxDrugType.TabIndex = 2;
			this.textBoxDrugType.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxDrugType_Click);
			// 
			// FormArticleQuery
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 310);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxArticleType);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxDrugType);
			this.Controls.Add(this.buttonClear);
			this.Menu = this.mainMenu;
			this.Name = "FormArticleQuery";
			this.Text = "物品查询";
			this.Load += new System.EventHandler(this.FormArticleQuery_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
