namespace VALTATRA.Main.Forms
{
    partial class Frm_Login
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem Btn_menuLogin;
        private System.Windows.Forms.MenuItem Btn_menuClear;
        private System.Windows.Forms.Label lblStartMsg;
        private System.Windows.Forms.PictureBox Img_Login;
        private System.Windows.Forms.TextBox Txt_Password;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗体控件
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Login));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.Btn_menuLogin = new System.Windows.Forms.MenuItem();
            this.Btn_menuClear = new System.Windows.Forms.MenuItem();
            this.lblStartMsg = new System.Windows.Forms.Label();
            this.Img_Login = new System.Windows.Forms.PictureBox();
            this.Txt_Password = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.Btn_menuLogin);
            this.mainMenu1.MenuItems.Add(this.Btn_menuClear);
            // 
            // Btn_menuLogin
            // 
            this.Btn_menuLogin.Text = "F1 清空";
            this.Btn_menuLogin.Click += new System.EventHandler(this.Btn_ClearClick);
            // 
            // Btn_menuClear
            // 
            this.Btn_menuClear.Text = "F2 登录";
            this.Btn_menuClear.Click += new System.EventHandler(this.Btn_LoginClick);
            // 
            // lblStartMsg
            // 
            this.lblStartMsg.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.lblStartMsg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblStartMsg.ForeColor = System.Drawing.Color.Red;
            this.lblStartMsg.Location = new System.Drawing.Point(0, 292);
            this.lblStartMsg.Name = "lblStartMsg";
            this.lblStartMsg.Size = new System.Drawing.Size(240, 18);
            // 
            // Img_Login
            // 
            this.Img_Login.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Img_Login.Image = ((System.Drawing.Image)(resources.GetObject("Img_Login.Image")));
            this.Img_Login.Location = new System.Drawing.Point(0, 0);
            this.Img_Login.Name = "Img_Login";
            this.Img_Login.Size = new System.Drawing.Size(240, 292);
            this.Img_Login.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Img_Login.Click += new System.EventHandler(this.Btn_ClearClick);
            // 
            // Txt_Password
            // 
            this.Txt_Password.Location = new System.Drawing.Point(89, 130);
            this.Txt_Password.Name = "Txt_Password";
            this.Txt_Password.PasswordChar = '*';
            this.Txt_Password.Size = new System.Drawing.Size(120, 21);
            this.Txt_Password.TabIndex = 3;
            // 
            // Frm_Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.Controls.Add(this.Txt_Password);
            this.Controls.Add(this.Img_Login);
            this.Controls.Add(this.lblStartMsg);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Frm_Login";
            this.Text = "登录";
            this.Load += new System.EventHandler(this.Frm_Login_Load);
            this.ResumeLayout(false);
        }
    }
}
