/*
 * Reads device facts on Windows Mobile: the storage card folder from the registry, and the phone's
 * identifier through TAPI and cellcore.dll. isExistSd builds on getSdName, and getImeiLast builds
 * on getDeviceId.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OpenNETCF.Tapi;


namespace Utils
{
    /// <summary>
    /// 设备
    /// </summary>
    public class Device
    {
        /// <summary>
        /// Native call that fills a caller-sized buffer with line information. The code below
        /// treats a return of 0 as success.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("cellcore.dll")]
        private static extern int lineGetGeneralInfo(IntPtr hLine, byte[] lpLineGeneralInfo);

        /// <summary>
        /// 获取SD卡名称
        /// </summary>
        /// <returns></returns>
        public static string getSdName()
        {
            string sdName = "";
            Microsoft.Win32.RegistryKey key = null;
            try
            {
                // Opened read-only. A missing key or Folder value leaves the result as "", which
                // isExistSd treats as no card.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"System\StorageManager\Profiles\SDMemory", false);
                if (key != null && key.GetValue("Folder") != null)
                {
                    sdName = key.GetValue("Folder").ToString();
                }
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                    key = null;
                }
            }
            return sdName;
        }

        /// <summary>
        /// 确认SD卡状态
        /// </summary>
        /// <returns></returns>
        public static bool isExistSd()
        {
            bool result = false;
            string sdName = getSdName();
            if (sdName.Length > 0)
            {
                // The folder name is rooted at \, e.g. a value of Storage Card is checked as
                // \Storage Card.
                result = System.IO.Directory.Exists(@"\" + sdName);
            }
            return result;
        }

        /// <summary>
        /// 获取设置卡标识的后11位文本
        /// </summary>
        /// <returns></returns>
        public static string getImeiLast()
        {
            string imei = getDeviceId();
            int len = imei.Trim().Length;
            // Short IDs are left-padded with zeros and long ones keep their last 11 characters.
            // For example, "12345" becomes "00000012345", and a 15-character ID drops its first
            // four.
            if (len < 11)
            {
                return imei.PadLeft(11, '0');
            }
            else
            {
                return imei.Substring(len - 11);
            }
        }

        /// <summary>
        /// 获取设备ID
        /// </summary>
        /// <returns>设备ID[IMEI]</returns>
        public static string getDeviceId()
        {
            string imei = "";
            Tapi tapi = new Tapi();
            Line line = null;
            byte[] buff = null;

            try
            { 
                tapi.Initialize();
                line = tapi.CreateLine(0, LINEMEDIAMODE.INTERACTIVEVOICE, LINECALLPRIVILEGE.MONITOR);
                buff = new byte[512];
                // The first four bytes carry the buffer size 512 to the native call.
                BitConverter.GetBytes(512).CopyTo(buff, 0);

                if (lineGetGeneralInfo(line.hLine, buff) == 0)
                {
                    // The call leaves a length at byte 36 and a byte offset at byte 40. That many
                    // bytes, starting at that offset, are decoded as UTF-16, and embedded nulls
                    // are removed.
                    int idLen = BitConverter.ToInt32(buff, 36);
                    int idOffset = BitConverter.ToInt32(buff, 40);
                    imei = System.Text.Encoding.Unicode.GetString(buff, idOffset, idLen).ToString().Replace("\0", "");
                }
            }
            finally
            {
                if (line != null)
                {
                    line.Dispose();
                    line = null;
                }
                // Shutdown runs even when Initialize or CreateLine throws, after any line has been
                // disposed.
                tapi.Shutdown();
                tapi = null;
                buff = null;            
            }
            return imei.ToUpper().Trim();
        }
    }
}
