/*
 * Reads an identity card through a serial card reader and exposes the decoded fields as read-only
 * properties. The DataReceived handler appends each byte arriving on the port to a shared
 * SerialBuffer. Each command method clears that buffer, writes a fixed 10-byte frame, then polls
 * the buffer until the reply is long enough or its waits run out. Callers must Open the port
 * first, then call GetCardInformation, which chains FindCard, SelectCard and ReadCard and fills
 * the fields only when all three succeed. A native library unpacks the card photo, which is saved
 * as a BMP file.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.IO.Ports;
using SerialPort = ReaderStub.SerialPort;
using System.Threading;
using System.Reflection;
using System.IO;
using Syvivex.Police;
using System.Runtime.InteropServices;

namespace Syvivex.A300.ClassLibraryCard
{
    public class Carder
    {
        /// <summary>
        /// Receives every byte the port delivers. Each command resets it first so the reply always
        /// starts at offset 0, which all the fixed offsets below rely on.
        /// </summary>
        private SerialBuffer sbuf = new SerialBuffer();
        /// <summary>
        /// Configured in the constructor but not opened there; Open must succeed before any command
        /// is sent.
        /// </summary>
        private SerialPort p = new SerialPort();
        /// <summary>
        /// Decoded fields of the last successful read. Only ReadCard overwrites them, so after a
        /// failed attempt they still hold earlier values and IsReaded is the flag to check.
        /// </summary>
        private string name, sex, nation, birthday, address, id, fzjg, start, end;
        /// <summary>
        /// Validity range, built as start, "~", end at the end of ReadCard.
        /// </summary>
        private string yxqx;
        /// <summary>
        /// Full path of the BMP written for the last card whose photo unpacked; left as it was when
        /// unpacking fails.
        /// </summary>
        private string headImage;
        private bool isReaded;
        /// <summary>
        /// Folder of the executing assembly; its BMP subfolder receives the photo files.
        /// </summary>
        private string path;
        public Carder()
        {
            // Fixed port settings; reads and writes time out after 1000 ms.
            p.BaudRate = 115200;
            p.PortName = "COM4";
            p.ReadTimeout = 1000;
            p.WriteTimeout = 1000;
            // Attached before the port is ever opened, so no incoming byte is missed.
            p.DataReceived += new SerialDataReceivedEventHandler(serialPort1_DataReceived);
            // CodeBase is a URI, so Uri.LocalPath turns it into a file-system path before the
            // directory is taken.
            path = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            // Creating the BMP folder here lets ReadCard create files in it without checking.
            if (!Directory.Exists(path + "\\BMP"))
            {
                Directory.CreateDirectory(path + "\\BMP");
            }
        }

        /// <summary>
        /// Native converter from the card's packed photo bytes to a bitmap. ReadCard passes 1024
        /// input bytes and a 38862-byte output buffer and treats a return of 1 as success.
        /// </summary>
        [DllImport("WLTDDL.dll")]
        private static extern int Unpack(byte[] wlt, byte[] bmp);//照片转换函数

        public string Name
        {
            get { return name; }
        }
        public string Sex
        {
            get { return sex; }
        }
        public string Nation
        {
            get { return nation; }
        }
        public string Birthday
        {
            get { return birthday; }
        }
        public string Address
        {
            get { return address; }
        }
        public string ID
        {
            get { return id; }
        }
        public string Authority
        {
            get { return fzjg; }
        }
        public string StartDate
        {
            get { return start; }
        }
        public string TerminalDate
        {
            get { return end; }
        }
        public string Period
        {
            get { return yxqx; }
        }
        public string Image
        {
            get { return headImage; }
        }
        public bool IsOpen
        {
            get { return p.IsOpen; }
        }
        public bool IsReaded
        {
            get { return isReaded; }
        }
        /// <summary>
        /// Opening an already open port is skipped. The result reports the port state afterwards,
        /// and an error thrown by the port's Open reaches the caller.
        /// </summary>
        public bool Open()
        {
           
            if (!p.IsOpen)
                p.Open();
            return p.IsOpen;
        }
        public void Close()
        {
            if (p.IsOpen)
                p.Close();
        }

        /// <summary>
        /// isReaded is cleared first so a failed or partial attempt never reports success. The
        /// three card commands run strictly in this order, and the first failure stops the chain.
        /// </summary>
        public bool GetCardInformation()
        {
            isReaded = false;
            if (!p.IsOpen)
                return false;
            if (!FindCard())
                return false;
            if (!SelectCard())
                return false;
            if (!ReadCard())
                return false;
            isReaded = true;
            return true;
        }

        /// <summary>
        /// Copies len bytes from offset start of the last raw reply, letting callers inspect bytes
        /// the class does not decode.
        /// </summary>
        public byte[] GetBuf(int start, int len)
        {
            return sbuf.getSub(start, len);
        }

        /// <summary>
        /// Unlike the card commands, this waits a flat 350 ms instead of polling, so a reply slower
        /// than that yields an empty string.
        /// </summary>
        public string ModuleSerial()
        {
            byte[] mid = { 0xAA, 0xAA, 0xAA, 0x96, 0x69, 0x00, 0x03, 0x12, 0xFF, 0xEE };
            sbuf.initBuffer();
            p.Write(mid, 0, 10);
            Thread.Sleep(350);
            // A reply that has not arrived reads as zeros from initBuffer and fails this status
            // check.
            if (sbuf.getByte(7) == 0 && sbuf.getByte(8) == 0 && sbuf.getByte(9) == 0x90)
            {
                // Low byte first: byte 10 = 0x34 and byte 11 = 0x12 give v = 0x1234 = 4660.
                // Because v and r are short, a high byte of 0x80 or more prints as a negative
                // number.
                short v = (short)((((short)sbuf.getByte(11)) << 8) | (short)sbuf.getByte(10));
                short r = (short)((((short)sbuf.getByte(13)) << 8) | (short)sbuf.getByte(12));
                // The three 32-bit values come from bytes 14–17, 18–21 and 22–25, also low byte
                // first, and print as unsigned decimals.
                uint s1 = ((uint)sbuf.getByte(17) << 24) | ((uint)sbuf.getByte(16) << 16) | ((uint)sbuf.getByte(15) << 8) | (uint)sbuf.getByte(14);
                uint s2 = ((uint)sbuf.getByte(21) << 24) | ((uint)sbuf.getByte(20) << 16) | ((uint)sbuf.getByte(19) << 8) | (uint)sbuf.getByte(18);
                uint s3 = ((uint)sbuf.getByte(25) << 24) | ((uint)sbuf.getByte(24) << 16) | ((uint)sbuf.getByte(23) << 8) | (uint)sbuf.getByte(22);
                // Five decimal numbers joined by hyphens.
                string s = v.ToString() + "-" + r.ToString() + "-" + s1.ToString() + "-" + s2.ToString() + "-" + s3.ToString();
                return s;
            }
            return "";
        }

        /// <summary>
        /// Drains every byte that BytesToRead reports into sbuf. The command methods see progress
        /// only through this handler raising sbuf's index.
        /// </summary>
        void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int i, len = p.BytesToRead;
            for (i = 0; i < len; i++)
            {
                sbuf.add((byte)p.ReadByte());
            }
        }

        /// <summary>
        /// Checks the reply byte by byte against expect as soon as each byte arrives, and any
        /// mismatch returns false at once. times counts 100 ms waits, up to 11 for the whole reply,
        /// not per byte. Running out before all 15 bytes match returns false.
        /// </summary>
        bool FindCard()
        {
            byte[] find = { 0xAA, 0xAA, 0xAA, 0x96, 0x69, 0x00, 0x03, 0x20, 0x01, 0x22 };
            // 15 bytes in all: 5 header bytes, a length of 0x0008 in bytes 5 and 6, then 8 more,
            // so 7 + 8 = 15.
            byte[] expect = { 0xAA, 0xAA, 0xAA, 0x96, 0x69, 0x00, 0x08, 0x00, 0x00, 0x9F, 0x00, 0x00, 0x00, 0x00, 0x97 };
            byte[] err = { 0xAA, 0xAA, 0xAA, 0x96, 0x69, 0x00, 0x04, 0x00, 0x00, 0x80, 0x84 };
            sbuf.initBuffer();
            p.Write(find, 0, 10);

            int times = 10, expectIndex = 0;
            while (times >= 0 && expectIndex < expect.Length)
            {
                // Byte expectIndex exists only once index exceeds it, so the loop sleeps rather
                // than reading a zeroed slot.
                if (sbuf.getIndex() <= expectIndex)
                {
                    Thread.Sleep(100);//超时退出
                    Debug.WriteLine(sbuf.getIndex() + ".........");
                    times--;
                    continue;
                }
                if (sbuf.getByte(expectIndex) != expect[expectIndex])
                {
                    Debug.WriteLine(sbuf.getIndex() + "error end......");
                    return false;
                }
                expectIndex++; ;
            }
            Debug.WriteLine(sbuf.getIndex() + "times end......" + times);
            return expectIndex >= expect.Length;
        }

        /// <summary>
        /// Same polling pattern as FindCard. Here the length field is 0x000C, so 7 + 12 = 19 reply
        /// bytes must all match.
        /// </summary>
        bool SelectCard()
        {
            byte[] select = { 0xAA, 0xAA, 0xAA, 0x96, 0x69, 0x00, 0x03, 0x20, 0x02, 0x21 };
            byte[] expect = { 0xAA, 0xAA, 0xAA, 0x96, 0x69, 0x00, 0x0C, 0x00, 0x00, 0x90, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x9C };
            byte[] err = { 0xAA, 0xAA, 0xAA, 0x96, 0x69, 0x00, 0x04, 0x00, 0x00, 0x81, 0x85 };
            sbuf.initBuffer();
            p.Write(select, 0, 10);

            int times = 10, expectIndex = 0;
            while (times >= 0 && expectIndex < expect.Length)
            {
                if (sbuf.getIndex() <= expectIndex)
                {
                    Thread.Sleep(100);
                    Debug.WriteLine(sbuf.getIndex() + " .SelectCard........");
                    times--;
                    continue;
                }
                if (sbuf.getByte(expectIndex) != expect[expectIndex])
                {
                    Debug.WriteLine(sbuf.getIndex() + " .SelectCard. error.......");
                    return false;
                }
                expectIndex++;
            }
            Debug.WriteLine(sbuf.getIndex() + " .SelectCard. timeout......." + times);
            return expectIndex >= expect.Length;
        }

        /// <summary>
        /// Only the 5 header bytes are compared exactly. The length is then read from bytes 5 and
        /// 6, and the method waits for that many bytes after the first 7 before decoding
        /// fixed-offset fields.
        /// </summary>
        bool ReadCard()
        {
            // Output buffer for Unpack, written to the file in full.
            byte[] msg = new byte[38862];
            byte[] read = { 0xAA, 0xAA, 0xAA, 0x96, 0x69, 0x00, 0x03, 0x30, 0x01, 0x32 };
            byte[] head = { 0xAA, 0xAA, 0xAA, 0x96, 0x69 };
            sbuf.initBuffer();
            p.Write(read, 0, 10);

            int times = 10, expectIndex = 0;
            while (expectIndex < head.Length)
            {
                // A header byte is checked only once expectIndex + 3 bytes are in, so when the
                // last one (index 4) passes, 7 bytes exist and the length bytes are readable.
                // After the waits run out the comparison still runs, but missing bytes are zeros
                // and never equal a header byte.
                if (times >= 0 && sbuf.getIndex() <= (expectIndex + 2))
                {
                    Thread.Sleep(100);
                    times--;
                    continue;
                }
                if (sbuf.getByte(expectIndex) != head[expectIndex])
                    return false;
                expectIndex++;
            }
            // A header that completed only after the waits ran out still counts as a timeout.
            if (times < 0) return false;

            times = 10;
            // Big-endian count of the bytes after the first 7: bytes of 0x05 and 0x08 give 1288,
            // so the loop waits for 1295 bytes. The wait counter restarts at 10 for this phase.
            int len = sbuf.getByte(5) * 256 + sbuf.getByte(6);
            while (times >= 0 && sbuf.getIndex() < len + 7)
            {
                Thread.Sleep(100);
                times--;
            }
            if (times < 0) return false;
            // If the status fails after all bytes arrived, no field is changed and the result is
            // false.
            if (sbuf.getByte(7) == 0 && sbuf.getByte(8) == 0 && sbuf.getByte(9) == 0x90)
            {
                // Text fields are UTF-16LE at fixed offsets, so 30 bytes give 15 characters; Trim
                // strips surrounding whitespace.
                name = Encoding.Unicode.GetString(sbuf.getSub(14, 30), 0, 30).Trim();
                byte[] temp = sbuf.getSub(44, 2);
                // Only the character '1' (0x31 0x00) maps to 男; any other value maps to 女.
                if (temp[0] == 0x31 && temp[1] == 0x00)
                {
                    sex = "男"; 
                }
                else
                {
                    sex = "女";
                }
                // A two-character code. "01" to "56" are replaced by a name below, and any other
                // code stays as the raw two-character text.
                nation = Encoding.Unicode.GetString(sbuf.getSub(46, 4), 0, 4).Trim();
                if (nation.Equals("01"))
                {
                    nation = "汉";
                }
                else if (nation.Equals("02"))
                {
                    nation = "蒙古";
                }
                else if (nation.Equals("03"))
                {
                    nation = "回";
                }
                else if (nation.Equals("04"))
                {
                    nation = "藏";
                }
                else if (nation.Equals("05"))
                {
                    nation = "维吾尔";
                }
                else if (nation.Equals("06"))
                {
                    nation = "苗";
                }
                else if (nation.Equals("07"))
                {
                    nation = "彝";
                }
                else if (nation.Equals("08"))
                {
                    nation = "壮";
                }
                else if (nation.Equals("09"))
                {
                    nation = "布依";
                }
                else if (nation.Equals("10"))
                {
                    nation = "朝鲜";
                }
                else if (nation.Equals("11"))
                {
                    nation = "满";
                }
                else if (nation.Equals("12"))
                {
                    nation = "侗";
                }
                else if (nation.Equals("13"))
                {
                    nation = "瑶";
                }
                else if (nation.Equals("14"))
                {
                    nation = "白";
                }
                else if (nation.Equals("15"))
                {
                    nation = "土家";
                }
                else if (nation.Equals("16"))
                {
                    nation = "哈尼";
                }
                else if (nation.Equals("17"))
                {
                    nation = "哈萨克";
                }
                else if (nation.Equals("18"))
                {
                    nation = "傣";
                }
                else if (nation.Equals("19"))
                {
                    nation = "黎";
                }
                else if (nation.Equals("20"))
                {
                    nation = "傈僳";
                }
                else if (nation.Equals("21"))
                {
                    nation = "佤";
                }
                else if (nation.Equals("22"))
                {
                    nation = "畲";
                }
                else if (nation.Equals("23"))
                {
                    nation = "高山";
                }
                else if (nation.Equals("24"))
                {
                    nation = "拉祜";
                }
                else if (nation.Equals("25"))
                {
                    nation = "水";
                }
                else if (nation.Equals("26"))
                {
                    nation = "东乡";
                }
                else if (nation.Equals("27"))
                {
                    nation = "纳西";
                }
                else if (nation.Equals("28"))
                {
                    nation = "景颇";
                }
                else if (nation.Equals("29"))
                {
                    nation = "柯尔克孜";
                }
                else if (nation.Equals("30"))
                {
                    nation = "土";
                }
                else if (nation.Equals("31"))
                {
                    nation = "达斡尔";
                }
                else if (nation.Equals("32"))
                {
                    nation = "仫佬";
                }
                else if (nation.Equals("33"))
                {
                    nation = "羌";
                }
                else if (nation.Equals("34"))
                {
                    nation = "布朗";
                }
                else if (nation.Equals("35"))
                {
                    nation = "撒拉";
                }
                else if (nation.Equals("36"))
                {
                    nation = "毛南";
                }
                else if (nation.Equals("37"))
                {
                    nation = "仡佬";
                }
                else if (nation.Equals("38"))
                {
                    nation = "锡伯";
                }
                else if (nation.Equals("39"))
                {
                    nation = "阿昌";
                }
                else if (nation.Equals("40"))
                {
                    nation = "普米";
                }
                else if (nation.Equals("41"))
                {
                    nation = "塔吉克";
                }
                else if (nation.Equals("42"))
                {
                    nation = "怒";
                }
                else if (nation.Equals("43"))
                {
                    nation = "乌孜别克";
                }
                else if (nation.Equals("44"))
                {
                    nation = "俄罗斯";
                }
                else if (nation.Equals("45"))
                {
                    nation = "鄂温克";
                }
                else if (nation.Equals("46"))
                {
                    nation = "德昂";
                }
                else if (nation.Equals("47"))
                {
                    nation = "保安";
                }
                else if (nation.Equals("48"))
                {
                    nation = "裕固";
                }
                else if (nation.Equals("49"))
                {
                    nation = "京";
                }
                else if (nation.Equals("50"))
                {
                    nation = "塔塔尔";
                }
                else if (nation.Equals("51"))
                {
                    nation = "独龙";
                }
                else if (nation.Equals("52"))
                {
                    nation = "鄂伦春";
                }
                else if (nation.Equals("53"))
                {
                    nation = "赫哲";
                }
                else if (nation.Equals("54"))
                {
                    nation = "门巴";
                }
                else if (nation.Equals("55"))
                {
                    nation = "珞巴";
                }
                else if (nation.Equals("56"))
                {
                    nation = "基诺";
                }
                // Eight digits YYYYMMDD become YYYY年MM月DD日. The first Insert puts 年 at 4, which
                // shifts the month to positions 5–6, so the second Insert at 7 lands after the
                // month.
                birthday = Encoding.Unicode.GetString(sbuf.getSub(50, 16), 0, 16).Trim().Insert(4, "年").Insert(7, "月") + "日";
                address = Encoding.Unicode.GetString(sbuf.getSub(66, 70), 0, 70).Trim();
                // Also used as the photo file name, so reading the same card again replaces its
                // BMP.
                id = Encoding.Unicode.GetString(sbuf.getSub(136, 36), 0, 36).Trim();
                fzjg = Encoding.Unicode.GetString(sbuf.getSub(172, 30), 0, 30).Trim();
                // YYYYMMDD becomes YYYY.MM.DD by the same two-Insert pattern.
                start = Encoding.Unicode.GetString(sbuf.getSub(202, 16), 0, 16).Trim().Insert(4, ".").Insert(7, ".");
                end = Encoding.Unicode.GetString(sbuf.getSub(218, 16), 0, 16).Trim();
                // The literal 长期 is kept as text; any other end value is formatted like the start
                // date.
                if (!end.Equals("长期"))
                {
                    end = end.Insert(4, ".").Insert(7, ".");
                }
                // For example YYYY.MM.DD~长期.
                yxqx = start + "~" + end;
                //头像处理
                string path2 = path + "\\BMP\\" + id + ".bmp";
                // Packed photo bytes run from offset 270 to 1294, inside the 4096-byte buffer.
                int k = Unpack(sbuf.getSub(270, 1024), msg);
                if (1 == k)
                {
                    // FileMode.Create replaces an existing file of that name, and all 38862 bytes
                    // of msg are written.
                    FileStream fs = new FileStream(path2, FileMode.Create);
                    if (fs != null)
                    {
                        fs.Write(msg, 0, msg.Length);
                        fs.Close();
                        headImage = path2;
                    }
                }
                // Returns true even when the photo could not be unpacked; Image then keeps its
                // earlier path.
                return true;
            }
            return false;
        }
      
    }
}
