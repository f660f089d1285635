/*
 * Adds one person to the temporary watch list (Focus): fills a Models.FocusInfo from the text
 * boxes, stamps it with the current time and hands it to FocusPerson.addFocus, which also keeps
 * BlacklistInfo's record count. Closes with DialogResult.OK once the row is written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Models;
using Utils;
using WeldaVex.impl;

namespace WeldaVex.forms
{
    /// <summary>
    /// Modal entry form: the caller reads DialogResult, which is OK only after FocusPerson.addFocus
    /// has reported success.
    /// </summary>
    public class FormAddFocus : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owns the input panel, so disposing it in Dispose releases that panel too.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.MenuItem menuItemOK;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelCardId;
        private System.Windows.Forms.Label labelDirector;
        private System.Windows.Forms.Label labelLinkWay;
        private System.Windows.Forms.Label labelReason;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.TextBox textBoxCardId;
        private System.Windows.Forms.TextBox textBoxDirector;
        private System.Windows.Forms.TextBox textBoxLinkWay;
        private System.Windows.Forms.TextBox textBoxReason;
        private System.Windows.Forms.TextBox textBoxComment;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;

        public FormAddFocus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting DialogResult before Close makes the caller's ShowDialog return Cancel, and
        /// nothing has been saved at this point.
        /// </summary>
        private void menuItemCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Checks run in order: the name and the ID number must both be non-blank after trimming,
        /// and then the ID must pass IDCard.check at level MID. Either failure shows a message and
        /// returns, leaving the form open with its text untouched.
        /// </summary>
        private void menuItemOK_Click(object sender, System.EventArgs e)
        {
            if (this.textBoxName.Text.Trim() == "" || this.textBoxCardId.Text.Trim() == "")
            {
                MessageBox.Show("请输入姓名和身份证号", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            if (!IDCard.check(this.textBoxCardId.Text.Trim(), IDCard.CheckLevel.MID))
            {
                MessageBox.Show("身份证号格式不正确", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            FocusInfo info = new FocusInfo();
            info.name = this.textBoxName.Text.Trim();
            // Upper-casing stores a trailing check letter x the same way as X, so both spellings
            // give one stored value.
            info.cardId = this.textBoxCardId.Text.Trim().ToUpper();
            // The stamp is fourteen digits, year first and on a 24-hour clock, so sorting these
            // strings as text also sorts them by time.
            info.addTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            info.director = this.textBoxDirector.Text.Trim();
            info.linkWay = this.textBoxLinkWay.Text.Trim();
            info.reason = this.textBoxReason.Text.Trim();
            info.comment = this.textBoxComment.Text.Trim();

            Cursor.Current = Cursors.WaitCursor;
            bool ret = FocusPerson.addFocus(info);
            Cursor.Current = Cursors.Default;
            if (ret)
            {
                MessageBox.Show("添加成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // On failure the form stays open with every field kept, so pressing save again
                // sends the same data.
                MessageBox.Show("添加失败,请重试", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Wired to the name, contact-person, reason and comment boxes, and calls
        /// InputMethod.inputQP on the form's input panel.
        /// </summary>
        private void textBoxText_GotFocus(object sender, System.EventArgs e)
        {
            InputMethod.inputQP(this.inputPanel, true);
        }

        /// <summary>
        /// Wired to the ID number and contact-way boxes, which use InputMethod.inputPY instead.
        /// </summary>
        private void textBoxNumber_GotFocus(object sender, System.EventArgs e)
        {
            InputMethod.inputPY(this.inputPanel, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 一行标签加文本框
        /// </summary>
        private void addRow(Label label, TextBox textBox, string text, int top, int height, EventHandler gotFocus)
        {
            // The label sits at x 3 and is 70 wide, so the text box starts at x 73, and 73 + 164 =
            // 237 keeps the row inside the 240-wide client area.
            label.Location = new System.Drawing.Point(3, top);
            label.Size = new System.Drawing.Size(70, 20);
            label.Text = text;
            textBox.BackColor = System.Drawing.SystemColors.Info;
            textBox.Location = new System.Drawing.Point(73, top);
            textBox.Size = new System.Drawing.Size(164, height);
            // Only the two 60-high rows, reason and comment, become multi-line; the 21-high rows
            // stay single-line.
            textBox.Multiline = height > 21;
            textBox.GotFocus += gotFocus;
            this.Controls.Add(textBox);
            this.Controls.Add(label);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The 21-high rows are placed 25 apart (5, 30, 55, 80), then the 60-high ones at 105 and
        /// 170. MaxLength 18 is set on the ID box before addRow, which leaves it unchanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.menuItemOK = new System.Windows.Forms.MenuItem();
            this.labelName = new System.Windows.Forms.Label();
            this.labelCardId = new System.Windows.Forms.Label();
            this.labelDirector = new System.Windows.Forms.Label();
            this.labelLinkWay = new System.Windows.Forms.Label();
            this.labelReason = new System.Windows.Forms.Label();
            this.labelComment = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxCardId = new System.Windows.Forms.TextBox();
            this.textBoxDirector = new System.Windows.Forms.TextBox();
            this.textBoxLinkWay = new System.Windows.Forms.TextBox();
            this.textBoxReason = new System.Windows.Forms.TextBox();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemCancel);
            this.mainMenu.MenuItems.Add(this.menuItemOK);
            this.menuItemCancel.Text = "取消F1";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            this.menuItemOK.Text = "保存F2";
            this.menuItemOK.Click += new System.EventHandler(this.menuItemOK_Click);
            // 
            // rows
            // 
            this.textBoxCardId.MaxLength = 18;
            this.addRow(this.labelName, this.textBoxName, "姓    名:", 5, 21, this.textBoxText_GotFocus);
            this.addRow(this.labelCardId, this.textBoxCardId, "身份证号:", 30, 21, this.textBoxNumber_GotFocus);
            this.addRow(this.labelDirector, this.textBoxDirector, "联 系 人:", 55, 21, this.textBoxText_GotFocus);
            this.addRow(this.labelLinkWay, this.textBoxLinkWay, "联系方式:", 80, 21, this.textBoxNumber_GotFocus);
            this.addRow(this.labelReason, this.textBoxReason, "布控原因:", 105, 60, this.textBoxText_GotFocus);
            this.addRow(this.labelComment, this.textBoxComment, "备    注:", 170, 60, this.textBoxText_GotFocus);
            // 
            // FormAddFocus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Menu = this.mainMenu;
            this.Name = "FormAddFocus";
            this.Text = "添加临时布控人员";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
