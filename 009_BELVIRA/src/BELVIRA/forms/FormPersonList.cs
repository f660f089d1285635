/*
 * Shows a paged list of the people linked to one car id, read from a local SQLite table and split
 * into not-uploaded and uploaded records by two radio buttons. The constructor builds the grid's
 * column style and the base SQL filter, and Load calls bindList. bindList counts the matching
 * rows, derives pageCount, clamps pageIndex, sets the paging buttons, then fetches and reformats
 * one page before binding it. The paging buttons, radio buttons and the add, query, modify, delete
 * and batch-delete actions all change the shared pageIndex, filter, rowCount and pageCount, then
 * call bindList to redraw. reloadmenu rebuilds the submenu from formType and the checked radio
 * button.
 */
namespace BELVIRA.forms {
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormPersonList : Form {
        /// <summary>
        /// Page length passed to getList and divisor for pageCount; with 23 matching rows there are
        /// 3 pages, the last holding 3.
        /// </summary>
        private const int PAGE_SIZE = 10;
        /// <summary>
        /// Zero-based page shown; bindList clamps it into 0..pageCount-1 after each count.
        /// </summary>
        private int pageIndex;
        /// <summary>
        /// Row count from the last bindList; menuItemDel_Click lowers it by one after a successful
        /// delete.
        /// </summary>
        private int rowCount;
        /// <summary>
        /// Chosen by the caller; FORM_OTHER makes reloadmenu hide the add button and offer only
        /// details and query.
        /// </summary>
        private FormType formType;

        /// <summary>
        /// Built in the constructor rather than by InitializeComponent, so FormPersonList_Closed
        /// disposes it and its columns by hand.
        /// </summary>
        private DataGridTableStyle tablePerson;
        private DataGridColumnStyle columnId;
        private DataGridColumnStyle columnCardId;
        private DataGridColumnStyle columnName;
        private DataGridColumnStyle columnSex;
        private DataGridColumnStyle columnAddTime;
        private DataGridColumnStyle columnUploadTime;
        private System.ComponentModel.IContainer components;
        private Label labelPageNum;
        private RadioButton radioBtnUpload;
        private DataGrid dataGridPerson;
        private DataGridTableStyle tableStyleList;
        private DataGridTextBoxColumn columnCarNumber;
        private DataGridTextBoxColumn columnBrand;
        private DataGridTextBoxColumn columnColor;
        private DataGridTextBoxColumn columnType;
        private DataGridTextBoxColumn columnID;
        private RadioButton radioBtnNoUpload;
        private Panel panelTop;
        private Button buttonAddPerson;
        private Label labelTitle;
        private MainMenu mainMenu;
        private MenuItem menuItemExit;
        private MenuItem menuItemMore;
        private MenuItem menuItemQuery;
        private MenuItem menuItemBatchDelete;
        private Button buttonNext;
        private Panel panelBottom;
        private Button buttonLast;
        private Button buttonBack;
        private Button buttonFirst;
        private MenuItem menuItemDetails;
        private MenuItem menuItemModify;
        private MenuItem menuItemDel;
        /// <summary>
        /// Starts at 1; bindList keeps it at least 1 even when no rows match, so the page label
        /// never reads 1/0.
        /// </summary>
        private int pageCount = 1;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private string carId = "";
        /// <summary>
        /// name and cardId keep the last query terms and are handed back to FormPersonQuery on the
        /// next query.
        /// </summary>
        private string name = "";
        private string cardId = "";
        /// <summary>
        /// SQL fragment that always starts with "AND", appended after "WHERE 1=1" in bindList's
        /// count and passed unchanged to getList so the count and the page agree.
        /// </summary>
        private string filter = "";

        /// <summary>
        /// Sets the window title from carNumber, restricts the list to carId and builds the grid
        /// style; data is loaded later by FormPersonList_Load.
        /// </summary>
        public FormPersonList(FormType formType, string carNumber, string carId) {
            // The wait cursor set here is reset to the default at the end of FormPersonList_Load.
            Cursor.Current = Cursors.WaitCursor;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Set after InitializeComponent, which would otherwise leave its own default title.
            Text = carNumber + "随车人员";

            // Every filter starts with this car-id clause; the id is escaped because it is
            // concatenated into the SQL text.
            filter = "AND F_CARID='" + escapeSql(carId) + "'";
            this.carId = carId;
            this.formType = formType;

            tablePerson = new DataGridTableStyle();
            // A DataGrid applies a table style only to a bound table with the same name, so the
            // DataTable from getList must be named "table" for these columns to show.
            tablePerson.MappingName = "table";

            // Column order matters: the menu handlers read the person id from column 0 and the
            // name from column 1 of the current row.
            columnId = new DataGridTextBoxColumn();
            columnId.MappingName = "F_PERSONID";
            columnId.HeaderText = "ID";
            columnId.Width = -1;
            tablePerson.GridColumnStyles.Add(columnId);

            columnName = new DataGridTextBoxColumn();
            columnName.MappingName = "F_NAME";
            columnName.HeaderText = "姓名";
            columnName.Width = 65;
            tablePerson.GridColumnStyles.Add(columnName);

            columnCardId = new DataGridTextBoxColumn();
            columnCardId.MappingName = "F_CARDID";
            columnCardId.HeaderText = "身份证号";
            columnCardId.Width = 155;
            tablePerson.GridColumnStyles.Add(columnCardId);

            columnSex = new DataGridTextBoxColumn();
            columnSex.MappingName = "F_SEX";
            columnSex.HeaderText = "性别";
            columnSex.Width = 40;
            tablePerson.GridColumnStyles.Add(columnSex);

            columnAddTime = new DataGridTextBoxColumn();
            columnAddTime.MappingName = "F_INPUTTIME";
            columnAddTime.HeaderText = "采集时间";
            columnAddTime.Width = 154;
            tablePerson.GridColumnStyles.Add(columnAddTime);

            columnUploadTime = new DataGridTextBoxColumn();
            columnUploadTime.MappingName = "F_UPLOADTIME";
            columnUploadTime.HeaderText = "上传时间";
            // Starts at -1, the same value radioBtnNoUpload_CheckedChanged and reloadmenu use for
            // the not-uploaded view; the upload view sets 154.
            columnUploadTime.Width = -1;
            tablePerson.GridColumnStyles.Add(columnUploadTime);

            // Clearing removes the designer's tableStyleList, which also maps "table", so only
            // tablePerson matches the bound data.
            dataGridPerson.TableStyles.Clear();
            dataGridPerson.TableStyles.Add(tablePerson);

            // Must run after InitializeComponent and after columnUploadTime exists, since
            // reloadmenu reads radioBtnNoUpload and sets that column's width.
            reloadmenu();

        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string escapeSql(string value) {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void FormPersonList_Load(object sender, EventArgs e) {
            bindList();
            // The input panel is disabled again after each dialog below, since a child form may
            // leave it enabled.
            inputPanel.Enabled = false;
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// These styles are not held by components, so Dispose(bool) would not release them; each
        /// is disposed and nulled once.
        /// </summary>
        private void FormPersonList_Closed(object sender, EventArgs e) {
            if (tablePerson != null) {
                tablePerson.Dispose();
                tablePerson = null;
            }
            if (columnId != null) {
                columnId.Dispose();
                columnId = null;
            }
            if (columnCardId != null) {
                columnCardId.Dispose();
                columnCardId = null;
            }
            if (columnName != null) {
                columnName.Dispose();
                columnName = null;
            }
            if (columnSex != null) {
                columnSex.Dispose();
                columnSex = null;
            }
            if (columnAddTime != null) {
                columnAddTime.Dispose();
                columnAddTime = null;
            }
            if (columnUploadTime != null) {
                columnUploadTime.Dispose();
                columnUploadTime = null;
            }
        }

        /// <summary>
        /// Both radio handlers fire on a switch; only the newly checked one acts, so each switch
        /// binds the list once.
        /// </summary>
        private void radioBtnNoUpload_CheckedChanged(object sender, EventArgs e) {
            if (radioBtnNoUpload.Checked) {
                #region 设置菜单
                this.menuItemMore.MenuItems.Clear();

                this.menuItemDetails.Text = "[&1]详情";
                this.menuItemMore.MenuItems.Add(this.menuItemDetails);
                this.menuItemModify.Text = "[&2]修改";
                this.menuItemMore.MenuItems.Add(this.menuItemModify);
                this.menuItemDel.Text = "[&3]删除";
                this.menuItemMore.MenuItems.Add(this.menuItemDel);
                this.menuItemQuery.Text = "[&4]查询";
                this.menuItemMore.MenuItems.Add(this.menuItemQuery);
                #endregion
                // reloadmenu clears and refills the same submenu right after, so for FORM_OTHER
                // its shorter two-item menu is what remains.
                reloadmenu();

                columnUploadTime.Width = -1;
                // Counts differ between the two views, so the list returns to the first page.
                pageIndex = 0;
                bindList();
            }
        }

        private void radioBtnUpload_CheckedChanged(object sender, EventArgs e) {
            if (radioBtnUpload.Checked) {
                #region 设置菜单
                this.menuItemMore.MenuItems.Clear();

                this.menuItemDetails.Text = "[&1]详情";
                this.menuItemMore.MenuItems.Add(this.menuItemDetails);
                this.menuItemDel.Text = "[&2]删除";
                this.menuItemMore.MenuItems.Add(this.menuItemDel);
                this.menuItemQuery.Text = "[&3]查询";
                this.menuItemMore.MenuItems.Add(this.menuItemQuery);
                this.menuItemBatchDelete.Text = "[&4]批量删除";
                this.menuItemMore.MenuItems.Add(this.menuItemBatchDelete);
                #endregion
                reloadmenu();

                // Upload times are filled only in this view; bindList converts F_UPLOADTIME only
                // when radioBtnUpload is checked.
                columnUploadTime.Width = 154;
                pageIndex = 0;
                bindList();
            }
        }

        private void buttonAddPerson_Click(object sender, EventArgs e) {
            // The list is rebound whatever the dialog returns, so a newly added person shows
            // without checking the result.
            FormPerson formPerson = new FormPerson(carId, FormPerson.FormType.FORM_ADD);
            formPerson.ShowDialog();
            formPerson.Dispose();
            formPerson = null;
            this.bindList();
            inputPanel.Enabled = false;

        }

        /// <summary>
        /// bindList also sets the paging buttons; the lines after it set them again for page 0.
        /// </summary>
        private void buttonFirst_Click(object sender, EventArgs e) {
            pageIndex = 0;
            bindList();
            buttonFirst.Enabled = false;
            buttonBack.Enabled = false;
            buttonNext.Enabled = true;
            buttonLast.Enabled = true;
        }

        private void buttonBack_Click(object sender, EventArgs e) {
            // The guard keeps pageIndex at 0 when already on the first page.
            if (pageIndex > 0) {
                pageIndex--;
            }
            bindList();
            buttonFirst.Enabled = true;
            if (pageIndex == 0) {
                buttonFirst.Enabled = false;
            }
            buttonBack.Enabled = true;
            if (pageIndex == 0) {
                buttonBack.Enabled = false;
            }
            buttonNext.Enabled = true;
            buttonLast.Enabled = true;
        }

        private void buttonNext_Click(object sender, EventArgs e) {
            // Moves forward, then steps back if it passed the end; with pageCount 3 and pageIndex
            // 2 it goes to 3 and returns to 2.
            pageIndex++;
            if (pageIndex == pageCount) {
                pageIndex--;
            }
            bindList();
            buttonFirst.Enabled = true;
            buttonBack.Enabled = true;
            buttonNext.Enabled = true;
            if (pageIndex == pageCount - 1) {
                buttonNext.Enabled = false;
            }
            buttonLast.Enabled = true;
            if (pageIndex == pageCount - 1) {
                buttonLast.Enabled = false;
            }
        }

        private void buttonLast_Click(object sender, EventArgs e) {
            // With a single page this is 0, the same page as buttonFirst.
            pageIndex = pageCount - 1;
            bindList();
            buttonFirst.Enabled = true;
            buttonBack.Enabled = true;
            buttonNext.Enabled = false;
            buttonLast.Enabled = false;
        }

        private void menuItemExit_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void dataGridPerson_CurrentCellChanged(object sender, EventArgs e) {
            // Highlights the whole row, then moves the current cell to column 1 in that row.
            dataGridPerson.Select(dataGridPerson.CurrentCell.RowNumber);
            DataGridCell cell = new DataGridCell(dataGridPerson.CurrentCell.RowNumber, 1);
            dataGridPerson.CurrentCell = cell;
        }

        #region 菜单操作
        //详情菜单
        private void menuItemDetails_Click(object sender, EventArgs e) {
            // CurrentRowIndex is negative when the grid has no current row, e.g. an empty list.
            if (dataGridPerson.CurrentRowIndex < 0) {
                MessageBox.Show("请选择要查看的记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            } else {
                // The id from column 0 is trimmed before being passed to FormPerson.
                string id = dataGridPerson[dataGridPerson.CurrentRowIndex, 0].ToString().Trim();
                FormPerson formPerson = new FormPerson(carId, id, FormPerson.FormType.FORM_DETAILS);
                formPerson.ShowDialog();
                formPerson.Dispose();
                formPerson = null;
            }
        }
        //修改菜单
        private void menuItemModify_Click(object sender, EventArgs e) {
            if (dataGridPerson.CurrentRowIndex < 0) {
                MessageBox.Show("请选择要修改的记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            string id = dataGridPerson[dataGridPerson.CurrentRowIndex, 0].ToString().Trim();
            FormPerson formPerson = new FormPerson(carId, id, FormPerson.FormType.FORM_EDIT);
            // The list is rebound only when the edit dialog returns OK.
            if (formPerson.ShowDialog() == DialogResult.OK) {
                bindList();
            }
            formPerson.Dispose();
            formPerson = null;
            inputPanel.Enabled = false;
        }
        //删除菜单
        private void menuItemDel_Click(object sender, EventArgs e) {

            if (dataGridPerson.CurrentRowIndex < 0) {
                MessageBox.Show("请选择要删除的记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            // Column 1 holds the name, used only in the confirmation text and caption.
            string name = dataGridPerson[dataGridPerson.CurrentRowIndex, 1].ToString().Trim();
            if (MessageBox.Show("确定要删除" + name + "的信息吗？", name, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK) {
                Cursor.Current = Cursors.WaitCursor;
                // Deletes by the id in column 0 of the current row.
                bool flag = impl.Person.delete(dataGridPerson[dataGridPerson.CurrentRowIndex, 0].ToString().Trim());
                Cursor.Current = Cursors.Default;
                if (flag) {
                    // Local bookkeeping before rebinding: with 21 rows on page index 2 of 3, a
                    // delete gives 20, 20 % 10 is 0, so pageCount becomes 2 and pageIndex moves to
                    // 1.
                    if (rowCount > 0) {
                        rowCount--;
                    }
                    if (rowCount % PAGE_SIZE == 0) {
                        if (pageCount > 1) {
                            pageCount--;
                        }
                        if (pageIndex > 0 && pageIndex >= pageCount) {
                            pageIndex--;
                        }
                    }
                    bindList();
                    MessageBox.Show("删除成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                } else {
                    MessageBox.Show("删除失败,请重试", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
            }
        }
        //查询菜单
        private void menuItemQuery_Click(object sender, EventArgs e) {
            FormPersonQuery formPersonQuery = new FormPersonQuery(name, cardId);
            if (formPersonQuery.ShowDialog() == DialogResult.OK) {
                name = formPersonQuery.name;
                cardId = formPersonQuery.cardId;
                // The filter is rebuilt from the car-id clause each time, so earlier search terms
                // do not pile up; an empty term adds no clause.
                filter = "AND F_CARID='" + escapeSql(carId) + "'";
                if (name != "") {
                    // LIKE with % on both sides matches the term anywhere in the field.
                    filter += " AND F_NAME LIKE '%" + escapeSql(name) + "%'";
                }
                if (cardId != "") {
                    filter += " AND F_CARDID LIKE '%" + escapeSql(cardId) + "%'";
                }
                // A new filter can shrink the result set, so paging restarts at the first page.
                pageIndex = 0;
                bindList();

            }
            formPersonQuery.Dispose();
            formPersonQuery = null;
            inputPanel.Enabled = false;
        }
        //批量删除菜单
        private void menuItemBatchDelete_Click(object sender, EventArgs e) {
            // The batch dialog gets the car id and the person mode; the list is rebound only on
            // OK.
            FormDeleteBatch formDeleteBatch = new FormDeleteBatch(carId, FormDeleteBatch.FormType.FORM_PERSON);
            if (formDeleteBatch.ShowDialog() == DialogResult.OK) {
                bindList();
            }
            formDeleteBatch.Dispose();
            formDeleteBatch = null;
        }
        //更多菜单
        private void menuItemMore_Click(object sender, EventArgs e) {
            // Acts only when this menu's own text is exactly the literal below; the steps then
            // match menuItemQuery_Click without resetting the input panel.
            if (this.menuItemMore.Text == "查询F2") {
                FormPersonQuery formPersonQuery = new FormPersonQuery(name, cardId);
                if (formPersonQuery.ShowDialog() == DialogResult.OK) {
                    name = formPersonQuery.name;
                    cardId = formPersonQuery.cardId;
                    filter = "AND F_CARID='" + escapeSql(carId) + "'";
                    if (name != "") {
                        filter += " AND F_NAME LIKE '%" + escapeSql(name) + "%'";
                    }
                    if (cardId != "") {
                        filter += " AND F_CARDID LIKE '%" + escapeSql(cardId) + "%'";
                    }
                    pageIndex = 0;
                    bindList();

                }
                formPersonQuery.Dispose();
                formPersonQuery = null;
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the submenu from formType and the checked radio button, and in the
        /// non-FORM_OTHER branch sets the upload-time column width for that view.
        /// </summary>
        private void reloadmenu() {
            // In the FORM_OTHER branch the column width is left unchanged and the add button is
            // hidden.
            if (formType == FormType.FORM_OTHER) {//随车人员为他人添加时
                #region 设置菜单

                this.buttonAddPerson.Visible = false;
                this.menuItemMore.MenuItems.Clear();
                this.menuItemDetails.Text = "[&1]详情";
                this.menuItemMore.MenuItems.Add(this.menuItemDetails);
                this.menuItemQuery.Text = "[&2]查询";
                this.menuItemMore.MenuItems.Add(this.menuItemQuery);

                #endregion
            } else {
                #region 设置菜单
                this.menuItemMore.MenuItems.Clear();
                if (radioBtnNoUpload.Checked) {
                    this.menuItemDetails.Text = "[&1]详情";
                    this.menuItemMore.MenuItems.Add(this.menuItemDetails);
                    this.menuItemModify.Text = "[&2]修改";
                    this.menuItemMore.MenuItems.Add(this.menuItemModify);
                    this.menuItemDel.Text = "[&3]删除";
                    this.menuItemMore.MenuItems.Add(this.menuItemDel);
                    this.menuItemQuery.Text = "[&4]查询";
                    this.menuItemMore.MenuItems.Add(this.menuItemQuery);

                    columnUploadTime.Width = -1;

                } else {
                    this.menuItemDetails.Text = "[&1]详情";
                    this.menuItemMore.MenuItems.Add(this.menuItemDetails);
                    this.menuItemDel.Text = "[&2]删除";
                    this.menuItemMore.MenuItems.Add(this.menuItemDel);
                    this.menuItemQuery.Text = "[&3]查询";
                    this.menuItemMore.MenuItems.Add(this.menuItemQuery);
                    this.menuItemBatchDelete.Text = "[&4]批量删除";
                    this.menuItemMore.MenuItems.Add(this.menuItemBatchDelete);

                    columnUploadTime.Width = 154;
                }
                #endregion
            }
        }

        /// <summary>
        /// Counts, pages, fetches, reformats and binds the current page. On any exception it logs
        /// and still updates the labels in finally, with whatever rowCount and pageCount held
        /// before.
        /// </summary>
        private void bindList() {
            Cursor.Current = Cursors.WaitCursor;
            DataTable dataTable = null;

            impl.Person person = new BELVIRA.impl.Person();
            try {
                // "WHERE 1=1" lets filter be appended as is, since it always begins with "AND";
                // F_ISUPLOAD is compared with '1' or '0' by the checked radio button.
                string sql = "SELECT COUNT(0) FROM T_JCZ_CJPERSON WHERE 1=1 " + filter + " AND F_ISUPLOAD=";
                if (radioBtnUpload.Checked) {
                    sql += "'1'";
                } else {
                    sql += "'0'";
                }
                // int.Parse throws if the scalar is not a number, which sends control to the catch
                // below.
                rowCount = int.Parse(DBHelper.SQLite.executeScalar(App.MyConst.DB_JCZ, null, sql));

                // Ceiling division: 23 rows gives 2, then 3 for the remainder; 20 gives 2 exactly;
                // 0 gives 0, raised to 1 below.
                pageCount = rowCount / PAGE_SIZE;
                if (rowCount % PAGE_SIZE != 0) {
                    pageCount++;
                }
                if (pageCount == 0) {
                    pageCount = 1;
                }
                // Keeps pageIndex valid after rows were deleted or the filter narrowed, e.g. index
                // 4 with 3 pages becomes 2.
                if (pageIndex >= pageCount) {
                    pageIndex = pageCount - 1;
                }

                if (pageCount == 1) {
                    buttonFirst.Enabled = false;
                    buttonNext.Enabled = false;
                    buttonBack.Enabled = false;
                    buttonLast.Enabled = false;
                } else {
                    if (pageIndex == 0) {
                        buttonFirst.Enabled = false;
                        buttonNext.Enabled = true;
                        buttonBack.Enabled = false;
                        buttonLast.Enabled = true;
                    } else {
                        buttonFirst.Enabled = true;
                        buttonBack.Enabled = true;
                        // On a middle page both forward buttons stay enabled; on the last page
                        // both are disabled.
                        buttonNext.Enabled = pageIndex < pageCount - 1;
                        buttonLast.Enabled = pageIndex < pageCount - 1;
                    }
                }

                // Same pageIndex, PAGE_SIZE, upload flag and filter as the count, so the page
                // belongs to the counted set.
                dataTable = person.getList(pageIndex, PAGE_SIZE, radioBtnUpload.Checked, filter);
                if (dataTable != null) {
                    int rows = dataTable.Rows.Count;
                    for (int i = 0; i < rows; i++) {
                        // Each row's stored times are replaced with the output of
                        // Utils.DateTime.toLong before binding; upload times only in the upload
                        // view.
                        dataTable.Rows[i]["F_INPUTTIME"] = Utils.DateTime.toLong(dataTable.Rows[i]["F_INPUTTIME"].ToString().Trim());
                        if (radioBtnUpload.Checked) {
                            dataTable.Rows[i]["F_UPLOADTIME"] = Utils.DateTime.toLong(dataTable.Rows[i]["F_UPLOADTIME"].ToString().Trim());
                        }
                        // The sex column keeps only the text after a space, as returned by
                        // Utils.Text.getAfterStr.
                        dataTable.Rows[i]["F_SEX"] = Utils.Text.getAfterStr(dataTable.Rows[i]["F_SEX"].ToString(), " ");
                    }
                    // Mono's grid keeps the old row selected in a new, shorter list: unselect it first.
                    if (dataGridPerson.CurrentRowIndex >= 0) dataGridPerson.UnSelect(dataGridPerson.CurrentRowIndex);
                    dataGridPerson.DataSource = dataTable;
                    if (rowCount > 0) {
                        // The first row is selected only when there is at least one row.
                        dataGridPerson.Select(0);
                    }
                    dataGridPerson.Focus();
                }
            } catch (Exception ex) {
                // Failures are only logged; no message is shown to the user.
                App.MyLog.e("FormPersonList->bindList()" + ex.Message);
            } finally {
                if (radioBtnUpload.Checked) {
                    // Runs even after an exception, so the title and page label always reflect the
                    // current rowCount, pageIndex and pageCount.
                    labelTitle.Text = "已上传人员信息,共 " + rowCount + " 条";
                } else {
                    labelTitle.Text = "未上传人员信息,共 " + rowCount + " 条";
                }
                labelPageNum.Text = (pageIndex + 1).ToString() + "/" + pageCount;

                // The table is disposed in finally after being bound to the grid.
                if (dataTable != null) {
                    dataTable.Dispose();
                    dataTable = null;
                }
                person = null;

                Cursor.Current = Cursors.Default;
            }
        }

        #region private
        /// <summary>
        /// components holds inputPanel, which InitializeComponent creates with the container, so it
        /// is released here.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 240 by 310 client area with the top panel, the filling grid and the
        /// bottom paging panel; its tableStyleList is removed by the constructor.
        /// </summary>
        private void InitializeComponent() {

			this.components = new System.ComponentModel.Container() ;
			this.labelPageNum = new System.Windows.Forms.Label() ;
			this.radioBtnUpload = new System.Windows.Forms.RadioButton() ;
			this.dataGridPerson = new System.Windows.Forms.DataGrid() ;
			this.tableStyleList = new System.Windows.Forms.DataGridTableStyle() ;
			this.columnCarNumber = new System.Windows.Forms.DataGridTextBoxColumn() ;
			this.columnBrand = new System.Windows.Forms.DataGridTextBoxColumn() ;
			this.columnColor = new System.Windows.Forms.DataGridTextBoxColumn() ;
			this.columnType = new System.Windows.Forms.DataGridTextBoxColumn() ;
			this.columnID = new System.Windows.Forms.DataGridTextBoxColumn() ;
			this.radioBtnNoUpload = new System.Windows.Forms.RadioButton() ;
			this.panelTop = new System.Windows.Forms.Panel() ;
			this.buttonAddPerson = new System.Windows.Forms.Button() ;
			this.labelTitle = new System.Windows.Forms.Label() ;
			this.mainMenu = new System.Windows.Forms.MainMenu() ;
			this.menuItemExit = new System.Windows.Forms.MenuItem() ;
			this.menuItemMore = new System.Windows.Forms.MenuItem() ;
			this.menuItemDetails = new System.Windows.Forms.MenuItem() ;
			this.menuItemModify = new System.Windows.Forms.MenuItem() ;
			this.menuItemDel = new System.Windows.Forms.MenuItem() ;
			this.menuItemQuery = new System.Windows.Forms.MenuItem() ;
			this.menuItemBatchDelete = new System.Windows.Forms.MenuItem() ;
			this.buttonNext = new System.Windows.Forms.Button() ;
			this.panelBottom = new System.Windows.Forms.Panel() ;
			this.buttonLast = new System.Windows.Forms.Button() ;
			this.buttonBack = new System.Windows.Forms.Button() ;
			this.buttonFirst = new System.Windows.Forms.Button() ;
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components) ;
			this.panelTop.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			 
			 
			// labelPageNum
			//
			this.labelPageNum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPageNum.ForeColor = System.Drawing.Color.Red;
			this.labelPageNum.Location = new System.Drawing.Point(84, 5) ;
			this.labelPageNum.Name = "labelPageNum" ;
			this.labelPageNum.Size = new System.Drawing.Size(71, 17) ;
			this.labelPageNum.Text = "1000/1000" ;
			this.labelPageNum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			 
			// radioBtnUpload
			//
			this.radioBtnUpload.ForeColor = System.Drawing.SystemColors.ActiveBorder;
			this.radioBtnUpload.Location = new System.Drawing.Point(72, 17) ;
			this.radioBtnUpload.Name = "radioBtnUpload" ;
			this.radioBtnUpload.Size = new System.Drawing.Size(64, 20) ;
			this.radioBtnUpload.TabIndex = 2 ;
			this.radioBtnUpload.TabStop = false ;
			this.radioBtnUpload.Text = "已上传" ;
			this.radioBtnUpload.CheckedChanged += new System.EventHandler(this.radioBtnUpload_CheckedChanged) ;
			 
			// dataGridPerson
			//
			this.dataGridPerson.BackgroundColor = System.Drawing.Color.White;
			this.dataGridPerson.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridPerson.HeaderForeColor = System.Drawing.Color.Red;
			this.dataGridPerson.Location = new System.Drawing.Point(0, 38) ;
			this.dataGridPerson.Name = "dataGridPerson" ;
			this.dataGridPerson.PreferredRowHeight = 27 ;
			this.dataGridPerson.SelectionBackColor = System.Drawing.Color.Red;
			this.dataGridPerson.SelectionForeColor = System.Drawing.Color.Black;
			this.dataGridPerson.Size = new System.Drawing.Size(240, 247) ;
			this.dataGridPerson.TabIndex = 9 ;
			this.dataGridPerson.TableStyles.Add(this.tableStyleList);
			this.dataGridPerson.CurrentCellChanged += new System.EventHandler(this.dataGridPerson_CurrentCellChanged) ;
			 
			// tableStyleList
			//
			this.tableStyleList.GridColumnStyles.Add(this.columnCarNumber);
			this.tableStyleList.GridColumnStyles.Add(this.columnBrand);
			this.tableStyleList.GridColumnStyles.Add(this.columnColor);
			this.tableStyleList.GridColumnStyles.Add(this.columnType);
			this.tableStyleList.GridColumnStyles.Add(this.columnID);
			this.tableStyleList.MappingName = "table";
			 
			// columnCarNumber
			//
			this.columnCarNumber.Format = "";
			this.columnCarNumber.FormatInfo = null;
			this.columnCarNumber.HeaderText = "车牌号";
			this.columnCarNumber.MappingName = "F_BuildingAddress";
			this.columnCarNumber.NullText = "无";
			this.columnCarNumber.Width = 100;
			 
			// columnBrand
			//
			this.columnBrand.Format = "";
			this.columnBrand.FormatInfo = null;
			this.columnBrand.HeaderText = "车辆品牌";
			this.columnBrand.MappingName = "F_UnitName";
			this.columnBrand.NullText = "无";
			 
			// columnColor
			//
			this.columnColor.Format = "";
			this.columnColor.FormatInfo = null;
			this.columnColor.HeaderText = "车辆主色";
			this.columnColor.MappingName = "F_StoreyName";
			this.columnColor.NullText = "(无";
			this.columnColor.Width = 40;
			 
			// columnType
			//
			this.columnType.Format = "";
			this.columnType.FormatInfo = null;
			this.columnType.HeaderText = "车辆类型";
			this.columnType.MappingName = "F_RoomName";
			this.columnType.NullText = "无";
			this.columnType.Width = 40;
			 
			// columnID
			//
			this.columnID.Format = "";
			this.columnID.FormatInfo = null;
			this.columnID.HeaderText = "F_ID";
			this.columnID.MappingName = "F_ID";
			this.columnID.NullText = "";
			this.columnID.Width = 0;
			 
			// radioBtnNoUpload
			//
			this.radioBtnNoUpload.Checked = true;
			this.radioBtnNoUpload.ForeColor = System.Drawing.SystemColors.ActiveBorder;
			this.radioBtnNoUpload.Location = new System.Drawing.Point(3, 17) ;
			this.radioBtnNoUpload.Name = "radioBtnNoUpload" ;
			this.radioBtnNoUpload.Size = new System.Drawing.Size(64, 20) ;
			this.radioBtnNoUpload.TabIndex = 1 ;
			this.radioBtnNoUpload.Text = "未上传" ;
			this.radioBtnNoUpload.CheckedChanged += new System.EventHandler(this.radioBtnNoUpload_CheckedChanged) ;
			 
			// panelTop
			//
			this.panelTop.BackColor = System.Drawing.SystemColors.Info;
			this.panelTop.Controls.Add(this.buttonAddPerson);
			this.panelTop.Controls.Add(this.radioBtnUpload);
			this.panelTop.Controls.Add(this.radioBtnNoUpload);
			this.panelTop.Controls.Add(this.labelTitle);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0) ;
			this.panelTop.Name = "panelTop" ;
			this.panelTop.Size = new System.Drawing.Size(240, 38) ;
			 
			// buttonAddPerson
			//
			this.buttonAddPerson.BackColor = System.Drawing.Color.Coral;
			this.buttonAddPerson.ForeColor = System.Drawing.Color.White;
			this.buttonAddPerson.Location = new System.Drawing.Point(140, 17) ;
			this.buttonAddPerson.Name = "buttonAddPerson" ;
			this.buttonAddPerson.Size = new System.Drawing.Size(99, 20) ;
			this.buttonAddPerson.TabIndex = 5 ;
			this.buttonAddPerson.Text = "添加随车人员" ;
			this.buttonAddPerson.Click += new System.EventHandler(this.buttonAddPerson_Click) ;
			 
			// labelTitle
			//
			this.labelTitle.BackColor = System.Drawing.SystemColors.Control;
			this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTitle.ForeColor = System.Drawing.Color.Red;
			this.labelTitle.Location = new System.Drawing.Point(0, 0) ;
			this.labelTitle.Name = "labelTitle" ;
			this.labelTitle.Size = new System.Drawing.Size(240, 16) ;
			this.labelTitle.Text = "人员信息共 100 条" ;
			 
			// mainMenu
			//
			this.mainMenu.MenuItems.Add(this.menuItemExit);
			this.mainMenu.MenuItems.Add(this.menuItemMore);
			 
			// menuItemExit
			//
			this.menuItemExit.Text = "退出F1" ;
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click) ;
			 
			// menuItemMore
			//
			this.menuItemMore.MenuItems.Add(this.menuItemDetails);
			this.menuItemMore.MenuItems.Add(this.menuItemModify);
			this.menuItemMore.MenuItems.Add(this.menuItemDel);
			this.menuItemMore.MenuItems.Add(this.menuItemQuery);
			this.menuItemMore.MenuItems.Add(this.menuItemBatchDelete);
			this.menuItemMore.Text = "更多F2" ;
			this.menuItemMore.Click += new System.EventHandler(this.menuItemMore_Click) ;
			 
			// menuItemDetails
			//
			this.menuItemDetails.Text = "详情" ;
			this.menuItemDetails.Click += new System.EventHandler(this.menuItemDetails_Click) ;
			 
			// menuItemModify
			//
			this.menuItemModify.Text = "修改" ;
			this.menuItemModify.Click += new System.EventHandler(this.menuItemModify_Click) ;
			 
			// menuItemDel
			//
			this.menuItemDel.Text = "删除" ;
			this.menuItemDel.Click += new System.EventHandler(this.menuItemDel_Click) ;
			 
			// menuItemQuery
			//
			this.menuItemQuery.Text = "查询" ;
			this.menuItemQuery.Click += new System.EventHandler(this.menuItemQuery_Click) ;
			 
			// menuItemBatchDelete
			//
			this.menuItemBatchDelete.Text = "批量删除" ;
			this.menuItemBatchDelete.Click += new System.EventHandler(this.menuItemBatchDelete_Click) ;
			 
			// buttonNext
			//
			this.buttonNext.ForeColor = System.Drawing.Color.Red;
			this.buttonNext.Location = new System.Drawing.Point(157, 2) ;
			this.buttonNext.Name = "buttonNext" ;
			this.buttonNext.Size = new System.Drawing.Size(43, 20) ;
			this.buttonNext.TabIndex = 3 ;
			this.buttonNext.Text = "下翻>" ;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click) ;
			 
			// panelBottom
			//
			this.panelBottom.BackColor = System.Drawing.SystemColors.Control;
			this.panelBottom.Controls.Add(this.labelPageNum);
			this.panelBottom.Controls.Add(this.buttonNext);
			this.panelBottom.Controls.Add(this.buttonLast);
			this.panelBottom.Controls.Add(this.buttonBack);
			this.panelBottom.Controls.Add(this.buttonFirst);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 285) ;
			this.panelBottom.Name = "panelBottom" ;
			this.panelBottom.Size = new System.Drawing.Size(240, 25) ;
			 
			// buttonLast
			//
			this.buttonLast.ForeColor = System.Drawing.Color.Red;
			this.buttonLast.Location = new System.Drawing.Point(202, 2) ;
			this.buttonLast.Name = "buttonLast" ;
			this.buttonLast.Size = new System.Drawing.Size(37, 20) ;
			this.buttonLast.TabIndex = 2 ;
			this.buttonLast.Text = "尾 页" ;
			this.buttonLast.Click += new System.EventHandler(this.buttonLast_Click) ;
			 
			// buttonBack
			//
			this.buttonBack.ForeColor = System.Drawing.Color.Red;
			this.buttonBack.Location = new System.Drawing.Point(40, 2) ;
			this.buttonBack.Name = "buttonBack" ;
			this.buttonBack.Size = new System.Drawing.Size(43, 20) ;
			this.buttonBack.TabIndex = 1 ;
			this.buttonBack.Text = "<上翻" ;
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click) ;
			 
			// buttonFirst
			//
			this.buttonFirst.ForeColor = System.Drawing.Color.Red;
			this.buttonFirst.Location = new System.Drawing.Point(1, 2) ;
			this.buttonFirst.Name = "buttonFirst" ;
			this.buttonFirst.Size = new System.Drawing.Size(37, 20) ;
			this.buttonFirst.TabIndex = 0 ;
			this.buttonFirst.Text = "首 页" ;
			this.buttonFirst.Click += new System.EventHandler(this.buttonFirst_Click) ;
			 
			// FormPersonList
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 310) ;
			this.ControlBox = false;
			this.Controls.Add(this.dataGridPerson);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.panelBottom);
			this.Menu = this.mainMenu;
			this.Name = "FormPersonList";
			this.Text = "人员信息";
			this.Load += new System.EventHandler(this.FormPersonList_Load) ;
			this.Closed += new System.EventHandler(this.FormPersonList_Closed) ;
			this.panelTop.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
        #endregion

        /// <summary>
        /// FORM_OTHER switches reloadmenu to the reduced menu; any other value gets the full menu
        /// for the checked view.
        /// </summary>
        public enum FormType {
            FORM_SELF = 0,
            FORM_OTHER = 1
        }
    }
}
