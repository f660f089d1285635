/*
 * The home screen's About softkey: the program's name and the assembly version.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELVIRA.forms
{
    /**
     * 关于
     */
    public class FormAbout : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu;
        /// <summary>
        /// Left softkey with blank text and no Click handler, so only the right item does anything.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItemOK;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelVersion;

        public FormAbout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read at load time from the executing assembly, so the label follows the build's version;
        /// Version.ToString gives all four dot-separated parts.
        /// </summary>
        private void FormAbout_Load(object sender, System.EventArgs e)
        {
            labelVersion.Text = "版本: V" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Closes without setting DialogResult.
        /// </summary>
        private void menuItemOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemOK = new System.Windows.Forms.MenuItem();
            this.labelName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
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
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelName.ForeColor = System.Drawing.Color.Red;
            this.labelName.Location = new System.Drawing.Point(0, 100);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(240, 24);
            this.labelName.Text = "公路公安检查站";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelVersion
            // 
            this.labelVersion.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelVersion.Location = new System.Drawing.Point(0, 135);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(240, 20);
            this.labelVersion.Text = "Version";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FormAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelVersion);
            this.Menu = this.mainMenu;
            this.Name = "FormAbout";
            this.Text = "关于";
            this.Load += new System.EventHandler(this.FormAbout_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
