/*
 * Changes the signed-in user's password: the old one must match T_User (User.getPwd for the
 * police id and name in config); User.savePwd writes the new one to T_User and config user@pwd.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELVIRA.impl;

namespace BELVIRA.Forms
{
    /**
     * 修改密码
     */
    public class FormPassword : System.Windows.Forms.Form
    {
        /// <summary>
        /// The OK menu runs four checks in order and stops at the first one that fails, with a
        /// warning and focus on the box concerned: the old password is not blank, the new one is
        /// not blank, the confirmation matches, and the old one equals what User.getPwd returns.
        /// Every check uses trimmed text, and the trimmed new password is the value that
        /// User.savePwd saves. On success the form logs, tells the user and closes. On failure it
        /// stays open so the user can try again. Each password box opens the pinyin input panel
        /// when it gets focus.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxOldPwd;
        private System.Windows.Forms.TextBox textBoxNewPwd;
        private System.Windows.Forms.TextBox textBoxConfirmPwd;

        public FormPassword()
        {
            InitializeComponent();
        }

        private void FormPassword_Load(object sender, EventArgs e)
        {
            // Load hides the input panel; it appears only once a password box gets focus.
            this.inputPanel.Enabled = false;
        }

        private void menuItemBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void menuItemOK_Click(object sender, EventArgs e)
        {
            if (this.textBoxOldPwd.Text.Trim() == "")
            {
                MessageBox.Show("请输入原密码", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                this.textBoxOldPwd.Focus();
                return;
            }
            if (this.textBoxNewPwd.Text.Trim() == "")
            {
                MessageBox.Show("请输入新密码", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                this.textBoxNewPwd.Focus();
                return;
            }
            // An empty confirmation is caught here, because the new password is already known to
            // be non-blank.
            if (this.textBoxNewPwd.Text.Trim() != this.textBoxConfirmPwd.Text.Trim())
            {
                MessageBox.Show("两次输入的新密码不一致", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                // Only the confirmation is cleared; the new password stays as typed.
                this.textBoxConfirmPwd.Text = "";
                this.textBoxConfirmPwd.Focus();
                return;
            }
            // The stored password is fetched only after the typed fields agree with each other.
            if (this.textBoxOldPwd.Text.Trim() != User.getPwd(App.MyConfig.getPoliceId(), App.MyConfig.getUserName()))
            {
                MessageBox.Show("原密码错误", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                // Clears only the wrong old password; both new entries are kept.
                this.textBoxOldPwd.Text = "";
                this.textBoxOldPwd.Focus();
                return;
            }

            if (User.savePwd(this.textBoxNewPwd.Text.Trim()))
            {
                App.MyLog.v("修改密码成功");
                MessageBox.Show("密码修改成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                this.Close();
            }
            else
            {
                MessageBox.Show("密码修改失败,请重新再试", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void textBoxPwd_GotFocus(object sender, EventArgs e)
        {
            Utils.InputMethod.inputPY(this.inputPanel, true);
        }

        protected override void Dispose(bool disposing)
        {
            // The input panel was created inside components, so disposing the container also
            // releases the panel.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemOK = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxOldPwd = new System.Windows.Forms.TextBox();
            this.textBoxNewPwd = new System.Windows.Forms.TextBox();
            this.textBoxConfirmPwd = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemBack);
            this.mainMenu.MenuItems.Add(this.menuItemOK);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "返回F1";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // menuItemOK
            // 
            this.menuItemOK.Text = "确定F2";
            this.menuItemOK.Click += new System.EventHandler(this.menuItemOK_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 15);
            this.label1.Text = "原密码:";
            // 
            // textBoxOldPwd
            // 
            this.textBoxOldPwd.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxOldPwd.Location = new System.Drawing.Point(3, 21);
            this.textBoxOldPwd.MaxLength = 20;
            this.textBoxOldPwd.Name = "textBoxOldPwd";
            this.textBoxOldPwd.PasswordChar = '*';
            this.textBoxOldPwd.Size = new System.Drawing.Size(230, 21);
            this.textBoxOldPwd.TabIndex = 0;
            this.textBoxOldPwd.GotFocus += new System.EventHandler(this.textBoxPwd_GotFocus);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 15);
            this.label2.Text = "新密码:";
            // 
            // textBoxNewPwd
            // 
            this.textBoxNewPwd.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxNewPwd.Location = new System.Drawing.Point(3, 63);
            this.textBoxNewPwd.MaxLength = 20;
            this.textBoxNewPwd.Name = "textBoxNewPwd";
            this.textBoxNewPwd.PasswordChar = '*';
            this.textBoxNewPwd.Size = new System.Drawing.Size(230, 21);
            this.textBoxNewPwd.TabIndex = 1;
            this.textBoxNewPwd.GotFocus += new System.EventHandler(this.textBoxPwd_GotFocus);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 15);
            this.label3.Text = "确认新密码:";
            // 
            // textBoxConfirmPwd
            // 
            this.textBoxConfirmPwd.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxConfirmPwd.Location = new System.Drawing.Point(3, 105);
            this.textBoxConfirmPwd.MaxLength = 20;
            this.textBoxConfirmPwd.Name = "textBoxConfirmPwd";
            this.textBoxConfirmPwd.PasswordChar = '*';
            this.textBoxConfirmPwd.Size = new System.Drawing.Size(230, 21);
            this.textBoxConfirmPwd.TabIndex = 2;
            this.textBoxConfirmPwd.GotFocus += new System.EventHandler(this.textBoxPwd_GotFocus);
            // 
            // FormPassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxConfirmPwd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxNewPwd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxOldPwd);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu;
            this.Name = "FormPassword";
            this.Text = "修改密码";
            this.Load += new System.EventHandler(this.FormPassword_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
