/*
 * Shows the locally stored vehicle records from table T_JCZ_CJCAR in the App.MyConst.DB_JCZ SQLite
 * database as a grid of ten rows per page. The list is split by an uploaded / not-uploaded radio
 * choice and can be narrowed by an optional plate and brand query. bindList is the one reload
 * path: it counts the matching rows, works out and clamps the page numbers, sets the paging
 * buttons, fetches one page through Car.getList and updates the title and page labels. The paging
 * buttons, the radio buttons, the query and the dialogs that change data all end by calling it.
 * The "more" menu is rebuilt from the selected row: rows whose collector name and ID match the
 * logged-in user's get edit and delete entries, and other rows get only viewing entries.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using BELVIRA.impl;
using Utils;

namespace BELVIRA.forms
{
	public class FormCarList : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Rows per page, used both to derive pageCount from the row count and as the page length
		/// passed to Car.getList.
		/// </summary>
		private const int PAGE_SIZE = 10;
		private System.Windows.Forms.Label labelPageNum;
		private System.Windows.Forms.DataGridTableStyle tableStyleList;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Button buttonLast;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.Button buttonFirst;
		private System.Windows.Forms.Button buttonAddCar;
		private System.Windows.Forms.DataGrid dataGridCar;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.RadioButton radioBtnUpload;
		private System.Windows.Forms.RadioButton radioBtnNoUpload;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemExit;
		/// <summary>
		/// Zero-based page now shown; bindList clamps it to pageCount - 1, and the label shows it
		/// plus one.
		/// </summary>
		private int pageIndex=0;		//页码下标
		/// <summary>
		/// Matching row count from the last successful COUNT query; delete lowers it locally before
		/// the reload counts again.
		/// </summary>
		private int rowCount=0;			//总记录数
		/// <summary>
		/// Page count for rowCount. After bindList it is at least 1, even for zero rows, so an
		/// empty list shows "1/1".
		/// </summary>
		private int pageCount=1;		//总页数
		private System.Windows.Forms.MenuItem menuItemMore;					//更多菜单
		private System.Windows.Forms.DataGridTableStyle tableCar;
		private System.Windows.Forms.DataGridColumnStyle columnId;
		private System.Windows.Forms.DataGridColumnStyle columnCarNumber;
		private System.Windows.Forms.DataGridColumnStyle columnColor;
		private System.Windows.Forms.DataGridColumnStyle columnBrand;

		private System.Windows.Forms.MenuItem menuItemQuery;
		private System.Windows.Forms.MenuItem menuItemPerson;
		private System.Windows.Forms.MenuItem menuItemArticle;
		private System.Windows.Forms.MenuItem menuItemBatchDelete;
		private System.Windows.Forms.DataGridColumnStyle columnPolice;
		private System.Windows.Forms.DataGridColumnStyle columnPoliceId;
		private System.Windows.Forms.DataGridColumnStyle columnAddTime;
		private System.Windows.Forms.DataGridColumnStyle columnUploadTime;
		private System.Windows.Forms.MenuItem menuItemDetails;
		private System.Windows.Forms.MenuItem menuItemModify;
		private System.Windows.Forms.MenuItem menuItemDel;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
		/// <summary>
		/// region, letter, number and brand hold the last query inputs so the query dialog reopens
		/// with them; filter is the SQL fragment built from them.
		/// </summary>
		private string region="";
		private string letter="";
		private string number="";
		private string brand="";
		/// <summary>
		/// Either empty or a series of " AND ..." clauses appended after the F_ISUPLOAD condition
		/// and passed to Car.getList, so it stays in force across page changes and radio switches
		/// until the next query.
		/// </summary>
		private string filter = "";
		/**
		 * 构造函数
		 */
		public FormCarList()
		{
			// This wait cursor stays until FormCarList_Load resets it, covering construction and
			// the first data load.
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			InitializeComponent();

			// The MappingName "table" must match the TableName of the DataTable bound later, or
			// these column styles do not apply.
			this.tableCar = new DataGridTableStyle();			
			this.tableCar.MappingName = "table";

			this.columnId = new DataGridTextBoxColumn();
			this.columnId.MappingName= "F_CARID";
			this.columnId.HeaderText = "ID";
			// ID, collector ID and upload time are given width -1; only upload time is widened, to
			// 154, while the uploaded filter is checked.
			this.columnId.Width = -1;
			this.tableCar.GridColumnStyles.Add(this.columnId);

			this.columnCarNumber = new DataGridTextBoxColumn();
			this.columnCarNumber.MappingName= "F_CARCODE";
			this.columnCarNumber.HeaderText = "车牌号";
			this.columnCarNumber.Width = 90;
			this.tableCar.GridColumnStyles.Add(this.columnCarNumber);

			this.columnColor = new DataGridTextBoxColumn();
			this.columnColor.MappingName= "F_COLOR";
			this.columnColor.HeaderText = "主色";
			this.columnColor.Width = 60;
			this.tableCar.GridColumnStyles.Add(this.columnColor);

			this.columnBrand = new DataGridTextBoxColumn();
			this.columnBrand.MappingName= "F_BRAND";
			this.columnBrand.HeaderText = "车辆品牌";
			this.columnBrand.Width = 130;
			this.tableCar.GridColumnStyles.Add(this.columnBrand);

			this.columnPolice = new DataGridTextBoxColumn();
			// Cells are read back by position in this order of adds: 0 car ID, 1 plate, 4
			// collector name, 5 collector ID. Reordering the adds changes what the menu and dialog
			// handlers read.
			this.columnPolice.MappingName= "F_ADDPERSONNAME";
			this.columnPolice.HeaderText = "采集人";
			this.columnPolice.Width = 65;
			this.tableCar.GridColumnStyles.Add(this.columnPolice);

			this.columnPoliceId = new DataGridTextBoxColumn();
			this.columnPoliceId.MappingName= "F_INPUTPERSON";
			this.columnPoliceId.HeaderText = "采集人ID";
			this.columnPoliceId.Width = -1;
			this.tableCar.GridColumnStyles.Add(this.columnPoliceId);

			this.columnAddTime = new DataGridTextBoxColumn();
			this.columnAddTime.MappingName= "F_INPUTTIME";
			this.columnAddTime.HeaderText = "采集时间";
			this.columnAddTime.Width = 154;
			this.tableCar.GridColumnStyles.Add(this.columnAddTime);

			this.columnUploadTime = new DataGridTextBoxColumn();
			this.columnUploadTime.MappingName= "F_UPLOADTIME";
			this.columnUploadTime.HeaderText = "上传时间";
			this.columnUploadTime.Width = -1;
			this.tableCar.GridColumnStyles.Add(this.columnUploadTime);

			// Removes the designer's tableStyleList, which also maps "table", so only tableCar's
			// columns remain.
			this.dataGridCar.TableStyles.Clear();
			this.dataGridCar.TableStyles.Add(this.tableCar);
		}
		
		/**
		 * 清理所有正在使用的资源。
		 */
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the style objects made in the
			// constructor are disposed in FormCarList_Closed.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/**
		 * 设计器支持所需的方法 - 不要使用代码编辑器修改
		 * 此方法的内容。
		 */
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelPageNum = new System.Windows.Forms.Label();
			this.tableStyleList = new System.Windows.Forms.DataGridTableStyle();
			this.buttonNext = new System.Windows.Forms.Button();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.buttonLast = new System.Windows.Forms.Button();
			this.buttonBack = new System.Windows.Forms.Button();
			this.buttonFirst = new System.Windows.Forms.Button();
			this.buttonAddCar = new System.Windows.Forms.Button();
			this.dataGridCar = new System.Windows.Forms.DataGrid();
			this.panelTop = new System.Windows.Forms.Panel();
			this.radioBtnUpload = new System.Windows.Forms.RadioButton();
			this.radioBtnNoUpload = new System.Windows.Forms.RadioButton();
			this.labelTitle = new System.Windows.Forms.Label();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemMore = new System.Windows.Forms.MenuItem();
			this.menuItemDetails = new System.Windows.Forms.MenuItem();
			this.menuItemModify = new System.Windows.Forms.MenuItem();
			this.menuItemDel = new System.Windows.Forms.MenuItem();
			this.menuItemQuery = new System.Windows.Forms.MenuItem();
			this.menuItemPerson = new System.Windows.Forms.MenuItem();
			this.menuItemArticle = new System.Windows.Forms.MenuItem();
			this.menuItemBatchDelete = new System.Windows.Forms.MenuItem();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.panelBottom.SuspendLayout();
			this.panelTop.SuspendLayout();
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
			// tableStyleList
			// 
			this.tableStyleList.MappingName = "table";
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
			// buttonAddCar
			// 
			this.buttonAddCar.BackColor = System.Drawing.Color.Coral;
			this.buttonAddCar.ForeColor = System.Drawing.Color.White;
			this.buttonAddCar.Location = new System.Drawing.Point(140, 17);
			this.buttonAddCar.Name = "buttonAddCar";
			this.buttonAddCar.Size = new System.Drawing.Size(99, 20);
			this.buttonAddCar.TabIndex = 5;
			this.buttonAddCar.Text = "添加车辆";
			this.buttonAddCar.Click += new System.EventHandler(this.buttonAddCar_Click);
			// 
			// dataGridCar
			// 
			this.dataGridCar.BackgroundColor = System.Drawing.Color.White;
			this.dataGridCar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridCar.HeaderForeColor = System.Drawing.Color.Red;
			this.dataGridCar.Location = new System.Drawing.Point(0, 38);
			this.dataGridCar.Name = "dataGridCar";
			this.dataGridCar.PreferredRowHeight = 27;
			this.dataGridCar.SelectionBackColor = System.Drawing.Color.Red;
			this.dataGridCar.SelectionForeColor = System.Drawing.Color.Black;
			this.dataGridCar.Size = new System.Drawing.Size(240, 247);
			this.dataGridCar.TabIndex = 6;
			this.dataGridCar.TableStyles.Add(this.tableStyleList);
			this.dataGridCar.CurrentCellChanged += new System.EventHandler(this.dataGridCar_CurrentCellChanged);
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.SystemColors.Info;
			this.panelTop.Controls.Add(this.buttonAddCar);
			this.panelTop.Controls.Add(this.radioBtnUpload);
			this.panelTop.Controls.Add(this.radioBtnNoUpload);
			this.panelTop.Controls.Add(this.labelTitle);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(240, 38);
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
			this.labelTitle.Text = "车辆信息共 100 条";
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
			this.menuItemMore.MenuItems.Add(this.menuItemPerson);
			this.menuItemMore.MenuItems.Add(this.menuItemArticle);
			this.menuItemMore.MenuItems.Add(this.menuItemBatchDelete);
			this.menuItemMore.Text = "更多F2";
			// 
			// menuItemDetails
			// 
			this.menuItemDetails.Text = "[&1]详情";
			this.menuItemDetails.Click += new System.EventHandler(this.menuItemDetails_Click);
			// 
			// menuItemModify
			// 
			this.menuItemModify.Text = "[&2]修改";
			this.menuItemModify.Click += new System.EventHandler(this.menuItemModify_Click);
			// 
			// menuItemDel
			// 
			this.menuItemDel.Text = "[&3]删除";
			this.menuItemDel.Click += new System.EventHandler(this.menuItemDel_Click);
			// 
			// menuItemQuery
			// 
			this.menuItemQuery.Text = "[&4]查询";
			this.menuItemQuery.Click += new System.EventHandler(this.menuItemQuery_Click);
			// 
			// menuItemPerson
			// 
			this.menuItemPerson.Text = "[&5]随车人员";
			this.menuItemPerson.Click += new System.EventHandler(this.menuItemPerson_Click);
			// 
			// menuItemArticle
			// 
			this.menuItemArticle.Text = "[&6]随车物品";
			this.menuItemArticle.Click += new System.EventHandler(this.menuItemArticle_Click);
			// 
			// menuItemBatchDelete
			// 
			this.menuItemBatchDelete.Text = "[&7]批量删除";
			this.menuItemBatchDelete.Click += new System.EventHandler(this.menuItemBatchDelete_Click);
			// 
			// FormCarList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 310);
			this.ControlBox = false;
			this.Controls.Add(this.dataGridCar);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelTop);
			this.Menu = this.mainMenu;
			this.Name = "FormCarList";
			this.Text = "车辆信息";
			this.Load += new System.EventHandler(this.FormCarList_Load);
			this.Closed += new System.EventHandler(this.FormCarList_Closed);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCarList_KeyDown);
			this.panelBottom.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/**
		 * 载入
		 */
		private void FormCarList_Load(object sender, System.EventArgs e)
		{
			// The list must be bound before reloadmenu, which reads the selected row to decide
			// which menu entries to show.
			this.bindList();

			this.reloadmenu();
			// Keeps the soft input panel hidden; the add and modify handlers repeat this after
			// their dialogs close.
			this.inputPanel.Enabled = false;
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		/**
		 * 释放资源
		 */
		private void FormCarList_Closed(object sender, System.EventArgs e)
		{
			// Each style is disposed once and set to null, so a second pass skips it.
			if (this.tableCar != null) 
			{
				this.tableCar.Dispose();
				this.tableCar = null;
			}
			if (this.columnBrand != null)
			{
				this.columnBrand.Dispose();
				this.columnBrand = null;
			}
			if (this.columnColor != null)
			{
				this.columnColor.Dispose();
				this.columnColor = null;
			}
			
			if (this.columnCarNumber != null)
			{
				this.columnCarNumber.Dispose();
				this.columnCarNumber = null;
			}
			
			if (this.columnId != null)
			{
				this.columnId.Dispose();
				this.columnId = null;
			}
			if (this.columnPolice != null)
			{
				this.columnPolice.Dispose();
				this.columnPolice = null;
			}
			
			if (this.columnPoliceId != null)
			{
				this.columnPoliceId.Dispose();
				this.columnPoliceId = null;
			}
			if (this.columnAddTime != null)
			{
				this.columnAddTime.Dispose();
				this.columnAddTime = null;
			}
			
			if (this.columnUploadTime != null)
			{
				this.columnUploadTime.Dispose();
				this.columnUploadTime = null;
			}
		}
		
		/**
		 * 处理键盘快捷键事件
		 */
		private void FormCarList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only the Left key is handled; it acts as the previous-page button and passes null
			// event args, which buttonBack_Click does not read.
			if (e.KeyCode == System.Windows.Forms.Keys.Left)
			{
				this.buttonBack_Click(this,null);
				return;
			}
		}
		
		/**
		 * 已上传/未上传部分过滤条件更改时加载列表
		 */
		private void radioBtnNoUpload_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires on both radio buttons when the choice changes; each handler
			// acts only for the button that became checked, so the list reloads once per switch.
			if (this.radioBtnNoUpload.Checked)
			{
				// Not-uploaded mode puts the upload time column back to width -1 and restarts at
				// the first page.
				this.columnUploadTime.Width = -1;
				this.pageIndex = 0;
				this.bindList();
				this.menuItemMore.MenuItems.Clear();
				// Defaults to the logged-in user's name and ID, so with no row selected the test
				// below finds a match and the owner menu is built.
				string userId = App.MyConfig.getUserName();
				string policeId = App.MyConfig.getPoliceId();
				if (this.dataGridCar.CurrentRowIndex >= 0)
				{
					userId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,4].ToString().Trim();
					policeId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,5].ToString().Trim();
				}
				// A row collected by someone else gets only details, query, persons and articles;
				// own rows also get modify and delete. The item texts are renumbered each time so
				// the shortcut digits stay consecutive.
				if (userId != App.MyConfig.getUserName() || policeId != App.MyConfig.getPoliceId())
				{
					this.menuItemDetails.Text = "[&1]详情";
					this.menuItemMore.MenuItems.Add(this.menuItemDetails);
					this.menuItemQuery.Text = "[&2]查询";
					this.menuItemMore.MenuItems.Add(this.menuItemQuery);
					this.menuItemPerson.Text = "[&3]随车人员";
					this.menuItemMore.MenuItems.Add(this.menuItemPerson);
					this.menuItemArticle.Text = "[&4]随车物品";
					this.menuItemMore.MenuItems.Add(this.menuItemArticle);
				}
				else
				{
					this.menuItemDetails.Text = "[&1]详情";
					this.menuItemMore.MenuItems.Add(this.menuItemDetails);
					this.menuItemModify.Text = "[&2]修改";
					this.menuItemMore.MenuItems.Add(this.menuItemModify);
					this.menuItemDel.Text = "[&3]删除";
					this.menuItemMore.MenuItems.Add(this.menuItemDel);
					this.menuItemQuery.Text = "[&4]查询";
					this.menuItemMore.MenuItems.Add(this.menuItemQuery);
					this.menuItemPerson.Text = "[&5]随车人员";
					this.menuItemMore.MenuItems.Add(this.menuItemPerson);
					this.menuItemArticle.Text = "[&6]随车物品";
					this.menuItemMore.MenuItems.Add(this.menuItemArticle);
				}
			}
		}
		private void radioBtnUpload_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.radioBtnUpload.Checked)
			{
				// Uploaded rows show their upload time at width 154.
				this.columnUploadTime.Width = 154;
				this.pageIndex = 0;
				this.bindList();
				this.menuItemMore.MenuItems.Clear();
				string userId = App.MyConfig.getUserName();
				string policeId = App.MyConfig.getPoliceId();
				if (this.dataGridCar.CurrentRowIndex >= 0)
				{
					userId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,4].ToString().Trim();
					policeId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,5].ToString().Trim();
				}
				// Same ownership test as reloadmenu; in uploaded mode an own row gets delete and
				// batch delete but no modify.
				if (userId != App.MyConfig.getUserName() || policeId != App.MyConfig.getPoliceId())
				{
					this.menuItemDetails.Text = "[&1]详情";
					this.menuItemMore.MenuItems.Add(this.menuItemDetails);
					this.menuItemQuery.Text = "[&2]查询";
					this.menuItemMore.MenuItems.Add(this.menuItemQuery);
					this.menuItemPerson.Text = "[&3]随车人员";
					this.menuItemMore.MenuItems.Add(this.menuItemPerson);
					this.menuItemArticle.Text = "[&4]随车物品";
					this.menuItemMore.MenuItems.Add(this.menuItemArticle);
				}
				else
				{
					this.menuItemDetails.Text = "[&1]详情";
					this.menuItemMore.MenuItems.Add(this.menuItemDetails);
					this.menuItemDel.Text = "[&2]删除";
					this.menuItemMore.MenuItems.Add(this.menuItemDel);
					this.menuItemQuery.Text = "[&3]查询";
					this.menuItemMore.MenuItems.Add(this.menuItemQuery);
					this.menuItemPerson.Text = "[&4]随车人员";
					this.menuItemMore.MenuItems.Add(this.menuItemPerson);
					this.menuItemArticle.Text = "[&5]随车物品";
					this.menuItemMore.MenuItems.Add(this.menuItemArticle);
					this.menuItemBatchDelete.Text = "[&6]批量删除";
					this.menuItemMore.MenuItems.Add(this.menuItemBatchDelete);
				}
			}
		}
		
		/**
		 * 进入添加界面
		 */
		private void buttonAddCar_Click(object sender, System.EventArgs e)
		{
			// The list is rebound whatever the dialog result, so a newly added car appears in the
			// count and on the current page.
			FormCar formCar = new FormCar(FormCar.FormType.FORM_ADD);
			formCar.ShowDialog();
			formCar.Dispose();
			formCar = null;
			//返回初始状态
			this.bindList();
			this.inputPanel.Enabled = false;
		}
		/**
		 * 翻页
		 */
		private void buttonFirst_Click(object sender, System.EventArgs e)
		{
			// bindList sets the paging buttons from the new page; the handler then sets them
			// again, and these later settings are what remain.
			this.pageIndex=0;
			this.bindList();
			
			this.buttonFirst.Enabled = false;
			this.buttonBack.Enabled = false;
			this.buttonNext.Enabled = true;
			this.buttonLast.Enabled = true;
		}
		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			// Stays at 0 on the first page, so a Left key press there only reloads the same page.
			if (this.pageIndex>0)
			{
				this.pageIndex--;
			}
			this.bindList();
			this.buttonFirst.Enabled = true;
			if (this.pageIndex==0)
			{
				this.buttonFirst.Enabled = false;
			}
			this.buttonBack.Enabled = true;
			if (this.pageIndex==0)
			{
				this.buttonBack.Enabled = false;
			}
			this.buttonNext.Enabled = true;
			this.buttonLast.Enabled = true;
		}
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			// Steps forward, then back if it ran past the end: with pageCount 3, pageIndex 2
			// becomes 3 and returns to 2.
			this.pageIndex++;
			if (this.pageIndex==this.pageCount)
			{
				this.pageIndex--;
			}
			this.bindList();
			this.buttonFirst.Enabled = true;
			this.buttonBack.Enabled = true;
			this.buttonNext.Enabled = true;
			// Next and Last are turned off on the final page, index pageCount - 1.
			if (this.pageIndex==this.pageCount-1)
			{
				this.buttonNext.Enabled = false;
			}
			this.buttonLast.Enabled = true;
			if (this.pageIndex==this.pageCount-1)
			{
				this.buttonLast.Enabled = false;
			}
		}
		private void buttonLast_Click(object sender, System.EventArgs e)
		{
			// Uses the pageCount from the previous bindList; bindList clamps the index again if
			// the count has shrunk since.
			this.pageIndex=this.pageCount-1;
			this.bindList();
			this.buttonFirst.Enabled = true;
			this.buttonBack.Enabled = true;
			this.buttonNext.Enabled = false;
			this.buttonLast.Enabled = false;
		}
		
		/**
		 * 退出
		 */
		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/**
		 * 重新加载菜单
		 */
		private void reloadmenu()
		{
			// Rebuilt from scratch on each call because the entries and their shortcut digits
			// depend on the selected row's owner and the upload filter.
			this.menuItemMore.MenuItems.Clear();
			string userId = App.MyConfig.getUserName();
			string policeId = App.MyConfig.getPoliceId();
			// CurrentRowIndex is -1 when no row is selected; the logged-in user's values then stay
			// and the owner branch is taken.
			if (this.dataGridCar.CurrentRowIndex >= 0)
			{
				userId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,4].ToString().Trim();
				policeId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,5].ToString().Trim();
			}
			if (userId != App.MyConfig.getUserName() || policeId != App.MyConfig.getPoliceId())
			{
				this.menuItemDetails.Text = "[&1]详情";
				this.menuItemMore.MenuItems.Add(this.menuItemDetails);
				this.menuItemQuery.Text = "[&2]查询";
				this.menuItemMore.MenuItems.Add(this.menuItemQuery);
				this.menuItemPerson.Text = "[&3]随车人员";
				this.menuItemMore.MenuItems.Add(this.menuItemPerson);
				this.menuItemArticle.Text = "[&4]随车物品";
				this.menuItemMore.MenuItems.Add(this.menuItemArticle);
			}
			else
			{
				// Own not-uploaded rows can be modified; own uploaded rows cannot, but they get
				// batch delete instead.
				if (this.radioBtnNoUpload.Checked)
				{
					this.menuItemDetails.Text = "[&1]详情";
					this.menuItemMore.MenuItems.Add(this.menuItemDetails);
					this.menuItemModify.Text = "[&2]修改";
					this.menuItemMore.MenuItems.Add(this.menuItemModify);
					this.menuItemDel.Text = "[&3]删除";
					this.menuItemMore.MenuItems.Add(this.menuItemDel);
					this.menuItemQuery.Text = "[&4]查询";
					this.menuItemMore.MenuItems.Add(this.menuItemQuery);
					this.menuItemPerson.Text = "[&5]随车人员";
					this.menuItemMore.MenuItems.Add(this.menuItemPerson);
					this.menuItemArticle.Text = "[&6]随车物品";
					this.menuItemMore.MenuItems.Add(this.menuItemArticle);
				}
				else
				{
					this.menuItemDetails.Text = "[&1]详情";
					this.menuItemMore.MenuItems.Add(this.menuItemDetails);
					this.menuItemDel.Text = "[&2]删除";
					this.menuItemMore.MenuItems.Add(this.menuItemDel);
					this.menuItemQuery.Text = "[&3]查询";
					this.menuItemMore.MenuItems.Add(this.menuItemQuery);
					this.menuItemPerson.Text = "[&4]随车人员";
					this.menuItemMore.MenuItems.Add(this.menuItemPerson);
					this.menuItemArticle.Text = "[&5]随车物品";
					this.menuItemMore.MenuItems.Add(this.menuItemArticle);
					this.menuItemBatchDelete.Text = "[&6]批量删除";
					this.menuItemMore.MenuItems.Add(this.menuItemBatchDelete);
				}
			}
		}
		
		/**
		 * 加载列表
		 */
		private void bindList()
		{
			// Every screen change runs through here in this order: count, page math, button
			// states, page fetch, then labels in finally.
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			DataTable dt = null;
            Car car = new Car();
			try 
			{
				//计算总页数
				string querySql = "SELECT COUNT(0) FROM T_JCZ_CJCAR WHERE F_ISUPLOAD=";
				// The upload state is matched as the text '1' or '0' in F_ISUPLOAD; filter is
				// appended right after it, so it must begin with " AND".
				if (this.radioBtnUpload.Checked)
				{
					querySql += "'1'";
				}
				else
				{
					querySql += "'0'";
				}
				// int.Parse throws if the scalar is not a number; the catch below logs it and
				// rowCount keeps its previous value.
				this.rowCount = int.Parse(DBHelper.SQLite.executeScalar(App.MyConst.DB_JCZ, null, querySql + this.filter));
				// Ceiling division: 23 rows give 23 / 10 = 2 and the remainder 3 adds one, so 3
				// pages; 20 rows give exactly 2.
				this.pageCount = this.rowCount / PAGE_SIZE;
				if (this.rowCount % PAGE_SIZE != 0)
				{
					this.pageCount++;
				}
				// Zero rows give zero pages; forcing 1 keeps pageIndex at 0 and the label at
				// "1/1".
				if (this.pageCount == 0)
				{
					this.pageCount = 1;
				}
				// Pulls the index back when the count has shrunk, for example after a delete or a
				// narrower query, so Car.getList is not asked for a page past the end.
				if (this.pageIndex > this.pageCount - 1)
				{
					this.pageIndex = this.pageCount - 1;
				}
				// A single page disables all four buttons. On the first of several pages only Next
				// and Last are enabled. Past the first page, Next and Last stay enabled only
				// before the final page.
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

				//显示列表
				dt = car.getList(pageIndex, PAGE_SIZE, radioBtnUpload.Checked, filter);
				if (dt != null)
				{
					for (int i = 0, l = dt.Rows.Count; i < l; i++)
					{
						/**
						 * 去除数据库里面颜色的错误
						 * 如：蓝色  黄色 浅蓝色这样的字样。
						 * 保证有数据且有空格格式
						 */
						dt.Rows[i]["F_COLOR"] = Utils.Text.getAfterStr(dt.Rows[i]["F_COLOR"].ToString().Trim(), " ");
						// Values are rewritten in the in-memory DataTable only, before binding, so
						// the grid shows the converted values while the database rows stay
						// unchanged here.
						dt.Rows[i]["F_INPUTTIME"] = Utils.DateTime.toLong(dt.Rows[i]["F_INPUTTIME"].ToString().Trim());
						if (this.radioBtnUpload.Checked)
						{
							// Upload time is converted only in uploaded mode, where its column is
							// visible.
							dt.Rows[i]["F_UPLOADTIME"] = Utils.DateTime.toLong(dt.Rows[i]["F_UPLOADTIME"].ToString().Trim());
						}
					}
					// Mono's grid keeps the old row selected in a new, shorter list: unselect it first.
					if (dataGridCar.CurrentRowIndex >= 0) dataGridCar.UnSelect(dataGridCar.CurrentRowIndex);
					dataGridCar.DataSource = dt;
					// Highlights the first row only when the count is non-zero; focus then moves
					// to the grid so key presses reach it.
					if (this.rowCount > 0)
					{
						dataGridCar.Select(0);
					}
					this.dataGridCar.Focus();
				}
				
				
			}
			catch (Exception e)
			{
				// Errors from the count, the parse or the fetch are logged and not shown; the
				// finally block still updates the labels with the last known counts.
				App.MyLog.e("FormCarList->bindList()" + e.Message);
			}
			finally
			{
				if (this.radioBtnUpload.Checked)
				{
					this.labelTitle.Text = "已上传车辆信息,共 " + this.rowCount + " 条";
				}
				else
				{
					this.labelTitle.Text = "未上传车辆信息,共 " + this.rowCount + " 条";
				}
				// One-based display: pageIndex 0 of 3 pages shows "1/3".
				this.labelPageNum.Text = (this.pageIndex + 1).ToString() + "/" + this.pageCount.ToString();
				if (dt != null) 
				{
					dt.Dispose();
					dt = null;
				}
				car = null;
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
		}

		/**
		 * 表格当前格不是第一格可能引起数据错误问题
		 */
		private void dataGridCar_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Selects the whole row of the clicked cell, moves the current cell to column 1 of
			// that row, then rebuilds the menu for that row's owner.
			this.dataGridCar.Select(this.dataGridCar.CurrentCell.RowNumber);
			System.Windows.Forms.DataGridCell cell = new DataGridCell(this.dataGridCar.CurrentCell.RowNumber,1);
			this.dataGridCar.CurrentCell = cell;
			this.reloadmenu();
		}
		
		/**
		 * 修改车辆信息
		 */
		private void menuItemModify_Click(object sender, System.EventArgs e)
		{
			// Row index -1 means nothing is selected; a warning is shown and no dialog opens.
			if (this.dataGridCar.CurrentRowIndex < 0)
			{
				System.Windows.Forms.MessageBox.Show("请选择要修改的记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}
			//车辆标识
			string carId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,0].ToString().Trim();
			// Column 0 holds F_CARID in the tableCar order; the list is rebound only when the edit
			// dialog returns OK.
			FormCar formCar = new FormCar(carId, FormCar.FormType.FORM_EDIT);
			if (formCar.ShowDialog() == DialogResult.OK)
			{
				//返回初始状态
				this.bindList();
			}
			formCar.Dispose();
			formCar = null;
			this.inputPanel.Enabled = false;
		}

		/**
		 * 删除车辆信息
		 */
		private void menuItemDel_Click(object sender, System.EventArgs e)
		{
			if (this.dataGridCar.CurrentRowIndex < 0)
			{
				System.Windows.Forms.MessageBox.Show("请选择要删除的记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}
			//车牌号
			string carNum = this.dataGridCar[this.dataGridCar.CurrentRowIndex,1].ToString().Trim();

			// Column 1, the plate, appears in the confirmation text and as the message box
			// caption.
			if (System.Windows.Forms.MessageBox.Show("确定要删除车辆" + carNum + "及其随车人员与货物吗？", carNum, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				//车辆标识
				string carId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,0].ToString().Trim();
				//开始删除
				bool flag = Car.delete(carId);
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				// The counts are corrected locally first, then bindList counts from the database
				// again and clamps once more.
				if (flag)
				{
					//重新计算总页数,剩余0条记录时,前置页码,最终为首页
					if (this.rowCount > 0)
					{
						this.rowCount--;
					}
					// Example: 21 rows on 3 pages while viewing index 2; after the delete, 20 % 10
					// == 0 gives 2 pages and the index moves back to 1. With 1 row on 1 page, the
					// count becomes 0 and pageCount stays 1.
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
					//返回初始状态
					this.bindList();

					System.Windows.Forms.MessageBox.Show("删除成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("删除失败,请重试", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
			}
		}
		
		/**
		 * 查看车辆详情
		 */
		private void menuItemDetails_Click(object sender, System.EventArgs e)
		{
			// The details dialog does not trigger a reload when it closes.
			if (this.dataGridCar.CurrentRowIndex < 0)
			{
				System.Windows.Forms.MessageBox.Show("请选择要查看的记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}
			//车辆标识
			string carId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,0].ToString().Trim();
			FormCar formCar = new FormCar(carId, FormCar.FormType.FORM_DETAILS);
			formCar.ShowDialog();
			formCar.Dispose();
			formCar = null;
		}
		
		/**
		 * 批量删除车辆信息
		 */
		private void menuItemBatchDelete_Click(object sender, System.EventArgs e)
		{
			// The list is reloaded only when the batch dialog returns OK.
			FormDeleteBatch formDelBatch = new FormDeleteBatch(FormDeleteBatch.FormType.FORM_CAR);
			if (formDelBatch.ShowDialog() == DialogResult.OK)
			{
				this.bindList();
			}
			formDelBatch.Dispose();
			formDelBatch = null;
		}
		
		private void menuItemQuery_Click(object sender, System.EventArgs e)
		{
			// The previous inputs prefill the dialog; on Cancel the old filter stays in force.
			FormCarQuery formCarQuery = new FormCarQuery(this.region, this.letter, this.number, this.brand);
			if (formCarQuery.ShowDialog() == DialogResult.OK)
			{
				this.region = formCarQuery.region;
				this.letter = formCarQuery.letter;
				this.number = formCarQuery.number;
				this.brand = formCarQuery.brand;
				// Rebuilt from empty each time, so clearing every field removes all conditions.
				this.filter = "";

				// Region, letter and number are joined into one plate substring; a null part joins
				// as empty text.
				if (this.region + this.letter + this.number !="")
				{
					// Single quotes are doubled so the input stays inside the SQL string literal;
					// % on both sides matches the text anywhere in the plate.
					this.filter = " AND F_CARCODE LIKE '%" + (this.region + this.letter + this.number).Replace("'", "''") + "%'";
				}
				if (this.brand != "")
				{
					// A null brand passes the check above and becomes the pattern '%%'.
					this.filter = this.filter + " AND F_BRAND LIKE '%" + (this.brand == null ? "" : this.brand.Replace("'", "''")) + "%'";
				}
				// A new filter restarts at the first page.
				this.pageIndex = 0;
				this.bindList();

			}
			formCarQuery.Dispose();
			formCarQuery = null;
		}
		
		/**
		 * 进入随车人员列表界面
		 */
		private void menuItemPerson_Click(object sender, System.EventArgs e)
		{
			if (this.dataGridCar.CurrentRowIndex < 0)
			{
				System.Windows.Forms.MessageBox.Show("请选择随车人员所属车辆", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}
			//用户ID
			string userId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,4].ToString().Trim();
			//人员ID
			string policeId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,5].ToString().Trim();
			//车辆标识
			string carId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,0].ToString().Trim();
			//车牌号
			string carNum = this.dataGridCar[this.dataGridCar.CurrentRowIndex,1].ToString().Trim();
			// FORM_OTHER is chosen when the row's collector name or ID differs from the logged-in
			// user's, the same test that limits the menu; the plate and car ID are passed to the
			// form.
			FormPersonList.FormType formType;
			if (userId != App.MyConfig.getUserName() || policeId != App.MyConfig.getPoliceId())
			{
				formType = FormPersonList.FormType.FORM_OTHER;
			}
			else
			{
				formType = FormPersonList.FormType.FORM_SELF;
			}
			FormPersonList formPerson = new FormPersonList(formType, carNum, carId);
			formPerson.ShowDialog();
			formPerson.Dispose();
			formPerson = null;
		}
		
		/**
		 * 进入随车物品列表界面
		 */
		private void menuItemArticle_Click(object sender, System.EventArgs e)
		{
			if (this.dataGridCar.CurrentRowIndex < 0)
			{
				System.Windows.Forms.MessageBox.Show("请选择随车物品所属车辆", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}
			//用户ID
			string userId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,4].ToString().Trim();
			//人员ID
			string policeId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,5].ToString().Trim();
			//车辆标识
			string carId = this.dataGridCar[this.dataGridCar.CurrentRowIndex,0].ToString().Trim();
			//车牌号
			string carNum = this.dataGridCar[this.dataGridCar.CurrentRowIndex,1].ToString().Trim();
			// Same choice as the person handler, made here for the article list form.
			FormArticleList.FormType formType;
			if (userId != App.MyConfig.getUserName() || policeId != App.MyConfig.getPoliceId())
			{
				formType = FormArticleList.FormType.FORM_OTHER;
			}
			else
			{
				formType = FormArticleList.FormType.FORM_SELF;
			}
			FormArticleList formArticle = new FormArticleList(formType, carNum, carId);
			formArticle.ShowDialog();
			formArticle.Dispose();
			formArticle = null;
		}
	}
}
