/*
 * File-system helpers that locate the program folder, delete files by extension, and move whole
 * files between disk, byte arrays and Base64 text. base64Encode builds on readFile, and
 * base64Decode pairs with bytes2File to write decoded data back to disk. Failures inside the try
 * blocks are rethrown as a plain Exception carrying only the original message, so callers catch
 * Exception rather than IO-specific types.
 */
using System;
using System.IO;
using System.Reflection;
namespace Utils
{
    /// <summary>
    /// 基本文件操作类　静态
    /// 1.取当前运行路径
    /// 2.删除当前路径下指定后面名的文件
    /// 3.将文件读取为byte[]数组
    /// 4.将文件读取为base64
    /// 5.将base64数据流编码转换为byte[]数组
    /// 6.将byte[]数组存储为文件
    /// </summary>
    public class Files
    {
        /// <summary>
        /// 取当前程序执行目录(无最后斜杠)
        /// </summary>
        /// <returns>程序执行的那目录(无最后斜杠),参数异常抛出Exception</returns>
        public static string getAppDir()
        {
            // CodeBase names the running assembly's file as a URI; its local path, less the file name
            // and the trailing separator, is the folder.
            return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        }
        /// <summary>
        /// 删除目录下指定文件名后的文件
        /// </summary>
        /// <param name="deleteDir">目录</param>
        /// <param name="suffixName">文件后名(".doc"/"doc"都可以)</param>
        public static int deleteFiles(string deleteDir, string suffixName)
        {
            // Removes every dot and lowercases, so ".DOC", "doc" and "Doc" all become "doc".
            suffixName = suffixName.Replace(".", "").ToLower();
            int deleteNum = 0;
            DirectoryInfo dirs = new DirectoryInfo(deleteDir);
            foreach (FileInfo file in dirs.GetFiles())
            {
                // Compares against the lowercased text after the last dot, so "Report.Final.DOC"
                // gives "doc". A name with no dot is compared whole, because LastIndexOf returns
                // -1 and the substring then starts at 0.
                if (suffixName == file.Name.Substring(file.Name.LastIndexOf(".") + 1).ToLower())
                {
                    // Only files directly in deleteDir are scanned; subfolders are left untouched.
                    // The running count is returned to the caller.
                    File.Delete(deleteDir + @"\" + file.Name);
                    deleteNum++; ;
                }

            }
            return deleteNum;
        }
        /// <summary>
        /// 读取文件并形成byte[]数组
        /// </summary>
        /// <param name="fileName">物理文件名</param>
        /// <returns>byte[]数组</returns>
        public static byte[] readFile(string fileName)
        {
            // A missing file returns null rather than throwing, and base64Encode passes that null
            // on.
            if (!File.Exists(fileName))
                return null;
            byte[] fileBuffer = null;
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                // The buffer is sized to the whole file and filled by a single Read call.
                fileBuffer = new byte[fileStream.Length];
                fileStream.Read(fileBuffer, 0, fileBuffer.Length);
                return fileBuffer;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // The finally block closes the stream on both the success path and the failure
                // path.
                if (fileStream != null)
                {
                    fileStream.Flush();
                    fileStream.Close();
                    fileStream = null;
                }
            }
        }


        /// <summary>
        /// 读取文件并形成base64字符串
        /// </summary>
        /// <param name="fileName">物理文件名</param>
        /// <returns>base64字符串</returns>
        public static string base64Encode(string fileName)
        {
            string fileEncode = "";
            byte[] fileBuffer = null;
            try
            {
                fileBuffer = readFile(fileName);
                if (fileBuffer == null)
                    return null;
                // The whole file is held in memory twice, as bytes and then as Base64 text, which
                // is about a third longer.
                fileEncode = Convert.ToBase64String(fileBuffer);
                return fileEncode;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                fileBuffer = null;
            }
        }


        /// <summary>
        /// 解码base64处理过的字符串形成byte[]数组
        /// </summary>
        /// <param name="base64">base64字符串</param>
        /// <returns>byte[]数组</returns>
        public static byte[] base64Decode(string base64)
        {
            byte[] fileBuffer = null;
            try
            {
                // Malformed Base64 throws a FormatException, which is rethrown as a plain
                // Exception with the same message.
                fileBuffer = Convert.FromBase64String(base64);
                return fileBuffer;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// byte数组存储为文件
        /// </summary>
        /// <param name="bytes">byte[]数组</param>
        /// <param name="fileName">物理文件名</param>
        /// <returns>成功建立则返回true,否则返回false</returns>
        public static bool bytes2File(byte[] bytes, string fileName)
        {
            // Null input returns false without touching the disk. Any other failure throws instead
            // of returning false.
            if (bytes == null)
                return false;
            FileStream fileStream = null;
            MemoryStream memoryStream = null;
            try
            {
                // Missing parent folders are created first so that FileStream can open the path.
                string dirName = Path.GetDirectoryName(fileName);
                if (!Directory.Exists(dirName))
                    Directory.CreateDirectory(dirName);
                // FileMode.Create overwrites an existing file and truncates it.
                fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                memoryStream = new MemoryStream(bytes);
                // WriteTo copies the entire memory buffer into the file stream in one call.
                memoryStream.WriteTo(fileStream);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (memoryStream != null)
                {
                    memoryStream.Flush();
                    memoryStream.Close();
                    memoryStream = null;
                }
                // The memory stream is closed first. Flush and Close on the file stream then push
                // the written bytes to disk.
                if (fileStream != null)
                {
                    fileStream.Flush();
                    fileStream.Close();
                    fileStream = null;
                }
            }
        }
    }
}
