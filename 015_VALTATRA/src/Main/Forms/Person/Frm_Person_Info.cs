/*
 * Shows one passenger's ID card details and photo, then registers that passenger on the current
 * departure. The caller fills IdCard before the form loads, and reads IsSave after the form
 * closes. Load copies the card into the labels. Save first runs ValidateInfo, then SavePersonInfo,
 * and closes the form only when the record is stored. Trip data (order, stations, date, time,
 * escort) comes from the shared PersonPublic values, and card fields come from both the labels and
 * IdCard. A record is saved with the upload flag at "0".
 */
using System;
using System.Windows.Forms;

namespace VALTATRA.Main.Forms.Person
{
    /// <summary>
    /// 乘客信息查看/登记窗体
    /// </summary>
    public partial class Frm_Person_Info : Form
    {
        /// <summary>
        /// Card data to show and save; the caller must replace or fill it before Load, since the
        /// constructor only creates an empty instance.
        /// </summary>
        public WebService.Models.CardInfo IdCard;
        /// <summary>
        /// Set to true only after SavePersonInfo succeeds; a cancel, a failed check or a failed
        /// save leaves it false.
        /// </summary>
        public bool IsSave;
        public Frm_Person_Info()
        {
            InitializeComponent();
            IdCard = new WebService.Models.CardInfo();
        }

        private void Frm_Person_Info_Load(object sender, EventArgs e)
        {
            this.ShowIDCardInfo();

            // Route text in the form "start—>destination", built from the shared trip values.
            this.lbl_Order.Text = PersonPublic.StartStationName + "—>" + PersonPublic.DestStationName;
        }

