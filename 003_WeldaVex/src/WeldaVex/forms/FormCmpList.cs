/*
 * Shows a paged grid of people returned by compare queries, either one kind of list or, for
 * CMP_ALL, every kind merged into one unpaged list. The constructor fixes the list type and the
 * name and card filters, then initList builds the grid's column styles. Load sets the caption and
 * menu for that type and then calls bindList, which queries the sources, fills a fresh DataTable,
 * works out the paging and refreshes the labels. The paging buttons, the search dialog and delete
 * all change pageIndex, rowCount or the filters and then call bindList again. Clicking a row opens
 * a details form chosen by the row's hidden source tag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Data;

namespace WeldaVex.forms
{
	/// <summary>
	/// Summary description for FormCmpList.
	/// </summary>
	public class FormCmpList : System.Windows.Forms.Form
	{
        /// <summary>
        ///     CMPType 为Form 类型的枚举
        /// </summary>
		public enum CMPType
		{
			/// <summary>
			/// The value decides which compare source bindList queries, which caption and menu Load
			/// sets, and the name column width in initList; CMP_ALL merges every source.
			/// </summary>
			CMP_ESCAPEE = 0,
			CMP_SUSPECT = 1,
			CMP_FOCUS = 2,
			CMP_DRUG = 3,
			CMP_PETITION = 4,
			CMP_IMPORTANT = 5,
			CMP_ALL = 6,
		};
		
		/// <summary>
		/// Rows asked of a source per page for single-type lists; CMP_ALL ignores it and asks each
		/// source for up to 100 rows.
		/// </summary>
		private const int PAGE_SIZE = 11;
		/// <summary>
		/// Derived by bindList from rowCount and kept at 1 or more, so the "index/count" label
		/// never shows a zero page count.
		/// </summary>
		private int pageCount = 1;
		/// <summary>
		/// Zero-based; labelPageNum shows it plus one.
		/// </summary>
		private int pageIndex = 0;
		/// <summary>
		/// Filled by reference from the compare calls with the total match count; for CMP_ALL
		/// bindList replaces it with the merged row count.
		/// </summary>
		private int rowCount = 0;
		/// <summary>
		/// name and cardId are the filters passed to every compare call and round-tripped through
		/// FormCompare.
		/// </summary>
		private string name = "";
		private string cardId = "";
		private string title = "人员全库比对";
		/// <summary>
		/// Set once at construction; every handler branches on it.
		/// </summary>
		private FormCmpList.CMPType cmpType;
        /// <summary>
        /// The table style and the five column styles are built in initList and released in
        /// FormCmpList_Closed.
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle tableCmp;
        private System.Windows.Forms.DataGridColumnStyle columnId;
        private System.Windows.Forms.DataGridColumnStyle columnName;
        private System.Windows.Forms.DataGridColumnStyle columnCardId;
        private System.Windows.Forms.DataGridColumnStyle columnType;
        private System.Windows.Forms.DataGridColumnStyle columnSign;
		/// <summary> 
        /// 必需的设计器变量。
        /// </summary>
		private System.ComponentModel.Container components = null;
        private MainMenu mainMenu;
        private MenuItem menuItemBack;
        private MenuItem menuItemOther;
        private MenuItem menuItemCmp;
        private MenuItem menuItemAdd;
        private MenuItem menuItemDel;
        private Label labelTitle;
        private Panel panelBottom;
        private Label labelPageNum;
        private Button buttonNext;
        private Button buttonLast;
        private Button buttonBack;
        private Button buttonFirst;
        private DataGrid dataGridCmp;
        /// <summary>
        /// Designer style with the same mapping name "table"; initList clears it from the grid
        /// before adding tableCmp.
        /// </summary>
        private DataGridTableStyle tableStyleList;
        /// <summary>
        /// Owned by components, so Dispose releases it; Load disables it.
        /// </summary>
        private InputPanel inputPanel;


        /// <summary>
        /// cmpType must be set before initList, which sizes the name column by type; data is loaded
        /// later in Load, not here.
        /// </summary>
        public FormCmpList(FormCmpList.CMPType cmpType)
        {
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
			this.cmpType = cmpType;
            this.initList();
        }

        /// <summary>
        /// title replaces the default caption that Load shows for CMP_ALL.
        /// </summary>
        public FormCmpList(string name, string cardId, bool isCheck, string title)
        {
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
			this.cardId = cardId;
			this.title = title;
			// With isCheck true and a card id such as " 123 ", the name filter is emptied and only
			// the card id is kept; with a blank card id the given name is kept.
			if (isCheck && cardId.Trim() !="")
				this.name = "";
			else
				this.name = name;
			// Set before initList so the name column gets the wider non-escapee width.
			cmpType = FormCmpList.CMPType.CMP_ALL;
            this.initList();
        }

        /// <summary>
        /// Same filtering as the titled constructor, but the caption stays the default title field.
        /// </summary>
        public FormCmpList(string name, string cardId, bool isCheck)
        {
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
			this.cardId = cardId;
			if (isCheck && cardId.Trim() !="")
				this.name = "";
			else
				this.name = name;
			cmpType = FormCmpList.CMPType.CMP_ALL;
            this.initList();
        }

        /// <summary>
        /// The caption must be set before bindList, because bindList's finally block builds
        /// labelTitle from this.Text. The designer gives menuItemOther no Click handler, so it is
        /// attached here only for the types whose sub-menu is cleared; CMP_FOCUS keeps the query,
        /// add and delete sub-items.
        /// </summary>
        private void FormCmpList_Load(object sender, System.EventArgs e)
        {
            switch (cmpType)
            {
                // The left item is blanked and disabled; the right item becomes the way back,
                // because menuItemOther_Click closes the form for CMP_ALL.
                case CMPType.CMP_ALL:
                    this.Text = title;
                    this.menuItemBack.Text = "";
                    this.menuItemBack.Enabled = false;
                    this.menuItemOther.Text = "返回F2";
                    this.menuItemOther.MenuItems.Clear();
                    this.menuItemOther.Click += new EventHandler(menuItemOther_Click);
                    break;
                case CMPType.CMP_ESCAPEE:
                    this.Text = "全国在逃人员";
                    this.menuItemOther.Text = "查询F2";
                    this.menuItemOther.MenuItems.Clear();
                    this.menuItemOther.Click += new EventHandler(menuItemOther_Click);
                    // With the paging panel hidden, only page 0 can be shown; a search through
                    // menuItemOther also resets to page 0.
                    this.panelBottom.Visible = false;
                    this.dataGridCmp.Dock = System.Windows.Forms.DockStyle.Fill;
                    break;
                case CMPType.CMP_FOCUS:
                    this.Text = "临时布控人员";
                    break;
                case CMPType.CMP_SUSPECT:
                    this.Text = "布控人员";
                    this.menuItemOther.Text = "查询F2";
                    this.menuItemOther.MenuItems.Clear();
                    this.menuItemOther.Click += new EventHandler(menuItemOther_Click);
                    break;
                case CMPType.CMP_DRUG:
                    this.Text = "吸毒人员";
                    this.menuItemOther.Text = "查询F2";
                    this.menuItemOther.MenuItems.Clear();
                    this.menuItemOther.Click += new EventHandler(menuItemOther_Click);
                    break;
                case CMPType.CMP_PETITION:
                    this.Text = "上访人员";
                    this.menuItemOther.Text = "查询F2";
                    this.menuItemOther.MenuItems.Clear();
                    this.menuItemOther.Click += new EventHandler(menuItemOther_Click);
                    break;
                case CMPType.CMP_IMPORTANT:
                    this.Text = "重点人员";
                    this.menuItemOther.Text = "查询F2";
                    this.menuItemOther.MenuItems.Clear();
                    this.menuItemOther.Click += new EventHandler(menuItemOther_Click);
                    break;
            }
            // The constructor's wait cursor ends here; bindList sets its own and restores it in
            // its finally block.
            Cursor.Current = Cursors.Default;
            this.bindList();
            // Disabling the Windows CE input panel hides the soft keyboard while the list is
            // shown.
            this.inputPanel.Enabled = false;
        }

		/// <summary>
		/// Releases the styles made in initList; each null check skips an object already released
		/// and clears the field after disposing.
		/// </summary>
		private void FormCmpList_Closed(object sender, System.EventArgs e)
		{
			if(tableCmp != null)
			{
				tableCmp.Dispose();
				tableCmp = null;
			}

			if(columnId != null)
			{
				columnId.Dispose();
				columnId = null;
			}
			
			if(columnName != null)
			{
				columnName.Dispose();
				columnName = null;
			}

			if(columnCardId != null)
			{
				columnCardId.Dispose();
				columnCardId = null;
			}

			if(columnType != null)
			{
				columnType.Dispose();
				columnType = null;
			}

			if(columnSign != null)
			{
				columnSign.Dispose();
				columnSign = null;
			}
		}

        /// <summary>
        /// bindList has already set the buttons from pageCount; this then forces the state for page
        /// 0.
        /// </summary>
        private void buttonFirst_Click(object sender, System.EventArgs e)
        {
            this.pageIndex = 0;
            this.bindList();
            this.buttonFirst.Enabled = false;
            this.buttonBack.Enabled = false;
            this.buttonNext.Enabled = true;
            this.buttonLast.Enabled = true;
        }

        private void buttonBack_Click(object sender, System.EventArgs e)
        {
            // Clamped at 0, so a click on the first page rebinds the same page.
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
                this.buttonBack.Enabled = false;
            this.buttonNext.Enabled = true;
            this.buttonLast.Enabled = true;
        }

        /// <summary>
        /// With pageCount 3 and pageIndex 2, the increment gives 3, which equals pageCount and
        /// steps back to 2, so the index never passes the last page.
        /// </summary>
        private void buttonNext_Click(object sender, System.EventArgs e)
        {
            this.pageIndex++;
            if (this.pageIndex == this.pageCount)
                this.pageIndex--;
            this.bindList();
            this.buttonFirst.Enabled = true;
            this.buttonBack.Enabled = true;
            this.buttonNext.Enabled = true;
            if (this.pageIndex == this.pageCount - 1)
                this.buttonNext.Enabled = false;
            this.buttonLast.Enabled = true;
            if (this.pageIndex == this.pageCount - 1)
                this.buttonLast.Enabled = false;
        }

        private void buttonLast_Click(object sender, System.EventArgs e)
        {
            // Last page is pageCount - 1; with pageCount 1 this is 0.
            this.pageIndex = this.pageCount - 1;
            this.bindList();
            this.buttonFirst.Enabled = true;
            this.buttonBack.Enabled = true;
            this.buttonNext.Enabled = false;
            this.buttonLast.Enabled = false;
        }

        /// <summary>
        /// Reachable only for CMP_FOCUS, the one type whose sub-menu Load leaves in place. The
        /// dialog starts with the current filters; on OK its edited filters replace them and the
        /// list restarts at page 0.
        /// </summary>
        private void menuItemCmp_Click(object sender, System.EventArgs e)
        {
            FormCompare form = new FormCompare(FormCompare.CMPType.CMP_FOCUS);
            form.name = this.name;
            form.cardId = this.cardId;
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.name = form.name;
                this.cardId = form.cardId;
                this.pageIndex = 0;
                this.bindList();
            }
            form.Dispose();
            form = null;
        }

        /// <summary>
        /// On OK the current page is reloaded, and the compare call refreshes rowCount and with it
        /// the page count.
        /// </summary>
        private void menuItemAdd_Click(object sender, System.EventArgs e)
        {
            FormAddFocus form = new FormAddFocus();
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.bindList();
            }
            form.Dispose();
            form = null;
        }

        private void menuItemDel_Click(object sender, System.EventArgs e)
        {
            // Guards against no current row or an empty grid before reading the id.
            if (this.dataGridCmp.CurrentRowIndex < 0 || this.dataGridCmp.VisibleRowCount == 0)
            {
                MessageBox.Show("请选择要删除的记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (MessageBox.Show("确定要删除吗？", "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                // The id comes from column 0 (F_ID), which initList hides with width 0 but keeps
                // readable by index.
                bool ret = WeldaVex.impl.FocusPerson.delFocus(this.dataGridCmp[this.dataGridCmp.CurrentRowIndex, 0].ToString().Trim());
                Cursor.Current = Cursors.Default;
                if (ret)
                {
                    // Adjusts the paging locally before rebinding. Example: 12 rows, pageCount 2,
                    // pageIndex 1; after one delete rowCount is 11, 11 % 11 == 0, so pageCount
                    // drops to 1 and pageIndex 1 >= 1 moves back to 0.
                    if (this.rowCount > 0)
                        this.rowCount--;
                    if (this.rowCount % PAGE_SIZE == 0)
                    {
                        if (this.pageCount > 1)
                            this.pageCount--;
                        if (this.pageIndex > 0 && this.pageIndex >= this.pageCount)
                            this.pageIndex--;
                    }
                    // bindList queries again and recomputes rowCount and pageCount from the
                    // source, overriding the local estimate.
                    this.bindList();
                    MessageBox.Show("删除成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show("删除失败,请重试", "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                }
            }
        }

        private void menuItemBack_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void menuItemOther_Click(object sender, System.EventArgs e)
        {
            // For CMP_ALL this item reads as a return and just closes the form.
            if (this.cmpType == FormCmpList.CMPType.CMP_ALL)
            {
                this.Close();
                return;
            }
            FormCompare form = null;
            // Each list type opens FormCompare in the matching mode.
            if (cmpType == FormCmpList.CMPType.CMP_ESCAPEE)
            {
                form = new FormCompare(FormCompare.CMPType.CMP_ESCAPEE);
            }
            else if (this.cmpType == FormCmpList.CMPType.CMP_SUSPECT)
            {
                form = new FormCompare(FormCompare.CMPType.CMP_SUSPECT);
            }
            else if (this.cmpType == FormCmpList.CMPType.CMP_DRUG)
            {
                form = new FormCompare(FormCompare.CMPType.CMP_DRUG);
            }
            else if (this.cmpType == FormCmpList.CMPType.CMP_PETITION)
            {
                form = new FormCompare(FormCompare.CMPType.CMP_PETITION);
            }
            else if (this.cmpType == FormCmpList.CMPType.CMP_IMPORTANT)
            {
                form = new FormCompare(FormCompare.CMPType.CMP_IMPORTANT);
            }
            else
            {
                form = new FormCompare(FormCompare.CMPType.CMP_ALL);
            }
            // The dialog starts with the current filters; on OK its filters replace them and
            // paging restarts at page 0.
            form.name = this.name;
            form.cardId = this.cardId;
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.name = form.name;
                this.cardId = form.cardId;
                this.pageIndex = 0;
                this.bindList();
            }
            form.Dispose();
            form = null;
        }

        /// <summary>
        /// Builds one table style whose MappingName "table" matches the DataTable name bindList
        /// creates, so the columns apply to it. The ID and sign columns get width 0, which hides
        /// them while delete and the click handler still read them by index 0 and 4.
        /// </summary>
        private void initList()
        {
            this.tableCmp = new DataGridTableStyle();
            this.tableCmp.MappingName = "table";

            this.columnId = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnId.MappingName = "F_ID";
            this.columnId.HeaderText = "ID";
            this.columnId.Width = 0;
            this.tableCmp.GridColumnStyles.Add(this.columnId);

            this.columnName = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnName.MappingName = "F_NAME";
            this.columnName.HeaderText = "姓名";
            this.columnName.NullText = "未说明";
            // Escapee lists get a 55-pixel name column instead of 72; cmpType must already be set
            // when this runs.
            if (this.cmpType == CMPType.CMP_ESCAPEE)
                this.columnName.Width = 55;
            else
                this.columnName.Width = 72;
            this.tableCmp.GridColumnStyles.Add(this.columnName);

            this.columnCardId = new DataGridTextBoxColumn();
            this.columnCardId.MappingName = "F_CARDID";
            this.columnCardId.HeaderText = "身份证号";
            this.columnCardId.NullText = "未说明";
            this.columnCardId.Width = 150;
            this.tableCmp.GridColumnStyles.Add(this.columnCardId);

            this.columnType = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnType.MappingName = "F_TYPE";
            this.columnType.HeaderText = "人员类型";
            this.columnType.Width = 65;
            this.tableCmp.GridColumnStyles.Add(this.columnType);

            this.columnSign = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnSign.MappingName = "F_SIGN";
            this.columnSign.HeaderText = "黑名单标识";
            this.columnSign.Width = 0;
            this.tableCmp.GridColumnStyles.Add(this.columnSign);

            // Clearing first removes the designer's tableStyleList, which also maps "table", so
            // only tableCmp applies.
            this.dataGridCmp.TableStyles.Clear();
            this.dataGridCmp.TableStyles.Add(this.tableCmp);
        }

        /// <summary>
        /// Builds a new five-column table on each call, copies rows from the sources chosen by
        /// cmpType, then derives pageCount, sets the button states and binds the grid. Any
        /// exception is logged, and the finally block still refreshes both labels and restores the
        /// cursor.
        /// </summary>
        private void bindList()
        {
            Cursor.Current = Cursors.WaitCursor;
            DataTable pdt = null;
            DataTable edt = null;
            DataTable sdt = null;
            DataTable ddt = null;
            DataTable pedt = null;
            DataTable idt = null;
            DataTable invdt = null;
            // The name "table" must stay equal to tableCmp.MappingName or the column styles are
            // not used.
            DataTable targetDataTable = new DataTable("table");

            //人员列表
            targetDataTable.Columns.Add("F_ID");
            targetDataTable.Columns.Add("F_NAME");
            targetDataTable.Columns.Add("F_CARDID");
            targetDataTable.Columns.Add("F_TYPE");
            targetDataTable.Columns.Add("F_SIGN");

            // One buffer is reused for every row: each source row is copied into it by position,
            // so sources must return their columns in the order F_ID, F_NAME, F_CARDID, F_TYPE,
            // F_SIGN. A row with more than five values makes CopyTo throw, which the catch block
            // logs.
            object[] columnObject = new object[targetDataTable.Columns.Count];
            try
            {
                if (cmpType == FormCmpList.CMPType.CMP_ESCAPEE)
                {
                    // Single-type lists pass the current page and PAGE_SIZE; the ref argument
                    // returns the total match count used for paging below.
                    edt = WeldaVex.impl.Escapee.compare(this.name, this.cardId, this.pageIndex, PAGE_SIZE, ref this.rowCount);
                    if (edt != null)
                    {
                        foreach (DataRow r in edt.Rows)
                        {
                            r.ItemArray.CopyTo(columnObject, 0);
                            targetDataTable.Rows.Add(columnObject);
                        }
                    }
                }
                if (cmpType == FormCmpList.CMPType.CMP_SUSPECT)
                {
                    sdt = WeldaVex.impl.Suspect.compare(this.name, this.cardId, this.pageIndex, PAGE_SIZE, ref this.rowCount);
                    if (sdt != null)
                    {
                        foreach (DataRow r in sdt.Rows)
                        {
                            r.ItemArray.CopyTo(columnObject, 0);
                            targetDataTable.Rows.Add(columnObject);
                        }
                    }
                }
                if (cmpType == FormCmpList.CMPType.CMP_FOCUS)
                {
                    pdt = WeldaVex.impl.FocusPerson.compare(this.name, this.cardId, this.pageIndex, PAGE_SIZE, ref this.rowCount);
                    if (pdt != null)
                    {
                        foreach (DataRow r in pdt.Rows)
                        {
                            r.ItemArray.CopyTo(columnObject, 0);
                            targetDataTable.Rows.Add(columnObject);
                        }
                    }
                }
                if (cmpType == FormCmpList.CMPType.CMP_DRUG)
                {
                    ddt = WeldaVex.impl.Drug.compare(this.name, this.cardId, this.pageIndex, PAGE_SIZE, ref this.rowCount);
                    if (ddt != null)
                    {
                        foreach (DataRow r in ddt.Rows)
                        {
                            r.ItemArray.CopyTo(columnObject, 0);
                            targetDataTable.Rows.Add(columnObject);
                        }
                    }
                }
                if (cmpType == FormCmpList.CMPType.CMP_PETITION)
                {
                    pedt = WeldaVex.impl.Petition.compare(this.name, this.cardId, this.pageIndex, PAGE_SIZE, ref this.rowCount);
                    if (pedt != null)
                    {
                        foreach (DataRow r in pedt.Rows)
                        {
                            r.ItemArray.CopyTo(columnObject, 0);
                            targetDataTable.Rows.Add(columnObject);
                        }
                    }
                }
                if (cmpType == FormCmpList.CMPType.CMP_IMPORTANT)
                {
                    idt = WeldaVex.impl.Important.compare(this.name, this.cardId, this.pageIndex, PAGE_SIZE, ref this.rowCount);
                    if (idt != null)
                    {
                        foreach (DataRow r in idt.Rows)
                        {
                            r.ItemArray.CopyTo(columnObject, 0);
                            targetDataTable.Rows.Add(columnObject);
                        }
                    }
                }
                if (cmpType == FormCmpList.CMPType.CMP_ALL)
                {
                    // CMP_ALL asks each of the seven sources for page 0 with up to 100 rows. Each
                    // call overwrites rowCount, so the count is replaced after the merge.
                    edt = WeldaVex.impl.Escapee.compare(this.name, this.cardId, 0, 100, ref this.rowCount);
                    if (edt != null)
                    {
                        foreach (DataRow r in edt.Rows)
                        {
                            r.ItemArray.CopyTo(columnObject, 0);
                            targetDataTable.Rows.Add(columnObject);
                        }
                    }
                    sdt = WeldaVex.impl.Suspect.compare(this.name, this.cardId, 0, 100, ref this.rowCount);
                    if (sdt != null)
                    {
                        foreach (DataRow r in sdt.Rows)
                        {
                            r.ItemArray.CopyTo(columnObject, 0);
                            targetDataTable.Rows.Add(columnObject);
                        }
                    }
                    ddt = WeldaVex.impl.Drug.compare(this.name, this.cardId, 0, 100, ref this.rowCount);
                    if (ddt != null)
                    {
                        foreach (DataRow r in ddt.Rows)
                        {
                            r.ItemArray.CopyTo(columnObject, 0);
                            targetDataTable.Rows.Add(columnObject);
                        }
                    }
                    pedt = WeldaVex.impl.Petition.compare(this.name, this.cardId, 0, 100, ref this.rowCount);
                    if (pedt != null)
                    {
                        foreach (DataRow r in pedt.Rows)
                        {
                            r.ItemArray.CopyTo(columnObject, 0);
                            targetDataTable.Rows.Add(columnObject);
                        }
                    }
                    idt = WeldaVex.impl.Important.compare(this.name, this.cardId, 0, 100, ref this.rowCount);
                    if (idt != null)
                    {
                        foreach (DataRow r in idt.Rows)
                        {
                            r.ItemArray.CopyTo(columnObject, 0);
                            targetDataTable.Rows.Add(columnObject);
                        }
                    }
                    pdt = WeldaVex.impl.FocusPerson.compare(this.name, this.cardId, 0, 100, ref this.rowCount);
                    if (pdt != null)
                    {
                        foreach (DataRow r in pdt.Rows)
                        {
                            r.ItemArray.CopyTo(columnObject, 0);
                            targetDataTable.Rows.Add(columnObject);
                        }
                    }
                    invdt = WeldaVex.impl.Investigate.comparePerson(this.name, this.cardId, 0, 100, ref this.rowCount);
                    if (invdt != null)
                    {
                        foreach (DataRow r in invdt.Rows)
                        {
                            r.ItemArray.CopyTo(columnObject, 0);
                            targetDataTable.Rows.Add(columnObject);
                        }
                    }
                }
                if (cmpType == FormCmpList.CMPType.CMP_ALL)
                {
                    // Merged example: 3 escapee rows plus 2 drug rows give rowCount 5 on a single
                    // page.
                    this.rowCount = targetDataTable.Rows.Count;
                    this.pageCount = 1;
                }
                else
                {
                    // Ceiling division, for example 23 rows: 23 / 11 = 2, remainder 1, so 3 pages;
                    // 0 rows gives 0 pages, which is raised to 1.
                    this.pageCount = this.rowCount / PAGE_SIZE;
                    if (this.rowCount % PAGE_SIZE != 0)
                        this.pageCount++;
                    if (this.pageCount == 0)
                        this.pageCount = 1;
                }
                // One page disables all four buttons; otherwise page 0 disables only first and
                // back, and later pages disable next and last on the final page.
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
                else
                {
                    this.buttonFirst.Enabled = true;
                    this.buttonBack.Enabled = true;
                    this.buttonNext.Enabled = this.pageIndex < this.pageCount - 1;
                    this.buttonLast.Enabled = this.pageIndex < this.pageCount - 1;
                }
                // Mono's grid keeps the old row selected in a new, shorter list: unselect it first, if the grid still has it.
                if (this.dataGridCmp.CurrentRowIndex >= 0 && this.dataGridCmp.CurrentRowIndex < ((DataTable)this.dataGridCmp.DataSource).Rows.Count) this.dataGridCmp.UnSelect(this.dataGridCmp.CurrentRowIndex);
                // The read-only grid adds no rows; Mono's grid throws when an empty list that allows new rows gets the focus.
                targetDataTable.DefaultView.AllowNew = false;
                // Binding the new table replaces the previous page's rows in the grid.
                this.dataGridCmp.DataSource = targetDataTable;
                // Selects the first row only when the total count is above zero.
                if (this.rowCount > 0)
                    this.dataGridCmp.Select(0);
                //Grid获取焦点
                this.dataGridCmp.Focus();

            }
            catch (Exception ex)
            {
                // On failure the grid keeps whatever it was last bound to, while the labels below
                // still update.
                App.MyLog.e("FormCmpList->bindList()" + ex.Message);
            }
            finally
            {
                // Uses this.Text, which Load sets before the first bindList.
                this.labelTitle.Text = this.Text + ",共 " + this.rowCount + " 条记录";
                this.labelPageNum.Text = (this.pageIndex + 1) + "/" + this.pageCount;
                if (targetDataTable != null)
                {
                    // Source tables and the local table are disposed here whether the load worked
                    // or not.
                    targetDataTable.Dispose();
                    targetDataTable = null;
                }

                if (edt != null)
                {
                    edt.Dispose();
                    edt = null;
                }
                if (sdt != null)
                {
                    sdt.Dispose();
                    sdt = null;
                }
                if (ddt != null)
                {
                    ddt.Dispose();
                    ddt = null;
                }
                if (pedt != null)
                {
                    pedt.Dispose();
                    pedt = null;
                }
                if (idt != null)
                {
                    idt.Dispose();
                    idt = null;
                }
                if (pdt != null)
                {
                    pdt.Dispose();
                    pdt = null;
                }
                columnObject = null;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Highlights the whole row and moves the current cell to column 1, the name, because
        /// column 0 is zero width and the cell would not be visible there.
        /// </summary>
        private void dataGridCmp_CurrentCellChanged(object sender, System.EventArgs e)
        {
            //处理当前选择的单元格索引
            this.dataGridCmp.Select(this.dataGridCmp.CurrentCell.RowNumber);
            DataGridCell cbtLabel = new DataGridCell(this.dataGridCmp.CurrentCell.RowNumber, 1);
            this.dataGridCmp.CurrentCell = cbtLabel;
        }

        private void dataGridCmp_Click(object sender, System.EventArgs e)
        {
            // Same guard as delete: the click does nothing without a current row.
            if (this.dataGridCmp.CurrentRowIndex < 0 || this.dataGridCmp.VisibleRowCount == 0)
            {
                return;
            }
            FormDetails form = null;
            // Column 0 holds the record id and column 4 (F_SIGN) holds the source tag that picks
            // the details mode; both are trimmed before the exact string comparisons.
            string id = this.dataGridCmp[this.dataGridCmp.CurrentRowIndex, 0].ToString().Trim();
            string form_type = this.dataGridCmp[this.dataGridCmp.CurrentRowIndex, 4].ToString().Trim();
            if (form_type == "Escapee")
            {
                form = new FormDetails(FormDetails.CMPType.CMP_ESCAPEE);
            }
            else if (form_type == "Suspect")
            {
                form = new FormDetails(FormDetails.CMPType.CMP_SUSPECT);
            }
            else if (form_type == "Drug")
            {
                form = new FormDetails(FormDetails.CMPType.CMP_DRUG);
            }
            else if (form_type == "Petition")
            {
                form = new FormDetails(FormDetails.CMPType.CMP_PETITION);
            }
            else if (form_type == "Important")
            {
                form = new FormDetails(FormDetails.CMPType.CMP_IMPORTANT);
            }
            else if (form_type == "Focus")
            {
                form = new FormDetails(FormDetails.CMPType.CMP_FOCUS);
            }
            else if (form_type == "Investigate")
            {
                form = new FormDetails(FormDetails.CMPType.CMP_INVESTIGATE);
            }
            // id must be set before ShowDialog so the details form has the record to show.
            form.id = id;
            form.ShowDialog();
            form.Dispose();
            form = null;
        }

    	#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the input panel created in InitializeComponent, so disposing it
			// releases that panel too.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
            this.menuItemCmp.Click += new System.EventHandler(this.menuItemCmp_Click);
            // 
            // menuItemAdd
            // 
            this.menuItemAdd.Text = "[&2]新加";
            this.menuItemAdd.Click += new System.EventHandler(this.menuItemAdd_Click);
            // 
            // menuItemDel
            // 
            this.menuItemDel.Text = "[&3]删除";
            this.menuItemDel.Click += new System.EventHandler(this.menuItemDel_Click);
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
            this.labelPageNum.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
            // FormCmpList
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
            this.Name = "FormCmpList";
            this.Text = "FormCmpList";
            this.Load += new System.EventHandler(this.FormCmpList_Load);
            this.Closed += new System.EventHandler(this.FormCmpList_Closed);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
		#endregion
	}
}
