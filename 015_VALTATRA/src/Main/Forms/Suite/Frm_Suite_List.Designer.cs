namespace VALTATRA.Main.Forms.Suite
{
    partial class Frm_Suite_List
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu;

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
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menu_Back = new System.Windows.Forms.MenuItem();
            this.menu_Oper = new System.Windows.Forms.MenuItem();
            this.menu_Detail = new System.Windows.Forms.MenuItem();
            this.menu_Add = new System.Windows.Forms.MenuItem();
            this.menu_Update = new System.Windows.Forms.MenuItem();
            this.menu_Delete = new System.Windows.Forms.MenuItem();
            this.menu_Query = new System.Windows.Forms.MenuItem();
            this.lbl_SuiteCount = new System.Windows.Forms.Label();
            this.dataGrid_SuiteList = new System.Windows.Forms.DataGrid();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuContext_Detail = new System.Windows.Forms.MenuItem();
            this.menuContext_Update = new System.Windows.Forms.MenuItem();
            this.menuContext_Delete = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_Last = new System.Windows.Forms.Button();
            this.btn_Next = new System.Windows.Forms.Button();
            this.btn_Back = new System.Windows.Forms.Button();
            this.btn_First = new System.Windows.Forms.Button();
            this.lbl_PageNum = new System.Windows.Forms.Label();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menu_Back);
            this.mainMenu.MenuItems.Add(this.menu_Oper);
            // 
            // menu_Back
            // 
            this.menu_Back.Text = "&F1返回";
            this.menu_Back.Click += new System.EventHandler(this.menu_Back_Click);
            // 
            // menu_Oper
            // 
            this.menu_Oper.MenuItems.Add(this.menu_Detail);
            this.menu_Oper.MenuItems.Add(this.menu_Add);
            this.menu_Oper.MenuItems.Add(this.menu_Update);
            this.menu_Oper.MenuItems.Add(this.menu_Delete);
            this.menu_Oper.MenuItems.Add(this.menu_Query);
            this.menu_Oper.Text = "&F2操作";
            // 
            // menu_Detail
            // 
            this.menu_Detail.Text = "[&1]详情";
            this.menu_Detail.Click += new System.EventHandler(this.menu_Detail_Click);
            // 
            // menu_Add
            // 
            this.menu_Add.Text = "[&2]添加";
            this.menu_Add.Click += new System.EventHandler(this.menu_Add_Click);
            // 
            // menu_Update
            // 
            this.menu_Update.Text = "[&3]修改";
            this.menu_Update.Click += new System.EventHandler(this.menu_Update_Click);
            // 
            // menu_Delete
            // 
            this.menu_Delete.Text = "[&4]删除";
            this.menu_Delete.Click += new System.EventHandler(this.menu_Delete_Click);
            // 
            // menu_Query
            // 
            this.menu_Query.Text = "[&5]查询";
            this.menu_Query.Click += new System.EventHandler(this.menu_Query_Click);
            // 
            // lbl_SuiteCount
            // 
            this.lbl_SuiteCount.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_SuiteCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_SuiteCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbl_SuiteCount.ForeColor = System.Drawing.Color.Red;
            this.lbl_SuiteCount.Location = new System.Drawing.Point(0, 0);
            this.lbl_SuiteCount.Name = "lbl_SuiteCount";
            this.lbl_SuiteCount.Size = new System.Drawing.Size(240, 18);
            this.lbl_SuiteCount.Text = "共X条随车人员信息";
            // 
            // dataGrid_SuiteList
            // 
            this.dataGrid_SuiteList.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid_SuiteList.ContextMenu = this.contextMenu;
            this.dataGrid_SuiteList.HeaderForeColor = System.Drawing.Color.Red;
            this.dataGrid_SuiteList.Location = new System.Drawing.Point(0, 19);
            this.dataGrid_SuiteList.Name = "dataGrid_SuiteList";
            this.dataGrid_SuiteList.PreferredRowHeight = 26;
            this.dataGrid_SuiteList.SelectionBackColor = System.Drawing.Color.Red;
            this.dataGrid_SuiteList.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGrid_SuiteList.Size = new System.Drawing.Size(240, 263);
            this.dataGrid_SuiteList.TabIndex = 1;
            this.dataGrid_SuiteList.CurrentCellChanged += new System.EventHandler(this.dataGrid_SuiteList_CurrentCellChanged);
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.Add(this.menuContext_Detail);
            this.contextMenu.MenuItems.Add(this.menuContext_Update);
            this.contextMenu.MenuItems.Add(this.menuContext_Delete);
            // 
            // menuContext_Detail
            // 
            this.menuContext_Detail.Text = "[&1]详情";
            this.menuContext_Detail.Click += new System.EventHandler(this.menuContext_Detail_Click);
            // 
            // menuContext_Update
            // 
            this.menuContext_Update.Text = "[&2]修改";
            this.menuContext_Update.Click += new System.EventHandler(this.menuContext_Update_Click);
            // 
            // menuContext_Delete
            // 
            this.menuContext_Delete.Text = "[&3]删除";
            this.menuContext_Delete.Click += new System.EventHandler(this.menuContext_Delete_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.btn_Last);
            this.panel1.Controls.Add(this.btn_Next);
            this.panel1.Controls.Add(this.btn_Back);
            this.panel1.Controls.Add(this.btn_First);
            this.panel1.Controls.Add(this.lbl_PageNum);
            this.panel1.Location = new System.Drawing.Point(0, 282);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 25);
            // 
            // btn_Last
            // 
            this.btn_Last.ForeColor = System.Drawing.Color.Red;
            this.btn_Last.Location = new System.Drawing.Point(202, 2);
            this.btn_Last.Name = "btn_Last";
            this.btn_Last.Size = new System.Drawing.Size(37, 20);
            this.btn_Last.TabIndex = 9;
            this.btn_Last.Text = "尾 页";
            this.btn_Last.Click += new System.EventHandler(this.btn_Last_Click);
            // 
            // btn_Next
            // 
            this.btn_Next.ForeColor = System.Drawing.Color.Red;
            this.btn_Next.Location = new System.Drawing.Point(157, 2);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size(43, 20);
            this.btn_Next.TabIndex = 8;
            this.btn_Next.Text = "下翻>";
            this.btn_Next.Click += new System.EventHandler(this.btn_Next_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.ForeColor = System.Drawing.Color.Red;
            this.btn_Back.Location = new System.Drawing.Point(40, 2);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(43, 20);
            this.btn_Back.TabIndex = 7;
            this.btn_Back.Text = "<上翻";
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_First
            // 
            this.btn_First.ForeColor = System.Drawing.Color.Red;
            this.btn_First.Location = new System.Drawing.Point(1, 2);
            this.btn_First.Name = "btn_First";
            this.btn_First.Size = new System.Drawing.Size(37, 20);
            this.btn_First.TabIndex = 6;
            this.btn_First.Text = "首 页";
            this.btn_First.Click += new System.EventHandler(this.btn_First_Click);
            // 
            // lbl_PageNum
            // 
            this.lbl_PageNum.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_PageNum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbl_PageNum.ForeColor = System.Drawing.Color.Red;
            this.lbl_PageNum.Location = new System.Drawing.Point(84, 4);
            this.lbl_PageNum.Name = "lbl_PageNum";
            this.lbl_PageNum.Size = new System.Drawing.Size(71, 17);
            this.lbl_PageNum.Text = "0/0";
            this.lbl_PageNum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Frm_Suite_List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 307);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGrid_SuiteList);
            this.Controls.Add(this.lbl_SuiteCount);
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
            this.Name = "Frm_Suite_List";
            this.Text = "随车人员信息";
            this.Load += new System.EventHandler(this.Frm_Suite_List_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Frm_Suite_List_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_Suite_List_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lbl_SuiteCount;
        private System.Windows.Forms.DataGrid dataGrid_SuiteList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MenuItem menu_Back;
        private System.Windows.Forms.MenuItem menu_Oper;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.MenuItem menu_Detail;
        private System.Windows.Forms.MenuItem menu_Update;
        private System.Windows.Forms.MenuItem menu_Delete;
        private System.Windows.Forms.MenuItem menu_Query;
        private System.Windows.Forms.MenuItem menu_Add;
        private System.Windows.Forms.Button btn_Last;
        private System.Windows.Forms.Button btn_Next;
        private System.Windows.Forms.Button btn_Back;
        private System.Windows.Forms.Button btn_First;
        private System.Windows.Forms.Label lbl_PageNum;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem menuContext_Detail;
        private System.Windows.Forms.MenuItem menuContext_Update;
        private System.Windows.Forms.MenuItem menuContext_Delete;
    }
}
