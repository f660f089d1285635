/*
 * Drives a serial ID-card reader on a Windows CE device, then shows and stores the decoded card
 * data. On load, initReader runs on a worker thread: it opens com4 at 115200 baud and powers the
 * reader. Each read runs readCard on a new thread. readCard sends a fixed command and polls the
 * shared SerialBuffer, which port_DataReceived fills. It decodes hex-encoded text fields into
 * cardInfo, then hands the photo bytes to an external decoder and converts that decoder's bitmap
 * to JPEG. Worker threads touch the UI only through BeginInvoke or Invoke. Depending on the
 * constructor flags, results go to a comparison step with an optional database insert, or to an
 * XML file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Microsoft.WindowsCE.Forms;

using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Xml;
using System.IO.Ports;

namespace ZENNETO {
    /// <summary>
    /// Form that owns the reader session. Its worker threads share cardInfo, sbuf, uniBytes and
    /// photoBytes, and menuRead_Click stops a second read from starting while the status bar shows
    /// a busy message.
    /// </summary>
    public class FrmA300 : Form {

        #region 变量
        /// <summary>
        /// Size of the scratch buffer that ansi2Str decodes one text field into. The largest field
        /// requested is 70 bytes, so one field always fits.
        /// </summary>
        private const int UNICODE_BUF_SIZE = 1024;
        /// <summary>
        /// Number of raw photo bytes createWlt decodes from the reply and writes to the photo file,
        /// which is 2048 hex characters in the reply.
        /// </summary>
        private const int PHOTO_BUF_SIZE = 1024;
        /// <summary>
        /// Placeholder image path, relative to the application directory. Backslashes are turned
        /// into forward slashes before it is used.
        /// </summary>
        private const string DEFAULT_PHOTO = "\\image\\nophoto.png";

        /// <summary>
        /// Reused for every read. readText overwrites each field, and the display, XML and database
        /// steps all read from it.
        /// </summary>
        public CardInfo cardInfo;
        /// <summary>
        /// Becomes true only after both the port opened and powerOn succeeded. closeReader does
        /// nothing while it is false.
        /// </summary>
        public bool isOpen;

        private string apppDir;
        private byte[] uniBytes;
        private byte[] photoBytes;
        /// <summary>
        /// Receive buffer. The serial event handler appends to it, and the read thread resets it
        /// before each command and then parses it by absolute offset.
        /// </summary>
        private SerialBuffer sbuf;

        private bool isCmp;

        private bool isSave;

        private string userName = "";
        #endregion

        /// <summary>
        /// Each flag is set only when its argument is exactly "1"; any other value, including null,
        /// leaves it false.
        /// </summary>
        public FrmA300(string cmp, string save, string userName) {
            InitializeComponent();
            this.isCmp = cmp == "1";
            this.isSave = save == "1";
            this.userName = userName;
            cardInfo = null;
            isOpen = false;
            apppDir = "";
            uniBytes = null;
            photoBytes = null;
            sbuf = null;
        }

        #region FrmA300类代码
        /// <summary>
        /// Native power switch for the reader. powerOn returning 0 is treated as failure.
        /// </summary>
        [DllImport("PowerMgr-A300.dll", EntryPoint = "powerOff", CharSet = CharSet.Auto)]
        private static extern int powerOff();

        [DllImport("PowerMgr-A300.dll", EntryPoint = "powerOn", CharSet = CharSet.Auto)]
        private static extern int powerOn();

        #region 窗体事件
        /// <summary>
        /// Reader setup runs on a worker thread so the form can finish loading while the port
        /// opens. A failure to load the placeholder image is ignored and leaves the picture box
        /// empty.
        /// </summary>
        private void frmA300_Load(object sender, EventArgs e) {
            inputPanel.Enabled = false;
            Thread startThread = new Thread(new ThreadStart(this.initReader));
            startThread.Start();
            startThread = null;
            try {
                apppDir = Utils.Files.getAppDir();
                pictureBox.Image = new Bitmap((apppDir + DEFAULT_PHOTO).Replace('\\', '/'));
            } catch {
            }
        }

        /// <summary>
        /// Reads every byte currently waiting and appends it to sbuf, so one reply can arrive over
        /// several events. Exceptions, such as sbuf still being null before initReader has run, are
        /// swallowed and the bytes are lost.
        /// </summary>
        private void port_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e) {
            int size = port.BytesToRead;
            try {
                for (int i = 0; i < size; i++) {
                    sbuf.add((byte)port.ReadByte());
                }
            } catch {
            }
        }

        /// <summary>
        /// Always tries to release the reader on close. closeReader itself returns early when
        /// initialisation never completed.
        /// </summary>
        private void frmA300_Closing(object sender, CancelEventArgs e) {
            this.closeReader();
        }
        #endregion


        #region 菜单事件
        /// <summary>
        /// Status text doubles as a busy flag. While it shows initialising, reading, photo or
        /// comparison text, a second read is refused.
        /// </summary>
        private void menuRead_Click(object sender, EventArgs e) {
            string status = statusBar.Text;
            if (status == "初始化读卡器..." || status == "正在读卡..." || status == "正在读取照片..."
                || status == "初始化读卡器..." || status == "正在与黑名单比对...") {
                return;
            }
            // Clearing runs here on the UI thread, before the worker starts, so stale data from
            // the previous card never sits next to the new one.
            this.clearControls();
            Thread threadRead = new Thread(new ThreadStart(this.readCard));
            threadRead.Start();
            threadRead = null;
        }

        /// <summary>
        /// Uses the same busy check, so the form cannot close and dispose the port while a worker
        /// thread is still using it.
        /// </summary>
        private void menuClose_Click(object sender, EventArgs e) {
            string status = statusBar.Text;
            if (status == "初始化读卡器..." || status == "正在读卡..." || status == "正在读取照片..."
                || status == "初始化读卡器..." || status == "正在与黑名单比对...") {
                return;
            }
            this.Close();
        }
        #endregion



        #region 窗体显示方法
        private void updateStatusBar(string text) {
            statusBar.Text = text;
        }

        /// <summary>
        /// Callable from any thread. BeginInvoke posts the update to the UI thread without waiting,
        /// so the text may change slightly after this returns. Failures such as a disposed form are
        /// ignored.
        /// </summary>
        private void setStatuBarText(string text) {
            try {
                dlgUpdateStatusBar setStatusBarText = new dlgUpdateStatusBar(updateStatusBar);
                this.BeginInvoke(setStatusBarText, new object[] { text });
            } catch (Exception e) {
                string str = e.Message;
            }
        }

        /// <summary>
        /// Runs on the UI thread. Dates are formatted by Utils.DateTime.toLong, and the validity
        /// label joins start and end with "~".
        /// </summary>
        private void displayCardInfo() {
            this.labelNameVal.Text = cardInfo.name;
            this.labelSexVal.Text = cardInfo.sex;
            this.labelNationVal.Text = cardInfo.nation;
            this.labelBirthdayVal.Text = Utils.DateTime.toLong(cardInfo.birthday);
            this.labelCardIdVal.Text = cardInfo.id;
            this.labelAddressVal.Text = cardInfo.address;
            this.labelDeptVal.Text = cardInfo.dept;
            this.labelReserveVal.Text = Utils.DateTime.toLong(cardInfo.startDate) + "~";
            this.labelReserveVal.Text += Utils.DateTime.toLong(cardInfo.endDate);
            string photo = (apppDir + "\\temp\\zp.jpg").Replace('\\', '/');
            // The file is read into memory first, so the Bitmap does not keep zp.jpg open, and
            // readPhoto can delete it for the next card.
            if (File.Exists(photo)) {
                pictureBox.Image = new Bitmap(new MemoryStream(File.ReadAllBytes(photo)));
            }
        }

        private void showCardInfo() {
            dlgDisplayCardInfo showCardInfo = new dlgDisplayCardInfo(displayCardInfo);
            this.BeginInvoke(showCardInfo, null);
        }

        /// <summary>
        /// Called through Invoke from the read thread. The worker therefore stays blocked until the
        /// user answers and any detail dialog is closed.
        /// </summary>
        private void showCmpList() {
            if (MessageBox.Show("发现黑名单人员!\r\n是否马上查看比对详情?", "注意",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
                WeldaVex.forms.FormCmpList frmCmpList = new WeldaVex.forms.FormCmpList(cardInfo.name, cardInfo.id , true);
                frmCmpList.ShowDialog();
                frmCmpList.Dispose();
                frmCmpList = null;
            }
        }

        private void clearControls() {
            this.labelNameVal.Text = "";
            this.labelSexVal.Text = "";
            this.labelNationVal.Text = "";
            this.labelBirthdayVal.Text = "";
            this.labelCardIdVal.Text = "";
            this.labelAddressVal.Text = "";
            this.labelDeptVal.Text = "";
            this.labelReserveVal.Text = "";
            pictureBox.Image = new Bitmap((apppDir + DEFAULT_PHOTO).Replace('\\', '/'));
        }
        #endregion



        #region 自定义方法
        /// <summary>
        /// Allocates the buffers before the port opens, so the DataReceived handler never sees a
        /// null sbuf. It then opens the port and powers on the reader, and stops at the first
        /// failure with a status message. isOpen stays false in that case.
        /// </summary>
        private void initReader() {
            setStatuBarText("初始化读卡器...");
            try {
                cardInfo = new CardInfo();
                sbuf = new SerialBuffer();
                uniBytes = new byte[UNICODE_BUF_SIZE];
                photoBytes = new byte[PHOTO_BUF_SIZE];
                if (!this.openPort("com4", 115200)) {
                    this.setStatuBarText("打开串口失败，请重新尝试");
                    return;
                }

                if (FrmA300.powerOn() == 0) {
                    this.setStatuBarText("打开读卡器电源失败，请重新尝试");
                    return;
                }
                this.isOpen = true;//读卡器初始化成功
                this.setStatuBarText("请放卡，按【F1】键读卡...");
            } catch {
            }
        }

        /// <summary>
        /// If the port is already open, the shared buffers are cleared and success is reported
        /// without reopening. Any exception from Open yields false.
        /// </summary>
        private bool openPort(String portId, int baudRate) {
            if (port.IsOpen) {
                this.clearBuffers();
                return true;
            }

            try {
                port.PortName = portId;
                port.BaudRate = baudRate;
                port.Open();
                return true;
            } catch {
            }
            return false;
        }

        /// <summary>
        /// Power is cut in finally, so it happens even when closing or disposing the port throws.
        /// The port field is nulled afterwards, so the reader cannot be reopened on this form.
        /// </summary>
        private void closeReader() {
            if (!this.isOpen) {
                return;
            }

            setStatuBarText("关闭读卡器...");
            try {
                this.clearBuffers();
                uniBytes = null;
                photoBytes = null;
                if (port.IsOpen) {
                    port.Close();
                }
                port.Dispose();
                port = null;
            } catch {
            } finally {
                FrmA300.powerOff();
            }
        }

        /// <summary>
        /// Up to three attempts. Codes 1 (no card) and 3 (failure) retry, and 0 stops the loop
        /// after processing. The final status reflects only the last attempt. On success, readPhoto
        /// sets the status itself.
        /// </summary>
        private void readCard() {
            setStatuBarText("正在读卡...");
            byte ret = 3;
            for (int count = 0; count < 3; count++) {
                ret = this.sendCmdRead();
                if (ret == 1 || ret == 3) {
                    continue;//重试
                }

                if (ret == 0) {//读取个人信息
                    // readText runs first because it is the argument. This ordering matters:
                    // createWlt inside readPhoto clears sbuf, so the text has to be parsed before
                    // that happens.
                    this.readPhoto(this.readText());
                    this.showCardInfo();

                    // When comparison is on, the comparison already happened inside readPhoto, and
                    // a database row is added only if saving is also on. Without comparison, the
                    // card is always written to XML.
                    if (this.isCmp) {
                        if (this.isSave) {
                            this.save2Db(cardInfo);
                        }
                    } else {
                        this.save2Xml(cardInfo);
                    }
                    break;
                }
            }

            if (ret == 1) {
                this.setStatuBarText("未找到卡，请重新放卡，按【F1】键读卡...");
            } else if (ret == 3) {
                this.setStatuBarText("读卡失败，请重新放卡，按【F1】键读卡...");
            }
        }

        /// <summary>
        /// Returns 0 when a full card reply is recognised, 1 when the reply's first 11 bytes repeat
        /// the sent command, and 3 for anything else or when writing throws.
        /// </summary>
        private byte sendCmdRead() {
            byte ret = 0;
            byte[] readCmd = new byte[] { 0x44, 0x26, 0x43, 0x30, 0x30, 0x30 
                                                , 0x34, 0x30, 0x31, 0x30, 0x31 };
            try {
                // The buffer is reset before writing, so the offsets checked below refer to this
                // reply only.
                sbuf.init();
                port.Write(readCmd, 0, ((byte[])readCmd).Length);

                // Polls every 100 ms for at most about 3 seconds. It stops early once the buffer
                // holds 11 bytes, the length of the echo checked in the second branch, or at least
                // 2585 bytes. A partial reply is still examined after the timeout.
                for (int i = 0; i < 30; i++) {
                    Thread.Sleep(100);
                    int size = sbuf.getSize();
                    if (size >= 2585 || size == 11) {
                        break;
                    }
                }

                // Success needs the first three bytes to match the command and the two given bytes
                // at offsets 13 and 14. The field parsing that follows assumes the text starts at
                // offset 23.
                if (sbuf.getByte(0) == 0x44 && sbuf.getByte(1) == 0x26
                        && sbuf.getByte(2) == 0x43 && sbuf.getByte(13) == 0x39
                        && sbuf.getByte(14) == 0x30) {
                    ret = 0;
                } else if (sbuf.getByte(0) == 0x44 && sbuf.getByte(1) == 0x26
                        && sbuf.getByte(2) == 0x43 && sbuf.getByte(3) == 0x30
                        && sbuf.getByte(4) == 0x30 && sbuf.getByte(5) == 0x30
                        && sbuf.getByte(6) == 0x34 && sbuf.getByte(7) == 0x30
                        && sbuf.getByte(8) == 0x31 && sbuf.getByte(9) == 0x30
                        && sbuf.getByte(10) == 0x31) {
                    ret = 1;
                } else {
                    ret = 3;
                }
            } catch {//指令发送失败
                ret = 3;
            } finally {
                readCmd = null;//清除读指令
            }
            return ret;
        }

        /// <summary>
        /// Fields are laid out back to back, each taking two hex characters per byte, so the cursor
        /// moves by twice each size. For example, the name starts at 23 and takes 30 bytes, ending
        /// at 83. The nine fields total 220 bytes, so the cursor reaches 463 and then skips 72
        /// more, returning 535 as the photo's start.
        /// </summary>
        private int readText() {
            int cursor = 23;
            cardInfo.name = this.ansi2Str(ref cursor, 30).Trim();
            cardInfo.sexCode = this.ansi2Str(ref cursor, 2);
            // Any sex code other than "1" is shown as female, including an empty code from a
            // failed decode.
            cardInfo.sex = cardInfo.sexCode == "1" ? "男" : "女";
            cardInfo.nationCode = this.ansi2Str(ref cursor, 4);
            cardInfo.nation = this.getNation(cardInfo.nationCode);
            cardInfo.birthday = this.ansi2Str(ref cursor, 16);
            cardInfo.address = this.ansi2Str(ref cursor, 70).Trim();
            cardInfo.id = this.ansi2Str(ref cursor, 36);
            cardInfo.dept = this.ansi2Str(ref cursor, 30).Trim();
            cardInfo.startDate = this.ansi2Str(ref cursor, 16);
            cardInfo.endDate = this.ansi2Str(ref cursor, 16);
            cursor += 72;
            return cursor;
        }

        /// <summary>
        /// The photo bytes are written to \zp.wlt and \WltCE.exe is started; this code then reads
        /// \zp.bmp from the same root. The bitmap is re-saved as the JPEG that displayCardInfo
        /// shows. Any failure, including a missing bitmap, shows an error for 2 seconds and then a
        /// prompt.
        /// </summary>
        private void readPhoto(int cursor) {
            setStatuBarText("正在读取照片...");
            Bitmap photoBitmap = null;

            Process decodePhoto = new Process();
            bool started = false;
            try {
                File.Delete((apppDir + "\\temp\\zp.jpg").Replace('\\', '/'));//上一张卡的照片不能留给这张卡
                this.createWlt(cursor, PHOTO_BUF_SIZE);
                decodePhoto.StartInfo.FileName = "\\WltCE.exe";
                decodePhoto.Start();
                started = true;
                // Waits at most 2 seconds for the decoder. A timeout does not throw, so the code
                // goes on to check for the bitmap regardless.
                decodePhoto.WaitForExit(2000);

                //注意：如果此时文件还没创建则等待500ms
                if (!File.Exists("\\zp.bmp")) {
                    Thread.Sleep(500);
                }

                // Throws if the bitmap is still missing after the extra 500 ms, which sends
                // control to the catch block.
                photoBitmap = new Bitmap("/zp.bmp");
                photoBitmap.Save((apppDir + "\\temp\\zp.jpg").Replace('\\', '/'), System.Drawing.Imaging.ImageFormat.Jpeg);

                if (isCmp) {
                    this.setStatuBarText("正在与黑名单比对...");
                    // Invoke is synchronous, so the "read succeeded" status is only set after the
                    // user has dealt with the prompt.
                    if (WeldaVex.impl.Compare.execute(cardInfo.name, cardInfo.id)) {
                        this.Invoke(new dlgShowCmpList(showCmpList));
                    }
                }

                setStatuBarText("读卡成功，请重新放卡，按【F1】键读卡...");
            } catch {
                this.setStatuBarText("照片信息读取失败");
                Thread.Sleep(2000);
                this.setStatuBarText("请重新放卡，按【F1】键读卡...");
            } finally {
                // Closes the process handle only when the process started and is still running,
                // then disposes it. The temporary .wlt and .bmp files are deleted in every case,
                // so the next card cannot pick up this card's files.
                if (decodePhoto != null) {
                    if (started && !decodePhoto.HasExited) {
                        decodePhoto.Close();
                    }
                    decodePhoto.Dispose();
                    decodePhoto = null;
                }

                if (photoBitmap != null) {
                    photoBitmap.Dispose();
                    photoBitmap = null;
                }
                //清理残余文件
                File.Delete("\\zp.wlt");
                File.Delete("\\zp.bmp");
            }
        }
        #endregion

        /// <summary>
        /// Maps two-digit codes 01–56, 97 and 98 to display names. Any other code, including an
        /// empty or malformed one, returns an empty string.
        /// </summary>
        private string getNation(string code) {
            string nation = "";
            switch (code) {
                case "01": {
                        nation = "汉";
                        break;
                    }
                case "02": {
                        nation = "蒙古";
                        break;
                    }

                case "03": {
                        nation = "回";
                        break;
                    }

                case "04": {
                        nation = "藏";
                        break;
                    }

                case "05": {
                        nation = "维吾尔";
                        break;
                    }

                case "06": {
                        nation = "苗";
                        break;
                    }

                case "07": {
                        nation = "彝";
                        break;
                    }

                case "08": {
                        nation = "壮";
                        break;
                    }

                case "09": {
                        nation = "布依";
                        break;
                    }

                case "10": {
                        nation = "朝鲜";
                        break;
                    }

                case "11": {
                        nation = "满";
                        break;
                    }

                case "12": {
                        nation = "侗";
                        break;
                    }

                case "13": {
                        nation = "瑶";
                        break;
                    }

                case "14": {
                        nation = "白";
                        break;
                    }

                case "15": {
                        nation = "土家";
                        break;
                    }

                case "16": {
                        nation = "哈尼";
                        break;
                    }

                case "17": {
                        nation = "哈萨克";
                        break;
                    }

                case "18": {
                        nation = "傣";
                        break;
                    }

                case "19": {
                        nation = "黎";
                        break;
                    }

                case "20": {
                        nation = "傈僳";
                        break;
                    }

                case "21": {
                        nation = "佤";
                        break;
                    }

                case "22": {
                        nation = "畲";
                        break;
                    }

                case "23": {
                        nation = "高山";
                        break;
                    }

                case "24": {
                        nation = "拉祜";
                        break;
                    }

                case "25": {
                        nation = "水";
                        break;
                    }

                case "26": {
                        nation = "东乡";
                        break;
                    }

                case "27": {
                        nation = "纳西";
                        break;
                    }

                case "28": {
                        nation = "景颇";
                        break;
                    }

                case "29": {
                        nation = "柯尔克孜";
                        break;
                    }

                case "30": {
                        nation = "土";
                        break;
                    }

                case "31": {
                        nation = "达斡尔";
                        break;
                    }

                case "32": {
                        nation = "仫佬";
                        break;
                    }

                case "33": {
                        nation = "羌";
                        break;
                    }

                case "34": {
                        nation = "布朗";
                        break;
                    }

                case "35": {
                        nation = "撒拉";
                        break;
                    }

                case "36": {
                        nation = "毛南";
                        break;
                    }

                case "37": {
                        nation = "仡佬";
                        break;
                    }

                case "38": {
                        nation = "锡伯";
                        break;
                    }

                case "39": {
                        nation = "阿昌";
                        break;
                    }

                case "40": {
                        nation = "普米";
                        break;
                    }

                case "41": {
                        nation = "塔吉克";
                        break;
                    }

                case "42": {
                        nation = "怒";
                        break;
                    }

                case "43": {
                        nation = "乌孜别克";
                        break;
                    }

                case "44": {
                        nation = "俄罗斯";
                        break;
                    }

                case "45": {
                        nation = "鄂温克";
                        break;
                    }

                case "46": {
                        nation = "德昂";
                        break;
                    }

                case "47": {
                        nation = "保安";
                        break;
                    }

                case "48": {
                        nation = "裕固";
                        break;
                    }

                case "49": {
                        nation = "京";
                        break;
                    }

                case "50": {
                        nation = "塔塔尔";
                        break;
                    }

                case "51": {
                        nation = "独龙";
                        break;
                    }

                case "52": {
                        nation = "鄂伦春";
                        break;
                    }

                case "53": {
                        nation = "赫哲";
                        break;
                    }

                case "54": {
                        nation = "门巴";
                        break;
                    }

                case "55": {
                        nation = "珞巴";
                        break;
                    }

                case "56": {
                        nation = "基诺";
                        break;
                    }

                case "97": {
                        nation = "其他";
                        break;
                    }

                case "98": {
                        nation = "外国血统中国籍人士";
                        break;
                    }

            }

            return nation;
        }

        /// <summary>
        /// Decodes size bytes from 2*size hex characters starting at cursor, advances cursor past
        /// them, and interprets the bytes as UTF-16 little-endian text. For example, the characters
        /// '4','1','0','0' give bytes 0x41,0x00, which decode to "A".
        /// </summary>
        private string ansi2Str(ref int cursor, int size) {
            string ret = "";
            byte byte1 = 0;
            byte byte2 = 0;
            try {
                int i = 0;
                for (; i < size; i++) {
                    byte1 = sbuf.getByte(cursor++);
                    // ASCII digits become 0–9 and upper-case 'A'–'F' become 10–15.
                    if (byte1 >= 48 && byte1 <= 57) {
                        byte1 -= 48;
                    } else if (byte1 >= 65 && byte1 <= 70) {
                        byte1 -= 55;
                    }

                    byte2 = sbuf.getByte(cursor++);
                    if (byte2 >= 48 && byte2 <= 57) {
                        byte2 -= 48;
                    } else if (byte2 >= 65 && byte2 <= 70) {
                        byte2 -= 55;
                    }

                    // High nibble from the first character, low nibble from the second.
                    uniBytes[i] = (byte)((byte1 << 4) + byte2);
                }
                // On an exception, such as a read past the end of the reply, the empty string is
                // returned and the cursor stays wherever it had moved.
                ret = System.Text.Encoding.Unicode.GetString(uniBytes, 0, i);
            } catch {
            } finally {
                // The scratch buffer is wiped after every field, so no bytes carry over into the
                // next decode.
                Array.Clear(uniBytes, 0, UNICODE_BUF_SIZE);
            }
            return ret;
        }

        /// <summary>
        /// Uses the same two-character hex decoding as ansi2Str for size bytes, then writes all
        /// PHOTO_BUF_SIZE bytes to \zp.wlt, replacing any earlier file. Exceptions are rethrown so
        /// that readPhoto reports the failure.
        /// </summary>
        private void createWlt(int cursor, int size) {
            string photoPaht = "\\zp.wlt";
            byte byte1 = 0;
            byte byte2 = 0;
            FileStream fs = null;
            MemoryStream ms = null;
            try {
                Array.Clear(photoBytes, 0, PHOTO_BUF_SIZE);
                int index = cursor;
                int i;
                for (i = 0; i < size; i++) {
                    byte1 = sbuf.getByte(index++);
                    if (byte1 >= 48 && byte1 <= 57) {
                        byte1 -= 48;
                    } else if (byte1 >= 65 && byte1 <= 70) {
                        byte1 -= 55;
                    }

                    byte2 = sbuf.getByte(index++);
                    if (byte2 >= 48 && byte2 <= 57) {
                        byte2 -= 48;
                    } else if (byte2 >= 65 && byte2 <= 70) {
                        byte2 -= 55;
                    }

                    photoBytes[i] = (byte)((byte1 << 4) + byte2);
                }

                // For a root path like this the directory is the root itself. The create step only
                // runs when that directory does not exist.
                string _path = Path.GetDirectoryName(photoPaht);
                if (!Directory.Exists(_path)) {
                    Directory.CreateDirectory(_path);
                }

                // Deleted first so that OpenOrCreate always starts from an empty file rather than
                // overwriting part of an older one.
                File.Delete(photoPaht);
                fs = new FileStream(photoPaht, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                ms = new MemoryStream(photoBytes, 0, PHOTO_BUF_SIZE);
                ms.WriteTo(fs);
            } catch (Exception ex) {
                throw ex;
            } finally {
                // Clears sbuf, uniBytes and photoBytes in every case. After this the reply is
                // gone, so no card field can be read again from sbuf.
                this.clearBuffers();
                if (ms != null) {
                    ms.Flush();
                    ms.Close();
                    ms = null;
                }

                if (fs != null) {
                    fs.Flush();
                    fs.Close();
                    fs = null;
                }
            }
        }

        /// <summary>
        /// Resets the shared buffers. Any exception, such as the arrays already being null after
        /// closeReader, is ignored.
        /// </summary>
        private void clearBuffers() {
            try {
                sbuf.init();
                Array.Clear(uniBytes, 0, UNICODE_BUF_SIZE);
                Array.Clear(photoBytes, 0, PHOTO_BUF_SIZE);
            } catch {
            }
        }
        #endregion

        /// <summary>
        /// Each call copies the template from config\idcard.xml over temp\wz.xml and then fills it
        /// in, so the file only ever holds the latest card. Missing nodes are skipped. A matched
        /// node lacking the expected attribute throws, and the exception is passed up to readCard.
        /// </summary>
        private void save2Xml(CardInfo cardInfo) {
            XmlNode xmlNode = null;
            XmlDocument xmlDoc = null;
            string path = apppDir + "\\temp\\wz.xml";
            try {
                File.Copy(apppDir + "\\config\\idcard.xml", path, true);

                xmlDoc = new XmlDocument();
                xmlDoc.Load(path);
                // The sex and nation nodes take both the code, in "id", and the display text, in
                // "value". All other nodes take only "value".
                xmlNode = xmlDoc.SelectSingleNode("/idcard/id");
                if (xmlNode != null) {

                    xmlNode.Attributes["value"].Value = cardInfo.id;

                }
                xmlNode = xmlDoc.SelectSingleNode("/idcard/name");
                if (xmlNode != null) {

                    xmlNode.Attributes["value"].Value = cardInfo.name;

                }
                xmlNode = xmlDoc.SelectSingleNode("/idcard/sex");
                if (xmlNode != null) {
                    xmlNode.Attributes["id"].Value = cardInfo.sexCode;
                    xmlNode.Attributes["value"].Value = cardInfo.sex;

                }
                xmlNode = xmlDoc.SelectSingleNode("/idcard/birthday");
                if (xmlNode != null) {

                    xmlNode.Attributes["value"].Value = cardInfo.birthday;

                }
                xmlNode = xmlDoc.SelectSingleNode("/idcard/nation");
                if (xmlNode != null) {

                    xmlNode.Attributes["id"].Value = cardInfo.nationCode;
                    xmlNode.Attributes["value"].Value = cardInfo.nation;

                }
                xmlNode = xmlDoc.SelectSingleNode("/idcard/address");
                if (xmlNode != null) {

                    xmlNode.Attributes["value"].Value = cardInfo.address;

                }
                xmlNode = xmlDoc.SelectSingleNode("/idcard/dept");
                if (xmlNode != null) {

                    xmlNode.Attributes["value"].Value = cardInfo.dept;

                }
                xmlNode = xmlDoc.SelectSingleNode("/idcard/startDate");
                if (xmlNode != null) {

                    xmlNode.Attributes["value"].Value = cardInfo.startDate;

                }
                xmlNode = xmlDoc.SelectSingleNode("/idcard/endDate");
                if (xmlNode != null) {

                    xmlNode.Attributes["value"].Value = cardInfo.endDate;

                }
                xmlDoc.Save(path);
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                xmlNode = null;
                xmlDoc = null;
            }
        }

        /// <summary>
        /// A null card adds nothing. Database errors are shown in the status bar instead of being
        /// thrown.
        /// </summary>
        private void save2Db(CardInfo cardInfo) {
            if (cardInfo == null) {
                return;
            }
            DBHelper.ParamSQL paramSql = new DBHelper.ParamSQL();
            // Nine columns and nine placeholders. The Add calls below follow the same order as the
            // column list.
            paramSql.sql = "INSERT INTO T_CheckPerson(F_CardId,F_Name,F_Sex,F_Birthday,F_Nation,F_Address" +
                                 ",F_UserName,F_CheckTime,F_IsReader) VALUES(?,?,?,?,?,?,?,?,?)";
            paramSql.values.Add("F_CardId", cardInfo.id);
            paramSql.values.Add("F_Name", cardInfo.name);
            // Code and text are stored together with a space between them, for example "1 男". The
            // nation column below follows the same rule.
            paramSql.values.Add("F_Sex", cardInfo.sexCode + " " + cardInfo.sex);
            paramSql.values.Add("F_Birthday", cardInfo.birthday);
            paramSql.values.Add("F_Nation", cardInfo.nationCode + " " + cardInfo.nation);
            paramSql.values.Add("F_Address", cardInfo.address);
            paramSql.values.Add("F_UserName", this.userName);
            // Check time is stored as a 14-digit local timestamp string in year, month, day, hour,
            // minute, second order.
            paramSql.values.Add("F_CheckTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
            paramSql.values.Add("F_IsReader", "1");
            try {
                DBHelper.SQLite.executeNonQuery(App.MyConst.DB_CHECK, null, paramSql);
            }
            catch (Exception ex) {
                this.statusBar.Text = ex.Message;
            }
            finally {
                paramSql = null;
            }
        }

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu;
        /// <summary>
        /// Serial port component from ReaderStub. Its DataReceived event is wired to
        /// port_DataReceived in InitializeComponent, and closeReader disposes it and sets this
        /// field to null.
        /// </summary>
        private ReaderStub.SerialPort port;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.MenuItem menuRead;
        private System.Windows.Forms.MenuItem menuClose;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelSex;
        private System.Windows.Forms.Label labelBirthday;
        private System.Windows.Forms.Label labelNation;
        private System.Windows.Forms.Label labelCardId;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.Label labelDept;
        private System.Windows.Forms.Label labelReserve;
        private System.Windows.Forms.Label labelReserveVal;
        private System.Windows.Forms.Label labelDeptVal;
        private System.Windows.Forms.Label labelAddressVal;
        private System.Windows.Forms.Label labelCardIdVal;
        private System.Windows.Forms.Label labelNationVal;
        private System.Windows.Forms.Label labelBirthdayVal;
        private System.Windows.Forms.Label labelSexVal;
        private System.Windows.Forms.Label labelNameVal;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;

        /// <summary>
        /// Disposes the designer-created components, which include the port and the input panel,
        /// when the form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu, the labels and the picture box. ControlBox is false, so the form can
        /// only be closed through the close menu item and its busy check.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuRead = new System.Windows.Forms.MenuItem();
            this.menuClose = new System.Windows.Forms.MenuItem();
            this.port = new ReaderStub.SerialPort(this.components);
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.labelName = new System.Windows.Forms.Label();
            this.labelSex = new System.Windows.Forms.Label();
            this.labelBirthday = new System.Windows.Forms.Label();
            this.labelNation = new System.Windows.Forms.Label();
            this.labelCardId = new System.Windows.Forms.Label();
            this.labelAddress = new System.Windows.Forms.Label();
            this.labelDept = new System.Windows.Forms.Label();
            this.labelReserve = new System.Windows.Forms.Label();
            this.labelReserveVal = new System.Windows.Forms.Label();
            this.labelDeptVal = new System.Windows.Forms.Label();
            this.labelAddressVal = new System.Windows.Forms.Label();
            this.labelCardIdVal = new System.Windows.Forms.Label();
            this.labelNationVal = new System.Windows.Forms.Label();
            this.labelBirthdayVal = new System.Windows.Forms.Label();
            this.labelSexVal = new System.Windows.Forms.Label();
            this.labelNameVal = new System.Windows.Forms.Label();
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
            this.menuRead.Click += new System.EventHandler(this.menuRead_Click);
            // 
            // menuClose
            // 
            this.menuClose.Text = "关闭F2";
            this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
            // 
            // port
            // 
            this.port.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.port_DataReceived);
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.White;
            this.pictureBox.Location = new System.Drawing.Point(6, 4);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(88, 108);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 288);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(241, 22);
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelName.ForeColor = System.Drawing.Color.Red;
            this.labelName.Location = new System.Drawing.Point(101, 6);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(37, 20);
            this.labelName.Text = "姓名:";
            // 
            // labelSex
            // 
            this.labelSex.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSex.ForeColor = System.Drawing.Color.Red;
            this.labelSex.Location = new System.Drawing.Point(101, 36);
            this.labelSex.Name = "labelSex";
            this.labelSex.Size = new System.Drawing.Size(37, 20);
            this.labelSex.Text = "性别:";
            // 
            // labelBirthday
            // 
            this.labelBirthday.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelBirthday.ForeColor = System.Drawing.Color.Red;
            this.labelBirthday.Location = new System.Drawing.Point(101, 97);
            this.labelBirthday.Name = "labelBirthday";
            this.labelBirthday.Size = new System.Drawing.Size(37, 20);
            this.labelBirthday.Text = "出生:";
            // 
            // labelNation
            // 
            this.labelNation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelNation.ForeColor = System.Drawing.Color.Red;
            this.labelNation.Location = new System.Drawing.Point(101, 68);
            this.labelNation.Name = "labelNation";
            this.labelNation.Size = new System.Drawing.Size(37, 20);
            this.labelNation.Text = "民族:";
            // 
            // labelCardId
            // 
            this.labelCardId.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCardId.ForeColor = System.Drawing.Color.Red;
            this.labelCardId.Location = new System.Drawing.Point(3, 121);
            this.labelCardId.Name = "labelCardId";
            this.labelCardId.Size = new System.Drawing.Size(63, 20);
            this.labelCardId.Text = "身份证号:";
            // 
            // labelAddress
            // 
            this.labelAddress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelAddress.ForeColor = System.Drawing.Color.Red;
            this.labelAddress.Location = new System.Drawing.Point(3, 168);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(63, 20);
            this.labelAddress.Text = "户籍地址:";
            // 
            // labelDept
            // 
            this.labelDept.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDept.ForeColor = System.Drawing.Color.Red;
            this.labelDept.Location = new System.Drawing.Point(3, 220);
            this.labelDept.Name = "labelDept";
            this.labelDept.Size = new System.Drawing.Size(63, 20);
            this.labelDept.Text = "签发机关:";
            // 
            // labelReserve
            // 
            this.labelReserve.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelReserve.ForeColor = System.Drawing.Color.Red;
            this.labelReserve.Location = new System.Drawing.Point(3, 265);
            this.labelReserve.Name = "labelReserve";
            this.labelReserve.Size = new System.Drawing.Size(63, 20);
            this.labelReserve.Text = "有效期限:";
            // 
            // labelReserveVal
            // 
            this.labelReserveVal.BackColor = System.Drawing.Color.White;
            this.labelReserveVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelReserveVal.Location = new System.Drawing.Point(65, 265);
            this.labelReserveVal.Name = "labelReserveVal";
            this.labelReserveVal.Size = new System.Drawing.Size(172, 20);
            // 
            // labelDeptVal
            // 
            this.labelDeptVal.BackColor = System.Drawing.Color.White;
            this.labelDeptVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDeptVal.Location = new System.Drawing.Point(65, 220);
            this.labelDeptVal.Name = "labelDeptVal";
            this.labelDeptVal.Size = new System.Drawing.Size(172, 39);
            // 
            // labelAddressVal
            // 
            this.labelAddressVal.BackColor = System.Drawing.Color.White;
            this.labelAddressVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelAddressVal.Location = new System.Drawing.Point(65, 168);
            this.labelAddressVal.Name = "labelAddressVal";
            this.labelAddressVal.Size = new System.Drawing.Size(172, 46);
            // 
            // labelCardIdVal
            // 
            this.labelCardIdVal.BackColor = System.Drawing.Color.White;
            this.labelCardIdVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCardIdVal.Location = new System.Drawing.Point(65, 121);
            this.labelCardIdVal.Name = "labelCardIdVal";
            this.labelCardIdVal.Size = new System.Drawing.Size(172, 20);
            // 
            // labelNationVal
            // 
            this.labelNationVal.BackColor = System.Drawing.Color.White;
            this.labelNationVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelNationVal.Location = new System.Drawing.Point(137, 68);
            this.labelNationVal.Name = "labelNationVal";
            this.labelNationVal.Size = new System.Drawing.Size(100, 20);
            // 
            // labelBirthdayVal
            // 
            this.labelBirthdayVal.BackColor = System.Drawing.Color.White;
            this.labelBirthdayVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelBirthdayVal.Location = new System.Drawing.Point(137, 97);
            this.labelBirthdayVal.Name = "labelBirthdayVal";
            this.labelBirthdayVal.Size = new System.Drawing.Size(100, 20);
            // 
            // labelSexVal
            // 
            this.labelSexVal.BackColor = System.Drawing.Color.White;
            this.labelSexVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSexVal.Location = new System.Drawing.Point(137, 36);
            this.labelSexVal.Name = "labelSexVal";
            this.labelSexVal.Size = new System.Drawing.Size(100, 20);
            // 
            // labelNameVal
            // 
            this.labelNameVal.BackColor = System.Drawing.Color.White;
            this.labelNameVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelNameVal.Location = new System.Drawing.Point(137, 6);
            this.labelNameVal.Name = "labelNameVal";
            this.labelNameVal.Size = new System.Drawing.Size(100, 20);
            // 
            // FrmA300
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(241, 310);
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
            this.Load += new System.EventHandler(this.frmA300_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmA300_Closing);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
