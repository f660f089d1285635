/*
 * Shows a paged, read-only list of vehicle check records in a grid, 11 rows per page, with first,
 * back, next and last buttons, a page label and a total-count title. bindList is the single
 * loader: it fetches one page plus the total row count, rewrites the check-time column, binds the
 * grid and recomputes pageCount. The page buttons change pageIndex, call bindList and then set
 * their own enabled states. The menu closes the form, opens a details dialog for the selected
 * row's hidden ID, or runs a clear-up dialog and reloads from the first page.
 */
namespace BELVIRA.forms
{
    using App;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Utils;

    public class FormCheckCarList : Form
    {
        /// <summary>
        /// Page size for the query and the page math in bindList, which write the literal 11 rather
        /// than this constant.
        /// </summary>
        private const int PAGE_SIZE = 11;
        private IContainer components;
        private DataGridTableStyle tableCheck;
        private DataGridColumnStyle columnId;
        private DataGridColumnStyle columnName;
        private DataGridColumnStyle columnCardId;
        private DataGridColumnStyle columnCheckTime;
        private DataGridColumnStyle columnUserName;
        private MainMenu mainMenu;
        private MenuItem menuItemBack;
        private DataGrid dataGridCheck;
        private DataGridTableStyle tableStyleList;
        private Panel panelBottom;
        private Label labelPageNum;
        private Button buttonNext;
        private Button buttonLast;
        private Button buttonBack;
        private Button buttonFirst;
        private Label labelTitle;
        private MenuItem menuItemOperate;
        private MenuItem menuItemDetails;
        private MenuItem menuItemClearup;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        /// <summary>
        /// Zero-based index of the page shown; it stays within 0 to pageCount - 1 because the
        /// buttons clamp it.
        /// </summary>
        private int pageIndex;
        private int pageCount = 1;
        /// <summary>
        /// Total number of records across all pages, filled by the query through its ref argument.
        /// </summary>
        private int rowCount;

        /// <summary>
        /// The wait cursor set here is reset in the Load handler.
        /// </summary>
        public FormCheckCarList()
        {
            Cursor.Current = Cursors.WaitCursor;
            this.InitializeComponent();
            // The grid applies this style only to a bound DataTable whose name is "table".
            this.tableCheck = new DataGridTableStyle();
            this.tableCheck.MappingName = "table";
            this.columnId = new DataGridTextBoxColumn();
            this.columnId.MappingName = "F_ID";
            this.columnId.HeaderText = "ID";
            // Zero width hides the ID column, but it is still column 0, and menuItemDetails reads
            // the record ID from there.
            this.columnId.Width = 0;
            this.tableCheck.GridColumnStyles.Add(this.columnId);
            this.columnName = new DataGridTextBoxColumn();
            this.columnName.MappingName = "F_HostName";
            this.columnName.HeaderText = "车主";
            this.columnName.NullText = "未说明";
            this.columnName.Width = 0x48;
            this.tableCheck.GridColumnStyles.Add(this.columnName);
            this.columnCardId = new DataGridTextBoxColumn();
            this.columnCardId.MappingName = "F_CarCode";
            this.columnCardId.HeaderText = "车牌号";
            this.columnCardId.NullText = "未说明";
            this.columnCardId.Width = 0x9b;
            this.tableCheck.GridColumnStyles.Add(this.columnCardId);
            this.columnCheckTime = new DataGridTextBoxColumn();
            this.columnCheckTime.MappingName = "F_CheckTime";
            this.columnCheckTime.HeaderText = "核查时间";
            this.columnCheckTime.Width = 150;
            this.tableCheck.GridColumnStyles.Add(this.columnCheckTime);
            this.columnUserName = new DataGridTextBoxColumn();
            this.columnUserName.MappingName = "F_UserName";
            this.columnUserName.HeaderText = "核查人";
            this.columnUserName.Width = 80;
            this.tableCheck.GridColumnStyles.Add(this.columnUserName);
            // Drops the empty tableStyleList added in InitializeComponent so that only tableCheck
            // applies.
            this.dataGridCheck.TableStyles.Clear();
            this.dataGridCheck.TableStyles.Add(this.tableCheck);
        }

