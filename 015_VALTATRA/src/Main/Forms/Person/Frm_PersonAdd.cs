/*
 * Registers one passenger on the current departure, whose trip details come from PersonPublic.
 * Staff enter or pick the ID number, name and address and may take a photo. F1 runs
 * Forms_Validator, then copies the fields into a new PersonInfo and starts a worker thread on
 * init. That thread completes the record from the ID and the trip, saves it with the photo path
 * and reports progress in lbl_msg through Invoke. It ends with BtnDelegate, which clears the form
 * and re-enables the menus that AddPerson disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DBHelper;
using VALTATRA.BLL;
using VALTATRA.Model;
using VALTATRA.Public;

namespace VALTATRA.Main.Forms.Person
{
    /// <summary>
    /// 添加乘客
    /// </summary>
    public partial class Frm_PersonAdd : Form
    {
        /// <summary>
        /// Record for the save in progress. It is rebuilt on each F1 press and later read by init
        /// on the worker thread, while the disabled menus keep a second press from replacing it
        /// mid-save.
        /// </summary>
        private PersonInfo person;

        /// <summary>
        /// 本地照片路径
        /// </summary>
        private string personPhoto;

        /// <summary>
        /// Set to true by init after a successful save. This form never resets it, so it stays true
        /// once any passenger has been saved while the form is open.
        /// </summary>
        public bool IsSave;

        private string appDir = PublicVar._AppPath;

        public Frm_PersonAdd()
        {
            InitializeComponent();
            personPhoto = "";
            picBoxPhoto.Image = new Bitmap(System.IO.File.OpenRead(appDir + "\\image\\nophoto.png"));
        }

        private void btnX_Click(object sender, EventArgs e)
        {
            FormNumInput f = new FormNumInput(this.txt_CardId, FormNumInput.LocationAlign.RIGHT);
            if (DialogResult.OK == f.ShowDialog())
            {
                // Upper-cases the dialog result so that a lowercase x is stored as X for the
                // format check and the duplicate lookup.
                this.txt_CardId.Text = f.text.ToUpper();
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuManage_Click(object sender, EventArgs e)
        {
            AddPerson();
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuClear_Click(object sender, EventArgs e)
        {
            clearPerson();
        }

        private void btnLook_Click(object sender, EventArgs e)
        {
            Passenger.FormPersonPhoto frmPhoto = new Passenger.FormPersonPhoto();
            frmPhoto.photoFileName = personPhoto;
            frmPhoto.ShowDialog();
            frmPhoto.Dispose();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            personPhoto = "";
            picBoxPhoto.Image = new Bitmap(System.IO.File.OpenRead(appDir + "\\image\\nophoto.png"));
        }

        private void btnCamera_Click(object sender, EventArgs e)
        {
            personCamera();
        }

        /// <summary>
        /// 清空
        /// </summary>
        private void clearPerson()
        {
            // Also runs from BtnDelegate after every save attempt, successful or not, so the next
            // passenger always starts from an empty form with the placeholder photo.
            personPhoto = "";
            this.txt_CardId.Text = "";
            this.txt_Name.Text = "";
            this.txt_NowAddress.Text = "";
            picBoxPhoto.Image = new Bitmap(System.IO.File.OpenRead(appDir + "\\image\\nophoto.png"));
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void AddPerson()
        {
            person = new PersonInfo();
            try
            {
                if (Forms_Validator())
                {
                    // Both menus stay disabled until BtnDelegate runs after init, so no clear or
                    // second save can happen while the worker thread still reads person and
                    // personPhoto.
                    menuClear.Enabled = false;
                    menuManage.Enabled = false;
                    person.F_NAME = this.txt_Name.Text.Trim();
                    person.F_CARDID = this.txt_CardId.Text.Trim();
                    person.F_REGION_ADDRESS = this.txt_NowAddress.Text.Trim();
                    System.Threading.Thread thread = new System.Threading.Thread(init);
                    thread.Start();
                    thread = null;
                }
            }
            catch (Exception ex)
            {
                MsgBox.error(ex.Message);
            }
        }

        /// <summary>
        /// 相关验证
        /// </summary>
        private bool Forms_Validator()
        {
            // Checks run in order and stop at the first failure, with focus moved to the box at
            // fault: empty ID, ID failing MID, empty name, then an existing registration. The
            // emptiness tests use the untrimmed text, while the format check and the lookup use
            // the trimmed text.
            bool chk = true;
            if (this.txt_CardId.Text == "")
            {
                MsgBox.info("请输入身份证号!");
                this.txt_CardId.Focus();
                chk = false;
            }
            else if (!Utils.IDCard.check(this.txt_CardId.Text.Trim(), Utils.IDCard.CheckLevel.MID))
            {
                MsgBox.info("身份证号格式不正确!");
                this.txt_CardId.Focus();
                chk = false;
            }
            else if (this.txt_Name.Text == "")
            {
                MsgBox.info("请输入乘客姓名!");
                this.txt_Name.Focus();
                chk = false;
            }
            else
            {
                // The date loses its dashes and the time its colons, the same form GetPersonInfo
                // stores in F_ORDER_DATE and F_ORDER_TIME, so a time of "08:30" is looked up as
                // "0830".
                if (VALTATRA.BLL.OperPerson.IsPersonReg(PersonPublic.OrderId,
                        PersonPublic.StartDate.Replace("-", ""),
                        PersonPublic.StartTime.Replace(":", ""),
                        this.txt_CardId.Text.Trim()))
                {
                    MsgBox.alert("该乘客已经在本班次中登记,不能重复登记");
                    return false;
                }
            }
            return chk;
        }

        private void personCamera()
        {
            try
            {
                // The capture call returns the path of the saved picture, or an empty string when
                // nothing was taken, and an empty result leaves the picture box as it was.
                string photo = Utils.Camera.capture(this, null, new Size(240, 160));
                if (photo.Trim() == "")
                {
                    return;
                }
                else
                {
                    picBoxPhoto.Image = new Bitmap(System.IO.File.OpenRead(photo));
                    personPhoto = photo;
                }
            }
            catch (Exception ex)
            {
                MsgBox.error(ex.Message);
            }
        }

        #region 异步显示提示信息

        /// <summary>
        /// 异步显示提示
        /// </summary>
        public void showMessage(string message)
        {
            // Called from the worker thread. Invoke runs the label update on the UI thread and
            // waits until it is done.
            base.Invoke(new ShowMessageDelegate(showMessageDelegate), new object[] { message });
        }

        public void showMessageDelegate(string message)
        {
            lbl_msg.Text = message;
        }

        #endregion 异步显示提示信息

        #region 添加班次信息及资源文件

        public void init()
        {
            showMessage("正在补充相关信息，请稍后......");
            // The pauses keep each status line readable, and the one-second pause after the result
            // keeps it visible before BtnDelegate clears the label.
            System.Threading.Thread.Sleep(500);
            try
            {
                GetPersonInfo(person);
                showMessage("正在保存信息，请稍后......");
                if (OperPerson.AddPersonInfo(person, personPhoto))
                {
                    IsSave = true;
                    showMessage("保存信息成功!");
                }
                else
                {
                    showMessage("保存信息失败!");
                }
            }
            catch
            {
                // An error on this thread would end the program; it is shown as a failed save.
                showMessage("保存信息失败!");
            }
            System.Threading.Thread.Sleep(1000);
            // Reached after either result, so the form is cleared and the menus return whether or
            // not the save succeeded.
            ButtonEnable();
        }

        /// <summary>
        /// 获取乘客信息
        /// </summary>
        private void GetPersonInfo(PersonInfo person)
        {
            // Fills region, birthday and sex from the ID number through ref parameters that write
            // straight into the record's fields.
            Utils.IDCard.parser(person.F_CARDID, ref person.F_REGION, ref person.F_BIRTHDAY, ref person.F_SEX);
            person.F_NATION = "";
            // Only an address left empty after trimming is replaced, using the name of the region
            // parsed from the ID.
            if (person.F_REGION_ADDRESS == "")
            {
                person.F_REGION_ADDRESS = VALTATRA.Public.Region.getNameById(person.F_REGION);
            }
            person.F_ISUPLOAD = "0";
            person.F_NAMEPY = "";
            person.F_CAR_SUITE_NAME = PersonPublic.PersonName;
            person.F_CAR_SUITE_TEL = PersonPublic.PersonTel;
            person.F_CARNUM = PublicVar._CompanyNum;
            person.F_COMPANYNUM = PublicVar._StationNum;
            person.F_DEST_STATION = PersonPublic.DestStation;
            person.F_ID = null;
            person.F_IDCARD_SDATE = "";
            person.F_IDCARD_EDATE = "";
            person.F_IDCARD_ISSUEORG = "";
            person.F_ISUPLOAD = "0";
            person.F_ORDER_DATE = PersonPublic.StartDate.Replace("-", "");
            person.F_ORDER_ID = PersonPublic.OrderId;
            person.F_ORDER_TIME = PersonPublic.StartTime.Replace(":", "");
            person.F_PHOTOPATH = "";
            // Registration time as 14 digits, from year to second, with no separators.
            person.F_REGTIME = DateTime.Now.ToString("yyyyMMddHHmmss");
            person.F_START_STATION = PersonPublic.StartStation;
            person.F_TIMESPAN_DEST = PersonPublic.DestTimeSpan;
            person.F_UPLOADTIME = "";
        }

        /// <summary>
        /// 激活按钮
        /// </summary>
        public void ButtonEnable()
        {
            base.Invoke(new MethodInvoker(this.BtnDelegate), (object[])null);
        }

        private void BtnDelegate()
        {
            clearPerson();
            menuClear.Enabled = true;
            menuManage.Enabled = true;
            txt_CardId.Focus();
            lbl_msg.Text = "";
        }

        #endregion 添加班次信息及资源文件

        #region 界面事件

        private void txt_Name_GotFocus(object sender, EventArgs e)
        {
            // The name and address boxes switch on the on-screen input panel. The ID box, a tap on
            // the form and closing the form switch it off, and ID digits come through the dialog
            // opened by btnX.
            Utils.InputMethod.getInputIdQP(inputPanel, true);
        }

        private void txt_NowAddress_GotFocus(object sender, EventArgs e)
        {
            Utils.InputMethod.getInputIdQP(inputPanel, true);
        }

        private void Frm_PersonAdd_Click(object sender, EventArgs e)
        {
            this.inputPanel.Enabled = false;
        }

        private void txt_CardId_GotFocus(object sender, EventArgs e)
        {
            this.inputPanel.Enabled = false;
        }

        private void Frm_PersonAdd_Closed(object sender, EventArgs e)
        {
            this.inputPanel.Enabled = false;
        }

        private void Frm_PersonAdd_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 144 starts the same capture as the camera button.
            if (144 == e.KeyValue)
            {
                personCamera();
            }
        }

        #endregion 界面事件
    }
}
