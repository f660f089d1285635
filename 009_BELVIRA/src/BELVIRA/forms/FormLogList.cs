/*
 * Shows the system log one page at a time in a grid, PAGE_SIZE rows per page. The constructor
 * builds a table style for the LogId, Level, Time and Content columns, and Load runs the first
 * bindList. bindList asks SysLog.getLogList for the page at pageIndex under the current filter,
 * rewrites the Time and Level cells for display, binds the table, and recomputes pageCount from
 * the total row count it gets back. The paging buttons and the query dialog only change pageIndex
 * or filter and then call bindList again.
 */
using System;
using System.Windows.Forms;
using BELVIRA.impl;
using Utils;
using App;
using System.Data;

namespace BELVIRA.forms {
    public partial class FormLogList : Form {
        /// <summary>
        /// The wait cursor shown while the form is built is reset in FormLogList_Load.
        /// </summary>
        public FormLogList() {
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
            //表格
            tableLog = new DataGridTableStyle();
            tableLog.MappingName = "table";
            columnId = new DataGridTextBoxColumn();
            columnId.MappingName = "LogId";
            columnId.HeaderText = "ID";
            // Width 0 hides the ID column, but it stays column 0, which menuItemDetails_Click
            // reads to open the details form.
            columnId.Width = 0;
            tableLog.GridColumnStyles.Add(columnId);
            columnLevel = new DataGridTextBoxColumn();
            columnLevel.MappingName = "Level";
            columnLevel.HeaderText = "日志类型";
            columnLevel.Width = 70;
            tableLog.GridColumnStyles.Add(columnLevel);
            columnTime = new DataGridTextBoxColumn();
            columnTime.MappingName = "Time";
            columnTime.HeaderText = "日志时间";
            columnTime.Width = 145;
            tableLog.GridColumnStyles.Add(columnTime);
            columnContent = new DataGridTextBoxColumn();
            columnContent.MappingName = "Content";
            columnContent.HeaderText = "日志内容";
            columnContent.Width = 500;
            tableLog.GridColumnStyles.Add(columnContent);
            // Clearing removes the style the designer added, so tableLog is the only style the
            // grid has; it applies only to a bound table named "table".
            dataGridLog.TableStyles.Clear();
            dataGridLog.TableStyles.Add(tableLog);
        }

        private void FormLogList_Load(object sender, EventArgs e) {
            Cursor.Current = Cursors.Default;
            bindList();
        }

        /// <summary>
        /// Disposes the table and column styles built in the constructor and nulls each field, so a
        /// second run skips them instead of disposing them twice.
        /// </summary>
        private void FormLogList_Closed(object sender, EventArgs e) {
            if (tableLog != null) {
                tableLog.Dispose();
                tableLog = null;
            }

            if (columnId != null) {
                columnId.Dispose();
                columnId = null;
            }

            if (columnLevel != null) {
                columnLevel.Dispose();
                columnLevel = null;
            }

            if (columnTime != null) {
                columnTime.Dispose();
                columnTime = null;
            }

            if (columnContent != null) {
                columnContent.Dispose();
                columnContent = null;
            }
        }

