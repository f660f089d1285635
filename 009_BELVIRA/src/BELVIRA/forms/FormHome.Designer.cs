namespace BELVIRA.forms
{
    partial class FormHome
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHome));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem20 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem21 = new System.Windows.Forms.ListViewItem();
            this.labelVersion = new System.Windows.Forms.Label();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItemOperate = new System.Windows.Forms.MenuItem();
            this.imageListMenu = new System.Windows.Forms.ImageList();
            this.listViewAdmin = new System.Windows.Forms.ListView();
            this.listViewOther = new System.Windows.Forms.ListView();
            this.listViewPolice = new System.Windows.Forms.ListView();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            // 
            // labelVersion
            // 
            this.labelVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelVersion.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelVersion.Location = new System.Drawing.Point(0, 326);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(290, 20);
            this.labelVersion.Text = "Version";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemExit);
            this.mainMenu.MenuItems.Add(this.menuItemOperate);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Text = "退出F1";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemOperate
            // 
            this.menuItemOperate.Text = "关于F2";
            this.menuItemOperate.Click += new System.EventHandler(this.menuItemOperate_Click);
            // 
            // imageListMenu
            // 
            this.imageListMenu.ImageSize = new System.Drawing.Size(48, 48);
            this.imageListMenu.Images.Clear();
            this.imageListMenu.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageListMenu.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageListMenu.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.imageListMenu.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.imageListMenu.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.imageListMenu.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            this.imageListMenu.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
            this.imageListMenu.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
            this.imageListMenu.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
            // 
            // listViewAdmin
            // 
            this.listViewAdmin.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewAdmin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewAdmin.FullRowSelect = true;
            this.listViewAdmin.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewItem1.ImageIndex = 3;
            listViewItem1.Text = "黑名单管理";
            listViewItem2.ImageIndex = 4;
            listViewItem2.Text = "用户信息";
            listViewItem3.ImageIndex = 5;
            listViewItem3.Text = "修改密码";
            listViewItem4.ImageIndex = 6;
            listViewItem4.Text = "系统设置";
            listViewItem5.ImageIndex = 7;
            listViewItem5.Text = "备份恢复";
            listViewItem6.ImageIndex = 8;
            listViewItem6.Text = "系统日志";
            this.listViewAdmin.Items.Add(listViewItem1);
            this.listViewAdmin.Items.Add(listViewItem2);
            this.listViewAdmin.Items.Add(listViewItem3);
            this.listViewAdmin.Items.Add(listViewItem4);
            this.listViewAdmin.Items.Add(listViewItem5);
            this.listViewAdmin.Items.Add(listViewItem6);
            this.listViewAdmin.LargeImageList = this.imageListMenu;
            this.listViewAdmin.Location = new System.Drawing.Point(0, 0);
            this.listViewAdmin.Name = "listViewAdmin";
            this.listViewAdmin.Size = new System.Drawing.Size(290, 346);
            this.listViewAdmin.SmallImageList = this.imageListMenu;
            this.listViewAdmin.TabIndex = 31;
            this.listViewAdmin.ItemActivate += new System.EventHandler(this.listViewAdmin_ItemActivate);
            // 
            // listViewOther
            // 
            this.listViewOther.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewOther.FullRowSelect = true;
            this.listViewOther.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewItem7.ImageIndex = 6;
            listViewItem7.Text = "黑名单管理";
            listViewItem8.ImageIndex = 7;
            listViewItem8.Text = "人员核查";
            listViewItem9.ImageIndex = 8;
            listViewItem9.Text = "报警信息";
            listViewItem10.ImageIndex = 4;
            listViewItem10.Text = "无地址人员";
            listViewItem11.ImageIndex = 8;
            listViewItem11.Text = "系统设置";
            listViewItem12.ImageIndex = 5;
            listViewItem12.Text = "时间同步";
            listViewItem13.ImageIndex = 8;
            listViewItem13.Text = "备份恢复";
            listViewItem14.ImageIndex = 8;
            listViewItem14.Text = "系统日志";
            listViewItem15.ImageIndex = 8;
            listViewItem15.Text = "用户信息";
            this.listViewOther.Items.Add(listViewItem7);
            this.listViewOther.Items.Add(listViewItem8);
            this.listViewOther.Items.Add(listViewItem9);
            this.listViewOther.Items.Add(listViewItem10);
            this.listViewOther.Items.Add(listViewItem11);
            this.listViewOther.Items.Add(listViewItem12);
            this.listViewOther.Items.Add(listViewItem13);
            this.listViewOther.Items.Add(listViewItem14);
            this.listViewOther.Items.Add(listViewItem15);
            this.listViewOther.LargeImageList = this.imageListMenu;
            this.listViewOther.Location = new System.Drawing.Point(0, 0);
            this.listViewOther.Name = "listViewOther";
            this.listViewOther.Size = new System.Drawing.Size(290, 346);
            this.listViewOther.SmallImageList = this.imageListMenu;
            this.listViewOther.TabIndex = 32;
            // 
            // listViewPolice
            // 
            this.listViewPolice.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewPolice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPolice.FullRowSelect = true;
            this.listViewPolice.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewItem16.ImageIndex = 0;
            listViewItem16.Text = "人员车辆登记";
            listViewItem17.ImageIndex = 1;
            listViewItem17.Text = "核查";
            listViewItem18.ImageIndex = 2;
            listViewItem18.Text = "报警信息";
            listViewItem19.ImageIndex = 3;
            listViewItem19.Text = "黑名单管理";
            listViewItem20.ImageIndex = 4;
            listViewItem20.Text = "用户信息";
            listViewItem21.ImageIndex = 5;
            listViewItem21.Text = "修改密码";
            this.listViewPolice.Items.Add(listViewItem16);
            this.listViewPolice.Items.Add(listViewItem17);
            this.listViewPolice.Items.Add(listViewItem18);
            this.listViewPolice.Items.Add(listViewItem19);
            this.listViewPolice.Items.Add(listViewItem20);
            this.listViewPolice.Items.Add(listViewItem21);
            this.listViewPolice.LargeImageList = this.imageListMenu;
            this.listViewPolice.Location = new System.Drawing.Point(0, 0);
            this.listViewPolice.Name = "listViewPolice";
            this.listViewPolice.Size = new System.Drawing.Size(290, 346);
            this.listViewPolice.SmallImageList = this.imageListMenu;
            this.listViewPolice.TabIndex = 30;
            this.listViewPolice.ItemActivate += new System.EventHandler(this.listViewPolice_ItemActivate);
            // 
            // FormHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(290, 346);
            this.ControlBox = false;
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.listViewPolice);
            this.Controls.Add(this.listViewAdmin);
            this.Controls.Add(this.listViewOther);
            this.Menu = this.mainMenu;
            this.Name = "FormHome";
            this.Text = "公路公安检查站";
            this.Load += new System.EventHandler(this.FormHome_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormHome_Closing);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemOperate;
        private System.Windows.Forms.ImageList imageListMenu;
        private System.Windows.Forms.ListView listViewAdmin;
        private System.Windows.Forms.ListView listViewOther;
        private System.Windows.Forms.ListView listViewPolice;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
    }
}
