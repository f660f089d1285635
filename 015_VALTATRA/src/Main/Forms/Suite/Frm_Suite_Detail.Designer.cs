namespace VALTATRA.Main.Forms.Suite
{
    partial class Frm_Suite_Detail
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menu_Back;
        private System.Windows.Forms.Label lbl_Tip1;
        private System.Windows.Forms.Label lbl_Tip2;
        private System.Windows.Forms.Label lbl_Name;
        private System.Windows.Forms.Label lbl_Tel;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menu_Back = new System.Windows.Forms.MenuItem();
            this.lbl_Tip1 = new System.Windows.Forms.Label();
            this.lbl_Tip2 = new System.Windows.Forms.Label();
            this.lbl_Name = new System.Windows.Forms.Label();
            this.lbl_Tel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add( this.menu_Back );
            // 
            // menu_Back
            // 
            this.menu_Back.Text = "F1返回";
            this.menu_Back.Click += new System.EventHandler( this.menu_Back_Click );
            // 
            // lbl_Tip1
            // 
            this.lbl_Tip1.ForeColor = System.Drawing.Color.Red;
            this.lbl_Tip1.Location = new System.Drawing.Point( 16, 38 );
            this.lbl_Tip1.Name = "lbl_Tip1";
            this.lbl_Tip1.Size = new System.Drawing.Size( 64, 20 );
            this.lbl_Tip1.Text = "姓\u3000\u3000名:";
            // 
            // lbl_Tip2
            // 
            this.lbl_Tip2.ForeColor = System.Drawing.Color.Red;
            this.lbl_Tip2.Location = new System.Drawing.Point( 16, 74 );
            this.lbl_Tip2.Name = "lbl_Tip2";
            this.lbl_Tip2.Size = new System.Drawing.Size( 64, 20 );
            this.lbl_Tip2.Text = "联系电话:";
            // 
            // lbl_Name
            // 
            this.lbl_Name.Location = new System.Drawing.Point( 80, 39 );
            this.lbl_Name.Name = "lbl_Name";
            this.lbl_Name.Size = new System.Drawing.Size( 153, 20 );
            this.lbl_Name.Text = "XXXX";
            // 
            // lbl_Tel
            // 
            this.lbl_Tel.Location = new System.Drawing.Point( 80, 75 );
            this.lbl_Tel.Name = "lbl_Tel";
            this.lbl_Tel.Size = new System.Drawing.Size( 153, 20 );
            this.lbl_Tel.Text = "XXXX";
            // 
            // Frm_Suite_Detail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size( 240, 310 );
            this.Controls.Add( this.lbl_Tel );
            this.Controls.Add( this.lbl_Name );
            this.Controls.Add( this.lbl_Tip2 );
            this.Controls.Add( this.lbl_Tip1 );
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
            this.Name = "Frm_Suite_Detail";
            this.Text = "随车人员详情";
            this.Load += new System.EventHandler( this.Frm_Suite_Detail_Load );
            this.Closing += new System.ComponentModel.CancelEventHandler( this.Frm_Suite_Detail_Closing );
            this.ResumeLayout( false );
        }
    }
}