        private void menuItemBack_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void menuItemDetails_Click(object sender, EventArgs e) {
            // CurrentRowIndex is negative when no row is current, for example when the page is
            // empty.
            if (dataGridLog.CurrentRowIndex < 0) {
                MessageBox.Show("请选择要查看的日志记录", "注意",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            // Cell 0 of the current row is the hidden LogId, which is passed trimmed to the
            // details form.
            FormLogDetails dl = new FormLogDetails(dataGridLog[dataGridLog.CurrentRowIndex, 0].ToString().Trim());
            dl.ShowDialog();
            dl.Dispose();
            dl = null;
        }

        private void menuItemQuery_Click(object sender, EventArgs e) {
            FormLogFind dl = new FormLogFind();

            //子窗口按确定返回
            if (dl.ShowDialog() == DialogResult.OK) {
                // The page resets to 0 because the old index may lie past the last page of the new
                // result set.
                filter = dl.whereCase;
                pageIndex = 0;
                bindList();
            }

            dl.Dispose();
            dl = null;
        }

        private void buttonFirst_Click(object sender, EventArgs e) {
            pageIndex = 0;
            bindList();

            buttonFirst.Enabled = false;
            buttonBack.Enabled = false;
            buttonNext.Enabled = true;
            buttonLast.Enabled = true;
        }

        private void buttonBack_Click(object sender, EventArgs e) {
            // Stays at 0 on the first page, so the click only reloads that page.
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
            // Going past the end is undone: with pageCount 3 and pageIndex 2, the index becomes 3,
            // equals pageCount, and drops back to 2.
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
            // bindList keeps pageCount at least 1, so this index is never negative.
            pageIndex = pageCount - 1;
            bindList();

            buttonFirst.Enabled = true;
            buttonBack.Enabled = true;
            buttonNext.Enabled = false;
            buttonLast.Enabled = false;
        }

        /// <summary>
        /// 绑定数据表格的
        /// </summary>
        private void bindList() {
            Cursor.Current = Cursors.WaitCursor;
            DataTable dt = null;
            try {
                // rowCount is passed by ref and comes back as the total number of matching
                // records, not just this page's rows.
                dt = SysLog.getLogList(filter, pageIndex, PAGE_SIZE, ref rowCount);

                //显示到表格
                if (dt != null) {
                    // Cells are overwritten in place before binding, so the grid shows the
                    // converted Time and the Level label. A Level of "E" becomes the exception
                    // label and any other value the run label.
                    int n = dt.Rows.Count;
                    for (int i = 0; i < n; i++) {
                        //时间Long转换成时间字符串
                        dt.Rows[i]["Time"] = Utils.DateTime.toLong(dt.Rows[i]["Time"].ToString().Trim());

                        //日志类型
                        dt.Rows[i]["Level"] = (dt.Rows[i]["Level"].ToString().Trim() == "E") ? "异常日志" : "运行日志";
                    }

                    // Mono's grid keeps the old row selected in a new, shorter list: unselect it first.
                    if (dataGridLog.CurrentRowIndex >= 0) dataGridLog.UnSelect(dataGridLog.CurrentRowIndex);
                    // Any row still selected was unselected just above, before the new table
                    // replaces the old one.
                    dataGridLog.DataSource = dt;

                    //默认选择第一条记录
                    if (rowCount > 0) {
                        // This tests the total rowCount, not the number of rows on this page.
                        dataGridLog.Select(0);
                    }

                    //焦点放在数据表格上
                    dataGridLog.Focus();
                }

                //计算最大页数
                pageCount = rowCount / PAGE_SIZE;
                // Ceiling division: 23 rows give 23 / 11 = 2, and the remainder 1 makes it 3
                // pages.
                if (rowCount % PAGE_SIZE != 0) {
                    pageCount++;
                }

                // With 0 rows the page count is forced to 1, so the label reads "1/1" rather than
                // "1/0".
                if (pageCount == 0) {
                    pageCount = 1;
                }

                // Only the single-page case and page 0 are handled here; the paging handlers set
                // the button states themselves after calling bindList.
                if (pageCount == 1) {
                    buttonFirst.Enabled = false;
                    buttonNext.Enabled = false;
                    buttonBack.Enabled = false;
                    buttonLast.Enabled = false;
                } else if (pageIndex == 0) {
                    buttonFirst.Enabled = false;
                    buttonNext.Enabled = true;
                    buttonBack.Enabled = false;
                    buttonLast.Enabled = true;
                }
            } catch (Exception ex) {
                // After an error the finally block still updates both labels, using whatever
                // rowCount and pageCount held at that point.
                MyLog.e("FormLogList->bindList()" + ex.Message);
            } finally {
                labelTitle.Text = "系统日志,共 " + rowCount + " 条";
                labelPageNum.Text = (pageIndex + 1) + "/" + pageCount;

                // The table is disposed right after it is bound to the grid.
                if (dt != null) {
                    dt.Dispose();
                    dt = null;
                }

                Cursor.Current = Cursors.Default;
            }
        }

        private void dataGridLog_CurrentCellChanged(object sender, EventArgs e) {
            // Each cell change selects the whole row and moves the current cell to column 1,
            // keeping the cursor off the hidden ID column.
            dataGridLog.Select(dataGridLog.CurrentCell.RowNumber);
            DataGridCell cell = new DataGridCell(dataGridLog.CurrentCell.RowNumber, 1);
            dataGridLog.CurrentCell = cell;
        }
    }
}
