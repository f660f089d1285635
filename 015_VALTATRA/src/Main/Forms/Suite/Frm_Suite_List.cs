/*
 * Shows the T_SuiteInfo table from Config.db3 in a grid, twelve rows per page, newest F_PersonId
 * first. bindList does all the reading: it recounts the rows, works out the page count, fetches
 * one page with LIMIT/OFFSET and updates the labels. The paging buttons and the left/right arrow
 * keys change pageIndex, call bindList, and then set which buttons are enabled. Detail, add and
 * update open modal forms that are keyed by the id in grid column 0, and delete runs SQL directly.
 * Any change sets IsChange and rebinds the grid. A search stores a WHERE fragment in filter, which
 * every later bindList uses until the next search.
 */
using System;
using System.Windows.Forms;

namespace VALTATRA.Main.Forms.Suite
{
    public partial class Frm_Suite_List : Form
    {
        //每页的数量
        private const int PAGE_SIZE = 12;
        /// <summary>
        /// Add, update and delete set this to true, so the caller can read it after the form closes
        /// and tell whether the table changed.
        /// </summary>
        public bool IsChange = false;

        /// <summary>
        /// Zero-based, so page 1 on screen is index 0.
        /// </summary>
        private int pageIndex = 0; //当前页码
        private int pageCount = 0; //页面总数
        private int rowCount = 0; //总记录数
        private string appDir;
        /// <summary>
        /// A clause that is put straight after the table name in both the count and the page query,
        /// so it must be empty or start with a space and WHERE. bindList clears it in its finally
        /// block, so a search governs only the one bind that queryInfo starts.
        /// </summary>
        private string filter = "";
        private DataGridTableStyle table = null;
        private DataGridColumnStyle suiteId = null;
        private DataGridColumnStyle suiteName = null;
        private DataGridColumnStyle suiteTel = null;

        public Frm_Suite_List()
        {
            InitializeComponent();

            try
            {
                appDir = Utils.Files.getAppDir();
                table = new DataGridTableStyle();
                // A DataGrid applies a table style only when its MappingName equals the bound
                // DataTable's TableName, so the query result must be named "table".
                table.MappingName = "table";
                suiteId = new DataGridTextBoxColumn();
                suiteId.MappingName = "F_PersonId";
                suiteId.HeaderText = "随车人员编号";
                suiteId.Width = -1;
                table.GridColumnStyles.Add(suiteId);
                suiteName = new DataGridTextBoxColumn();
                suiteName.MappingName = "F_Name";
                suiteName.HeaderText = "姓名";
                suiteName.Width = 120;
                table.GridColumnStyles.Add(suiteName);
                suiteTel = new DataGridTextBoxColumn();
                suiteTel.MappingName = "F_TEL";
                suiteTel.HeaderText = "联系电话";
                suiteTel.Width = 160;
                table.GridColumnStyles.Add(suiteTel);
            }
            catch (Exception ex)
            {
                VALTATRA.Public.MsgBox.error(ex.Message);
            }
        }

        /// <summary>
        /// Disabling inputPanel keeps the on-screen keyboard hidden. If pageCount is still zero
        /// after the first bind, the table (or the filter result) is empty, so every paging button
        /// is turned off.
        /// </summary>
        private void Frm_Suite_List_Load(object sender, EventArgs e)
        {
            this.inputPanel.Enabled = false;
            bindList(pageIndex);
            if (pageCount == 0)
            {
                VALTATRA.Public.MsgBox.info("没有随车人员记录");
                lbl_PageNum.Text = "0/0";
                btn_First.Enabled = false;
                btn_Back.Enabled = false;
                btn_Next.Enabled = false;
                btn_Last.Enabled = false;
            }
            
        }

