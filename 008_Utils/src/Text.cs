/*
 * Static helpers that validate and slice strings with regular expressions and index lookups, plus
 * an MD5 digest and a zero-padded counter step. Each method stands alone. The only internal link
 * is getNextOrderId, which relies on isNumber to refuse anything but plain digits before it
 * parses. Argument errors in the substring helpers are rewrapped as a general Exception whose
 * message carries the original exception text.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
namespace Utils
{
    /// <summary>
    /// 文本操作类
    /// 1.取字符串的MD5值
    /// 2.数字(包括十进制数)的后续ID
    /// 3.验证字符串是否为Int类型数字
    /// 4.验证字符串是否为Double类型数字
    /// 5.验证字符串是否为手机号或固定电话
    /// 6.验证字符串是否为Email格式
    /// 7.验证字符串是否为邮政编码
    /// 8.验证字符串是否为汉字字符
    /// 9.验证字符串是否包含汉字字符
    /// 10.验证字符串是否为宽字符（汉字，大全角符号等）
    /// 11.验证字符串是否包含宽字符（汉字，大全角符号等）
    /// 12.验证字符串是否字符或数字
    /// </summary>
    public class Text
    {
        /// <summary>
        /// 取字符串的Md5值（返回32位大写）
        /// </summary>
        /// <param name="text">内容</param>
        /// <returns>32位md5值</returns>
        public static string getMd5(string text)
        {
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            {
                // Hashes the UTF-8 bytes of the text and turns the 16-byte digest into hex.
                // BitConverter puts hyphens between the bytes, so they are removed to leave a
                // 32-character uppercase string. A null text throws from GetBytes.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToUpper();
            }
        }
        /// <summary>
        /// 取字符串数字形成的整数的下一个数（不支持负数）
        /// </summary>
        /// <param name="currentId">当前字符串</param>
        /// <param name="length">下一个字符长度</param>
        /// <returns>下一个字符串，isNumber(nextId,false)是否为整数时为false则返回""</returns>
        public static string getNextOrderId(string currentId, int length)
        {
            // Only plain digit strings pass, so signs, spaces and decimals yield an empty string
            // instead of a parse error.
            if (!isNumber(currentId, false))
                return "";
            // A digit string beyond the long range passes the pattern, but long.Parse then throws an
            // OverflowException.
            long currentIdLong = long.Parse(currentId);
            long nextIdLong = checked(currentIdLong + 1);// 增1
            // PadLeft only widens and never truncates. "0099" with length 4 becomes 99 + 1 = 100,
            // padded to "0100". "999" with length 2 gives "1000".
            string nextId = nextIdLong.ToString().PadLeft(length, '0');
            return nextId;
        }

        /// <summary>
        /// 判断是否是数字字母组合字符串
        /// </summary>
        /// <param name="aParame">输入字符串</param>
        /// <returns></returns>
        public static bool Validator_Number_Letter(string aParame)
        {
            string parame = @"^[a-zA-Z0-9]+$";
            return Regex.IsMatch(aParame, parame);
        }
        /// <summary>
        /// 取空格前的字符串
        /// </summary>
        /// <param name="str">原字符串</param>
        /// <returns>空格前的字符串，参数异常抛出Exception</returns>
        public static string getBeforeSpace(string str)
        {
            string strTemp = "";
            try
            {
                // Only the first space counts: "12 abc def" gives "12" here and "abc def" from
                // getBehindSpace. With no space at all, both return an empty string rather than
                // the whole input.
                int distance = str.IndexOf(" ");
                if (distance != -1)
                    strTemp = str.Substring(0, distance);
            }
            catch (Exception ex)
            {
                // A null str throws from IndexOf and lands here, so callers see a plain Exception
                // rather than the original exception type.
                throw new Exception("得到空格前的字符串失败" + ex.ToString());
            }
            return strTemp;
        }
        /// <summary>
        /// 取空格后的字符串
        /// </summary>
        /// <param name="str">原字符串</param>
        /// <returns>空格后的字符串，参数异常抛出Exception</returns>
        public static string getBehindSpace(string str)
        {
            string strTemp = "";
            try
            {
                int distance = str.IndexOf(" ");
                // Starting one past the space's index skips the space itself, so a trailing space
                // yields an empty string.
                if (distance != -1)
                    strTemp = str.Substring(distance + 1);
            }
            catch (Exception ex)
            {
                throw new Exception("得到空格后的字符串失败" + ex.ToString());
            }
            return strTemp;
        }
        /// <summary>
        /// 取指定字符前面的字符串
        /// </summary>
        /// <param name="str">原字符串</param>
        /// <param name="ch">指定的字符</param>
        /// <returns>指定字符前面的字符串,参数异常则抛出Exception异常</returns>
        public static string getBeforeStr(string str, string ch)
        {
            string strTemp = "";
            try
            {
                // Only the first occurrence of ch is used; when it is absent the result is an
                // empty string.
                int distance = str.IndexOf(ch);
                if (distance != -1)
                    strTemp = str.Substring(0, distance);
            }
            catch (Exception ex)
            {
                throw new Exception("取指定字符前面的字符串失败" + ex.ToString());
            }
            return strTemp;
        }
        /// <summary>
        /// 取指定字符后面的字符串
        /// </summary>
        /// <param name="str">原字符串</param>
        /// <param name="ch">指定的字符</param>
        /// <returns>指定字符后面的字符串,参数异常则抛出Exception异常</returns>
        public static string getBehindStr(string str, string ch)
        {
            string strTemp = "";
            try
            {
                // Splits at the first match: getBehindStr("a=b=c", "=") returns "b=c", and
                // getBeforeStr returns "a".
                int distance = str.IndexOf(ch);
                if (distance != -1)
                    strTemp = str.Substring(distance + 1);
            }
            catch (Exception ex)
            {
                throw new Exception("取指定字符后面的字符串失败" + ex.ToString());
            }
            return strTemp;
        }
        /// <summary>
        /// 验证字符串是否为Int类型数字
        /// </summary>
        /// <param name="text">输入字符串</param>
        /// <param name="isFloat">是否允许小数</param>
        /// <returns>如果为int则返回true否则返回false</returns>
        public static bool isNumber(string text, bool isFloat)
        {
            // The whole-number pattern needs one or more digits and nothing else, so "-1", "+1", "
            // 1" and an empty string all fail.
            string patternInt = @"^[\d]{1,}$";
            // The second alternative keeps plain whole numbers valid when decimals are allowed, so
            // isNumber("12", true) is true.
            string patternFloat = @"^[\d]{1,}\.[\d]{1,}$|^[\d]{1,}$";
            string pattern = patternInt;
            if (isFloat)
                pattern = patternFloat;
            return Regex.IsMatch(text, pattern);
        }


        /// <summary>
        /// 验证字符串是否为手机号或固定电话
        /// </summary>
        /// <param name="text">输入字符串</param>
        /// <returns>如果为手机号或固定电话则返回true，否则返回false</returns>
        public static bool isPhonecode(string text)
        {
            // The first alternative accepts 6 to 12 bare digits. The second accepts an optional
            // 3–4 digit area code with a hyphen, a 7–8 digit number, and an optional hyphen plus
            // 3–4 digit extension, e.g. "010-12345678-123".
            string pattern = @"^([\d]{6,12})$|^(\d{3,4}-)?(\d{7,8})(-(\d{3,4}))?$";
            return Regex.IsMatch(text, pattern);
        }

        /// <summary>
        /// 验证字符串是否为Email格式
        /// </summary>
        /// <param name="text">输入字符串</param>
        /// <returns>如果为Email格式则返回true，否则返回false</returns>
        public static bool isEmail(string text)
        {
            string pattern = @"^[\w-]+(\.[\w-]+)*@[\w-]+(\.[\w-]+)+$";
            return Regex.IsMatch(text, pattern);
        }

        /// <summary>
        /// 验证字符串是否为邮政编码
        /// </summary>
        /// <param name="text">输入字符串</param>
        /// <returns>如果为邮政编码则返回true，否则返回false</returns>
        public static bool isPostcode(string text)
        {
            // Exactly six digits and nothing else.
            string pattern = @"^\d{6}$";
            return Regex.IsMatch(text, pattern);
        }

        /// <summary>
        /// 验证字符串是否为汉字字符
        /// </summary>
        /// <param name="text">输入字符串</param>
        /// <returns>如果为汉字字符则返回true，否则返回false</returns>
        public static bool isChinese(string text)
        {
            // The class spans the CJK ideographs from 一 (U+4E00) to U+9FA5. Every character must
            // fall in that range, so any punctuation or space makes the result false.
            string pattern = @"^[一-\u9fa5]+$";
            return Regex.IsMatch(text, pattern);
        }

        /// <summary>
        /// 验证字符串是否包含汉字字符
        /// </summary>
        /// <param name="text">输入字符串</param>
        /// <returns>如果包含汉字字符则返回true，否则返回false</returns>
        public static bool containChinese(string text)
        {
            // True as soon as at least one character lies in that ideograph range.
            string pattern = @".*[一-\u9fa5]+.*";
            return Regex.IsMatch(text, pattern);
        }

        /// <summary>
        /// 验证字符串是否为宽字符（汉字，大全角符号等）
        /// </summary>
        /// <param name="text">输入字符串</param>
        /// <returns>如果为宽字符则返回true，否则返回false</returns>
        public static bool isWidechar(string text)
        {
            // Every character must lie above U+00FF, so a single ASCII or Latin-1 character makes
            // the result false.
            string pattern = @"^[^\x00-\xff]+$";
            return Regex.IsMatch(text, pattern);
        }

        /// <summary>
        /// 验证字符串是否包含宽字符（汉字，大全角符号等）
        /// </summary>
        /// <param name="text">输入字符串</param>
        /// <returns>如果包含宽字符则返回true，否则返回false</returns>
        public static bool containWidechar(string text)
        {
            // True when at least one character lies above U+00FF.
            string pattern = @"^.*[^\x00-\xff]+.*$";
            return Regex.IsMatch(text, pattern);
        }

    }
}
