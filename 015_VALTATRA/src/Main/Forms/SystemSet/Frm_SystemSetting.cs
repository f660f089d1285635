/*
 * Wraps the vehicle, network and retention settings screen. On load it shows the device serial,
 * fills the vehicle fields from the database record and the network and retention fields from
 * config\Config.xml under the application path. Activation runs in a modal dialog, after which a
 * worker thread marshals back to the UI thread to reread the issued numbers from the same XML
 * file. Each tab has its own save button and validator: vehicle details go to the database and to
 * PublicVar, while server settings and retention days are written back to Config.xml.
 */
using System;
using System.Windows.Forms;
using VALTATRA.Main.BLL;
using VALTATRA.Main.Model;
using VALTATRA.Utils;
using VALTATRA.Public;
using VALTATRA.Main.Forms.Person;
using System.Threading;

namespace VALTATRA.Main.Forms.SystemSet
{
    public partial class Frm_SystemSetting : Form
    {
        /// <summary>
        /// Parameterless signature matching refresh, so refreshDelegate can pass refresh to
        /// Control.Invoke and run it on the UI thread.
        /// </summary>
        public delegate void RefreshDelegate();

        public Frm_SystemSetting()
        {
            InitializeComponent();
        }

        private void Frm_SystemSetting_Load(object sender, EventArgs e)
        {
            // The serial is shown before LoadInfo runs, so it appears even if loading the
            // configuration fails.
            this.txt_Imei.Text = PublicVar._IMEI;
            LoadInfo(BLL.SystemSet.getConfigInfo());
        }

