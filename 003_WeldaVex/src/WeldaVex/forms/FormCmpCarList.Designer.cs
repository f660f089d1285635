namespace WeldaVex.forms
{
    partial class FormCmpCarList
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemOther = new System.Windows.Forms.MenuItem();
            this.menuItemCmp = new System.Windows.Forms.MenuItem();
            this.menuItemAdd = new System.Windows.Forms.MenuItem();
            this.menuItemDel = new System.Windows.Forms.MenuItem();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.labelPageNum = new System.Windows.Forms.Label();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonLast = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonFirst = new System.Windows.Forms.Button();
            this.dataGridCmp = new System.Windows.Forms.DataGrid();
            this.tableStyleList = new System.Windows.Forms.DataGridTableStyle();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemBack);
            this.mainMenu.MenuItems.Add(this.menuItemOther);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "返回F1";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // menuItemOther
            // 
            this.menuItemOther.MenuItems.Add(this.menuItemCmp);
            this.menuItemOther.MenuItems.Add(this.menuItemAdd);
            this.menuItemOther.MenuItems.Add(this.menuItemDel);
            this.menuItemOther.Text = "更多F2";
            // 
            // menuItemCmp
            // 
            this.menuItemCmp.Text = "[&1]查询";
            // 
            // menuItemAdd
            // 
            this.menuItemAdd.Text = "[&2]新加";
            // 
            // menuItemDel
            // 
            this.menuItemDel.Text = "[&3]删除";
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.SystemColors.Control;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.Color.Red;
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(240, 16);
            this.labelTitle.Text = "共 100 条记录";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.SystemColors.Control;
            this.panelBottom.Controls.Add(this.labelPageNum);
            this.panelBottom.Controls.Add(this.buttonNext);
            this.panelBottom.Controls.Add(this.buttonLast);
            this.panelBottom.Controls.Add(this.buttonBack);
            this.panelBottom.Controls.Add(this.buttonFirst);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 281);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(240, 25);
            // 
            // labelPageNum
            // 
            this.labelPageNum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPageNum.ForeColor = System.Drawing.Color.Red;
            this.labelPageNum.Location = new System.Drawing.Point(84, 5);
            this.labelPageNum.Name = "labelPageNum";
            this.labelPageNum.Size = new System.Drawing.Size(71, 17);
            this.labelPageNum.Text = "1000/1000";
            this.labelPageNum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonNext
            // 
            this.buttonNext.ForeColor = System.Drawing.Color.Red;
            this.buttonNext.Location = new System.Drawing.Point(157, 2);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(43, 20);
            this.buttonNext.TabIndex = 3;
            this.buttonNext.Text = "下翻>";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonLast
            // 
            this.buttonLast.ForeColor = System.Drawing.Color.Red;
            this.buttonLast.Location = new System.Drawing.Point(202, 2);
            this.buttonLast.Name = "buttonLast";
            this.buttonLast.Size = new System.Drawing.Size(37, 20);
            this.buttonLast.TabIndex = 2;
            this.buttonLast.Text = "尾 页";
            this.buttonLast.Click += new System.EventHandler(this.buttonLast_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.ForeColor = System.Drawing.Color.Red;
            this.buttonBack.Location = new System.Drawing.Point(40, 2);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(43, 20);
            this.buttonBack.TabIndex = 1;
            this.buttonBack.Text = "<上翻";
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonFirst
            // 
            this.buttonFirst.ForeColor = System.Drawing.Color.Red;
            this.buttonFirst.Location = new System.Drawing.Point(1, 2);
            this.buttonFirst.Name = "buttonFirst";
            this.buttonFirst.Size = new System.Drawing.Size(37, 20);
            this.buttonFirst.TabIndex = 0;
            this.buttonFirst.Text = "首 页";
            this.buttonFirst.Click += new System.EventHandler(this.buttonFirst_Click);
            // 
            // dataGridCmp
            // 
            this.dataGridCmp.BackgroundColor = System.Drawing.Color.White;
            this.dataGridCmp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridCmp.HeaderForeColor = System.Drawing.Color.Red;
            this.dataGridCmp.Location = new System.Drawing.Point(0, 15);
            this.dataGridCmp.Name = "dataGridCmp";
            this.dataGridCmp.PreferredRowHeight = 29;
            this.dataGridCmp.ReadOnly = true;
            this.dataGridCmp.SelectionBackColor = System.Drawing.Color.Red;
            this.dataGridCmp.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridCmp.Size = new System.Drawing.Size(240, 266);
            this.dataGridCmp.TabIndex = 4;
            this.dataGridCmp.TableStyles.Add(this.tableStyleList);
            this.dataGridCmp.CurrentCellChanged += new System.EventHandler(this.dataGridCmp_CurrentCellChanged);
            this.dataGridCmp.Click += new System.EventHandler(this.dataGridCmp_Click);
            // 
            // tableStyleList
            // 
            this.tableStyleList.MappingName = "table";
            // 
            // FormCmpCarList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.dataGridCmp);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.labelTitle);
            this.Menu = this.mainMenu;
            this.Name = "FormCmpCarList";
            this.Text = "FormCmpList";
            this.Load += new System.EventHandler(this.FormCmpCarList_Load);
            this.Closed += new System.EventHandler(this.FormCmpCarList_Closed);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemOther;
        private System.Windows.Forms.MenuItem menuItemCmp;
        private System.Windows.Forms.MenuItem menuItemAdd;
        private System.Windows.Forms.MenuItem menuItemDel;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Label labelPageNum;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonLast;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonFirst;
        private System.Windows.Forms.DataGrid dataGridCmp;
        private System.Windows.Forms.DataGridTableStyle tableStyleList;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
    }
}
