namespace WeldaVex.forms
{
    partial class FormDetails
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItemOK;
        private System.Windows.Forms.TextBox textBoxDetails;
        private System.Windows.Forms.Button buttonFocus;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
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
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemOK = new System.Windows.Forms.MenuItem();
            this.textBoxDetails = new System.Windows.Forms.TextBox();
            this.buttonFocus = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItem1);
            this.mainMenu.MenuItems.Add(this.menuItemOK);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = " ";
            // 
            // menuItemOK
            // 
            this.menuItemOK.Text = "确定F2";
            this.menuItemOK.Click += new System.EventHandler(this.menuItemOK_Click);
            // 
            // textBoxDetails
            // 
            this.textBoxDetails.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDetails.Location = new System.Drawing.Point(0, 0);
            this.textBoxDetails.Multiline = true;
            this.textBoxDetails.Name = "textBoxDetails";
            this.textBoxDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDetails.Size = new System.Drawing.Size(240, 306);
            this.textBoxDetails.TabIndex = 0;
            this.textBoxDetails.GotFocus += new System.EventHandler(this.textBoxDetails_GotFocus);
            // 
            // buttonFocus
            // 
            this.buttonFocus.Location = new System.Drawing.Point(88, 103);
            this.buttonFocus.Name = "buttonFocus";
            this.buttonFocus.Size = new System.Drawing.Size(65, 50);
            this.buttonFocus.TabIndex = 1;
            this.buttonFocus.Text = "Focus";
            this.buttonFocus.Visible = false;
            // 
            // FormDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxDetails);
            this.Controls.Add(this.buttonFocus);
            this.Menu = this.mainMenu;
            this.Name = "FormDetails";
            this.Text = "FormDetails";
            this.Load += new System.EventHandler(this.FormDetails_Load);
            this.Closed += new System.EventHandler(this.FormDetails_Closed);
            this.ResumeLayout(false);
        }
    }
}