        /// <summary>
        /// 初始化信息
        /// </summary>
        /// <param name="aConfigInfo"></param>
        private void LoadInfo(ConfigInfo aConfigInfo)
        {
            try
            {
                // A null record leaves the vehicle fields empty and panel_Car disabled, as set in
                // the designer, until activation succeeds.
                if (aConfigInfo != null)
                {
                    txt_CarId.Text = aConfigInfo.CarId.Trim();                   
                    txt_CzId.Text = aConfigInfo.STATIONID.Trim();
                    txt_Sim.Text = aConfigInfo.SIM.Trim();
                    txt_Cph.Text = aConfigInfo.CARCODE.Trim();
                    txt_Cpp.Text = aConfigInfo.CAR_BRAND.Trim();
                    txt_Cszs.Text = aConfigInfo.CAR_COLOR.Trim();
                    txt_Czxm.Text = aConfigInfo.CAR_HOST.Trim();
                    txt_Czdh.Text = aConfigInfo.CAR_HOST_TEL.Trim();
                    txt_Edzks.Text = aConfigInfo.CAR_MAXNUM.Trim();
                    // Enabled before the XML reads, so a failed XML read below still leaves a
                    // loaded vehicle record editable.
                    panel_Car.Enabled = true;
                }

                // The four XML reads run in order inside the same try. If one throws, the later
                // ones are skipped, but fields already set keep their values. A missing or
                // non-numeric timeout or days value makes int.Parse throw, and the message box
                // reports it.
                txt_ServiceIP.Text = Xml.getAttribute(PublicVar._AppPath + "\\config\\Config.xml", "config", "server", "ip");
                txt_Port.Text = Xml.getAttribute(PublicVar._AppPath + "\\config\\Config.xml", "config", "server", "port");
                // NumericUpDown throws if the value is outside Minimum..Maximum. For the timeout
                // that range is 0..300, so a stored 400 fails to load.
                numericUpDownTimeOut.Value = int.Parse(Xml.getAttribute(PublicVar._AppPath + "\\config\\Config.xml", "config", "server", "timeout"));
                // This control keeps the default Maximum of 100, so a stored 150 throws and is
                // reported as a load failure.
                numericUpDownSaveDay.Value = int.Parse(Xml.getAttribute(PublicVar._AppPath + "\\config\\Config.xml", "config", "savedays", "days"));                
            }
            catch (Exception ex)
            {
                MsgBox.error("加载配置信息失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 激活设备
        /// </summary>
        private void Btn_Active_Click(object sender, EventArgs e)
        {
            // Activation needs the serial. A blank or whitespace-only value stops here before the
            // dialog opens.
            if (this.txt_Imei.Text.Trim() == "")
            {
                MsgBox.error("设备IMEI号获取失败，无法进行激活。");
                return;
            }
            
            FormActive fac = new FormActive();
            fac.imei = this.txt_Imei.Text.Trim();
            // ShowDialog blocks until the activation form closes, so the refresh below starts only
            // afterwards.
            fac.ShowDialog();
            fac.Dispose();

            //刷新接收到激活信息
            Thread thread = new Thread(new ThreadStart(refreshDelegate));
            // Clearing the local variable does not stop the thread. It runs refreshDelegate, which
            // blocks in Invoke until refresh finishes on the UI thread.
            thread.Start();
            thread = null;            
        }

        public void refreshDelegate()
        {
            // Control properties must be set on the thread that created them, so the worker hands
            // refresh to the UI thread instead of calling it directly.
            this.Invoke(new RefreshDelegate(refresh));
        }

        public void refresh()
        {
            try
            {
                // Reads the station number from the company node of Config.xml, whereas LoadInfo
                // takes it from the STATIONID field of the database record.
                txt_CzId.Text = Xml.getAttribute(PublicVar._AppPath + "\\config\\Config.xml", "config", "company", "czid");
                txt_CarId.Text = Xml.getAttribute(PublicVar._AppPath + "\\config\\Config.xml", "config", "company", "carid");
                txt_Cph.Text = Xml.getAttribute(PublicVar._AppPath + "\\config\\Config.xml", "config", "company", "carcode");
                // Unlocks the vehicle panel even when the three values read back empty.
                // ValidateInfo then rejects the save until both numbers are present.
                panel_Car.Enabled = true;
            }
            catch (Exception ex)
            {
                MsgBox.error(ex.Message);
            }
        }

        /// <summary>
        /// 保存车辆信息
        /// </summary>
        private void Btn_SaveCompany_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ValidateInfo())
                {
                    ConfigInfo aConfigInfo = new ConfigInfo();
                    aConfigInfo.CAR_BRAND = txt_Cpp.Text.Trim();
                    aConfigInfo.CAR_COLOR = txt_Cszs.Text.Trim();
                    aConfigInfo.CAR_HOST = txt_Czxm.Text.Trim();
                    aConfigInfo.CAR_HOST_TEL = txt_Czdh.Text.Trim();
                    aConfigInfo.CAR_MAXNUM = txt_Edzks.Text.Trim();
                    aConfigInfo.CARCODE = txt_Cph.Text.Trim();                    
                    aConfigInfo.CarId = txt_CarId.Text.Trim();                    
                    // New or changed records are marked "0", as not yet uploaded, with an empty
                    // upload time.
                    aConfigInfo.IsUpload = "0";
                    aConfigInfo.MEMO = "";
                    // Fourteen digits: four for the year, then two each for month, day, hour,
                    // minute and second.
                    aConfigInfo.REGTIME = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    aConfigInfo.SIM = txt_Sim.Text.Trim();
                    aConfigInfo.STATIONID = txt_CzId.Text.Trim();
                    aConfigInfo.UploadTime = "";

                    // The globals are assigned before the database call, so they hold the new
                    // values even if the insert or update below throws.
                    PublicVar._CompanyNum = txt_CarId.Text.Trim();
                    PublicVar._CarCode = txt_Cph.Text.Trim();
                    PublicVar._Sim = txt_Sim.Text.Trim();
                    PublicVar._CarHost = txt_Czxm.Text.Trim();
                    PublicVar._CarHost_Tel = txt_Czdh.Text.Trim();
                    PublicVar._StationNum = txt_CzId.Text.Trim();
                    PublicVar._CarMaxNum = txt_Edzks.Text.Trim();
                    
                    // Updates when ValidateExit returns true and inserts otherwise.
                    bool isExit = BLL.SystemSet.ValidateExit();
                    if (isExit)
                    {
                        BLL.SystemSet.UpdateConfigInfo(aConfigInfo);
                    }
                    else
                    {
                        BLL.SystemSet.InsertConfigInfo(aConfigInfo);
                    }

                    // The message asks for a software restart after saving.
                    MsgBox.info("车辆信息保存成功，请重新启动软件!");
                }
            }
            catch (Exception ex)
            {
                MsgBox.error("信息保存失败:" + ex.Message);
            }
        }
        
        /// <summary>
        /// Checks run top to bottom and stop at the first failure, focusing the field involved. The
        /// empty checks compare untrimmed text, so a field holding only spaces passes them and
        /// reaches the numeric checks.
        /// </summary>
        private bool ValidateInfo()
        {
            bool isModify = true;
            // Both numbers come from activation, and the boxes are disabled in the designer, so an
            // empty one means the device has not been activated.
            if (txt_CzId.Text == "" || txt_CarId.Text == "")
            {
                MsgBox.error("设备没有激活,请先激活设备再进行保存配置信息。");
                return false;
            }

            if (txt_Sim.Text == "")
            {
                MsgBox.error("请输入本机SIM卡号。");
                txt_Sim.Focus();
                return false;
            }

            if (!Utils.Text.isNumber(txt_Sim.Text, false))
            {
                MsgBox.alert("请输入正确的本机SIM卡号。");
                txt_Sim.Focus();
                return false;
            }

            if (txt_Cph.Text == "")
            {
                MsgBox.error("请输入车牌号。");
                txt_Cph.Focus();
                return false;
            }

            if (txt_Cpp.Text == "")
            {
                MsgBox.error("请输入车辆品牌。");
                txt_Cpp.Focus();
                return false;
            }

            if (txt_Cszs.Text == "")
            {
                MsgBox.error("请输入车身主色。");
                txt_Cszs.Focus();
                return false;
            }

            if (txt_Czxm.Text == "")
            {
                MsgBox.error("请输入车主姓名。");
                txt_Czxm.Focus();
                return false;
            }

            if (txt_Czdh.Text == "")
            {
                MsgBox.error("请输入车主电话。");
                txt_Czdh.Focus();
                return false;
            }

            if (!Utils.Text.isNumber(txt_Czdh.Text, false))
            {
                MsgBox.alert("请输入正确的车主电话。");
                txt_Czdh.Focus();
                return false;
            }

            if (txt_Edzks.Text == "")
            {
                MsgBox.error("请输入额定载客数。");
                txt_Edzks.Focus();
                return false;
            }

            if (!Utils.Text.isNumber(txt_Edzks.Text, false))
            {
                MsgBox.alert("请输入正确的额定载客数。");
                txt_Edzks.Focus();
                return false;
            }

            return isModify;
        }

