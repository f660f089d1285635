using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Utils
{
    /// <summary>
    /// 文本工具类
    /// </summary>
    public class Text
    {
        /// <summary>
        /// 取字符串MD5编码(32位大写)
        /// </summary>
        /// <param name="text">文本内容</param>
        /// <returns></returns>
        public static string getMd5(string text)
        {
            using (System.Security.Cryptography.MD5CryptoServiceProvider p = new System.Security.Cryptography.MD5CryptoServiceProvider())
            {
                return BitConverter.ToString(p.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text))).Replace("-", "").ToUpper();
            }
        } // End public static string getMd5(string text)


        /// <summary>
        /// 获取下一位数字编号(用于编号自动新增)
        /// </summary>
        /// <param name="currentId">当前编号[纯数字]</param>
        /// <param name="length">编号长度(不足前置补零)</param>
        /// <returns>下一个编号</returns>
        public static string getNextOrderId(string currentId, int length)
        {
            if (!isNumber(currentId, false))
            {
                return "";
            }
            return incrementDigits(currentId).TrimStart('0').PadLeft(length, '0');
        } // End public static string getNextOrderId(string currentId, int length)

        /// <summary>
        /// 纯数字字符串加一
        /// </summary>
        /// <param name="digits">纯数字字符串</param>
        /// <returns>加一后的数字字符串</returns>
        private static string incrementDigits(string digits)
        {
            char[] chars = digits.ToCharArray();
            int i = chars.Length - 1;
            while (i >= 0 && chars[i] == '9')
            {
                chars[i] = '0';
                i--;
            }
            if (i < 0)
            {
                return "1" + new string(chars);
            }
            chars[i]++;
            return new string(chars);
        }


        /// <summary>
        /// 检查字符串是否为数字
        /// </summary>
        /// <param name="text">待检查文本</param>
        /// <param name="isFloat">是否允许小数</param>
        /// <returns>检查结果</returns>
        public static bool isNumber(string text, bool isFloat)
        {
            string pattern = @"^[\d]{1,}$";
            if (isFloat)
            {
                pattern = @"^[\d]{1,}\.[\d]{1,}$|^[\d]{1,}$";
            }
            return Regex.IsMatch(text, pattern);
        } // End public static bool isNumber(string text, bool isFloat)


        /// <summary>
        /// 验证是否手机号码或固话
        /// </summary>
        /// <param name="text">被检测文本</param>
        /// <returns></returns>
        public static bool isPhonecode(string text)
        {
            string pattern = @"^([\d]{6,12})$|^(\d{3,4}-)?(\d{7,8})(-(\d{3,4}))?$";
            return Regex.IsMatch(text, pattern);
        } // End public static bool isPhonecode(string text)


        /// <summary>
        /// 验证是否电子邮件
        /// </summary>
        /// <param name="text">被检测文本</param>
        /// <returns></returns>
        public static bool isEmail(string text)
        {
	        string pattern = @"^[\w-]+(\.[\w-]+)*@[\w-]+(\.[\w-]+)+$";
			return Regex.IsMatch(text, pattern);
        } // End public static bool isEmail(string text)


        /// <summary>
        /// 验证是否邮政编码
        /// </summary>
        /// <param name="text">被检测文本</param>
        /// <returns></returns>
         public static bool isPostcode(string text)
         {
	        string pattern = @"^\d{6}$";
            return Regex.IsMatch(text, pattern);
        } // End public static bool isPostcode(string text)


         /// <summary>
         /// 检查文本是否全部为中文
         /// </summary>
         /// <param name="text">被检测文本</param>
         /// <returns></returns>
         public static bool isChinese(string text)
         {
             string pattern = @"^[\u4E00-\u9FA5]+$";
             return Regex.IsMatch(text, pattern);
         } // End public static bool isChinese(string text)


        /// <summary>
        /// 检查文本是否包含中文
        /// </summary>
        /// <param name="text">被检测文本</param>
        /// <returns></returns>
        public static bool containChinese(string text)
        {
             string pattern = @".*[\u4E00-\u9FA5]+.*";
             return Regex.IsMatch(text, pattern);
        } // End public static bool containChinese(string text)


         /// <summary>
         /// 检查文本是否全部为双字节字符
         /// </summary>
         /// <param name="text">被检测文本</param>
         /// <returns></returns>
         public static bool isWidechar(string text)
         {
	        string pattern = @"^[^\x00-\xff]+$";
            return Regex.IsMatch(text, pattern);
        } // End public static bool isWidechar(string text)


        /// <summary>
        /// 检查文本是否存在双字节字符串
        /// </summary>
        /// <param name="text">被检测文本</param>
        /// <returns></returns>
        public static bool containWidechar(string text)
        {
            string pattern = @"^.*[^\x00-\xff]+.*$";
            return Regex.IsMatch(text, pattern);
        } // End public static bool containWidechar(string text)


        /// <summary>
        /// 获取字符以前的子串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="separator">结束标识符</param>
        /// <returns></returns>
        public static string getBeforeStr(string str, string separator)
        {
            if (str == null || str.Trim() == "")
            {
                return "";
            }
            int pos = str.IndexOf(separator);
            if (pos < 0)
            {
                return str;
            }
            return str.Substring(0, pos);
        } // End public static string getBeforeStr(string str, string separator)


        /// <summary>
        /// 获取字符以后的子串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="separator">起始标识符</param>
        /// <returns></returns>
        public static string getAfterStr(string str, string separator)
        {
            if (str == null || str.Trim() == "")
            {
                return "";
            }
            int pos = str.IndexOf(separator);
            if (pos < 0)
            {
                return str;
            }
            return str.Substring(pos + separator.Length);
        } // End public static string getAfterStr(string str, string separator)
    }
}