        /// <summary>
        /// The query fills both the page rows and rowCount, so pageCount and both labels are
        /// recomputed on every call.
        /// </summary>
        private void bindList()
        {
            Cursor.Current = Cursors.WaitCursor;
            DataTable dt = null;
            try
            {
                dt = WeldaVex.impl.Check.getCheckCarList(this.pageIndex, 11, ref this.rowCount);
                if (dt != null)
                {
                    int num = dt.Rows.Count;
                    // Each check time is rewritten with the helper's value for its trimmed text,
                    // before binding, so the grid shows the converted value.
                    for (int i = 0; i < num; i++)
                    {
                        dt.Rows[i]["F_CheckTime"] = Utils.DateTime.toLong(dt.Rows[i]["F_CheckTime"].ToString().Trim());
                    }
                    // Mono's grid keeps the old row selected in a new, shorter list: unselect it first, if the grid still has it.
                    if (this.dataGridCheck.CurrentRowIndex >= 0 && this.dataGridCheck.CurrentRowIndex < ((DataTable)this.dataGridCheck.DataSource).Rows.Count) this.dataGridCheck.UnSelect(this.dataGridCheck.CurrentRowIndex);
                    // The read-only grid adds no rows; Mono's grid throws when an empty list that allows new rows gets the focus.
                    dt.DefaultView.AllowNew = false;
                    this.dataGridCheck.DataSource = dt;
                    // Row 0 is highlighted only when there are records at all.
                    if (this.rowCount > 0)
                    {
                        this.dataGridCheck.Select(0);
                    }
                    this.dataGridCheck.Focus();
                }
                // Ceiling division, for example 23 rows gives 23 / 11 = 2 with remainder 1, so 3
                // pages; 0 rows gives 0 pages, forced to 1 so the label reads 1/1.
                this.pageCount = this.rowCount / 11;
                if ((this.rowCount % 11) != 0)
                {
                    this.pageCount++;
                }
                if (this.pageCount == 0)
                {
                    this.pageCount = 1;
                }
                // Only two cases are set here, a single page and the first page; the click
                // handlers set the buttons for every other position after this call returns.
                if (this.pageCount == 1)
                {
                    this.buttonFirst.Enabled = false;
                    this.buttonNext.Enabled = false;
                    this.buttonBack.Enabled = false;
                    this.buttonLast.Enabled = false;
                }
                else if (this.pageIndex == 0)
                {
                    this.buttonFirst.Enabled = false;
                    this.buttonNext.Enabled = true;
                    this.buttonBack.Enabled = false;
                    this.buttonLast.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                MyLog.e("FormCheckCarList->bindList()" + exception.Message);
            }
            finally
            {
                this.labelTitle.Text = "截止目前,您已核查 " + this.rowCount + " 辆车";
                this.labelPageNum.Text = (this.pageIndex + 1) + "/" + this.pageCount;
                if (dt != null)
                {
                    dt.Dispose();
                    dt = null;
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Steps back one page without going below 0, and disables First and Back once on page 0.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (this.pageIndex > 0)
            {
                this.pageIndex--;
            }
            this.bindList();
            this.buttonFirst.Enabled = true;
            if (this.pageIndex == 0)
            {
                this.buttonFirst.Enabled = false;
            }
            this.buttonBack.Enabled = true;
            if (this.pageIndex == 0)
            {
                this.buttonBack.Enabled = false;
            }
            this.buttonNext.Enabled = true;
            this.buttonLast.Enabled = true;
        }

        private void buttonFirst_Click(object sender, EventArgs e)
        {
            // Buttons are set after bindList so that they override its choices.
            this.pageIndex = 0;
            this.bindList();
            this.buttonFirst.Enabled = false;
            this.buttonBack.Enabled = false;
            this.buttonNext.Enabled = true;
            this.buttonLast.Enabled = true;
        }

        private void buttonLast_Click(object sender, EventArgs e)
        {
            // Uses the pageCount from the previous load; for example, with 3 pages this loads
            // index 2.
            this.pageIndex = this.pageCount - 1;
            this.bindList();
            this.buttonFirst.Enabled = true;
            this.buttonBack.Enabled = true;
            this.buttonNext.Enabled = false;
            this.buttonLast.Enabled = false;
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Going past the last page is undone, so pressing Next on the last page reloads that
            // same page.
            this.pageIndex++;
            if (this.pageIndex == this.pageCount)
            {
                this.pageIndex--;
            }
            this.bindList();
            this.buttonFirst.Enabled = true;
            this.buttonBack.Enabled = true;
            this.buttonNext.Enabled = true;
            if (this.pageIndex == (this.pageCount - 1))
            {
                this.buttonNext.Enabled = false;
            }
            this.buttonLast.Enabled = true;
            if (this.pageIndex == (this.pageCount - 1))
            {
                this.buttonLast.Enabled = false;
            }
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
        /// Disposes the grid styles made in the constructor, which are not in the components
        /// container and so are not freed by Dispose.
        /// </summary>
        private void FormCheckList_Closed(object sender, EventArgs e)
        {
            if (this.tableCheck != null)
            {
                this.tableCheck.Dispose();
                this.tableCheck = null;
            }
            if (this.columnId != null)
            {
                this.columnId.Dispose();
                this.columnId = null;
            }
            if (this.columnName != null)
            {
                this.columnName.Dispose();
                this.columnName = null;
            }
            if (this.columnCardId != null)
            {
                this.columnCardId.Dispose();
                this.columnCardId = null;
            }
            if (this.columnUserName != null)
            {
                this.columnUserName.Dispose();
                this.columnUserName = null;
            }
            if (this.columnCheckTime != null)
            {
                this.columnCheckTime.Dispose();
                this.columnCheckTime = null;
            }
        }

        private void FormCheckList_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Default;
            // Loads the first page when the form opens; the soft input panel is then turned off.
            this.bindList();
            this.inputPanel.Enabled = false;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.mainMenu = new MainMenu();
            this.menuItemBack = new MenuItem();
            this.menuItemOperate = new MenuItem();
            this.menuItemDetails = new MenuItem();
            this.menuItemClearup = new MenuItem();
            this.dataGridCheck = new DataGrid();
            this.tableStyleList = new DataGridTableStyle();
            this.panelBottom = new Panel();
            this.labelPageNum = new Label();
            this.buttonNext = new Button();
            this.buttonLast = new Button();
            this.buttonBack = new Button();
            this.buttonFirst = new Button();
            this.labelTitle = new Label();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panelBottom.SuspendLayout();
            base.SuspendLayout();
            this.mainMenu.MenuItems.Add(this.menuItemBack);
            this.mainMenu.MenuItems.Add(this.menuItemOperate);
            this.menuItemBack.Text = "返回F1";
            this.menuItemBack.Click += new EventHandler(this.menuItemBack_Click);
            this.menuItemOperate.MenuItems.Add(this.menuItemDetails);
            this.menuItemOperate.MenuItems.Add(this.menuItemClearup);
            this.menuItemOperate.Text = "更多F2";
            this.menuItemDetails.Text = "[&1]详情";
            this.menuItemDetails.Click += new EventHandler(this.menuItemDetails_Click);
            this.menuItemClearup.Text = "[&2]清理";
            this.menuItemClearup.Click += new EventHandler(this.menuItemClearup_Click);
            this.dataGridCheck.BackgroundColor = Color.White;
            this.dataGridCheck.Dock = DockStyle.Fill;
            this.dataGridCheck.HeaderForeColor = Color.Red;
            this.dataGridCheck.Location = new Point(0, 0x12);
            this.dataGridCheck.Name = "dataGridCheck";
            this.dataGridCheck.PreferredRowHeight = 0x1b;
            this.dataGridCheck.ReadOnly = true;
            this.dataGridCheck.SelectionBackColor = Color.Red;
            this.dataGridCheck.SelectionForeColor = Color.Black;
            this.dataGridCheck.Size = new Size(240, 0x107);
            this.dataGridCheck.TabIndex = 8;
            this.dataGridCheck.TableStyles.Add(this.tableStyleList);
            this.dataGridCheck.CurrentCellChanged += new EventHandler(this.dataGridCheck_CurrentCellChanged);
            this.tableStyleList.MappingName = "table";
            this.panelBottom.BackColor = SystemColors.Control;
            this.panelBottom.Controls.Add(this.labelPageNum);
            this.panelBottom.Controls.Add(this.buttonNext);
            this.panelBottom.Controls.Add(this.buttonLast);
            this.panelBottom.Controls.Add(this.buttonBack);
            this.panelBottom.Controls.Add(this.buttonFirst);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(0, 0x119);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(240, 0x19);
            this.labelPageNum.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.labelPageNum.ForeColor = Color.Red;
            this.labelPageNum.Location = new Point(0x54, 5);
            this.labelPageNum.Name = "labelPageNum";
            this.labelPageNum.Size = new Size(0x47, 0x11);
            this.labelPageNum.Text = "1000/1000";
            this.labelPageNum.TextAlign = ContentAlignment.TopCenter;
            this.buttonNext.ForeColor = Color.Red;
            this.buttonNext.Location = new Point(0x9d, 2);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(0x2b, 20);
            this.buttonNext.TabIndex = 3;
            this.buttonNext.Text = "下翻>";
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            this.buttonLast.ForeColor = Color.Red;
            this.buttonLast.Location = new Point(0xca, 2);
            this.buttonLast.Name = "buttonLast";
            this.buttonLast.Size = new Size(0x25, 20);
            this.buttonLast.TabIndex = 2;
            this.buttonLast.Text = "尾 页";
            this.buttonLast.Click += new EventHandler(this.buttonLast_Click);
            this.buttonBack.ForeColor = Color.Red;
            this.buttonBack.Location = new Point(40, 2);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(0x2b, 20);
            this.buttonBack.TabIndex = 1;
            this.buttonBack.Text = "<上翻";
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);
            this.buttonFirst.ForeColor = Color.Red;
            this.buttonFirst.Location = new Point(1, 2);
            this.buttonFirst.Name = "buttonFirst";
            this.buttonFirst.Size = new Size(0x25, 20);
            this.buttonFirst.TabIndex = 0;
            this.buttonFirst.Text = "首 页";
            this.buttonFirst.Click += new EventHandler(this.buttonFirst_Click);
            this.labelTitle.BackColor = SystemColors.Control;
            this.labelTitle.Dock = DockStyle.Top;
            this.labelTitle.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.labelTitle.ForeColor = Color.Red;
            this.labelTitle.Location = new Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(240, 0x12);
            this.labelTitle.Text = "共 100 条记录";
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.AutoScroll = true;
            base.ClientSize = new Size(0xf0, 0x132);
            base.ControlBox = false;
            base.Controls.Add(this.dataGridCheck);
            base.Controls.Add(this.panelBottom);
            base.Controls.Add(this.labelTitle);
            base.Menu = this.mainMenu;
            base.Name = "FormCheckCarList";
            this.Text = "车辆核查记录";
            base.Load += new EventHandler(this.FormCheckList_Load);
            base.Closed += new EventHandler(this.FormCheckList_Closed);
            this.panelBottom.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void menuItemBack_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// After a confirmed clear-up the record count may have changed, so the list is reloaded
        /// from page 0 and bindList sets the buttons.
        /// </summary>
        private void menuItemClearup_Click(object sender, EventArgs e)
        {
            FormCheckClearup clearup = new FormCheckClearup("1");
            if (DialogResult.OK == clearup.ShowDialog())
            {
                this.pageIndex = 0;
                this.bindList();
            }
            clearup.Dispose();
            clearup = null;
        }

        private void menuItemDetails_Click(object sender, EventArgs e)
        {
            // Guards against a grid with no current row or no rows shown before reading a cell.
            if (this.dataGridCheck.CurrentRowIndex < 0 || this.dataGridCheck.VisibleRowCount == 0)
            {
                MessageBox.Show("请选择要查看的记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Column 0 is the hidden F_ID column; its trimmed text is the key handed to the
                // details dialog.
                FormCheckCarDetails details = new FormCheckCarDetails(this.dataGridCheck[this.dataGridCheck.CurrentRowIndex, 0].ToString().Trim());
                details.ShowDialog();
                details.Dispose();
                details = null;
            }
        }

        /// <summary>
        /// Any cell click highlights the whole row and moves the current cell to column 1, so the
        /// zero-width ID column never holds the cursor.
        /// </summary>
        private void dataGridCheck_CurrentCellChanged(object sender, EventArgs e)
        {
            this.dataGridCheck.Select(dataGridCheck.CurrentCell.RowNumber);
            DataGridCell dc = new DataGridCell(this.dataGridCheck.CurrentCell.RowNumber, 1);
            this.dataGridCheck.CurrentCell = dc;
        }
    }
}
