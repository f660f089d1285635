/*
 * Shows the rows of T_OrderInfo in the SQLite file database\Config.db3 as a grid, twelve rows per
 * page, newest F_OrderId first. The constructor builds the grid's table and column styles once
 * through Init, and Load shows the first page. bindList does all reading: it counts the rows,
 * works out the page count, fetches one page with LIMIT/OFFSET and rebinds the grid. The paging
 * buttons and the Left/Right keys change the shared pageIndex field, call bindList and then set
 * which buttons are enabled. The add, edit and delete commands call bindList again so the grid
 * reflects their changes, and Closing disposes the styles built in Init.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace VALTATRA.Main.Forms.Order
{
	/// <summary>
	/// 班次列表。
	/// </summary>
	public class Frm_Order_List : Form
	{
		private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem4;
        private MenuItem menuItem5;
        private MenuItem menuItem6;
        private MenuItem menuItem7;
        private DataGrid dataGridTradeList;
        //每页记录数
        private const int PAGE_SIZE = 12;
        //显示当前第几页
        private int pageIndex;
        //总页数
        private int pageCount;
        //总记录条数
        private int rowCount;
        //过滤条件
        private String filter;


        private Panel panel1;
        private Button btnLast_Bc;
        private Button btnNext_Bc;
        private Button btnBack_Bc;
        private Button btnFirst_Bc;
        private Label lblPageNum;

        /// <summary>
        /// Grid style built in Init and reused on every rebind; a DataGrid applies it only when the
        /// bound DataTable's TableName equals its MappingName "table".
        /// </summary>
        private DataGridTableStyle Table;
        private DataGridColumnStyle OrderId;
        private DataGridColumnStyle Order_Start;
        private DataGridColumnStyle Order_Start_Time;
        private DataGridColumnStyle Order_End;
        private DataGridColumnStyle RunTimeLen;

        private Panel panel2;
        private Label lblRowCount;
        private MenuItem N_Upload;
        private ContextMenu contextMenu1;
        private MenuItem menuItem8;
        private MenuItem menuItem9;
        private MenuItem menuItem10;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed container is released here, and only when called through Dispose
			// rather than from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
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
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.N_Upload = new System.Windows.Forms.MenuItem();
            this.dataGridTradeList = new System.Windows.Forms.DataGrid();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLast_Bc = new System.Windows.Forms.Button();
            this.btnNext_Bc = new System.Windows.Forms.Button();
            this.btnBack_Bc = new System.Windows.Forms.Button();
            this.btnFirst_Bc = new System.Windows.Forms.Button();
            this.lblPageNum = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblRowCount = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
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
            this.menuItem2.MenuItems.Add(this.menuItem7);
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
            // menuItem7
            // 
            this.menuItem7.Text = "[&5]站点";
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // N_Upload
            // 
            this.N_Upload.Text = "[&6]上传";
            this.N_Upload.Click += new System.EventHandler(this.N_Upload_Click);
            // 
            // dataGridTradeList
            // 
            this.dataGridTradeList.BackgroundColor = System.Drawing.Color.White;
            this.dataGridTradeList.ContextMenu = this.contextMenu1;
            this.dataGridTradeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridTradeList.HeaderForeColor = System.Drawing.Color.Red;
            this.dataGridTradeList.Location = new System.Drawing.Point(0, 20);
            this.dataGridTradeList.Name = "dataGridTradeList";
            this.dataGridTradeList.PreferredRowHeight = 26;
            this.dataGridTradeList.SelectionBackColor = System.Drawing.Color.Red;
            this.dataGridTradeList.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridTradeList.Size = new System.Drawing.Size(240, 270);
            this.dataGridTradeList.TabIndex = 10;
            this.dataGridTradeList.CurrentCellChanged += new System.EventHandler(this.dataGridTradeList_CurrentCellChanged);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem8);
            this.contextMenu1.MenuItems.Add(this.menuItem9);
            this.contextMenu1.MenuItems.Add(this.menuItem10);
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "[&1]详情";
            this.menuItem8.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Text = "[&2]修改";
            this.menuItem9.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Text = "[&3]删除";
            this.menuItem10.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnLast_Bc);
            this.panel1.Controls.Add(this.btnNext_Bc);
            this.panel1.Controls.Add(this.btnBack_Bc);
            this.panel1.Controls.Add(this.btnFirst_Bc);
            this.panel1.Controls.Add(this.lblPageNum);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 290);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 20);
            // 
            // btnLast_Bc
            // 
            this.btnLast_Bc.ForeColor = System.Drawing.Color.Red;
            this.btnLast_Bc.Location = new System.Drawing.Point(202, 0);
            this.btnLast_Bc.Name = "btnLast_Bc";
            this.btnLast_Bc.Size = new System.Drawing.Size(37, 20);
            this.btnLast_Bc.TabIndex = 16;
            this.btnLast_Bc.Text = "尾 页";
            this.btnLast_Bc.Click += new System.EventHandler(this.btnLast_Bc_Click);
            // 
            // btnNext_Bc
            // 
            this.btnNext_Bc.ForeColor = System.Drawing.Color.Red;
            this.btnNext_Bc.Location = new System.Drawing.Point(157, 0);
            this.btnNext_Bc.Name = "btnNext_Bc";
            this.btnNext_Bc.Size = new System.Drawing.Size(43, 20);
            this.btnNext_Bc.TabIndex = 15;
            this.btnNext_Bc.Text = "下翻>";
            this.btnNext_Bc.Click += new System.EventHandler(this.btnNext_Bc_Click);
            // 
            // btnBack_Bc
            // 
            this.btnBack_Bc.ForeColor = System.Drawing.Color.Red;
            this.btnBack_Bc.Location = new System.Drawing.Point(40, 0);
            this.btnBack_Bc.Name = "btnBack_Bc";
            this.btnBack_Bc.Size = new System.Drawing.Size(43, 20);
            this.btnBack_Bc.TabIndex = 14;
            this.btnBack_Bc.Text = "<上翻";
            this.btnBack_Bc.Click += new System.EventHandler(this.btnBack_Bc_Click);
            // 
            // btnFirst_Bc
            // 
            this.btnFirst_Bc.ForeColor = System.Drawing.Color.Red;
            this.btnFirst_Bc.Location = new System.Drawing.Point(1, 0);
            this.btnFirst_Bc.Name = "btnFirst_Bc";
            this.btnFirst_Bc.Size = new System.Drawing.Size(37, 20);
            this.btnFirst_Bc.TabIndex = 13;
            this.btnFirst_Bc.Text = "首 页";
            this.btnFirst_Bc.Click += new System.EventHandler(this.btnFirst_Bc_Click);
            // 
            // lblPageNum
            // 
            this.lblPageNum.BackColor = System.Drawing.SystemColors.Control;
            this.lblPageNum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblPageNum.ForeColor = System.Drawing.Color.Red;
            this.lblPageNum.Location = new System.Drawing.Point(84, 1);
            this.lblPageNum.Name = "lblPageNum";
            this.lblPageNum.Size = new System.Drawing.Size(71, 18);
            this.lblPageNum.Text = "0/0";
            this.lblPageNum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblRowCount);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 20);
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
            this.lblRowCount.Text = "共 10 条班次信息";
            // 
            // Frm_Order_List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.Controls.Add(this.dataGridTradeList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "Frm_Order_List";
            this.Text = "班次列表";
            this.Load += new System.EventHandler(this.Frm_Order_List_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Frm_Order_List_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_Order_List_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		public Frm_Order_List()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            // Init only builds styles and resets counters; nothing is read from the database until
            // Load calls bindList.
            Init();
		}

        private void Frm_Order_List_Load(object sender, EventArgs e)
        {
            // pageIndex is 0 here because Init reset it, so the first (newest) page is shown.
            bindList(pageIndex);

            // With no rows bindList's finally block writes "1/0", so the label is corrected here
            // to "0/0".
            if (pageCount == 0)
            {
                lblPageNum.Text = "0/0";
                btnFirst_Bc.Enabled = false;
                btnNext_Bc.Enabled = false;
                btnBack_Bc.Enabled = false;
                btnLast_Bc.Enabled = false;
            }
        }

        /// <summary>
        /// Releases the table and column styles that Init created; each field is set to null after
        /// disposal so a second pass does nothing.
        /// </summary>
        private void Frm_Order_List_Closing(object sender, CancelEventArgs e)
        {
            if (Table != null)
            {
                Table.Dispose();
                Table = null;
            }

            if (OrderId != null)
            {
                OrderId.Dispose();
                OrderId = null;
            }

            if (Order_Start != null)
            {
                Order_Start.Dispose();
                Order_Start = null;
            }

            if (Order_Start_Time != null)
            {
                Order_Start_Time.Dispose();
                Order_Start_Time = null;
            }

            if (Order_End != null)
            {
                Order_End.Dispose();
                Order_End = null;
            }

            if (RunTimeLen != null)
            {
                RunTimeLen.Dispose();
                RunTimeLen = null;
            }
        }

        /// <summary>
        /// Tapping any cell highlights the whole row and moves the current cell to column 1, the
        /// start-station column in Init's style order.
        /// </summary>
        private void dataGridTradeList_CurrentCellChanged(object sender, EventArgs e)
        {
            dataGridTradeList.Select(dataGridTradeList.CurrentCell.RowNumber);
            DataGridCell dgc = new DataGridCell(dataGridTradeList.CurrentCell.RowNumber, 1);
            dataGridTradeList.CurrentCell = dgc;
        }

        /// <summary>
        /// Resets paging state and builds the grid style. The order of GridColumnStyles.Add sets
        /// the grid's column indexes, and index 0 must stay F_OrderId because the edit, detail and
        /// delete handlers read the id from column 0 of the current row.
        /// </summary>
        private void Init()
        {
            pageIndex = 0;
            pageCount = 0;
            rowCount = 0;
            filter = "";
            Table = null;
            OrderId = null;
            Order_Start = null;
            Order_End = null;
            RunTimeLen = null;
            try
            {
                Table = new DataGridTableStyle();
                Table.MappingName = "table";

                OrderId = new DataGridTextBoxColumn();
                OrderId.MappingName = "F_OrderId";
                OrderId.HeaderText = "班次编号";
                OrderId.Width = -1;
                Table.GridColumnStyles.Add(OrderId);

                Order_Start = new DataGridTextBoxColumn();
                Order_Start.MappingName = "F_Order_Start_Name";
                Order_Start.HeaderText = "起始站";
                Order_Start.Width = 140;
                Table.GridColumnStyles.Add(Order_Start);

                Order_End = new DataGridTextBoxColumn();
                Order_End.MappingName = "F_Order_End_Name";
                Order_End.HeaderText = "终点站";
                Order_End.Width = 140;
                Table.GridColumnStyles.Add(Order_End);

                // Added after the end station, so the grid shows id, start, end, time, duration
                // regardless of the column order in the SELECT; columns without a style, such as
                // the PY and upload fields, are not shown.
                Order_Start_Time = new DataGridTextBoxColumn();
                Order_Start_Time.MappingName = "F_Order_Start_Time";
                Order_Start_Time.HeaderText = "始发时间";
                Order_Start_Time.Width = -1;
                Table.GridColumnStyles.Add(Order_Start_Time);

                RunTimeLen = new DataGridTextBoxColumn();
                RunTimeLen.MappingName = "F_RunTimeLen";
                RunTimeLen.HeaderText = "途经时间";
                RunTimeLen.Width = -1;
                Table.GridColumnStyles.Add(RunTimeLen);
            }
            catch (Exception ex)
            {
                Public.MsgBox.error(ex.Message);
            }
        }

        /// <summary>
        /// The parameter hides the pageIndex field; callers pass the field after adjusting it.
        /// </summary>
        private void bindList(int pageIndex)
        {
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Example: pageIndex 2 gives offset 24, so rows 25 to 36 of the descending list are
            // fetched.
            int offsetSize = pageIndex * PAGE_SIZE;

            DataTable dt = null ;
            string sql;
            sql = "select F_OrderId,F_Order_Start_Name,F_Order_Start_PY,F_Order_Start_Time,F_Order_End_Name,F_Order_End_PY,F_RunTimeLen,F_IsUpload,F_UploadTime FROM T_OrderInfo WHERE 1=1 " + filter + " ORDER BY F_OrderId DESC LIMIT " + PAGE_SIZE + " OFFSET " + offsetSize;

            try
            {
                // The count is taken before the page query, so pageCount is up to date when the
                // button states below are set.
                rowCount = int.Parse(DBHelper.SQLite.executeScalar(Public.PublicVar._AppPath + "\\database\\Config.db3", "SELECT COUNT(0) FROM T_OrderInfo WHERE 1=1 " + filter));

                // Rounds up: 25 rows gives 25 / 12 = 2, remainder 1, so 3 pages; 24 rows gives
                // exactly 2.
                pageCount = rowCount / PAGE_SIZE;
                if (rowCount % PAGE_SIZE != 0)
                {
                    pageCount++;
                }

                // With zero or one page every paging button is disabled. With more pages only page
                // 0 is handled here; for other pages the calling handler sets the buttons after
                // bindList returns.
                if (pageCount==1 || pageCount==0)
                {
                    btnFirst_Bc.Enabled = false;
                    btnNext_Bc.Enabled = false;
                    btnBack_Bc.Enabled = false;
                    btnLast_Bc.Enabled = false;
                }
                else
                {
                    if (pageIndex == 0)
                    {
                        btnFirst_Bc.Enabled = false;
                        btnNext_Bc.Enabled = true;
                        btnBack_Bc.Enabled = false;
                        btnLast_Bc.Enabled = true;
                    }
                }

                dt = DBHelper.SQLite.executeQuery(Public.PublicVar._AppPath + "\\database\\Config.db3", sql);

                if (dt != null)
                {
                    dataGridTradeList.DataSource = dt;
                    // Clearing first keeps the grid holding a single style for "table" on every
                    // rebind.
                    dataGridTradeList.TableStyles.Clear();
                    dataGridTradeList.TableStyles.Add(Table);
                    // Selecting row 0 is skipped on an empty result, where there is no row to
                    // select.
                    if (rowCount > 0)
                    {
                        dataGridTradeList.Select(0);
                    }
                    dataGridTradeList.Focus();
                }
            }
            catch (Exception ex)
            {
                Public.MsgBox.error(ex.Message);
            }
            finally
            {
                // Runs even when a query throws, so the labels always show the latest rowCount and
                // pageCount.
                lblRowCount.Text = "共 " + rowCount + " 条班次信息";
                lblPageNum.Text = (pageIndex + 1) + "/" + pageCount;
                if (dt != null)
                {
                    dt.Dispose();
                    dt = null;
                }
                // Restores the cursor that was active before the wait cursor was shown.
                Cursor.Current = cur;
            }
        }

        /// <summary>
        /// Jumps to page 0; this button is enabled only when there is more than one page.
        /// </summary>
        private void btnFirst_Bc_Click(object sender, EventArgs e)
        {
            pageIndex = 0;
            bindList(pageIndex);
            btnFirst_Bc.Enabled = false;
            btnBack_Bc.Enabled = false;
            btnNext_Bc.Enabled = true;
            btnLast_Bc.Enabled = true;
        }

        private void btnBack_Bc_Click(object sender, EventArgs e)
        {
            // Clamped at 0, so a click on the first page only reloads that page.
            if (pageIndex > 0)
            {
                pageIndex--;
            }
            bindList(pageIndex);
            btnFirst_Bc.Enabled = true;
            if (pageIndex == 0)
            {
                btnFirst_Bc.Enabled = false;
            }
            btnBack_Bc.Enabled = true;
            if (pageIndex == 0)
            {
                btnBack_Bc.Enabled = false;
            }
            btnNext_Bc.Enabled = true;
            btnLast_Bc.Enabled = true;
        }

        private void btnNext_Bc_Click(object sender, EventArgs e)
        {
            // Clamped at the last page. Example: pageCount 3 and pageIndex 2 gives 3, which is
            // stepped back to 2, and Next and Last are then disabled.
            pageIndex++;
            if (pageIndex == pageCount)
            {
                pageIndex--;
            }
            bindList(pageIndex);
            btnFirst_Bc.Enabled = true;
            btnBack_Bc.Enabled = true;
            btnNext_Bc.Enabled = true;
            if (pageIndex == pageCount - 1)
            {
                btnNext_Bc.Enabled = false;
            }
            btnLast_Bc.Enabled = true;
            if (pageIndex == pageCount - 1)
            {
                btnLast_Bc.Enabled = false;
            }
        }

        private void btnLast_Bc_Click(object sender, EventArgs e)
        {
            // Reached only while the button is enabled, which bindList and the handlers allow only
            // when pageCount is above one.
            pageIndex = pageCount - 1;
            bindList(pageIndex);
            btnFirst_Bc.Enabled = true;
            btnBack_Bc.Enabled = true;
            btnNext_Bc.Enabled = false;
            btnLast_Bc.Enabled = false;
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The modal dialog blocks until closed; the current page is then reloaded whatever the
        /// dialog's result was.
        /// </summary>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            Frm_Order_Add frm = new Frm_Order_Add();
            try
            {
                frm.ShowDialog();
                bindList(pageIndex);
            }
            finally
            {
                frm.Dispose();
                frm = null;
            }
        }

        private void menuItem4_Click(object sender, EventArgs e)
        {
            // CurrentRowIndex is -1 when no row is current, for example on an empty grid.
            if (dataGridTradeList.CurrentRowIndex < 0)
            {
                Public.MsgBox.alert("请先选择要修改的记录");
                return;
            }

            Frm_Order_Edit frm = new Frm_Order_Edit();
            try
            {
                // Column 0 holds F_OrderId because of the style order set in Init.
                frm.gOrderID = dataGridTradeList[dataGridTradeList.CurrentRowIndex, 0].ToString().Trim();

                frm.ShowDialog();
                bindList(pageIndex);
            }
            finally
            {
                frm.Dispose();
                frm = null;
            }
        }

        private void menuItem5_Click(object sender, EventArgs e)
        {
            GetDetail();
        }

        /// <summary>
        /// Shared by the F2 menu, the context menu and the Enter key, so all three behave the same.
        /// </summary>
        private void GetDetail()
        {
            if (dataGridTradeList.CurrentRowIndex < 0)
            {
                Public.MsgBox.alert("请先选择要查看的记录");
                return;
            }

            Frm_Order_Detail frm = new Frm_Order_Detail();
            try
            {
                frm.gOrderID = dataGridTradeList[dataGridTradeList.CurrentRowIndex, 0].ToString().Trim();

                frm.ShowDialog();
            }
            finally
            {
                frm.Dispose();
                frm = null;
            }
        }

        private void menuItem6_Click(object sender, EventArgs e)
        {
            if (dataGridTradeList.CurrentRowIndex < 0)
            {
                Public.MsgBox.alert("请先选择要删除的记录");
                return;
            }

            try
            {
                // Nothing is read or deleted unless the user confirms.
                if (Public.MsgBox.confirm("确定要删除吗？") != DialogResult.OK)
                {
                    return;
                }

                string orderId = dataGridTradeList[dataGridTradeList.CurrentRowIndex, 0].ToString().Trim();

                // A run is deleted only when it has no stop rows, and the page is reloaded only
                // after a delete; exceptions from either call end up in the catch below.
                if (BLL.Order.IsHaveRouteInfo(orderId) == false)
                {
                    BLL.Order.DeleteOrder(orderId);
                    if (pageIndex > 0 && pageIndex * PAGE_SIZE >= rowCount - 1)
                    {
                        pageIndex--;
                    }
                    bindList(pageIndex);
                    Public.MsgBox.info("班次删除成功。");
                }
                else
                {
                    Public.MsgBox.info("该班次下有途经站点信息，请先删除途经站点然后再删除该班次。");
                }
            }
            catch (Exception ex)
            {
                Public.MsgBox.error("班次信息删除失败：" + ex.Message);
            }
        }

        private void menuItem7_Click(object sender, EventArgs e)
        {
            // Opens the stop list on its own; no id from the selected row is passed to it.
            Route.Frm_Route_List frm = new Route.Frm_Route_List();
            try
            {
                frm.ShowDialog();
            }
            finally
            {
                frm.Dispose();
                frm = null;
            }
        }

        private void N_Upload_Click(object sender, EventArgs e)
        {
            Frm_Upload frm = new Frm_Upload();
            try
            {
                // Flag is set before ShowDialog so that the value is in place when the upload form
                // is shown.
                frm.Flag = 2;
                frm.ShowDialog();
            }
            finally
            {
                frm.Dispose();
                frm = null;
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form gets the keys before the grid. 13, 37 and 39 are the
        /// Enter, Left and Right key codes, and Left/Right repeat the Back and Next button logic.
        /// </summary>
        private void Frm_Order_List_KeyDown(object sender, KeyEventArgs e)
        {
            //回车查看详情
            if (e.KeyValue == 13)
            {
                GetDetail();
            }

            // Same clamp as btnBack_Bc_Click; Next and Last follow the page count.
            if (e.KeyValue == 37)
            {
                if (pageIndex > 0)
                {
                    pageIndex--;
                }
                bindList(pageIndex);
                btnFirst_Bc.Enabled = true;
                if (pageIndex == 0)
                {
                    btnFirst_Bc.Enabled = false;
                }
                btnBack_Bc.Enabled = true;
                if (pageIndex == 0)
                {
                    btnBack_Bc.Enabled = false;
                }
                btnNext_Bc.Enabled = pageIndex < pageCount - 1;
                btnLast_Bc.Enabled = pageIndex < pageCount - 1;
            }
            else if (e.KeyValue == 39)
            {
                // Clamped at the last page, or at page 0 when there are no pages.
                pageIndex++;
                if (pageIndex >= pageCount)
                {
                    pageIndex--;
                }
                bindList(pageIndex);
                btnFirst_Bc.Enabled = pageIndex > 0;
                btnBack_Bc.Enabled = pageIndex > 0;
                btnNext_Bc.Enabled = true;
                if (pageIndex >= pageCount - 1)
                {
                    btnNext_Bc.Enabled = false;
                }
                btnLast_Bc.Enabled = true;
                if (pageIndex >= pageCount - 1)
                {
                    btnLast_Bc.Enabled = false;
                }
            }
        }
    }
}
