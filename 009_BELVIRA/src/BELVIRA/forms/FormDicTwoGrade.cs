/*
 * Shows a two-level list of code and name rows from a SQLite dictionary table and lets the user
 * step down from top-level rows, whose F_ID ends in 00, to their child rows and back up. The
 * chosen row is then written into the caller's text box. BindData either runs the query held in
 * m_sSqlDQDM or, when that is empty, builds a new one from the grid's first row and the back flag.
 * The Tree fields remember the row picked at each level so that going back can reselect it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using Utils;

namespace BELVIRA.forms
{
	public class FormDicTwoGrade : Form
	{
		/// <summary>
		/// Remembers one list position: iGrade is the level GetNonceGrade reported (0 empty, 1 top,
		/// 2 child), id is the row's F_ID and iSelectRow is its grid row.
		/// </summary>
		private struct Tree
		{
			public int iGrade;
			public string id;
			public int iSelectRow;
		}

		private string appDir;

		/// <summary>
		/// m_tFNode keeps the top-level row chosen when stepping down and m_tCNode the child-level
		/// one, while m_tDNode is the node BindData worked on last; going back reselects from the
		/// first two.
		/// </summary>
		private Tree m_tFNode;
		private Tree m_tCNode;
		private Tree m_tDNode;

		private TextBox control;

		private string m_sSqlDQDM = "";

		private string database = "";
		private string tableName = "";
			  
		public bool m_bIsBack;

		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu;
		private DataGridTableStyle placeTable;
		private DataGridColumnStyle columnId;
		private System.Windows.Forms.DataGridColumnStyle columnName;
		private DataGrid dataGrid;
		private Button but_back;
		private Button but_next;
		private Panel panel1;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
		private MenuItem menuItemCancel;
		private MenuItem menuItemOK;

		public FormDicTwoGrade(TextBox control, string title, string database, string tableName)
		{
			Cursor.Current = Cursors.WaitCursor;
			this.InitializeComponent();

			this.control = control;
			this.Text = title;
			this.database = database;
			this.tableName = tableName;
			try
			{
				//数据库根目录
				appDir = Files.getAppDir();
				// The first list holds only top-level rows, those whose F_ID ends in 00;
				// PlaceOrg_Load runs this query as is because m_sSqlDQDM is not empty then.
				m_sSqlDQDM = "SELECT F_ID,(F_ID||' '||F_NAME) AS F_ITEM FROM " + tableName + " WHERE F_ID like '%00' ORDER BY F_ID ASC";

				this.placeTable = new DataGridTableStyle();

				// The style applies only to a DataTable whose TableName is table, and BindData
				// reattaches it after each new data source.
				this.placeTable.MappingName = "table";

				this.columnId = new DataGridTextBoxColumn();
				this.columnId.MappingName = "F_ID";
				this.columnId.HeaderText = "编 号";
				this.columnId.Width = -1;
				placeTable.GridColumnStyles.Add(this.columnId);

				this.columnName = new DataGridTextBoxColumn();
				this.columnName.MappingName = "F_ITEM";
				this.columnName.HeaderText = "名 称";
				this.columnName.Width = dataGrid.Width - 48;
				placeTable.GridColumnStyles.Add(this.columnName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}

		//窗口加载
		private void PlaceOrg_Load(object sender, EventArgs e)
		{
			this.inputPanel.Enabled = false;

			Cursor.Current = Cursors.Default;

			//绑定数据
			this.BindData();
		}

		private void PlaceOrg_KeyDown(object sender, KeyEventArgs e)
		{

			// KeyPreview is on, so the form sees the arrow keys first: 37 and 39 run Back and
			// Next, while 38 and 40 re-highlight the current row and move the current cell to
			// column 1, the F_ITEM text.
			if (37 == (int)e.KeyValue)//按←键
			{
				this.but_back_Click(this, null);
				return;
			}
			//按→键
			if (39 == (int)e.KeyValue)
			{
				this.but_next_Click(this, null);
				return;
			}
			//按↑键
			if ((int)e.KeyValue == 38)
			{
				dataGrid.Select(dataGrid.CurrentCell.RowNumber);
				DataGridCell cell = dataGrid.CurrentCell;
				DataGridCell cell2 = new DataGridCell(cell.RowNumber, 1);
				dataGrid.CurrentCell = cell2;
				return;
			}
			//按↓键
			if ((int)e.KeyValue == 40)
			{
				dataGrid.Select(dataGrid.CurrentCell.RowNumber);
				DataGridCell cell = new DataGridCell(dataGrid.CurrentCell.RowNumber, 1);
				dataGrid.CurrentCell = cell;
				return;
			}
		}

		private void but_back_Click(object sender, EventArgs e)
		{
			m_bIsBack = true;
			m_sSqlDQDM = "";

			//绑定数据
			this.BindData();

			dataGrid.Focus();

			//判断首行是否是市级行政区划
			if (1 == m_tDNode.iGrade)
			{
				return;
			}

			//重新确定当前的行政区划级别
			switch (this.GetNonceGrade())
			{
				case 1:
					dataGrid.Select(m_tFNode.iSelectRow);
					DataGridCell cell = new DataGridCell(m_tFNode.iSelectRow, 1);
					dataGrid.CurrentCell = cell;
					break;
				case 2:
					dataGrid.Select(m_tCNode.iSelectRow);
					cell = new DataGridCell(m_tCNode.iSelectRow, 1);
					dataGrid.CurrentCell = cell;
					break;
				default:
					break;
			}
		}

		private void but_next_Click(object sender, EventArgs e)
		{
			this.m_bIsBack = false;
			this.m_sSqlDQDM = "";

			//绑定数据
			this.BindData();
			// m_tDNode.iGrade is the level of the list the selection came from; a pick from the
			// top level is kept so Back can return to that row.
			switch (m_tDNode.iGrade)
			{
				case 1:
					m_tFNode = m_tDNode;
					break;
				case 2:
					m_tCNode = m_tDNode;
					break;
				default:
					break;
			}
		}

		private void BindData()
		{
			if ("" == m_sSqlDQDM)
			{
				string sIdKH = "";
				//行政区划编号
				string sIDYH = "";

				if (true == m_bIsBack)
				{
					//上一级 取首行
					sIDYH = dataGrid[0, 0].ToString();
					//设置当前行政区划编号
					m_tDNode.iGrade = this.GetNonceGrade();
					m_tDNode.iSelectRow = 0;
					m_tDNode.id = sIDYH;

					switch (m_tDNode.iGrade)
					{
						// An empty grid (0) or a list already at the top level (1) reloads
						// nothing; from a child list (2) the top-level rows are fetched again.
						case 0:
							return;
						case 1://首行是市级行政区划
							//不用作处理，默认显示市级行政区划
							return;
						case 2://首行是区县级行政区划
							sIdKH = " WHERE F_ID LIKE '%00' ";
							break;
						default:
							break;
					}
				}
				else
				{
					//下一级 取选中行
					int iCurrentRow = dataGrid.CurrentRowIndex;
					if (dataGrid.CurrentRowIndex < 0)
					{
						MessageBox.Show("未选中任何行！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						return;
					}
					sIDYH = dataGrid[iCurrentRow, 0].ToString();
					//设置当前行政区划编号
					m_tDNode.iGrade = this.GetNonceGrade();
					m_tDNode.iSelectRow = iCurrentRow;
					m_tDNode.id = sIDYH;

					switch (m_tDNode.iGrade)
					{
						case 0:
							return;
						case 1://选中是市级行政区划
							// Children of a top-level row share its first character, minus the
							// parent itself: F_ID A00 gives LIKE 'A%' AND F_ID!='A00'. A child row
							// has no further level, so Next stops there.
							sIdKH = " WHERE F_ID LIKE '" + sIDYH.Substring(0, 1) + "%' AND F_ID!='" + sIDYH.Substring(0, 1) + sIDYH.Substring(sIDYH.ToString().Length - 2, 2) + "'";
							break;
						case 2://选中是区县级行政区划
							return;
						default:
							break;
					}
				}

				m_sSqlDQDM = "SELECT F_ID,(F_ID||' '||F_NAME) AS F_ITEM FROM " + tableName + sIdKH + " ORDER BY F_ID ASC";

			}
			Cursor.Current = Cursors.WaitCursor;

			DataTable dataTable = null;
			try
			{
				//执行SQL语句取行政区划数据
				dataTable = DBHelper.SQLite.executeQuery(this.database, null, m_sSqlDQDM);

				if (0 < dataTable.Rows.Count)
				{
					// Mono's grid keeps the old row selected in a new, shorter list: unselect it first.
					if (dataGrid.CurrentRowIndex >= 0) dataGrid.UnSelect(dataGrid.CurrentRowIndex);
					dataGrid.DataSource = dataTable;

					dataGrid.TableStyles.Clear();
					dataGrid.TableStyles.Add(placeTable);
					dataGrid.Focus();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
			finally
			{
				if (null != dataTable)
				{
					dataTable.Dispose();
					dataTable = null;
				}
				Cursor.Current = Cursors.Default;
			}
		}

		//取首行 行政区划级别
		private int GetNonceGrade()
		{
			if (0 >= dataGrid.VisibleRowCount)
			{
				return 0;
			}

			//省级行政区划范围除外
			string sxzqhjbbm = dataGrid[0, 0].ToString().Substring(dataGrid[0, 0].ToString().Length - 2, 2);
			if ("00" == sxzqhjbbm)
			{
				//市级
				return 1;
			}
			else
			{
				//区、县级
				return 2;
			}
		}


		private void menuItemCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void menuItemOK_Click(object sender, EventArgs e)
		{
			int iCurrentRow = dataGrid.CurrentRowIndex;
			if (iCurrentRow < 0)
			{
				MessageBox.Show("未选中任何行！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}
			// Column 1 is F_ITEM, so the caller's text box receives the code and the name joined
			// by a space, such as A01 followed by its name.
			control.Text = dataGrid[iCurrentRow, 1].ToString();

			this.DialogResult = DialogResult.OK;

			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemCancel = new System.Windows.Forms.MenuItem();
			this.menuItemOK = new System.Windows.Forms.MenuItem();
			this.dataGrid = new System.Windows.Forms.DataGrid();
			this.but_back = new System.Windows.Forms.Button();
			this.but_next = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuItemCancel);
			this.mainMenu.MenuItems.Add(this.menuItemOK);
			// 
			// menuItemCancel
			// 
			this.menuItemCancel.Text = "F1取消";
			this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
			// 
			// menuItemOK
			// 
			this.menuItemOK.Text = "F2选择";
			this.menuItemOK.Click += new System.EventHandler(this.menuItemOK_Click);
			// 
			// dataGrid
			// 
			this.dataGrid.BackgroundColor = System.Drawing.Color.White;
			this.dataGrid.HeaderForeColor = System.Drawing.Color.Red;
			this.dataGrid.Location = new System.Drawing.Point(0, 0);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.PreferredRowHeight = 26;
			this.dataGrid.SelectionBackColor = System.Drawing.Color.Red;
			this.dataGrid.SelectionForeColor = System.Drawing.Color.Black;
			this.dataGrid.Size = new System.Drawing.Size(240, 280);
			// Docked, so the step buttons stay in view where the menu takes part of the client area (Mono).
			this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid.TabIndex = 5;
			// 
			// but_back
			// 
			this.but_back.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.but_back.ForeColor = System.Drawing.Color.Red;
			this.but_back.Location = new System.Drawing.Point(0, 3);
			this.but_back.Name = "but_back";
			this.but_back.Size = new System.Drawing.Size(118, 20);
			this.but_back.TabIndex = 1;
			this.but_back.Text = "< 上一级";
			this.but_back.Click += new System.EventHandler(this.but_back_Click);
			// 
			// but_next
			// 
			this.but_next.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.but_next.ForeColor = System.Drawing.Color.Red;
			this.but_next.Location = new System.Drawing.Point(122, 3);
			this.but_next.Name = "but_next";
			this.but_next.Size = new System.Drawing.Size(118, 20);
			this.but_next.TabIndex = 1;
			this.but_next.Text = "下一级 >";
			this.but_next.Click += new System.EventHandler(this.but_next_Click);
			// 
			// panel1
			// 
			this.panel1.AutoScrollMargin = new System.Drawing.Size(0, 3);
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.Controls.Add(this.but_back);
			this.panel1.Controls.Add(this.but_next);
			this.panel1.Location = new System.Drawing.Point(0, 282);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 25);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			// 
			// FormDicTwoGrade
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 310);
			this.ControlBox = false;
			this.Controls.Add(this.dataGrid);
			this.Controls.Add(this.panel1);
			this.KeyPreview = true;
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.Name = "FormDicTwoGrade";
			this.Text = "车辆类型";
			this.Load += new System.EventHandler(this.PlaceOrg_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlaceOrg_KeyDown);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}


		#endregion
	}
}
