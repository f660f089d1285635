/*
 * File helpers for the application: finding its directory, opening folders, deleting files by
 * extension, whole-file reads and writes, Base64 conversion of file contents, and an append-only
 * debug log. base64Encode reads through readFile, and debugLog writes into the directory given by
 * getAppDir. The log is also where Gprs reports its exceptions.
 */
using System;
using System.Text;

namespace Utils
{
    using System.IO;
    using System.Drawing.Imaging;
    using System.Reflection;

    /// <summary>
    /// 文件工具
    /// </summary>
    public class Files
    {
        /// <summary>
        /// 获取应用程序目录
        /// </summary>
        /// <returns></returns>
        public static string getAppDir()
        {
            // CodeBase is a URI string, so it is parsed with Uri and LocalPath turns it into a
            // file path. GetDirectoryName then drops the assembly's file name.
            return Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        }

        /// <summary>
        /// 桌面打开文件夹(需系统具备fexplore.exe相关功能)
        /// </summary>
        /// <param name="directory"></param>
        public static void openDir(string directory)
        {
            // A missing directory is silently ignored. Otherwise fexplore.exe is started with the
            // directory as its argument.
            if (System.IO.Directory.Exists(directory))
            {
                System.Diagnostics.Process.Start("fexplore.exe", directory);
            }
        }

        /// <summary>
        /// 删除某目录中的指定类型文件
        /// </summary>
        /// <param name="deleteDir">待删除目录</param>
        /// <param name="suffixName">文件扩展名，如输入exe则表示删除扩展名为exe的文件</param>
        /// <returns>删除文件数量</returns>
        public static int deleteFiles(string deleteDir, string suffixName)
        {
            // Dots are stripped and case is ignored, so ".EXE", "exe" and "Exe" all select the
            // same files.
            suffixName = suffixName.Replace(".", "").ToLower();
            int result = 0;
            DirectoryInfo thisDir = null;

            try
            {
                thisDir = new DirectoryInfo(deleteDir);
                foreach (FileInfo fi in thisDir.GetFiles())
                {
                    // Compares the text after the last dot. For a name without a dot, LastIndexOf
                    // gives -1, so the whole name is compared and a file named exe would match.
                    if (suffixName == fi.Name.Substring(fi.Name.LastIndexOf('.') + 1).ToLower())
                    {
                        // Only files directly in deleteDir are visited; subdirectories are not
                        // searched.
                        File.Delete(deleteDir + "\\" + fi.Name);
                        result = result + 1;
                    }
                }
            }
            finally
            {
                thisDir = null;
            }
            return result;
        } // End public static int deleteFiles(string deleteDir, string suffixName)

        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>文件字节流</returns>
        public static byte[] readFile(string fileName)
        {
            // A missing file gives null rather than an exception, and base64Encode turns that into
            // "".
            if (!File.Exists(fileName))
            {
                return null;
            }
            byte[] fileBytes = null;
            FileStream readStream = null;
            
            try
            {
                readStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                // The buffer is sized to the whole file and filled with a single Read call.
                fileBytes = new byte[readStream.Length];
                readStream.Read(fileBytes, 0, fileBytes.Length);
            }
            finally
            {
                if (readStream != null)
                {
                    readStream.Flush();
                    readStream.Close();
                    readStream = null;
                }
            }
            return fileBytes;
        } // End public static byte[] readFile(string fileName)

        /// <summary>
        /// 生成文件
        /// </summary>
        /// <param name="bytes">文件数据</param>
        /// <param name="fileName">文件名</param>
        /// <returns>生成文件操作结果，true：成功 false：失败</returns>
        public static bool writeFile(byte[] bytes, string fileName)
        {
            if (bytes == null)
            {
                return false;
            }
            FileStream writeStream = null;
            MemoryStream memoryStream = null;
            try
            {
                // Missing parent directories are created first so the FileStream below can open
                // the path.
                string directory = Path.GetDirectoryName(fileName);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                // FileMode.Create replaces any existing file with the new bytes.
                writeStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                memoryStream = new MemoryStream(bytes);
                memoryStream.WriteTo(writeStream);
                // The method returns false only for null bytes. Any I/O failure propagates as an
                // exception after the finally block closes the streams.
                return true;
            }
            finally
            {
                if (memoryStream != null)
                {
                    memoryStream.Flush();
                    memoryStream.Close();
                    memoryStream = null;
                }
                if (writeStream != null)
                {
                    writeStream.Flush();
                    writeStream.Close();
                    writeStream = null;
                }
            }
        } // End public static bool writeFile(byte[] bytes, string fileName)

        /// <summary>
        /// 文件转Base64编码
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>Base64字符串</returns>
        public static string base64Encode(string fileName)
        {
            string result = "";
            byte[] bytes = null;

            try
            {
                bytes = readFile(fileName);
                if (bytes != null)
                {
                    result = Convert.ToBase64String(bytes);
                }
            }
            finally
            {
                bytes = null;
            }
            return result;
        } // End public static string base64Encode(string fileName)

        /// <summary>
        /// Base64解码
        /// </summary>
        /// <param name="base64">Base64字符串</param>
        /// <returns>文件字节流</returns>
        public static byte[] base64Decode(string base64)
        {
            // Throws FormatException for text that is not valid Base64, and a null argument throws
            // as well.
            return Convert.FromBase64String(base64);
        } // End public static byte[] base64Decode(string base64)

        /// <summary>
        /// 调试日志
        /// </summary>
        /// <param name="log">日志正文</param>
        public static void debugLog(string log)
        {
            StreamWriter writer = null;
            try
            {
                // Appends each entry as one UTF-8 line to debug.txt in the application directory,
                // creating the file on first use.
                string debugFile = getAppDir() + "\\debug.txt";
                writer = new StreamWriter(debugFile, true, Encoding.GetEncoding("UTF-8"));
                writer.WriteLine(log);
                writer.Flush();
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                    writer.Dispose();
                    writer = null;
                }
            }
        } // End public static void debugLog(string log)
    }
}
