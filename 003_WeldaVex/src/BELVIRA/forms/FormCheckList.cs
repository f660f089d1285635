/*
 * Shows check records in a read-only grid, 11 rows per page, with first, previous, next and last
 * buttons, a details view and a cleanup dialog. The constructor installs the column styles and
 * Load triggers the first bindList. Every navigation handler changes pageIndex and then calls
 * bindList, which fetches that page from Check.getCheckList, recomputes pageCount from the
 * returned total and refreshes both labels. The handlers and bindList share pageIndex, pageCount
 * and rowCount, so each handler works from the pageCount left by the previous bindList. The styles
 * built in the constructor are disposed when the form closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Utils;
using WeldaVex.impl;

namespace BELVIRA.forms
{
    public partial class FormCheckList : Form
    {
        /// <summary>
        /// Rows per page; passed to Check.getCheckList and used to derive pageCount from the total
        /// row count.
        /// </summary>
        const int PAGE_SIZE = 11;
        /// <summary>
        /// Zero-based page being shown; the handlers keep it within 0..pageCount-1 before calling
        /// bindList.
        /// </summary>
        private int pageIndex = 0;
        /// <summary>
        /// Starts at 1, and bindList never lets it drop below 1, so pageCount - 1 is always a
        /// usable last index.
        /// </summary>
        private int pageCount = 1;
        /// <summary>
        /// Total matching records, filled by reference from Check.getCheckList and shown in the
        /// title label.
        /// </summary>
        private int rowCount = 0;

        private DataGridTableStyle tableCheck;
        private DataGridColumnStyle columnId;
        private DataGridColumnStyle columnName;
        private DataGridColumnStyle columnCardId;
        private DataGridColumnStyle columnCheckTime;
        private DataGridColumnStyle columnUserName;

        public FormCheckList() {
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();

            #region 列表DataGrid设置
            // A DataGrid applies a table style only to a bound DataTable whose TableName equals
            // the MappingName, so the query result must be named "table" for these columns to
            // show.
            tableCheck = new DataGridTableStyle();
            tableCheck.MappingName = "table";

            columnId = new DataGridTextBoxColumn();
            columnId.MappingName = "F_ID";
            columnId.HeaderText = "ID";
            // Zero width hides the ID but keeps it as column 0, which menuItemDetails reads to
            // open the details form.
            columnId.Width = 0;
            tableCheck.GridColumnStyles.Add(columnId);

            columnName = new DataGridTextBoxColumn();
            columnName.MappingName = "F_Name";
            columnName.HeaderText = "姓名";
            columnName.NullText = "未说明";
            columnName.Width = 72;
            tableCheck.GridColumnStyles.Add(columnName);

            columnCardId = new DataGridTextBoxColumn();
            columnCardId.MappingName = "F_CardId";
            columnCardId.HeaderText = "身份证号";
            columnCardId.NullText = "未说明";
            columnCardId.Width = 155;
            tableCheck.GridColumnStyles.Add(columnCardId);

            columnCheckTime = new DataGridTextBoxColumn();
            columnCheckTime.MappingName = "F_CheckTime";
            columnCheckTime.HeaderText = "核查时间";
            columnCheckTime.Width = 150;
            tableCheck.GridColumnStyles.Add(columnCheckTime);

            columnUserName = new DataGridTextBoxColumn();
            columnUserName.MappingName = "F_UserName";
            columnUserName.HeaderText = "核查人";
            columnUserName.Width = 80;
            tableCheck.GridColumnStyles.Add(columnUserName);

            // Clearing first removes the designer's tableStyleList, which also maps "table", so
            // only this styled version is in the grid.
            this.dataGridCheck.TableStyles.Clear();
            this.dataGridCheck.TableStyles.Add(tableCheck);
            #endregion
        }

        #region 事件函数

        // 窗体加载
        private void FormCheckList_Load(object sender, EventArgs e) {
            // Undoes the wait cursor set at the start of the constructor; bindList then shows its
            // own wait cursor during the query.
            Cursor.Current = Cursors.Default;
            this.bindList();
            // Keeps the on-screen keyboard closed while the read-only list is shown.
            this.inputPanel.Enabled = false;
        }
        
        // 窗体关闭
        private void FormCheckList_Closed(object sender, EventArgs e) {
            if (tableCheck != null) {
                tableCheck.Dispose();
                tableCheck = null;
            }
            if (columnId != null) {
                columnId.Dispose();
                columnId = null;
            }
            if (columnName != null) {
                columnName.Dispose();
                columnName = null;
            }
            if (columnCardId != null) {
                columnCardId.Dispose();
                columnCardId = null;
            }
            if (columnUserName != null) {
                columnUserName.Dispose();
                columnUserName = null;
            }
            if (columnCheckTime != null) {
                columnCheckTime.Dispose();
                columnCheckTime = null;
            }
        }

        // 返回主菜单
        private void menuItemBack_Click(object sender, EventArgs e) {
            this.Close();
        }

        // 查看详情
        private void menuItemDetails_Click(object sender, EventArgs e) {
            // CurrentRowIndex is -1 when nothing is selected and VisibleRowCount is 0 for an empty
            // page; in either case there is no ID to open.
            if (this.dataGridCheck.CurrentRowIndex < 0 || this.dataGridCheck.VisibleRowCount == 0) {
                MessageBox.Show("请选择要查看的记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            // Column 0 is the hidden F_ID column; its trimmed text identifies the record for the
            // details form, which runs modally and is disposed afterwards.
            FormCheckDetails detailsForm = new FormCheckDetails(this.dataGridCheck[this.dataGridCheck.CurrentRowIndex, 0].ToString().Trim());
            detailsForm.ShowDialog();
            detailsForm.Dispose();
            detailsForm = null;
        }

        // 清理核查记录
        private void menuItemClearup_Click(object sender, EventArgs e) {
            FormCheckClearup clearUp = new FormCheckClearup();
            // Only a confirmed cleanup reloads, restarting at page 0 because removed records can
            // leave the current page past the new last page.
            if (clearUp.ShowDialog() == DialogResult.OK) {
                this.pageIndex = 0;
                this.bindList();
            }

            clearUp.Dispose();
            clearUp = null;
        }

        // 首页
        private void buttonFirst_Click(object sender, EventArgs e) {
            this.pageIndex = 0;
            this.bindList();

            // These states are set after bindList returns and override any it chose.
            this.buttonFirst.Enabled = false;
            this.buttonBack.Enabled = false;
            this.buttonNext.Enabled = true;
            this.buttonLast.Enabled = true;
        }

        // 上翻
        private void buttonBack_Click(object sender, EventArgs e) {
            // Clamped at 0, so pressing it on the first page just reloads that page.
            if (this.pageIndex > 0) {
                this.pageIndex--;
            }
            this.bindList();

            this.buttonFirst.Enabled = true;
            // Both backward buttons go off on page 0; the forward buttons come on because a later
            // page was just left.
            if (this.pageIndex == 0) {
                this.buttonFirst.Enabled = false;
            }
            this.buttonBack.Enabled = true;
            if (this.pageIndex == 0) {
                this.buttonBack.Enabled = false;
            }
            this.buttonNext.Enabled = true;
            this.buttonLast.Enabled = true;
        }

        // 下翻
        private void buttonNext_Click(object sender, EventArgs e) {
            // Steps forward, then undoes the step if it passed the end: with pageCount 3 and
            // pageIndex 2 it becomes 3, equals pageCount, and returns to 2.
            this.pageIndex++;
            if (this.pageIndex == this.pageCount) {
                this.pageIndex--;
            }
            this.bindList();

            this.buttonFirst.Enabled = true;
            this.buttonBack.Enabled = true;
            this.buttonNext.Enabled = true;
            // On the last page, index pageCount - 1, both forward buttons are disabled.
            if (this.pageIndex == this.pageCount - 1) {
                this.buttonNext.Enabled = false;
            }
            this.buttonLast.Enabled = true;
            if (this.pageIndex == this.pageCount - 1) {
                this.buttonLast.Enabled = false;
            }
        }

        // 尾页
        private void buttonLast_Click(object sender, EventArgs e) {
            // Uses pageCount from the previous bindList, so the target page is based on the total
            // known at that time.
            this.pageIndex = this.pageCount - 1;
            this.bindList();

            this.buttonFirst.Enabled = true;
            this.buttonBack.Enabled = true;
            this.buttonNext.Enabled = false;
            this.buttonLast.Enabled = false;
        }
        #endregion

        #region 自定义函数
        /// <summary>
        /// 分类分页获取列表
        /// </summary>
        private void bindList() {
            // The finally block restores the default cursor whatever happens in the query.
            Cursor.Current = Cursors.WaitCursor;

            DataTable myTable = null;
            try{
                // Requests one page of PAGE_SIZE rows at pageIndex and receives the overall total
                // in rowCount.
                myTable = Check.getCheckList(this.pageIndex, PAGE_SIZE, ref this.rowCount);
                if (myTable != null) {
                    for (int i = 0, j = myTable.Rows.Count; i < j; i++) {
                        // Each F_CheckTime value is overwritten with its Utils.DateTime.toLong
                        // form before binding, so the grid shows the converted text.
                        myTable.Rows[i]["F_CheckTime"] = Utils.DateTime.toLong(myTable.Rows[i]["F_CheckTime"].ToString().Trim());
                    }

                    // Mono's grid keeps the old row selected in a new, shorter list: unselect it first, if the grid still has it.
                    if (this.dataGridCheck.CurrentRowIndex >= 0 && this.dataGridCheck.CurrentRowIndex < ((DataTable)this.dataGridCheck.DataSource).Rows.Count) this.dataGridCheck.UnSelect(this.dataGridCheck.CurrentRowIndex);
                    // The read-only grid adds no rows; Mono's grid throws when an empty list that allows new rows gets the focus.
                    myTable.DefaultView.AllowNew = false;
                    this.dataGridCheck.DataSource = (DataTable)myTable;
                    // Row 0 is selected only when records exist, since an empty table has no row
                    // to select.
                    if (this.rowCount > 0) {
                        this.dataGridCheck.Select(0);
                    }
                    this.dataGridCheck.Focus();
                }

                // Ceiling division with a floor of 1: 23 rows gives 23 / 11 = 2 plus 1 for the
                // remainder, so 3 pages; 22 rows gives exactly 2; 0 rows gives 0, raised to 1.
                this.pageCount = this.rowCount / PAGE_SIZE;
                if (this.rowCount % PAGE_SIZE != 0) {
                    this.pageCount++;
                }
                if (this.pageCount == 0) {
                    this.pageCount = 1;
                }
                // Only the single-page case and page 0 set button states here; for other pages the
                // calling handler sets them after this returns.
                if (pageCount == 1) {
                    this.buttonFirst.Enabled = false;
                    this.buttonNext.Enabled = false;
                    this.buttonBack.Enabled = false;
                    this.buttonLast.Enabled = false;
                } else if (this.pageIndex == 0) {
                    this.buttonFirst.Enabled = false;
                    this.buttonNext.Enabled = true;
                    this.buttonBack.Enabled = false;
                    this.buttonLast.Enabled = true;
                }
            } catch (Exception e) {
                // Errors are logged and swallowed; the grid keeps whatever it held before.
                App.MyLog.e("FormCheckList->bindList()" + e.Message);
            } finally{
                // Runs even after a failure, so the labels then may show counts from an earlier
                // query; page 2 of 3 reads "2/3".
                this.labelTitle.Text = "截止目前,您已核查 " + this.rowCount + " 人";
                this.labelPageNum.Text = (this.pageIndex + 1) + "/" + this.pageCount;

                if(myTable != null){
                    myTable.Dispose();
                    myTable = null;
                }

                Cursor.Current = Cursors.Default;
            }
        }

        // 改变datagrid选中时的行列
        private void dataGridCheck_CurrentCellChanged(object sender, EventArgs e) {
            // Highlights the whole row of the new current cell, then moves the current cell to
            // column 1, the name column, so the hidden ID column does not stay current.
            this.dataGridCheck.Select(this.dataGridCheck.CurrentCell.RowNumber);
            DataGridCell cell = new DataGridCell(this.dataGridCheck.CurrentCell.RowNumber, 1);
            this.dataGridCheck.CurrentCell = cell;
        }
        #endregion
    }
}
