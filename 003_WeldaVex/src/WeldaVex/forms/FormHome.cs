/*
 * Shows one grid row for each blacklist database file present on the device, and opens a matching
 * browse dialog when a row is tapped. bindList asks each list class whether its file exists and,
 * if it does, for a summary. It then rebuilds a DataTable named "table" whose columns match the
 * mapping names of the style built in the constructor. The hidden F_ID column carries the list key
 * that dataGridBlacklist_Click compares, so the listName values from getInfo and the strings in
 * that handler must agree. The list is rebuilt on each activation, from the refresh menu and after
 * each grid click, and two menu items open whole-database car and person searches as modal
 * dialogs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using Models;
using Utils;
using WeldaVex.impl;
using DBHelper;
using App;
using DicPicker;

namespace WeldaVex.forms
{
    /// <summary>
    /// 主界面
    /// </summary>
    public class FormHome : Form
    {
        /// <summary>
        /// Holds the InputPanel, which is created with this container, so Dispose releases the soft
        /// keyboard component together with it.
        /// </summary>
        System.ComponentModel.IContainer components;

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemOther;
        private System.Windows.Forms.DataGrid dataGridBlacklist;
        private System.Windows.Forms.MenuItem menuItemPersonCmp;
        private System.Windows.Forms.MenuItem menuItemRefresh;
        private System.Windows.Forms.MenuItem menuItemCarCmp;
        /// <summary>
        /// Soft input panel. Load and both whole-database search handlers set Enabled to false, so
        /// the keyboard is hidden while the list is on screen.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        /// <summary>
        /// Built in the constructor to replace the designer's empty style, and disposed in
        /// FormHome_Closed together with the five column styles.
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle tableBlacklist;

        /// <summary>
        /// Width 0 keeps the list key out of view, but the click handler can still read it as
        /// column 0.
        /// </summary>
        private System.Windows.Forms.DataGridColumnStyle columnSign;    //黑名单标识
        /// <summary>
        /// Also width 0. It is filled from each list's database file name, but no handler in this
        /// form reads it.
        /// </summary>
        private System.Windows.Forms.DataGridColumnStyle columnDb;      //对用数据库名称
        private System.Windows.Forms.DataGridColumnStyle columnName;    //黑名单名称
        private System.Windows.Forms.DataGridColumnStyle columnRownum;  //记录数
        private System.Windows.Forms.DataGridColumnStyle columnTime;    //更新时间

        #region Dispose重写
        /// <summary>
        /// Dispose重写
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the disposing path releases the container. The finalizer path goes straight to
            // the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 控件初始化

        /// <summary>
        /// 控件初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItemOther = new System.Windows.Forms.MenuItem();
            this.menuItemCarCmp = new System.Windows.Forms.MenuItem();
            this.menuItemPersonCmp = new System.Windows.Forms.MenuItem();
            this.menuItemRefresh = new System.Windows.Forms.MenuItem();
            this.dataGridBlacklist = new System.Windows.Forms.DataGrid();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            System.Windows.Forms.DataGridTableStyle tableBlacklist0 = new System.Windows.Forms.DataGridTableStyle();
            this.SuspendLayout();
            // 
            // tableBlacklist0
            // 
            tableBlacklist0.MappingName = "table";
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemExit);
            this.mainMenu.MenuItems.Add(this.menuItemOther);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Text = "退出F1";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemOther
            // 
            this.menuItemOther.MenuItems.Add(this.menuItemCarCmp);
            this.menuItemOther.MenuItems.Add(this.menuItemPersonCmp);
            this.menuItemOther.MenuItems.Add(this.menuItemRefresh);
            this.menuItemOther.Text = "更多F2";
            // 
            // menuItemCarCmp
            // 
            this.menuItemCarCmp.Text = "[&1]车辆全库查询";
            this.menuItemCarCmp.Click += new System.EventHandler(this.menuItemCarCmp_Click);
            // 
            // menuItemPersonCmp
            // 
            this.menuItemPersonCmp.Text = "[&2]人员全库查询";
            this.menuItemPersonCmp.Click += new System.EventHandler(this.menuItemPersonCmp_Click);
            // 
            // menuItemRefresh
            // 
            this.menuItemRefresh.Text = "[&3]刷新列表";
            this.menuItemRefresh.Click += new System.EventHandler(this.menuItemRefresh_Click);
            // 
            // dataGridBlacklist
            // 
            this.dataGridBlacklist.BackgroundColor = System.Drawing.Color.White;
            this.dataGridBlacklist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridBlacklist.HeaderForeColor = System.Drawing.Color.Red;
            this.dataGridBlacklist.Location = new System.Drawing.Point(0, 0);
            this.dataGridBlacklist.Name = "dataGridBlacklist";
            this.dataGridBlacklist.PreferredRowHeight = 28;
            this.dataGridBlacklist.ReadOnly = true;
            this.dataGridBlacklist.SelectionBackColor = System.Drawing.Color.Red;
            this.dataGridBlacklist.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridBlacklist.Size = new System.Drawing.Size(240, 307);
            this.dataGridBlacklist.TabIndex = 4;
            this.dataGridBlacklist.TableStyles.Add(tableBlacklist0);
            this.dataGridBlacklist.CurrentCellChanged += new System.EventHandler(this.dataGridBlacklist_CurrentCellChanged);
            this.dataGridBlacklist.Click += new System.EventHandler(this.dataGridBlacklist_Click);
            // Mono raises no Activated when the list window closes: the list is refreshed after it.
            this.dataGridBlacklist.Click += new System.EventHandler(this.menuItemRefresh_Click);
            // 
            // FormHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 307);
            this.ControlBox = false;
            this.Controls.Add(this.dataGridBlacklist);
            this.Menu = this.mainMenu;
            this.Name = "FormHome";
            this.Text = "黑名单管理";
            this.Load += new System.EventHandler(this.FormHome_Load);
            this.Closed += new System.EventHandler(this.FormHome_Closed);
            this.Activated += new System.EventHandler(this.FormHome_Activated);
            this.ResumeLayout(false);
        }
        #endregion

        #region FormHome查询页面(构造方法)
        /// <summary>
        /// FormHome查询页面(构造方法)
        /// </summary>
        public FormHome()
        {
            // The wait cursor stays up while the controls are built and is reset in FormHome_Load.
            Cursor.Current = Cursors.WaitCursor;

            // Must run first, because it creates dataGridBlacklist, which the style setup below
            // attaches to.
            InitializeComponent();

            //黑名单数据绑定列表定义
            tableBlacklist = new DataGridTableStyle();
            // Must equal the DataTable name used in bindList ("table"). The DataGrid applies a
            // table style only when its MappingName matches the name of the bound list.
            tableBlacklist.MappingName = "table";

            //黑名单标识
            this.columnSign = new DataGridTextBoxColumn();
            this.columnSign.MappingName = "F_ID";
            this.columnSign.HeaderText = "ID";
            this.columnSign.Width = 0;
            this.tableBlacklist.GridColumnStyles.Add(this.columnSign);
            //对用数据库名称
            this.columnDb = new DataGridTextBoxColumn();
            this.columnDb.MappingName = "F_DB";
            this.columnDb.HeaderText = "DB";
            this.columnDb.Width = 0;
            this.tableBlacklist.GridColumnStyles.Add(this.columnDb);
            //黑名单名称
            this.columnName = new DataGridTextBoxColumn();
            this.columnName.MappingName = "F_NAME";
            this.columnName.HeaderText = "黑名单名称";
            this.columnName.Width = 90;
            this.tableBlacklist.GridColumnStyles.Add(this.columnName);
            //记录数
            this.columnRownum = new DataGridTextBoxColumn();
            this.columnRownum.MappingName = "F_ROWNUM";
            this.columnRownum.HeaderText = "记录数";
            this.columnRownum.Width = 55;
            this.tableBlacklist.GridColumnStyles.Add(this.columnRownum);
            //更新时间
            this.columnTime = new DataGridTextBoxColumn();
            this.columnTime.MappingName = "F_TIME";
            this.columnTime.HeaderText = "更新时间";
            // The visible widths 90 + 55 + 143 add up to 288 pixels, so at 96 DPI the time column
            // runs past the 240-pixel client width.
            this.columnTime.Width = 143;
            this.tableBlacklist.GridColumnStyles.Add(this.columnTime);

            // Clear removes the designer's style, which has the same "table" mapping name, before
            // this one is added. The styles collection does not accept two styles with the same
            // MappingName.
            dataGridBlacklist.TableStyles.Clear();
            dataGridBlacklist.TableStyles.Add(tableBlacklist);
        }
        #endregion

        #region Load事件处理
        /// <summary>
        /// Load事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormHome_Load(object sender, EventArgs e)
        {
            // Ends the wait cursor that the constructor started.
            Cursor.Current = Cursors.Default;
            // Hides the soft keyboard when the form first appears.
            this.inputPanel.Enabled = false;
        }
        #endregion

        #region Activated事件处理
        /// <summary>
        /// Activated事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormHome_Activated(object sender, EventArgs e)
        {
            // Runs on each activation, including when a modal dialog opened from this form closes.
            // Row counts and update times are therefore reread from the files each time.
            bindList();
        }
        #endregion

        #region Closed事件处理
        /// <summary>
        /// Closed事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormHome_Closed(object sender, EventArgs e)
        {
            // Each style is disposed once and then set to null, so the null checks make a second
            // Closed call do nothing.
            if (null != tableBlacklist)
            {
                this.tableBlacklist.Dispose();
                this.tableBlacklist = null;
            }
            if (null != columnDb)
            {
                this.columnDb.Dispose();
                this.columnDb = null;
            }
            if (null != columnSign)
            {
                this.columnSign.Dispose();
                this.columnSign = null;
            }
            if (null != columnName)
            {
                this.columnName.Dispose();
                this.columnName = null;
            }
            if (null != columnRownum)
            {
                this.columnRownum.Dispose();
                this.columnRownum = null;
            }
            if (null != columnTime)
            {
                this.columnTime.Dispose();
                this.columnTime = null;
            }
        }
        #endregion

        #region -退出
        /// <summary>
        ///退出
        ///  -menuItemExit(菜单退出)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region -黑名单详情查看
        /// <summary>
        ///黑名单详情查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemManage_Click(object sender, EventArgs e)
        {
            if (dataGridBlacklist.CurrentRowIndex < 0 || dataGridBlacklist.VisibleRowCount == 0)
            {
                MessageBox.Show("请选择一个黑名单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            FormCmpList formCmpList = null;
            FormCmpCarList formCmpCarList = null;
            string sql = dataGridBlacklist[dataGridBlacklist.CurrentRowIndex, 0].ToString().Trim();

            // 逃犯库
            if (sql == "Escapee")
            {
                formCmpList = new FormCmpList(FormCmpList.CMPType.CMP_ESCAPEE);
                formCmpList.ShowDialog();
                formCmpList.Dispose();
                formCmpList = null;

                return;
            }

            // 嫌犯库
            if (sql == "Suspect")
            {
                formCmpList = new FormCmpList(FormCmpList.CMPType.CMP_SUSPECT);
                formCmpList.ShowDialog();
                formCmpList.Dispose();
                formCmpList = null;

                return;
            }

            // 法轮功
            if (sql == "Focus")
            {
                formCmpList = new FormCmpList(FormCmpList.CMPType.CMP_FOCUS);
                formCmpList.ShowDialog();
                formCmpList.Dispose();
                formCmpList = null;

                return;
            }

            // 嫌疑车辆
            if (sql == "SuspectCar")
            {
                formCmpCarList = new FormCmpCarList(FormCmpCarList.CMPType.CMP_SUSPECTCAR);
                formCmpCarList.ShowDialog();
                formCmpCarList.Dispose();
                formCmpCarList = null;

                return;
            }

            // 侦查
            if (sql == "Investigate")
            {
                formCmpCarList = new FormCmpCarList(FormCmpCarList.CMPType.CMP_INVESTIGATE);
                formCmpCarList.ShowDialog();
                formCmpCarList.Dispose();
                formCmpCarList = null;

                return;
            }

            // 吸毒
            if (sql == "Drug")
            {
                formCmpList = new FormCmpList(FormCmpList.CMPType.CMP_DRUG);
                formCmpList.ShowDialog();
                formCmpList.Dispose();
                formCmpList = null;

                return;
            }

            //上访人员
            if (sql == "Petition")
            {
                formCmpList = new FormCmpList(FormCmpList.CMPType.CMP_PETITION);
                formCmpList.ShowDialog();
                formCmpList.Dispose();
                formCmpList = null;

                return;
            }

            //重点人
            if (sql == "Important")
            {
                formCmpList = new FormCmpList(FormCmpList.CMPType.CMP_IMPORTANT);
                formCmpList.ShowDialog();
                formCmpList.Dispose();
                formCmpList = null;

                return;
            }
        }
        #endregion

        #region -车辆全库查询
        /// <summary>
        ///车辆全库查询
        ///  -menuItemCarCmp(车辆全库查询菜单)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemCarCmp_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the search window closes. The form is disposed here because
            // a modal dialog is not disposed when it closes.
            FormCompareCar form = new FormCompareCar(FormCompareCar.CMPType.CMP_ALL);
            form.ShowDialog();
            form.Dispose();
            form = null;

            // Hides the keyboard again after the dialog returns, in case the search left it shown.
            this.inputPanel.Enabled = false;
        }
        #endregion

        #region -人员全库查询
        /// <summary>
        ///人员全库查询
        ///  -menuItemPersonCmp(人员全库查询菜单)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemPersonCmp_Click(object sender, EventArgs e)
        {
            // Same modal pattern as the car search: the dialog blocks, then is disposed, and the
            // keyboard is hidden again.
            FormCompare form = new FormCompare(FormCompare.CMPType.CMP_ALL);
            form.ShowDialog();
            form.Dispose();
            form = null;

            this.inputPanel.Enabled = false;
        }
        #endregion

        #region -刷新列表
        /// <summary>
        /// 刷新列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemRefresh_Click(object sender, EventArgs e)
        {
            // The same rebuild as on activation. It is also subscribed to the grid's Click after
            // dataGridBlacklist_Click, so it runs only after that handler, and any dialog it
            // opened, has returned.
            bindList();
        }
        #endregion

        #region 绑定黑名单列表
        /// <summary>
        /// 绑定黑名单列表
        /// </summary>
        private void bindList()
        {
            // The finally block resets this cursor whether or not a list read fails.
            Cursor.Current = Cursors.WaitCursor;

            BlacklistInfo info = null;

            // Named "table" so the constructor's style applies. Columns added without a type are
            // strings, so rownum and updateTime are shown exactly as the summaries hold them.
            DataTable dataTable = new DataTable("table");
            dataTable.Columns.Add("F_ID");
            dataTable.Columns.Add("F_DB");
            dataTable.Columns.Add("F_NAME");
            dataTable.Columns.Add("F_ROWNUM");
            dataTable.Columns.Add("F_TIME");

            try
            {
                // Rows appear in the order of these checks: the three car lists, then the person
                // lists. A list adds a row only when its file exists and getInfo returns a
                // summary. For example, if only the BDQCar file is present, the table gets one row
                // with F_ID "BDQCar" and F_NAME "被盗抢车辆".
                if (BDQCar.isExist())
                {
                    info = BDQCar.getInfo();
                    if (null != info)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        dataRow["F_ID"] = info.listName;
                        dataRow["F_DB"] = info.dbFileName;
                        dataRow["F_NAME"] = info.Description;
                        dataRow["F_ROWNUM"] = info.rownum;
                        dataRow["F_TIME"] = info.updateTime;
                        dataTable.Rows.Add(dataRow);

                        info = null;
                    }
                }
                if (SuspectCar.isExist())
                {
                    info = SuspectCar.getInfo();
                    if (null != info)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        dataRow["F_ID"] = info.listName;
                        dataRow["F_DB"] = info.dbFileName;
                        dataRow["F_NAME"] = info.Description;
                        dataRow["F_ROWNUM"] = info.rownum;
                        dataRow["F_TIME"] = info.updateTime;
                        dataTable.Rows.Add(dataRow);

                        info = null;
                    }
                }
                if (Investigate.isExist())
                {
                    info = Investigate.getInfo();
                    if (null != info)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        dataRow["F_ID"] = info.listName;
                        dataRow["F_DB"] = info.dbFileName;
                        dataRow["F_NAME"] = info.Description;
                        dataRow["F_ROWNUM"] = info.rownum;
                        dataRow["F_TIME"] = info.updateTime;
                        dataTable.Rows.Add(dataRow);

                        info = null;
                    }
                }

                if (Escapee.isExist())
                {
                    info = Escapee.getInfo();
                    if (null != info)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        dataRow["F_ID"] = info.listName;
                        dataRow["F_DB"] = info.dbFileName;
                        dataRow["F_NAME"] = info.Description;
                        dataRow["F_ROWNUM"] = info.rownum;
                        dataRow["F_TIME"] = info.updateTime;
                        dataTable.Rows.Add(dataRow);

                        info = null;
                    }
                }
                if (Suspect.isExist())
                {
                    info = Suspect.getInfo();
                    if (null != info)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        dataRow["F_ID"] = info.listName;
                        dataRow["F_DB"] = info.dbFileName;
                        dataRow["F_NAME"] = info.Description;
                        dataRow["F_ROWNUM"] = info.rownum;
                        dataRow["F_TIME"] = info.updateTime;
                        dataTable.Rows.Add(dataRow);

                        info = null;
                    }
                }
                if (Drug.isExist())
                {
                    info = Drug.getInfo();
                    if (null != info)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        dataRow["F_ID"] = info.listName;
                        dataRow["F_DB"] = info.dbFileName;
                        dataRow["F_NAME"] = info.Description;
                        dataRow["F_ROWNUM"] = info.rownum;
                        dataRow["F_TIME"] = info.updateTime;
                        dataTable.Rows.Add(dataRow);

                        info = null;
                    }
                }
                if (Petition.isExist())
                {
                    info = Petition.getInfo();
                    if (null != info)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        dataRow["F_ID"] = info.listName;
                        dataRow["F_DB"] = info.dbFileName;
                        dataRow["F_NAME"] = info.Description;
                        dataRow["F_ROWNUM"] = info.rownum;
                        dataRow["F_TIME"] = info.updateTime;
                        dataTable.Rows.Add(dataRow);

                        info = null;
                    }
                }
                if (Important.isExist())
                {
                    info = Important.getInfo();
                    if (null != info)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        dataRow["F_ID"] = info.listName;
                        dataRow["F_DB"] = info.dbFileName;
                        dataRow["F_NAME"] = info.Description;
                        dataRow["F_ROWNUM"] = info.rownum;
                        dataRow["F_TIME"] = info.updateTime;
                        dataTable.Rows.Add(dataRow);

                        info = null;
                    }
                }
                if (FocusPerson.isExist())
                {
                    info = FocusPerson.getInfo();
                    if (null != info)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        dataRow["F_ID"] = info.listName;
                        dataRow["F_DB"] = info.dbFileName;
                        dataRow["F_NAME"] = info.Description;
                        dataRow["F_ROWNUM"] = info.rownum;
                        dataRow["F_TIME"] = info.updateTime;
                        dataTable.Rows.Add(dataRow);

                        info = null;
                    }
                }


                // Mono's grid keeps the old row selected in a new list: unselect it first, if the grid still has it.
                if (dataGridBlacklist.CurrentRowIndex >= 0 && dataGridBlacklist.CurrentRowIndex < ((DataTable)dataGridBlacklist.DataSource).Rows.Count) dataGridBlacklist.UnSelect(dataGridBlacklist.CurrentRowIndex);
                // The read-only grid adds no rows; Mono's grid throws when an empty list that allows new rows gets the focus.
                dataTable.DefaultView.AllowNew = false;
                // Assigning a new table replaces the whole list. If any read above throws, this
                // line is never reached and the grid keeps showing the previous table.
                dataGridBlacklist.DataSource = dataTable;

                if (dataTable.Rows.Count > 0)
                {
                    // Highlights the first row so that there is a selected list to act on. An
                    // empty table leaves nothing selected.
                    dataGridBlacklist.Select(0);
                }

                // Gives the grid keyboard focus so the arrow keys move between rows straight away.
                dataGridBlacklist.Focus();
            }
            catch (Exception e)
            {
                // Errors are only logged and no message is shown. When the failure comes before
                // the DataSource assignment, the grid keeps its earlier contents.
                MyLog.e("FormHome->bindList()" + e.Message);
            }
            finally
            {
                if (dataTable != null)
                {
                    dataTable.Dispose();
                    dataTable = null;
                }

                // Always runs, so the wait cursor from the start of the method is cleared even
                // after an exception.
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region 黑名单行选中事件
        /// <summary>
        /// 黑名单列移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridBlacklist_CurrentCellChanged(object sender, EventArgs e)
        {
            // Selecting the whole row makes the highlight follow the current cell, whether the
            // user moves with the keys or taps a single cell.
            dataGridBlacklist.Select(dataGridBlacklist.CurrentCell.RowNumber);

            // Column index 2 is F_NAME, the first column with non-zero width, so the current cell
            // never rests on the hidden ID or DB columns.
            DataGridCell cell = new DataGridCell(dataGridBlacklist.CurrentCell.RowNumber, 2);
            dataGridBlacklist.CurrentCell = cell;   //让列始终选中在第二列
        }
        #endregion

        #region 黑名单行点击事件
        /// <summary>
        /// 黑名单行选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridBlacklist_Click(object sender, EventArgs e)
        {
            // A tap on an empty grid, or with no current row, does nothing here. The refresh
            // handler subscribed after this one still runs.
            if (dataGridBlacklist.CurrentRowIndex < 0 || dataGridBlacklist.VisibleRowCount == 0)
            {
                return;
            }

            FormCmpList formCmpList = null;
            FormCmpCarList formCmpCarList = null;
            // Column 0 is F_ID, the list key that bindList wrote. For example, a row built from
            // BDQCar.getInfo holds "BDQCar", which reaches the branch that opens FormCmpCarList
            // with CMP_BDQCAR.
            string sql = dataGridBlacklist[dataGridBlacklist.CurrentRowIndex, 0].ToString().Trim();

            // 逃犯库
            if (sql == "Escapee")
            {
                // Person lists open FormCmpList, and the car lists (BDQCar, SuspectCar,
                // Investigate) open FormCmpCarList. Each dialog is modal and is disposed after it
                // closes, then the method returns. A key that matches no branch opens nothing.
                formCmpList = new FormCmpList(FormCmpList.CMPType.CMP_ESCAPEE);
                formCmpList.ShowDialog();
                formCmpList.Dispose();
                formCmpList = null;

                return;
            }

            // 嫌犯库
            if (sql == "Suspect")
            {
                formCmpList = new FormCmpList(FormCmpList.CMPType.CMP_SUSPECT);
                formCmpList.ShowDialog();
                formCmpList.Dispose();
                formCmpList = null;

                return;
            }

            // 法轮功
            if (sql == "Focus")
            {
                formCmpList = new FormCmpList(FormCmpList.CMPType.CMP_FOCUS);
                formCmpList.ShowDialog();
                formCmpList.Dispose();
                formCmpList = null;

                return;
            }

            // 被盗抢
            if (sql == "BDQCar")
            {
                formCmpCarList = new FormCmpCarList(FormCmpCarList.CMPType.CMP_BDQCAR);
                formCmpCarList.ShowDialog();
                formCmpCarList.Dispose();
                formCmpCarList = null;

                return;
            }

            // 嫌疑车辆
            if (sql == "SuspectCar")
            {
                formCmpCarList = new FormCmpCarList(FormCmpCarList.CMPType.CMP_SUSPECTCAR);
                formCmpCarList.ShowDialog();
                formCmpCarList.Dispose();
                formCmpCarList = null;

                return;
            }

            // 侦查
            if (sql == "Investigate")
            {
                formCmpCarList = new FormCmpCarList(FormCmpCarList.CMPType.CMP_INVESTIGATE);
                formCmpCarList.ShowDialog();
                formCmpCarList.Dispose();
                formCmpCarList = null;

                return;
            }

            // 吸毒
            if (sql == "Drug")
            {
                formCmpList = new FormCmpList(FormCmpList.CMPType.CMP_DRUG);
                formCmpList.ShowDialog();
                formCmpList.Dispose();
                formCmpList = null;

                return;
            }

            //上访人员
            if (sql == "Petition")
            {
                formCmpList = new FormCmpList(FormCmpList.CMPType.CMP_PETITION);
                formCmpList.ShowDialog();
                formCmpList.Dispose();
                formCmpList = null;

                return;
            }

            //重点人
            if (sql == "Important")
            {
                formCmpList = new FormCmpList(FormCmpList.CMPType.CMP_IMPORTANT);
                formCmpList.ShowDialog();
                formCmpList.Dispose();
                formCmpList = null;

                return;
            }
        }
        #endregion
    }
}
