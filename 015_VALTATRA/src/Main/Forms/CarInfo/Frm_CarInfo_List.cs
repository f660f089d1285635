/*
 * Shows car records from a SQLite database file as a grid in pages of twelve rows, with buttons,
 * left and right arrow keys and menus for paging and for opening the view, add, edit, delete and
 * query dialogs. Every paging path first sets pageIndex and then calls bindList. bindList recounts
 * the rows under the current filter, recomputes pageCount, fetches one page with LIMIT and OFFSET,
 * binds it with the column styles built in the constructor, and refreshes the count and page
 * labels. A successful add, edit or delete sets the public IsChange flag. queryInfo replaces
 * filter, which is spliced into both the count query and the page query. The column styles are
 * reused by every bind and disposed when the form closes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Microsoft.WindowsCE.Forms;
using DBHelper;
using Syvivex.ClassLibraryPower.Modules;
using Syvivex.A300.ClassLibraryCard;

namespace VALTATRA.Main.Forms.CarInfo
{
    public class Frm_CarInfo_List : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label lbl_CarCount;
        private System.Windows.Forms.DataGrid DG_List;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_Last;
        private System.Windows.Forms.Button btn_Next;
        private System.Windows.Forms.Button btn_Back;
        private System.Windows.Forms.Button btn_First;
        private System.Windows.Forms.Label lbl_PageNum;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem N_Detail;
        private System.Windows.Forms.MenuItem N_Add;
        private System.Windows.Forms.MenuItem N_Edit;
        private System.Windows.Forms.MenuItem N_Delete;
        private System.Windows.Forms.MenuItem N_Query;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem menuContext_Detail;
        private System.Windows.Forms.MenuItem menuContext_Update;
        private System.Windows.Forms.MenuItem menuContext_Delete;

        /// <summary>
        /// Only ever set to true here, after a saved add or edit or a successful delete; nothing in
        /// this form resets it to false.
        /// </summary>
        public bool IsChange;              //异步传值，操作表数据是否有更改

        /// <summary>
        /// Used as the SQL LIMIT, as the OFFSET step, and as the divisor when bindList derives
        /// pageCount from rowCount.
        /// </summary>
        private const int PAGE_SIZE = 12;  //页面记录条数设置
        /// <summary>
        /// Zero-based; every call passes this field into bindList's parameter of the same name, so
        /// the two values always match.
        /// </summary>
        private int pageIndex;             //当前是第几页，从0开始
        /// <summary>
        /// Is 0 when no rows match, which makes pageCount - 1 equal -1 in the button checks.
        /// </summary>
        private int pageCount;             //共几页
        private int rowCount;              //总共记录行数
        /// <summary>
        /// Appended directly after "FROM T_CarInfo " in both the count and the page query, so it
        /// must be empty or a clause that is valid in that position.
        /// </summary>
        private string filter;             //过滤条件

        /// <summary>
        /// The style takes effect only when the bound DataTable's TableName matches MappingName
        /// "table".
        /// </summary>
        private DataGridTableStyle table;                   //表格风格样式
        private DataGridColumnStyle CarId;      //车辆编号
        private DataGridColumnStyle CarCode;                //车牌号
        private DataGridColumnStyle Car_Host_Name;              //车主姓名
        private DataGridColumnStyle Car_Host_Tel;             //联系电话  

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.N_Detail = new System.Windows.Forms.MenuItem();
            this.N_Add = new System.Windows.Forms.MenuItem();
            this.N_Edit = new System.Windows.Forms.MenuItem();
            this.N_Delete = new System.Windows.Forms.MenuItem();
            this.N_Query = new System.Windows.Forms.MenuItem();
            this.lbl_CarCount = new System.Windows.Forms.Label();
            this.DG_List = new System.Windows.Forms.DataGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_Last = new System.Windows.Forms.Button();
            this.btn_Next = new System.Windows.Forms.Button();
            this.btn_Back = new System.Windows.Forms.Button();
            this.btn_First = new System.Windows.Forms.Button();
            this.lbl_PageNum = new System.Windows.Forms.Label();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuContext_Detail = new System.Windows.Forms.MenuItem();
            this.menuContext_Update = new System.Windows.Forms.MenuItem();
            this.menuContext_Delete = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "F1 返回";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.N_Detail);
            this.menuItem2.MenuItems.Add(this.N_Add);
            this.menuItem2.MenuItems.Add(this.N_Edit);
            this.menuItem2.MenuItems.Add(this.N_Delete);
            this.menuItem2.MenuItems.Add(this.N_Query);
            this.menuItem2.Text = "F2 操作";
            // 
            // N_Detail
            // 
            this.N_Detail.Text = "[&1]详情";
            this.N_Detail.Click += new System.EventHandler(this.N_Detail_Click);
            // 
            // N_Add
            // 
            this.N_Add.Text = "[&2]添加";
            this.N_Add.Click += new System.EventHandler(this.N_Add_Click);
            // 
            // N_Edit
            // 
            this.N_Edit.Text = "[&3]修改";
            this.N_Edit.Click += new System.EventHandler(this.N_Edit_Click);
            // 
            // N_Delete
            // 
            this.N_Delete.Text = "[&4]删除";
            this.N_Delete.Click += new System.EventHandler(this.N_Delete_Click);
            // 
            // N_Query
            // 
            this.N_Query.Text = "[&5]查询";
            this.N_Query.Click += new System.EventHandler(this.N_Query_Click);
            // 
            // lbl_CarCount
            // 
            this.lbl_CarCount.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_CarCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_CarCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbl_CarCount.ForeColor = System.Drawing.Color.Red;
            this.lbl_CarCount.Location = new System.Drawing.Point(0, 0);
            this.lbl_CarCount.Name = "lbl_CarCount";
            this.lbl_CarCount.Size = new System.Drawing.Size(240, 18);
            this.lbl_CarCount.Text = "共X条车辆信息";
            // 
            // DG_List
            // 
            this.DG_List.BackgroundColor = System.Drawing.Color.White;
            this.DG_List.ContextMenu = this.contextMenu;
            this.DG_List.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DG_List.HeaderForeColor = System.Drawing.Color.Red;
            this.DG_List.Location = new System.Drawing.Point(0, 18);
            this.DG_List.Name = "DG_List";
            this.DG_List.PreferredRowHeight = 26;
            this.DG_List.SelectionBackColor = System.Drawing.Color.Red;
            this.DG_List.SelectionForeColor = System.Drawing.Color.Black;
            this.DG_List.Size = new System.Drawing.Size(240, 225);
            this.DG_List.TabIndex = 5;
            this.DG_List.CurrentCellChanged += new System.EventHandler(this.DG_List_CurrentCellChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.btn_Last);
            this.panel1.Controls.Add(this.btn_Next);
            this.panel1.Controls.Add(this.btn_Back);
            this.panel1.Controls.Add(this.btn_First);
            this.panel1.Controls.Add(this.lbl_PageNum);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 243);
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
            // Frm_CarInfo_List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.DG_List);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbl_CarCount);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "Frm_CarInfo_List";
            this.Text = "车辆信息管理";
            this.Load += new System.EventHandler(this.Frm_CarInfo_List_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Frm_CarInfo_List_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_CarInfo_List_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Frm_CarInfo_List()
        {
            // Must run first so that the grid, buttons and labels exist before any other code
            // touches them.
            InitializeComponent();

            pageIndex = 0;
            pageCount = 0;
            rowCount = 0;

            //初始化表格变量
            table = null;
            CarCode = null;
            Car_Host_Name = null;
            Car_Host_Tel = null;

            filter = "";

            try
            {
                //设置表格样式
                table = new DataGridTableStyle();
                table.MappingName = "table";//绑定表名

                // The first column, F_CarId, is the one that details, updateInfo and deleteInfo
                // read through DG_List[row, 0] as the record key.
                CarId = new DataGridTextBoxColumn();
                CarId.MappingName = "F_CarId";
                CarId.HeaderText = "车辆编号"; 
                CarId.Width = -1;
                table.GridColumnStyles.Add(CarId);

                CarCode = new DataGridTextBoxColumn();
                CarCode.MappingName = "F_CARCODE";
                CarCode.HeaderText = "车牌号";
                CarCode.Width = 100;
                table.GridColumnStyles.Add(CarCode);

                Car_Host_Name = new DataGridTextBoxColumn();
                Car_Host_Name.MappingName = "F_CAR_HOST";
                Car_Host_Name.HeaderText = "车主姓名";
                Car_Host_Name.Width = 120;
                table.GridColumnStyles.Add(Car_Host_Name);

                Car_Host_Tel = new DataGridTextBoxColumn();
                Car_Host_Tel.MappingName = "F_CAR_HOST_TEL";
                Car_Host_Tel.HeaderText = "联系电话";
                Car_Host_Tel.Width = 100;
                table.GridColumnStyles.Add(Car_Host_Tel);
            }
            catch (Exception ex)
            {
                // On failure the form is still constructed; the error is only shown, and the
                // styles may be partly built.
                Public.MsgBox.error(ex.Message);
            }
        }

        private void Frm_CarInfo_List_Load(object sender, EventArgs e)
        {
            // Keeps the soft input panel hidden while the list is shown.
            inputPanel.Enabled = false;

            //绑定列表
            bindList(pageIndex);

            // With no rows, bindList's finally has written "(0+1)/0", that is "1/0", so the label
            // is reset here; the buttons were already disabled by bindList's pageCount <= 1
            // branch.
            if (pageCount == 0)
            {
                this.lbl_PageNum.Text = "0/0";
                this.btn_First.Enabled = false;
                this.btn_Back.Enabled = false;
                this.btn_Next.Enabled = false;
                this.btn_Last.Enabled = false;
            }
        }

        void DG_List_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // Highlights the whole row, then moves the current cell to column 1 (the plate number)
            // of that same row.
            DG_List.Select(DG_List.CurrentCell.RowNumber);//选中的行
            DataGridCell dg = new DataGridCell(DG_List.CurrentCell.RowNumber, 1);//选中的列（列数从0开始）
            DG_List.CurrentCell = dg;
        }
        //键盘控制事件
        private void Frm_CarInfo_List_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)//回车
            {
                details();
            }
            else if (e.KeyValue == 37)//左
            {
                // The left arrow mirrors btn_Back, except that Next and Last are derived from the
                // position instead of being forced on.
                if (this.pageIndex > 0)
                    this.pageIndex--;
                //绑定列表
                bindList(pageIndex);
                this.btn_First.Enabled = true;
                if (this.pageIndex == 0)//首页
                    this.btn_First.Enabled = false;
                this.btn_Back.Enabled = true;
                if (this.pageIndex == 0)
                    this.btn_Back.Enabled = false;
                // For example, with pageCount 3 and pageIndex 1, 1 < 2, so Next and Last stay
                // enabled; on the last page (index 2) they are disabled.
                this.btn_Next.Enabled = this.pageIndex < this.pageCount - 1;
                this.btn_Last.Enabled = this.pageIndex < this.pageCount - 1;
            }
            else if (e.KeyValue == 39)//右
            {
                // Steps forward, then steps back if that went past the last page. With pageCount 0
                // the index goes to 1 and returns to 0.
                this.pageIndex++;
                if (this.pageIndex >= this.pageCount)
                    this.pageIndex--;
                //绑定列表
                bindList(pageIndex);
                this.btn_First.Enabled = this.pageIndex > 0;
                this.btn_Back.Enabled = this.pageIndex > 0;
                this.btn_Next.Enabled = true;
                // Uses >= so that pageCount 0 (index 0 >= -1) also disables Next and Last.
                if (this.pageIndex >= this.pageCount - 1)//尾页
                    this.btn_Next.Enabled = false;
                this.btn_Last.Enabled = true;
                if (this.pageIndex >= this.pageCount - 1)//尾页
                    this.btn_Last.Enabled = false;
            }
        }

        private void Frm_CarInfo_List_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //释放表格资源
            if (table != null)
            {
                // Each style is disposed and nulled once; the null checks let this handler run
                // again without a second Dispose.
                table.Dispose();
                table = null;
            }
            if (CarId != null)
            {
                CarId.Dispose();
                CarId = null;
            }
            if (CarCode != null)
            {
                CarCode.Dispose();
                CarCode = null;
            }
            if (Car_Host_Name != null)
            {
                Car_Host_Name.Dispose();
                Car_Host_Name = null;
            }
            if (Car_Host_Tel != null)
            {
                Car_Host_Tel.Dispose();
                Car_Host_Tel = null;
            }
        }

        //首页
        private void btn_First_Click(object sender, EventArgs e)
        {
            this.pageIndex = 0;
            //绑定列表
            bindList(pageIndex);
            // These states are set after bindList returns, so they replace whatever bindList
            // chose.
            this.btn_First.Enabled = false;
            this.btn_Back.Enabled = false;
            this.btn_Next.Enabled = true;
            this.btn_Last.Enabled = true;
        }
        //上一页
        private void btn_Back_Click(object sender, EventArgs e)
        {
            // Stays at 0 on the first page, so the current page is simply rebound.
            if (this.pageIndex > 0)
                this.pageIndex--;
            //绑定列表
            bindList(pageIndex);
            this.btn_First.Enabled = true;
            if (this.pageIndex == 0)//首页
                this.btn_First.Enabled = false;
            this.btn_Back.Enabled = true;
            if (this.pageIndex == 0)
                this.btn_Back.Enabled = false;
            this.btn_Next.Enabled = true;
            this.btn_Last.Enabled = true;
        }
        //尾页
        private void btn_Last_Click(object sender, EventArgs e)
        {
            // For example, with pageCount 5 this gives index 4, which bindList turns into OFFSET
            // 48.
            this.pageIndex = this.pageCount - 1;
            //绑定列表
            bindList(pageIndex);
            this.btn_First.Enabled = true;
            this.btn_Back.Enabled = true;
            this.btn_Next.Enabled = false;
            this.btn_Last.Enabled = false;
        }
        //下一页
        private void btn_Next_Click(object sender, EventArgs e)
        {
            this.pageIndex++;
            // Clamps to the last page, the same way as the right-arrow handler.
            if (this.pageIndex >= this.pageCount)
                this.pageIndex--;
            //绑定列表
            bindList(pageIndex);
            this.btn_First.Enabled = true;
            this.btn_Back.Enabled = true;
            this.btn_Next.Enabled = true;
            if (this.pageIndex == this.pageCount - 1)//尾页
                this.btn_Next.Enabled = false;
            this.btn_Last.Enabled = true;
            if (this.pageIndex == this.pageCount - 1)//尾页
                this.btn_Last.Enabled = false;
        }

        //关闭
        private void menuItem1_Click(object sender, EventArgs e)
        {
            // Closing the form raises Closing, which disposes the column styles.
            this.Close();
        }
        //详情
        private void N_Detail_Click(object sender, EventArgs e)
        {
            details();
        }
        //添加
        private void N_Add_Click(object sender, EventArgs e)
        {
            addInfo();
        }
        //修改
        private void N_Edit_Click(object sender, EventArgs e)
        {
            updateInfo();
        }
        //删除
        private void N_Delete_Click(object sender, EventArgs e)
        {
            deleteInfo();
        }
        //查询
        private void N_Query_Click(object sender, EventArgs e)
        {
            queryInfo();
        }
  

        /// <summary>
        /// The grid's context menu offers view, edit and delete with the same behaviour as the
        /// matching F2 menu items; it has no add or query.
        /// </summary>
        private void menuContext_Detail_Click(object sender, EventArgs e)
        {
            details();
        }

        private void menuContext_Update_Click(object sender, EventArgs e)
        {
            updateInfo();
        }

        private void menuContext_Delete_Click(object sender, EventArgs e)
        {
            deleteInfo();
        }
      
        /// <summary>
        /// 绑定车辆表数据
        /// </summary>
        /// <param name="pageIndex">第几页</param>
        private void bindList(int pageIndex)
        {
            // The wait cursor is restored in finally, on both success and failure.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            DataTable dt = null;

            // For example, pageIndex 2 gives startIndex 24, so the page holds rows 25 to 36 of the
            // sorted result.
            int startIndex = pageIndex * PAGE_SIZE;//获取记录行起始序号
            
            // Sorting by plate number in descending order gives the paging a fixed order, so
            // consecutive OFFSET values do not overlap.
            string cmdText = "SELECT F_CarId,F_CARCODE,F_CAR_HOST,F_CAR_HOST_TEL FROM T_CarInfo " + this.filter + " ORDER BY F_CARCODE DESC LIMIT " + PAGE_SIZE + " OFFSET " + startIndex;
            
            try
            {
                // The count is taken again on every bind, so pageCount follows inserts and
                // deletes; a result that int.Parse rejects throws into the catch below.
                rowCount = int.Parse(SQLite.executeScalar(Public.PublicVar._AppPath + "\\database\\Config.db3", "SELECT COUNT(0) FROM T_CarInfo " + this.filter));//集合总数
                
                //计算总页数
                pageCount = rowCount / PAGE_SIZE;
                if (rowCount % PAGE_SIZE != 0)
                    pageCount++;
                
                //改变按钮状态
                if (pageCount <= 1)
                {
                    btn_First.Enabled = false;
                    btn_Next.Enabled = false;
                    btn_Back.Enabled = false;
                    btn_Last.Enabled = false;
                }
                else if (pageIndex == 0)
                {
                    btn_First.Enabled = false;
                    btn_Next.Enabled = true;
                    btn_Back.Enabled = false;
                    btn_Last.Enabled = true;
                }
                dt = SQLite.executeQuery(Public.PublicVar._AppPath + "\\database\\Config.db3", cmdText);
                if (dt != null)
                {
                    // The style collection is cleared and the same style added again on each bind,
                    // so the column layout is reapplied to the new data source.
                    DG_List.DataSource = dt;
                    DG_List.TableStyles.Clear();
                    DG_List.TableStyles.Add(table); //新添加的表格样式

                    // rowCount is the total across all pages, not the number of rows on this page.
                    if (rowCount > 0)
                        DG_List.Select(0);//选中第一行,选中的行
                    DG_List.Focus();     //dataGrid获得焦点
                }
            }
            catch (Exception e)
            {
                Public.MsgBox.error(e.Message);
            }
            finally
            {
                //更新界面显示数据
                lbl_CarCount.Text = "共 " + rowCount + " 条车辆信息记录";
                // Runs even after an error, so the labels then show the counts from the last
                // successful query.
                this.lbl_PageNum.Text = (this.pageIndex + 1) + "/" + this.pageCount;

                if (dt != null)
                {
                    dt.Dispose();
                    dt = null;
                }
                Cursor.Current = oldCursor;
            }
        }
        //查看记录详情
        private void details()
        {
            // With no records this does nothing at all; the alert appears only when rows exist but
            // none is current.
            if (rowCount > 0)
            {
                // CurrentRowIndex is -1 when the grid has no current row.
                if (DG_List.CurrentRowIndex >= 0)
                {
                    Frm_CarInfo_Info frm = new Frm_CarInfo_Info();
                    try
                    {
                        frm.Text = "车辆信息详情";
                        // OperFlag selects the dialog's mode: 0 is view here, 1 is add in addInfo
                        // and 2 is edit in updateInfo.
                        frm.OperFlag = 0;//查看
                        frm.CarId = DG_List[DG_List.CurrentRowIndex, 0].ToString().Trim();
                        frm.ShowDialog();
                    }
                    finally
                    {
                        // Disposed in finally, so the dialog is released even if ShowDialog
                        // throws.
                        frm.Dispose();
                        frm = null;
                    }
                }
                else
                {
                    Public.MsgBox.alert("请选择要查看的记录");
                }
            }
        }
        //添加记录
        private void addInfo()
        {
            Frm_CarInfo_Info frm = new Frm_CarInfo_Info();
            try
            {
                frm.Text = "车辆信息添加";
                frm.OperFlag = 1;//添加
                // A null key together with OperFlag 1 tells the dialog to create a new record.
                frm.CarId = null;//主键索引
                frm.ShowDialog();
                // IsSave is read after the modal dialog closes and before it is disposed.
                if (frm.IsSave)
                {
                    this.IsChange = true;
                    // Goes back to the first page rather than locating the new record's position
                    // in the sort order.
                    this.pageIndex = 0;
                    bindList(pageIndex);
                }
            }
            finally
            {
                frm.Dispose();
                frm = null;
            }
        }
        //修改记录
        private void updateInfo()
        {
            if (rowCount > 0)
            {
                if (DG_List.CurrentRowIndex >= 0)
                {
                    Frm_CarInfo_Info frm = new Frm_CarInfo_Info();
                    try
                    {
                        frm.Text = "车辆信息修改";
                        frm.OperFlag = 2;//修改
                        frm.CarId = DG_List[DG_List.CurrentRowIndex, 0].ToString().Trim();
                        frm.ShowDialog();
                        if (frm.IsSave)
                        {
                            this.IsChange = true;
                            // Rebinds the current page, because an edit does not change the row
                            // count.
                            bindList(pageIndex);
                        }
                    }
                    finally
                    {
                        frm.Dispose();
                        frm = null;
                    }
                }
                else
                {
                    Public.MsgBox.alert("请选择要修改的记录");
                }
            }
        }      
        //删除记录(reomove)
        private void deleteInfo()
        {
            if (rowCount > 0)
            {
                if (DG_List.CurrentRowIndex >= 0)
                {
                    // Anything other than OK cancels, before any database work starts.
                    if (Public.MsgBox.confirm("确定要删除吗？") != DialogResult.OK)
                        return;
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        string strId = DG_List[DG_List.CurrentRowIndex, 0].ToString().Trim();
                        // Single quotes in the key are doubled so that the value stays inside the
                        // SQL string literal.
                        string cmdText = "DELETE FROM T_CarInfo WHERE F_CarId='" + strId.Replace("'", "''") + "'";
                        //执行删除信息
                        if (SQLite.executeNonQuery(Public.PublicVar._AppPath + "\\database\\Config.db3", cmdText) > 0)
                        {
                            if (rowCount > 0)
                                rowCount--;
                            // This adjusts only the page position. For example, with 25 rows,
                            // pageCount 3 and pageIndex 2, deleting leaves 24, and 24 % 12 == 0,
                            // so pageCount becomes 2 and pageIndex moves to 1. bindList then
                            // recounts from the database.
                            if (rowCount % PAGE_SIZE == 0)
                            {
                                if (pageCount > 1)
                                    pageCount--;
                                if (pageIndex > 0 && pageIndex >= pageCount)
                                    pageIndex--;
                            }
                            this.IsChange = true;
                            bindList(pageIndex);
                            Public.MsgBox.info("车辆信息删除成功");
                        }
                        else
                        {
                            // Reached when no row matched the key, that is, zero rows were
                            // affected.
                            Public.MsgBox.error("车辆信息删除失败");
                        }
                    }
                    catch (Exception e)
                    {
                        Public.MsgBox.error(e.Message);
                    }
                    finally
                    {
                        Cursor.Current = oldCursor;
                    }
                }
                else
                {
                    Public.MsgBox.alert("请选择要删除的记录");
                }
            }
        }
        
        //查询
        private void queryInfo()
        {
            Frm_CarInfo_Query frm = new Frm_CarInfo_Query();
            try
            {
                frm.Text = "查询";
                frm.ShowDialog();
                // The dialog's filter is copied however the dialog was closed, and paging restarts
                // at the first page.
                this.filter = frm.filter;
                this.pageIndex = 0;
                bindList(pageIndex);
            }
            finally
            {
                frm.Dispose();
                frm = null;
            }
        }
    }
}