        /// <summary>
        /// 保存网络信息
        /// </summary>
        private void Btn_Upload_Click(object sender, EventArgs e)
        {
            if (ValidateNetInfo())
            {
                Xml.setAttribute(PublicVar._AppPath + "\\config\\Config.xml", "config", "server", "ip", txt_ServiceIP.Text.Trim());
                Xml.setAttribute(PublicVar._AppPath + "\\config\\Config.xml", "config", "server", "port", txt_Port.Text.Trim());
                Xml.setAttribute(PublicVar._AppPath + "\\config\\Config.xml", "config", "server", "timeout", this.numericUpDownTimeOut.Value.ToString());
                MsgBox.alert("保存信息成功!");
            }
        }

        private bool ValidateNetInfo()
        {
            if (txt_ServiceIP.Text.Trim() == "")
            {
                MsgBox.alert("请填写服务器IP地址");
                txt_ServiceIP.Focus();
                return false;
            }

            if (!Utils.Text.isNumber(txt_ServiceIP.Text.Replace(".", ""), false))
            {
                MsgBox.alert("请正确填写服务器IP地址");
                txt_ServiceIP.Focus();
                return false;
            }

            if (txt_Port.Text.Trim() == "")
            {
                MsgBox.alert("请填写服务器端口");
                txt_Port.Focus();
                return false;
            }

            if (!Utils.Text.isNumber(txt_Port.Text.Trim(), false))
            {
                MsgBox.alert("服务器端口只能填写数字");
                txt_Port.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 保存其他
        /// </summary>
        private void Btn_Clear_Click(object sender, EventArgs e)
        {
            if (ValidateOtherInfo())
            {                
                // Stored as the decimal's string form, for example "7", which LoadInfo later reads
                // back with int.Parse.
                Xml.setAttribute(PublicVar._AppPath + "\\config\\Config.xml", "config", "savedays", "days", this.numericUpDownSaveDay.Value.ToString());
                MsgBox.alert("保存信息成功!");
            }
        }

        private bool ValidateOtherInfo()
        {           
            // The days control starts at the default Minimum of 0, so 0 can be selected and must
            // be rejected here.
            if (this.numericUpDownSaveDay.Value.ToString() == "0")
            {
                MsgBox.alert("历史记录保存时间不能为0天。");
                return false;
            }

            return true;
        }

        private void btnIP_Click(object sender, EventArgs e)
        {
            // The input form takes the text box and an alignment. On OK its text replaces the box
            // contents uppercased, and on cancel the box is left unchanged.
            FormNumInput fni = new FormNumInput(txt_ServiceIP, FormNumInput.LocationAlign.RIGHT);
            try
            {
                if (fni.ShowDialog() == DialogResult.OK)
                {
                    txt_ServiceIP.Text = fni.text.ToUpper();
                }
            }
            finally
            {
                // A form shown with ShowDialog is hidden rather than disposed when closed, so it
                // is disposed explicitly here.
                fni.Dispose();
            }

        }

        private void btnPort_Click(object sender, EventArgs e)
        {
            // Same pattern as btnIP_Click, but applied to the port box.
            FormNumInput fni = new FormNumInput(txt_Port, FormNumInput.LocationAlign.RIGHT);
            try
            {
                if (fni.ShowDialog() == DialogResult.OK)
                {
                    txt_Port.Text = fni.text.ToUpper();
                }
            }
            finally
            {
                fni.Dispose();
            }
        }

        private void N_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void N_Upload_Click(object sender, EventArgs e)
        {
            Frm_Upload fmUp = new Frm_Upload();
            try
            {
                // Flag is set before the upload form is shown modally. The form is disposed in
                // finally even if it throws.
                fmUp.Flag = 1;
                fmUp.ShowDialog();
            }
            finally
            {
                fmUp.Dispose();
                
            }
        }
    }
}
