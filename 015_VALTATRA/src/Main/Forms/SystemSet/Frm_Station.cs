/*
 * Lets the user pick one station from the T_Station table of a SQLite database, shown eleven rows
 * at a time in a grid. bindList is the single loader: it counts the matching rows, derives the
 * page count and fetches one page with LIMIT/OFFSET. The paging buttons, the key handler, the Load
 * event and the search box all reach it through the shared pageIndex, pageCount and filter fields.
 * Typing rebuilds the filter, which both the count query and the page query append. Picking a row
 * copies its three columns into the public g fields, sets gIsSelect to "1" and closes the form, so
 * callers read those fields afterwards.
 */
namespace VALTATRA.Main.Forms.SystemSet
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.WindowsCE.Forms;

    public class Frm_Station : System.Windows.Forms.Form
    {
        /// <summary>
        /// The chosen station's code, name and pinyin, filled only when a row is picked; they are
        /// null on a new form closed without a choice.
        /// </summary>
        public string gStationID;
        public string gStationName;
        public string gStationNamePy;
        private const int PAGE_SIZE = 11;

        // Fields
        private string appDir;
        private IContainer components;
        /// <summary>
        /// Becomes "1" only when a row is chosen; the constructor sets it to null, so a form closed
        /// via the return menu item leaves it null.
        /// </summary>
        public string gIsSelect;
        private InputPanel inputPanel;
        private Label lblPageNum;
        private Label lblRowCount;
        private MenuItem menuItem1;
        private MenuItem N_Query;
        private Panel panel1;
        private Panel panel2;
        /// <summary>
        /// pageCount is the ceiling of rowCount / 11, and pageIndex is zero-based; rowCount is the
        /// number of rows matching the current filter.
        /// </summary>
        private int pageCount;
        private int pageIndex;
        private int rowCount;
        private DataGrid dataGridTradeList;
        private DataGridTableStyle StationTable;
        private DataGridColumnStyle StationId;
        private DataGridColumnStyle StationName;
        private DataGridColumnStyle StationNamePy;
        private MainMenu mainMenu1;
        private Button btnLast;
        private Button btnNext;
        private Button btnBack;
        private Button btnFirst;
        private TextBox txt_Station;
        /// <summary>
        /// Holds a SQL fragment starting with " AND" that follows "where 1=1"; an empty or null
        /// value concatenates to nothing, so no filter applies.
        /// </summary>
        private string filter;

        // Methods
        public Frm_Station()
        {
            // iniList builds the column styles here, before the Load event runs bindList, which
            // attaches them to the grid.
            this.InitializeComponent();
            this.iniList();
            this.gStationName = null;
            this.gIsSelect = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads page pageIndex and refreshes the counters, for example with 25 matching rows: 25 /
        /// 11 = 2, remainder 3, so pageCount = 3, and page index 2 uses OFFSET 22 to return rows 23
        /// to 25.
        /// </summary>
        private void bindList(int pageIndex)
        {
            System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            int num = pageIndex * 11;
            System.Data.DataTable dtb = null;
            string cmdText = "SELECT F_StationId,F_StationName,F_StationNamePy FROM T_Station where 1=1 " + this.filter + " ORDER BY F_StationId ASC LIMIT " + 11 + " OFFSET " + num;
            try
            {
                // The count query uses the same filter as the page query, so the page count
                // reflects only the filtered rows.
                this.rowCount = int.Parse(DBHelper.SQLite.executeScalar(VALTATRA.Public.PublicVar._AppPath + @"\database\Station.db3", "SELECT COUNT(0) FROM T_Station where 1=1 " + this.filter));
                this.pageCount = this.rowCount / 11;
                if ((this.rowCount % 11) != 0)
                {
                    this.pageCount++;
                }
                // Only the empty, single-page and first-page cases are set here; every caller sets the
                // button states for the page it moved to after this returns.
                if (this.pageCount <= 1)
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
                dtb = DBHelper.SQLite.executeQuery(VALTATRA.Public.PublicVar._AppPath + @"\database\Station.db3", cmdText);
                if (dtb != null)
                {
                    this.dataGridTradeList.DataSource = dtb;
                    // StationTable is reapplied after each new DataSource so that the grid shows
                    // the three styled columns with their headers and widths.
                    this.dataGridTradeList.TableStyles.Clear();
                    this.dataGridTradeList.TableStyles.Add(this.StationTable);
                    // The first row is selected only when there are rows to select.
                    if (this.rowCount > 0)
                    {
                        this.dataGridTradeList.Select(0);
                    }
                    this.dataGridTradeList.Focus();
                }
            }
            catch (Exception exception)
            {
                VALTATRA.Public.MsgBox.error(exception.Message);
                return;
            }
            finally
            {
                // This finally block also runs after an error is shown, so the labels display
                // whatever counts were last computed.
                this.lblRowCount.Text = "共 " + this.rowCount.ToString() + " 条站点信息";
                this.lblPageNum.Text = (pageIndex + 1).ToString() + "/" + this.pageCount.ToString();
                if (dtb != null)
                {
                    dtb.Dispose();
                    dtb = null;
                }
                System.Windows.Forms.Cursor.Current = current;
            }
        }

        /// <summary>
        /// Steps back one page, never below 0, reloads, then disables First and Back on page 0
        /// while Next and Last stay enabled.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (this.pageIndex > 0)
            {
                this.pageIndex--;
            }
            this.bindList(this.pageIndex);
            this.btnFirst.Enabled = true;
            if (this.pageIndex == 0)
            {
                this.btnFirst.Enabled = false;
            }
            this.btnBack.Enabled = true;
            if (this.pageIndex == 0)
            {
                this.btnBack.Enabled = false;
            }
            this.btnNext.Enabled = true;
            this.btnLast.Enabled = true;
        }

        private void btnFirst_Click(object sender, EventArgs e)
        {
            this.pageIndex = 0;
            this.bindList(this.pageIndex);
            this.btnFirst.Enabled = false;
            this.btnBack.Enabled = false;
            this.btnNext.Enabled = true;
            this.btnLast.Enabled = true;
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            // Jumps to the final page, index pageCount - 1; for example, with 3 pages the index
            // becomes 2.
            this.pageIndex = this.pageCount - 1;
            this.bindList(this.pageIndex);
            this.btnFirst.Enabled = true;
            this.btnBack.Enabled = true;
            this.btnNext.Enabled = false;
            this.btnLast.Enabled = false;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Steps forward, but at the last page the increment is undone: with pageCount 3 and
            // index 2, it goes to 3, then back to 2, and the same page reloads.
            this.pageIndex++;
            if (this.pageIndex == this.pageCount)
            {
                this.pageIndex--;
            }
            this.bindList(this.pageIndex);
            this.btnFirst.Enabled = true;
            this.btnBack.Enabled = true;
            this.btnNext.Enabled = true;
            if (this.pageIndex == (this.pageCount - 1))
            {
                this.btnNext.Enabled = false;
            }
            this.btnLast.Enabled = true;
            if (this.pageIndex == (this.pageCount - 1))
            {
                this.btnLast.Enabled = false;
            }
        }

        /// <summary>
        /// Tapping a row chooses it. Columns 0, 1 and 2 follow the SELECT order: code, name,
        /// pinyin.
        /// </summary>
        private void dataGridTradeList_Click(object sender, EventArgs e)
        {
            // Requires at least one page and a current row, so a tap on an empty grid does
            // nothing.
            if ((this.pageCount != 0) && (this.dataGridTradeList.CurrentRowIndex != -1))
            {
                this.gIsSelect = "1";
                this.gStationID = this.dataGridTradeList[this.dataGridTradeList.CurrentRowIndex, 0].ToString().Trim();
                this.gStationName = this.dataGridTradeList[this.dataGridTradeList.CurrentRowIndex, 1].ToString().Trim();
                this.gStationNamePy = this.dataGridTradeList[this.dataGridTradeList.CurrentRowIndex, 2].ToString().Trim();
                base.Close();
            }
        }

        /// <summary>
        /// Highlights the whole row of the new current cell and moves the current cell to column 1,
        /// the name column.
        /// </summary>
        private void dataGridTradeList_CurrentCellChanged(object sender, EventArgs e)
        {
            this.dataGridTradeList.Select(this.dataGridTradeList.CurrentCell.RowNumber);
            System.Windows.Forms.DataGridCell cell = new System.Windows.Forms.DataGridCell(this.dataGridTradeList.CurrentCell.RowNumber, 1);
            this.dataGridTradeList.CurrentCell = cell;
        }

        /// <summary>
        /// Hides the input panel and releases the grid styles created in iniList, nulling each so
        /// that none is disposed twice.
        /// </summary>
        private void Frm_Station_Closing(object sender, CancelEventArgs e)
        {
            this.inputPanel.Enabled = false;
            if (this.StationTable != null)
            {
                this.StationTable.Dispose();
                this.StationTable = null;
            }
            if (this.StationId != null)
            {
                this.StationId.Dispose();
                this.StationId = null;
            }
            if (this.StationName != null)
            {
                this.StationName.Dispose();
                this.StationName = null;
            }
            if (this.StationNamePy != null)
            {
                this.StationNamePy.Dispose();
                this.StationNamePy = null;
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form gets these keys before the focused
        /// control. One key value repeats btnBack's logic and the other repeats btnNext's, so both
        /// copies must be changed together.
        /// </summary>
        private void Frm_Station_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == 0x25)
            {
                if (this.pageIndex > 0)
                {
                    this.pageIndex--;
                }
                this.bindList(this.pageIndex);
                this.btnFirst.Enabled = true;
                if (this.pageIndex == 0)
                {
                    this.btnFirst.Enabled = false;
                }
                this.btnBack.Enabled = true;
                if (this.pageIndex == 0)
                {
                    this.btnBack.Enabled = false;
                }
                this.btnNext.Enabled = this.pageIndex < this.pageCount - 1;
                this.btnLast.Enabled = this.pageIndex < this.pageCount - 1;
            }
            else if (e.KeyValue == 0x27)
            {
                this.pageIndex++;
                if (this.pageIndex >= this.pageCount)
                {
                    this.pageIndex--;
                }
                this.bindList(this.pageIndex);
                this.btnFirst.Enabled = this.pageIndex > 0;
                this.btnBack.Enabled = this.pageIndex > 0;
                this.btnNext.Enabled = true;
                if (this.pageIndex >= (this.pageCount - 1))
                {
                    this.btnNext.Enabled = false;
                }
                this.btnLast.Enabled = true;
                if (this.pageIndex >= (this.pageCount - 1))
                {
                    this.btnLast.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The first load runs with the empty filter and pageIndex 0, then focus goes to the search
        /// box.
        /// </summary>
        private void Frm_Station_Load(object sender, EventArgs e)
        {
            this.bindList(this.pageIndex);
            txt_Station.Focus();
        }

        /// <summary>
        /// Builds the controls and wires every event handler. The search panel docks at the top,
        /// then the count label, with the paging panel at the bottom and the grid filling the rest.
        /// KeyPreview is turned on so that Frm_Station_KeyDown sees key presses.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new MainMenu();
            this.menuItem1 = new MenuItem();
            this.N_Query = new MenuItem();
            this.dataGridTradeList = new DataGrid();
            this.lblRowCount = new Label();
            this.panel1 = new Panel();
            this.btnLast = new Button();
            this.btnNext = new Button();
            this.btnBack = new Button();
            this.btnFirst = new Button();
            this.lblPageNum = new Label();
            this.panel2 = new Panel();
            this.txt_Station = new TextBox();
            this.inputPanel = new InputPanel(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.N_Query);
            this.menuItem1.Text = "F1 返回";
            this.menuItem1.Click += new EventHandler(this.menuItem1_Click);
            this.N_Query.Text = "F2 选择";
            this.N_Query.Click += new EventHandler(this.N_Query_Click);
            this.dataGridTradeList.BackgroundColor = Color.White;
            this.dataGridTradeList.Dock = DockStyle.Fill;
            this.dataGridTradeList.HeaderForeColor = Color.Red;
            this.dataGridTradeList.Location = new Point(0, 0x2b);
            this.dataGridTradeList.Name = "dataGridTradeList";
            this.dataGridTradeList.PreferredRowHeight = 0x1a;
            this.dataGridTradeList.SelectionBackColor = Color.Red;
            this.dataGridTradeList.SelectionForeColor = Color.Black;
            this.dataGridTradeList.Size = new Size(240, 0x10b);
            this.dataGridTradeList.TabIndex = 3;
            this.dataGridTradeList.CurrentCellChanged += new EventHandler(this.dataGridTradeList_CurrentCellChanged);
            this.dataGridTradeList.Click += new EventHandler(this.dataGridTradeList_Click);
            this.lblRowCount.BackColor = SystemColors.Control;
            this.lblRowCount.Dock = DockStyle.Top;
            this.lblRowCount.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.lblRowCount.ForeColor = Color.Red;
            this.lblRowCount.Location = new Point(0, 0x18);
            this.lblRowCount.Name = "lblRowCount";
            this.lblRowCount.Size = new Size(240, 0x13);
            this.lblRowCount.Text = "共 10 条站点信息";
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.Controls.Add(this.btnLast);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.btnBack);
            this.panel1.Controls.Add(this.btnFirst);
            this.panel1.Controls.Add(this.lblPageNum);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 290);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(240, 20);
            this.btnLast.ForeColor = Color.Red;
            this.btnLast.Location = new Point(0xca, 0);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new Size(0x25, 20);
            this.btnLast.TabIndex = 0x10;
            this.btnLast.Text = "尾 页";
            this.btnLast.Click += new EventHandler(this.btnLast_Click);
            this.btnNext.ForeColor = Color.Red;
            this.btnNext.Location = new Point(0x9d, 0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(0x2b, 20);
            this.btnNext.TabIndex = 15;
            this.btnNext.Text = "下翻>";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnBack.ForeColor = Color.Red;
            this.btnBack.Location = new Point(40, 0);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(0x2b, 20);
            this.btnBack.TabIndex = 14;
            this.btnBack.Text = "<上翻";
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            this.btnFirst.ForeColor = Color.Red;
            this.btnFirst.Location = new Point(1, 0);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new Size(0x25, 20);
            this.btnFirst.TabIndex = 13;
            this.btnFirst.Text = "首 页";
            this.btnFirst.Click += new EventHandler(this.btnFirst_Click);
            this.lblPageNum.BackColor = SystemColors.Control;
            this.lblPageNum.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.lblPageNum.ForeColor = Color.Red;
            this.lblPageNum.Location = new Point(0x53, 0);
            this.lblPageNum.Name = "lblPageNum";
            this.lblPageNum.Size = new Size(0x4b, 20);
            this.lblPageNum.Text = "1000/1000";
            this.lblPageNum.TextAlign = ContentAlignment.TopCenter;
            this.panel2.Controls.Add(this.txt_Station);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(240, 0x18);
            this.txt_Station.Location = new Point(4, 2);
            this.txt_Station.Name = "txt_Station";
            this.txt_Station.Size = new Size(0xe9, 0x15);
            this.txt_Station.TabIndex = 7;
            this.txt_Station.TextChanged += new EventHandler(this.txt_Station_TextChanged);
            this.txt_Station.GotFocus += new EventHandler(this.txt_Station_GotFocus);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            base.ClientSize = new Size(240, 0x136);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.dataGridTradeList);
            base.Controls.Add(this.lblRowCount);
            base.Controls.Add(this.panel2);
            base.KeyPreview = true;
            base.Menu = this.mainMenu1;
            base.Name = "Frm_Station";
            this.Text = "途经站点选择";
            base.Load += new EventHandler(this.Frm_Station_Load);
            base.Closing += new CancelEventHandler(this.Frm_Station_Closing);
            base.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_Station_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Resets paging state and builds the table style. Each column's MappingName must equal a
        /// column name in bindList's SELECT, or that column will not show. An exception is reported
        /// in a message box, and the styles built so far remain.
        /// </summary>
        private void iniList()
        {
            this.pageIndex = 0;
            this.pageCount = 0;
            this.rowCount = 0;
            this.StationTable = null;
            this.StationId = null;
            this.StationName = null;
            this.StationNamePy = null;
            this.filter = "";
            try
            {
                this.appDir = VALTATRA.Utils.Files.getAppDir();
                this.StationTable = new DataGridTableStyle();
                this.StationTable.MappingName = "table";

                this.StationId = new DataGridTextBoxColumn();
                this.StationId.MappingName = "F_StationId";
                this.StationId.HeaderText = "站点编号";
                this.StationId.Width = 90;
                this.StationTable.GridColumnStyles.Add(this.StationId);

                this.StationName = new DataGridTextBoxColumn();
                this.StationName.MappingName = "F_StationName";
                this.StationName.HeaderText = "站点名称";
                this.StationName.Width = 170;
                this.StationTable.GridColumnStyles.Add(this.StationName);

                this.StationNamePy = new DataGridTextBoxColumn();
                this.StationNamePy.MappingName = "F_StationNamePy";
                this.StationNamePy.HeaderText = "站点名称拼音";
                this.StationNamePy.Width = -1;
                this.StationTable.GridColumnStyles.Add(this.StationNamePy);
            }
            catch (Exception exception)
            {
                VALTATRA.Public.MsgBox.error(exception.Message);
            }
        }

        /// <summary>
        /// Closes without touching the g fields, so gIsSelect stays null.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// The menu equivalent of tapping a row: it uses the same guard and copies the same columns
        /// before closing.
        /// </summary>
        private void N_Query_Click(object sender, EventArgs e)
        {
            if ((this.pageCount != 0) && (this.dataGridTradeList.CurrentRowIndex != -1))
            {
                this.gIsSelect = "1";
                this.gStationID = this.dataGridTradeList[this.dataGridTradeList.CurrentRowIndex, 0].ToString().Trim();
                this.gStationName = this.dataGridTradeList[this.dataGridTradeList.CurrentRowIndex, 1].ToString().Trim();
                this.gStationNamePy = this.dataGridTradeList[this.dataGridTradeList.CurrentRowIndex, 2].ToString().Trim();
                base.Close();
            }
        }

        /// <summary>
        /// Builds the filter from the search text. Single quotes are doubled to stay inside the SQL
        /// literal. Name and code match anywhere, while pinyin matches as an uppercase prefix, so
        /// "bj" becomes F_STATIONNAMEPY LIKE 'BJ%'.
        /// </summary>
        private void Query()
        {
            if (txt_Station.Text.Trim() != "")
            {
                string text = txt_Station.Text.Trim().Replace("'", "''");
                this.filter = " AND (F_STATIONNAME LIKE '%" + text + "%' OR F_STATIONNAMEPY LIKE '" + text.ToUpper() + "%' OR F_StationId like '%" + text + "%')";
            }
            else
            {
                this.filter = null;
            }
            this.pageIndex = 0;
            this.bindList(this.pageIndex);
        }

        private void txt_Station_GotFocus(object sender, EventArgs e)
        {
            VALTATRA.Utils.InputMethod.getInputIdPY(this.inputPanel,true);
        }

        /// <summary>
        /// Nonblank text re-filters through Query. bindList moves focus to the grid, so focus is
        /// returned here and the caret is moved to the end so typing continues. Blank text clears
        /// the filter and reloads page 0.
        /// </summary>
        private void txt_Station_TextChanged(object sender, EventArgs e)
        {
            if (this.txt_Station.Text.Trim() != "")
            {
                this.Query();
                this.txt_Station.Focus();
                txt_Station.SelectionStart = txt_Station.Text.Length;
            }
            else
            {
                this.filter = null;
                this.pageIndex = 0;
                this.bindList(0);
                this.txt_Station.Focus();
            }
        }
    }
}
