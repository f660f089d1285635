/*
 * Shows the signed-in user: the police id and name kept in config (user@police_id, user@name).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELVIRA.forms
{
    /**
     * 用户信息
     */
    public class FormUserInfo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Load copies two config values into read-only boxes. The Back menu, which closes the
        /// form, is the only action; the blank second menu item has no handler.
        /// </summary>
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxPoliceId;
        private System.Windows.Forms.TextBox textBoxPolice;

        /// <summary>
        /// The boxes are filled in Load, not here, so they show the config as it stands when the
        /// form is shown.
        /// </summary>
        public FormUserInfo()
        {
            InitializeComponent();
        }

        private void FormUserInfo_Load(object sender, System.EventArgs e)
        {
            textBoxPoliceId.Text = App.MyConfig.getPoliceId();   // 警员编号
            textBoxPolice.Text = App.MyConfig.getUserName();     // 警员姓名
        }

        private void menuItemBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxPoliceId = new System.Windows.Forms.TextBox();
            this.textBoxPolice = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemBack);
            this.mainMenu.MenuItems.Add(this.menuItem1);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "返回F1";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = " ";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 15);
            this.label1.Text = "警员编号:";
            // 
            // textBoxPoliceId
            // 
            this.textBoxPoliceId.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxPoliceId.Location = new System.Drawing.Point(3, 21);
            this.textBoxPoliceId.Name = "textBoxPoliceId";
            this.textBoxPoliceId.ReadOnly = true;
            this.textBoxPoliceId.Size = new System.Drawing.Size(230, 21);
            this.textBoxPoliceId.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 15);
            this.label2.Text = "警员姓名:";
            // 
            // textBoxPolice
            // 
            this.textBoxPolice.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxPolice.Location = new System.Drawing.Point(3, 63);
            this.textBoxPolice.Name = "textBoxPolice";
            this.textBoxPolice.ReadOnly = true;
            this.textBoxPolice.Size = new System.Drawing.Size(230, 21);
            this.textBoxPolice.TabIndex = 1;
            // 
            // FormUserInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxPolice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxPoliceId);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu;
            this.Name = "FormUserInfo";
            this.Text = "用户信息";
            this.Load += new System.EventHandler(this.FormUserInfo_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
