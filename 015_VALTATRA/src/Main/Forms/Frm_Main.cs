/*
 * Runs the main screen of the device. The constructor starts a background thread whose only job is
 * to call Invoke, so the login dialog opens on the UI thread. After a successful login the form
 * fills the vehicle labels, the upload counts, the order list and the crew checkboxes, then
 * restores the last saved order, start time and crew from config\OrderConfig.xml. Choosing an
 * order refreshes the route label, the start time and the registered count. Registration checks
 * its inputs and saves the order and crew back to the config file. It then passes them through the
 * static PersonPublic fields to the station registration form. Every other menu item opens a modal
 * dialog and afterwards reloads whatever that dialog may have changed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using VALTATRA.Public;
using VALTATRA.BLL;
using Utils;
using VALTATRA.Main.Forms.Person;
using VALTATRA.Main.Forms.Backup;
using VALTATRA.Main.Forms.Suite;
using VALTATRA.Main.Forms.Passenger;
using VALTATRA.Main.Forms.SystemSet;
using VALTATRA.Main.Forms.Order;
using VALTATRA.Main.Forms.Route;
using VALTATRA.Main.Forms.TimeSync;

namespace VALTATRA.Main.Forms
{
	/// <summary>
	/// 系统主页面
	/// </summary>
	public class Frm_Main : System.Windows.Forms.Form
	{
		#region 窗体控件方法
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.Label lbl_Org;
		private System.Windows.Forms.Label lbl_CompanyNum;
		private System.Windows.Forms.Label lbl_CarId;
		private System.Windows.Forms.Label lbl_SimId;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lbl_UploadInfo;
		private System.Windows.Forms.Label lbl_OrderInfo;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DateTimePicker Dtp_StartDate;
		private System.Windows.Forms.MenuItem N_RegPerson;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Panel Pnl_PersonList;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lbl_Station;
		private System.Windows.Forms.ComboBox Cb_Order;
		private System.Windows.Forms.DateTimePicker Dtp_StartTime;
		private System.Windows.Forms.MenuItem N_PersonManage;
		private System.Windows.Forms.MenuItem N_UploadInfo;
		private System.Windows.Forms.MenuItem N_TimeSync;
		private System.Windows.Forms.MenuItem N_ModifyPwd;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem N_BaseSet;
		private System.Windows.Forms.MenuItem N_OrderSet;
		private System.Windows.Forms.MenuItem N_RouteSet;
		private System.Windows.Forms.MenuItem N_SuiteInfo;
		private System.Windows.Forms.MenuItem N_BackUp;
		private System.Windows.Forms.MenuItem N_About;
		private System.Windows.Forms.MenuItem N_Close;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.N_RegPerson = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.N_PersonManage = new System.Windows.Forms.MenuItem();
			this.N_UploadInfo = new System.Windows.Forms.MenuItem();
			this.N_TimeSync = new System.Windows.Forms.MenuItem();
			this.N_ModifyPwd = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.N_BaseSet = new System.Windows.Forms.MenuItem();
			this.N_OrderSet = new System.Windows.Forms.MenuItem();
			this.N_RouteSet = new System.Windows.Forms.MenuItem();
			this.N_SuiteInfo = new System.Windows.Forms.MenuItem();
			this.N_BackUp = new System.Windows.Forms.MenuItem();
			this.N_About = new System.Windows.Forms.MenuItem();
			this.N_Close = new System.Windows.Forms.MenuItem();
			this.lbl_Org = new System.Windows.Forms.Label();
			this.lbl_CompanyNum = new System.Windows.Forms.Label();
			this.lbl_CarId = new System.Windows.Forms.Label();
			this.lbl_SimId = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lbl_UploadInfo = new System.Windows.Forms.Label();
			this.lbl_OrderInfo = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.Cb_Order = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.Dtp_StartDate = new System.Windows.Forms.DateTimePicker();
			this.Pnl_PersonList = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.lbl_Station = new System.Windows.Forms.Label();
			this.Dtp_StartTime = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.N_RegPerson);
			this.mainMenu.MenuItems.Add(this.menuItem2);
			// 
			// N_RegPerson
			// 
			this.N_RegPerson.Text = "F1登记";
			this.N_RegPerson.Click += new System.EventHandler(this.N_RegPerson_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.MenuItems.Add(this.N_PersonManage);
			this.menuItem2.MenuItems.Add(this.N_UploadInfo);
			this.menuItem2.MenuItems.Add(this.N_TimeSync);
			this.menuItem2.MenuItems.Add(this.N_ModifyPwd);
			this.menuItem2.MenuItems.Add(this.menuItem3);
			this.menuItem2.MenuItems.Add(this.N_About);
			this.menuItem2.MenuItems.Add(this.N_Close);
			this.menuItem2.Text = "F2操作";

			// 
			// N_PersonManage
			// 
			this.N_PersonManage.Text = "[&1]乘客管理";
			this.N_PersonManage.Click += new System.EventHandler(this.N_PersonManage_Click);
			// 
			// N_UploadInfo
			// 
			this.N_UploadInfo.Text = "[&2]信息上传";
			this.N_UploadInfo.Click += new System.EventHandler(this.N_UploadInfo_Click);
			// 
			// N_TimeSync
			// 
			this.N_TimeSync.Text = "[&3]时间同步";
			this.N_TimeSync.Click += new System.EventHandler(this.N_TimeSync_Click);
			// 
			// N_ModifyPwd
			// 
			this.N_ModifyPwd.Text = "[&4]修改口令";
			this.N_ModifyPwd.Click += new System.EventHandler(this.N_ModifyPwd_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.MenuItems.Add(this.N_BaseSet);
			this.menuItem3.MenuItems.Add(this.N_OrderSet);
			this.menuItem3.MenuItems.Add(this.N_RouteSet);
			this.menuItem3.MenuItems.Add(this.N_SuiteInfo);
			this.menuItem3.MenuItems.Add(this.N_BackUp);
			this.menuItem3.Text = "[&5]系统功能";
			// 
			// N_BaseSet
			// 
			this.N_BaseSet.Text = "[&1]基础设置";
			this.N_BaseSet.Click += new System.EventHandler(this.N_BaseSet_Click);
			// 
			// N_OrderSet
			// 
			this.N_OrderSet.Text = "[&2]班次设置";
			this.N_OrderSet.Click += new System.EventHandler(this.N_OrderSet_Click);
			// 
			// N_RouteSet
			// 
			this.N_RouteSet.Text = "[&3]途经站点";
			this.N_RouteSet.Click += new System.EventHandler(this.N_RouteSet_Click);
			// 
			// N_SuiteInfo
			// 
			this.N_SuiteInfo.Text = "[&4]随车人员";
			this.N_SuiteInfo.Click += new System.EventHandler(this.N_SuiteInfo_Click);
			// 
			// N_BackUp
			// 
			this.N_BackUp.Text = "[&5]备份恢复";
			this.N_BackUp.Click += new System.EventHandler(this.N_BackUp_Click);
			// 
			// N_About
			// 
			this.N_About.Text = "[&6]关于系统";
			this.N_About.Click += new System.EventHandler(this.N_About_Click);
			// 
			// N_Close
			// 
			this.N_Close.Text = "[&7]退出系统";
			this.N_Close.Click += new System.EventHandler(this.N_Close_Click);
			// 
			// lbl_Org
			// 
			this.lbl_Org.BackColor = System.Drawing.Color.DodgerBlue;
			this.lbl_Org.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbl_Org.ForeColor = System.Drawing.Color.White;
			this.lbl_Org.Location = new System.Drawing.Point(0, 0);
			this.lbl_Org.Name = "lbl_Org";
			this.lbl_Org.Size = new System.Drawing.Size(236, 20);
			this.lbl_Org.Text = "公路客运实名制系统";
			this.lbl_Org.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl_CompanyNum
			// 
			this.lbl_CompanyNum.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbl_CompanyNum.Location = new System.Drawing.Point(0, 20);
			this.lbl_CompanyNum.Name = "lbl_CompanyNum";
			this.lbl_CompanyNum.Size = new System.Drawing.Size(236, 18);
			this.lbl_CompanyNum.Text = "车辆编号";
			this.lbl_CompanyNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl_CarId
			// 
			this.lbl_CarId.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbl_CarId.Location = new System.Drawing.Point(0, 38);
			this.lbl_CarId.Name = "lbl_CarId";
			this.lbl_CarId.Size = new System.Drawing.Size(236, 18);
			this.lbl_CarId.Text = "车牌号";
			this.lbl_CarId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl_SimId
			// 
			this.lbl_SimId.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbl_SimId.Location = new System.Drawing.Point(0, 56);
			this.lbl_SimId.Name = "lbl_SimId";
			this.lbl_SimId.Size = new System.Drawing.Size(236, 18);
			this.lbl_SimId.Text = "本机卡号";
			this.lbl_SimId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.DodgerBlue;
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(0, 74);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(236, 20);
			this.label1.Text = "乘客上传信息统计";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl_UploadInfo
			// 
			this.lbl_UploadInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbl_UploadInfo.Location = new System.Drawing.Point(0, 94);
			this.lbl_UploadInfo.Name = "lbl_UploadInfo";
			this.lbl_UploadInfo.Size = new System.Drawing.Size(236, 17);
			this.lbl_UploadInfo.Text = "已上传: 0 条   未上传 0 条";
			this.lbl_UploadInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl_OrderInfo
			// 
			this.lbl_OrderInfo.BackColor = System.Drawing.Color.DodgerBlue;
			this.lbl_OrderInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbl_OrderInfo.ForeColor = System.Drawing.Color.White;
			this.lbl_OrderInfo.Location = new System.Drawing.Point(0, 111);
			this.lbl_OrderInfo.Name = "lbl_OrderInfo";
			this.lbl_OrderInfo.Size = new System.Drawing.Size(236, 20);
			this.lbl_OrderInfo.Text = "本次发车班次信息";
			this.lbl_OrderInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(2, 139);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(66, 14);
			this.label5.Text = "发车班次:";
			// 
			// Cb_Order
			// 
			this.Cb_Order.Location = new System.Drawing.Point(65, 136);
			this.Cb_Order.Name = "Cb_Order";
			this.Cb_Order.Size = new System.Drawing.Size(171, 22);
			this.Cb_Order.TabIndex = 16;
			this.Cb_Order.SelectedValueChanged += new System.EventHandler(this.Cb_Order_SelectedValueChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(2, 162);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(66, 15);
			this.label6.Text = "发车日期:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(130, 162);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(36, 16);
			this.label7.Text = "时间:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(2, 183);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(66, 16);
			this.label8.Text = "随车人员:";
			// 
			// Dtp_StartDate
			// 
			this.Dtp_StartDate.CustomFormat = "MM-dd";
			this.Dtp_StartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.Dtp_StartDate.Location = new System.Drawing.Point(65, 159);
			this.Dtp_StartDate.Name = "Dtp_StartDate";
			this.Dtp_StartDate.Size = new System.Drawing.Size(61, 22);
			this.Dtp_StartDate.TabIndex = 20;
			// 
			// Pnl_PersonList
			// 
			this.Pnl_PersonList.AutoScroll = true;
			this.Pnl_PersonList.Location = new System.Drawing.Point(65, 183);
			this.Pnl_PersonList.Name = "Pnl_PersonList";
			this.Pnl_PersonList.Size = new System.Drawing.Size(170, 62);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(2, 247);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 15);
			this.label3.Text = "途经站点:";
			// 
			// lbl_Station
			// 
			this.lbl_Station.Location = new System.Drawing.Point(66, 248);
			this.lbl_Station.Name = "lbl_Station";
			this.lbl_Station.Size = new System.Drawing.Size(170, 57);
			// 
			// Dtp_StartTime
			// 
			this.Dtp_StartTime.CustomFormat = "HH:mm";
			this.Dtp_StartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.Dtp_StartTime.Location = new System.Drawing.Point(170, 159);
			this.Dtp_StartTime.Name = "Dtp_StartTime";
			this.Dtp_StartTime.ShowUpDown = true;
			this.Dtp_StartTime.Size = new System.Drawing.Size(65, 22);
			this.Dtp_StartTime.TabIndex = 33;
			// 
			// Frm_Main
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 284);
			this.Controls.Add(this.Dtp_StartTime);
			this.Controls.Add(this.lbl_Station);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.Pnl_PersonList);
			this.Controls.Add(this.Dtp_StartDate);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.Cb_Order);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lbl_OrderInfo);
			this.Controls.Add(this.lbl_UploadInfo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lbl_SimId);
			this.Controls.Add(this.lbl_CarId);
			this.Controls.Add(this.lbl_CompanyNum);
			this.Controls.Add(this.lbl_Org);
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.Name = "Frm_Main";
			this.Text = "公路客运实名制系统";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Frm_Main_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region 构造函数
		/// <summary>
		/// Comma-joined names and phone numbers of the checked crew. SavePersonConfig rebuilds
		/// both, and N_RegPerson copies them to PersonPublic.
		/// </summary>
		private string PersonName="";
		private string PersonTel = "";

		/// <summary>
		/// The form is not shown here. showLoginDelegate shows it only after a successful login and
		/// disposes it otherwise.
		/// </summary>
		public Frm_Main()
		{
			#region 窗体加载处理
			//线程:显示登录界面
			System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(showLogin));
			thread.IsBackground = true;
			thread.Start();
			thread = null;
			#endregion

			InitializeComponent();			
		}
		#endregion

		#region 显示登录界面
		/// <summary>
		/// Also runs when the exit menu item calls Close, so every way out asks for confirmation.
		/// Setting Cancel to true keeps the form open.
		/// </summary>
		private void Frm_Main_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (Public.MsgBox.confirm("确定要退出吗？")==DialogResult.OK)
			{
				e.Cancel = false;
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The order of the loads matters. LoadOrderInfo and LoadPersonInfo must run before
		/// LoadDefaultInfo, which selects a saved order in the combo box and ticks checkboxes that
		/// must already exist.
		/// </summary>
		private void showLoginDelegate()
		{ 
			Frm_Login loginform = new Frm_Login();
			loginform.ShowDialog();

			if (loginform.LoginOK)
			{
				loadFormInfo();

				//显示上传信息
				this.LoadPersonStat();

				//加载发车班次
				this.LoadOrderInfo();

				//加载随车人员
				this.LoadPersonInfo();

				//加载缺省的设置
				this.LoadDefaultInfo();

				//显示主面板
				this.Show();
			} else {
				// A failed or cancelled login disposes the main form without ever showing it.
				this.Dispose();
			}
		}
	
		//线程方法，用于显示登录界面。
		private void showLogin()
		{
			// Invoke runs on the UI thread only once the window's handle exists: wait for Application.Run to make it.
			while (!this.InvokeRequired) System.Threading.Thread.Sleep(50);
			this.Invoke(new ShowLoginDelegate(showLoginDelegate), null);
		}

		#endregion

		#region 加载形体上初始化信息
		/// <summary>
		/// 加载主窗体的基本信息
		/// </summary>
		public void loadFormInfo()
		{	//车辆编号和车牌号
			// Each of the three labels falls back to a placeholder when its setting is blank, then
			// wraps its text in a caption with square brackets.
			lbl_CompanyNum.Text = Public.PublicVar._CompanyNum.Trim();
			if(lbl_CompanyNum.Text.Trim() == "")
			{
				lbl_CompanyNum.Text="未激活";
			}
			lbl_CompanyNum.Text="车辆编号[" + lbl_CompanyNum.Text.Trim() + "]";

			lbl_CarId.Text = Public.PublicVar._CarCode.Trim();
			if (lbl_CarId.Text.Trim()=="")
			{
				lbl_CarId.Text="未激活";
			}
			lbl_CarId.Text="车牌号[" + lbl_CarId.Text.Trim() + "]";

			//本机SIM卡号
			lbl_SimId.Text = Public.PublicVar._Sim.Trim();
			if(lbl_SimId.Text.Trim()=="")
			{
				lbl_SimId.Text="未设置";
			}			
			lbl_SimId.Text="本机卡号[" + lbl_SimId.Text.Trim() +"]";

			//自动获取公安局名称
			if (Public.PublicVar._CompanyNum.Trim().Length == 13)
			{
				string akscod = Public.Region.getNameById(Public.PublicVar._CompanyNum.Trim().Substring(3, 6));
				lbl_Org.Text = akscod + "公安局";			
			}
		}
		#endregion

		#region 加载上传数据统计信息

		/// <summary>
		/// 加载乘客上传信息
		/// </summary>
		private void LoadPersonStat()
		{
			// Any failure is swallowed and leaves the labels as they were. For example, calling
			// SelectedValue.ToString() while no order is selected throws a NullReferenceException.
			try
			{							
				//已上传和未上传信息
				lbl_UploadInfo.Text = "未上传乘客【" + VALTATRA.BLL.FirstMain.getNoUploadCount() + "】条  已上传乘客【" + VALTATRA.BLL.FirstMain.getUploadCount() + "】条";

				//班次统计
				int personcount = VALTATRA.BLL.OperPerson.GetPersonNum(Cb_Order.SelectedValue.ToString().Trim(),System.DateTime.Now.ToString("yyyyMMdd"),this.Dtp_StartTime.Text.Trim().Replace(":",""),false);
				// The order count adds the two GetPersonNum results, one called with false and one
				// with true. Both use today's date as yyyyMMdd, not the date picker. The time has
				// its colon removed, so "08:30" becomes "0830".
				int personcount1 = VALTATRA.BLL.OperPerson.GetPersonNum(Cb_Order.SelectedValue.ToString().Trim(),System.DateTime.Now.ToString("yyyyMMdd"),this.Dtp_StartTime.Text.Trim().Replace(":",""),true);
				lbl_OrderInfo.Text = "本次发车班次信息(已登记" + (personcount + personcount1).ToString() +"人)";				
			}
			catch
			{}
		}


		#endregion

		#region 加载发车随车人员列表

		/// <summary>
		/// 加载发车班次
		/// </summary>
		private void LoadOrderInfo()
		{
			try
			{
				// Clearing DataSource first leaves the combo box empty (SelectedIndex -1) when no
				// orders come back. The handlers below check for that state.
				this.Cb_Order.DataSource = null;
				DataTable item = FirstMain.getOrderList();
				if (item != null && item.Rows.Count > 0)
				{
					// Display shows F_OrderName, while SelectedValue returns F_OrderId. Every
					// other method reads the id through SelectedValue.
					// The members are set first, so the change event raised by binding already sees the id.
					this.Cb_Order.DisplayMember = "F_OrderName";
					this.Cb_Order.ValueMember = "F_OrderId";
					this.Cb_Order.DataSource = item;
				}
			}
			catch(Exception ex)
			{
				Public.MsgBox.alert("加载班次信息失败!" + ex.Message);
			}
		}

		/// <summary>
		/// 加载发车随车人员
		/// </summary>
		private void LoadPersonInfo()
		{
			CheckBox item = null;
			DataTable dt=null;
			try
			{
				// Removes the checkboxes from any earlier load, so ticks are lost until
				// LoadDefaultInfo runs again.
				this.Pnl_PersonList.Controls.Clear();
		
				dt= FirstMain.getPersonList();
				
				if (dt != null && dt.Rows.Count > 0)
				{
					int number = 0;
					for (int i = 0; i < dt.Rows.Count; i++)
					{
						item = new CheckBox();
						item.Parent = this.Pnl_PersonList;
						item.Width = 105;
						item.Height = 20;
						item.Text = dt.Rows[i]["F_NAME"].ToString().Trim();
						// Tag holds the phone number. LoadDefaultInfo matches on it, and
						// SavePersonConfig writes it out.
						item.Tag = dt.Rows[i]["F_TEL"].ToString().Trim();
						item.Checked = false;
				
						// Lays the crew out in two columns of 20-pixel rows. i=0 goes to (0,0),
						// i=1 to (106,0), and then number becomes 1. i=2 goes to (0,20), i=3 to
						// (106,20), and then number becomes 2.
						if (i%2==0)
						{
							item.Left = 0;
							item.Top = number*item.Height;
						}
						else
						{
							item.Left = 106;
							item.Top =number*item.Height;
							number = (i+1)/2;
						}
					  
					}
				}
			}
			catch
			{
				Public.MsgBox.alert("加载随车人员信息失败!");
			}
			finally
			{
				// Disposing the table here is fine, because each checkbox already holds copies of
				// its name and phone.
				if (dt!=null)
				{
					dt.Clear();
					dt.Dispose();
					dt=null;
				}				
				item = null;
			}
		}
		#endregion		

		#region 加载配置文件中的缺省设置信息
		private void LoadDefaultInfo()
		{
			CheckBox item = null;
			string orderid="";
			try
			{
				string cfgfile = Public.PublicVar._AppPath +"\\config\\OrderConfig.xml";

				// An empty id means nothing has been saved yet. The else branch then only takes
				// the start time of the currently selected order.
				orderid = Xml.getAttribute(cfgfile,"config","order","id");
				if (orderid != "")
				{
					this.Cb_Order.SelectedValue = orderid;
					this.Cb_Order.Text = Xml.getAttribute(cfgfile,"config","order","name");
					// Parsing an "HH:mm" string gives today's date at that time. If the value is
					// missing or malformed, Parse throws, the catch swallows it, and no crew get
					// ticked.
					this.Dtp_StartTime.Value = System.DateTime.Parse(Xml.getAttribute(cfgfile,"config","order","time"));					
					string personstr = Xml.getAttribute(cfgfile,"config","person","value");
					foreach (Control con in this.Pnl_PersonList.Controls)
					{
						if (con is CheckBox)
						{
							item = (CheckBox)con;
							// A substring test on the saved "name tel$name tel" string. A checkbox
							// is ticked if its phone number appears anywhere in that string.
							if (personstr.Trim().IndexOf(item.Tag.ToString()) >=0)
							{
								item.Checked = true;
							}
						}
					}
				}
				else
				{
					this.Dtp_StartTime.Text = FirstMain.getOrderStartTime(Cb_Order.SelectedValue.ToString().Trim());
				}
			}
			catch
			{}
			finally
			{
				item = null;
			}
		}
		#endregion

		#region 发车班次改变处理
		private void Cb_Order_SelectedValueChanged(object sender, System.EventArgs e)
		{			
			// Skips the event fired while the DataSource is being cleared or rebound with no
			// selection.
			if (this.Cb_Order.SelectedIndex != -1)
			{
				this.lbl_Station.Text = "";
				// getRouteList writes the route stops straight into lbl_Station. If it writes
				// nothing, the label falls back to the order name.
				FirstMain.getRouteList(Cb_Order.SelectedValue.ToString().Trim(),this.lbl_Station);
			
				string starttime = FirstMain.getOrderStartTime(Cb_Order.SelectedValue.ToString().Trim());
				if (starttime != "")
				{
					this.Dtp_StartTime.Value = System.DateTime.Parse(starttime);
				}

				if (this.lbl_Station.Text.Trim()=="")
				{
					this.lbl_Station.Text = this.Cb_Order.Text.Trim();
				}
				this.LoadPersonStat();
			}
		}
		#endregion

		#region 菜单操作
		
		//登记乘客
		private void N_RegPerson_Click(object sender, System.EventArgs e)
		{
			try
			{
				//一.车辆基本信息检查
				//1.检查车牌号,车辆编号
				string company = Public.PublicVar._CompanyNum;
				string carno = Public.PublicVar._CarCode;
				if(company.Trim()=="" || carno=="")
				{
					Public.MsgBox.alert("设备还没有激活,不能进行乘客信息登记,请先到【系统配置】中激活设备!");
					return;
				}
				//2.检查SIM卡号
				string sim = Public.PublicVar._Sim;
				if(sim.Trim()=="")
				{
					Public.MsgBox.alert("请到【系统配置】中设置本机SIM卡号!");
					return;
				}

				//二.班次信息检查
				//1.检查班次信息是否选择
				if (Cb_Order.SelectedIndex ==-1)
				{
					Public.MsgBox.alert("请选择【班次】!");
					this.Cb_Order.Focus();
					return;
				}
				//2.发车日期
				if (Dtp_StartDate.Text.Trim() == "")
				{
					Public.MsgBox.alert("请选择【发车日期】!");
					this.Dtp_StartDate.Focus();
					return;
				}
				//3.发车时间
				if (Dtp_StartTime.Text.Trim() == "")
				{
					Public.MsgBox.alert("请选择【发车时间】!");
					this.Dtp_StartTime.Focus();
					return;
				}

				//三.随车人员信息检查
				if (this.Pnl_PersonList.Controls.Count == 0)
				{
					Public.MsgBox.alert("请先设置【随车人员】!");
					return;
				}

				//四.保存班次和随车人员设置信息
				//1.保存设置的班次信息
				if (!SaveOrderConfig())
				{
					Public.MsgBox.alert("保存班次信息失败,无法登记乘客!");
					return;
				}
				//2.保存设置的随车人员信息
				if (!SavePersonConfig())
				{
					return;
				}

				//五.准备登记乘客的参数
				Person.PersonPublic.OrderId = Cb_Order.SelectedValue.ToString().Trim();
				Person.PersonPublic.OrderName = Cb_Order.Text.Trim();
				// The picker shows only "MM-dd", so the current year is prepended. This gives a
				// date in the form yyyy-MM-dd.
				Person.PersonPublic.StartDate = System.DateTime.Now.ToString("yyyy")+ "-" + this.Dtp_StartDate.Text.Trim();
				Person.PersonPublic.StartTime = Dtp_StartTime.Text.Trim();
				Person.PersonPublic.PersonName = this.PersonName;
				Person.PersonPublic.PersonTel = this.PersonTel;
					
				//六.显示乘客登记界面
				Frm_Person_Station psform = new Frm_Person_Station();
				try
				{
					// Modal. The counts are refreshed once the registration form closes, and the
					// form is always disposed.
					psform.ShowDialog();
					//七.刷新已登记和未登记乘客信息
					this.LoadPersonStat();
				}
				finally
				{
					psform.Dispose();
					psform = null;
				}				
		   }
		   catch(Exception ex)
		   {
				Public.MsgBox.alert(ex.Message);
		   }
		 }

		//乘客管理
		private void N_PersonManage_Click(object sender, System.EventArgs e)
		{
			FormPassenger f = new FormPassenger();
			try
			{
				f.ShowDialog();
				// Passenger edits can change the upload counts, so they are reloaded after the
				// dialog closes.
				this.LoadPersonStat();
			}
			finally
			{
				f.Dispose();
				f = null;
			}
		}
		
		//时间同步
		private void N_TimeSync_Click(object sender, System.EventArgs e)
		{
			// Counts as activated only when both the company number and the station number are
			// set.
			if (Public.PublicVar._CompanyNum.Trim() == "" || Public.PublicVar._StationNum == "")
			{
				Public.MsgBox.alert("设备尚未激活,不能进行时间同步");
				return;
			}

			Frm_TimeSync f = new Frm_TimeSync();
			try
			{
				f.ShowDialog();
			}
			finally
			{
				f.Dispose();
				f = null;
			}
		}

		//关于系统
		private void N_About_Click(object sender, System.EventArgs e)
		{
			Frm_About f = new Frm_About();
			try
			{
				f.ShowDialog();
			}
			finally
			{
				f.Dispose();
				f = null;
			}
		}
		
		//备份恢复
		private void N_BackUp_Click(object sender, System.EventArgs e)
		{
			Frm_BackUp f = new Frm_BackUp();
			try
			{
				f.ShowDialog();
			}
			finally
			{
				f.Dispose();
				f = null;
			}
		}
	
		//修改口令
		private void N_ModifyPwd_Click(object sender, System.EventArgs e)
		{
			Frm_UpdatePwd f = new Frm_UpdatePwd();
			try
			{
				f.ShowDialog();
			}
			finally
			{
				f.Dispose();
				f = null;
			}
		}
		
		//退出系统
		private void N_Close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		//设置随车人员
		private void N_SuiteInfo_Click(object sender, System.EventArgs e)
		{
			if (Public.PublicVar._CompanyNum.Trim() == "" || Public.PublicVar._StationNum == "")
			{
				Public.MsgBox.alert("设备尚未激活,不能设置随车人员");
				return;
			}

			Frm_Suite_List f = new Frm_Suite_List();
			try
			{
				f.ShowDialog();
			
				// Rebuilding the checkboxes clears their ticks, so LoadDefaultInfo must follow to
				// restore the saved crew.
				if (f.IsChange)
				{
					this.LoadPersonInfo();
					this.LoadDefaultInfo();
				}
			}
			finally
			{
				f.Dispose();
				f = null;
			}			
		}
		#endregion

		#region 保存配置文件信息
		/// <summary>
		/// 保存班次信息到配置文件中
		/// </summary>
		/// <returns></returns>
		private bool SaveOrderConfig()
		{
			bool bval = false;
			try
			{
			  string cfgfile = Public.PublicVar._AppPath +"\\config\\OrderConfig.xml";
				// Writes the order id, name and "HH:mm" time. LoadDefaultInfo reads these same
				// attributes back on the next start.
				Utils.Xml.setAttribute(cfgfile,"config","order","id",Cb_Order.SelectedValue.ToString().Trim());
				Utils.Xml.setAttribute(cfgfile,"config","order","name",Cb_Order.Text.Trim());
				Utils.Xml.setAttribute(cfgfile,"config","order","time",Dtp_StartTime.Text.Trim());
				bval = true;
			}
			catch(Exception ex)
			{
				// Rethrows only the message, so the original exception type and stack are lost to
				// the caller.
				throw new Exception(ex.Message);
			}
			return bval;
		}

		/// <summary>
		/// 保存随车人员信息到配置文件中
		/// </summary>
		/// <returns></returns>
		private bool SavePersonConfig()
		{
			bool bval = false;
			CheckBox item = null;

			// Reset first, so that a failed or empty save does not leave an earlier selection in
			// these fields.
			PersonName="";
			PersonTel="";

			string personstr = "";			
			try
			{
				string cfgfile = Public.PublicVar._AppPath +"\\config\\OrderConfig.xml";						
				foreach (Control con in this.Pnl_PersonList.Controls)
				{
					if (con is CheckBox)
					{
						item = (CheckBox)con;
						if (item.Checked)
						{
							PersonName += item.Text.Trim() + ",";
							PersonTel += item.Tag.ToString().Trim() + ",";
							// Each checked crew member adds a "name tel$" entry. These are the
							// entries LoadDefaultInfo searches when ticking boxes.
							personstr +=	item.Text.Trim() +" " + item.Tag.ToString().Trim() + "$";
						}
					}
				}
				if (personstr !="")
				{	
					// Removes the trailing separator from each string. With A (t1) and B (t2)
					// checked, "A t1$B t2$" becomes "A t1$B t2", and "A,B," becomes "A,B".
					personstr = personstr.Substring(0,personstr.Trim().Length-1);
					PersonName = PersonName.Substring(0, PersonName.Trim().Length-1);
					PersonTel = PersonTel.Substring(0, PersonTel.Trim().Length-1);

					Utils.Xml.setAttribute(cfgfile,"config","person","value",personstr);
					bval = true;
				}
				else
				{
					// With nothing checked, nothing is written and false is returned, which stops
					// registration.
					Public.MsgBox.alert("至少要选择一个【随车人员】!");
				}
			}
			catch
			{
				Public.MsgBox.alert("保存随车人员信息失败！无法登记乘客信息!");
			}
			finally
			{
				item = null;
			}
			return bval;
		}
		#endregion

		#region 打开参数配置界面
		//基础设置
		private void N_BaseSet_Click(object sender, System.EventArgs e)
		{
			Frm_SystemSetting sysform = new Frm_SystemSetting();
			try
			{
				sysform.ShowDialog();
				// The settings dialog can change the company number, car code or SIM, so the
				// header labels are rebuilt.
				loadFormInfo();
			}
			finally
			{
				sysform.Dispose();
				sysform = null;
			}
		}

		//班次设置
		private void N_OrderSet_Click(object sender, System.EventArgs e)
		{
			if (Public.PublicVar._CompanyNum.Trim() == "" || Public.PublicVar._StationNum == "")
			{
				Public.MsgBox.alert("设备尚未激活,不能设置班次");
				return;
			}

			Frm_Order_List ofrom = new Frm_Order_List();
			try
			{
				ofrom.ShowDialog();
				// Rebinding the order list replaces its rows. The selection follows the new
				// binding rather than the saved default.
				LoadOrderInfo();
			}
			finally
			{
				ofrom.Dispose();
				ofrom = null;
			}
		}

		//途经站点设置
		private void N_RouteSet_Click(object sender, System.EventArgs e)
		{
			if (Public.PublicVar._CompanyNum.Trim() == "" || Public.PublicVar._StationNum == "")
			{
				Public.MsgBox.alert("设备尚未激活,不能设置途经站点");
				return;
			}

			Frm_Route_List f = new Frm_Route_List();
			try
			{
				f.ShowDialog();
			}
			finally
			{
				f.Dispose();
				f = null;
			}
		}

		#endregion

		#region 信息上传界面
		private void N_UploadInfo_Click(object sender, System.EventArgs e)
		{
			Frm_Upload f = new Frm_Upload();
			try
			{
				f.Flag = 0;
				f.ShowDialog();
				// Uploading moves records from not-uploaded to uploaded, so the counts are
				// refreshed afterwards.
				this.LoadPersonStat();
			}
			finally
			{
				f.Dispose();
				f = null;
			}
		}
		#endregion

	}
}
