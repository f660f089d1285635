/*
 * Reads device facts: a number the cellular line driver returns through TAPI, and the storage-card
 * folder named in the registry. getImei opens TAPI, creates a line on device 0, queries it through
 * a direct cellcore.dll call, and always tears down the line and the TAPI session afterward.
 * isExistSd builds on getSdName to test whether that folder exists under the root.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;//using System.Runtime.InteropServices; 包含DllImport
using System.IO;
using Microsoft.Win32;
using OpenNETCF.Tapi;//Add Reference Tapi.dll
namespace Utils
{
    /// <summary>
    /// 设备操作类
    /// 1.取IMEI号
    /// 2.取手机SD卡名称
    /// 3.检查是否有SD卡存在
    /// </summary>
    public class Device
    {
        [DllImport("cellcore.dll")]
        private static extern int lineGetGeneralInfo(System.IntPtr hLine, byte[] lpLineGeneralInfo);

        /// <summary>
        /// 取IMEI号
        /// </summary>
        /// <returns>成功返回IMEI号，否则返回空字符串</returns>
        public static string getImei()
        {
            string imei = "";
            Tapi tp = new Tapi();
            Line line = null;
            byte[] lpLineGeneral = null;
            try
            {
                tp.Initialize();
                line = tp.CreateLine(0, LINEMEDIAMODE.INTERACTIVEVOICE, LINECALLPRIVILEGE.MONITOR);
                lpLineGeneral = new byte[512];
                // The first four bytes tell the driver the buffer's total size, 512 bytes.
                BitConverter.GetBytes(512).CopyTo(lpLineGeneral, 0);
                // Zero is the success code. Any other result leaves the returned string empty.
                if (lineGetGeneralInfo(line.hLine, lpLineGeneral) == 0)
                {
                    // The driver fills in a length at byte 36 and an offset at byte 40. That slice
                    // is decoded as UTF-16, and padding NULs are removed.
                    int len = BitConverter.ToInt32(lpLineGeneral, 36);
                    int pos = BitConverter.ToInt32(lpLineGeneral, 40);
                    imei = Encoding.Unicode.GetString(lpLineGeneral, pos, len).ToString().Replace("\0", "");
                }
                return imei.Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // The line is disposed before Shutdown, so TAPI ends with no open line.
                if (line != null)
                {
                    line.Dispose();
                    line = null;
                }
                tp.Shutdown();
                tp = null;
                lpLineGeneral = null;
            }
        }

        public static bool isExistSd()
        {
            // The folder name becomes a root path, so "Storage Card" is checked as "\Storage
            // Card".
            string sdName = getSdName();
            return sdName.Length > 0 && Directory.Exists("\\" + sdName);
        }

        /// <summary>
        /// 得到SD卡名称
        /// </summary>
        /// <returns>SD卡名称,错误抛出Exception</returns>
        public static string getSdName()
        {
            string sdName = "";
            RegistryKey key = null;
            try
            {
                // The key is opened read-only. When the Folder value is absent, the name stays
                // empty.
                key = Registry.LocalMachine.OpenSubKey(@"System\StorageManager\Profiles\SDMemory", false);
                if (key != null && key.GetValue("Folder") != null)
                    sdName = key.GetValue("Folder").ToString();
                return sdName;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (key != null)
                    key.Close();
                key = null;
            }
        }
    }
}
