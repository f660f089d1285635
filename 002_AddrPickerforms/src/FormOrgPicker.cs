/*
 * Windows CE dialog that lists organizations from the T_ORG table of a SQLite database and writes
 * the chosen one back into a TextBox supplied by the caller. bindList runs at Load and again
 * whenever the search text changes; each run replaces dataTable and refills listBoxOrg, so list
 * item i matches row i. Choosing an item shows its name below the list. OK writes "name id" into
 * the target box, and Cancel closes without touching it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Resources;

namespace AddrPicker.forms
{
	/// <summary>
	/// 所属机构选择列表
	/// </summary>
	public class FormOrgPicker : System.Windows.Forms.Form
	{
		//所要修改内容的控件
		private System.Windows.Forms.TextBox control;

		//资源管理器
		private ResourceManager res;

		//数据集
		private DataTable dataTable;

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemCancel;
		private System.Windows.Forms.MenuItem menuItemOK;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
		private System.Windows.Forms.Panel panelFind;
		private System.Windows.Forms.PictureBox pictureBoxDel;
		private System.Windows.Forms.PictureBox pictureBoxFind;
		private System.Windows.Forms.TextBox textBoxFind;
		private System.Windows.Forms.Panel panelSelected;
		private System.Windows.Forms.TextBox textBoxSelected;
		private System.Windows.Forms.Panel panelList;
		private System.Windows.Forms.ListBox listBoxOrg;
		private System.ComponentModel.IContainer components;
		
		public FormOrgPicker(System.Windows.Forms.TextBox control)
		{
			// The wait cursor stays on until FormOrgPicker_Load resets it, so it covers control
			// creation and the first query.
			Cursor.Current = Cursors.WaitCursor;
			InitializeComponent();
			this.control = control;
			res = new ResourceManager(typeof(AddrPicker.Properties.Resource));
		}
		
		#region event handling
		private void FormOrgPicker_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.Default;
			bindList();
		}

		private void FormOrgPicker_Closed(object sender, System.EventArgs e)
		{
			if(dataTable != null)
			{
				// The last query result is released only after the dialog has closed.
				dataTable.Clear();
				dataTable.Dispose();
				dataTable = null;
			}
			res = null;
		}

		private void menuItemCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void menuItemOK_Click(object sender, System.EventArgs e)
		{
			//选择
			if(listBoxOrg.Items.Count>0 && listBoxOrg.SelectedIndex >= 0)
			{
				// SelectedIndex works as a row index because bindList adds rows in table order.
				// With nothing selected, OK does nothing and the dialog stays open.
				string id = dataTable.Rows[listBoxOrg.SelectedIndex]["F_ID"].ToString();
				string name = dataTable.Rows[listBoxOrg.SelectedIndex]["F_NAME"].ToString();
				control.Text = name + " " +id;
				DialogResult = DialogResult.OK;
			}
		}

		private void textBoxFind_TextChanged(object sender, System.EventArgs e)
		{
			bindList();
		}

		private void pictureBoxDel_Click(object sender, System.EventArgs e)
		{
			// Clearing the text raises TextChanged, which runs bindList again with no filter.
			textBoxFind.Text = "";
		}

		private void pictureBoxDel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			setDelImage("delete_down");
		}

		private void pictureBoxDel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			setDelImage("delete");
		}

		private void setDelImage(string name)
		{
			// The resource image is copied into a new Bitmap so the source can be disposed at
			// once. The old image is disposed only after the swap, so the picture box never holds
			// a disposed image.
			Image old = pictureBoxDel.Image;
			using(Image src = (Image)res.GetObject(name))
			{
				pictureBoxDel.Image = new Bitmap(src);
			}
			if(old != null)
			{
				old.Dispose();
			}
		}

		private void listBoxOrg_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//显示选择的责任区
			if(dataTable != null && dataTable.Rows.Count > 0 && listBoxOrg.SelectedIndex >= 0 && listBoxOrg.SelectedIndex < dataTable.Rows.Count)
			{
				textBoxSelected.Text = dataTable.Rows[listBoxOrg.SelectedIndex]["F_NAME"].ToString();
			}
		}
		#endregion

		#region mthod
		/// <summary>
		/// 绑定列表
		/// </summary>
		private void bindList()
		{
			Cursor.Current = Cursors.WaitCursor;
			// The list is emptied before the file check, so a missing database leaves the list
			// blank.
			listBoxOrg.Items.Clear();

			//检查数据库文件
			if(!System.IO.File.Exists(App.MyConst.DB_ORG))
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show("未找到数据库", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			string sqlwhere = "";
			try
			{
				sqlwhere = textBoxFind.Text.Trim();
				if(sqlwhere != "")
				{
					// Single quotes are doubled inside the LIKE literals. For input ab'c the query
					// becomes SELECT * FROM T_ORG  WHERE F_ID LIKE '%ab''c%' OR F_NAME LIKE
					// '%ab''c%'. A blank search gives the plain SELECT.
					sqlwhere = sqlwhere.Replace("'", "''");
					sqlwhere = " WHERE F_ID LIKE '%"+sqlwhere+"%' OR F_NAME LIKE '%"+sqlwhere+"%'";
				}
				sqlwhere = "SELECT * FROM T_ORG " + sqlwhere;
				dataTable = DBHelper.SQLite.executeQuery(App.MyConst.DB_ORG, null, sqlwhere);
				
				if(dataTable != null)
				{
					int count = dataTable.Rows.Count;
					for(int i=0; i<count; i++)
					{
						//名称后附上编号
						listBoxOrg.Items.Add(dataTable.Rows[i]["F_Name"].ToString() + " " + dataTable.Rows[i]["F_ID"].ToString());
					}
					
					//如果有数据则直接选择
					if(count > 0)
					{
						// Setting index 0 raises SelectedIndexChanged, so the first row's name
						// shows without a tap.
						listBoxOrg.SelectedIndex = 0;
					}
				}
			}
			catch(Exception e)
			{
				// The error is logged and reported but not rethrown. Any items added before the
				// failure stay in the list.
				App.MyLog.e("FormOrgPicker->bindList()"+e.Message);
				MessageBox.Show("获取责任区信息错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOrgPicker));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemCancel = new System.Windows.Forms.MenuItem();
			this.menuItemOK = new System.Windows.Forms.MenuItem();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.panelFind = new System.Windows.Forms.Panel();
			this.pictureBoxDel = new System.Windows.Forms.PictureBox();
			this.pictureBoxFind = new System.Windows.Forms.PictureBox();
			this.textBoxFind = new System.Windows.Forms.TextBox();
			this.panelSelected = new System.Windows.Forms.Panel();
			this.textBoxSelected = new System.Windows.Forms.TextBox();
			this.panelList = new System.Windows.Forms.Panel();
			this.listBoxOrg = new System.Windows.Forms.ListBox();
			this.panelFind.SuspendLayout();
			this.panelSelected.SuspendLayout();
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
			// panelFind
			// 
			this.panelFind.Controls.Add(this.pictureBoxDel);
			this.panelFind.Controls.Add(this.pictureBoxFind);
			this.panelFind.Controls.Add(this.textBoxFind);
			this.panelFind.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelFind.Location = new System.Drawing.Point(0, 0);
			this.panelFind.Name = "panelFind";
			this.panelFind.Size = new System.Drawing.Size(240, 21);
			// 
			// pictureBoxDel
			// 
			this.pictureBoxDel.Dock = System.Windows.Forms.DockStyle.Right;
			this.pictureBoxDel.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDel.Image")));
			this.pictureBoxDel.Location = new System.Drawing.Point(219, 0);
			this.pictureBoxDel.Name = "pictureBoxDel";
			this.pictureBoxDel.Size = new System.Drawing.Size(21, 21);
			this.pictureBoxDel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxDel.Click += new System.EventHandler(this.pictureBoxDel_Click);
			this.pictureBoxDel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDel_MouseDown);
			this.pictureBoxDel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDel_MouseUp);
			// 
			// pictureBoxFind
			// 
			this.pictureBoxFind.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBoxFind.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFind.Image")));
			this.pictureBoxFind.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxFind.Name = "pictureBoxFind";
			this.pictureBoxFind.Size = new System.Drawing.Size(21, 21);
			this.pictureBoxFind.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// textBoxFind
			// 
			this.textBoxFind.BackColor = System.Drawing.Color.White;
			this.textBoxFind.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxFind.Location = new System.Drawing.Point(24, 4);
			this.textBoxFind.Name = "textBoxFind";
			this.textBoxFind.Size = new System.Drawing.Size(192, 21);
			this.textBoxFind.TabIndex = 2;
			this.textBoxFind.TextChanged += new System.EventHandler(this.textBoxFind_TextChanged);
			// 
			// panelSelected
			// 
			this.panelSelected.Controls.Add(this.textBoxSelected);
			this.panelSelected.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSelected.Location = new System.Drawing.Point(0, 267);
			this.panelSelected.Name = "panelSelected";
			this.panelSelected.Size = new System.Drawing.Size(240, 43);
			// 
			// textBoxSelected
			// 
			this.textBoxSelected.BackColor = System.Drawing.SystemColors.Control;
			this.textBoxSelected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxSelected.Location = new System.Drawing.Point(0, 0);
			this.textBoxSelected.Multiline = true;
			this.textBoxSelected.Name = "textBoxSelected";
			this.textBoxSelected.ReadOnly = true;
			this.textBoxSelected.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxSelected.Size = new System.Drawing.Size(240, 43);
			this.textBoxSelected.TabIndex = 0;
			// 
			// panelList
			// 
			this.panelList.Controls.Add(this.listBoxOrg);
			this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelList.Location = new System.Drawing.Point(0, 21);
			this.panelList.Name = "panelList";
			this.panelList.Size = new System.Drawing.Size(240, 246);
			// 
			// listBoxOrg
			// 
			this.listBoxOrg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxOrg.Location = new System.Drawing.Point(0, 0);
			this.listBoxOrg.Name = "listBoxOrg";
			this.listBoxOrg.Size = new System.Drawing.Size(240, 240);
			this.listBoxOrg.TabIndex = 2;
			this.listBoxOrg.SelectedIndexChanged += new System.EventHandler(this.listBoxOrg_SelectedIndexChanged);
			// 
			// FormOrgPicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 310);
			this.ControlBox = false;
			this.Controls.Add(this.panelList);
			this.Controls.Add(this.panelSelected);
			this.Controls.Add(this.panelFind);
			this.Menu = this.mainMenu;
			this.Name = "FormOrgPicker";
			this.Text = "所属机构";
			this.Load += new System.EventHandler(this.FormOrgPicker_Load);
			this.Closed += new System.EventHandler(this.FormOrgPicker_Closed);
			this.panelFind.ResumeLayout(false);
			this.panelSelected.ResumeLayout(false);
			this.panelList.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
