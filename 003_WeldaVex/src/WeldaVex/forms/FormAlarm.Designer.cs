using System.Windows.Forms;
using WeldaVex.impl;
namespace WeldaVex.forms
{
    public class FormAlarm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu;
        private MenuItem menuItemBack;
        private MenuItem menuItemDel;
        private Panel panelBottom;
        private Label labelPageNum;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonLast;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonFirst;
        private System.Windows.Forms.DataGrid dataGridAlarm;
        private DataGridTableStyle tableStyleList;
        private MenuItem menuItemDetails;
        private MenuItem menuItemDelete;
        private Panel panelTop;
        private RadioButton radioBtnPerson;
        private RadioButton radioBtnCar;
        private Label labelTitle;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemDel = new System.Windows.Forms.MenuItem();
            this.menuItemDetails = new System.Windows.Forms.MenuItem();
            this.menuItemDelete = new System.Windows.Forms.MenuItem();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.labelPageNum = new System.Windows.Forms.Label();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonLast = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonFirst = new System.Windows.Forms.Button();
            this.dataGridAlarm = new System.Windows.Forms.DataGrid();
            this.tableStyleList = new System.Windows.Forms.DataGridTableStyle();
            this.panelTop = new System.Windows.Forms.Panel();
            this.radioBtnPerson = new System.Windows.Forms.RadioButton();
            this.radioBtnCar = new System.Windows.Forms.RadioButton();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelBottom.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemBack);
            this.mainMenu.MenuItems.Add(this.menuItemDel);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "返回F1";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // menuItemDel
            // 
            this.menuItemDel.MenuItems.Add(this.menuItemDetails);
            this.menuItemDel.MenuItems.Add(this.menuItemDelete);
            this.menuItemDel.Text = "更多F2";
            // 
            // menuItemDetails
            // 
            this.menuItemDetails.Text = "[&1]比对详情";
            this.menuItemDetails.Click += new System.EventHandler(this.menuItemDetails_Click);
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Text = "[&2]删除";
            this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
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
            this.labelPageNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            // dataGridAlarm
            // 
            this.dataGridAlarm.BackgroundColor = System.Drawing.Color.White;
            this.dataGridAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridAlarm.HeaderForeColor = System.Drawing.Color.Red;
            this.dataGridAlarm.Location = new System.Drawing.Point(0, 38);
            this.dataGridAlarm.Name = "dataGridAlarm";
            this.dataGridAlarm.PreferredRowHeight = 27;
            this.dataGridAlarm.ReadOnly = true;
            this.dataGridAlarm.SelectionBackColor = System.Drawing.Color.Red;
            this.dataGridAlarm.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridAlarm.Size = new System.Drawing.Size(240, 243);
            this.dataGridAlarm.TabIndex = 5;
            this.dataGridAlarm.TableStyles.Add(this.tableStyleList);
            this.dataGridAlarm.CurrentCellChanged += new System.EventHandler(this.dataGridAlarm_CurrentCellChanged);
            // 
            // tableStyleList
            // 
            this.tableStyleList.MappingName = "table";
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.SystemColors.Info;
            this.panelTop.Controls.Add(this.radioBtnPerson);
            this.panelTop.Controls.Add(this.radioBtnCar);
            this.panelTop.Controls.Add(this.labelTitle);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(240, 38);
            // 
            // radioBtnPerson
            // 
            this.radioBtnPerson.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.radioBtnPerson.Location = new System.Drawing.Point(92, 17);
            this.radioBtnPerson.Name = "radioBtnPerson";
            this.radioBtnPerson.Size = new System.Drawing.Size(80, 20);
            this.radioBtnPerson.TabIndex = 2;
            this.radioBtnPerson.TabStop = false;
            this.radioBtnPerson.Text = "人员信息";
            this.radioBtnPerson.CheckedChanged += new System.EventHandler(this.radioBtnPerson_CheckedChanged);
            // 
            // radioBtnCar
            // 
            this.radioBtnCar.Checked = true;
            this.radioBtnCar.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.radioBtnCar.Location = new System.Drawing.Point(3, 17);
            this.radioBtnCar.Name = "radioBtnCar";
            this.radioBtnCar.Size = new System.Drawing.Size(83, 20);
            this.radioBtnCar.TabIndex = 1;
            this.radioBtnCar.Text = "车辆信息";
            this.radioBtnCar.CheckedChanged += new System.EventHandler(this.radioBtnCar_CheckedChanged);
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
            this.labelTitle.Text = "共100条记录";
            // 
            // FormAlarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.dataGridAlarm);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelBottom);
            this.Menu = this.mainMenu;
            this.Name = "FormAlarm";
            this.Text = "报警信息";
            this.Load += new System.EventHandler(this.FormAlarm_Load);
            this.Closed += new System.EventHandler(this.FormAlarm_Closed);
            this.panelBottom.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private const int PAGE_SIZE = 10;
        private int pageIndex = 0;
        private int pageCount = 1;
        private int rowCount = 0;

        private void FormAlarm_Load(object sender, System.EventArgs e)
        {
            
            Cursor.Current = Cursors.Default;
           
            this.bindList();
        }

        private void FormAlarm_Closed(object sender, System.EventArgs e)
        {
           
            if (null != this.tableAlarm)
            {
                this.tableAlarm.Dispose();
                this.tableAlarm = null;
            }

            if (null != this.columnId)
            {
                this.columnId.Dispose();
                this.columnId = null;
            }

            if (null != this.columnName)
            {
                this.columnName.Dispose();
                this.columnName = null;
            }

            if (null != this.columnCardId)
            {
                this.columnCardId.Dispose();
                this.columnCardId = null;
            }

            if (null != this.columnUserName)
            {
                this.columnUserName.Dispose();
                this.columnUserName = null;
            }

            if (null != this.columnAlarmTime)
            {
                this.columnAlarmTime.Dispose();
                this.columnAlarmTime = null;
            }

        }

        private void menuItemBack_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void menuItemDetails_Click(object sender, System.EventArgs e)
        {
            if (this.dataGridAlarm.CurrentRowIndex < 0 || this.dataGridAlarm.VisibleRowCount == 0)
            {
                return;
            }

            string currentTableName = dataGridAlarm[dataGridAlarm.CurrentRowIndex, 1].ToString().Trim();
            string currentId = dataGridAlarm[dataGridAlarm.CurrentRowIndex, 2].ToString().Trim();
            string idName = currentTableName;
            string idValue =currentId;
          
            //车辆信息
            if (this.radioBtnCar.Checked)
            {
                FormCmpCarList f = new FormCmpCarList(idValue,idName,true);
                f.ShowDialog();
                f.Dispose();
                f = null;
            }else//人员信息
            {
                FormCmpList f = new FormCmpList(currentTableName, currentId,true);
                f.ShowDialog();
                f.Dispose();
                f = null;
            }
            
        }

        private void menuItemDelete_Click(object sender, System.EventArgs e)
        {
            if (this.dataGridAlarm.CurrentRowIndex < 0 || this.dataGridAlarm.VisibleRowCount == 0)
            {
                MessageBox.Show("请选择要删除的记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            DialogResult dr = MessageBox.Show("确定要删除吗？", "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                bool flag = false;
                string currentId = dataGridAlarm[dataGridAlarm.CurrentRowIndex, 0].ToString().Trim();
                string currentTableName = dataGridAlarm[dataGridAlarm.CurrentRowIndex, 1].ToString().Trim();
                 string currentCompareId = dataGridAlarm[dataGridAlarm.CurrentRowIndex, 2].ToString().Trim();
                 string idName = currentTableName;
                 string idValue = currentCompareId;
                
                //车辆信息
                if (radioBtnCar.Checked)
                {
                    flag = Alarm.deleteCarAlarm(currentId,idName,idValue);
                }else//人员
                {
                    flag = Alarm.deleteAlarm(currentId,currentTableName, currentCompareId);
                }
               
                Cursor.Current = Cursors.Default;

                if (flag)
                {
                    if (rowCount > 0)
                    {
                        rowCount--;
                    }
                    if ((rowCount) % PAGE_SIZE == 0)
                    {
                        if (pageCount > 1)
                        {
                            pageCount--;
                        }
                        if (pageIndex > 0 && pageIndex >= pageCount)
                        {
                            pageIndex--;
                        }
                    }

                    this.bindList();
                    MessageBox.Show("删除成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show("删除失败,请重试", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

        private void buttonFirst_Click(object sender, System.EventArgs e)
        {
            pageIndex = 0;
            this.bindList();
            this.buttonFirst.Enabled = false;
            this.buttonBack.Enabled = false;
            this.buttonNext.Enabled = true;
            this.buttonLast.Enabled = true;
        }

        private void buttonBack_Click(object sender, System.EventArgs e)
        {
            if (pageIndex > 0)
            {
                pageIndex--;
            }
            this.bindList();
            this.buttonFirst.Enabled = true;
            if (pageIndex == 0)
            {
                this.buttonFirst.Enabled = false;
            }
            this.buttonBack.Enabled = true;
            if (pageIndex == 0)
            {
                this.buttonBack.Enabled = false;
            }
            this.buttonNext.Enabled = true;
            this.buttonLast.Enabled = true;
        }

        private void buttonNext_Click(object sender, System.EventArgs e)
        {
            pageIndex++;
            if (pageIndex == pageCount)
            {
                pageIndex--;
            }
            this.bindList();
            this.buttonFirst.Enabled = true;
            this.buttonBack.Enabled = true;
            this.buttonNext.Enabled = true;
            if (pageIndex == pageCount - 1)
            {
                this.buttonNext.Enabled = false;
            }
            this.buttonLast.Enabled = true;
            if (pageIndex == pageCount - 1)
            {
                this.buttonLast.Enabled = false;
            }
        }

        private void buttonLast_Click(object sender, System.EventArgs e)
        {
            pageIndex = pageCount - 1;
            this.bindList();
            this.buttonFirst.Enabled = true;
            this.buttonBack.Enabled = true;
            this.buttonNext.Enabled = false;
            this.buttonLast.Enabled = false;
        }

        private void bindList()
        {
            Cursor.Current = Cursors.WaitCursor;
            System.Data.DataTable dt = null;
            try
            {
                // Mono's grid keeps the old row selected in a new, shorter list: unselect it first, if the grid still has it.
                if (this.dataGridAlarm.CurrentRowIndex >= 0 && this.dataGridAlarm.CurrentRowIndex < ((System.Data.DataTable)this.dataGridAlarm.DataSource).Rows.Count) this.dataGridAlarm.UnSelect(this.dataGridAlarm.CurrentRowIndex);
                if (this.radioBtnCar.Checked)
                {
                    dt = WeldaVex.impl.Alarm.getCarAlarmList(pageIndex, PAGE_SIZE, ref rowCount);
                    if (dt != null)
                    {
                        int count = dt.Rows.Count;
                        for (int i = 0; i < count; i++)
                        {
                            dt.Rows[i]["F_AlarmTime"] = Utils.DateTime.toLong(dt.Rows[i]["F_AlarmTime"].ToString().Trim());
                        }
                        // The read-only grid adds no rows; Mono's grid throws when an empty list that allows new rows gets the focus.
                        dt.DefaultView.AllowNew = false;
                        this.dataGridAlarm.DataSource = dt;
                        if (rowCount > 0)
                        {
                            this.dataGridAlarm.Select(0);
                        }
                        this.dataGridAlarm.Focus();
                    }
                }
                else
                {
                    dt = WeldaVex.impl.Alarm.getAlarmList(pageIndex, PAGE_SIZE, ref rowCount);
                    if (dt != null)
                    {
                        int count = dt.Rows.Count;
                        for (int i = 0; i < count; i++)
                        {
                            dt.Rows[i]["F_AlarmTime"] = Utils.DateTime.toLong(dt.Rows[i]["F_AlarmTime"].ToString().Trim());
                        }
                        // The read-only grid adds no rows; Mono's grid throws when an empty list that allows new rows gets the focus.
                        dt.DefaultView.AllowNew = false;
                        this.dataGridAlarm.DataSource = dt;
                        if (rowCount > 0)
                        {
                            this.dataGridAlarm.Select(0);
                        }
                        this.dataGridAlarm.Focus();
                    }
                }
                this.pageCount = this.rowCount / PAGE_SIZE;
                if ((this.rowCount) % PAGE_SIZE != 0)
                {
                    this.pageCount++;
                }
                if (this.pageCount == 0)
                {
                    this.pageCount = 1;
                }
                if (this.pageCount == 1)
                {
                    this.buttonFirst.Enabled = false;
                    this.buttonNext.Enabled = false;
                    this.buttonBack.Enabled = false;
                    this.buttonLast.Enabled = false;
                }
                else
                {
                    this.buttonFirst.Enabled = this.pageIndex > 0;
                    this.buttonNext.Enabled = this.pageIndex < this.pageCount - 1;
                    this.buttonBack.Enabled = this.pageIndex > 0;
                    this.buttonLast.Enabled = this.pageIndex < this.pageCount - 1;
                }
            }
            catch (System.Exception e)
            {
                App.MyLog.e("FormAlarm->bindList()"+e.Message);
            }
            finally
            {
                this.labelTitle.Text = "黑名单比对" + (this.radioBtnCar.Checked ? "车辆" : "人员") + "报警信息,共 " + this.rowCount + " 条";
                this.labelPageNum.Text = (this.pageIndex + 1) + "/" + this.pageCount;
                if (dt != null)
                {
                    dt.Dispose();
                    dt = null;
                }
                Cursor.Current = Cursors.Default;
            }
        }
        
        private void dataGridAlarm_CurrentCellChanged(object sender, System.EventArgs e)
        {
            this.dataGridAlarm.Select(this.dataGridAlarm.CurrentCell.RowNumber);
            DataGridCell current = new DataGridCell(this.dataGridAlarm.CurrentCell.RowNumber, 1);
            this.dataGridAlarm.CurrentCell = current;
        }

        private DataGridTableStyle tableAlarm;
        private DataGridColumnStyle columnId;
        private DataGridColumnStyle columnName;
        private DataGridColumnStyle columnCardId;
        private DataGridColumnStyle columnAlarmTime;
        private DataGridColumnStyle columnUserName;

        //车辆列表
        private DataGridTableStyle tableCarAlarm;
        private DataGridColumnStyle columnCarId;
        private DataGridColumnStyle columnOwner;
        private DataGridColumnStyle columnCarNumber;
        private DataGridColumnStyle columnCarAlarmTime;
        private DataGridColumnStyle columnCarUserName;


        public FormAlarm()
        {
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();

            this.tableAlarm = new System.Windows.Forms.DataGridTableStyle();
            this.tableAlarm.MappingName = "table";

            this.columnId = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnId.MappingName = "F_ID";
            this.columnId.HeaderText = "ID";
            this.columnId.Width = 0;
            this.tableAlarm.GridColumnStyles.Add(this.columnId);

            this.columnName = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnName.MappingName = "F_Name";
            this.columnName.HeaderText = "姓名";
            this.columnName.NullText = "未说明";
            this.columnName.Width = 80;
            this.tableAlarm.GridColumnStyles.Add(this.columnName);

            this.columnCardId = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnCardId.MappingName = "F_CardId";
            this.columnCardId.HeaderText = "身份证号";
            this.columnCardId.NullText = "未说明";
            this.columnCardId.Width = 155;
            this.tableAlarm.GridColumnStyles.Add(this.columnCardId);

            this.columnAlarmTime = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnAlarmTime.MappingName = "F_AlarmTime";
            this.columnAlarmTime.HeaderText = "报警时间";
            this.columnAlarmTime.Width = 150;
            this.tableAlarm.GridColumnStyles.Add(this.columnAlarmTime);

            this.columnUserName = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnUserName.MappingName = "F_UserName";
            this.columnUserName.HeaderText = "采集人";
            this.columnUserName.Width = 80;
            this.tableAlarm.GridColumnStyles.Add(this.columnUserName);

            this.tableCarAlarm = new System.Windows.Forms.DataGridTableStyle();
            this.tableCarAlarm.MappingName = "table";

            this.columnCarId = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnCarId.MappingName = "F_ID";
            this.columnCarId.HeaderText = "ID";
            this.columnCarId.Width = 0;
            this.tableCarAlarm.GridColumnStyles.Add(this.columnCarId);

            this.columnOwner = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnOwner.MappingName = "F_HostName";
            this.columnOwner.HeaderText = "车主";
            this.columnOwner.NullText = "未说明";
            this.columnOwner.Width = 80;
            this.tableCarAlarm.GridColumnStyles.Add(this.columnOwner);

            this.columnCarNumber = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnCarNumber.MappingName = "F_CarCode";
            this.columnCarNumber.HeaderText = "车牌号";
            this.columnCarNumber.NullText = "未说明";
            this.columnCarNumber.Width = 155;
            this.tableCarAlarm.GridColumnStyles.Add(this.columnCarNumber);

            this.columnCarAlarmTime = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnCarAlarmTime.MappingName = "F_AlarmTime";
            this.columnCarAlarmTime.HeaderText = "报警时间";
            this.columnCarAlarmTime.Width = 150;
            this.tableCarAlarm.GridColumnStyles.Add(this.columnCarAlarmTime);

            this.columnCarUserName = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnCarUserName.MappingName = "F_UserName";
            this.columnCarUserName.HeaderText = "采集人";
            this.columnCarUserName.Width = 80;
            this.tableCarAlarm.GridColumnStyles.Add(this.columnCarUserName);

            if(this.radioBtnCar.Checked)
            {
                this.dataGridAlarm.TableStyles.Clear();
                this.dataGridAlarm.TableStyles.Add(this.tableCarAlarm);
            }
            else//人名框选中
            {
                this.dataGridAlarm.TableStyles.Clear();
                this.dataGridAlarm.TableStyles.Add(this.tableAlarm);
            }
        }

        private void radioBtnCar_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.radioBtnCar.Checked)
            {
                return;
            }
            this.dataGridAlarm.TableStyles.Clear();
            this.dataGridAlarm.TableStyles.Add(this.tableCarAlarm);
            this.pageIndex = 0;
            this.bindList();
        }

        private void radioBtnPerson_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.radioBtnPerson.Checked)
            {
                return;
            }
            this.dataGridAlarm.TableStyles.Clear();
            this.dataGridAlarm.TableStyles.Add(this.tableAlarm);
            this.pageIndex = 0;
            this.bindList();
        }
    }
}
