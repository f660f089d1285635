/*
 * Lists the stop rows kept in the local SQLite file database\Config.db3, eleven per page, with a
 * run selector that narrows the list. bindList does the data work for every path: it counts the
 * matching rows, derives the page count, fetches one page with LIMIT/OFFSET, rewrites the run-time
 * column as hours and minutes, and binds the result to the grid. The paging buttons and the
 * Left/Right keys change pageIndex, call bindList, and then set which paging buttons are enabled.
 * Add, edit, delete and detail open modal forms for the row under the grid's current row index,
 * and every path except detail rebinds the same page afterwards.
 */
using System;
using VALTATRA.BaseDictionary;
using VALTATRA.Public;
using System.Data;
using System.Windows.Forms;
using DBHelper;
using VALTATRA.Main.BLL;
using VALTATRA.Main.Forms.BWD;
using VALTATRA.Main.Model;
using VALTATRA.Main.Web_Sev.Download;
using VALTATRA.Utils;

namespace VALTATRA.Main.Forms.Route
{
    public class Frm_Route_List : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.MainMenu mainMenu1;

        private System.Windows.Forms.MenuItem menuItem1;

        private System.Windows.Forms.MenuItem menuItem2;

        private System.Windows.Forms.MenuItem menuItem3;

        private System.Windows.Forms.MenuItem menuItem4;

        private System.Windows.Forms.MenuItem menuItem5;

        private System.Windows.Forms.MenuItem menuItem6;

        /// <summary>
        /// Column styles are built in Init and disposed in Closing; RouteId is set to null in Init
        /// and never built, so the grid shows four columns: F_Id, F_OrderId, F_RouteName and
        /// F_RunTimeLen.
        /// </summary>
        private System.Windows.Forms.DataGridColumnStyle Id;
        private System.Windows.Forms.DataGridColumnStyle OrderId;
        private System.Windows.Forms.DataGridColumnStyle RouteId;
        private System.Windows.Forms.DataGridColumnStyle RouteName;
        private System.Windows.Forms.DataGridColumnStyle RunTimeLen;
        private System.Windows.Forms.DataGridTableStyle Table;

        private System.Windows.Forms.Label lblPageNum;

        private System.Windows.Forms.Button btnLast_Zd;

        private System.Windows.Forms.Button btnNext_Zd;

        private System.Windows.Forms.Button btnBack_Zd;

        private System.Windows.Forms.Button btnFirst_Zd;

        private System.Windows.Forms.DataGrid dataGrid_Zd;

        private System.Windows.Forms.Label lblRowCount;

        private System.Windows.Forms.Panel panel2;

        private System.Windows.Forms.Panel panel3;

        private System.Windows.Forms.ComboBox Cb_Order;

        /// <summary>
        /// Zero-based index of the page on screen; it feeds the OFFSET in bindList and the 1-based
        /// "n/m" page label.
        /// </summary>
        private int pageIndex;

        /// <summary>
        /// Number of pages, rounded up from rowCount; it is 0 when no rows match.
        /// </summary>
        private int pageCount;

        private int rowCount;

        /// <summary>
        /// SQL fragment appended after "WHERE F_ROUTETYPE='1'", so that the count query and the
        /// page query use the same filter; it is empty or null when no run is chosen, and
        /// concatenating null adds nothing.
        /// </summary>
        private string filter;

        private System.Windows.Forms.ContextMenu contextMenu1;

        private System.Windows.Forms.MenuItem menuItem7;

        private System.Windows.Forms.MenuItem menuItem8;

        private System.Windows.Forms.MenuItem menuItem9;
        
        private System.Windows.Forms.MenuItem N_Upload;

