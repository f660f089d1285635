/*
 * A Windows CE form that lists passenger rows from the local Passenger.db3 SQLite file, eleven per
 * page, with first, previous, next and last buttons and arrow-key paging. bindList is the one
 * place that counts rows, works out the page count, loads one page, turns sex codes and station
 * codes into display text and binds the grid. Every navigation, query, upload and delete handler
 * first sets pageIndex and then calls bindList. TableName and filter, which the query dialog sets,
 * decide which rows are shown. bindList derives isupload from TableName, and deleteMenu reads it,
 * so deleting depends on a bind having already run.
 */
namespace VALTATRA.Main.Forms.Passenger
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using DBHelper;
    using Microsoft.WindowsCE.Forms;
    using VALTATRA.Main.BLL;
    using VALTATRA.Public;
    using VALTATRA.Utils;

    /// <summary>
    ///   乘客信息
    /// </summary>
    public class FormPassenger : Form
    {
        #region Constants

        /// <summary>
        /// Rows per page, used as the SQL LIMIT and in working out OFFSET and pageCount; for
        /// example, page index 2 starts at offset 22.
        /// </summary>
        private const int PAGE_SIZE = 11;

        #endregion

        #region Fields

        private IContainer components;
        private MainMenu mainMenu;
        private Label lblRowCount;
        private DataGrid dataGridPassengerList;
        private Panel panel1;
        private Button btnFirst;
        private Button btnBack;
        private Label lblPageNum;
        private Button btnNext;
        private Button btnLast;
        private MenuItem menuBack;
        private MenuItem menuFind;
        private MenuItem menuMainDetails;
        private MenuItem menuQuery;
        private MenuItem menuMainDelete;
        private ContextMenu contextMenu;
        private MenuItem menu_Detail;
        private MenuItem menu_Upload;
        private MenuItem menu_Delete;
        private InputPanel inputPanel;
        private MenuItem menuupload;

        /// <summary>
        /// Set to true after an upload dialog closes or a delete succeeds; this form only writes it
        /// and never reads it.
        /// </summary>
        public bool IsChange = false;

        /// <summary>
        ///   当前页码
        /// </summary>
        private int pageIndex;

        /// <summary>
        ///   总页数
        /// </summary>
        private int pageCount;

        /// <summary>
        ///   总记录数
        /// </summary>
        private int rowCount;

        /// <summary>
        /// Column layout built once in the constructor and added back to the grid on every bindList
        /// call, after the data source has been replaced.
        /// </summary>
        private DataGridTableStyle personTable = null;
        /// <summary>
        /// F_Id is the first column style added, so the record key is column 0; detailsMenu and
        /// deleteMenu read the key from that column.
        /// </summary>
        private DataGridColumnStyle fid = null; // 涓婚閿?
        private DataGridColumnStyle name = null; // 濮撳悕
        private DataGridColumnStyle cardid = null; // 韬唤璇佸彿
        private DataGridColumnStyle sex = null; // 鎬у埆
        /// <summary>
        /// SQL fragment that both queries append right after the F_IsUpload condition. It is null
        /// until the query dialog sets it, and a null string concatenates as nothing.
        /// </summary>
        private string filter;
        private DataGridColumnStyle startstation = null; // 涔樿溅绔?
        private DataGridColumnStyle deststation = null; // 鐩殑绔?
        /// <summary>
        /// Table that every query and the detail and delete calls use; the query dialog can replace
        /// it, and the value "T_OldPerson" makes bindList select uploaded rows.
        /// </summary>
        private string TableName = "T_Person";

        #endregion

        #region Constructors
        /// <summary>
        /// Upload-state value matched against F_IsUpload; bindList sets it to "1" for T_OldPerson
        /// and "0" for any other table, and deleteMenu only deletes while it is "0".
        /// </summary>
        private string isupload = "0";

        /// <summary>
        /// Paging counters start at zero, and the grid styles are built here so that bindList can
        /// reuse them on every page change.
        /// </summary>
        public FormPassenger()
        {
            this.InitializeComponent();

            this.pageIndex = 0;
            this.pageCount = 0;
            this.rowCount = 0;

            this.personTable = null;
            this.fid = null;
            this.name = null;
            this.cardid = null;
            this.sex = null;
            this.startstation = null;
            this.deststation = null;

            try
            {
                this.personTable = new DataGridTableStyle();
                this.personTable.MappingName = "table";
                this.fid = new DataGridTextBoxColumn();
                this.fid.MappingName = "F_Id";
                this.fid.HeaderText = "主键";
                this.fid.Width = -1;
                this.personTable.GridColumnStyles.Add(this.fid);
                this.name = new DataGridTextBoxColumn();
                this.name.MappingName = "F_NAME";
                this.name.HeaderText = "姓名";
                this.name.Width = 60;
                this.personTable.GridColumnStyles.Add(this.name);
                this.cardid = new DataGridTextBoxColumn();
                this.cardid.MappingName = "F_CARDID";
                this.cardid.HeaderText = "身份证号";
                this.cardid.Width = 150;
                this.personTable.GridColumnStyles.Add(this.cardid);
                this.sex = new DataGridTextBoxColumn();
                this.sex.MappingName = "F_SEX";
                this.sex.HeaderText = "性别";
                this.sex.Width = 40;
                this.personTable.GridColumnStyles.Add(this.sex);
                this.startstation = new DataGridTextBoxColumn();
                this.startstation.MappingName = "F_START_STATION";
                this.startstation.HeaderText = "乘车站名称";
                this.startstation.Width = 150;
                this.personTable.GridColumnStyles.Add(this.startstation);
                this.deststation = new DataGridTextBoxColumn();
                this.deststation.MappingName = "F_DEST_STATION";
                this.deststation.HeaderText = "目的站名称";
                this.deststation.Width = 150;
                this.personTable.GridColumnStyles.Add(this.deststation);
            }
            catch (Exception ex)
            {
                // A failure here is only reported, so the form still opens with whatever columns
                // were added before the error.
                MsgBox.error(ex.Message);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Disposes the designer container, which owns the InputPanel, before disposing the form
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.mainMenu = new MainMenu();
            this.menuBack = new MenuItem();
            this.menuFind = new MenuItem();
            this.menuMainDetails = new MenuItem();
            this.menuMainDelete = new MenuItem();
            this.menuQuery = new MenuItem();
            this.menuupload = new MenuItem();
            this.lblRowCount = new Label();
            this.dataGridPassengerList = new DataGrid();
            this.contextMenu = new ContextMenu();
            this.menu_Detail = new MenuItem();
            this.menu_Delete = new MenuItem();
            this.menu_Upload = new MenuItem();
            this.panel1 = new Panel();
            this.btnLast = new Button();
            this.btnNext = new Button();
            this.lblPageNum = new Label();
            this.btnBack = new Button();
            this.btnFirst = new Button();
            this.inputPanel = new InputPanel(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuBack);
            this.mainMenu.MenuItems.Add(this.menuFind);
            // 
            // menuBack
            // 
            this.menuBack.Text = "F1返回";
            this.menuBack.Click += new EventHandler(this.menuBack_Click);
            // 
            // menuFind
            // 
            this.menuFind.MenuItems.Add(this.menuMainDetails);
            this.menuFind.MenuItems.Add(this.menuMainDelete);
            this.menuFind.MenuItems.Add(this.menuQuery);
            this.menuFind.MenuItems.Add(this.menuupload);
            this.menuFind.Text = "F2操作";
            // 
            // menuMainDetails
            // 
            this.menuMainDetails.Text = "[&1]详情";
            this.menuMainDetails.Click += new EventHandler(this.menuMainDetails_Click);
            // 
            // menuMainDelete
            // 
            this.menuMainDelete.Text = "[&2]删除";
            this.menuMainDelete.Click += new EventHandler(this.menuMainDelete_Click);
            // 
            // menuQuery
            // 
            this.menuQuery.Text = "[&3]查询";
            this.menuQuery.Click += new EventHandler(this.menuQuery_Click);
            // 
            // menuupload
            // 
            this.menuupload.Text = "[&4]上传";
            this.menuupload.Click += new EventHandler(this.menuupload_Click);
            // 
            // lblRowCount
            // 
            this.lblRowCount.BackColor = SystemColors.Control;
            this.lblRowCount.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblRowCount.ForeColor = Color.Red;
            this.lblRowCount.Location = new Point(0, 0);
            this.lblRowCount.Name = "lblRowCount";
            this.lblRowCount.Size = new Size(240, 18);
            this.lblRowCount.Text = "共10条信息";
            // 
            // dataGridPassengerList
            // 
            this.dataGridPassengerList.BackgroundColor = Color.White;
            this.dataGridPassengerList.ContextMenu = this.contextMenu;
            this.dataGridPassengerList.HeaderForeColor = Color.Red;
            this.dataGridPassengerList.Location = new Point(0, 19);
            this.dataGridPassengerList.Name = "dataGridPassengerList";
            this.dataGridPassengerList.PreferredRowHeight = 26;
            this.dataGridPassengerList.SelectionBackColor = Color.Red;
            this.dataGridPassengerList.SelectionForeColor = Color.Black;
            this.dataGridPassengerList.Size = new Size(240, 263);
            this.dataGridPassengerList.TabIndex = 1;
            this.dataGridPassengerList.CurrentCellChanged += new EventHandler(this.dataGridPassengerList_CurrentCellChanged);
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.Add(this.menu_Detail);
            this.contextMenu.MenuItems.Add(this.menu_Delete);
            this.contextMenu.MenuItems.Add(this.menu_Upload);
            // 
            // menu_Detail
            // 
            this.menu_Detail.Text = "[&1]详情";
            this.menu_Detail.Click += new EventHandler(this.menu_Detail_Click);
            // 
            // menu_Delete
            // 
            this.menu_Delete.Text = "[&2]删除";
            this.menu_Delete.Click += new EventHandler(this.menu_Delete_Click);
            // 
            // menu_Upload
            // 
            this.menu_Upload.Text = "[&3]上传";
            this.menu_Upload.Click += new EventHandler(this.menu_Upload_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.Controls.Add(this.btnLast);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.lblPageNum);
            this.panel1.Controls.Add(this.btnBack);
            this.panel1.Controls.Add(this.btnFirst);
            this.panel1.Location = new Point(0, 282);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(240, 25);
            // 
            // btnLast
            // 
            this.btnLast.ForeColor = Color.Red;
            this.btnLast.Location = new Point(202, 3);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new Size(37, 20);
            this.btnLast.TabIndex = 4;
            this.btnLast.Text = "尾页";
            this.btnLast.Click += new EventHandler(this.btnLast_Click);
            // 
            // btnNext
            // 
            this.btnNext.ForeColor = Color.Red;
            this.btnNext.Location = new Point(157, 3);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(43, 20);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "下翻>";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // lblPageNum
            // 
            this.lblPageNum.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblPageNum.ForeColor = Color.Red;
            this.lblPageNum.Location = new Point(84, 3);
            this.lblPageNum.Name = "lblPageNum";
            this.lblPageNum.Size = new Size(71, 17);
            this.lblPageNum.Text = "0/0";
            this.lblPageNum.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnBack
            // 
            this.btnBack.ForeColor = Color.Red;
            this.btnBack.Location = new Point(40, 3);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(43, 20);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "<上翻";
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.ForeColor = Color.Red;
            this.btnFirst.Location = new Point(1, 3);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new Size(37, 20);
            this.btnFirst.TabIndex = 0;
            this.btnFirst.Text = "首 页";
            this.btnFirst.Click += new EventHandler(this.btnFirst_Click);
            // 
            // FormPassenger
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 307);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridPassengerList);
            this.Controls.Add(this.lblRowCount);
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.Name = "FormPassenger";
            this.Text = "乘客信息管理";
            this.Load += new EventHandler(this.FormPassenger_Load);
            this.KeyDown += new KeyEventHandler(this.FormTradeList_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Events

        /// <summary>
        /// bindList leaves the label as "1/0" when there are no rows, so the load handler
        /// overwrites it with "0/0" and disables all four navigation buttons.
        /// </summary>
        private void FormPassenger_Load(object sender, EventArgs e)
        {
            this.inputPanel.Enabled = false;
            this.bindList(this.pageIndex);

            if (this.pageCount == 0)
            {
                this.lblPageNum.Text = "0/0";
                this.btnFirst.Enabled = false;
                this.btnBack.Enabled = false;
                this.btnNext.Enabled = false;
                this.btnLast.Enabled = false;
            }
        }


        /// <summary>
        /// Whenever the current cell moves, the whole row is highlighted and focus is moved to
        /// column 1 of that row, away from the key column.
        /// </summary>
        private void dataGridPassengerList_CurrentCellChanged(object sender, EventArgs e)
        {
            this.dataGridPassengerList.Select(this.dataGridPassengerList.CurrentCell.RowNumber);
            DataGridCell cell = new DataGridCell(this.dataGridPassengerList.CurrentCell.RowNumber, 1);
            this.dataGridPassengerList.CurrentCell = cell;
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the grid does. Key code 18 opens
        /// the grid's context menu at its centre, 37 and 39 (Left and Right) page backward and
        /// forward, and 13 (Enter) opens the details.
        /// </summary>
        private void FormTradeList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 18) //灞忓箷涓婁娇鐢≒s+F8瑙﹀彂寮硅彍鍗?
            {
                this.dataGridPassengerList.ContextMenu.Show(this.dataGridPassengerList,
                    new Point(this.dataGridPassengerList.Width / 2, this.dataGridPassengerList.Height / 2));
            }
            else if (e.KeyValue == 37) //涓婁竴椤?
            {
                // The index is clamped at 0, so pressing Left on the first page just reloads that
                // page.
                if (this.pageIndex > 0)
                {
                    this.pageIndex -= 1;
                }
                this.bindList(this.pageIndex);
                //绗竴椤?
                this.btnFirst.Enabled = true;
                if (this.pageIndex == 0)
                {
                    this.btnFirst.Enabled = false;
                }
                //涓婁竴椤?
                this.btnBack.Enabled = true;
                if (this.pageIndex == 0)
                {
                    this.btnBack.Enabled = false;
                }
                //涓嬩竴椤?
                this.btnNext.Enabled = this.pageIndex < this.pageCount - 1;
                //灏鹃〉
                this.btnLast.Enabled = this.pageIndex < this.pageCount - 1;
            }
            else if (e.KeyValue == 39) //涓嬩竴椤?
            {
                this.pageIndex += 1;
                // Steps back if the index has passed the last page. With pageCount 3 and index 2,
                // the index goes to 3 and returns to 2. With pageCount 0 it goes to 1 and returns
                // to 0, and the "> 0" check keeps it from dropping below zero.
                if (this.pageIndex >= this.pageCount && this.pageIndex > 0)
                {
                    this.pageIndex -= 1;
                }
                this.bindList(this.pageIndex);
                //绗竴椤?
                this.btnFirst.Enabled = this.pageIndex > 0;
                //涓婁竴椤?
                this.btnBack.Enabled = this.pageIndex > 0;
                //涓嬩竴椤?
                this.btnNext.Enabled = true;
                // pageCount - 1 is the last valid index. With pageCount 0 this is -1, so Next and
                // Last stay disabled.
                if (this.pageIndex >= this.pageCount - 1)
                {
                    this.btnNext.Enabled = false;
                }
                //灏鹃〉
                this.btnLast.Enabled = true;
                if (this.pageIndex >= this.pageCount - 1)
                {
                    this.btnLast.Enabled = false;
                }
            }
            else if (e.KeyValue == 13) //鍥炶溅-璧拌蛋涓昏彍鍗旾16
            {
                this.detailsMenu();
            }
        }

        /// <summary>
        /// Disposes the table style and the column styles made in the constructor, then nulls each
        /// field so that a second call skips them.
        /// </summary>
        private void FormTradeList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.personTable != null)
            {
                this.personTable.Dispose();
                this.personTable = null;
            }
            if (this.name != null)
            {
                this.name.Dispose();
                this.name = null;
            }
            if (this.cardid != null)
            {
                this.cardid.Dispose();
                this.cardid = null;
            }
            if (this.sex != null)
            {
                this.sex.Dispose();
                this.sex = null;
            }
            if (this.startstation != null)
            {
                this.startstation.Dispose();
                this.startstation = null;
            }
            if (this.deststation != null)
            {
                this.deststation.Dispose();
                this.deststation = null;
            }
        }

        //绗竴椤?
        private void btnFirst_Click(object sender, EventArgs e)
        {
            // The button states set after bindList override any states bindList chose.
            this.pageIndex = 0;
            this.bindList(this.pageIndex);
            this.btnFirst.Enabled = false;
            this.btnBack.Enabled = false;
            this.btnNext.Enabled = true;
            this.btnLast.Enabled = true;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (this.pageIndex > 0)
            {
                this.pageIndex -= 1;
            }
            this.bindList(this.pageIndex);
            //绗竴椤?
            this.btnFirst.Enabled = true;
            if (this.pageIndex == 0)
            {
                this.btnFirst.Enabled = false;
            }
            //涓婁竴椤?
            this.btnBack.Enabled = true;
            if (this.pageIndex == 0)
            {
                this.btnBack.Enabled = false;
            }
            //涓嬩竴椤?
            this.btnNext.Enabled = true;
            //灏鹃〉
            this.btnLast.Enabled = true;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this.pageIndex += 1;
            // Only the exact overflow is undone; with pageCount 3, index 2 becomes 3 and then
            // returns to 2.
            if (this.pageIndex == this.pageCount)
            {
                this.pageIndex -= 1;
            }
            this.bindList(this.pageIndex);

            //绗竴椤?
            this.btnFirst.Enabled = true;
            //涓婁竴椤?
            this.btnBack.Enabled = true;
            //涓嬩竴椤?
            this.btnNext.Enabled = true;
            if (this.pageIndex == this.pageCount - 1)
            {
                this.btnNext.Enabled = false;
            }
            //灏鹃〉
            this.btnLast.Enabled = true;
            if (this.pageIndex == this.pageCount - 1)
            {
                this.btnLast.Enabled = false;
            }
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            // pageCount - 1 is the last page index, for example 2 when there are 25 rows.
            this.pageIndex = this.pageCount - 1;
            this.bindList(this.pageIndex);
            //绗竴椤?
            this.btnFirst.Enabled = true;
            //涓婁竴椤?
            this.btnBack.Enabled = true;
            //涓嬩竴椤?
            this.btnNext.Enabled = false;
            //灏鹃〉
            this.btnLast.Enabled = false;
        }

        private void menuBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// The dialog's table name and SQL are read however the dialog was closed, and the list
        /// then starts again from the first page.
        /// </summary>
        private void menuQuery_Click(object sender, EventArgs e)
        {
            using (FormQuery FrmPaq = new FormQuery())
            {

                FrmPaq.ShowDialog();
                TableName = FrmPaq.tablename;
                this.filter = FrmPaq.sql;
                this.pageIndex = 0;
                this.bindList(0);
            }

        }

        private void menuMainDetails_Click(object sender, EventArgs e)
        {
            this.detailsMenu();
        }

        private void menuMainDelete_Click(object sender, EventArgs e)
        {
            this.deleteMenu();
        }

        private void menu_Detail_Click(object sender, EventArgs e)
        {
            this.detailsMenu();
        }

        private void menu_Delete_Click(object sender, EventArgs e)
        {
            this.deleteMenu();
        }

        /// <summary>
        /// Opens the upload dialog with Flag 0, then marks the data as changed and reloads the
        /// first page, since uploaded rows may no longer match the current filter.
        /// </summary>
        private void menuupload_Click(object sender, EventArgs e) //涓婁紶
        {
            using (Frm_Upload FrmUp = new Frm_Upload())
            {
                FrmUp.Flag = 0;
                FrmUp.ShowDialog();
                this.IsChange = true;
                this.pageIndex = 0;
                this.bindList(0);
            }
        }

        /// <summary>
        /// Does the same as the main-menu upload item, for the grid's context menu.
        /// </summary>
        private void menu_Upload_Click(object sender, EventArgs e)
        {
            using (Frm_Upload FrmUp = new Frm_Upload())
            {
                FrmUp.Flag = 0;
                FrmUp.ShowDialog();
                this.IsChange = true;
                this.pageIndex = 0;
                this.bindList(0);
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        ///  椤甸潰鍒濆???
        /// </summary>
        /// <param name="pageIndex"></param>
        private void bindList(int pageIndex)
        {
            // The wait cursor is shown during the queries, and the finally block restores the
            // previous cursor.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // Row offset of the requested page. With PAGE_SIZE 11, page index 2 gives OFFSET 22.
            int i = pageIndex * PAGE_SIZE;
            DataTable dt = null;
            if (TableName == "T_OldPerson")
            {
                isupload = "1";
            }
            else
            {
                isupload = "0";
            }
            // Newest uploads come first. The filter is placed between the WHERE condition and
            // ORDER BY, so it must be a condition continuation such as " AND ...".
            string sql = ("SELECT * FROM " + TableName + " WHERE F_IsUpload='" + isupload + "' "
                + this.filter + " ORDER BY F_UploadTime DESC LIMIT " + PAGE_SIZE + " OFFSET " + i);
            try
            {
                // The count query puts the filter directly after the closing quote with no space,
                // so the filter text must begin with its own leading whitespace.
                this.rowCount = int.Parse(SQLite.executeScalar(PublicVar._AppPath + "\\database\\Passenger.db3"
                    , "SELECT COUNT(0) FROM " + TableName + " WHERE F_IsUpload='" + isupload + "'" + this.filter));
                // Ceiling division. For 25 rows: 25 / 11 = 2, the remainder is 3, so there are 3
                // pages; the last page (index 2, offset 22) holds 3 rows.
                this.pageCount = this.rowCount / PAGE_SIZE;
                if (this.rowCount % PAGE_SIZE != 0)
                {
                    this.pageCount += 1;
                }
                // Button states are set here only for zero or one page, or for the first page; for
                // other pages the calling handler sets them after the call returns.
                if (this.pageCount == 1 || this.pageCount == 0)
                {
                    this.btnFirst.Enabled = false;
                    this.btnNext.Enabled = false;
                    this.btnBack.Enabled = false;
                    this.btnLast.Enabled = false;
                }
                else if (pageIndex == 0)
                {
                    this.btnFirst.Enabled = false;
                    this.btnNext.Enabled = true;
                    this.btnBack.Enabled = false;
                    this.btnLast.Enabled = true;
                }
                dt = SQLite.executeQuery(PublicVar._AppPath + "\\database\\Passenger.db3", sql);
                if (dt != null)
                {
                    for (int j = 0; j < dt.Rows.Count; j += 1)
                    {
                        // The display text is written back into the loaded table. A code of "1"
                        // becomes 男, and any other value, including empty, becomes 女.
                        dt.Rows[j]["F_Sex"] = (dt.Rows[j]["F_Sex"].ToString() == "1" ? "男" : "女");
                        // Station codes are trimmed before lookup, and the returned names replace
                        // the codes in the same columns.
                        dt.Rows[j]["F_START_STATION"] = Passenger_Public.getStationName(dt.Rows[j]["F_START_STATION"].ToString().Trim());
                        dt.Rows[j]["F_DEST_STATION"] = Passenger_Public.getStationName(dt.Rows[j]["F_DEST_STATION"].ToString().Trim());
                    }
                    this.dataGridPassengerList.DataSource = dt;
                    this.dataGridPassengerList.TableStyles.Clear();
                    this.dataGridPassengerList.TableStyles.Add(this.personTable);
                    // rowCount is the total across all pages, so this checks whether any matching
                    // row exists, not the size of this page.
                    if (this.rowCount > 0)
                    {
                        this.dataGridPassengerList.Select(0);
                    }
                    this.dataGridPassengerList.Focus();
                }
            }
            catch (Exception ex)
            {
                MsgBox.error(ex.Message);
            }
            finally
            {
                // Runs even after an error, so the label and page counter reflect whatever counts
                // were reached before the failure.
                this.lblRowCount.Text = "共 " + this.rowCount + " 条信息";
                this.lblPageNum.Text = (pageIndex + 1) + "/" + this.pageCount;
                if (dt != null)
                {
                    dt.Dispose();
                    dt = null;
                }
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        ///   浼戞伅璇︽儏
        /// </summary>
        private void detailsMenu()
        {
            // Returns silently when nothing is listed; it only warns when rows exist but no row is
            // current.
            if (this.rowCount <= 0)
            {
                return;
            }
            if (this.dataGridPassengerList.CurrentRowIndex < 0)
            {
                MsgBox.alert("请选择要查看的信息");
                return;
            }
            using (FormDetails FrmDetails = new FormDetails())
            {
                // The key is taken from column 0 of the current row and passed to the details
                // dialog together with the current table name.
                FrmDetails.PaId = this.dataGridPassengerList[this.dataGridPassengerList.CurrentRowIndex, 0].ToString().Trim();
                FrmDetails.Tablename = TableName;
                FrmDetails.ShowDialog();
            }
        }

        /// <summary>
        ///   鍒: ?
        /// </summary>  
        private void deleteMenu()
        {
            // isupload comes from the last bindList call, so rows from T_OldPerson are refused
            // here.
            if (isupload == "0")
            {
                if (this.dataGridPassengerList.CurrentRowIndex < 0)
                {
                    MsgBox.alert("请选择要删除的信息");
                    return;
                }
                if (MsgBox.confirm("确定要删除吗？") != DialogResult.OK)
                {
                    return;
                }
                Cursor cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // The key is read from column 0 of the current grid row, the same as in
                    // detailsMenu.
                    string paId = this.dataGridPassengerList[this.dataGridPassengerList.CurrentRowIndex, 0].ToString().Trim();
                    if (Passengerbll.deleteinfo(paId, TableName))
                    {
                        if (this.rowCount > 0)
                        {
                            this.rowCount -= 1;
                        }
                        // Moves back a page if the deleted row emptied it. With 23 rows, pageCount
                        // 3 and index 2, the count drops to 22, 22 % 11 is 0, pageCount becomes 2
                        // and the index becomes 1. bindList then recounts from the database.
                        if (this.rowCount % PAGE_SIZE == 0)
                        {
                            if (this.pageCount > 1)
                            {
                                this.pageCount -= 1;
                            }
                            if (this.pageIndex > 0 && this.pageIndex >= this.pageCount)
                            {
                                this.pageIndex -= 1;
                            }
                        }
                        this.IsChange = true;
                        this.bindList(this.pageIndex);
                        MsgBox.info("信息删除成功");
                    }
                    else
                    {
                        MsgBox.error("信息删除失败");
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.error(ex.Message);
                }
                finally
                {
                    Cursor.Current = cursor;
                }
            }
            else
            {
                // Rows already marked as uploaded are reported rather than deleted.
                MsgBox.info("已上传信息不能删除");
            }
        }

        #endregion

        #endregion
    }
}
