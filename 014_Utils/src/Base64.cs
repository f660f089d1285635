using System;
using System.Text;

namespace Utils
{
    /// <summary>
    /// Base64加密解密
    /// </summary>
    public class Base64
    {
        private const string CHAR_SET = "UTF-8";

        /// <summary>
        /// Base64编码
        /// </summary>
        /// <param name="text">原文</param>
        /// <returns>Base64编码字符串</returns>
        public static string encode(string text)
        {
            if (text == null || text.Trim() == "")
            {
                return "";
            }
            string result = "";
            byte[] bytes = null;

            try
            {
                bytes = Encoding.GetEncoding(CHAR_SET).GetBytes(text);
                result = Convert.ToBase64String(bytes);
            }
            finally
            {
                bytes = null;
            }
            return result;
        } // End public static string encode(string text)

        /// <summary>
        /// Base64解码
        /// </summary>
        /// <param name="cipher">Base64字符串</param>
        /// <returns>原文</returns>
        public static string decode(string cipher)
        {
            if (cipher == null || cipher.Trim() == "")
            {
                return "";
            }
            string result = "";
            byte[] bytes = null;

            try
            {
                bytes = Convert.FromBase64String(cipher);
                result = Encoding.GetEncoding(CHAR_SET).GetString(bytes, 0, bytes.Length);
            }
            finally
            {
                bytes = null;
            }
            return result;
        } // End public static string decode(string cipher)

    } // End public class Base64
} // End namespace Utils
