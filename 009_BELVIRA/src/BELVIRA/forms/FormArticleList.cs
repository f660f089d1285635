/*
 * Lists the articles recorded for one car in a paged grid on Windows CE, split into a not-uploaded
 * view and an uploaded view chosen by two radio buttons. The constructor builds the grid's table
 * style and a filter on the car id, and Load binds the first page. Every handler that changes the
 * view, the query or the data resets pageIndex where needed and then calls bindList. bindList
 * counts matching rows, derives pageCount, clamps pageIndex and sets the paging buttons, then
 * fetches one page through Article.getList and reformats some columns before binding. reloadmenu
 * and the radio handlers rebuild the More menu from the form type and the upload view, and
 * details, editing, adding, querying and batch deletion happen in modal dialogs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using App;
using DBHelper;
using WeldaVex;
using BELVIRA.impl;
using Microsoft.WindowsCE.Forms;
using Utils;

namespace BELVIRA.forms
{
    /// <summary>
    ///		物品信息
    /// </summary>
    public class FormArticleList : Form
    {
        /// <summary>
        /// 窗口类型
        /// </summary>
        public enum FormType
        {
            /// <summary>
            /// FORM_OTHER makes reloadmenu hide the add button and cut the More menu down to
            /// details and query; any other value gets the full editing menu.
            /// </summary>
            FORM_SELF = 0,
            FORM_OTHER = 1
        };
    
        /// <summary>
        /// Owns the InputPanel, which Dispose releases through this container; the grid styles
        /// built in the constructor are released in FormArticleList_Closed instead.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 页码
        /// </summary>
        private System.Windows.Forms.Label labelPageNum;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.Button buttonAddArticle;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.RadioButton radioBtnUpload;
        private System.Windows.Forms.Button buttonLast;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.RadioButton radioBtnNoUpload;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonFirst;
        private System.Windows.Forms.DataGridTextBoxColumn columnID;
        /// <summary>
        /// The menu handlers read column 0 of this grid as the record id and column 1 as the
        /// article type, so they depend on the column order in tableArticle.
        /// </summary>
        private System.Windows.Forms.DataGrid dataGridArticle;
        /// <summary>
        /// The constructor removes this designer style and its columns with TableStyles.Clear, so
        /// only tableArticle is used to display rows.
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle tableStyleList;
        /// <summary>
        /// 车牌
        /// </summary>
        private System.Windows.Forms.DataGridTextBoxColumn columnCarNumber;
        private System.Windows.Forms.DataGridTextBoxColumn columnBrand;
        private System.Windows.Forms.DataGridTextBoxColumn columnColor;
        private System.Windows.Forms.DataGridTextBoxColumn columnType;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemMore;
        private System.Windows.Forms.MenuItem menuItemDetails;
        private System.Windows.Forms.MenuItem menuItemModify;
        private System.Windows.Forms.MenuItem menuItemDel;
        private System.Windows.Forms.MenuItem menuItemQuery;
        private System.Windows.Forms.MenuItem menuItemBatchDelete;
        private InputPanel inputPanel;
        /// <summary>
        /// 页码
        /// </summary>
        private int pageIndex;
        /// <summary>
        /// 每页条数
        /// </summary>
        private const int PAGE_SIZE = 10;
        /// <summary>
        /// 记录总数
        /// </summary>
        private int rowCount;
        /// <summary>
        /// Set once by the constructor and read only by reloadmenu.
        /// </summary>
        private FormType formType;
        /// <summary>
        /// 表格样式
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle tableArticle;
        /// <summary>
        /// 列
        /// </summary>
        private DataGridColumnStyle columnId;
        private DataGridColumnStyle columnArticleType;
        private DataGridColumnStyle columnNum;
        private DataGridColumnStyle columnUnit;
        private DataGridColumnStyle columnAddTime;
        private DataGridColumnStyle columnUploadTime;
        /// <summary>
        /// Starts at 1, and each bindList recomputes it as ceiling(rowCount / PAGE_SIZE) with a
        /// minimum of 1; the paging handlers use it to keep pageIndex within 0 to pageCount-1.
        /// </summary>
        private int pageCount = 1;
        /// <summary>
        /// 车辆ID
        /// </summary>
        private string carId = "";
        /// <summary>
        /// Holds the last article-type and drug-type values returned by FormArticleQuery; they are
        /// passed into the next query dialog, and an empty string adds no condition.
        /// </summary>
        private string articleType = "";
        private string drugType = "";
        /// <summary>
        /// SQL fragment starting with AND that bindList appends after WHERE 1=1 and passes to
        /// Article.getList; it always begins with the car id condition and is rebuilt, not
        /// extended, on each query.
        /// </summary>
        private string filter = "";

        /// <summary>
        ///  清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components may still be null if InitializeComponent has not run.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器支持的代码
        /// <summary>
        ///  设计器支持所需的方法 - 不要使用代码编辑器修改
        ///  此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container(); 
            this.labelPageNum = new System.Windows.Forms.Label();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItemMore = new System.Windows.Forms.MenuItem();
            this.menuItemDetails = new System.Windows.Forms.MenuItem();
            this.menuItemModify = new System.Windows.Forms.MenuItem();
            this.menuItemDel = new System.Windows.Forms.MenuItem();
            this.menuItemQuery = new System.Windows.Forms.MenuItem();
            this.menuItemBatchDelete = new System.Windows.Forms.MenuItem();
            this.buttonAddArticle = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.radioBtnUpload = new System.Windows.Forms.RadioButton();
            this.buttonLast = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.radioBtnNoUpload = new System.Windows.Forms.RadioButton();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonFirst = new System.Windows.Forms.Button();
            this.columnID = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridArticle = new System.Windows.Forms.DataGrid();
            this.tableStyleList = new System.Windows.Forms.DataGridTableStyle();
            this.columnCarNumber = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnBrand = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnColor = new System.Windows.Forms.DataGridTextBoxColumn();
            this.columnType = new System.Windows.Forms.DataGridTextBoxColumn();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPageNum
            // 
            this.labelPageNum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPageNum.ForeColor = System.Drawing.Color.Red;
            this.labelPageNum.Location = new System.Drawing.Point(84, 5);
            this.labelPageNum.Name = "labelPageNum";
            this.labelPageNum.Size = new System.Drawing.Size(71, 17);
            this.labelPageNum.Text = "1000/1000";
            this.labelPageNum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemExit);
            this.mainMenu.MenuItems.Add(this.menuItemMore);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Text = "退出F1";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemMore
            // 
            this.menuItemMore.MenuItems.Add(this.menuItemDetails);
            this.menuItemMore.MenuItems.Add(this.menuItemModify);
            this.menuItemMore.MenuItems.Add(this.menuItemDel);
            this.menuItemMore.MenuItems.Add(this.menuItemQuery);
            this.menuItemMore.MenuItems.Add(this.menuItemBatchDelete);
            this.menuItemMore.Text = "更多F2";
            // 
            // menuItemDetails
            // 
            this.menuItemDetails.Text = "详情";
            this.menuItemDetails.Click += new System.EventHandler(this.menuItemDetails_Click);
            // 
            // menuItemModify
            // 
            this.menuItemModify.Text = "修改";
            this.menuItemModify.Click += new System.EventHandler(this.menuItemModify_Click);
            // 
            // menuItemDel
            // 
            this.menuItemDel.Text = "删除";
            this.menuItemDel.Click += new System.EventHandler(this.menuItemDel_Click);
            // 
            // menuItemQuery
            // 
            this.menuItemQuery.Text = "查询";
            this.menuItemQuery.Click += new System.EventHandler(this.menuItemQuery_Click);
            // 
            // menuItemBatchDelete
            // 
            this.menuItemBatchDelete.Text = "批量删除";
            this.menuItemBatchDelete.Click += new System.EventHandler(this.menuItemBatchDelete_Click);
            // 
            // buttonAddArticle
            // 
            this.buttonAddArticle.BackColor = System.Drawing.Color.Coral;
            this.buttonAddArticle.ForeColor = System.Drawing.Color.White;
            this.buttonAddArticle.Location = new System.Drawing.Point(140, 17);
            this.buttonAddArticle.Name = "buttonAddArticle";
            this.buttonAddArticle.Size = new System.Drawing.Size(99, 20);
            this.buttonAddArticle.TabIndex = 5;
            this.buttonAddArticle.Text = "添加随车物品";
            this.buttonAddArticle.Click += new System.EventHandler(this.buttonAddArticle_Click);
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
            // radioBtnUpload
            // 
            this.radioBtnUpload.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.radioBtnUpload.Location = new System.Drawing.Point(72, 17);
            this.radioBtnUpload.Name = "radioBtnUpload";
            this.radioBtnUpload.Size = new System.Drawing.Size(64, 20);
            this.radioBtnUpload.TabIndex = 2;
            this.radioBtnUpload.TabStop = false;
            this.radioBtnUpload.Text = "已上传";
            this.radioBtnUpload.CheckedChanged += new System.EventHandler(this.radioBtnUpload_CheckedChanged);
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
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.SystemColors.Info;
            this.panelTop.Controls.Add(this.buttonAddArticle);
            this.panelTop.Controls.Add(this.radioBtnUpload);
            this.panelTop.Controls.Add(this.radioBtnNoUpload);
            this.panelTop.Controls.Add(this.labelTitle);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(240, 38);
            // 
            // radioBtnNoUpload
            // 
            this.radioBtnNoUpload.Checked = true;
            this.radioBtnNoUpload.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.radioBtnNoUpload.Location = new System.Drawing.Point(3, 17);
            this.radioBtnNoUpload.Name = "radioBtnNoUpload";
            this.radioBtnNoUpload.Size = new System.Drawing.Size(64, 20);
            this.radioBtnNoUpload.TabIndex = 1;
            this.radioBtnNoUpload.Text = "未上传";
            this.radioBtnNoUpload.CheckedChanged += new System.EventHandler(this.radioBtnNoUpload_CheckedChanged);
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
            this.labelTitle.Text = "物品信息共 100 条";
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
            this.panelBottom.Location = new System.Drawing.Point(0, 285);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(240, 25);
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
            // columnID
            // 
            this.columnID.Format = "";
            this.columnID.FormatInfo = null;
            this.columnID.HeaderText = "F_ID";
            this.columnID.MappingName = "F_ID";
            this.columnID.NullText = "";
            this.columnID.Width = 0;
            // 
            // dataGridArticle
            // 
            this.dataGridArticle.BackgroundColor = System.Drawing.Color.White;
            this.dataGridArticle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridArticle.HeaderForeColor = System.Drawing.Color.Red;
            this.dataGridArticle.Location = new System.Drawing.Point(0, 38);
            this.dataGridArticle.Name = "dataGridArticle";
            this.dataGridArticle.PreferredRowHeight = 27;
            this.dataGridArticle.SelectionBackColor = System.Drawing.Color.Red;
            this.dataGridArticle.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridArticle.Size = new System.Drawing.Size(240, 247);
            this.dataGridArticle.TabIndex = 12;
            this.dataGridArticle.TableStyles.Add(this.tableStyleList);
            this.dataGridArticle.CurrentCellChanged += new System.EventHandler(this.dataGridArticle_CurrentCellChanged);
            // 
            // tableStyleList
            // 
            this.tableStyleList.GridColumnStyles.Add(this.columnCarNumber);
            this.tableStyleList.GridColumnStyles.Add(this.columnBrand);
            this.tableStyleList.GridColumnStyles.Add(this.columnColor);
            this.tableStyleList.GridColumnStyles.Add(this.columnType);
            this.tableStyleList.GridColumnStyles.Add(this.columnID);
            this.tableStyleList.MappingName = "table";
            // 
            // columnCarNumber
            // 
            this.columnCarNumber.Format = "";
            this.columnCarNumber.FormatInfo = null;
            this.columnCarNumber.HeaderText = "车牌号";
            this.columnCarNumber.MappingName = "F_BuildingAddress";
            this.columnCarNumber.NullText = "无";
            this.columnCarNumber.Width = 100;
            // 
            // columnBrand
            // 
            this.columnBrand.Format = "";
            this.columnBrand.FormatInfo = null;
            this.columnBrand.HeaderText = "车辆品牌";
            this.columnBrand.MappingName = "F_UnitName";
            this.columnBrand.NullText = "无";
            // 
            // columnColor
            // 
            this.columnColor.Format = "";
            this.columnColor.FormatInfo = null;
            this.columnColor.HeaderText = "车辆主色";
            this.columnColor.MappingName = "F_StoreyName";
            this.columnColor.NullText = "(无";
            this.columnColor.Width = 40;
            // 
            // columnType
            // 
            this.columnType.Format = "";
            this.columnType.FormatInfo = null;
            this.columnType.HeaderText = "车辆类型";
            this.columnType.MappingName = "F_RoomName";
            this.columnType.NullText = "无";
            this.columnType.Width = 40;
            // 
            // FormArticleList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.ControlBox = false;
            this.Controls.Add(this.dataGridArticle);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelBottom);
            this.Menu = this.mainMenu;
            this.Name = "FormArticleList";
            this.Text = "物品信息";
            this.Load += new System.EventHandler(this.FormArticleList_Load);
            this.Closed += new System.EventHandler(this.FormArticleList_Closed);
            this.panelTop.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        /// <param name="formType"></param>
        /// <param name="carNumber"></param>
        /// <param name="carId"></param>
        public FormArticleList(FormType formType, string carNumber, string carId)
        {
            // The wait cursor stays on until FormArticleList_Load restores it after the first page
            // is bound.
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
            Text = carNumber + "随车物品";
            // The first filter limits rows to this car; escapeSql doubles any single quote in the
            // id before it goes between quotes.
            filter = "AND F_CARID='" + escapeSql(carId) + "'";
            this.carId = carId;
            this.formType = formType;
            // DataGrid applies a style whose MappingName matches the bound DataTable's TableName,
            // so this style takes effect only for a table named "table".
            this.tableArticle = new DataGridTableStyle();
            tableArticle.MappingName = "table";
            // The id column comes first so that dataGridArticle[row, 0] yields F_ARTICLEID for the
            // details, modify and delete handlers.
            this.columnId = new DataGridTextBoxColumn();
            columnId.MappingName = "F_ARTICLEID";
            columnId.HeaderText = "ID";
            columnId.Width = -1;
            tableArticle.GridColumnStyles.Add(columnId);
            // As the second column, article type is what dataGridArticle[row, 1] returns. The
            // delete confirmation shows that value, and CurrentCellChanged moves the focus to this
            // column.
            this.columnArticleType = new DataGridTextBoxColumn();
            columnArticleType.MappingName = "F_ARTICLETYPE";
            columnArticleType.HeaderText = "物品种类";
            columnArticleType.Width = 100;
            tableArticle.GridColumnStyles.Add(columnArticleType);
            this.columnNum = new DataGridTextBoxColumn();
            columnNum.MappingName = "F_NUM";
            columnNum.HeaderText = "数量";
            columnNum.Width = 65;
            tableArticle.GridColumnStyles.Add(columnNum);
            this.columnUnit = new DataGridTextBoxColumn();
            columnUnit.MappingName = "F_UNIT";
            columnUnit.HeaderText = "单位";
            columnUnit.Width = 60;
            tableArticle.GridColumnStyles.Add(columnUnit);
            this.columnAddTime = new DataGridTextBoxColumn();
            columnAddTime.MappingName = "F_INPUTTIME";
            columnAddTime.HeaderText = "采集时间";
            columnAddTime.Width = 154;
            tableArticle.GridColumnStyles.Add(columnAddTime);
            // reloadmenu and the radio handlers switch this width between -1 and 154; 154 is used
            // only in the uploaded view, where bindList reformats F_UPLOADTIME.
            this.columnUploadTime = new DataGridTextBoxColumn();
            columnUploadTime.MappingName = "F_UPLOADTIME";
            columnUploadTime.HeaderText = "上传时间";
            columnUploadTime.Width = -1;
            tableArticle.GridColumnStyles.Add(columnUploadTime);
            // Removing the designer style here leaves tableArticle as the grid's only style.
            dataGridArticle.TableStyles.Clear();
            dataGridArticle.TableStyles.Add(tableArticle);
            // radioBtnNoUpload starts checked in the designer, so for FORM_SELF the first menu is
            // the not-uploaded one with details, modify, delete and query.
            reloadmenu();
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormArticleList_Load(object sender, EventArgs e)
        {
            // Runs the first count and page query while pageIndex is still 0.
            bindList();
            // Turns the soft input panel off so that it is not up when the list opens.
            inputPanel.Enabled = false;
            Cursor.Current = Cursors.Default;
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormArticleList_Closed(object sender, EventArgs e)
        {
            // These styles were created in the constructor outside the components container, so
            // they are disposed here when the form closes; nulling each one makes a second pass
            // skip it.
            if (tableArticle != null)
            {
                tableArticle.Dispose();
                tableArticle = null;
            }
            if (columnId != null)
            {
                columnId.Dispose();
                columnId = null;
            }
            if (columnArticleType != null)
            {
                columnArticleType.Dispose();
                columnArticleType = null;
            }
            if (columnNum != null)
            {
                columnNum.Dispose();
                columnNum = null;
            }
            if (columnUnit != null)
            {
                columnUnit.Dispose();
                columnUnit = null;
            }
            if (columnAddTime != null)
            {
                columnAddTime.Dispose();
                columnAddTime = null;
            }
            if (columnUploadTime != null)
            {
                columnUploadTime.Dispose();
                columnUploadTime = null;
            }
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioBtnNoUpload_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both radio buttons when the selection moves, so each handler
            // acts only for the button that became checked, and only one bindList runs per switch.
            if (radioBtnNoUpload.Checked)
            {
                menuItemMore.MenuItems.Clear();
                menuItemDetails.Text = "[&1]详情";
                menuItemMore.MenuItems.Add(menuItemDetails);
                menuItemModify.Text = "[&2]修改";
                menuItemMore.MenuItems.Add(menuItemModify);
                menuItemDel.Text = "[&3]删除";
                menuItemMore.MenuItems.Add(menuItemDel);
                menuItemQuery.Text = "[&4]查询";
                menuItemMore.MenuItems.Add(menuItemQuery);
                this.columnUploadTime.Width = -1;
                // reloadmenu rebuilds the menu once more after the items above, so for FORM_OTHER
                // the reduced details-and-query menu replaces them.
                reloadmenu();
                // Returns to page 0 because the other view can have fewer pages than the current
                // page number.
                this.pageIndex = 0;
                bindList();
            }
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioBtnUpload_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnUpload.Checked)
            {
                menuItemMore.MenuItems.Clear();
                menuItemDetails.Text = "[&1]详情";
                menuItemMore.MenuItems.Add(menuItemDetails);
                menuItemDel.Text = "[&2]删除";
                menuItemMore.MenuItems.Add(menuItemDel);
                menuItemQuery.Text = "[&3]查询";
                menuItemMore.MenuItems.Add(menuItemQuery);
                menuItemBatchDelete.Text = "[&4]批量删除";
                menuItemMore.MenuItems.Add(menuItemBatchDelete);
                this.columnUploadTime.Width = 154;
                reloadmenu();
                this.pageIndex = 0;
                bindList();
            }
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAddArticle_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the list is rebound only after it closes, whether or not an
            // article was added.
            using (FormArticle form = new FormArticle(this.carId, FormArticle.FormType.FORM_ADD))
            {
                form.ShowDialog();
            }
            bindList();
            this.inputPanel.Enabled = false;
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFirst_Click(object sender, EventArgs e)
        {
            this.pageIndex = 0;
            this.bindList();
            // bindList already set the paging buttons; these assignments run after it and decide
            // the final state.
            buttonFirst.Enabled = false;
            buttonBack.Enabled = false;
            buttonNext.Enabled = true;
            buttonLast.Enabled = true;
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Going back from page 0 stays on page 0 and still rebinds.
            if (pageIndex > 0)
            {
                --pageIndex;
            }
            bindList();
            buttonFirst.Enabled = true;
            if (pageIndex == 0)
            {
                buttonFirst.Enabled = false;
            }
            buttonBack.Enabled = true;
            if (pageIndex == 0)
            {
                buttonBack.Enabled = false;
            }
            buttonNext.Enabled = true;
            buttonLast.Enabled = true;
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // A step past the last page is undone. With pageCount 3 and pageIndex 2, the increment
            // gives 3, which equals pageCount, so it drops back to 2.
            ++pageIndex;
            if (pageIndex == pageCount)
            {
                pageIndex--;
            }
            bindList();
            buttonFirst.Enabled = true;
            buttonBack.Enabled = true;
            buttonNext.Enabled = true;
            // On the last page (pageIndex == pageCount-1) next and last are disabled; on any
            // earlier page they stay enabled.
            if (pageIndex == pageCount - 1)
            {
                buttonNext.Enabled = false;
            }
            buttonLast.Enabled = true;
            if (pageIndex == pageCount - 1)
            {
                buttonLast.Enabled = false;
            }
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonLast_Click(object sender, EventArgs e)
        {
            // Uses pageCount from the previous bindList; if the count has dropped since then,
            // bindList clamps pageIndex again.
            pageIndex = pageCount - 1;
            bindList();
            buttonFirst.Enabled = true;
            buttonBack.Enabled = true;
            buttonNext.Enabled = false;
            buttonLast.Enabled = false;
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemQuery_Click(object sender, EventArgs e)
        {
            using (FormArticleQuery query = new FormArticleQuery(this.articleType, this.drugType))
            {
                if (query.ShowDialog() == DialogResult.OK)
                {
                    // The dialog's values replace the stored ones only on OK; Cancel keeps the
                    // previous filter and page.
                    this.articleType = query.articleType;
                    this.drugType = query.drugType;
                    // The filter is rebuilt from the car id so that conditions from earlier
                    // queries do not pile up.
                    this.filter = "AND F_CARID='" + escapeSql(this.carId) + "'";
                    if (this.articleType != "")
                    {
                        // LIKE with % on both sides matches the value anywhere in the column, for
                        // example "abc" matches "xabcx".
                        filter += " AND F_ARTICLETYPE LIKE '%" + escapeSql(this.articleType) + "%'";
                    }
                    if (this.drugType != "")
                    {
                        filter += " AND F_DRUGTYPE LIKE '%" + escapeSql(this.drugType) + "%'";
                    }
                    // Returns to page 0 because the filtered result can have fewer pages.
                    this.pageIndex = 0;
                    bindList();
                }
            }
            this.inputPanel.Enabled = false;
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemBatchDelete_Click(object sender, EventArgs e)
        {
            // FormDeleteBatch gets the car id and the article form type; the list is rebound only
            // when it returns OK.
            using (FormDeleteBatch dialog = new FormDeleteBatch(this.carId, FormDeleteBatch.FormType.FORM_ARTICLE))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    bindList();
                }
            }
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemMore_Click(object sender, EventArgs e)
        {
            // Builds the filter the same way as menuItemQuery_Click but does not turn off the
            // input panel afterwards.
            using (FormArticleQuery query = new FormArticleQuery(this.articleType, this.drugType))
            {
                if (query.ShowDialog() == DialogResult.OK)
                {
                    this.articleType = query.articleType;
                    this.drugType = query.drugType;
                    this.filter = "AND F_CARID='" + escapeSql(this.carId) + "'";
                    if (this.articleType != "")
                    {
                        filter += " AND F_ARTICLETYPE LIKE '%" + escapeSql(this.articleType) + "%'";
                    }
                    if (this.drugType != "")
                    {
                        filter += " AND F_DRUGTYPE LIKE '%" + escapeSql(this.drugType) + "%'";
                    }
                    this.pageIndex = 0;
                    bindList();
                }
            }
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemDetails_Click(object sender, EventArgs e)
        {
            // CurrentRowIndex is -1 when no row is current, as on an empty page, and that case
            // shows the warning instead.
            if (this.dataGridArticle.CurrentRowIndex >= 0)
            {
                // Column 0 is F_ARTICLEID in tableArticle, and its trimmed text identifies the
                // record for FormArticle.
                string rowId = this.dataGridArticle[this.dataGridArticle.CurrentRowIndex, 0].ToString().Trim();
                using (FormArticle form = new FormArticle(this.carId, rowId, FormArticle.FormType.FORM_DETAILS))
                {
                    form.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show("请选择要查看的记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemModify_Click(object sender, EventArgs e)
        {
            if (this.dataGridArticle.CurrentRowIndex >= 0)
            {
                string rowId = this.dataGridArticle[this.dataGridArticle.CurrentRowIndex, 0].ToString().Trim();
                using (FormArticle form = new FormArticle(this.carId, rowId, FormArticle.FormType.FORM_EDIT))
                {
                    // The list is rebound only on OK, so a cancelled edit leaves the current page
                    // as it is.
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        bindList();
                    }
                }
                this.inputPanel.Enabled = false;
            }
            else
            {
                MessageBox.Show("请选择要修改的记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemDel_Click(object sender, EventArgs e)
        {
            if (this.dataGridArticle.CurrentRowIndex >= 0)
            {
                // Column 1 holds the article type as bindList reformatted it, and it is used only
                // for the confirmation text and caption.
                string dname = this.dataGridArticle[this.dataGridArticle.CurrentRowIndex, 1].ToString().Trim();
                if (MessageBox.Show("确定要删除" + dname + "的信息吗？", dname, MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Article.delete gets the trimmed id from column 0 and reports success as a
                    // bool.
                    bool result = BELVIRA.impl.Article.delete(this.dataGridArticle[this.dataGridArticle.CurrentRowIndex, 0].ToString().Trim());
                    Cursor.Current = Cursors.Default;
                    if (result)
                    {
                        if (this.rowCount > 0)
                        {
                            this.rowCount--;
                        }
                        // rowCount and pageCount are adjusted here so that pageIndex can step back
                        // when a deletion empties the last page. For example, with rowCount 21,
                        // pageCount 3 and pageIndex 2, the count drops to 20, 20 % 10 is 0,
                        // pageCount becomes 2, and because pageIndex 2 >= 2 it becomes 1. bindList
                        // then recounts from the database.
                        if (this.rowCount % PAGE_SIZE == 0)
                        {
                            if (this.pageCount > 1)
                            {
                                this.pageCount--;
                            }
                            if (this.pageIndex > 0 && this.pageIndex >= this.pageCount)
                            {
                                this.pageIndex--;
                            }
                        }
                        this.bindList();
                        MessageBox.Show("删除成功", "提示", MessageBoxButtons.OK,
                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        MessageBox.Show("删除失败,请重试", "错误", MessageBoxButtons.OK,
                          MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            else
            {
                MessageBox.Show("请选择要删除的记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridArticle_CurrentCellChanged(object sender, EventArgs e)
        {
            // Highlights the whole current row and moves the current cell to column 1, the article
            // type, whichever column was tapped.
            this.dataGridArticle.Select(this.dataGridArticle.CurrentCell.RowNumber);
            DataGridCell dataGridCell = new DataGridCell(this.dataGridArticle.CurrentCell.RowNumber, 1);
            this.dataGridArticle.CurrentCell = dataGridCell;
        }
        /// <summary>
        /// 根据窗口类型重置菜单
        /// </summary>
        private void reloadmenu()
        {
            if (this.formType == FormType.FORM_OTHER)
            {
                this.buttonAddArticle.Visible = false;
                this.menuItemMore.MenuItems.Clear();
                // The [&n] prefixes number the items in menu order; the & makes the digit the
                // item's access key.
                menuItemDetails.Text = "[&1]详情";
                menuItemMore.MenuItems.Add(menuItemDetails);
                menuItemQuery.Text = "[&2]查询";
                menuItemMore.MenuItems.Add(menuItemQuery);
            }
            else
            {
                // For the editing form type the menu depends on the upload view: not-uploaded rows
                // offer modify, while uploaded rows offer batch delete instead.
                menuItemMore.MenuItems.Clear();
                if (radioBtnNoUpload.Checked)
                {
                    menuItemDetails.Text = "[&1]详情";
                    menuItemMore.MenuItems.Add(menuItemDetails);
                    menuItemModify.Text = "[&2]修改";
                    menuItemMore.MenuItems.Add(menuItemModify);
                    menuItemDel.Text = "[&3]删除";
                    menuItemMore.MenuItems.Add(menuItemDel);
                    menuItemQuery.Text = "[&4]查询";
                    menuItemMore.MenuItems.Add(menuItemQuery);
                    this.columnUploadTime.Width = -1;
                }
                else
                {
                    menuItemDetails.Text = "[&1]详情";
                    menuItemMore.MenuItems.Add(menuItemDetails);
                    menuItemDel.Text = "[&2]删除";
                    menuItemMore.MenuItems.Add(menuItemDel);
                    menuItemQuery.Text = "[&3]查询";
                    menuItemMore.MenuItems.Add(menuItemQuery);
                    menuItemBatchDelete.Text = "[&4]批量删除";
                    menuItemMore.MenuItems.Add(menuItemBatchDelete);
                    this.columnUploadTime.Width = 154;
                }
            }
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string escapeSql(string value)
        {
            // Each single quote becomes two, so O'Neil becomes O''Neil and the value stays inside
            // one quoted SQL string; null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// Counts rows for the current filter and upload view, derives pageCount, clamps pageIndex
        /// and sets the paging buttons, then loads and binds one page. Errors are logged, and the
        /// finally block still updates the title and page labels.
        /// </summary>
        private void bindList()
        {
            Cursor.Current = Cursors.WaitCursor;
            DataTable dataTable = null;
            BELVIRA.impl.Article article = new BELVIRA.impl.Article();
            try
            {
                // 查询条数
                string qsql = "SELECT COUNT(0) FROM T_JCZ_CJARTICLE WHERE 1=1 " + this.filter + " AND F_ISUPLOAD=";
                if (radioBtnUpload.Checked)
                {
                    qsql += "'1'";
                }
                else
                {
                    qsql += "'0'";
                }
                // If the scalar cannot be parsed, the exception goes to the catch block and
                // rowCount keeps its old value.
                this.rowCount = int.Parse(SQLite.executeScalar(MyConst.DB_JCZ, null, qsql));
                // This is integer division rounded up: rowCount 23 gives 2 full pages plus 1 for
                // the remaining 3, so pageCount is 3, while rowCount 20 gives exactly 2.
                pageCount = rowCount / PAGE_SIZE;
                if (rowCount % PAGE_SIZE != 0)
                {
                    pageCount++;
                }
                // An empty result still counts as one page, so labelPageNum shows 1/1 and
                // pageIndex stays 0.
                if (pageCount == 0)
                {
                    pageCount = 1;
                }
                // Keeps pageIndex valid after rows disappear, for example through a view switch or
                // a deletion, by moving it to the last page.
                if (pageIndex >= pageCount)
                {
                    pageIndex = pageCount - 1;
                }
                // The button states come from pageCount and pageIndex and are set before the page
                // is fetched.
                if (pageCount == 1)
                {
                    buttonFirst.Enabled = false;
                    buttonNext.Enabled = false;
                    buttonBack.Enabled = false;
                    buttonLast.Enabled = false;
                }
                else if (pageIndex == 0)
                {
                    buttonFirst.Enabled = false;
                    buttonNext.Enabled = true;
                    buttonBack.Enabled = false;
                    buttonLast.Enabled = true;
                }
                else
                {
                    buttonFirst.Enabled = true;
                    buttonBack.Enabled = true;
                    buttonNext.Enabled = pageIndex < pageCount - 1;
                    buttonLast.Enabled = pageIndex < pageCount - 1;
                }
                // Fetches the page for the clamped pageIndex with the same upload flag and filter
                // used in the count.
                dataTable = article.getList(pageIndex, PAGE_SIZE, radioBtnUpload.Checked, filter);

                //转换显示数据
                if (dataTable != null)
                {
                    int count = dataTable.Rows.Count;
                    for (int i = 0; i < count; i++)
                    {
                        // F_ARTICLETYPE and F_UNIT are each trimmed and passed with a single space
                        // to Utils.Text.getAfterStr, and the result replaces the cell before
                        // binding.
                        dataTable.Rows[i]["F_ARTICLETYPE"] = Utils.Text.getAfterStr(dataTable.Rows[i]["F_ARTICLETYPE"].ToString().Trim(), " ");
                        dataTable.Rows[i]["F_UNIT"] = Utils.Text.getAfterStr(dataTable.Rows[i]["F_UNIT"].ToString().Trim(), " ");
                        // Input time is rewritten through Utils.DateTime.toLong; upload time is
                        // rewritten only in the uploaded view, where its column is widened.
                        dataTable.Rows[i]["F_INPUTTIME"] = Utils.DateTime.toLong(dataTable.Rows[i]["F_INPUTTIME"].ToString().Trim());
                        if (radioBtnUpload.Checked)
                        {
                            dataTable.Rows[i]["F_UPLOADTIME"] = Utils.DateTime.toLong(dataTable.Rows[i]["F_UPLOADTIME"].ToString().Trim());
                        }
                    }
                    // Mono's grid keeps the old row selected in a new, shorter list: unselect it first.
                    if (dataGridArticle.CurrentRowIndex >= 0) dataGridArticle.UnSelect(dataGridArticle.CurrentRowIndex);
                    dataGridArticle.DataSource = dataTable;
                    // Row 0 is selected only when rows exist, so an empty grid gets no selection.
                    if (this.rowCount > 0)
                    {
                        dataGridArticle.Select(0);
                    }
                    dataGridArticle.Focus();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged with the method name; the grid keeps whatever it showed
                // before.
                MyLog.e("FormArticleList->bindList()" + ex.Message);
            }
            finally
            {
                // Runs on both success and failure, so the title and page label always show the
                // current rowCount, pageIndex and pageCount.
                if (radioBtnUpload.Checked)
                {
                    labelTitle.Text = "已上传物品信息,共 " + rowCount + " 条";
                }
                else
                {
                    labelTitle.Text = "未上传物品信息,共 " + rowCount + " 条";
                }
                // The page number is shown one-based, so pageIndex 0 of 3 pages reads 1/3.
                labelPageNum.Text = (pageIndex + 1) + "/" + pageCount;
                if (dataTable != null)
                {
                    dataTable.Dispose();
                    dataTable = null;
                }
                article = null;
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
