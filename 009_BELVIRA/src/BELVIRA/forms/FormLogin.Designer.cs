namespace BELVIRA.forms
{
    partial class FormLogin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogin));
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.menuItemLogin = new System.Windows.Forms.MenuItem();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panelAll = new System.Windows.Forms.Panel();
            this.labelMsg = new System.Windows.Forms.Label();
            this.textBoxPwd = new System.Windows.Forms.TextBox();
            this.textBoxPolice = new System.Windows.Forms.TextBox();
            this.textBoxPoliceId = new System.Windows.Forms.TextBox();
            this.checkBoxNewUser = new System.Windows.Forms.CheckBox();
            this.pictureBoxLoginBg = new System.Windows.Forms.PictureBox();
            this.panelAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemCancel);
            this.mainMenu.MenuItems.Add(this.menuItemLogin);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Text = "取消F1";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // menuItemLogin
            // 
            this.menuItemLogin.Text = "登录F2";
            this.menuItemLogin.Click += new System.EventHandler(this.menuItemLogin_Click);
            // 
            // panelAll
            // 
            this.panelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAll.AutoScroll = true;
            this.panelAll.Controls.Add(this.labelMsg);
            this.panelAll.Controls.Add(this.textBoxPwd);
            this.panelAll.Controls.Add(this.textBoxPolice);
            this.panelAll.Controls.Add(this.textBoxPoliceId);
            this.panelAll.Controls.Add(this.checkBoxNewUser);
            this.panelAll.Controls.Add(this.pictureBoxLoginBg);
            this.panelAll.Location = new System.Drawing.Point(0, 0);
            this.panelAll.Name = "panelAll";
            this.panelAll.Size = new System.Drawing.Size(240, 306);
            // 
            // labelMsg
            // 
            this.labelMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.labelMsg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelMsg.ForeColor = System.Drawing.Color.Red;
            this.labelMsg.Location = new System.Drawing.Point(0, 290);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(240, 16);
            this.labelMsg.Text = "Message";
            this.labelMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelMsg.Visible = false;
            // 
            // textBoxPwd
            // 
            this.textBoxPwd.BackColor = System.Drawing.Color.White;
            this.textBoxPwd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxPwd.Location = new System.Drawing.Point(78, 135);
            this.textBoxPwd.MaxLength = 20;
            this.textBoxPwd.Name = "textBoxPwd";
            this.textBoxPwd.PasswordChar = '*';
            this.textBoxPwd.Size = new System.Drawing.Size(140, 21);
            this.textBoxPwd.TabIndex = 14;
            // 
            // textBoxPolice
            // 
            this.textBoxPolice.BackColor = System.Drawing.Color.White;
            this.textBoxPolice.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxPolice.Location = new System.Drawing.Point(78, 106);
            this.textBoxPolice.MaxLength = 15;
            this.textBoxPolice.Name = "textBoxPolice";
            this.textBoxPolice.Size = new System.Drawing.Size(140, 21);
            this.textBoxPolice.TabIndex = 18;
            this.textBoxPolice.GotFocus += new System.EventHandler(this.textBoxPolice_GotFocus);
            // 
            // textBoxPoliceId
            // 
            this.textBoxPoliceId.BackColor = System.Drawing.Color.White;
            this.textBoxPoliceId.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxPoliceId.Location = new System.Drawing.Point(78, 77);
            this.textBoxPoliceId.MaxLength = 10;
            this.textBoxPoliceId.Name = "textBoxPoliceId";
            this.textBoxPoliceId.Size = new System.Drawing.Size(140, 21);
            this.textBoxPoliceId.TabIndex = 15;
            this.textBoxPoliceId.GotFocus += new System.EventHandler(this.textBoxPoliceId_GotFocus);
            // 
            // checkBoxNewUser
            // 
            this.checkBoxNewUser.BackColor = System.Drawing.Color.White;
            this.checkBoxNewUser.ForeColor = System.Drawing.SystemColors.MenuText;
            this.checkBoxNewUser.Location = new System.Drawing.Point(79, 159);
            this.checkBoxNewUser.Name = "checkBoxNewUser";
            this.checkBoxNewUser.Size = new System.Drawing.Size(15, 15);
            this.checkBoxNewUser.TabIndex = 23;
            this.checkBoxNewUser.Text = "新用户登陆";
            this.checkBoxNewUser.CheckStateChanged += new System.EventHandler(this.checkBoxNewUser_CheckStateChanged);
            // 
            // pictureBoxLoginBg
            // 
            this.pictureBoxLoginBg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxLoginBg.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLoginBg.Image")));
            this.pictureBoxLoginBg.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLoginBg.Name = "pictureBoxLoginBg";
            this.pictureBoxLoginBg.Size = new System.Drawing.Size(240, 306);
            this.pictureBoxLoginBg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // FormLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.panelAll);
            this.Menu = this.mainMenu;
            this.Name = "FormLogin";
            this.Text = "登录";
            this.Load += new System.EventHandler(this.FormLogin_Load);
            this.panelAll.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.MenuItem menuItemLogin;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.Panel panelAll;
        private System.Windows.Forms.TextBox textBoxPwd;
        private System.Windows.Forms.TextBox textBoxPolice;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.TextBox textBoxPoliceId;
        private System.Windows.Forms.PictureBox pictureBoxLoginBg;
        private System.Windows.Forms.CheckBox checkBoxNewUser;
    }
}
