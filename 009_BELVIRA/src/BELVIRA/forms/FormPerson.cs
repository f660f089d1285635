/*
 * Collects, edits or shows one person riding with a vehicle on a two-tab form. The first tab holds
 * ID number, name, nation, home address and photo; the second holds person type, current address,
 * phone, workplace and body description. The FormType given to a constructor picks the mode: Load
 * clears or fills the fields, and the two menu items step between tabs, checking with checkPerson
 * before the second tab, then calling saveInfo, editInfo or Close. Fields are filled by an
 * external card-reader program's XML and photo files, by the camera helper, or by modal pickers
 * guarded by the shared focus flag. Changing the ID number text runs its TextChanged handler,
 * which validates the number and fills both address boxes, so code that loads stored addresses
 * must set them after the ID number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using Utils;
using App;
using Models;
using BELVIRA.impl;
using BELVIRA.forms;
using WeldaVex.impl;
using WeldaVex.forms;

namespace BELVIRA.forms
{
	/// <summary>
	/// 表单:随车人员
	/// </summary>
	public class FormPerson : System.Windows.Forms.Form
	{
		#region 变量
		/// <summary>
		/// Owns inputPanel, so the Dispose override releases it along with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// 随车人员类型 添加/修改/浏览
		/// </summary>
		public enum FormType { FORM_ADD,FORM_EDIT,FORM_DETAILS };
		/// <summary>
		/// 人员照片
		/// </summary>
		private string personPhoto = "";
		/// <summary>
		/// 人员表单类型
		/// </summary>
		private FormType formType;
		/// <summary>
		/// 随车人员 人员编号
		/// </summary>
		private string personId = "";
		/// <summary>
		/// 随车人员 车辆编号
		/// </summary>
		private string carId = "";
		#endregion

		#region 控件
		/// <summary>
		/// Disabled together with panelBase in details mode, which makes both tabs read-only while
		/// the menu items still work.
		/// </summary>
		private System.Windows.Forms.Panel panelIdCard;
		private System.Windows.Forms.TextBox textBoxPhoto;
		private System.Windows.Forms.Button buttonDelPhoto;
		private System.Windows.Forms.Label labelNoPhoto;
		private System.Windows.Forms.Button buttonCamera;
		private System.Windows.Forms.Button buttonReader;
		private System.Windows.Forms.PictureBox pictureBoxPhoto;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBoxHomeAddress;
		private System.Windows.Forms.TextBox textBoxNation;
		private System.Windows.Forms.TextBox textBoxIdCard;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.TabPage tabPageBase;
		private System.Windows.Forms.Panel panelBase;
		private System.Windows.Forms.TabPage tabPageIdCard;
		private System.Windows.Forms.TabControl tabControlPerson;
		/// <summary>
		/// Soft keyboard that the GotFocus handlers switch through the InputMethod helpers; Load
		/// disables it so it is hidden when the form opens.
		/// </summary>
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel;		
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemLeft;
		private System.Windows.Forms.MenuItem menuItemRight;
		private System.Windows.Forms.TextBox textBoxProperty;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxWorkPlace;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxTel;
		private System.Windows.Forms.TextBox textBoxNowAddress;
		private System.Windows.Forms.TextBox textBoxPersonType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		#endregion


		#region 方法
		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="carId">车辆编号</param>
		/// <param name="formType">表单类型</param>
		public FormPerson(string carId, FormType formType)
		{
			// The wait cursor stays on until FormPerson_Load resets it, so it covers both
			// construction and loading; personId stays empty, which only suits add mode.
			System.Windows.Forms.Cursor.Current=Cursors.WaitCursor;
			InitializeComponent();
			this.carId = carId;
			this.formType = formType;
		}
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="carId">车辆编号</param>
		/// <param name="personId">人员编号</param>
		/// <param name="formType">表单类型</param>
		public FormPerson(string carId, string personId, FormType formType)
		{
			// Used for edit and details modes: loadDetails later reads personId both to fetch the
			// record and to build the photo path.
			System.Windows.Forms.Cursor.Current=Cursors.WaitCursor;
			InitializeComponent();
			this.carId = carId;
			this.formType = formType;
			this.personId = personId;

		}

		
		/// <summary>
		/// 随车人员详细
		/// </summary>
		public PersonInfo personInfo;
		/// <summary>
		/// 是否在获取焦点函数中
		/// </summary>
		private bool focus = false;
		/// <summary>
		/// 初始化界面
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormPerson_Load(object sender, System.EventArgs e)
		{
			//设置Tab卡显示标签
			tabControlPerson.SelectedIndex = 0;
			// Default captions for the first tab; the details branch below and the tab-change
			// handler replace them as mode and page change.
			menuItemLeft.Text = "退出F1";
			menuItemRight.Text = "下一步F2";
			//设置窗体标题
			if(formType == FormType.FORM_ADD)
			{
				this.Text = "添加人员";
				// Add mode starts from blank fields with the default nation text and no photo.
				clearPerson();
			} 
			else if(formType == FormType.FORM_DETAILS)
			{
				this.Text = "人员信息详情";
				loadDetails();
				// Details mode hides the buttons that would change the photo or ID data;
				// loadDetails also disables both panels in this mode.
				buttonCamera.Visible = false;
				buttonDelPhoto.Visible = false;
				buttonReader.Visible = false;
				menuItemLeft.Text = "确定F1";
				menuItemRight.Text = "下一步F2";
			}
			else if(formType == FormType.FORM_EDIT)
			{
				this.Text = "人员信息修改";
				// Edit mode loads the same stored record but keeps every input enabled.
				loadDetails();
			}
			inputPanel.Enabled = false;
			System.Windows.Forms.Cursor.Current=Cursors.Default;
		}
		/// <summary>
		/// 窗体关闭
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormPerson_Closed(object sender, System.EventArgs e)
		{
			// Only the modes that load an existing person clear the public personInfo field when
			// the form closes.
			if(formType == FormType.FORM_DETAILS || formType == FormType.FORM_EDIT)
			{
				personInfo = null;
			}
		}
		/// <summary>
		/// 随车人员界面切换
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tabControlPerson_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Runs whenever the page changes, including the changes made by the menu handlers and
			// by checkPerson.
			switch(tabControlPerson.SelectedIndex)
			{
				case 0://身份证采集
					if(formType == FormType.FORM_DETAILS)
					{
						menuItemLeft.Text = "确定F1";
						menuItemRight.Text = "下一步F2";
					}
					else
					{
						menuItemLeft.Text = "退出F1";
						menuItemRight.Text = "下一步F2";
					}
					break;
				case 1://详细信息
					// If checkPerson fails it moves the tab back to 0, which raises this event
					// again and the case 0 branch restores the first-tab captions, so a user can't
					// reach the second page with an empty ID number or name.
					if(checkPerson())
					{
						if(formType == FormType.FORM_DETAILS)
						{
							menuItemLeft.Text = "上一步F1";
							menuItemRight.Text = "确定F2";
						}
						else if(formType == FormType.FORM_ADD)
						{
							menuItemLeft.Text = "上一步F1";
							menuItemRight.Text = "保存F2";
						}
						else if(formType == FormType.FORM_EDIT)
						{
							menuItemLeft.Text = "上一步F1";
							menuItemRight.Text = "修改F2";
						}
					}
					break;
			}
		}
		/// <summary>
		/// 右键菜单:退出/上一步
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItemLeft_Click(object sender, System.EventArgs e)
		{
			// The left item acts by page: on the first page it leaves the form, on the second it
			// steps back one page.
			switch(tabControlPerson.SelectedIndex)
			{
				case 0:
	
					if(formType == FormType.FORM_ADD)
					{						
						// Only add mode asks before closing, since leaving discards whatever was
						// entered.
						if(MessageBox.Show("确认要退出采集吗？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
						{
							this.Close();
						}
					}
					else if(formType == FormType.FORM_EDIT || formType == FormType.FORM_DETAILS)
					{
						// Setting DialogResult closes a form shown with ShowDialog and tells the
						// caller nothing changed.
						this.DialogResult = DialogResult.Cancel;
					}
					break;
				case 1:
					// The lower bound check keeps the index at 0; on page 1 the decrement always
					// gives 0.
					tabControlPerson.SelectedIndex--;
					if(tabControlPerson.SelectedIndex < 0)
					{
						tabControlPerson.SelectedIndex = 0;
					}
					break;
			}
		}
		/// <summary>
		/// 右键菜单:下一步/保存/修改/确定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItemRight_Click(object sender, System.EventArgs e)
		{
			// The right item moves forward on the first page and commits or closes on the second,
			// depending on mode.
			switch(tabControlPerson.SelectedIndex)
			{
				case 0:
					// The page only advances when ID number and name are filled; the clamp below
					// keeps the index at the last page, 1.
					if(checkPerson())
					{
						tabControlPerson.SelectedIndex ++;
					}					
					if(tabControlPerson.SelectedIndex > 1)
					{
						tabControlPerson.SelectedIndex = 1;
					}
					break;
				case 1:
					if(formType == FormType.FORM_ADD)
					{
						// Add mode also requires a person type before saving; edit mode below only
						// repeats checkPerson.
						if(checkPersonType())
						{
							saveInfo();
						}
					}
					else if(formType == FormType.FORM_DETAILS)
					{
						this.Close();
					}
					else if(formType == FormType.FORM_EDIT)
					{
						if(checkPerson())
						{
							editInfo();
						}
					}
					break;

			}
		}
		/// <summary>
		/// 清空采集信息
		/// </summary>
		private void clearPerson()
		{
			// Setting the ID number to empty raises TextChanged, which returns early on empty
			// text, so no validation message appears.
			textBoxIdCard.Text = "";
			textBoxName.Text = "";
			// Default nation text in the same "code name" shape the card reader and picker
			// produce.
			textBoxNation.Text = "01 汉";
			textBoxHomeAddress.Text = "";
			textBoxNowAddress.Text = "";
			textBoxPersonType.Text = "";
			textBoxTel.Text = "";
			textBoxWorkPlace.Text = "";
			textBoxProperty.Text = "";
			// releasePhoto only removes the displayed image; personPhoto keeps its value, so
			// callers that start a new person must clear it themselves, as saveInfo does.
			releasePhoto();
			this.labelNoPhoto.Visible = true;
		}
		/// <summary>
		/// 检测基本信息
		/// </summary>
		/// <returns></returns>
		private bool checkPerson()
		{
			// Both required fields are compared after Trim, so text made only of spaces counts as
			// empty.
			if(textBoxIdCard.Text.Trim() == "")
			{
				MessageBox.Show("请填写身份证号", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				// Sends the user back to the first page, where the missing field is.
				tabControlPerson.SelectedIndex = 0;
				return false;
			}

			if(textBoxName.Text.Trim() == "")
			{
				MessageBox.Show("请填写姓名", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				tabControlPerson.SelectedIndex = 0;
				return false;
			}
			// Moving focus to the camera button keeps it away from the ID, nation and type boxes,
			// whose GotFocus handlers would open pickers.
			this.buttonCamera.Focus();
			return true;
		}
		/// <summary>
		/// 检测人员类型
		/// </summary>
		/// <returns></returns>
		private bool checkPersonType()
		{
			if(textBoxPersonType.Text.Trim() == "")
			{
				MessageBox.Show("请选择人员类型", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				// The person type box is on the second page, so the user is left there to pick
				// one.
				tabControlPerson.SelectedIndex = 1;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 弹出身份证输入框
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxIdCard_GotFocus(object sender, System.EventArgs e)
		{
			// Opening the modal input form returns focus to this box when it closes, which raises
			// GotFocus again; focus stays true until the queued callback runs, so that second
			// event does not open the form again.
			if(!focus)
			{
				focus = true;
				// The input form is given the text box itself and writes the entered number into
				// it, which raises TextChanged and its validation.
				NumInput.FormInput form = new NumInput.FormInput(this.textBoxIdCard, NumInput.FormInput.LocationAlign.ALIGN_FORM);
				form.ShowDialog();//显示窗体
				form.Dispose();
				form = null;
				// Mono captures the mouse for the box and keeps it focused once this handler returns: undo both after.
				BeginInvoke(new MethodInvoker(delegate { textBoxIdCard.Capture = false; this.buttonCamera.Focus(); focus = false; }));
			}
			// Runs on every call, including the guarded re-entry, so focus never rests on the
			// read-only box.
			this.buttonCamera.Focus();

		}
		/// <summary>
		/// 身份证值改变
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxIdCard_TextChanged(object sender, System.EventArgs e)
		{
			// Empty text is ignored, so clearing the box, from code or after a failed check, never
			// shows a message.
			if(this.textBoxIdCard.Text.Trim() == "")
			{
				return;
			}
			string idCard = this.textBoxIdCard.Text.Trim();
			// On failure the box is cleared, which raises this handler again and ends at the empty
			// check above.
			if(!Utils.IDCard.check(idCard, Utils.IDCard.CheckLevel.MID))
			{
				MessageBox.Show("您输入的身份证号码有误,请检查", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				this.textBoxIdCard.Text = "";
				return;
			}
			string homeRegion = "";
			string birthday = "";
			string sex = "";
			// Only the region code is used here; birthday and sex are parsed again from the number
			// when the record is saved.
			Utils.IDCard.parser(idCard, ref homeRegion, ref birthday, ref sex);
			// Both addresses start as the region name; the card reader and loadDetails set their
			// own address values after setting the ID number, so those values win.
			this.textBoxHomeAddress.Text =  App.MyConfig.getRegionName(homeRegion);		
			this.textBoxNowAddress.Text = App.MyConfig.getRegionName(homeRegion);

		}
		/// <summary>
		/// 显示人员类型
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxPersonType_GotFocus(object sender, System.EventArgs e)
		{
			// Same re-entry guard as the ID number box: the picker writes the chosen person-type
			// entry into the box, and the GotFocus raised when it closes is ignored.
			if(!focus)
			{
				focus = true;
				DicPicker.FormDicPicker form = new DicPicker.FormDicPicker(this.textBoxPersonType, "人员类型", App.MyConst.DB_DIC, "T_PersonType");
				form.ShowDialog();
				form.Dispose();
				form = null;
				BeginInvoke(new MethodInvoker(delegate { textBoxPersonType.Capture = false; this.buttonCamera.Focus(); focus = false; }));
			}
			this.buttonCamera.Focus();
		}
		/// <summary>
		/// 显示民族
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxNation_GotFocus(object sender, System.EventArgs e)
		{
			if(!focus)
			{
				focus = true;
				// The nation picker reads its choices from the dictionary table named here and
				// writes the choice into the read-only nation box.
				DicPicker.FormDicPicker form = new DicPicker.FormDicPicker(this.textBoxNation, "民族", App.MyConst.DB_DIC, "T_Nation");
				form.ShowDialog();
				form.Dispose();
				form = null;
				BeginInvoke(new MethodInvoker(delegate { textBoxNation.Capture = false; this.buttonCamera.Focus(); focus = false; }));
			}
			this.buttonCamera.Focus();
		}
		/// <summary>
		/// 拍照
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCamera_Click(object sender, System.EventArgs e)
		{
			// Set for the whole capture so focus changes while the camera window is open can't
			// start a picker; finally clears it even on failure.
			focus = true;
			try{
				string photo = Utils.Camera.capture(this, null, new Size(240, 160));
				// An empty path means no picture was taken, and the current photo is left
				// unchanged.
				if(photo.Trim() == "")
				{
					return;
				}
				pictureBoxPhoto.SizeMode = PictureBoxSizeMode.StretchImage;
				// The old image is disposed before the new one is loaded, so its file and memory
				// are released first.
				releasePhoto();
				pictureBoxPhoto.Image = new System.Drawing.Bitmap(photo);
				personPhoto = photo;
				labelNoPhoto.Visible = false;
			}catch(Exception ex){
				MyLog.e("FormPerson->buttonCamera_Click()"+ex.Message);
			}finally{
				focus = false;
			}
		}
		/// <summary>
		/// 删除照片
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonDelPhoto_Click(object sender, System.EventArgs e)
		{
			// Nothing happens when no photo is set; otherwise, after confirmation, the image is
			// released before the file is deleted, and in edit or details mode personPhoto points
			// at the stored photo, so that file is removed from disk.
			if(personPhoto != "" && MessageBox.Show("确定要删除照片吗？", "删除照片", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
			{
				releasePhoto();
				if(File.Exists(personPhoto))
				{
					File.Delete(personPhoto);
				}
				personPhoto = "";
				pictureBoxPhoto.Image = null;
				labelNoPhoto.Visible = true;
			}
		}
		/// <summary>
		/// 释放当前显示的照片
		/// </summary>
		private void releasePhoto()
		{
			// The image is detached from the PictureBox before Dispose, so the box never paints a
			// disposed image.
			if(this.pictureBoxPhoto.Image != null)
			{
				Image img = this.pictureBoxPhoto.Image;
				this.pictureBoxPhoto.Image = null;
				img.Dispose();
			}
		}
		/// <summary>
		/// 调用读卡程序读取身份证信息,返回身份证号/姓名/民族/地址/身份证照片
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonReader_Click(object sender, System.EventArgs e)
		{
			// Fixed names inside the temp folder where the reader program leaves its output; both
			// are deleted first so stale files from an earlier read can't be taken as new results.
			string photoPath = MyConst.TEMP_DIR+@"\zp.jpg";
			string xmlPath = MyConst.TEMP_DIR+@"\wz.xml";
			if(Directory.Exists(MyConst.TEMP_DIR))
			{
				// The displayed image is released before its file may be deleted.
				releasePhoto();
				File.Delete(photoPath);
				File.Delete(xmlPath);
			}
			else
			{
				Directory.CreateDirectory(MyConst.TEMP_DIR);
			}
			string exePath = MyConst.READER_NEW;
			// The configuration chooses which of two reader programs to run.
			if(MyConfig.getIsNewDevs() == false)
			{
				exePath = MyConst.READER_OLD;
			}
			Process p = null;
			bool started = false;
			try{
				p = new Process();
				p.StartInfo.FileName = exePath;
				p.StartInfo.Arguments = "0 0 0";
				p.Start();
				started = true;
				// Blocks the form until the reader program exits, then reads whatever files it
				// left behind.
				p.WaitForExit();
				if(File.Exists(xmlPath))
				{
					// Setting the ID number raises TextChanged, which validates it and fills both
					// addresses from the region code; the lines below then overwrite the home
					// address with the address from the card.
					this.textBoxIdCard.Text = Utils.Xml.getAttribute(xmlPath, "idcard", "id", "value");
					this.textBoxName.Text = Utils.Xml.getAttribute(xmlPath, "idcard", "name", "value");
					// Nation becomes the id and value attributes joined by one space, the same
					// "code name" shape as the default text.
					this.textBoxNation.Text = Utils.Xml.getAttribute(xmlPath, "idcard", "nation", "id")+" "+Utils.Xml.getAttribute(xmlPath, "idcard", "nation", "value");
					this.textBoxHomeAddress.Text = Utils.Xml.getAttribute(xmlPath, "idcard", "address", "value");
					this.textBoxNowAddress.Text = this.textBoxHomeAddress.Text;
				}
				else
				{
					// With no XML the card fields return to the defaults that clearPerson sets.
					this.textBoxIdCard.Text = "";
					this.textBoxName.Text = "";
					this.textBoxNation.Text = "01 汉";
					this.textBoxHomeAddress.Text = "";
				}
				if(File.Exists(photoPath))
				{
					this.pictureBoxPhoto.SizeMode = PictureBoxSizeMode.CenterImage;
					// Read through File, so that the backslash path is mapped on Mono too (GDI+ opens paths itself).
					this.pictureBoxPhoto.Image = new System.Drawing.Bitmap(new MemoryStream(File.ReadAllBytes(photoPath)));
					this.labelNoPhoto.Visible = false;
					this.personPhoto = photoPath;
				}
				else
				{
					this.pictureBoxPhoto.Image = null;
					this.labelNoPhoto.Visible = true;
				}
			}catch(Exception ex){
				// Any failure, including a reader program that can't start, is logged and
				// reported; the fields keep whatever was set before the error.
				MyLog.e("FormPersonInfo->buttonReader_Click()"+ex.Message);
				MessageBox.Show("读身份证失败,请重新再试.若问题依然存在，请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}finally{
				if(p != null)
				{
					// started tells whether Start succeeded, so HasExited is only queried on a
					// process that actually ran.
					if(started && p.HasExited == false)
					{
						p.Close();
					}
					p.Dispose();
					p = null;
				}
			}
		}
		/// <summary>
		/// 保存随车人员信息
		/// </summary>
		private void saveInfo()
		{
			// The wait cursor is reset to Default on every exit path: the early return, before
			// each message box, and in finally.
			Cursor.Current = Cursors.WaitCursor;
			PersonInfo personInfo = new PersonInfo();
			// An empty ID from createId stops the save before any field is read.
			personInfo.personId = BELVIRA.impl.Person.createId();
			if(personInfo.personId.Trim() == "")
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show("生成人员编号错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			try{
				//人员基本信息
				personInfo.name = this.textBoxName.Text.Trim();
				personInfo.nation = this.textBoxNation.Text.Trim();
				personInfo.cardId = this.textBoxIdCard.Text.Trim();
				// The parser fills the region, birthday and sex fields of the record directly
				// through ref.
				Utils.IDCard.parser(personInfo.cardId, ref personInfo.homeRegion, ref personInfo.birthday, ref personInfo.sex);
				// The sex code gets its label appended, for example "1" becomes "1 男" and any
				// other code such as "2" becomes "2 女".
				personInfo.sex += (personInfo.sex=="1"?" 男":" 女");
				personInfo.homeAddress = this.textBoxHomeAddress.Text.Trim();
				personInfo.personType = this.textBoxPersonType.Text.Trim();
				personInfo.tel = this.textBoxTel.Text.Trim();
				personInfo.nowAddress = this.textBoxNowAddress.Text.Trim();
				personInfo.bodyMemo = this.textBoxProperty.Text.Trim();
				personInfo.workPlace = this.textBoxWorkPlace.Text.Trim();
				//车辆编号
				personInfo.carId = this.carId;
				//检查站编号 单位编号
				personInfo.checkPointId = MyConfig.getCheckPointId();
				// Checkpoint, company, device and officer values come from MyConfig at save time,
				// not from the form.
				personInfo.companyId = MyConfig.getCompanyId();
				//设备编号
				personInfo.deviceNum = MyConfig.getDeviceNum();
				//终端类型
				personInfo.terminalType = "2";
				//照片
				personInfo.photo = this.personPhoto;
					//采集人员编号+操作人编号(当前警员姓名)+操作时间(当前添加时间)
				personInfo.policeName = MyConfig.getUserName();
				personInfo.policeId = MyConfig.getPoliceId();
				// Timestamp with 14 digits, year to seconds; the same value is used as operation
				// time, and the officer name as operator id.
				personInfo.addTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
				personInfo.operateId = personInfo.policeName;
				personInfo.operateTime = personInfo.addTime;
				//保存人员信息
				if(impl.Person.addNew(personInfo))
				{
					//检测黑名单
					if( WeldaVex.impl.Compare.execute(personInfo.name, personInfo.cardId) )
					{
						// The blacklist check runs only after addNew has succeeded, so a person
						// who matches is still stored.
						if(MessageBox.Show("发现黑名单人员!\r\n是否马上查看比对详情?", "注意", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
						{
							WeldaVex.forms.FormCmpList form = new WeldaVex.forms.FormCmpList(personInfo.name, personInfo.cardId, true);
							form.ShowDialog();
							form.Dispose();
							form = null;
						}
					}
					Cursor.Current = Cursors.Default;
					if(MessageBox.Show("添加成功，是否继续添加?", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					{
						// clearPerson keeps personPhoto, so it is cleared here before the next
						// person is entered on the first page.
						personPhoto = "";
						clearPerson();
						this.tabControlPerson.SelectedIndex = 0;
					}
					else
					{
						// Saying no closes the form; the cursor is set back first.
						Cursor.Current = Cursors.Default;
						this.Close();
					}
				}
				else
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show("保存失败,请重新再试", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				}
			}catch(Exception ex){
				MyLog.e("FormPerson->saveInfo()"+ex.Message);
				MessageBox.Show("信息采集错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}finally{
				personInfo = null;
				Cursor.Current = Cursors.Default;
			}
		}
		/// <summary>
		/// 加载人员详情
		/// </summary>
		private void loadDetails()
		{
			// A null result is reported and the form stays with whatever Load had already set.
			PersonInfo personInfo = impl.Person.getDetails(this.personId);
			if(personInfo == null)
			{
				MessageBox.Show("获取详情失败,请重新再试", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			try{
				//人员基本信息
				this.textBoxIdCard.Text = personInfo.cardId;
				// ID number is set first, and its TextChanged fills both addresses, which the next
				// lines then replace with the stored ones.
				this.textBoxName.Text = personInfo.name;
				this.textBoxNation.Text = personInfo.nation;
				this.textBoxHomeAddress.Text = personInfo.homeAddress;
				this.textBoxNowAddress.Text = personInfo.nowAddress;
				this.textBoxPersonType.Text = personInfo.personType;
				this.textBoxTel.Text = personInfo.tel;
				this.textBoxWorkPlace.Text = personInfo.workPlace;
				this.textBoxProperty.Text = personInfo.bodyMemo;
				//随车人员照片
				this.personPhoto = MyConst.PHOTO_DIR+"20"+this.personId.Substring(12, 6)+"\\"+this.personId+".jpg";
				if(File.Exists(this.personPhoto))
				{
					// Loaded from bytes so the stored file is not held open while shown.
					this.pictureBoxPhoto.Image = new System.Drawing.Bitmap(new MemoryStream(File.ReadAllBytes(this.personPhoto)));
					this.labelNoPhoto.Visible = false;
				}
				else
				{
					// A missing file leaves personPhoto empty, so the photo saved with an edit is
					// empty too.
					this.personPhoto = "";
				}
				if(this.formType == FormType.FORM_DETAILS)
				{
					// Only details mode disables the panels, which blocks editing of every box on
					// both tabs.
					this.panelBase.Enabled = false;
					this.panelIdCard.Enabled = false;
				}
			}catch(Exception ex){
				MyLog.e("FormPerson->loadDetails()"+ex.Message);
				MessageBox.Show("获取详情错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}finally{
				personInfo = null;
			}
		}
		/// <summary>
		/// 修改人员信息
		/// </summary>
		private void editInfo()
		{
			Cursor.Current = Cursors.WaitCursor;
			PersonInfo personInfo = new PersonInfo();
			// The record keeps the loaded personId; vehicle, checkpoint, officer and add time are
			// not set here, only the fields below.
			personInfo.personId = this.personId;
			try{
				//人员基本信息
				personInfo.name = this.textBoxName.Text.Trim();
				personInfo.nation = this.textBoxNation.Text.Trim();
				personInfo.cardId = this.textBoxIdCard.Text.Trim();
				Utils.IDCard.parser(personInfo.cardId, ref personInfo.homeRegion, ref personInfo.birthday, ref personInfo.sex);
				// Same sex label rule as in saveInfo.
				personInfo.sex += (personInfo.sex=="1"?" 男":" 女");
				personInfo.homeAddress = this.textBoxHomeAddress.Text.Trim();
				personInfo.personType = this.textBoxPersonType.Text.Trim();
				personInfo.tel = this.textBoxTel.Text.Trim();
				personInfo.nowAddress = this.textBoxNowAddress.Text.Trim();
				personInfo.bodyMemo = this.textBoxProperty.Text.Trim();
				personInfo.workPlace = this.textBoxWorkPlace.Text.Trim();

				//随车人员照片
				personInfo.photo = this.personPhoto;
				//操作时间(当前修改时间)
				personInfo.operateTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
				//保存修改信息
				if(impl.Person.modify(personInfo))
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show("修改成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					// Setting DialogResult closes a modal form and tells the caller the change was
					// saved; on failure the form stays open for another try.
					this.DialogResult = DialogResult.OK;
				}
				else
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show("修改失败,请重新再试", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				}

			}catch(Exception ex){
				MyLog.e("FormPerson->editInfo()"+ex.Message);
				MessageBox.Show("人员信息修改错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}finally{
				personInfo = null;
				Cursor.Current = Cursors.Default;
			}
		}


		#region 弹出输入法
		private void textBoxName_GotFocus(object sender, System.EventArgs e)
		{
			// Name, addresses, workplace and description all switch the keyboard through inputQP.
			Utils.InputMethod.inputQP(inputPanel, true);
		}
		private void textBoxHomeAddress_GotFocus(object sender, System.EventArgs e)
		{
			Utils.InputMethod.inputQP(inputPanel, true);
		}
		private void textBoxNowAddress_GotFocus(object sender, System.EventArgs e)
		{
			Utils.InputMethod.inputQP(inputPanel, true);
		}
		private void textBoxTel_GotFocus(object sender, System.EventArgs e)
		{
			// Phone alone switches the keyboard through inputPY instead of inputQP.
			Utils.InputMethod.inputPY(inputPanel, true);
		}
		private void textBoxWorkPlace_GotFocus(object sender, System.EventArgs e)
		{
			Utils.InputMethod.inputQP(inputPanel, true);
		}
		private void textBoxProperty_GotFocus(object sender, System.EventArgs e)
		{
			Utils.InputMethod.inputQP(inputPanel, true);
		}
		#endregion
#endregion

		#region 生成代码
		/// <summary>
		/// 释放所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components, including inputPanel, are released only on an explicit Dispose,
			// not during finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base Form releases its controls and window after the components container.
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelIdCard = new System.Windows.Forms.Panel();
			this.buttonDelPhoto = new System.Windows.Forms.Button();
			this.labelNoPhoto = new System.Windows.Forms.Label();
			this.buttonCamera = new System.Windows.Forms.Button();
			this.buttonReader = new System.Windows.Forms.Button();
			this.pictureBoxPhoto = new System.Windows.Forms.PictureBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxHomeAddress = new System.Windows.Forms.TextBox();
			this.textBoxNation = new System.Windows.Forms.TextBox();
			this.textBoxIdCard = new System.Windows.Forms.TextBox();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.textBoxPhoto = new System.Windows.Forms.TextBox();
			this.tabPageBase = new System.Windows.Forms.TabPage();
			this.panelBase = new System.Windows.Forms.Panel();
			this.textBoxProperty = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxWorkPlace = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxTel = new System.Windows.Forms.TextBox();
			this.textBoxNowAddress = new System.Windows.Forms.TextBox();
			this.textBoxPersonType = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.tabPageIdCard = new System.Windows.Forms.TabPage();
			this.tabControlPerson = new System.Windows.Forms.TabControl();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemLeft = new System.Windows.Forms.MenuItem();
			this.menuItemRight = new System.Windows.Forms.MenuItem();
			this.panelIdCard.SuspendLayout();
			this.tabPageBase.SuspendLayout();
			this.panelBase.SuspendLayout();
			this.tabPageIdCard.SuspendLayout();
			this.tabControlPerson.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelIdCard
			// 
			this.panelIdCard.AutoScroll = true;
			this.panelIdCard.Controls.Add(this.buttonDelPhoto);
			this.panelIdCard.Controls.Add(this.labelNoPhoto);
			this.panelIdCard.Controls.Add(this.buttonCamera);
			this.panelIdCard.Controls.Add(this.buttonReader);
			this.panelIdCard.Controls.Add(this.pictureBoxPhoto);
			this.panelIdCard.Controls.Add(this.label8);
			this.panelIdCard.Controls.Add(this.label7);
			this.panelIdCard.Controls.Add(this.label3);
			this.panelIdCard.Controls.Add(this.label9);
			this.panelIdCard.Controls.Add(this.textBoxHomeAddress);
			this.panelIdCard.Controls.Add(this.textBoxNation);
			this.panelIdCard.Controls.Add(this.textBoxIdCard);
			this.panelIdCard.Controls.Add(this.textBoxName);
			this.panelIdCard.Controls.Add(this.textBoxPhoto);
			this.panelIdCard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelIdCard.Location = new System.Drawing.Point(0, 0);
			this.panelIdCard.Name = "panelIdCard";
			this.panelIdCard.Size = new System.Drawing.Size(240, 287);
			// 
			// buttonDelPhoto
			// 
			this.buttonDelPhoto.Location = new System.Drawing.Point(147, 217);
			this.buttonDelPhoto.Name = "buttonDelPhoto";
			this.buttonDelPhoto.Size = new System.Drawing.Size(80, 24);
			this.buttonDelPhoto.TabIndex = 34;
			this.buttonDelPhoto.Text = "删除照片";
			this.buttonDelPhoto.Click += new System.EventHandler(this.buttonDelPhoto_Click);
			// 
			// labelNoPhoto
			// 
			this.labelNoPhoto.BackColor = System.Drawing.SystemColors.Info;
			this.labelNoPhoto.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.labelNoPhoto.Location = new System.Drawing.Point(8, 223);
			this.labelNoPhoto.Name = "labelNoPhoto";
			this.labelNoPhoto.Size = new System.Drawing.Size(130, 18);
			this.labelNoPhoto.Text = "暂 无 照 片";
			this.labelNoPhoto.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// buttonCamera
			// 
			this.buttonCamera.Location = new System.Drawing.Point(147, 176);
			this.buttonCamera.Name = "buttonCamera";
			this.buttonCamera.Size = new System.Drawing.Size(80, 24);
			this.buttonCamera.TabIndex = 26;
			this.buttonCamera.Text = "拍照";
			this.buttonCamera.Click += new System.EventHandler(this.buttonCamera_Click);
			// 
			// buttonReader
			// 
			this.buttonReader.Location = new System.Drawing.Point(147, 258);
			this.buttonReader.Name = "buttonReader";
			this.buttonReader.Size = new System.Drawing.Size(80, 24);
			this.buttonReader.TabIndex = 25;
			this.buttonReader.Text = "读身份证";
			this.buttonReader.Click += new System.EventHandler(this.buttonReader_Click);
			// 
			// pictureBoxPhoto
			// 
			this.pictureBoxPhoto.BackColor = System.Drawing.SystemColors.Info;
			this.pictureBoxPhoto.Enabled = false;
			this.pictureBoxPhoto.Location = new System.Drawing.Point(4, 177);
			this.pictureBoxPhoto.Name = "pictureBoxPhoto";
			this.pictureBoxPhoto.Size = new System.Drawing.Size(140, 105);
			// Stretched as after a capture: Mono draws no centred image larger than its box.
			this.pictureBoxPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label8.Location = new System.Drawing.Point(3, 123);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(77, 15);
			this.label8.Text = "户籍地详址:";
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label7.Location = new System.Drawing.Point(3, 83);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(63, 15);
			this.label7.Text = "民族:";
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Red;
			this.label3.Location = new System.Drawing.Point(3, 43);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(63, 15);
			this.label3.Text = "姓名:";
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.Color.Red;
			this.label9.Location = new System.Drawing.Point(3, 3);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(63, 15);
			this.label9.Text = "身份证号:";
			// 
			// textBoxHomeAddress
			// 
			this.textBoxHomeAddress.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxHomeAddress.Location = new System.Drawing.Point(3, 138);
			this.textBoxHomeAddress.MaxLength = 50;
			this.textBoxHomeAddress.Multiline = true;
			this.textBoxHomeAddress.Name = "textBoxHomeAddress";
			this.textBoxHomeAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxHomeAddress.Size = new System.Drawing.Size(224, 35);
			this.textBoxHomeAddress.TabIndex = 24;
			this.textBoxHomeAddress.GotFocus += new System.EventHandler(this.textBoxHomeAddress_GotFocus);
			// 
			// textBoxNation
			// 
			this.textBoxNation.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxNation.Location = new System.Drawing.Point(3, 98);
			this.textBoxNation.Name = "textBoxNation";
			this.textBoxNation.ReadOnly = true;
			this.textBoxNation.Size = new System.Drawing.Size(224, 21);
			this.textBoxNation.TabIndex = 23;
			this.textBoxNation.GotFocus += new System.EventHandler(this.textBoxNation_GotFocus);
			// 
			// textBoxIdCard
			// 
			this.textBoxIdCard.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxIdCard.Location = new System.Drawing.Point(3, 18);
			this.textBoxIdCard.MaxLength = 18;
			this.textBoxIdCard.Name = "textBoxIdCard";
			this.textBoxIdCard.ReadOnly = true;
			this.textBoxIdCard.Size = new System.Drawing.Size(224, 21);
			this.textBoxIdCard.TabIndex = 21;
			this.textBoxIdCard.TextChanged += new System.EventHandler(this.textBoxIdCard_TextChanged);
			this.textBoxIdCard.GotFocus += new System.EventHandler(this.textBoxIdCard_GotFocus);
			// 
			// textBoxName
			// 
			this.textBoxName.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxName.Location = new System.Drawing.Point(3, 58);
			this.textBoxName.MaxLength = 15;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(224, 21);
			this.textBoxName.TabIndex = 22;
			this.textBoxName.GotFocus += new System.EventHandler(this.textBoxName_GotFocus);
			// 
			// textBoxPhoto
			// 
			this.textBoxPhoto.Location = new System.Drawing.Point(3, 176);
			this.textBoxPhoto.Multiline = true;
			this.textBoxPhoto.Name = "textBoxPhoto";
			this.textBoxPhoto.Size = new System.Drawing.Size(142, 107);
			this.textBoxPhoto.TabIndex = 29;
			// 
			// tabPageBase
			// 
			this.tabPageBase.Controls.Add(this.panelBase);
			this.tabPageBase.Location = new System.Drawing.Point(0, 0);
			this.tabPageBase.Name = "tabPageBase";
			this.tabPageBase.Size = new System.Drawing.Size(240, 287);
			this.tabPageBase.Text = "基本信息";
			// 
			// panelBase
			// 
			this.panelBase.AutoScroll = true;
			this.panelBase.Controls.Add(this.textBoxProperty);
			this.panelBase.Controls.Add(this.label4);
			this.panelBase.Controls.Add(this.textBoxWorkPlace);
			this.panelBase.Controls.Add(this.label1);
			this.panelBase.Controls.Add(this.textBoxTel);
			this.panelBase.Controls.Add(this.textBoxNowAddress);
			this.panelBase.Controls.Add(this.textBoxPersonType);
			this.panelBase.Controls.Add(this.label2);
			this.panelBase.Controls.Add(this.label5);
			this.panelBase.Controls.Add(this.label6);
			this.panelBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBase.Location = new System.Drawing.Point(0, 0);
			this.panelBase.Name = "panelBase";
			this.panelBase.Size = new System.Drawing.Size(240, 287);
			// 
			// textBoxProperty
			// 
			this.textBoxProperty.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxProperty.Location = new System.Drawing.Point(3, 170);
			this.textBoxProperty.MaxLength = 100;
			this.textBoxProperty.Multiline = true;
			this.textBoxProperty.Name = "textBoxProperty";
			this.textBoxProperty.Size = new System.Drawing.Size(224, 35);
			this.textBoxProperty.TabIndex = 34;
			this.textBoxProperty.GotFocus += new System.EventHandler(this.textBoxProperty_GotFocus);
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label4.Location = new System.Drawing.Point(3, 155);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(63, 15);
			this.label4.Text = "体貌特征:";
			// 
			// textBoxWorkPlace
			// 
			this.textBoxWorkPlace.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxWorkPlace.Location = new System.Drawing.Point(3, 132);
			this.textBoxWorkPlace.MaxLength = 100;
			this.textBoxWorkPlace.Name = "textBoxWorkPlace";
			this.textBoxWorkPlace.Size = new System.Drawing.Size(224, 21);
			this.textBoxWorkPlace.TabIndex = 33;
			this.textBoxWorkPlace.GotFocus += new System.EventHandler(this.textBoxWorkPlace_GotFocus);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 117);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 15);
			this.label1.Text = "服务处所:";
			// 
			// textBoxTel
			// 
			this.textBoxTel.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxTel.Location = new System.Drawing.Point(3, 94);
			this.textBoxTel.MaxLength = 20;
			this.textBoxTel.Name = "textBoxTel";
			this.textBoxTel.Size = new System.Drawing.Size(224, 21);
			this.textBoxTel.TabIndex = 32;
			this.textBoxTel.GotFocus += new System.EventHandler(this.textBoxTel_GotFocus);
			// 
			// textBoxNowAddress
			// 
			this.textBoxNowAddress.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxNowAddress.Location = new System.Drawing.Point(3, 56);
			this.textBoxNowAddress.MaxLength = 100;
			this.textBoxNowAddress.Name = "textBoxNowAddress";
			this.textBoxNowAddress.Size = new System.Drawing.Size(224, 21);
			this.textBoxNowAddress.TabIndex = 31;
			this.textBoxNowAddress.GotFocus += new System.EventHandler(this.textBoxNowAddress_GotFocus);
			// 
			// textBoxPersonType
			// 
			this.textBoxPersonType.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxPersonType.Location = new System.Drawing.Point(3, 18);
			this.textBoxPersonType.MaxLength = 30;
			this.textBoxPersonType.Name = "textBoxPersonType";
			this.textBoxPersonType.ReadOnly = true;
			this.textBoxPersonType.Size = new System.Drawing.Size(224, 21);
			this.textBoxPersonType.TabIndex = 30;
			this.textBoxPersonType.GotFocus += new System.EventHandler(this.textBoxPersonType_GotFocus);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 79);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 15);
			this.label2.Text = "联系电话:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(3, 41);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(63, 15);
			this.label5.Text = "现住详址:";
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.Red;
			this.label6.Location = new System.Drawing.Point(3, 3);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(63, 15);
			this.label6.Text = "人员类型:";
			// 
			// tabPageIdCard
			// 
			this.tabPageIdCard.Controls.Add(this.panelIdCard);
			this.tabPageIdCard.Location = new System.Drawing.Point(0, 0);
			this.tabPageIdCard.Name = "tabPageIdCard";
			this.tabPageIdCard.Size = new System.Drawing.Size(240, 287);
			this.tabPageIdCard.Text = "身份证";
			// 
			// tabControlPerson
			// 
			this.tabControlPerson.Controls.Add(this.tabPageIdCard);
			this.tabControlPerson.Controls.Add(this.tabPageBase);
			this.tabControlPerson.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPerson.Location = new System.Drawing.Point(0, 0);
			this.tabControlPerson.Name = "tabControlPerson";
			this.tabControlPerson.SelectedIndex = 0;
			this.tabControlPerson.Size = new System.Drawing.Size(240, 310);
			this.tabControlPerson.TabIndex = 1;
			this.tabControlPerson.SelectedIndexChanged += new System.EventHandler(this.tabControlPerson_SelectedIndexChanged);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuItemLeft);
			this.mainMenu.MenuItems.Add(this.menuItemRight);
			// 
			// menuItemLeft
			// 
			this.menuItemLeft.Text = "LeftF1";
			this.menuItemLeft.Click += new System.EventHandler(this.menuItemLeft_Click);
			// 
			// menuItemRight
			// 
			this.menuItemRight.Text = "RightF2";
			this.menuItemRight.Click += new System.EventHandler(this.menuItemRight_Click);
			// 
			// FormPerson
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 310);
			this.ControlBox = false;
			this.Controls.Add(this.tabControlPerson);
			this.Menu = this.mainMenu;
			this.Name = "FormPerson";
			this.Text = "随车人员";
			this.Load += new System.EventHandler(this.FormPerson_Load);
			this.Closed += new System.EventHandler(this.FormPerson_Closed);
			this.panelIdCard.ResumeLayout(false);
			this.tabPageBase.ResumeLayout(false);
			this.panelBase.ResumeLayout(false);
			this.tabPageIdCard.ResumeLayout(false);
			this.tabControlPerson.ResumeLayout(false);
			this.ResumeLayout(false);

		}



		#endregion


		#endregion
	}
}