        /// <summary>
        /// Rows per page. Both the OFFSET and the page count are derived from it.
        /// </summary>
        private const int PAGE_SIZE = 11;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Context-menu items 7, 8 and 9 reuse the detail, edit and delete handlers of the main
        /// menu, so both menus act on the same grid row.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.N_Upload = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLast_Zd = new System.Windows.Forms.Button();
            this.btnNext_Zd = new System.Windows.Forms.Button();
            this.btnBack_Zd = new System.Windows.Forms.Button();
            this.btnFirst_Zd = new System.Windows.Forms.Button();
            this.lblPageNum = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Cb_Order = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblRowCount = new System.Windows.Forms.Label();
            this.dataGrid_Zd = new System.Windows.Forms.DataGrid();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "F1返回";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.menuItem5);
            this.menuItem2.MenuItems.Add(this.menuItem3);
            this.menuItem2.MenuItems.Add(this.menuItem4);
            this.menuItem2.MenuItems.Add(this.menuItem6);
            this.menuItem2.MenuItems.Add(this.N_Upload);
            this.menuItem2.Text = "F2操作";
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "[&1]详情";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "[&2]添加";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "[&3]修改";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "[&4]删除";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // N_Upload
            // 
            this.N_Upload.Text = "[&5]上传";
            this.N_Upload.Click += new System.EventHandler(this.N_Upload_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.btnLast_Zd);
            this.panel1.Controls.Add(this.btnNext_Zd);
            this.panel1.Controls.Add(this.btnBack_Zd);
            this.panel1.Controls.Add(this.btnFirst_Zd);
            this.panel1.Controls.Add(this.lblPageNum);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 290);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 20);
            // 
            // btnLast_Zd
            // 
            this.btnLast_Zd.ForeColor = System.Drawing.Color.Red;
            this.btnLast_Zd.Location = new System.Drawing.Point(202, 1);
            this.btnLast_Zd.Name = "btnLast_Zd";
            this.btnLast_Zd.Size = new System.Drawing.Size(37, 20);
            this.btnLast_Zd.TabIndex = 26;
            this.btnLast_Zd.Text = "尾 页";
            this.btnLast_Zd.Click += new System.EventHandler(this.btnLast_Zd_Click);
            // 
            // btnNext_Zd
            // 
            this.btnNext_Zd.ForeColor = System.Drawing.Color.Red;
            this.btnNext_Zd.Location = new System.Drawing.Point(157, 1);
            this.btnNext_Zd.Name = "btnNext_Zd";
            this.btnNext_Zd.Size = new System.Drawing.Size(43, 20);
            this.btnNext_Zd.TabIndex = 25;
            this.btnNext_Zd.Text = "下翻>";
            this.btnNext_Zd.Click += new System.EventHandler(this.btnNext_Zd_Click);
            // 
            // btnBack_Zd
            // 
            this.btnBack_Zd.ForeColor = System.Drawing.Color.Red;
            this.btnBack_Zd.Location = new System.Drawing.Point(40, 1);
            this.btnBack_Zd.Name = "btnBack_Zd";
            this.btnBack_Zd.Size = new System.Drawing.Size(43, 20);
            this.btnBack_Zd.TabIndex = 24;
            this.btnBack_Zd.Text = "<上翻";
            this.btnBack_Zd.Click += new System.EventHandler(this.btnBack_Zd_Click);
            // 
            // btnFirst_Zd
            // 
            this.btnFirst_Zd.ForeColor = System.Drawing.Color.Red;
            this.btnFirst_Zd.Location = new System.Drawing.Point(1, 1);
            this.btnFirst_Zd.Name = "btnFirst_Zd";
            this.btnFirst_Zd.Size = new System.Drawing.Size(37, 20);
            this.btnFirst_Zd.TabIndex = 23;
            this.btnFirst_Zd.Text = "首 页";
            this.btnFirst_Zd.Click += new System.EventHandler(this.btnFirst_Zd_Click);
            // 
            // lblPageNum
            // 
            this.lblPageNum.BackColor = System.Drawing.SystemColors.Control;
            this.lblPageNum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblPageNum.ForeColor = System.Drawing.Color.Red;
            this.lblPageNum.Location = new System.Drawing.Point(84, 2);
            this.lblPageNum.Name = "lblPageNum";
            this.lblPageNum.Size = new System.Drawing.Size(71, 19);
            this.lblPageNum.Text = "0/0";
            this.lblPageNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.Cb_Order);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 26);
            // 
            // Cb_Order
            // 
            this.Cb_Order.Location = new System.Drawing.Point(4, 2);
            this.Cb_Order.Name = "Cb_Order";
            this.Cb_Order.Size = new System.Drawing.Size(230, 22);
            this.Cb_Order.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblRowCount);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 26);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 18);
            // 
            // lblRowCount
            // 
            this.lblRowCount.BackColor = System.Drawing.SystemColors.Control;
            this.lblRowCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRowCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblRowCount.ForeColor = System.Drawing.Color.Red;
            this.lblRowCount.Location = new System.Drawing.Point(0, 0);
            this.lblRowCount.Name = "lblRowCount";
            this.lblRowCount.Size = new System.Drawing.Size(240, 18);
            this.lblRowCount.Text = "共 10 条站点信息";
            // 
            // dataGrid_Zd
            // 
            this.dataGrid_Zd.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid_Zd.ContextMenu = this.contextMenu1;
            this.dataGrid_Zd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid_Zd.HeaderForeColor = System.Drawing.Color.Red;
            this.dataGrid_Zd.Location = new System.Drawing.Point(0, 44);
            this.dataGrid_Zd.Name = "dataGrid_Zd";
            this.dataGrid_Zd.PreferredRowHeight = 26;
            this.dataGrid_Zd.SelectionBackColor = System.Drawing.Color.Red;
            this.dataGrid_Zd.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGrid_Zd.Size = new System.Drawing.Size(240, 246);
            this.dataGrid_Zd.TabIndex = 19;
            this.dataGrid_Zd.CurrentCellChanged += new System.EventHandler(this.dataGrid_Zd_CurrentCellChanged);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem7);
            this.contextMenu1.MenuItems.Add(this.menuItem8);
            this.contextMenu1.MenuItems.Add(this.menuItem9);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "[&1]详情";
            this.menuItem7.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "[&2]修改";
            this.menuItem8.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Text = "[&3]删除";
            this.menuItem9.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // Frm_Route_List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.Controls.Add(this.dataGrid_Zd);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "Frm_Route_List";
            this.Text = "途经站点列表";
            this.Load += new System.EventHandler(this.Frm_Route_List_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Frm_Route_List_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_Route_List_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 窗体事件
        public Frm_Route_List()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the table style exists before Load first
            // binds the grid.
            Init();
        }

        private void Frm_Route_List_Load(object sender, EventArgs e)
        {
            // The run list is filled before the first bind. Its change handler is attached only
            // after the combo box is data-bound, so binding it does not trigger an extra query.
            LoadOrderInfo();
            bindList(this.pageIndex);
            showEmptyPaging();

        }
        /// <summary>
        /// With no rows, bindList leaves pageCount at 0 and writes "1/0". It also goes down its
        /// pageIndex == 0 branch and enables Next and Last. This sets the label back to "0/0" and
        /// disables all four buttons.
        /// </summary>
        private void showEmptyPaging()
        {
            if (pageCount == 0)
            {
                this.lblPageNum.Text = "0/0";
                this.btnFirst_Zd.Enabled = false;
                this.btnNext_Zd.Enabled = false;
                this.btnBack_Zd.Enabled = false;
                this.btnLast_Zd.Enabled = false;
            }
        }
        /// <summary>
        /// Resets the paging state and builds the grid's table style once; bindList re-adds the
        /// same style object on every bind.
        /// </summary>
        private void Init()
        {
            this.pageIndex = 0;
            this.pageCount = 0;
            this.rowCount = 0;
            filter = "";
            Table = null;
            Id = null;
            OrderId = null;
            RouteId = null;
            RouteName = null;
            RunTimeLen = null;
            try
            {
                Table = new DataGridTableStyle();
                // A DataGrid applies a table style only when its MappingName matches the TableName
                // of the bound DataTable.
                Table.MappingName = "table";

                Id = new DataGridTextBoxColumn();
                Id.MappingName = "F_Id";
                Id.HeaderText = "站点编号";
                Id.Width = -1;
                Table.GridColumnStyles.Add(Id);

                OrderId = new DataGridTextBoxColumn();
                OrderId.MappingName = "F_OrderId";
                OrderId.HeaderText = "班次";
                OrderId.Width = -1;
                Table.GridColumnStyles.Add(OrderId);

                RouteName = new DataGridTextBoxColumn();
                RouteName.MappingName = "F_RouteName";
                RouteName.HeaderText = "站点名称";
                RouteName.Width = 190;
                Table.GridColumnStyles.Add(RouteName);

                RunTimeLen = new DataGridTextBoxColumn();
                RunTimeLen.MappingName = "F_RunTimeLen";
                RunTimeLen.HeaderText = "运行时长";
                RunTimeLen.Width = 85;
                Table.GridColumnStyles.Add(RunTimeLen);
            }
            catch (Exception ex)
            {
                MsgBox.error(ex.Message);
            }
        }
        /// <summary>
        /// Each call runs two queries, a count and one page, so totals and buttons reflect any rows
        /// that were added or deleted since the last bind.
        /// </summary>
        private void bindList(int pageIndex)
        {
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // OFFSET for the page. For example, pageIndex 2 gives 2 × 11 = 22, so the page shows
            // matching rows 23 to 33 in run and stop-number order.
            int num = pageIndex * Frm_Route_List.PAGE_SIZE;
            DataTable dataTable = null;
            string query = "SELECT F_ID,F_ORDERID,F_ROUTEID,F_ROUTENAME,F_RUNTIMELEN,F_ISUPLOAD,F_UPLOADTIME FROM T_ROUTEINFO WHERE F_ROUTETYPE='1' " + this.filter + " ORDER BY F_ORDERID,F_RouteNum LIMIT " + Frm_Route_List.PAGE_SIZE + " OFFSET " + num;
            try
            {
                this.rowCount = int.Parse(SQLite.executeScalar(PublicVar._AppPath + "\\database\\Config.db3", "SELECT COUNT(0) FROM T_RouteInfo WHERE F_ROUTETYPE='1' " + this.filter));
                // Ceiling division. With 23 rows, 23 / 11 = 2 and the remainder 1 adds a page,
                // giving 3 pages.
                this.pageCount = this.rowCount / Frm_Route_List.PAGE_SIZE;
                if (this.rowCount % Frm_Route_List.PAGE_SIZE != 0)
                {
                    this.pageCount++;
                }
                // Only the single-page and first-page cases are set here. The paging handlers set
                // the buttons themselves after each call.
                if (this.pageCount == 1)
                {
                    this.btnFirst_Zd.Enabled = false;
                    this.btnNext_Zd.Enabled = false;
                    this.btnBack_Zd.Enabled = false;
                    this.btnLast_Zd.Enabled = false;
                }
                else if (pageIndex == 0)
                {
                    this.btnFirst_Zd.Enabled = false;
                    this.btnNext_Zd.Enabled = true;
                    this.btnBack_Zd.Enabled = false;
                    this.btnLast_Zd.Enabled = true;
                }
                dataTable = SQLite.executeQuery(PublicVar._AppPath + "\\database\\Config.db3", query);
                if (dataTable != null)
                {
                    string F_RunTimeLenBefore = null;
                    string F_RunTimeLenBehind = null;
                    // Looking up "F_RunTimeLen" finds the selected F_RUNTIMELEN column, because
                    // DataTable column lookup ignores case when the name is unambiguous.
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        // Both parts of the stored value must be whole numbers, because int.Parse
                        // throws otherwise. The catch below then reports the error and leaves the
                        // previous page in the grid. Parsing and reprinting drops leading zeros,
                        // so a part "05" shows as 5.
                        F_RunTimeLenBefore = int.Parse(Utils.Text.getBeforeStr(dataTable.Rows[i]["F_RunTimeLen"].ToString(),".")).ToString();
                        F_RunTimeLenBehind = int.Parse(Utils.Text.getBehindStr(dataTable.Rows[i]["F_RunTimeLen"].ToString(), ".")).ToString();
                        dataTable.Rows[i]["F_RunTimeLen"] = F_RunTimeLenBefore+"小时"+F_RunTimeLenBehind+"分钟";     
                    }
                    this.dataGrid_Zd.DataSource = dataTable;
                    // The style is cleared and added again on every bind so the grid applies it to
                    // the new DataSource.
                    this.dataGrid_Zd.TableStyles.Clear();
                    this.dataGrid_Zd.TableStyles.Add(Table);
                    // Select highlights the first row only when a row exists. This avoids
                    // selecting row 0 of an empty table.
                    if (dataTable.Rows.Count > 0)
                        this.dataGrid_Zd.Select(0);
                    this.dataGrid_Zd.Focus();
                }
            }
            catch (Exception ex)
            {
                MsgBox.error(ex.Message);
            }
            finally
            {
                // Runs even when a query fails, so the labels always show the last computed
                // totals. The page label converts the zero-based index to 1-based.
                this.lblRowCount.Text = "共 " + this.rowCount + " 条站点信息";
                this.lblPageNum.Text = pageIndex + 1 + "/" + this.pageCount;
                if (dataTable != null)
                {
                    dataTable.Dispose();
                    dataTable = null;
                }
                Cursor.Current = cur;
            }
        }
       
        /// <summary>
        /// Rebinds after the dialog closes, whatever its result, so a newly added stop appears in
        /// the totals.
        /// </summary>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            using (Frm_Route_Add frmRouteAdd = new Frm_Route_Add())
            {
                frmRouteAdd.ShowDialog();
                bindList(pageIndex);
            }
        }

        private void menuItem5_Click(object sender, EventArgs e)//详情
        {
            GetDetail();
        }
        /// <summary>
        /// CurrentRowIndex is -1 when the grid has no current row. Cell column 0 is the first
        /// column style, F_Id, which is passed as the record key.
        /// </summary>
        private void GetDetail()
        {
            if (this.dataGrid_Zd.CurrentRowIndex < 0)
            {
                MsgBox.alert("请先选择要查看的记录");
                return;
            }
            using (Frm_Route_Detail frmRouteDetail = new Frm_Route_Detail())
            {
                frmRouteDetail.gID = this.dataGrid_Zd[this.dataGrid_Zd.CurrentRowIndex, 0].ToString().Trim();
                frmRouteDetail.ShowDialog();
            } 
        }
        /// <summary>
        /// Reads the key from column 0 (F_Id) and the run from column 1 (F_OrderId), following the
        /// order in which Init adds the column styles.
        /// </summary>
        private void menuItem6_Click(object sender, EventArgs e)//删除
        {
            if (this.dataGrid_Zd.CurrentRowIndex < 0)
            {
                MsgBox.alert("请先选择要删除的记录");
                return;
            }
            try
            {
                // Nothing is read or changed unless the user confirms.
                if (MsgBox.confirm("确定要删除吗？") != DialogResult.OK)
                {
                    return; 
                }
                String ID=this.dataGrid_Zd[this.dataGrid_Zd.CurrentRowIndex, 0].ToString().Trim();
                String OrderId = this.dataGrid_Zd[this.dataGrid_Zd.CurrentRowIndex, 1].ToString().Trim();
                BLL.TRoute.DeleteRoute(ID,OrderId);
                // Rebinds the same page, or the new last page when that page is gone, before the
                // success message, so the list is already current when the message shows.
                bindList(pageIndex);
                if (pageCount > 0 && pageIndex >= pageCount)
                {
                    pageIndex = pageCount - 1;
                    bindList(pageIndex);
                }
                MsgBox.info("途经站点删除成功。");
            }
            catch(Exception ex) 
            {
                MsgBox.error("删除站点失败:" + ex.Message);
            }
        }

        /// <summary>
        /// Opens the edit form for the current row's F_Id and rebinds the same page when the form
        /// closes.
        /// </summary>
        private void menuItem4_Click(object sender, EventArgs e)//修改
        {

            if (this.dataGrid_Zd.CurrentRowIndex < 0)
            {
                MsgBox.alert("请先选择要修改的记录");
                return;
            }
           
            using (Frm_Route_Edit frmRouteEdit = new Frm_Route_Edit())
            {
                frmRouteEdit.gID = this.dataGrid_Zd[this.dataGrid_Zd.CurrentRowIndex, 0].ToString().Trim();
                frmRouteEdit.ShowDialog();
                bindList(pageIndex);
            } 
        }

        /// <summary>
        /// bindList already disables First and Back on page 0; Next and Last are re-enabled here
        /// because this button is only usable when there is more than one page.
        /// </summary>
        private void btnFirst_Zd_Click(object sender, EventArgs e)
        {
            pageIndex = 0;
            bindList(pageIndex);
            this.btnFirst_Zd.Enabled = false;
            this.btnBack_Zd.Enabled = false;
            this.btnNext_Zd.Enabled = true;
            this.btnLast_Zd.Enabled = true;
        }

        /// <summary>
        /// The index never goes below 0. On page 0, First and Back are disabled; Next and Last are
        /// always enabled after stepping back.
        /// </summary>
        private void btnBack_Zd_Click(object sender, EventArgs e)
        {
            if (this.pageIndex > 0)
            {
                this.pageIndex--;
            }
            bindList(pageIndex);
            this.btnFirst_Zd.Enabled = true;
            if (pageIndex == 0)
            {
                this.btnFirst_Zd.Enabled = false;
            }
            this.btnBack_Zd.Enabled = true;
            if (pageIndex == 0)
            {
                this.btnBack_Zd.Enabled = false;
            }
            this.btnNext_Zd.Enabled = true;
            this.btnLast_Zd.Enabled = true;
        }

        private void btnNext_Zd_Click(object sender, EventArgs e)
        {
            // An increment that reaches pageCount is undone, so the index stays on the last page.
            // For example, with 3 pages and index 2, the index goes to 3, equals 3, and returns to
            // 2.
            this.pageIndex++;
            if (this.pageIndex == this.pageCount)
            {
                this.pageIndex--;
            }
            bindList(pageIndex);
            this.btnFirst_Zd.Enabled = true;
            this.btnBack_Zd.Enabled = true;
            this.btnNext_Zd.Enabled = true;
            // Next and Last are disabled on the last page, which is index pageCount - 1.
            if (pageIndex == pageCount - 1)
            {
                this.btnNext_Zd.Enabled = false;
            }
            this.btnLast_Zd.Enabled = true;
            if (pageIndex == pageCount - 1)
            {
                this.btnLast_Zd.Enabled = false;
            }
        }

        /// <summary>
        /// Jumps to the zero-based last page, pageCount - 1.
        /// </summary>
        private void btnLast_Zd_Click(object sender, EventArgs e)
        {
            pageIndex = pageCount - 1;
            bindList(pageIndex);
            this.btnFirst_Zd.Enabled = true;
            this.btnBack_Zd.Enabled = true;
            this.btnNext_Zd.Enabled = false;
            this.btnLast_Zd.Enabled = false;
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps a whole row highlighted and moves the current cell to column 1 of that row,
        /// whichever cell was tapped.
        /// </summary>
        private void dataGrid_Zd_CurrentCellChanged(object sender, EventArgs e)
        {
            dataGrid_Zd.Select(dataGrid_Zd.CurrentCell.RowNumber);
            DataGridCell cell = new DataGridCell(dataGrid_Zd.CurrentCell.RowNumber, 1);
            dataGrid_Zd.CurrentCell = cell;
        }

        private void LoadOrderInfo()
        {
            try
            {
                // When the query returns no rows, the list stays empty and the change handler is
                // never attached, so the filter cannot change.
                Cb_Order.Items.Clear();
                DataTable dt = VALTATRA.Main.BLL.TRoute.getOrderList();
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Adds a placeholder row at index 0. Choosing it clears the filter rather than
                    // filtering on its value "0 ".
                    DataRow NewRows = dt.NewRow();
                    NewRows["F_ORDERNAME"] = "---请选择班次--- ";
                    NewRows["F_ORDERID"] = "0 ";
                    dt.Rows.InsertAt(NewRows, 0);
                    this.Cb_Order.DataSource = dt;
                    this.Cb_Order.DisplayMember = "F_ORDERNAME";
                    this.Cb_Order.ValueMember = "F_ORDERID";
                    this.Cb_Order.SelectedIndexChanged += new System.EventHandler(Cb_Order_SelectedIndexChanged);
                }
            }
            catch
            {
                MsgBox.alert("加载班次信息失败!");
            }
        }
        /// <summary>
        /// Index 0 is the placeholder and removes the filter. Any other choice builds a quoted
        /// clause with single quotes doubled. For example, a value of A1 gives " AND
        /// F_ORDERID='A1'". The view always returns to page 0, where bindList sets the buttons.
        /// </summary>
        private void Cb_Order_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Cb_Order.SelectedIndex == 0)
            {
                filter = null;
            }
            else
            {
                filter = " AND F_ORDERID='" + Cb_Order.SelectedValue.ToString().Trim().Replace("'", "''") + "'";
            }
            pageIndex = 0;
            bindList(pageIndex);
            showEmptyPaging();
        }
        /// <summary>
        /// KeyPreview is set, so the form receives these keys before the grid. Enter (13) opens
        /// details, Left (37) repeats the Back logic and Right (39) repeats the Next logic. Any
        /// change to the button handlers must be made in both places.
        /// </summary>
        private void Frm_Route_List_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                this.GetDetail();
            }
            if (e.KeyValue == 37)
            {
                if (this.pageIndex > 0)
                {
                    this.pageIndex--;
                }
                bindList(pageIndex);
                this.btnFirst_Zd.Enabled = true;
                if (pageIndex == 0)
                {
                    this.btnFirst_Zd.Enabled = false;
                }
                this.btnBack_Zd.Enabled = true;
                if (pageIndex == 0)
                {
                    this.btnBack_Zd.Enabled = false;
                }
                this.btnNext_Zd.Enabled = pageIndex < pageCount - 1;
                this.btnLast_Zd.Enabled = pageIndex < pageCount - 1;
            }
            if (e.KeyValue == 39)
            {
                this.pageIndex++;
                if (this.pageIndex >= this.pageCount)
                {
                    this.pageIndex--;
                }
                bindList(pageIndex);
                this.btnFirst_Zd.Enabled = pageIndex > 0;
                this.btnBack_Zd.Enabled = pageIndex > 0;
                this.btnNext_Zd.Enabled = true;
                if (pageIndex >= pageCount - 1)
                {
                    this.btnNext_Zd.Enabled = false;
                }
                this.btnLast_Zd.Enabled = true;
                if (pageIndex >= pageCount - 1)
                {
                    this.btnLast_Zd.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Disposes the table and column styles built in Init. The null checks skip RouteId, which
        /// Init never creates.
        /// </summary>
        private void Frm_Route_List_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.Table != null)
            {
                this.Table.Dispose();
                this.Table = null;
            }
            if (this.Id != null)
            {
                this.Id.Dispose();
                this.Id = null;
            }
            if (this.OrderId != null)
            {
                this.OrderId.Dispose();
                this.OrderId = null;
            }
            if (this.RouteId != null)
            {
                this.RouteId.Dispose();
                this.RouteId = null;
            }
            if (this.RouteName != null)
            {
                this.RouteName.Dispose();
                this.RouteName = null;
            }
            if (this.RunTimeLen != null)
            {
                this.RunTimeLen.Dispose();
                this.RunTimeLen = null;
            }
        }
        /// <summary>
        /// Opens the upload form modally with Flag set to 2. The list is not rebound after the
        /// upload form closes.
        /// </summary>
        private void N_Upload_Click(object sender, EventArgs e)
        {
            using (Frm_Upload frm_upload = new Frm_Upload()) 
            {
                frm_upload.Flag = 2;
                frm_upload.ShowDialog();
            }
        }
        #endregion
    }
}
