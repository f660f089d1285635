/*
 * Modal dialog for the person query criteria, shaped like FormCarQuery. The public fields seed
 * the text boxes on load and are overwritten from them only when OK is chosen. The name is typed
 * with the input panel, the ID number on the numeric keypad, opened on a mouse-up (not on focus: under
 * Mono the focus comes back to the box after the keypad and would reopen it).
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsCE.Forms;

namespace BELVIRA.forms
{
	/// <summary>
	/// 人员查询。
	/// </summary>
	public class FormPersonQuery : System.Windows.Forms.Form
	{
		/// <summary>
		/// Cancel and OK only set DialogResult, which closes the modal form; the caller then reads
		/// name and cardId. After Cancel these fields still hold the values passed to the
		/// constructor. Clear empties only the text boxes, so the fields change only if OK follows.
		/// The flag is true while the numeric keypad is open.
		/// </summary>
		private bool focus;

		//姓名
		public string name = "";
		//身份证号
		public string cardId = "";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonClear;
		private MainMenu mainMenu;
		private MenuItem menuItemCancel;
		private MenuItem menuItemOK;
		private Label label1;
		private Label label2;
		private TextBox textBoxName;
		private TextBox textBoxCardId;
		private InputPanel inputPanel;

		public FormPersonQuery(string name, string cardId)
		{
			Cursor.Current = Cursors.WaitCursor;
			this.InitializeComponent();
			this.name = name;
			this.cardId = cardId;
		}

		private void FormPersonQuery_Load(object sender, EventArgs e)
		{
			textBoxName.Text = name;
			textBoxCardId.Text = cardId;
			// Focus is parked on Clear, so neither the input panel nor the keypad opens when the
			// form first appears.
			this.buttonClear.Focus();
			Cursor.Current = Cursors.Default;
		}

		private void buttonClear_Click(object sender, EventArgs e)
		{
			textBoxName.Text = "";
			textBoxCardId.Text = "";
		}

		private void menuItemCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void menuItemOK_Click(object sender, EventArgs e)
		{
			name = textBoxName.Text.Trim();
			// Both values are trimmed, so a box holding only spaces gives an empty string.
			cardId = textBoxCardId.Text.Trim();
			DialogResult = DialogResult.OK;
		}

		private void textBoxName_GotFocus(object sender, EventArgs e)
		{
			Utils.InputMethod.inputPY(inputPanel, true);
		}

		private void textBoxCardId_Click(object sender, EventArgs e)
		{
			// Closes the pinyin panel that the name box may have opened before the keypad appears.
			inputPanel.Enabled = false;
			// A mouse-up that arrives while the keypad is still open skips this block and only
			// refocuses Clear, so a second keypad is not opened.
			if (false == focus)
			{
				this.focus = true;
				NumInput.FormInput form = new NumInput.FormInput(this.textBoxCardId, NumInput.FormInput.LocationAlign.LEFT);
				form.ShowDialog();
				form.Dispose();
				form = null;
				this.focus = false;
			}
			// Moves focus away from the ID box after the keypad, as Load does.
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonClear = new System.Windows.Forms.Button();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemCancel = new System.Windows.Forms.MenuItem();
			this.menuItemOK = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.textBoxCardId = new System.Windows.Forms.TextBox();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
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
			// label1, textBoxName
			// 
			this.label1.Location = new System.Drawing.Point(3, 10);
			this.label1.Size = new System.Drawing.Size(68, 15);
			this.label1.Text = "姓名:";
			this.textBoxName.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxName.Location = new System.Drawing.Point(3, 25);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(230, 21);
			this.textBoxName.TabIndex = 1;
			this.textBoxName.GotFocus += new System.EventHandler(this.textBoxName_GotFocus);
			// 
			// label2, textBoxCardId
			// 
			this.label2.Location = new System.Drawing.Point(3, 58);
			this.label2.Size = new System.Drawing.Size(68, 15);
			this.label2.Text = "身份证号:";
			this.textBoxCardId.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxCardId.Location = new System.Drawing.Point(3, 74);
			this.textBoxCardId.MaxLength = 18;
			this.textBoxCardId.Name = "textBoxCardId";
			this.textBoxCardId.Size = new System.Drawing.Size(230, 21);
			this.textBoxCardId.TabIndex = 2;
			this.textBoxCardId.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxCardId_Click);
			// 
			// FormPersonQuery
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 310);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxCardId);
			this.Controls.Add(this.buttonClear);
			this.Menu = this.mainMenu;
			this.Name = "FormPersonQuery";
			this.Text = "人员查询";
			this.Load += new System.EventHandler(this.FormPersonQuery_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
