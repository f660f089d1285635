/*
 * Drives an ID card reader from a Windows CE form. Loading the form powers on and opens the reader
 * on a background thread. Each read request starts another background thread that reads the card,
 * shows its fields and photo, then stores the result: to a database in comparison mode when saving
 * is on, otherwise to an XML file plus a JPEG copy of the photo. In comparison mode the name and
 * ID are also checked against a blacklist. Worker threads reach the controls only through Invoke
 * or BeginInvoke, and the status bar text doubles as the busy flag that the menu handlers check
 * before starting a read or closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.IO;
using Syvivex.A300.ClassLibraryCard;
using Syvivex.ClassLibraryPower;
using DBHelper;
using App;

namespace ALLARIO
{
    public class FrmA300 : Form
    {
        /// <summary>
        /// Appended straight to the application directory, so the leading backslash acts as the
        /// separator; this placeholder is shown at load and after every clear.
        /// </summary>
        private const string DEFAULT_PHOTO = @"\image\nophoto.png";

        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu;
        private PictureBox pictureBox;
        private StatusBar statusBar;
        private MenuItem menuRead;
        private MenuItem menuClose;
        private Label labelName;
        private Label labelSex;
        private Label labelBirthday;
        private Label labelNation;
        private Label labelCardId;
        private Label labelAddress;
        private Label labelDept;
        private Label labelReserve;
        private Label labelReserveVal;
        private Label labelDeptVal;
        private Label labelAddressVal;
        private Label labelCardIdVal;
        private Label labelNationVal;
        private Label labelBirthdayVal;
        private Label labelSexVal;
        private Label labelNameVal;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;

        /// <summary>
        /// Set in frmA300_Load from the executing assembly's location; every file path used below
        /// (placeholder, temp, config, BMP) is built on it.
        /// </summary>
        private string apppDir;
        /// <summary>
        /// Created on the init worker thread and powered off and released in frmA300_Closing.
        /// </summary>
        private Power power;
        /// <summary>
        /// Created on the init worker thread, read by readThread and the UI delegates, and closed
        /// in frmA300_Closing.
        /// </summary>
        private Carder card;
        /// <summary>
        /// True only when the constructor received exactly "1"; switches the title, the save path
        /// in readThread and the blacklist check.
        /// </summary>
        private bool isCmp;
        /// <summary>
        /// Consulted only when isCmp is true, where it decides whether readThread writes the card
        /// to the database.
        /// </summary>
        private bool isSave;
        /// <summary>
        /// Written into the F_UserName column of each database row.
        /// </summary>
        private string userName = "";

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides laying out the controls, this wires the menu clicks and the Load and Closing
        /// handlers, so startup and shutdown of the reader depend on it running first in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new MainMenu();
            this.menuRead = new MenuItem();
            this.menuClose = new MenuItem();
            this.pictureBox = new PictureBox();
            this.statusBar = new StatusBar();
            this.labelName = new Label();
            this.labelSex = new Label();
            this.labelBirthday = new Label();
            this.labelNation = new Label();
            this.labelCardId = new Label();
            this.labelAddress = new Label();
            this.labelDept = new Label();
            this.labelReserve = new Label();
            this.labelReserveVal = new Label();
            this.labelDeptVal = new Label();
            this.labelAddressVal = new Label();
            this.labelCardIdVal = new Label();
            this.labelNationVal = new Label();
            this.labelBirthdayVal = new Label();
            this.labelSexVal = new Label();
            this.labelNameVal = new Label();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuRead);
            this.mainMenu.MenuItems.Add(this.menuClose);
            // 
            // menuRead
            // 
            this.menuRead.Text = "读卡F1";
            this.menuRead.Click += new EventHandler(this.menuRead_Click);
            // 
            // menuClose
            // 
            this.menuClose.Text = "关闭F2";
            this.menuClose.Click += new EventHandler(this.menuClose_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = Color.White;
            this.pictureBox.Location = new Point(6, 4);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(88, 108);
            this.pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // statusBar
            // 
            this.statusBar.Location = new Point(0, 288);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new Size(241, 22);
            // 
            // labelName
            // 
            this.labelName.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelName.ForeColor = Color.Red;
            this.labelName.Location = new Point(101, 6);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(37, 20);
            this.labelName.Text = "姓名:";
            // 
            // labelSex
            // 
            this.labelSex.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelSex.ForeColor = Color.Red;
            this.labelSex.Location = new Point(101, 36);
            this.labelSex.Name = "labelSex";
            this.labelSex.Size = new Size(37, 20);
            this.labelSex.Text = "性别:";
            // 
            // labelBirthday
            // 
            this.labelBirthday.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelBirthday.ForeColor = Color.Red;
            this.labelBirthday.Location = new Point(101, 97);
            this.labelBirthday.Name = "labelBirthday";
            this.labelBirthday.Size = new Size(37, 20);
            this.labelBirthday.Text = "出生:";
            // 
            // labelNation
            // 
            this.labelNation.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelNation.ForeColor = Color.Red;
            this.labelNation.Location = new Point(101, 68);
            this.labelNation.Name = "labelNation";
            this.labelNation.Size = new Size(37, 20);
            this.labelNation.Text = "民族:";
            // 
            // labelCardId
            // 
            this.labelCardId.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelCardId.ForeColor = Color.Red;
            this.labelCardId.Location = new Point(3, 121);
            this.labelCardId.Name = "labelCardId";
            this.labelCardId.Size = new Size(63, 20);
            this.labelCardId.Text = "身份证号:";
            // 
            // labelAddress
            // 
            this.labelAddress.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelAddress.ForeColor = Color.Red;
            this.labelAddress.Location = new Point(3, 168);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new Size(63, 20);
            this.labelAddress.Text = "户籍地址:";
            // 
            // labelDept
            // 
            this.labelDept.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelDept.ForeColor = Color.Red;
            this.labelDept.Location = new Point(3, 220);
            this.labelDept.Name = "labelDept";
            this.labelDept.Size = new Size(63, 20);
            this.labelDept.Text = "签发机关:";
            // 
            // labelReserve
            // 
            this.labelReserve.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelReserve.ForeColor = Color.Red;
            this.labelReserve.Location = new Point(3, 265);
            this.labelReserve.Name = "labelReserve";
            this.labelReserve.Size = new Size(63, 20);
            this.labelReserve.Text = "有效期限:";
            // 
            // labelReserveVal
            // 
            this.labelReserveVal.BackColor = Color.White;
            this.labelReserveVal.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelReserveVal.Location = new Point(65, 265);
            this.labelReserveVal.Name = "labelReserveVal";
            this.labelReserveVal.Size = new Size(172, 20);
            // 
            // labelDeptVal
            // 
            this.labelDeptVal.BackColor = Color.White;
            this.labelDeptVal.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelDeptVal.Location = new Point(65, 220);
            this.labelDeptVal.Name = "labelDeptVal";
            this.labelDeptVal.Size = new Size(172, 39);
            // 
            // labelAddressVal
            // 
            this.labelAddressVal.BackColor = Color.White;
            this.labelAddressVal.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelAddressVal.Location = new Point(65, 168);
            this.labelAddressVal.Name = "labelAddressVal";
            this.labelAddressVal.Size = new Size(172, 46);
            // 
            // labelCardIdVal
            // 
            this.labelCardIdVal.BackColor = Color.White;
            this.labelCardIdVal.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelCardIdVal.Location = new Point(65, 121);
            this.labelCardIdVal.Name = "labelCardIdVal";
            this.labelCardIdVal.Size = new Size(172, 20);
            // 
            // labelNationVal
            // 
            this.labelNationVal.BackColor = Color.White;
            this.labelNationVal.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelNationVal.Location = new Point(137, 68);
            this.labelNationVal.Name = "labelNationVal";
            this.labelNationVal.Size = new Size(100, 20);
            // 
            // labelBirthdayVal
            // 
            this.labelBirthdayVal.BackColor = Color.White;
            this.labelBirthdayVal.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelBirthdayVal.Location = new Point(137, 97);
            this.labelBirthdayVal.Name = "labelBirthdayVal";
            this.labelBirthdayVal.Size = new Size(100, 20);
            // 
            // labelSexVal
            // 
            this.labelSexVal.BackColor = Color.White;
            this.labelSexVal.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelSexVal.Location = new Point(137, 36);
            this.labelSexVal.Name = "labelSexVal";
            this.labelSexVal.Size = new Size(100, 20);
            // 
            // labelNameVal
            // 
            this.labelNameVal.BackColor = Color.White;
            this.labelNameVal.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelNameVal.Location = new Point(137, 6);
            this.labelNameVal.Name = "labelNameVal";
            this.labelNameVal.Size = new Size(100, 20);
            // 
            // FrmA300
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(241, 310);
            this.ControlBox = false;
            this.Controls.Add(this.labelNameVal);
            this.Controls.Add(this.labelSexVal);
            this.Controls.Add(this.labelBirthdayVal);
            this.Controls.Add(this.labelNationVal);
            this.Controls.Add(this.labelCardIdVal);
            this.Controls.Add(this.labelAddressVal);
            this.Controls.Add(this.labelDeptVal);
            this.Controls.Add(this.labelReserveVal);
            this.Controls.Add(this.labelReserve);
            this.Controls.Add(this.labelDept);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.labelCardId);
            this.Controls.Add(this.labelNation);
            this.Controls.Add(this.labelBirthday);
            this.Controls.Add(this.labelSex);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.pictureBox);
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
            this.Name = "FrmA300";
            this.Text = "读卡器";
            this.Load += new EventHandler(this.frmA300_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmA300_Closing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The flags arrive as strings and only the exact text "1" turns one on; for example cmp
        /// "1" and save "0" give comparison without a database row, and null or "true" counts as
        /// off.
        /// </summary>
        public FrmA300(string cmp, string save,string userName)
        {
            InitializeComponent();
            this.isCmp = cmp == "1";
            this.isSave = save == "1";
            this.userName = userName;
        }

        private void frmA300_Load(object sender, EventArgs e)
        {
            // Keeps the on-screen input panel switched off, since the form has no text entry.
            inputPanel.Enabled = false;
            if (isCmp)
            {
                this.Text = "读卡器-比对";
            }
            // init returns at once after starting the worker, so the code below runs on the UI
            // thread while the reader is still opening.
            init();
            // CodeBase is a URI, so it is turned into a local path before taking its directory.
            apppDir = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            if (File.Exists(apppDir + DEFAULT_PHOTO))
            {
                // Backslashes are turned into forward slashes before the path reaches Bitmap; the
                // same conversion is applied before each image file read in this form.
                pictureBox.Image = new Bitmap((apppDir + DEFAULT_PHOTO).Replace('\\', '/'));
            }
        }

        /// <summary>
        /// Power is switched off before the card object is closed, and each field is set to null so
        /// a repeated call skips work already done.
        /// </summary>
        private void frmA300_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (null != power)
            {
                power.PowerOff(PowerName.DefaultPowerName());
                power = null;
            }
            if (null != card)
            {
                card.Close();
                card = null;
            }
        }

        private delegate void SetStatusbarDelegate(string message);
        /// <summary>
        /// Runs on the UI thread as the target of setStatusbar.
        /// </summary>
        private void setStatusbarDelegate(string message)
        {
            statusBar.Text = message;
        }

        /// <summary>
        /// BeginInvoke queues the update and returns without waiting, so the worker keeps going and
        /// the bar changes only when the UI thread processes the queue; any exception from posting
        /// is swallowed so a lost status message cannot stop the worker.
        /// </summary>
        private void setStatusbar(string message)
        {
            try
            {
                this.BeginInvoke(new SetStatusbarDelegate(setStatusbarDelegate), message);
            }
            catch (Exception e) { string aaa = e.Message;}
        }

        /// <summary>
        /// Order matters here: both objects are created, the reader is powered on, then opened only
        /// if it is not already open. The ready prompt is posted last, so the busy message stays up
        /// until the reader is usable; on failure the exception text replaces it.
        /// </summary>
        private void initThread()
        {
            setStatusbar("正在打开读卡器...");
            try
            {
                power = new Power();
                card = new Carder();
                power.PowerWithAction(PowerName.DefaultPowerName(), PowerAction.PowerOn);
                if (!card.IsOpen)
                {
                    card.Open();
                }
                setStatusbar("请放卡，按【F1】键读卡...");
            }
            catch (Exception e)
            {
                setStatusbar(e.Message);
            }
        }

        /// <summary>
        /// The worker is a background thread so it does not keep the process alive after the form
        /// closes; clearing the local reference does not stop it.
        /// </summary>
        private void init()
        {
            Thread thread = null;
            try
            {
                thread = new Thread(new ThreadStart(initThread));
                thread.IsBackground = true;
                thread.Start();
            }
            catch (Exception e)
            {
                statusBar.Text = e.Message;
            }
            finally
            {
                thread = null;
            }
        }

        private delegate void ClearupDelegate();
        /// <summary>
        /// Runs on the UI thread via clearup; empties every value label and restores the
        /// placeholder photo so stale data from the previous card is never shown during a read.
        /// </summary>
        private void clearupDelegate()
        {
            labelNameVal.Text = "";
            labelSexVal.Text = "";
            labelNationVal.Text = "";
            labelBirthdayVal.Text = "";
            labelCardIdVal.Text = "";
            labelAddressVal.Text = "";
            labelDeptVal.Text = "";
            labelReserveVal.Text = "";
            if (File.Exists(apppDir + DEFAULT_PHOTO))
            {
                pictureBox.Image = new Bitmap((apppDir + DEFAULT_PHOTO).Replace('\\', '/'));
            }
        }

        private delegate void DisplayDelegate();
        /// <summary>
        /// Runs on the UI thread via display and copies the fields card filled in
        /// GetCardInformation. The photo is read fully into memory first, so the Bitmap does not
        /// hold the image file open.
        /// </summary>
        private void displayDelegate()
        {
            labelNameVal.Text = card.Name;
            labelSexVal.Text = card.Sex;
            labelNationVal.Text = card.Nation;
            labelBirthdayVal.Text = card.Birthday;
            labelCardIdVal.Text = card.ID;
            labelAddressVal.Text = card.Address;
            labelDeptVal.Text = card.Authority;
            labelReserveVal.Text = card.Period;
            if (File.Exists(card.Image))
            {
                pictureBox.Image = new Bitmap(new MemoryStream(File.ReadAllBytes(card.Image.Replace('\\', '/'))));
            }
        }

        private delegate void CmpListDelegate();
        /// <summary>
        /// Runs on the UI thread through Invoke, so the worker waits until the user answers and any
        /// detail dialog is closed; during that time the status bar still shows the comparison
        /// message and the menu handlers ignore clicks.
        /// </summary>
        private void cmpListDelegate()
        {
            if (MessageBox.Show("发现黑名单人员!\r\n是否马上查看比对详情?", "注意", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                WeldaVex.forms.FormCmpList frm = new WeldaVex.forms.FormCmpList(card.Name, card.ID, true);
                frm.ShowDialog();
                frm.Dispose();
                frm = null;
            }
        }

        /// <summary>
        /// Invoke is synchronous, unlike setStatusbar, so the labels are cleared before the card is
        /// read; any failure is swallowed and the read continues.
        /// </summary>
        private void clearup()
        {
            try
            {
                this.Invoke(new ClearupDelegate(clearupDelegate));
            }
            catch (Exception e) { string aaa = e.Message;}
        }

        /// <summary>
        /// Synchronous, so the fields are on screen before saving begins; failures are swallowed.
        /// </summary>
        private void display()
        {
            try
            {
                this.Invoke(new DisplayDelegate(displayDelegate));
            }
            catch (Exception e) { string aaa = e.Message; }
        }

        /// <summary>
        /// Runs on a worker thread started by read. A successful read is displayed, then handled by
        /// mode: comparison with saving writes a database row, comparison without saving stores
        /// nothing, and normal mode writes the XML file and photo. Comparison mode then checks the
        /// blacklist. Any exception or failed read ends with the re-place-card prompt.
        /// </summary>
        private void readThread()
        {
            setStatusbar("正在读取身份证信息...");
            try
            {
                clearup();
                // A false result means no card data was read; the labels stay cleared and nothing
                // is saved.
                if (card.GetCardInformation())
                {
                    display();
                    setStatusbar("正在保存身份证信息...");
                    if (isCmp)
                    {
                        if (this.isSave)
                        {
                            // save2Db posts its own error text on failure, which the ready prompt
                            // posted below then replaces.
                            save2Db(card);
                        }
                    }
                    else
                    {
                        save2Xml(card);
                        // Runs after save2Xml and uses the card ID to find the reader's BMP file.
                        savePhoto(card.ID);
                    }
                    
                    if (this.isCmp)
                    {
                        setStatusbar("正在与黑名单比对...");
                        // The blacklist dialog is raised only when this returns true.
                        if (WeldaVex.impl.Compare.execute(card.Name, card.ID))
                        {
                            this.Invoke(new CmpListDelegate(cmpListDelegate));
                        }
                        
                    }
                    setStatusbar("请放卡，按【F1】键读卡...");
                }
                else
                {
                    setStatusbar("请重新放卡，按【F1】键读卡...");
                }
            }
            catch (Exception e) 
            {
                string aaa = e.Message;
                setStatusbar("请重新放卡，按【F1】键读卡...");
            }
        }

        /// <summary>
        /// Same pattern as init: a fire-and-forget background thread, with only a thread-start
        /// failure reported on the status bar.
        /// </summary>
        private void read()
        {
            Thread thread = null;
            try
            {
                thread = new Thread(new ThreadStart(readThread));
                thread.IsBackground = true;
                thread.Start();
            }
            catch (Exception e)
            {
                statusBar.Text = e.Message;
            }
            finally
            {
                thread = null;
            }
        }

        /// <summary>
        /// While the status bar shows any of the in-progress messages, the click is ignored, so two
        /// reads never overlap. The check sees only status text the UI thread has already applied.
        /// </summary>
        private void menuRead_Click(object sender, EventArgs e)
        {
            string message = statusBar.Text;
            if (message == "正在打开读卡器..." || message == "正在读取身份证信息..." || message == "正在读卡..." || message == "正在保存身份证信息..." || message == "正在与黑名单比对...")
            {
                return;
            }
            read();
        }

        /// <summary>
        /// Uses the same busy check so the form cannot close, and shut down the reader, while a
        /// worker is using it.
        /// </summary>
        private void menuClose_Click(object sender, EventArgs e)
        {
            string message = statusBar.Text;
            if (message == "正在打开读卡器..." || message == "正在读取身份证信息..." || message == "正在读卡..." || message == "正在保存身份证信息..." || message == "正在与黑名单比对...")
            {
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Null card returns without writing. Values are added in the same order as the columns and
        /// ? markers. Sex becomes code plus text: "男" gives "1 男", and any other value gives "2 "
        /// plus the text. Nation works the same way: "汉" gives "01 汉", and an unmapped name gives a
        /// space plus the name. Check time is a 14-digit local timestamp. Errors go to the status
        /// bar.
        /// </summary>
        private void save2Db(Carder card)
        {
            if (null == card)
            {
                return;
            }
            ParamSQL sql = new ParamSQL();
            sql.sql = "INSERT INTO T_CheckPerson(F_CardId,F_Name,F_Sex,F_Birthday,F_Nation,F_Address,F_UserName,F_CheckTime,F_IsReader) VALUES(?,?,?,?,?,?,?,?,?)";
            sql.values.Add("F_CardId", card.ID);
            sql.values.Add("F_Name", card.Name);
            sql.values.Add("F_Sex", (card.Sex == "男" ? "1" : "2") + " " + card.Sex);
            sql.values.Add("F_Birthday", card.Birthday);
            sql.values.Add("F_Nation", getNationCode(card.Nation) + " " + card.Nation);
            sql.values.Add("F_Address", card.Address);
            sql.values.Add("F_UserName", this.userName);
            sql.values.Add("F_CheckTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
            sql.values.Add("F_IsReader", "1");
            try
            {
                SQLite.executeNonQuery(MyConst.DB_CHECK, null, sql);
            }
            catch (Exception e)
            {
                setStatusbar(e.Message);
            }
            finally
            {
                sql = null;
            }
        }

        /// <summary>
        /// The template is copied over temp\wz.xml with overwrite on, so each read starts from a
        /// fresh template and no earlier card's values survive. Each node is filled only if the
        /// template has it. A node lacking the expected attribute throws, and that exception is
        /// caught and shown on the status bar, leaving the file unsaved.
        /// </summary>
        private void save2Xml(Carder card)
        {
            System.Xml.XmlNode node = null;
            System.Xml.XmlDocument document = null;
            string filePath = apppDir + @"\temp\wz.xml";
            try
            {
                File.Copy(apppDir + @"\config\idcard.xml",filePath, true);

                document = new System.Xml.XmlDocument();
                document.Load(filePath);
                node = document.SelectSingleNode("/idcard/id");
                if (null != node)
                {
                    node.Attributes["value"].Value = card.ID;
                }
                node = document.SelectSingleNode("/idcard/name");
                if (null != node)
                {
                    node.Attributes["value"].Value = card.Name;
                }
                node = document.SelectSingleNode("/idcard/sex");
                if (null != node)
                {
                    node.Attributes["id"].Value = card.Sex == "男" ? "1" : "2";
                    node.Attributes["value"].Value = card.Sex;
                }
                node = document.SelectSingleNode("/idcard/birthday");
                if (null != node)
                {
                    // Removes the year, month and day characters, leaving only the digits of the
                    // birthday.
                    node.Attributes["value"].Value = card.Birthday.Replace("年", "").Replace("月", "").Replace("日", "");
                }
                node = document.SelectSingleNode("/idcard/nation");
                if (null != node)
                {
                    node.Attributes["id"].Value = getNationCode(card.Nation);
                    node.Attributes["value"].Value = card.Nation;
                }
                node = document.SelectSingleNode("/idcard/address");
                if (null != node)
                {
                    node.Attributes["value"].Value = card.Address;
                }
                node = document.SelectSingleNode("/idcard/dept");
                if (null != node)
                {
                    node.Attributes["value"].Value = card.Authority;
                }
                node = document.SelectSingleNode("/idcard/startDate");
                if (null != node)
                {
                    // Dots are removed, so a value shaped like YYYY.MM.DD becomes YYYYMMDD;
                    // endDate below is handled the same way.
                    node.Attributes["value"].Value = card.StartDate.Replace(".","");
                }
                node = document.SelectSingleNode("/idcard/endDate");
                if (null != node)
                {
                    node.Attributes["value"].Value = card.TerminalDate.Replace(".","");
                }
                document.Save(filePath);
            }
            catch (Exception e)
            {
                setStatusbar(e.Message);
            }
            finally
            {
                node = null;
                document = null;
            }
        }

        /// <summary>
        /// Looks for the reader's photo at BMP\{cardId}.bmp under the application directory and
        /// returns quietly if it is absent. Otherwise it re-encodes the photo as temp\zp.jpg,
        /// overwriting the previous one. The finally block disposes the bitmap and deletes the BMP
        /// even when conversion failed, so a later call for the same ID finds nothing until the
        /// reader writes it again.
        /// </summary>
        private void savePhoto(string cardId)
        {
            string photoPath = string.Format("{0}\\BMP\\{1}.bmp",apppDir,cardId);
            if (!File.Exists(photoPath))
            {
                return;
            }
            Bitmap image = null;
            try
            {
                image = new Bitmap(new MemoryStream(File.ReadAllBytes(photoPath.Replace('\\', '/'))));
                image.Save((apppDir + @"\temp\zp.jpg").Replace('\\', '/'), System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch (Exception e)
            {
                setStatusbar(e.Message);
            }
            finally
            {
                if (null != image)
                {
                    image.Dispose();
                    image = null;
                }
                File.Delete(photoPath);
            }
        }

        /// <summary>
        /// Exact-match lookup from nation name to a two-digit code string: 56 names map to "01"
        /// through "56", with "其他" giving "97" and "外国血统中国籍人士" giving "98". For example "壮" gives
        /// "08". Any other text, including null, gives an empty string, which callers still join
        /// with a space.
        /// </summary>
        private string getNationCode(string nationName)
        {
            string nationCode = "";
            switch (nationName)
            {
                case "汉":
                    nationCode = "01";
                    break;
                case "蒙古":
                    nationCode = "02";
                    break;
                case "回":
                    nationCode = "03";
                    break;
                case "藏":
                    nationCode = "04";
                    break;
                case "维吾尔":
                    nationCode = "05";
                    break;
                case "苗":
                    nationCode = "06";
                    break;
                case "彝":
                    nationCode = "07";
                    break;
                case "壮":
                    nationCode = "08";
                    break;
                case "布依":
                    nationCode = "09";
                    break;
                case "朝鲜":
                    nationCode = "10";
                    break;
                case "满":
                    nationCode = "11";
                    break;
                case "侗":
                    nationCode = "12";
                    break;
                case "瑶":
                    nationCode = "13";
                    break;
                case "白":
                    nationCode = "14";
                    break;
                case "土家":
                    nationCode = "15";
                    break;
                case "哈尼":
                    nationCode = "16";
                    break;
                case "哈萨克":
                    nationCode = "17";
                    break;
                case "傣":
                    nationCode = "18";
                    break;
                case "黎":
                    nationCode = "19";
                    break;
                case "傈僳":
                    nationCode = "20";
                    break;
                case "佤":
                    nationCode = "21";
                    break;
                case "畲":
                    nationCode = "22";
                    break;
                case "高山":
                    nationCode = "23";
                    break;
                case "拉祜":
                    nationCode = "24";
                    break;
                case "水":
                    nationCode = "25";
                    break;
                case "东乡":
                    nationCode = "26";
                    break;
                case "纳西":
                    nationCode = "27";
                    break;
                case "景颇":
                    nationCode = "28";
                    break;
                case "柯尔克孜":
                    nationCode = "29";
                    break;
                case "土":
                    nationCode = "30";
                    break;
                case "达斡尔":
                    nationCode = "31";
                    break;
                case "仫佬":
                    nationCode = "32";
                    break;
                case "羌":
                    nationCode = "33";
                    break;
                case "布朗":
                    nationCode = "34";
                    break;
                case "撒拉":
                    nationCode = "35";
                    break;
                case "毛南":
                    nationCode = "36";
                    break;
                case "仡佬":
                    nationCode = "37";
                    break;
                case "锡伯":
                    nationCode = "38";
                    break;
                case "阿昌":
                    nationCode = "39";
                    break;
                case "普米":
                    nationCode = "40";
                    break;
                case "塔吉克":
                    nationCode = "41";
                    break;
                case "怒":
                    nationCode = "42";
                    break;
                case "乌孜别克":
                    nationCode = "43";
                    break;
                case "俄罗斯":
                    nationCode = "44";
                    break;
                case "鄂温克":
                    nationCode = "45";
                    break;
                case "德昂":
                    nationCode = "46";
                    break;
                case "保安":
                    nationCode = "47";
                    break;
                case "裕固":
                    nationCode = "48";
                    break;
                case "京":
                    nationCode = "49";
                    break;
                case "塔塔尔":
                    nationCode = "50";
                    break;
                case "独龙":
                    nationCode = "51";
                    break;
                case "鄂伦春":
                    nationCode = "52";
                    break;
                case "赫哲":
                    nationCode = "53";
                    break;
                case "门巴":
                    nationCode = "54";
                    break;
                case "珞巴":
                    nationCode = "55";
                    break;
                case "基诺":
                    nationCode = "56";
                    break;
                case "其他":
                    nationCode = "97";
                    break;
                case "外国血统中国籍人士":
                    nationCode = "98";
                    break;
            }
            return nationCode;
        }
    }
}
