using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELVIRA.impl;
using Utils;
using App;

namespace BELVIRA.forms {
    public partial class FormLogList : Form {
        private const int PAGE_SIZE = 11;		//每页显示的记录条数
        private int pageIndex = 0;				//当前页索引
        private int pageCount = 1;				//最大页数
        private int rowCount = 0;				//行数
        private string filter = "";			//查询条件

        private DataGridTableStyle tableLog;
        private DataGridColumnStyle columnId;
        private DataGridColumnStyle columnLevel;
        private DataGridColumnStyle columnTime;
        private DataGridColumnStyle columnContent;

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemOperate;
        private System.Windows.Forms.MenuItem menuItemDetails;
        private System.Windows.Forms.MenuItem menuItemQuery;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Label labelPageNum;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonLast;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonFirst;
        private System.Windows.Forms.DataGridTableStyle tableStyleList;
        private System.Windows.Forms.DataGrid dataGridLog;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemOperate = new System.Windows.Forms.MenuItem();
            this.menuItemDetails = new System.Windows.Forms.MenuItem();
            this.menuItemQuery = new System.Windows.Forms.MenuItem();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.labelPageNum = new System.Windows.Forms.Label();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonLast = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonFirst = new System.Windows.Forms.Button();
            this.tableStyleList = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridLog = new System.Windows.Forms.DataGrid();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();

            //
            // 菜单项
            //
            this.mainMenu.MenuItems.Add(this.menuItemBack);
            this.mainMenu.MenuItems.Add(this.menuItemOperate);

            this.menuItemBack.Text = "返回F1";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);

            this.menuItemOperate.MenuItems.Add(this.menuItemDetails);
            this.menuItemOperate.MenuItems.Add(this.menuItemQuery);
            this.menuItemOperate.Text = "更多F2";

            this.menuItemDetails.Text = "[&1]详情";
            this.menuItemDetails.Click += new System.EventHandler(this.menuItemDetails_Click);

            this.menuItemQuery.Text = "[&2]查询";
            this.menuItemQuery.Click += new System.EventHandler(this.menuItemQuery_Click);

            //
            // labelTitle
            //
            this.labelTitle.BackColor = System.Drawing.SystemColors.Control;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.Color.Red;
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(240, 20);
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
            this.panelBottom.Location = new System.Drawing.Point(0, 285);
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
            // tableStyleList
            //
            this.tableStyleList.MappingName = "table";

            //
            // dataGridLog
            //
            this.dataGridLog.BackgroundColor = System.Drawing.Color.White;
            this.dataGridLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridLog.HeaderForeColor = System.Drawing.Color.Red;
            this.dataGridLog.Location = new System.Drawing.Point(0, 20);
            this.dataGridLog.Name = "dataGridLog";
            this.dataGridLog.PreferredRowHeight = 27;
            this.dataGridLog.SelectionBackColor = System.Drawing.Color.Red;
            this.dataGridLog.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridLog.Size = new System.Drawing.Size(240, 265);
            this.dataGridLog.TabIndex = 18;
            this.dataGridLog.TableStyles.Add(this.tableStyleList);
            this.dataGridLog.CurrentCellChanged += new System.EventHandler(this.dataGridLog_CurrentCellChanged);

            //
            // 主窗体
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.ControlBox = false;
            this.Controls.Add(this.dataGridLog);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.labelTitle);
            this.Menu = this.mainMenu;
            this.Name = "FormLogList";
            this.Text = "日志";
            this.Load += new System.EventHandler(this.FormLogList_Load);

            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
