/*
 * Validates, parses and upgrades resident ID numbers of 15 or 18 characters. check runs layered
 * tests in a fixed order: pattern, length, region and birth date, then check digit. It stops at
 * the level the caller asks for. parser and toCardId18 both go through check first, and
 * getChecknum supplies the final character for verifying and for upgrading. The date helpers are
 * private to this class and do not use the DateTime class.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;//using System.Text.RegularExpressions;
namespace Utils
{
    #region 居民身份证号码的验证规则详解
    /* 
    中华人民共和国国家标准GB11643-1999,其法律效力等同于国务院命令。 该标准第10.1.4条明确，「公民身份证号码是特征组合码，由十七位数字本体码和一位数字校验码」。

        18位长的公民身份证号码的记载顺序自左至右依次为：六位数字地址码，八位数字出生日期码，三位数字顺序码和一位数字校验码。 
        1.地址码：表示编码对象常住户口所在县（市、旗、区）的行政区划代码，按GB/T2260的规定执行。 
        2.出生日期码：
            即人出生年、月、日，按GB/T7408的规定执行，年、月、日代码之间不用分隔符。 
        3.顺序码：表示在同一地址码所标识的区域范围内，对同年、同月、同日出生的人编定的顺序号，顺序码的奇数分配给男性，偶数分配给女性。 
        4.校验码：
            （1）十七位数字本体码加权求和公式
                S = Sum(Ai * Wi), i = 0, ... , 16，先对前17位数字的权求和；
                Ai:表示第i位置上的身份证号码数字值
                Wi:表示第i位置上的加权因子
                Wi: 7 9 10 5 8 4 2 1 6 3 7 9 10 5 8 4 2 
            （2）计算模
                Y = mod(S, 11)
            （3）通过模得到对应的校验码
                Y: 0 1 2 3 4 5 6 7 8 9 10 
                校验码: 1 0 X 9 8 7 6 5 4 3 2 

    所以，如果身份证号码是15位的话，可以通过增加一位年份“19”以占地址码之后，通过上述公式计算出校验码进而得到18位身份证号码。
     
    toCardId18将15位的身份证增加第七、八位为“19”补齐为18位即18位身份证，并增加最后一位校验位。
    */
    #endregion

    /// <summary>
    /// 居民身份证号码处理类
    /// 1.身份证号码验证
    /// 2.身份证号码分析结果
    /// 3.身份证号码15位升为18位
    /// </summary>
    public class IDCard
    {
        /// <summary>
        /// 验证等级，LOW＝//只验证地区,MID＝//只验证15位数字是否合法,HIG＝//验证规则
        /// </summary>
        public enum CheckLevel { LOW, MID, HIG };

        /// <summary>
        /// 验证身份证
        /// </summary>
        /// <param name="cardId">身份证号</param>
        /// <param name="checkLevel">验证等级，LOW＝//只验证地区,MID＝//只验证15位数字是否合法,HIG＝//验证规则</param>
        /// <returns>验证结果</returns>
        public static bool check(string cardId, CheckLevel checkLevel)
        {
            // The pattern allows 15 digits, or 17 digits followed by a digit or an X in either
            // case.
            if (!isLike(cardId))
                return false;
            if (!isLength(cardId))
                return false;
            // LOW stops after shape and length, so the region and date are not checked.
            if (checkLevel == CheckLevel.LOW)
                return true;
            if (!isFormat(cardId))
                return false;
            // 15-digit numbers carry no check digit, so MID and HIG both end here for them.
            if (checkLevel == CheckLevel.MID || cardId.Length == 15)
                return true;
            string checkNumber = getChecknum(cardId.Substring(0, 17));
            // getChecknum produces an uppercase X, so the last character is uppercased before
            // comparing. A final lowercase x is therefore accepted.
            return checkNumber == cardId.Substring(17).ToUpper();
        }

        /// <summary>
        /// 分析身份证
        /// </summary>
        /// <param name="cardId">身份证号</param>
        /// <param name="regionId">地区代号</param>
        /// <param name="birthday">出生日期</param>
        /// <param name="sex">性别1男2女</param>
        public static bool parser(string cardId, ref string regionId, ref string birthday, ref string sex)
        {
            // Only the LOW level runs, so an impossible birth date is still returned as it stands.
            if (!check(cardId, CheckLevel.LOW))
                return false;
            regionId = cardId.Substring(0, 6);//获取地区
            if (cardId.Length == 18)
            {
                birthday = cardId.Substring(6, 8);//获取生日
                // For 18 digits, the last order-code digit is at index 16. For 15 digits, it is at
                // index 14, and the two-digit year gains a 19 prefix, so 800101 becomes 19800101.
                sex = cardId.Substring(16, 1);//性别1男2女
            }
            else if (cardId.Length == 15)
            {
                birthday = "19" + cardId.Substring(6, 6);
                sex = cardId.Substring(14, 1);
            }
            // An odd order digit maps to "1" and an even one to "2".
            if (int.Parse(sex) % 2 == 0)
                sex = "2";
            else
                sex = "1";
            return true;
        }

        /// <summary>
        /// 身份证号码15位升为18位
        /// </summary>
        /// <param name="cardId15">身份证号15位</param>
        /// <returns>身份证号18位</returns>
        public static string toCardId18(string cardId15)
        {
            // Only a valid 15-digit number converts. Anything else, including an 18-digit number,
            // returns an empty string.
            if (cardId15.Trim().Length != 15 || !check(cardId15, CheckLevel.HIG))
                return "";
            string cardId18 = "";
            StringBuilder temp = new StringBuilder(cardId15);
            try
            {
                // A 15-digit number made of six region digits, YYMMDD and three order digits
                // becomes region + 19YYMMDD + order. That is 17 digits, and the check digit is
                // appended to it.
                temp.Insert(6, "19");//在第七位和第八位之间插入字符串"19"构成17位串号
                temp.Append(getChecknum(temp.ToString()));//加上第十八位，最为所求
                cardId18 = temp.ToString();
                return cardId18;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                temp = null;
            }
        }

        /// <summary>
        /// 得到指定身份证的校验码
        /// </summary>
        /// <param name="cardId17">身份证号前17位</param>
        /// <returns>最后一位校验码</returns>
        private static string getChecknum(string cardId17)
        {
            // An input that is not exactly 17 characters after trimming gives an empty string,
            // which never equals the last character compared in check.
            if (cardId17.Trim().Length != 17)
                return "";
            //校验码
            int sum = 0;
            int temp = 0;
            for (int i = 0; i < 17; i++)
            {
                // Each position must be a digit; int.Parse throws on anything else.
                temp = int.Parse(cardId17.Substring(i, 1));
                // (i + 1) % 10 repeats the ten weights 7 9 10 5 8 4 2 1 6 3 along the 17
                // positions, so positions 11 to 17 reuse 7 9 10 5 8 4 2.
                switch ((i + 1) % 10)
                {
                    case 0: sum += temp * 3; break;//对应的位加权因子Wi＝＝3
                    case 1: sum += temp * 7; break;//对应的位加权因子Wi＝＝7
                    case 2: sum += temp * 9; break;//对应的位加权因子Wi＝＝9
                    case 3: sum += temp * 10; break;//对应的位加权因子Wi＝＝10
                    case 4: sum += temp * 5; break;//对应的位加权因子Wi＝＝5
                    case 5: sum += temp * 8; break;//对应的位加权因子Wi＝＝8
                    case 6: sum += temp * 4; break;//对应的位加权因子Wi＝＝4
                    case 7: sum += temp * 2; break;//对应的位加权因子Wi＝＝2
                    case 8: sum += temp; break;//对应的位加权因子Wi＝＝1
                    case 9: sum += temp * 6; break;//对应的位加权因子Wi＝＝6
                }
            }
            //获取最后一位, 即得到模
            string rb = "";//Y的值如果为0的话校验位为1，1为0，2为X，其他的也有对应值
            // The remainder picks the check character. For seventeen 1s the weights sum to 100,
            // and 100 % 11 = 1, so the check digit is "0".
            switch (sum % 11)
            {
                case 0: rb = "1"; break;
                case 1: rb = "0"; break;
                case 2: rb = "X"; break;
                case 3: rb = "9"; break;
                case 4: rb = "8"; break;
                case 5: rb = "7"; break;
                case 6: rb = "6"; break;
                case 7: rb = "5"; break;
                case 8: rb = "4"; break;
                case 9: rb = "3"; break;
                case 10: rb = "2"; break;
            }
            return rb;
        }

        /// <summary>
        /// 验证是否身份证类型，不进行规则验证只验证格式
        /// </summary>
        /// <param name="cardId">身份证</param>
        /// <returns>是否是身份证</returns>
        private static bool isFormat(string cardId)
        {
            // 用正规表达式来判断地区码是否合法
            string dateInf = cardId.Substring(0, 6);//取出地区码部分
            // dateInf is exactly six characters, so any alternative that matches means all six
            // region digits are the same digit, such as "111111". Such a region is rejected.
            string str = @"^[0]{6}|[1]{6}|[2]{6}|[3]{6}|[4]{6}|[5]{6}|[6]{6}|[7]{6}|[8]{6}|[9]{6}$";
            if (Regex.IsMatch(dateInf, str))//没有验证通过
                return false;
            // A 15-digit number holds a two-digit year at index 6, prefixed with 19. An 18-digit
            // number holds the full yyyyMMdd at index 6.
            string dateTemp = cardId.Length == 15 ? "19" + cardId.Substring(6, 6) : cardId.Substring(6, 8);
            if (!isDateStr(dateTemp))//不是有效的日期格式
                return false;
            return true;
        }

        /// <summary>
        /// 验证身份证位数
        /// </summary>
        /// <param name="cardId">身份证</param>
        /// <returns>是否是身份证</returns>
        private static bool isLength(string cardId)
        {
            return cardId.Trim().Length == 15 || cardId.Trim().Length == 18;
        }

        /// <summary>
        /// 验证是否身份证类型，
        /// </summary>
        /// <param name="cardId">身份证</param>
        /// <returns>是否是身份证</returns>
        private static bool isLike(string cardId)
        {
            return Regex.IsMatch(cardId, @"^[\d]{15}([\d]{2}[\dxX])?$");
        }

        /// <summary>
        /// 判断是否是有效的出生日期(yyyyMMdd)
        /// </summary>
        /// <param name="dateStr">出生日期</param>
        /// <returns>有效返回true否则返回false</returns>
        private static bool isDateStr(string dateStr)
        {
            // Unlike the DateTime class version, this one has no digit check. Its only caller
            // passes digits already accepted by isLike.
            if (dateStr.Trim() == "" || dateStr.Trim().Length < 8)
                return false;
            int year = int.Parse(dateStr.Substring(0, 4));
            int mont = int.Parse(dateStr.Substring(4, 2));
            int dirs = int.Parse(dateStr.Substring(6, 2));
            // The same date rules apply as elsewhere: years 1900 to 3000, no day 31 in short
            // months, and day 29 of February only in leap years.
            if (year < 1900 || year > 3000)
                return false;
            if ((mont <= 0) || (mont > 12))
                return false;
            if ((dirs <= 0) || (dirs > 31))
                return false;
            if (isSmallMonth(mont) && dirs == 31)
                return false;
            if (mont == 2)//判断是闰年
            {
                if (isLeapyear(year) && (dirs > 29)) return false;
                else if (!isLeapyear(year) && dirs >= 29) return false;
            }
            return true;
        }

        /// <summary>
        /// 判断是否是小月
        /// </summary>
        /// <param name="month">月</param>
        /// <returns>如果是小月则返回true否则返回false</returns>
        private static bool isSmallMonth(int month)
        {
            switch (month)
            {
                case 4:
                case 6:
                case 9:
                case 11:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 判断是否闰年
        /// </summary>
        /// <param name="year">年</param>
        /// <returns>如果是闰年返回true否则返回false</returns>
        private static bool isLeapyear(int year)
        {
            // Gregorian rule in one expression: 2000 is true, 1900 is false, and 2012 is true.
            return (year % 4 == 0 && year % 100 != 0) || year % 400 == 0;
        }
    }
}
