/*
 * Runs the passenger registration screen. On load it records the app directory, powers up and
 * opens the ID card reader, builds two columns of stop buttons from the order's route list, and
 * shows the registered-passenger count. The stop buttons write the chosen boarding and destination
 * stops into PersonPublic, and both the card-read and manual-entry paths check that choice before
 * going on. A card read runs on a background thread, converts the card photo, then returns to the
 * UI thread to show a confirmation form; saving there refreshes the count. Btn_ClosePower's Tag
 * tracks reader power ("0" on, "1" off), and closing the form powers off and closes the reader.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace VALTATRA.Main.Forms.Person
{
    /// <summary>
    /// 乘客地址录入
    /// </summary>
    public partial class Frm_Person_Station : System.Windows.Forms.Form
    {

        /// <summary>
        /// Used with Invoke so that the card-info dialog is created and shown on the UI thread, not
        /// on the reader thread.
        /// </summary>
        private delegate void DisplayDelegate();
        /// <summary>
        /// delegate to set message in statusbar
        /// </summary>
        /// <param name="message">消息</param>
        private delegate void SetStatusbarDelegate(string message);
        /// <summary>
        /// The three buffer sizes and DEFAULT_PHOTO are not read by any method here.
        /// </summary>
        private const int UNICODE_BUF_SIZE = 1024;
        private const int PHOTO_BUF_SIZE = 1024;
        private const int SERIAL_BUF_SIZE = 2048;
        private const string DEFAULT_PHOTO = @"\image\nophoto.png";
        /// <summary>
        /// Number of route rows from the last successful LoadRouteList. Btn_Click uses it as the
        /// TabIndex boundary that tells start buttons from destination buttons.
        /// </summary>
        private int RowCount = 0;
        /// <summary>
        /// Start and destination buttons that are currently highlighted in red. Each click swaps
        /// the old one back to PowderBlue before the new one is stored.
        /// </summary>
        private Button Btn_SelectStart;
        private Button Btn_SelectEnd;
        
        public bool IsAdd = false;
        private string apppDir;
        /// <summary>
        /// Both are created in initReader and set to null in closeReader. powerOn and powerOff
        /// re-create power if it is null, but nothing re-creates card.
        /// </summary>
        private Syvivex.ClassLibraryPower.Power power;
        private Syvivex.A300.ClassLibraryCard.Carder card;

        /// <summary>
        /// 页面初始化
        /// </summary>
        public Frm_Person_Station()
        {
            //
            // Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frm_Person_Station_Load(object sender, System.EventArgs e)
        {
            // The app directory must be set before any card read, because savePhoto builds the BMP
            // path from it. initReader must run before F1 works, since N_ReadIDCard_Click skips
            // reading while card is null.
            apppDir = Utils.Files.getAppDir();   
            initReader();
            LoadRouteList();
            LoadPersonNum();

        }
        /// <summary>
        /// 窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frm_Person_Station_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close path, including N_Close_Click. Reader power is switched off here
            // even if the user had already switched it off with the button.
            closeReader();
        }

        /// <summary>
        /// 加载线路列表
        /// </summary>
        /// <returns></returns>
        private bool LoadRouteList()
        {
            // Returns true only when at least one route row was loaded. On an empty table or an
            // exception no buttons are created, both labels stay blank, and the read and
            // manual-entry handlers then refuse to proceed.
            bool ret = false;
            System.Windows.Forms.Button btn_Start = null;
            System.Windows.Forms.Button btn_End = null;
            System.Data.DataTable dt = null;
            try
            {
                dt = VALTATRA.BLL.OperPerson.getRouteList(PersonPublic.OrderId);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Each row gets one start button at index i and one destination button showing
                    // the mirrored row. With rows A, B, C the start column reads A, B, C and the
                    // destination column reads C, B, A.
                    RowCount = dt.Rows.Count;
                    for (int i = 0; i < RowCount; i++)
                    {
                        btn_Start = new System.Windows.Forms.Button();
                        btn_Start.Parent = Pnl_Start;
                        btn_Start.Width = 120;
                        btn_Start.Height = 25;
                        btn_Start.Text = dt.Rows[i]["F_RouteName"].ToString().Trim();
                        // Names longer than 8 characters keep their first 7 characters plus "..".
                        // A 10-character name becomes 9 characters; an 8-character name is left as
                        // it is.
                        if (btn_Start.Text.Trim().Length > 8)
                        {
                            btn_Start.Text = btn_Start.Text.Trim().Substring(0, 7) + "..";
                        }
                        // The Tag packs route id and run-time length as "id$len". All later
                        // station and time values are split back out of this string at the "$".
                        btn_Start.Tag = dt.Rows[i]["F_RouteId"].ToString().Trim() + "$" + dt.Rows[i]["F_RunTimeLen"].ToString().Trim();
                        // Buttons stack 25 pixels apart, so row 4 sits at Top 100. Pnl_Start's
                        // AutoScroll lets a long list scroll.
                        btn_Start.Top = i * btn_Start.Height;
                        btn_Start.Left = 0;
                        btn_Start.TabIndex = i;
                        btn_Start.BackColor = Color.PowderBlue;
                        btn_Start.Click +=new EventHandler(Btn_Click);
                        btn_End = new System.Windows.Forms.Button();
                        btn_End.Parent = Pnl_End;
                        btn_End.Width = 120;
                        btn_End.Height = 25;
                        btn_End.Text = dt.Rows[RowCount - i - 1]["F_RouteName"].ToString().Trim();
                        if (btn_End.Text.Trim().Length > 8)
                        {
                            btn_End.Text = btn_End.Text.Trim().Substring(0, 7) + "..";
                        }
                        btn_End.Tag = dt.Rows[RowCount - i - 1]["F_RouteId"].ToString().Trim() + "$" + dt.Rows[RowCount - i - 1]["F_RunTimeLen"].ToString().Trim();
                        btn_End.Top = i * btn_End.Height;
                        btn_End.Left = 0;
                        // This leaves the start button's TabIndex at RowCount + i, always at least
                        // RowCount. Btn_Click relies on that to treat the button as a start stop.
                        btn_Start.TabIndex = RowCount + i;
                        btn_End.BackColor = Color.PowderBlue;
                        btn_End.Click +=new EventHandler(Btn_Click);
                        // The first pass preselects the first route row as the boarding stop and
                        // the last row as the destination. It fills the labels and PersonPublic at
                        // once, so a card can be read without any click.
                        if (i == 0)
                        {
                            lbl_Start.Text = btn_Start.Text.Trim();
                            lbl_Start.Tag = btn_Start.Tag;
                            lbl_End.Text = btn_End.Text.Trim();
                            lbl_End.Tag = btn_End.Tag;
                            Btn_SelectStart = btn_Start;
                            Btn_SelectEnd = btn_End;
                            Btn_SelectStart.BackColor = Color.Red;
                            Btn_SelectEnd.BackColor = Color.Red;
                            PersonPublic.StartStationName = lbl_Start.Text.Trim();
                            PersonPublic.DestStationName = lbl_End.Text.Trim();
                            PersonPublic.StartStation = Utils.Text.getBeforeStr(Btn_SelectStart.Tag.ToString().Trim(), "$");
                            PersonPublic.DestStation = Utils.Text.getBeforeStr(Btn_SelectEnd.Tag.ToString().Trim(), "$"); 
                            // Only the destination's run-time length is stored. The boarding
                            // stop's length part is never read.
                            PersonPublic.DestTimeSpan = Utils.Text.getBehindStr(Btn_SelectEnd.Tag.ToString().Trim(), "$");
                        }
                    }
                    ret = true;
                }
            }
            catch
            {
                VALTATRA.Public.MsgBox.alert(@"加载随车人员信息失败!");
            }
            finally
            {
                // The table is cleared and disposed whether loading succeeded or failed. The
                // buttons keep their own copies of names and tags.
                if (dt != null)
                {
                    dt.Clear();
                    dt.Dispose();
                    dt = null;
                }
                btn_Start = null;
                btn_End = null;
            }
            return ret;
        }

        private void LoadPersonNum()
        {
            try
            {
                // Both calls use the same order, date and time, with dashes and colons removed;
                // they differ only in the boolean flag. The shown total is the sum of the two
                // counts. Any exception is swallowed, leaving the previous message text in place.
                int num1 = VALTATRA.BLL.OperPerson.GetPersonNum(PersonPublic.OrderId, PersonPublic.StartDate.Replace("-",""), PersonPublic.StartTime.Replace(":", ""), false);
                int num2 = VALTATRA.BLL.OperPerson.GetPersonNum(PersonPublic.OrderId, PersonPublic.StartDate.Replace("-", ""), PersonPublic.StartTime.Replace(":", ""), true);
                lbl_Msg.Text = "车辆额定载客人数["+VALTATRA.Public.PublicVar._CarMaxNum+"],已登记乘客["+ (num1 + num2) +"]名";
            }
            catch
            {
              
            }
        }
        /// <summary>
        /// 点击【起始站，终点站】切换选中操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Click(object sender, EventArgs e)
        {
            // Start buttons carry TabIndex values of RowCount or more (see LoadRouteList). Any
            // other button is handled as a destination, updating its name, station id and run-time
            // length.
            if (((Button)sender).TabIndex >= RowCount)
            {
                if (Btn_SelectStart != null)
                {
                    Btn_SelectStart.BackColor = Color.PowderBlue;
                }
                Btn_SelectStart = (Button)sender; 
                Btn_SelectStart.BackColor = Color.Red;
                lbl_Start.Text = Btn_SelectStart.Text.Trim();
                lbl_Start.Tag = Btn_SelectStart.Tag;
                PersonPublic.StartStationName = lbl_Start.Text.Trim();
                PersonPublic.StartStation = Utils.Text.getBeforeStr(Btn_SelectStart.Tag.ToString().Trim(), "$");
            }
            else
            {
                if (Btn_SelectEnd != null)
                {
                    Btn_SelectEnd.BackColor = Color.PowderBlue;
                }
                Btn_SelectEnd = (Button)sender;
                Btn_SelectEnd.BackColor = Color.Red;
                lbl_End.Text = Btn_SelectEnd.Text.Trim();
                lbl_End.Tag = Btn_SelectEnd.Tag;
                PersonPublic.DestStationName = lbl_End.Text.Trim();
                PersonPublic.DestStation = Utils.Text.getBeforeStr(Btn_SelectEnd.Tag.ToString().Trim(), "$");

                PersonPublic.DestTimeSpan = Utils.Text.getBehindStr(Btn_SelectEnd.Tag.ToString().Trim(), "$");
            }
        }

        #region  -------------------------  读卡器操作

        /// <summary>
        /// set message in statusbar
        /// </summary>
        /// <param name="message">message</param>
        private void setStatusbarDelegate(string message)
        {
            // Runs on the UI thread through Invoke from setStatusbar.
            lbl_ReadIDCard.Text = message;
        }
        /// <summary>
        /// set message in statusbar
        /// </summary>
        /// <param name="message">message</param>
        private void setStatusbar(string message)
        {
            try
            {
                SetStatusbarDelegate deleg = new SetStatusbarDelegate(setStatusbarDelegate);
                // Invoke marshals the label update to the UI thread, so setStatusbar can be called
                // from both the form's own handlers and readThread. Failures are only written to
                // the console.
                this.Invoke(deleg, new object[] { message });
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// 加载读卡器
        /// </summary>
        /// <returns></returns>
        private void initReader()
        {
            setStatusbar("正在打开读卡器...");
            try
            {
                // Power objects are created first and the reader is powered on before Open. Any
                // failure leaves its message in the status line, and card may then stay null,
                // which blocks F1 reading.
                power = new Syvivex.ClassLibraryPower.Power();
                card = new Syvivex.A300.ClassLibraryCard.Carder();
                power.PowerWithAction(Syvivex.ClassLibraryPower.PowerName.DefaultPowerName(), Syvivex.ClassLibraryPower.PowerAction.PowerOn);
                if (!card.IsOpen)
                {
                      card.Open();
                }
                setStatusbar("请放卡，按【F1】键读卡...");
            }
            catch ( Exception ex)
            {
                setStatusbar(ex.Message);
            }
        }

        /// <summary>
        /// 显示图片
        /// </summary>
        private void displayDelegate()
        {
            using (Frm_Person_Info frm_man = new Frm_Person_Info())
            {
                try
                {
                    // Dates are normalised by removing separators: a birthday written with 年, 月
                    // and 日 becomes eight digits, and dotted start and end dates lose their dots.
                    // A sex value of 男 maps to code "1"; any other value maps to "2".
                    frm_man.IdCard.address = card.Address;
                    frm_man.IdCard.birthday = card.Birthday.Replace(@"年", "").Replace(@"月", "").Replace(@"日", "");
                    frm_man.IdCard.dept = card.Authority;
                    frm_man.IdCard.endDate = card.TerminalDate.Replace(".", "");
                    frm_man.IdCard.id = card.ID;
                    frm_man.IdCard.name = card.Name;
                    frm_man.IdCard.nationCode = getNationCode(card.Nation);
                    frm_man.IdCard.nation = card.Nation;
                    frm_man.IdCard.sexCode = card.Sex == @"男" ? @"1" : @"2";
                    frm_man.IdCard.sex = card.Sex;
                    frm_man.IdCard.startDate = card.StartDate.Replace(".", "");
                    // The dialog is modal, and the reader thread stays blocked inside display()
                    // until it closes. Only a save refreshes the passenger count.
                    frm_man.ShowDialog();
                    if (frm_man.IsSave)
                    {
                        setStatusbar("保存信息成功,请继续按F1读卡...");
                        LoadPersonNum();
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    return ;
                }
            }
        }

        /// <summary>
        /// 显示
        /// </summary>
        private void display()
        {
            try
            {
                // Invoke waits for displayDelegate to finish on the UI thread. readThread only
                // resets the status after the user closes the info form.
                this.Invoke(new DisplayDelegate(displayDelegate), null);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// 读卡线程
        /// </summary>
        private void readThread()
        {
            // Runs on a background thread. Card data is read, the photo is converted before the
            // form opens, and every status change goes through setStatusbar.
            setStatusbar("正在读取身份证信息...");
            try
            {
                bool ret = card.GetCardInformation();
                if (ret)
                {
                    setStatusbar("正在保存身份证信息...");
                    savePhoto(card.ID);
                    display();
                    setStatusbar("请放卡，按【F1】键读卡...");
                }
                else
                {
                    // A false return or any exception leaves the user prompted to place the card
                    // again. No form is shown.
                    setStatusbar("请重新放卡，按【F1】键读卡...");
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                setStatusbar("请重新放卡，按【F1】键读卡...");
            }
        }

        /// <summary>
        /// 读卡
        /// </summary>
        private void read()
        {
            Thread t = null;
            try
            {
                // A background thread keeps the UI responsive during the blocking card read and
                // does not keep the process alive on exit. The reference is dropped without
                // joining; N_ReadIDCard_Click's status-text check is what blocks a second read.
                t = new Thread(new ThreadStart(readThread));
                t.IsBackground = true;
                t.Start();
            }
            catch (Exception ex)
            {
                lbl_ReadIDCard.Text = ex.Message;
            }
            finally
            {
                t = null;
            }
            return;
        }

        /// <summary>
        /// 打开电源
        /// </summary>
        /// <returns></returns>
        private bool powerOn()
        {
            if (power == null)
            {
                power = new Syvivex.ClassLibraryPower.Power();
            }
            // Returns the library's success flag. Callers change Btn_ClosePower's Tag and text
            // only when it is true.
            return power.PowerWithAction(Syvivex.ClassLibraryPower.PowerName.DefaultPowerName(), Syvivex.ClassLibraryPower.PowerAction.PowerOn);
        }

        /// <summary>
        /// 关闭电源
        /// </summary>
        /// <returns></returns>
        private bool powerOff()
        {
            if (power == null)
            {
                power = new Syvivex.ClassLibraryPower.Power();
            }
            return power.PowerOff(Syvivex.ClassLibraryPower.PowerName.DefaultPowerName());
        }

        /// <summary>
        /// 关闭读卡器
        /// </summary>
        private void closeReader()
        {
            // Both objects are released and set to null, so later calls see no reader. powerOn and
            // powerOff can rebuild power, but card stays null.
            if (power != null)
            {
                power.PowerOff(Syvivex.ClassLibraryPower.PowerName.DefaultPowerName());
                power = null;
            }
            if (card != null)
            {
                card.Close();
                card = null;
            }
        }

        /// <summary>
        /// 保存图片为jpg格式
        /// </summary>
        /// <param name="cardId">卡号</param>
        private void savePhoto(string cardId)
        {
            //C#.net默认的获取配置文件路径的方法有时会获取不准,后来解决的办法是利用绝对路径读取.
            string photoFile = string.Format("{0}\\BMP\\{1}.bmp", apppDir, cardId);
            // A missing BMP for this ID number is not an error; the method returns and the form
            // still opens.
            if (!File.Exists(photoFile))
            {
                return;
            }
            //生成新的文件
            Bitmap bmp = null;
            try
            {
                bmp = new Bitmap(new MemoryStream(File.ReadAllBytes(photoFile)));
                // The converted photo is written to one fixed path at the filesystem root, so each
                // read overwrites the previous passenger's photo.
                using (FileStream zp = File.Create(@"\zp.jpg"))
                {
                    bmp.Save(zp, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
            }
            catch (Exception ex)
            {
                setStatusbar(ex.Message);
            }
            finally
            {
                // The source BMP is deleted in the finally block, so it is removed even when
                // conversion fails.
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
                //删除临时文件
                File.Delete(photoFile);
            }
        }
        /// <summary>
        /// Maps the nation text read from the card to a two-digit code. Any name not listed,
        /// including an empty string, returns an empty code instead of throwing.
        /// </summary>
        private string getNationCode(string nationName)
        {
            string nationCode = "";
            switch (nationName)
            {
                case "汉": nationCode = "01"; break;
                case "蒙古": nationCode = "02"; break;
                case "回": nationCode = "03"; break;
                case "藏": nationCode = "04"; break;
                case "维吾尔": nationCode = "05"; break;
                case "苗": nationCode = "06"; break;
                case "彝": nationCode = "07"; break;
                case "壮": nationCode = "08"; break;
                case "布依": nationCode = "09"; break;
                case "朝鲜": nationCode = "10"; break;
                case "满": nationCode = "11"; break;
                case "侗": nationCode = "12"; break;
                case "瑶": nationCode = "13"; break;
                case "白": nationCode = "14"; break;
                case "土家": nationCode = "15"; break;
                case "哈尼": nationCode = "16"; break;
                case "哈萨克": nationCode = "17"; break;
                case "傣": nationCode = "18"; break;
                case "黎": nationCode = "19"; break;
                case "傈僳": nationCode = "20"; break;
                case "佤": nationCode = "21"; break;
                case "畲": nationCode = "22"; break;
                case "高山": nationCode = "23"; break;
                case "拉祜": nationCode = "24"; break;
                case "水": nationCode = "25"; break;
                case "东乡": nationCode = "26"; break;
                case "纳西": nationCode = "27"; break;
                case "景颇": nationCode = "28"; break;
                case "柯尔克孜": nationCode = "29"; break;
                case "土": nationCode = "30"; break;
                case "达斡尔": nationCode = "31"; break;
                case "仫佬": nationCode = "32"; break;
                case "羌": nationCode = "33"; break;
                case "布朗": nationCode = "34"; break;
                case "撒拉": nationCode = "35"; break;
                case "毛南": nationCode = "36"; break;
                case "仡佬": nationCode = "37"; break;
                case "锡伯": nationCode = "38"; break;
                case "阿昌": nationCode = "39"; break;
                case "普米": nationCode = "40"; break;
                case "塔吉克": nationCode = "41"; break;
                case "怒": nationCode = "42"; break;
                case "乌孜别克": nationCode = "43"; break;
                case "俄罗斯": nationCode = "44"; break;
                case "鄂温克": nationCode = "45"; break;
                case "德昂": nationCode = "46"; break;
                case "保安": nationCode = "47"; break;
                case "裕固": nationCode = "48"; break;
                case "京": nationCode = "49"; break;
                case "塔塔尔": nationCode = "50"; break;
                case "独龙": nationCode = "51"; break;
                case "鄂伦春": nationCode = "52"; break;
                case "赫哲": nationCode = "53"; break;
                case "门巴": nationCode = "54"; break;
                case "珞巴": nationCode = "55"; break;
                case "基诺": nationCode = "56"; break;
                case "其他": nationCode = "97"; break;
                case "外国血统中国籍人士": nationCode = "98"; break;
                default: break;
            }
            return nationCode;
        }

        #endregion

        /// <summary>
        /// 读身份证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void N_ReadIDCard_Click(object sender, EventArgs e)
        {
            // Reading needs a boarding stop and a destination with different route ids. The same
            // three checks guard manual entry in N_PersonAdd_Click.
            if (lbl_Start.Text.Trim() == "")
            {
                VALTATRA.Public.MsgBox.alert(@"请选择起始站");
                return ;
            }
            if (lbl_End.Text.Trim() == "")
            {
                VALTATRA.Public.MsgBox.alert(@"请选择终点站");
                return;
            }
            if (lbl_Start.Tag.ToString().Trim() == lbl_End.Tag.ToString().Trim())
            {
                VALTATRA.Public.MsgBox.alert(@"起始站与终点站不能相同");
                return;
            }
            // Reading goes on only when card exists and Open() returns true; otherwise the click
            // does nothing and shows no message.
            if (card != null && card.Open())
            {
                // If the user had switched reader power off ("1"), power is switched back on
                // first. If that fails, the read is abandoned with a message.
                if (Btn_ClosePower.Tag.ToString()=="1")
                {
                    if (powerOn())
                    {
                        // Stored as an int, but the ToString checks still compare equal to "0".
                        Btn_ClosePower.Tag = 0;
                        Btn_ClosePower.Text = "F4关闭读卡器电源(节电)";
                        Btn_ClosePower.BackColor = System.Drawing.Color.PowderBlue;
                    }
                    else
                    {
                        lbl_ReadIDCard.Text = "打开读卡器电源失败,无法读卡";
                        return ;
                    }
                }
                string msg = lbl_ReadIDCard.Text;
                // The status label doubles as a busy flag. While it shows a read or save in
                // progress, another press does not start a second reader thread.
                if (msg == "正在读取身份证信息..." || msg == "正在读卡..." || msg == "正在保存身份证信息...")
                {
                    return;
                }
                read();
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void N_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// 开关电源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_ClosePower_Click(object sender, EventArgs e)
        {
            // Tag "0" means power is on: the button switches it off and turns red. Any other Tag
            // switches power back on; a failed power-on leaves the button unchanged with no
            // message.
            if (Btn_ClosePower.Tag.ToString()=="0")
            {
                if (powerOff())
                {
                    Btn_ClosePower.Tag = 1;
                    Btn_ClosePower.Text = "F4 打开读卡器电源";
                    Btn_ClosePower.BackColor = System.Drawing.Color.Red;
                    lbl_ReadIDCard.Text = "读卡器电源已关闭!";
                }
                else
                {
                   VALTATRA.Public.MsgBox.alert(@"关闭电源失败");
                }
            }
            else
            {
                if (powerOn())
                {
                    Btn_ClosePower.Tag = 0;
                    Btn_ClosePower.Text = "F4关闭读卡器电源(节电)";
                    Btn_ClosePower.BackColor = System.Drawing.Color.PowderBlue;
                    lbl_ReadIDCard.Text = "请放卡，按【F1】键读卡...";
                }
            }
        }


        private void Frm_Person_Station_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this key code reaches the form from any control and behaves
            // like clicking Btn_ClosePower.
            if (e.KeyValue == 145 )
            {
                Btn_ClosePower_Click(Btn_ClosePower, null);
                return;
            }
        }

        private void N_PersonAdd_Click(object sender, EventArgs e)
        {
            if (lbl_Start.Text.Trim() == "")
            {
                VALTATRA.Public.MsgBox.alert(@"请选择起始站");
                return;
            }
            if (lbl_End.Text.Trim() == "")
            {
                VALTATRA.Public.MsgBox.alert(@"请选择终点站");
                return;
            }
            if (lbl_Start.Tag.ToString().Trim() == lbl_End.Tag.ToString().Trim())
            {
                VALTATRA.Public.MsgBox.alert(@"起始站与终点站不能相同");
                return;
            }
            // The manual-entry dialog is modal, and the count is reloaded only when it reports a
            // save.
            using (Frm_PersonAdd frm_perAdd = new Frm_PersonAdd())
            {
                frm_perAdd.ShowDialog();
                if (frm_perAdd.IsSave)
                {
                    LoadPersonNum();
                }
            }
        }

        private void N_UploadPerson_Click(object sender, EventArgs e)
        {
            using (Frm_Upload frm_upload = new Frm_Upload())
            {
                // Opens the upload dialog modally with Flag set to 0. The registered count is not
                // reloaded afterwards.
                frm_upload.Flag = 0;
                frm_upload.ShowDialog();
            }
        }
      


  
    }
}
