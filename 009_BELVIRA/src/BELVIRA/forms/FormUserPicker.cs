/*
 * Shows a modal Windows CE picker that lists user records in a read-only grid, so the operator can
 * choose one or delete one. The constructor stores two caller-owned text boxes. Load builds the
 * grid's column styles and then calls bindList, which counts the rows of T_User, loads the list
 * through User.getUserList and binds it. OK copies the chosen row's visible values into those text
 * boxes and passes its hidden password cell to App.MyConfig.setPwd. Delete removes the row by its
 * hidden key and rebinds the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using BELVIRA.impl;
using DBHelper;
using App;


namespace BELVIRA.forms
{
    public class FormUserPicker : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.MenuItem menuItemOK;
        private System.Windows.Forms.Panel panelList;
        private System.Windows.Forms.DataGrid dataGridUsers;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem menuItemDelUser;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.DataGridTableStyle userTable;
        private System.Windows.Forms.DataGridColumnStyle columnId;
        private System.Windows.Forms.DataGridColumnStyle columnUserId;
        private System.Windows.Forms.DataGridColumnStyle columnName;
        private System.Windows.Forms.DataGridColumnStyle columnPwd;
        private System.Windows.Forms.TextBox textBoxUserId;
        private System.Windows.Forms.TextBox textBoxUserName;

        /// <summary>
        /// Latest result of User.getUserList; bindList replaces it on each call, and the grid's
        /// DataSource points to it.
        /// </summary>
        private System.Data.DataTable dataTable;

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // inputPanel was created inside components, so disposing the container also releases
            // it.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.menuItemOK = new System.Windows.Forms.MenuItem();
            this.panelList = new System.Windows.Forms.Panel();
            this.dataGridUsers = new System.Windows.Forms.DataGrid();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemDelUser = new System.Windows.Forms.MenuItem();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelList.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemCancel);
            this.mainMenu.MenuItems.Add(this.menuItemOK);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Text = "取消F1";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // menuItemOK
            // 
            this.menuItemOK.Text = "确定F2";
            this.menuItemOK.Click += new System.EventHandler(this.menuItemOK_Click);
            // 
            // panelList
            // 
            this.panelList.Controls.Add(this.dataGridUsers);
            this.panelList.Controls.Add(this.labelTitle);
            this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelList.Location = new System.Drawing.Point(0, 0);
            this.panelList.Name = "panelList";
            this.panelList.Size = new System.Drawing.Size(240, 306);
            // 
            // dataGridUsers
            // 
            this.dataGridUsers.BackgroundColor = System.Drawing.Color.White;
            this.dataGridUsers.ContextMenu = this.contextMenu;
            this.dataGridUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridUsers.HeaderForeColor = System.Drawing.Color.Red;
            this.dataGridUsers.Location = new System.Drawing.Point(0, 19);
            this.dataGridUsers.Name = "dataGridUsers";
            this.dataGridUsers.PreferredRowHeight = 26;
            this.dataGridUsers.ReadOnly = true;
            this.dataGridUsers.SelectionBackColor = System.Drawing.Color.Red; 
            this.dataGridUsers.SelectionForeColor = System.Drawing.Color.Black; 
            this.dataGridUsers.Size = new System.Drawing.Size(240, 287);
            this.dataGridUsers.TabIndex = 6;
            this.dataGridUsers.CurrentCellChanged += new System.EventHandler(this.dataGridUsers_CurrentCellChanged);
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.Add(this.menuItemDelUser);
            // 
            // menuItemDelUser
            // 
            this.menuItemDelUser.Text = "[&1]删除用户";
            this.menuItemDelUser.Click += new System.EventHandler(this.menuItemDelUser_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.SystemColors.Control;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.Color.Red;
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(240, 19);
            this.labelTitle.Text = "共 100 条记录";
            // 
            // FormUserPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.panelList);
            this.Menu = this.mainMenu;
            this.Name = "FormUserPicker";
            this.Text = "用户";
            this.Load += new System.EventHandler(this.FormUserPicker_Load);
            this.panelList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormUserPicker(
            System.Windows.Forms.TextBox textBoxUserId,
            System.Windows.Forms.TextBox textBoxUserName )
        {
            // The wait cursor stays on through InitializeComponent until FormUserPicker_Load
            // resets it.
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
            // The results are written straight into these caller-owned boxes on OK; the form
            // returns nothing else.
            this.textBoxUserId = textBoxUserId;
            this.textBoxUserName = textBoxUserName;            
        }

        private void FormUserPicker_Load(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.Default;

            this.userTable = new DataGridTableStyle();
            // "table" must match the TableName of the DataTable that getUserList returns, or the
            // grid ignores this style and shows default columns.
            this.userTable.MappingName = "table";

            // The order of these four styles gives the cell indexes the handlers read: 0 key, 1
            // user id, 2 name, 3 password. Width 0 hides a column, but its cells can still be
            // read.
            columnId = new DataGridTextBoxColumn();
            columnId.MappingName = "F_ID";
            columnId.HeaderText = "主键";
            columnId.Width = 0;
            userTable.GridColumnStyles.Add(columnId);

            columnUserId = new DataGridTextBoxColumn();
            columnUserId.MappingName = "F_USER_ID";
            columnUserId.HeaderText = "警员编号";
            columnUserId.Width = 130;
            userTable.GridColumnStyles.Add(columnUserId);

            columnName = new DataGridTextBoxColumn();
            columnName.MappingName = "F_USER_NAME";
            columnName.HeaderText = "警员姓名";
            columnName.Width = 160;
            userTable.GridColumnStyles.Add(columnName);

            columnPwd = new DataGridTextBoxColumn();
            columnPwd.MappingName = "F_USER_PWD";
            columnPwd.HeaderText = "密码";
            columnPwd.Width = 0;
            userTable.GridColumnStyles.Add(columnPwd);            

            // userTable must exist before this call, because bindList attaches it to the grid.
            this.bindList();//获取用户

            // Disabling the InputPanel hides the soft keyboard; the grid needs no typing.
            this.inputPanel.Enabled = false;

        }

        private void FormUserPicker_Closed(object sender, System.EventArgs e)
        {
            // Each null check lets this run before Load has built the styles, or run twice.
            if (this.userTable != null)
            {
                this.userTable.Dispose();
                this.userTable = null;
            }

            if (this.columnId != null)
            {
                this.columnId.Dispose();
                this.columnId = null;
            }
            if (this.columnUserId != null)
            {
                this.columnUserId.Dispose();
                this.columnUserId = null;
            }
            if (this.columnName != null)
            {
                this.columnName.Dispose();
                this.columnName = null;
            }
            if (this.columnPwd != null)
            {
                this.columnPwd.Dispose();
                this.columnPwd = null;
            }
        }


        /// <summary>
        /// 取消
        /// </summary>
        private void menuItemCancel_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes the modal form, and the caller's text boxes stay
            // unchanged.
            this.DialogResult = DialogResult.Cancel;
        }

        private void menuItemOK_Click(object sender, System.EventArgs e)
        {
           
            // With no data, an empty list or no current row, OK does nothing and the dialog stays
            // open.
            if (this.dataGridUsers.DataSource != null && ((DataTable)this.dataGridUsers.DataSource).Rows.Count > 0 && this.dataGridUsers.CurrentRowIndex >= 0)
            {
                // For example, with current row 2, cells [2,1] and [2,2] fill the id and name
                // boxes, and hidden cell [2,3] goes to setPwd.
                this.textBoxUserId.Text = this.dataGridUsers[this.dataGridUsers.CurrentRowIndex, 1].ToString();
                this.textBoxUserName.Text = this.dataGridUsers[this.dataGridUsers.CurrentRowIndex, 2].ToString();
                App.MyConfig.setPwd(this.dataGridUsers[this.dataGridUsers.CurrentRowIndex, 3].ToString());

                this.DialogResult = DialogResult.OK;
            }
        }

        private void dataGridUsers_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // A tap on any cell highlights the whole row and moves the current cell to column 1,
            // so focus never rests on a zero-width column.
            this.dataGridUsers.Select(this.dataGridUsers.CurrentCell.RowNumber);
            DataGridCell cel = new DataGridCell(this.dataGridUsers.CurrentCell.RowNumber, 1);
            this.dataGridUsers.CurrentCell = cel;
        }

        private void menuItemBack_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }



        private void menuItemDelUser_Click(object sender, System.EventArgs e)
        {
            if (this.dataGridUsers == null )
            {
                MessageBox.Show("没有用户信息", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (this.dataGridUsers.CurrentRowIndex < 0)
            {
                // CurrentRowIndex is -1 when no row is current.
                MessageBox.Show("请选中要删除的用户", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return ;
            }
            else if (MessageBox.Show("确定要删除用户\n[" 
                + this.dataGridUsers[this.dataGridUsers.CurrentRowIndex, 1].ToString().Trim() 
                + " - "
                + this.dataGridUsers[this.dataGridUsers.CurrentRowIndex, 2].ToString().Trim()
                +"]吗?"
                , "确认", 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }

            // Deletion uses the hidden key in column 0, not the user id shown in column 1 and in
            // the prompt.
            string userId = this.dataGridUsers[this.dataGridUsers.CurrentRowIndex, 0].ToString();
            if (User.deleteUser(userId))
            {
                // Mono's grid keeps the deleted row selected in the new list: unselect it first.
                this.dataGridUsers.UnSelect(this.dataGridUsers.CurrentRowIndex);
                // Rebinding reloads both the list and the count, so the title follows the
                // deletion.
                this.bindList();
            }
            else
            {
                // If the delete fails, the list is not reloaded and the row stays.
                MessageBox.Show("删除用户失败,请重新再试", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary> 获取用户信息 </summary>
        private void bindList()
        {
            Cursor.Current = Cursors.WaitCursor;

            int totalCount = 0;
            try
            {
                // The title count comes from this query, not from dataTable.Rows.Count. If the
                // query or int.Parse throws, totalCount stays 0.
                string sql = "SELECT COUNT(0) FROM T_User";
                totalCount = int.Parse(SQLite.executeScalar(MyConst.DB_USER, null, sql));

                dataTable = User.getUserList();
                // A null list leaves the previous DataSource and styles in place; the title is
                // still rewritten.
                if (dataTable != null)
                {
                    this.dataGridUsers.DataSource = dataTable;
                    // Clearing first stops repeated bindList calls from adding userTable a second
                    // time.
                    this.dataGridUsers.TableStyles.Clear();
                    this.dataGridUsers.TableStyles.Add(this.userTable);

                    if (dataTable.Rows.Count > 0)
                    {
                        this.dataGridUsers.Select(0);
                    }

                    this.dataGridUsers.Focus();
                }

            }
            catch (Exception ex)
            {
                // The error is logged before it is shown; finally still runs.
                MyLog.e("FormUserPicker->bindList()" + ex.Message);
                MessageBox.Show("获取用户信息错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // This runs on success and failure alike. For a count of "5" it reads "用户信息,共 5
                // 条"; after a failed count it shows 0.
                this.labelTitle.Text = "用户信息,共 " + totalCount + " 条";
                Cursor.Current = Cursors.Default;
            }


        }

    }
    
}
