/*
 * A modal list that fills a target text box with one dictionary row as "F_ID F_NAME". On Load it
 * reads the F_ID and F_NAME columns of the given table from the SQLite file. bindList then filters
 * those rows by the search text and keeps rows parallel to the list items, so a selected index
 * leads back to its DataRow. OK writes the chosen row into the target, while Cancel leaves the
 * target unchanged. On close, the static closedTarget marks the target until queued work runs, so
 * a picker that the same tap reopens cancels itself at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace DicPicker
{
	/// <summary>
	/// 字典选择列表(表结构F_ID,F_NAME),选中后将"F_ID F_NAME"写入目标文本框
	/// </summary>
	public class FormDicPicker : System.Windows.Forms.Form
	{
		//所要修改内容的控件
		private System.Windows.Forms.TextBox control;

		//字典数据库及表名
		private string dbFile;
		/// <summary>
		/// Placed directly after FROM in loadTable's query.
		/// </summary>
		private string table;

		//数据集(全部)及当前列表对应的行
		private DataTable dataTable;
		/// <summary>
		/// Same order and count as listBoxDic.Items, and rebuilt together with it in bindList, so
		/// list index i is rows[i].
		/// </summary>
		private System.Collections.Generic.List<DataRow> rows = new System.Collections.Generic.List<DataRow>();

		//刚关闭列表的目标控件,及本列表是否因同一次点击重复打开
		private static System.Windows.Forms.TextBox closedTarget;
		/// <summary>
		/// True when this picker's target is the text box a picker has just closed for; Load then
		/// cancels without reading the table.
		/// </summary>
		private bool reopened;

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemCancel;
		private System.Windows.Forms.MenuItem menuItemOK;
		private System.Windows.Forms.TextBox textBoxFind;
		private System.Windows.Forms.TextBox textBoxSelected;
		private System.Windows.Forms.ListBox listBoxDic;

		public FormDicPicker(System.Windows.Forms.TextBox control, string title, string dbFile, string table)
		{
			// The wait cursor shows from construction until Load starts.
			Cursor.Current = Cursors.WaitCursor;
			InitializeComponent();
			this.control = control;
			this.dbFile = dbFile;
			this.table = table;
			this.Text = title;
			this.reopened = (control == closedTarget);
		}

		#region event handling
		private void FormDicPicker_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.Default;
			if(reopened)
			{
				// Setting DialogResult closes the modal form; Closed still runs and marks this
				// target again.
				DialogResult = DialogResult.Cancel;
				return;
			}
			loadTable();
			bindList();
		}

		private void FormDicPicker_Closed(object sender, System.EventArgs e)
		{
			if(dataTable != null)
			{
				dataTable.Dispose();
				dataTable = null;
			}
			rows.Clear();
			//点击目标控件打开列表时,这次点击在列表关闭后还会再让目标控件获得焦点(GotFocus再次打开列表),
			//并让目标控件捕获鼠标(松开鼠标已落在列表上):这次点击处理完之前不再为它打开列表,处理完后释放鼠标
			if(control.IsHandleCreated)
			{
				closedTarget = control;
				// closedTarget is cleared only when the target's thread reaches this queued call,
				// which comes after the pending focus events from the same tap.
				control.BeginInvoke(new EventHandler(clearClosedTarget));
				// Removing the handler before adding it keeps at most one releaseCapture attached,
				// however often pickers close.
				control.MouseDown -= new MouseEventHandler(releaseCapture);
				control.MouseDown += new MouseEventHandler(releaseCapture);
			}
		}

		private static void clearClosedTarget(object sender, System.EventArgs e)
		{
			closedTarget = null;
		}

		private static void releaseCapture(object sender, MouseEventArgs e)
		{
			Control target = (Control)sender;
			// The handler detaches itself, so it acts on the next MouseDown only.
			target.MouseDown -= new MouseEventHandler(releaseCapture);
			target.Capture = false;
		}

		private void menuItemCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void menuItemOK_Click(object sender, System.EventArgs e)
		{
			//选择
			if(listBoxDic.SelectedIndex >= 0 && listBoxDic.SelectedIndex < rows.Count)
			{
				DataRow row = rows[listBoxDic.SelectedIndex];
				// Trim drops the joining space when F_NAME is empty, so "01 " becomes "01".
				control.Text = (row["F_ID"].ToString() + " " + row["F_NAME"].ToString()).Trim();
				DialogResult = DialogResult.OK;
			}
		}

		private void textBoxFind_TextChanged(object sender, System.EventArgs e)
		{
			// Each change of the search text rebuilds the list from the whole table.
			bindList();
		}

		private void listBoxDic_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listBoxDic.SelectedIndex >= 0 && listBoxDic.SelectedIndex < rows.Count)
			{
				textBoxSelected.Text = listBoxDic.SelectedItem.ToString();
			}
		}
		#endregion

		#region mthod
		/// <summary>
		/// 读取字典表
		/// </summary>
		private void loadTable()
		{
			//检查数据库文件
			if(!System.IO.File.Exists(dbFile))
			{
				MessageBox.Show("未找到数据库", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				// dataTable stays null, so bindList leaves the list empty.
				return;
			}
			try
			{
				dataTable = DBHelper.SQLite.executeQuery(dbFile, null, "SELECT F_ID,F_NAME FROM " + table);
			}
			catch(Exception e)
			{
				App.MyLog.e("FormDicPicker->loadTable()" + e.Message);
				// After a failed query dataTable also stays null and the list is empty.
				MessageBox.Show("获取字典信息错误,请重新再试", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// 按查询内容绑定列表
		/// </summary>
		private void bindList()
		{
			listBoxDic.Items.Clear();
			rows.Clear();
			if(dataTable == null)
			{
				return;
			}
			string find = textBoxFind.Text.Trim();
			foreach(DataRow row in dataTable.Rows)
			{
				string item = (row["F_ID"].ToString() + " " + row["F_NAME"].ToString()).Trim();
				// The match is a case-sensitive substring test on the joined text, so a search for
				// "02" also matches "102 …".
				if(find == "" || item.IndexOf(find) >= 0)
				{
					rows.Add(row);
					listBoxDic.Items.Add(item);
				}
			}
			//如果有数据则直接选择
			if(rows.Count > 0)
			{
				// Selecting the first match fills textBoxSelected through SelectedIndexChanged and
				// lets OK work without a tap.
				listBoxDic.SelectedIndex = 0;
			}
		}
		#endregion

		#region Windows Forms Designer generated code
		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemCancel = new System.Windows.Forms.MenuItem();
			this.menuItemOK = new System.Windows.Forms.MenuItem();
			this.textBoxFind = new System.Windows.Forms.TextBox();
			this.textBoxSelected = new System.Windows.Forms.TextBox();
			this.listBoxDic = new System.Windows.Forms.ListBox();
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
			// textBoxFind
			// 
			this.textBoxFind.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxFind.Name = "textBoxFind";
			this.textBoxFind.Size = new System.Drawing.Size(240, 21);
			this.textBoxFind.TabIndex = 1;
			this.textBoxFind.TextChanged += new System.EventHandler(this.textBoxFind_TextChanged);
			// 
			// textBoxSelected
			// 
			this.textBoxSelected.BackColor = System.Drawing.SystemColors.Control;
			this.textBoxSelected.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.textBoxSelected.Multiline = true;
			this.textBoxSelected.Name = "textBoxSelected";
			this.textBoxSelected.ReadOnly = true;
			this.textBoxSelected.Size = new System.Drawing.Size(240, 43);
			this.textBoxSelected.TabIndex = 0;
			// 
			// listBoxDic
			// 
			this.listBoxDic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxDic.Name = "listBoxDic";
			this.listBoxDic.TabIndex = 2;
			this.listBoxDic.SelectedIndexChanged += new System.EventHandler(this.listBoxDic_SelectedIndexChanged);
			// 
			// FormDicPicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 310);
			this.ControlBox = false;
			this.Controls.Add(this.listBoxDic);
			this.Controls.Add(this.textBoxSelected);
			this.Controls.Add(this.textBoxFind);
			this.Menu = this.mainMenu;
			this.Name = "FormDicPicker";
			this.Load += new System.EventHandler(this.FormDicPicker_Load);
			this.Closed += new System.EventHandler(this.FormDicPicker_Closed);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
