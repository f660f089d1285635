/*
 * Converts text to and from Base64, turning the string into bytes with the GB2312 code page before
 * encoding and back into a string with the same code page after decoding. The two methods only
 * reverse each other when both sides use that code page. Blank input returns an empty string
 * instead of being processed.
 */
using System;

namespace Utils
{
    public class Base64
    {
        /// <summary>
        /// 字符集--
        /// </summary>
        private const string CHAR_SET = "GB2312";

        /// <summary>
        /// BASE64算法加密-返回的编码文本是Base64类型
        /// </summary>
        /// <param name="text">明文</param>
        /// <returns></returns>
        public static string encode(string text)
        {           
            // A string that is empty after trimming, such as "   ", yields ""; any other string is
            // encoded untrimmed, spaces included.
            if (text == null || text.Trim() == "")
            {
                return "";
            }
            string cipher = "";
            byte[] bytes = null;
            try
            {
                bytes = System.Text.Encoding.GetEncoding(CHAR_SET).GetBytes(text);
                cipher = Convert.ToBase64String(bytes);
                return cipher;
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception carrying only the message, so
                // callers cannot catch the original exception type.
                throw new Exception(e.Message);
            }
            finally
            {
                bytes = null;
            }
        }

        /// <summary>
        /// 解密Base64加密后的密文
        /// </summary>
        /// <param name="cipher">密文</param>
        /// <returns></returns>
        public static string decode(string cipher)
        {
            if (cipher == null || cipher.Trim() == "")
            {
                return "";
            }
            string text = "";
            byte[] bytes = null;
            try
            {
                // Malformed Base64 is rejected here and reaches the caller as a generic Exception.
                bytes = Convert.FromBase64String(cipher);
                text = System.Text.Encoding.GetEncoding(CHAR_SET).GetString(bytes, 0, bytes.Length);
                return text;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                bytes = null;
            }
        }
    }
}