        /// <summary>
        /// 显示身份证信息
        /// </summary>
        private void ShowIDCardInfo()
        {
            // All fills share one try block, so a failure on any line (for example a missing photo
            // file or an unparsable date) leaves every later label blank; ValidateInfo then
            // rejects blank required fields.
            try
            {
                this.labelNameVal.Text = IdCard.name;
                this.labelSexVal.Text = IdCard.sex;
                this.labelNationVal.Text = IdCard.nation;
                this.labelBirthdayVal.Text = Utils.DateTime.toLong(IdCard.birthday);
                this.labelCardIdVal.Text = IdCard.id;
                this.labelAddressVal.Text = IdCard.address;
                this.labelDeptVal.Text = IdCard.dept;
                this.labelReserveVal.Text = Utils.DateTime.toLong(IdCard.startDate) + "~";
                this.labelReserveVal.Text += Utils.DateTime.toLong(IdCard.endDate);
                // Photo is read from a fixed file in the device root.
                this.pictureBox.Image = new System.Drawing.Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes("\\zp.jpg")));
            }
            catch
            {
            }
        }

        /// <summary>
        /// 保存身份证信息
        /// </summary>
        private void N_Save_Click(object sender, EventArgs e)
        {
            // Validation must pass before anything is written, so a rejected passenger never
            // reaches local storage.
            if (this.ValidateInfo() == false )    //验证
            {
                return;
            }
            if (this.SavePersonInfo())        //保存
            {
                IsSave = true;
                this.Close();
            }
        }

        /// <summary>
        /// 验证需要保存的乘客信息
        /// </summary>
        /// <returns></returns>
        private bool ValidateInfo()
        {
            bool flag = true;
            try
            {
                // Trip fields are checked before card fields; the first empty value shows its own
                // message and stops the save.
                if (PersonPublic.OrderId.Trim() == "")
                {
                    Public.MsgBox.alert("班次编号为空,不能保存乘客信息!");
                    return false;
                }

                if (PersonPublic.PersonName.Trim() == "")
                {
                    Public.MsgBox.alert("随车人员为空,不能保存乘客信息!");
                    return false;
                }

                if (PersonPublic.StartDate.Trim() == "")
                {
                    Public.MsgBox.alert("发车日期为空,不能保存乘客信息!");
                    return false;
                }

                if (PersonPublic.StartTime.Trim() == "")
                {
                    Public.MsgBox.alert("发车时间为空,不能保存乘客信息!");
                    return false;
                }

                // Card checks read the displayed labels rather than IdCard, so they see only what
                // ShowIDCardInfo managed to fill in.
                if (this.labelNameVal.Text.Trim() == "")
                {
                    Public.MsgBox.alert("姓名为空,不能保存乘客信息!");
                    return false;
                }

                if (this.labelSexVal.Text.Trim() == "")
                {
                    Public.MsgBox.alert("性别为空,不能保存乘客信息!");
                    return false;
                }

                if (this.labelNationVal.Text.Trim() == "")
                {
                    Public.MsgBox.alert("民族为空,不能保存乘客信息!");
                    return false;
                }

                if (this.labelBirthdayVal.Text.Trim() == "")
                {
                    Public.MsgBox.alert("出生日期为空,不能保存乘客信息!");
                    return false;
                }

                if (this.labelCardIdVal.Text.Trim() == "")
                {
                    Public.MsgBox.alert("身份证号为空,不能保存乘客信息!");
                    return false;
                }

                // The date and time are stripped of "-" and ":" here in the same way
                // SavePersonInfo strips them, so the lookup matches stored records; for example
                // "08:30" becomes "0830".
                if (VALTATRA.BLL.OperPerson.IsPersonReg(PersonPublic.OrderId, PersonPublic.StartDate.Replace("-", ""),
                   PersonPublic.StartTime.Replace(":", ""), this.labelCardIdVal.Text.Trim()) == true)
                {
                    Public.MsgBox.alert("该乘客已经在本班次中登记,不能重复登记");
                    return false;
                }

                if (this.labelAddressVal.Text.Trim() == "")
                {
                    Public.MsgBox.alert("户籍地区为空,不能保存乘客信息!");
                    return false;
                }
            }
            catch
            {
                flag = false;
                Public.MsgBox.error("保存乘客信息失败!");
            }

            return flag;
        }

        private bool SavePersonInfo()
        {
            bool flag = false;
            VALTATRA.Model.PersonInfo persoModel = new VALTATRA.Model.PersonInfo();
            try
            {
                // Birthday is converted back from the long display text that ShowIDCardInfo
                // produced, not taken from IdCard directly.
                persoModel.F_BIRTHDAY = Utils.DateTime.toShort(this.labelBirthdayVal.Text);	                     //出生日期 yyyyMMdd
                persoModel.F_CAR_SUITE_NAME = PersonPublic.PersonName;	                 //随车人
                persoModel.F_CAR_SUITE_TEL = PersonPublic.PersonTel;                  //随车人手机号
                persoModel.F_CARDID = this.labelCardIdVal.Text.Trim();	                 //身份证号
                persoModel.F_CARNUM = Public.PublicVar._CompanyNum;	                 //公司编号
                persoModel.F_COMPANYNUM = Public.PublicVar._StationNum;	             //站点编号
                persoModel.F_DEST_STATION = PersonPublic.DestStation;	                 //目的站
                persoModel.F_ID = null;	                         //主键
                persoModel.F_IDCARD_SDATE = Utils.DateTime.toShort(this.IdCard.startDate);          //有效期限老版身份证中起始日期
                persoModel.F_IDCARD_EDATE = Utils.DateTime.toShort(this.IdCard.endDate);           //有效期限老版身份证终止日期
                persoModel.F_IDCARD_ISSUEORG = this.labelDeptVal.Text.Trim();	  //签发机关
                // A value of "0" together with an empty upload time marks the record as not yet
                // uploaded.
                persoModel.F_ISUPLOAD = "0";	             //是否已上传
                persoModel.F_NAME = this.labelNameVal.Text.Trim();	                     //姓名
                persoModel.F_NAMEPY = "";	                     //姓名缩写
                persoModel.F_NATION = IdCard.nationCode;	                 //民族代码 例：01
                persoModel.F_ORDER_DATE = PersonPublic.StartDate.Replace("-", "");	         //订单日期
                persoModel.F_ORDER_ID = PersonPublic.OrderId;	                 //订单号
                persoModel.F_ORDER_TIME = PersonPublic.StartTime.Replace(":", "");	         //订单时间
                persoModel.F_PHOTOPATH = "";	             //照片路径
                // Region is the first six characters of the ID number; an ID shorter than six
                // characters throws here, and the catch shows the error and returns false.
                persoModel.F_REGION =IdCard.id.Substring(0,6);	                 //地区编码  行政区划代码
                persoModel.F_REGION_ADDRESS = IdCard.address;	         //住址
                // Registration time has the form yyyyMMddHHmmss, so a registration at 14:05:09
                // ends in "140509".
                persoModel.F_REGTIME = System.DateTime.Now.ToString("yyyyMMddHHmmss");	             //登记时间
                persoModel.F_SEX =IdCard.sexCode;	                     //性别代码
                persoModel.F_START_STATION = PersonPublic.StartStation;	                 //起始站
                persoModel.F_TIMESPAN_DEST = PersonPublic.DestTimeSpan;	             //到达时间
                persoModel.F_UPLOADTIME = "";	                 //上传时间
                // The result of AddPersonInfo becomes the method's result, and N_Save_Click closes
                // the form only when it is true.
                // The card's photo is handed on when the read produced one; without it the
                // passenger is registered with no photo instead of failing after the insert.
                flag = VALTATRA.BLL.OperPerson.AddPersonInfo(persoModel, System.IO.File.Exists("\\zp.jpg") ? "\\zp.jpg" : "");
            }
            catch
            {
                // Any exception from building or adding the record shows this message and leaves
                // flag false, so the form stays open for another try.
                Public.MsgBox.error("保存乘客信息失败!");
            }
            finally
            {
                persoModel = null;
            }
            return flag;
        }

        private void N_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            if (this.pictureBox.Image != null)
            {
                this.pictureBox.Image.Dispose();
                this.pictureBox.Image = null;
            }
            base.OnClosed(e);
        }

    }
}
