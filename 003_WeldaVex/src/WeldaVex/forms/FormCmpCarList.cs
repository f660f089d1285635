/*
 * Shows vehicle comparison hits in a read-only grid, either one source paged ten rows at a time
 * or, for CMP_ALL, three sources merged onto a single page. A constructor stores the comparison
 * type and search values, then initList builds the column styles. Load sets the window and menu
 * text for the type and calls bindList. bindList queries the impl lookups for pageIndex, copies
 * their rows into a new "table" DataTable, works out rowCount and pageCount, and updates both
 * labels. The paging buttons move pageIndex and rebind. F2 either closes the form or edits the
 * criteria in FormCompareCar and rebinds. Clicking a row opens FormDetails for that row's id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WeldaVex.forms
{
    /// <summary>
    /// 车牌全库比对 结果列表
    /// </summary>
    public partial class FormCmpCarList : Form
    {
        /// <summary>
        /// 每页行数
        /// </summary>
        private const int PAGE_SIZE = 10;
        /// <summary>
        /// 车牌首字母
        /// </summary>
        private string region = "";
        /// <summary>
        /// 车牌号第一位
        /// </summary>
        private string letter = "";
        /// <summary>
        /// 车牌号全称
        /// </summary>
        private string carNumber = "";
        /// <summary>
        /// 车牌号后五位
        /// </summary>
        private string carNumberLast = "";
        /// <summary>
        /// 车主名称
        /// </summary>
        private string owner = "";
        /// <summary>
        /// 页数
        /// </summary>
        private int pageCount = 1;
        /// <summary>
        /// 比对类型
        /// </summary>
        private CMPType cmpType;
        /// <summary>
        /// 当前页码
        /// </summary>
        private int pageIndex;
        /// <summary>
        /// 记录数
        /// </summary>
        private int rowCount;

        /// <summary>
        /// Column style fields built by initList and disposed in FormCmpCarList_Closed; bindList
        /// widens columnName and columnCardId and narrows columnCarNumber for CMP_INVESTIGATE.
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle tableCmp;
        private System.Windows.Forms.DataGridColumnStyle columnId;
        private System.Windows.Forms.DataGridColumnStyle columnCarNumber;
        private System.Windows.Forms.DataGridColumnStyle columnOwner;
        private System.Windows.Forms.DataGridColumnStyle columnName;
        private System.Windows.Forms.DataGridColumnStyle columnCardId;
        private System.Windows.Forms.DataGridColumnStyle columnType;
        private System.Windows.Forms.DataGridColumnStyle columnSign;

        /// <summary>
        /// 标题文本
        /// </summary>
        private string title = "车辆全库比对";

        /// <summary>
        /// 比对类型
        /// </summary>
        public enum CMPType
        {
            /// <summary>
            /// 被盗抢车辆
            /// </summary>
            CMP_BDQCAR = 0,
            /// <summary>
            /// 布控车辆
            /// </summary>
            CMP_SUSPECTCAR = 1,
            /// <summary>
            /// 查缉堵截信息
            /// </summary>
            CMP_INVESTIGATE = 2,
            /// <summary>
            /// 关注嫌疑人
            /// </summary>
            CMP_FOCUS = 3,
            /// <summary>
            /// 总比对（被盗抢、布控、查缉、关注）
            /// </summary>
            CMP_ALL = 4,
        }

        /// <summary>
        /// 比对类型构造
        /// </summary>
        /// <param name="cmpType"></param>
        public FormCmpCarList(CMPType cmpType)
        {
            // The wait cursor stays on through InitializeComponent and initList until Load resets
            // it to Default just before bindList.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.InitializeComponent();
            // Load's switch and every bindList call branch on this value, so it is set here,
            // before the form is shown.
            this.cmpType = cmpType;
            // initList must run after InitializeComponent because it replaces the grid's
            // TableStyles, including the designer's tableStyleList.
            this.initList();
        }
        /// <summary>
        /// 驾车路径使用
        /// </summary>
        /// <param name="carNumber"></param>
        /// <param name="owner"></param>
        /// <param name="isCheck"></param>
        /// <param name="title"></param>
        public FormCmpCarList(string carNumber, string owner, bool isCheck,string title)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.InitializeComponent();
            this.carNumber = carNumber;
            // The title is used only as the window text in Load's CMP_ALL branch.
            this.title = title;
            // With isCheck set and a plate that is not blank, the owner is dropped so the lookups
            // search by plate alone: ("A1", "X", true) leaves owner "", while ("  ", "X", true)
            // keeps "X". Trim is called only when isCheck is true, and then carNumber must not be
            // null.
            if (isCheck && carNumber.Trim() != "")
            {
                this.owner = "";
            }
            else
            {
                this.owner = owner;
            }
            // These constructors always use CMP_ALL, so bindList merges three lookups onto one
            // page and the F2 item closes the form.
            this.cmpType = CMPType.CMP_ALL;
            this.initList();
        }
        /// <summary>
        /// 驾车路径使用
        /// </summary>
        /// <param name="carNumber"></param>
        /// <param name="owner"></param>
        /// <param name="isCheck"></param>
        public FormCmpCarList(string carNumber, string owner, bool isCheck)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.InitializeComponent();
            this.carNumber = carNumber;
            // Same owner rule as the four-argument constructor, but title keeps its default text.
            if (isCheck && carNumber.Trim() != "")
            {
                this.owner = "";
            }
            else
            {
                this.owner = owner;
            }
            this.cmpType = CMPType.CMP_ALL;
            this.initList();
        }

        private void FormCmpCarList_Load(object sender, EventArgs e)
        {
            // Each case sets the window text, and in the cases shown menuItemOther loses its
            // submenu so it works as a plain command handled by menuItemOther_Click.
            switch (cmpType)
            {
                case CMPType.CMP_ALL:
                    this.Text = title;
                    // For CMP_ALL the F1 item is blanked and disabled, and F2 becomes the only way
                    // back.
                    this.menuItemBack.Text = "";
                    this.menuItemBack.Enabled = false;
                    this.menuItemOther.Text = "返回F2";
                    this.menuItemOther.MenuItems.Clear();
                    // The Click handler is attached here, not in the designer, so it exists only
                    // for the types handled by the switch; Load runs once per form, so it is
                    // attached once.
                    this.menuItemOther.Click += new System.EventHandler(this.menuItemOther_Click);
                    break;
                case CMPType.CMP_BDQCAR:
                    this.Text = "被盗抢车辆";
                    this.menuItemOther.Text = "查询F2";
                    this.menuItemOther.MenuItems.Clear();
                    this.menuItemOther.Click += new System.EventHandler(this.menuItemOther_Click);
                    break;
                case CMPType.CMP_SUSPECTCAR:
                    this.Text = "布控车辆";
                    this.menuItemOther.Text = "查询F2";
                    this.menuItemOther.MenuItems.Clear();
                    this.menuItemOther.Click += new System.EventHandler(this.menuItemOther_Click);
                    break;
                case CMPType.CMP_INVESTIGATE:
                    this.Text = "查缉堵截信息";
                    this.menuItemOther.Text = "查询F2";
                    this.menuItemOther.MenuItems.Clear();
                    this.menuItemOther.Click += new System.EventHandler(this.menuItemOther_Click);
                    break;
            }
            // The cursor is reset before binding; bindList sets the wait cursor again itself and
            // restores it in its finally block.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            this.bindList();
            inputPanel.Enabled = false;
        }

        private void FormCmpCarList_Closed(object sender, EventArgs e)
        {
            // Disposes the style objects that initList created, then clears each field; each null
            // check lets the handler run even if initList never built that object.
            if (tableCmp != null)
            {
                tableCmp.Dispose();
                tableCmp = null;
            }
            if (columnId != null)
            {
                columnId.Dispose();
                columnId = null;
            }
            if (columnOwner != null)
            {
                columnOwner.Dispose();
                columnOwner = null;
            }
            if (columnCarNumber != null)
            {
                columnCarNumber.Dispose();
                columnCarNumber = null;
            }
            if (columnName != null)
            {
                columnName.Dispose();
                columnName = null;
            }
            if (columnCardId != null)
            {
                columnCardId.Dispose();
                columnCardId = null;
            }
            if (columnType != null)
            {
                columnType.Dispose();
                columnType = null;
            }
            if (columnSign != null)
            {
                columnSign.Dispose();
                columnSign = null;
            }
        }
        #region 按扭事件
        private void buttonFirst_Click(object sender, EventArgs e)
        {
            // bindList sets button states from pageCount and pageIndex, but these assignments come
            // after it, so they are the ones that stay.
            this.pageIndex = 0;
            this.bindList();
            this.buttonFirst.Enabled = false;
            this.buttonBack.Enabled = false;
            this.buttonNext.Enabled = true;
            this.buttonLast.Enabled = true;
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // The decrement stops at zero, so a click on page zero rebinds the same page; First
            // and Back are then turned off only on page zero.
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

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Steps forward but stays below pageCount, using the pageCount from the last bind:
            // with pageCount 3 and pageIndex 2, the index goes to 3 and then back to 2.
            this.pageIndex++;
            if (this.pageIndex == this.pageCount)
            {
                this.pageIndex--;
            }
            this.bindList();
            this.buttonFirst.Enabled = true;
            this.buttonBack.Enabled = true;
            this.buttonNext.Enabled = true;
            // Next and Last are both turned off once the last index, pageCount - 1, is reached.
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

        private void buttonLast_Click(object sender, EventArgs e)
        {
            // Uses the pageCount from the previous bind: 23 rows give pageCount 3, so the index
            // becomes 2.
            this.pageIndex = this.pageCount - 1;
            this.bindList();
            this.buttonFirst.Enabled = true;
            this.buttonBack.Enabled = true;
            this.buttonNext.Enabled = false;
            this.buttonLast.Enabled = false;
        }

        private void menuItemBack_Click(object sender, EventArgs e)
        {
            // F1 simply closes this list.
            this.Close();
        }

        private void menuItemOther_Click(object sender, EventArgs e)
        {
            // For CMP_ALL this item is labelled "返回F2" by Load, so it closes the form instead of
            // opening a search.
            if (this.cmpType == CMPType.CMP_ALL)
            {
                this.Close();
                return;
            }
            // Maps this form's type to the matching FormCompareCar type, with every other type
            // mapped to its CMP_ALL.
            FormCompareCar formCompareCar = null;
            if (cmpType == CMPType.CMP_BDQCAR)
            {
                formCompareCar = new FormCompareCar(FormCompareCar.CMPType.CMP_BDQCAR);
            }
            else if (cmpType == CMPType.CMP_INVESTIGATE)
            {
                formCompareCar = new FormCompareCar(FormCompareCar.CMPType.CMP_INVESTIGATE);
            }
            else if (cmpType == CMPType.CMP_SUSPECTCAR)
            {
                formCompareCar = new FormCompareCar(FormCompareCar.CMPType.CMP_SUSPECTCAR);
            }
            else
            {
                formCompareCar = new FormCompareCar(FormCompareCar.CMPType.CMP_ALL);
            }
            // Prefills the dialog with the current criteria; the plate goes over in three parts,
            // with carNumberLast passed as CarNumber.
            formCompareCar.owner = this.owner;
            formCompareCar.CarNumber = this.carNumberLast;
            formCompareCar.region = this.region;
            formCompareCar.letter = this.letter;
            // Criteria are copied back only on OK, and the full plate is rebuilt by concatenation:
            // region "R", letter "L" and last part "123" give "RL123".
            if (formCompareCar.ShowDialog() == DialogResult.OK)
            {
                this.owner = formCompareCar.owner;
                this.region = formCompareCar.region;
                this.letter = formCompareCar.letter;
                this.carNumberLast = formCompareCar.CarNumber;
                this.carNumber = this.region + this.letter + this.carNumberLast;
                // Rebinding starts from the first page, since the new criteria can return fewer
                // pages than the current index.
                this.pageIndex = 0;
                this.bindList();
            }
            // The dialog is disposed whatever its result.
            formCompareCar.Dispose();
            formCompareCar = null;
        }
        #endregion
        #region 表格事件
        /// <summary>
        /// 初始化列表
        /// </summary>
        private void initList()
        {
            // The MappingName "table" matches the name of the DataTable that bindList builds, so
            // the grid applies these styles to it.
            this.tableCmp = new System.Windows.Forms.DataGridTableStyle();
            this.tableCmp.MappingName = "table";
            // Style columns are added as ID, owner, plate, name, card id, type, sign, while the
            // data table has ID, plate, owner, name, card id, type, sign; in both orders index 0
            // is the ID and index 6 is the sign, which the click handler reads.
            this.columnId = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnId.MappingName = "F_CONTROLID";
            this.columnId.HeaderText = "ID";
            // A width of 0 hides the column but keeps its value in the grid, so the click handler
            // can still read the ID.
            this.columnId.Width = 0;
            this.tableCmp.GridColumnStyles.Add(this.columnId);
            this.columnOwner = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnOwner.MappingName = "F_HOSTNAME";
            this.columnOwner.HeaderText = "车主";
            // NullText is what the grid shows for a DBNull value in this column.
            this.columnOwner.NullText = "未说明";
            this.columnOwner.Width = 87;
            this.tableCmp.GridColumnStyles.Add(this.columnOwner);
            this.columnCarNumber = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnCarNumber.MappingName = "F_CARCODE";
            this.columnCarNumber.HeaderText = "车牌号";
            this.columnCarNumber.NullText = "未说明";
            this.columnCarNumber.Width = 135;
            this.tableCmp.GridColumnStyles.Add(this.columnCarNumber);
            this.columnName = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnName.MappingName = "F_NAME";
            this.columnName.HeaderText = "人员姓名";
            this.columnName.NullText = "未说明";
            // Name and card id start hidden; bindList gives them widths only for CMP_INVESTIGATE.
            this.columnName.Width = 0;
            this.tableCmp.GridColumnStyles.Add(this.columnName);
            this.columnCardId = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnCardId.MappingName = "F_CARDID";
            this.columnCardId.HeaderText = "身份证号";
            this.columnCardId.NullText = "未说明";
            this.columnCardId.Width = 0;
            this.tableCmp.GridColumnStyles.Add(this.columnCardId);
            this.columnType = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnType.MappingName = "F_TYPE";
            this.columnType.HeaderText = "车辆类型";
            this.columnType.Width = 65;
            this.tableCmp.GridColumnStyles.Add(this.columnType);
            this.columnSign = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnSign.MappingName = "F_SIGN";
            this.columnSign.HeaderText = "黑名单标识";
            this.columnSign.Width = 0;
            this.tableCmp.GridColumnStyles.Add(this.columnSign);
            // Clearing removes the designer's tableStyleList, which also maps "table", so only
            // tableCmp applies.
            this.dataGridCmp.TableStyles.Clear();
            this.dataGridCmp.TableStyles.Add(this.tableCmp);
        }

        /// <summary>
        /// 列表绑定
        /// </summary>
        private void bindList()
        {
            // The wait cursor stays on until the finally block, which runs on both success and
            // failure.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Data.DataTable dataTable = null;
            System.Data.DataTable dataTable2 = null;
            System.Data.DataTable dataTable3 = null;
            // The result table is rebuilt on every bind, with seven columns in a fixed order;
            // source rows are copied into it by position, so each lookup's columns must come in
            // this same order.
            System.Data.DataTable dataTable4 = new System.Data.DataTable("table");
            dataTable4.Columns.Add("F_CONTROLID");
            dataTable4.Columns.Add("F_CARCODE");
            dataTable4.Columns.Add("F_HOSTNAME");
            dataTable4.Columns.Add("F_NAME");
            dataTable4.Columns.Add("F_CARDID");
            dataTable4.Columns.Add("F_TYPE");
            dataTable4.Columns.Add("F_SIGN");
            // One buffer is reused for every row, because Rows.Add copies the values into the new
            // row. CopyTo throws if a source row has more than seven fields, and the catch then
            // logs it.
            object[] array = new object[dataTable4.Columns.Count];
            try
            {
                if (this.cmpType == CMPType.CMP_BDQCAR)
                {
                    // 10 is the page size, the same value as PAGE_SIZE; the lookup writes the
                    // total match count into rowCount through ref.
                    dataTable = WeldaVex.impl.BDQCar.compare(this.carNumber, this.owner, this.pageIndex, 10, ref this.rowCount);
                    if (dataTable != null)
                    {
                        foreach (System.Data.DataRow dataRow in dataTable.Rows)
                        {
                            dataRow.ItemArray.CopyTo(array, 0);
                            dataTable4.Rows.Add(array);
                        }
                    }
                }
                if (this.cmpType == CMPType.CMP_SUSPECTCAR)
                {
                    dataTable3 = WeldaVex.impl.SuspectCar.compare(this.carNumber, this.owner, this.pageIndex, 10, ref this.rowCount);
                    if (dataTable3 != null)
                    {
                        foreach (System.Data.DataRow dataRow2 in dataTable3.Rows)
                        {
                            dataRow2.ItemArray.CopyTo(array, 0);
                            dataTable4.Rows.Add(array);
                        }
                    }
                }
                if (this.cmpType == CMPType.CMP_INVESTIGATE)
                {
                    dataTable2 = WeldaVex.impl.Investigate.compareCar(this.carNumber, this.owner, this.pageIndex, 10, ref this.rowCount);
                    if (dataTable2 != null)
                    {
                        foreach (System.Data.DataRow dataRow3 in dataTable2.Rows)
                        {
                            dataRow3.ItemArray.CopyTo(array, 0);
                            dataTable4.Rows.Add(array);
                        }
                    }
                    // Investigate hits carry a person, so name and card id become visible and the
                    // plate column is narrowed to make room.
                    this.columnName.Width = 80;
                    this.columnCardId.Width = 150;
                    this.columnCarNumber.Width = 85;
                }
                if (this.cmpType == CMPType.CMP_ALL)
                {
                    // All three lookups get the same pageIndex and append to one table; each call
                    // overwrites rowCount, and the value is replaced below anyway.
                    dataTable = WeldaVex.impl.BDQCar.compare(this.carNumber, this.owner, this.pageIndex, 10, ref this.rowCount);
                    if (dataTable != null)
                    {
                        foreach (System.Data.DataRow dataRow4 in dataTable.Rows)
                        {
                            dataRow4.ItemArray.CopyTo(array, 0);
                            dataTable4.Rows.Add(array);
                        }
                    }
                    dataTable3 = WeldaVex.impl.SuspectCar.compare(this.carNumber, this.owner, this.pageIndex, 10, ref this.rowCount);
                    if (dataTable3 != null)
                    {
                        foreach (System.Data.DataRow dataRow5 in dataTable3.Rows)
                        {
                            dataRow5.ItemArray.CopyTo(array, 0);
                            dataTable4.Rows.Add(array);
                        }
                    }
                    dataTable2 = WeldaVex.impl.Investigate.compareCar(this.carNumber, this.owner, this.pageIndex, 10, ref this.rowCount);
                    if (dataTable2 != null)
                    {
                        foreach (System.Data.DataRow dataRow6 in dataTable2.Rows)
                        {
                            dataRow6.ItemArray.CopyTo(array, 0);
                            dataTable4.Rows.Add(array);
                        }
                    }
                }
                if (this.cmpType == CMPType.CMP_ALL)
                {
                    // For CMP_ALL the count is the number of merged rows, always shown as one
                    // page.
                    this.rowCount = dataTable4.Rows.Count;
                    this.pageCount = 1;
                }
                else
                {
                    // Rounds up: rowCount 23 gives 2 with remainder 3, so pageCount is 3; rowCount
                    // 0 gives 0, which is raised to 1 so the label reads "1/1".
                    this.pageCount = this.rowCount / 10;
                    if (this.rowCount % 10 != 0)
                    {
                        this.pageCount++;
                    }
                    if (this.pageCount == 0)
                    {
                        this.pageCount = 1;
                    }
                }
                // A single page turns off all paging; on page zero of several pages only forward
                // moves stay on. Other pages keep the states set by the button handlers.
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
                // Mono's grid keeps the old row selected in a new, shorter list: unselect it first, if the grid still has it.
                if (this.dataGridCmp.CurrentRowIndex >= 0 && this.dataGridCmp.CurrentRowIndex < ((System.Data.DataTable)this.dataGridCmp.DataSource).Rows.Count) this.dataGridCmp.UnSelect(this.dataGridCmp.CurrentRowIndex);
                // The read-only grid adds no rows; Mono's grid throws when an empty list that allows new rows gets the focus.
                dataTable4.DefaultView.AllowNew = false;
                // Assigning a new table replaces the previous binding, and the grid finds tableCmp
                // through the shared "table" name.
                this.dataGridCmp.DataSource = dataTable4;
                // The first row is selected only when there are matches, and focus then goes to
                // the grid.
                if (this.rowCount > 0)
                {
                    this.dataGridCmp.Select(0);
                }
                this.dataGridCmp.Focus();
            }
            catch (System.Exception ex)
            {
                // Errors are logged with the method name and not rethrown; the finally block still
                // updates both labels.
                App.MyLog.e("FormCmpCarList->bindList()" + ex.Message);
            }
            finally
            {
                // Builds the title from the window text and the count, e.g. "被盗抢车辆,共 23 条记录".
                this.labelTitle.Text = string.Concat(new object[]
				{
					this.Text,
					",共 ",
					this.rowCount,
					" 条记录"
				});
                // The page label is 1-based: pageIndex 2 of pageCount 3 shows "3/3".
                this.labelPageNum.Text = string.Concat(new object[]
				{
					this.pageIndex + 1,
					"/",
					this.pageCount
				});
                if (dataTable4 != null)
                {
                    dataTable4.Dispose();
                    dataTable4 = null;
                }
                // The tables returned by the lookups are disposed once their rows have been copied
                // into the result table.
                if (dataTable2 != null)
                {
                    dataTable2.Dispose();
                    dataTable2 = null;
                }
                if (dataTable3 != null)
                {
                    dataTable3.Dispose();
                    dataTable3 = null;
                }
                if (dataTable != null)
                {
                    dataTable.Dispose();
                    dataTable = null;
                }
                array = null;
                // Restores the cursor that was set at the top of this method.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        private void dataGridCmp_CurrentCellChanged(object sender, EventArgs e)
        {
            //保证datagrid总选中当前行的一列
            this.dataGridCmp.Select(this.dataGridCmp.CurrentCell.RowNumber);
            // After selecting the whole row, the current cell is moved to column 1 of that same
            // row.
            System.Windows.Forms.DataGridCell newCell = new System.Windows.Forms.DataGridCell(this.dataGridCmp.CurrentCell.RowNumber, 1);
            this.dataGridCmp.CurrentCell = newCell;
        }

        private void dataGridCmp_Click(object sender, EventArgs e)
        {
            // Returns when the grid has no current row or shows no rows, so an empty result opens
            // nothing.
            if (this.dataGridCmp.CurrentRowIndex < 0 || this.dataGridCmp.VisibleRowCount == 0)
            {
                return;
            }
            FormDetails formDetails = null;
            // Column 0 is F_CONTROLID and column 6 is F_SIGN, the hidden columns that identify the
            // record and the source it came from.
            string text = this.dataGridCmp[this.dataGridCmp.CurrentRowIndex, 0].ToString().Trim();
            string text2 = this.dataGridCmp[this.dataGridCmp.CurrentRowIndex, 6].ToString().Trim();
            // The sign text chooses which FormDetails type opens, one of the four names "BDQCar",
            // "SuspectCar", "Investigate" and "Focus".
            if (text2 == "BDQCar")
            {
                formDetails = new FormDetails(FormDetails.CMPType.CMP_BDQCAR);
            }
            if (text2 == "SuspectCar")
            {
                formDetails = new FormDetails(FormDetails.CMPType.CMP_SUSPECTCAR);
            }
            else if (text2 == "Investigate")
            {
                formDetails = new FormDetails(FormDetails.CMPType.CMP_INVESTIGATE);
            }
            else if (text2 == "Focus")
            {
                formDetails = new FormDetails(FormDetails.CMPType.CMP_FOCUS);
            }
            // The details form gets the record id, is shown modally and is disposed when it
            // closes.
            formDetails.id = text;
            formDetails.ShowDialog();
            formDetails.Dispose();
            formDetails = null;
        }
        #endregion
    }
}