        private void dataGrid_SuiteList_CurrentCellChanged(object sender, EventArgs e)
        {
            // Highlights the whole row, then moves the current cell to column 1, the name column,
            // so the selection follows the focused row.
            this.dataGrid_SuiteList.Select(this.dataGrid_SuiteList.CurrentCell.RowNumber);
            DataGridCell aDataGridCell = new DataGridCell(this.dataGrid_SuiteList.CurrentCell.RowNumber, 1);
            this.dataGrid_SuiteList.CurrentCell = aDataGridCell;
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys arrive here before the grid sees them.
        /// Enter opens the details, and left and right repeat the Back and Next button logic.
        /// </summary>
        private void Frm_Suite_List_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13) //回车键
            {
                details();
            }
            if (e.KeyValue == 37) //左方向键
            {
                if (pageIndex > 0)
                {
                    pageIndex--;
                }
                bindList(pageIndex);
                this.btn_First.Enabled = true;
                if (pageIndex == 0)
                {
                    this.btn_First.Enabled = false;
                }
                this.btn_Back.Enabled = true;
                if (pageIndex == 0)
                {
                    this.btn_Back.Enabled = false;
                }
                this.btn_Next.Enabled = pageIndex < (pageCount - 1);
                this.btn_Last.Enabled = pageIndex < (pageCount - 1);
            }
            if (e.KeyValue == 39) //右方向键
            {
                // Steps forward, then steps back if that passed the last page. For example, with
                // pageCount 3 and pageIndex 2, the index becomes 3, equals pageCount and returns
                // to 2.
                pageIndex++;
                if (pageIndex >= pageCount)
                {
                    pageIndex--;
                }
                bindList(pageIndex);
                this.btn_First.Enabled = pageIndex > 0;
                this.btn_Back.Enabled = pageIndex > 0;
                this.btn_Next.Enabled = true;
                if (pageIndex >= (pageCount - 1))
                {
                    this.btn_Next.Enabled = false;
                }
                this.btn_Last.Enabled = true;
                if (pageIndex >= (pageCount - 1))
                {
                    this.btn_Last.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Disposes the styles that the constructor created and sets each field to null, so a
        /// second Closing does nothing.
        /// </summary>
        private void Frm_Suite_List_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (table != null)
            {
                table.Dispose();
                table = null;
            }
            if (suiteId != null)
            {
                suiteId.Dispose();
                suiteId = null;
            }
            if (suiteName != null)
            {
                suiteName.Dispose();
                suiteName = null;
            }
            if (suiteTel != null)
            {
                suiteTel.Dispose();
                suiteTel = null;
            }
        }

        private void btn_First_Click(object sender, EventArgs e)
        {
            pageIndex = 0;
            bindList(pageIndex);
            btn_First.Enabled = false;
            btn_Back.Enabled = false;
            btn_Next.Enabled = true;
            btn_Last.Enabled = true;
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            if (pageIndex > 0)
            {
                pageIndex--;
            }
            bindList(pageIndex);
            this.btn_First.Enabled = true;
            if (pageIndex == 0)
            {
                this.btn_First.Enabled = false;
            }
            this.btn_Back.Enabled = true;
            if (pageIndex == 0)
            {
                this.btn_Back.Enabled = false;
            }
            this.btn_Next.Enabled = true;
            this.btn_Last.Enabled = true;
        }

        private void btn_Next_Click(object sender, EventArgs e)
        {
            pageIndex++;
            if (pageIndex == pageCount)
            {
                pageIndex--;
            }
            bindList(pageIndex);
            this.btn_First.Enabled = true;
            this.btn_Back.Enabled = true;
            this.btn_Next.Enabled = true;
            if (pageIndex == (pageCount - 1))
            {
                this.btn_Next.Enabled = false;
            }
            this.btn_Last.Enabled = true;
            if (pageIndex == (pageCount - 1))
            {
                this.btn_Last.Enabled = false;
            }
        }

        private void btn_Last_Click(object sender, EventArgs e)
        {
            // Jumps to the last zero-based page; with 25 rows, pageCount is 3 and pageIndex
            // becomes 2.
            pageIndex = pageCount - 1;
            bindList(pageIndex);
            btn_First.Enabled = true;
            btn_Back.Enabled = true;
            btn_Next.Enabled = false;
            btn_Last.Enabled = false;
        }

        private void menu_Back_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void menu_Detail_Click(object sender, EventArgs e)
        {
            details();
        }

        private void menu_Update_Click(object sender, EventArgs e)
        {
            updateInfo();
        }

        private void menu_Delete_Click(object sender, EventArgs e)
        {
            deleteInfo();
        }

        private void menu_Query_Click(object sender, EventArgs e)
        {    
            queryInfo();
        }

        private void menu_Add_Click(object sender, EventArgs e)
        {    
            addInfo();
        }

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

        //绑定记录
        private void bindList(int pageIndex)
        {
            // The cursor in use is saved, so the finally block can restore it whether the queries
            // succeed or fail.
            System.Windows.Forms.Cursor cr = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // With pageIndex 2, start is 24, so OFFSET 24 LIMIT 12 returns rows 25 to 36 in
            // descending id order.
            int start = pageIndex * PAGE_SIZE;
            System.Data.DataTable dtList = null;
            String sql = "SELECT F_PersonId,F_Name,F_TEL" +
                         " FROM T_SuiteInfo" +
                         filter + " ORDER BY F_PersonId DESC" +
                         " LIMIT " + PAGE_SIZE + " OFFSET " + start;

            try
            {
                // The count uses the same filter as the page query, so rowCount and pageCount
                // describe the rows that are actually shown.
                rowCount = int.Parse(DBHelper.SQLite.executeScalar(VALTATRA.Public.PublicVar._AppPath + "\\database\\Config.db3", "SELECT COUNT(0) FROM T_SuiteInfo" + filter));
                // Integer division rounded up: 25 rows gives 25/12 = 2 with remainder 1, so there
                // are 3 pages; 24 rows gives exactly 2.
                pageCount = rowCount / PAGE_SIZE; //PAGE_SIZE:每页面显示的记录数
                if ((rowCount % PAGE_SIZE) != 0)
                {
                    pageCount++;
                }
                #region 按钮
                // Only the single-page case and the first-page case are handled here. On any other
                // page, the caller sets the buttons after bindList returns.
                if (pageCount <= 1)
                {
                    this.btn_First.Enabled = false;
                    this.btn_Next.Enabled = false;
                    this.btn_Back.Enabled = false;
                    this.btn_Last.Enabled = false;
                }
                else
                {
                    if (pageIndex == 0)
                    {
                        this.btn_First.Enabled = false;
                        this.btn_Next.Enabled = true;
                        this.btn_Back.Enabled = false;
                        this.btn_Last.Enabled = true;
                    }
                }
                #endregion
                dtList = (System.Data.DataTable)DBHelper.SQLite.executeQuery(VALTATRA.Public.PublicVar._AppPath + "\\database\\Config.db3", sql);
                if (dtList != null)
                {
                    dataGrid_SuiteList.DataSource = dtList;
                    // The styles are cleared before the one shared style is added, so repeated
                    // binds never add the same style twice.
                    this.dataGrid_SuiteList.TableStyles.Clear();
                    this.dataGrid_SuiteList.TableStyles.Add(table);
                    if (rowCount > 0)
                    {
                        // The grid starts with its first row highlighted, which gives Enter and
                        // the menus a current row to act on.
                        this.dataGrid_SuiteList.Select(0);
                    }
                    this.dataGrid_SuiteList.Focus();
                }
            }
            catch (Exception ex) 
            {
                VALTATRA.Public.MsgBox.error(ex.Message);
            }
            finally
            {
                // Runs even after an error, so both labels show whatever rowCount and pageCount
                // hold by then.
                this.lbl_SuiteCount.Text = "共 " + rowCount + " 条随车人员记录";
                this.lbl_PageNum.Text = (pageIndex + 1) + "/" + pageCount;
                if (dtList != null)
                {
                    dtList.Dispose();
                    dtList = null;
                }
                System.Windows.Forms.Cursor.Current = cr;
            }
        }

        //查看随车人员详情
        private void details()
        {
            // When there are no records, it returns quietly without a prompt.
            if (rowCount <= 0) return;
            if (dataGrid_SuiteList.CurrentRowIndex < 0)
            {
                VALTATRA.Public.MsgBox.alert("请选择要查看的记录");
                return;
            }
            Frm_Suite_Detail frm_SuiteDetail = new Frm_Suite_Detail();
            try
            {
                frm_SuiteDetail.Text = "详情";
                // Column 0 holds F_PersonId; it is trimmed before being passed to the detail form.
                frm_SuiteDetail.suiteId = dataGrid_SuiteList[dataGrid_SuiteList.CurrentRowIndex, 0].ToString().Trim();
                frm_SuiteDetail.ShowDialog();
            }
            finally
            {
                frm_SuiteDetail.Dispose();
                frm_SuiteDetail = null;
            }
        }

        //添加随车人员
        private void addInfo()
        {
            Frm_Suite_Add frm_SuiteAdd = new Frm_Suite_Add();
            try
            {
                frm_SuiteAdd.Text = "添加";
                // Set to false before the dialog opens, so only a true value set inside the dialog
                // counts as a saved record. A cancelled dialog therefore causes no rebind.
                frm_SuiteAdd.isAdd = false;
                frm_SuiteAdd.ShowDialog();
                if (frm_SuiteAdd.isAdd)
                {
                    this.IsChange = true;
                    // After an add, the list goes back to the first page.
                    pageIndex = 0;
                    bindList(pageIndex);
                }
            }
            finally
            {
                frm_SuiteAdd.Dispose();
                frm_SuiteAdd = null;
            }
        }

        //修改随车人员
        private void updateInfo()
        {
            if (rowCount <= 0) return;
            if (dataGrid_SuiteList.CurrentRowIndex < 0)
            {
                VALTATRA.Public.MsgBox.alert("请选择要修改的记录");
                return;
            }
            Frm_Suite_Update frm_SuiteUpdate = new Frm_Suite_Update();
            try
            {
                frm_SuiteUpdate.Text = "修改";
                frm_SuiteUpdate.suiteId = dataGrid_SuiteList[dataGrid_SuiteList.CurrentRowIndex, 0].ToString().Trim();
                frm_SuiteUpdate.ShowDialog();
                // On success the current page is rebound in place, so the user stays where they
                // were.
                if (frm_SuiteUpdate.isUpdate)
                {
                    this.IsChange = true;
                    bindList(pageIndex);
                }
            }
            finally
            {
                frm_SuiteUpdate.Dispose();
                frm_SuiteUpdate = null;
            }
        }

        //删除随车人员
        private void deleteInfo()
        {
            if (rowCount <= 0) return;
            if (dataGrid_SuiteList.CurrentRowIndex < 0)
            {
                VALTATRA.Public.MsgBox.alert("请选择要删除的记录");
                return;
            }

            // Only an OK answer goes on to the delete; any other answer returns with nothing
            // changed.
            DialogResult dr = VALTATRA.Public.MsgBox.confirm("确定要删除吗？");
            if (dr != DialogResult.OK) return;
            System.Windows.Forms.Cursor cr = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                String suiteId = dataGrid_SuiteList[dataGrid_SuiteList.CurrentRowIndex, 0].ToString().Trim();
                // Doubling each single quote keeps an id that contains an apostrophe inside the
                // SQL string literal.
                String sql = "DELETE FROM T_SuiteInfo WHERE F_PersonId='" + suiteId.Replace("'", "''") + "'";
                if (DBHelper.SQLite.executeNonQuery(VALTATRA.Public.PublicVar._AppPath + "\\database\\Config.db3", sql) > 0)
                {
                    if (rowCount > 0)
                    {
                        rowCount--;
                    }
                    // Steps back a page when the delete empties the last page. For example,
                    // with 13 rows and pageIndex 1 showing the one last row, deleting leaves 12,
                    // so pageIndex becomes 0. bindList then asks for OFFSET 0 instead of an empty
                    // page.
                    if (rowCount % PAGE_SIZE == 0 && pageIndex == (pageCount - 1))
                    {
                        if (pageCount > 1)
                        {
                            pageCount--;
                        }
                        if (pageIndex > 0)
                        {
                            pageIndex--;
                        }
                    }
                    IsChange = true;
                    // bindList recounts rowCount and pageCount from the database, so the local
                    // adjustments above matter only for choosing pageIndex.
                    bindList(pageIndex);
                    VALTATRA.Public.MsgBox.info("随车人员记录删除成功");
                }
                else
                {
                    VALTATRA.Public.MsgBox.error("随车人员记录删除失败");
                }
            }
            catch (Exception ex)
            {
                VALTATRA.Public.MsgBox.error(ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = cr;
            }
        }

        //查询随车人员
        private void queryInfo()
        {
            Frm_Suite_Query frm_SuiteQuery = new Frm_Suite_Query();
            try
            {
                frm_SuiteQuery.Text = "查询";
                frm_SuiteQuery.ShowDialog();
                // The query form's filter is taken however the dialog closed. The list then
                // restarts at page 0, because the filtered result may have fewer pages.
                this.filter = frm_SuiteQuery.filter;
                pageIndex = 0;
                bindList(pageIndex);
            }
            finally
            {
                frm_SuiteQuery.Dispose();
                frm_SuiteQuery = null;
            }
        }
    }
}
