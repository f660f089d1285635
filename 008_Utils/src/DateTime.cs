/*
 * Converts and checks the app's compact date strings, which are digits in yyyyMMdd form optionally
 * followed by HHmm or HHmmss, and their hyphen-and-colon display form. isDateStr gates toLong,
 * compare and addDays, which return an empty string when it fails. isDateStr in turn relies on
 * Text.isNumber, isSmallMonth and isLeapyear. Because the class is itself named DateTime, every
 * framework date value is written as System.DateTime.
 */
using System;
using System.Text;
namespace Utils
{
    /// <summary>
    /// 日期时间类
    /// 1.转换日期格式　2011-06-01 01:01:01 与 20110601010101相互转换
    /// 2.比较时间大小 两个时间的大小 小于返回"<" 等于返回"=" 大于返回">"
    /// 3.判断日期格式是否合法
    /// 4.判断是否是闰年
    /// 5.判断月份是大月还是小月
    /// 6.返回当天是星期几
    /// </summary>
    public class DateTime
    {
        /// <summary>
        /// 将短日期格式转成长日期格式
        /// </summary>
        /// <param name="shortDate">短日期格式</param>
        /// <returns>长日期格式(注:短日期格式)</returns>
        public static string toLong(string shortDate)
        {
            if (!isDateStr(shortDate))
                return "";
            string longDate = "";
            StringBuilder temp = new StringBuilder(shortDate);
            try
            {
                // Each insert position already counts the earlier insertions. "20110601010101"
                // becomes "2011-0601010101", then "2011-06-01010101", "2011-06-01 010101",
                // "2011-06-01 01:0101" and finally "2011-06-01 01:01:01". An 8-digit input stops
                // at "2011-06-01" and a 12-digit one at "2011-06-01 01:01".
                if (shortDate.Length >= 8)
                {
                    temp.Insert(4, "-");
                    temp.Insert(7, "-");
                }
                if (shortDate.Length >= 12)
                {
                    temp.Insert(10, " ");
                    temp.Insert(13, ":");
                }
                if (shortDate.Length >= 14)
                {
                    temp.Insert(16, ":");
                }
                longDate = temp.ToString();
                return longDate;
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
        /// 将长日期格式转成短日期格式
        /// </summary>
        /// <param name="longDate">长日期格式(注:2011-06-01 小于8位则认为不是长日期格式)</param>
        /// <returns>短日期格式(注:2011-06-01 如果不是长日期格式就返回传入的短日期格式)</returns>
        public static string toShort(string longDate)
        {
            try
            {
                //去掉短横线和冒号
                longDate = longDate.Replace("-", "");
                // Strips every hyphen, colon and space, so "2011-06-01 01:01:01" gives back
                // "20110601010101". The result is not validated.
                longDate = longDate.Replace(":", "");
                longDate = longDate.Replace(" ", "");
                return longDate;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 短日期格式，与当前日期比较
        /// </summary>
        /// <param name="shortDate">短日期格式</param>
        /// <returns>小于返回"<" 等于返回"=" 大于返回">"否则返回""</returns>
        public static string compare(string shortDate)
        {
            if (!isDateStr(shortDate))
                return "";
            // Only the first eight digits are read, so any time part is ignored.
            int tempYear = int.Parse(shortDate.Substring(0, 4));
            int tempMonth = int.Parse(shortDate.Substring(4, 2));
            int tempDay = int.Parse(shortDate.Substring(6, 2));
            System.DateTime time1 = new System.DateTime(tempYear, tempMonth, tempDay, 0, 0, 0);

            tempYear = System.DateTime.Now.Year;
            tempMonth = System.DateTime.Now.Month;
            tempDay = System.DateTime.Now.Day;
            // Today is rebuilt at midnight, so the comparison is by calendar day only. "<" means
            // shortDate is before today and ">" means after.
            System.DateTime time2 = new System.DateTime(tempYear, tempMonth, tempDay, 0, 0, 0);
            int rs = System.DateTime.Compare(time1, time2);
            if (rs > 0)
                return ">";
            if (rs < 0)
                return "<";
            if (rs == 0)
                return "=";
            return "";
        }

        /// <summary>
        /// 短日期格式，与指定日期比较
        /// </summary>
        /// <param name="shortDate1">短日期格式</param>
        /// <param name="shortDate2">短日期格式被比较</param>
        /// <returns>如果时间１大于时间2返回 >，相等返回 =，小于返回 < ，错误返回 ""</returns>
        public static string compare(string shortDate1, string shortDate2)
        {
            if (!isDateStr(shortDate1) || !isDateStr(shortDate2))
                return "";
            // Both strings are cut to their dates, so two times on the same day give "=". ">"
            // means shortDate1 is later than shortDate2.
            int tempYear = int.Parse(shortDate1.Substring(0, 4));
            int tempMonth = int.Parse(shortDate1.Substring(4, 2));
            int tempDay = int.Parse(shortDate1.Substring(6, 2));
            System.DateTime time1 = new System.DateTime(tempYear, tempMonth, tempDay, 0, 0, 0);

            tempYear = int.Parse(shortDate2.Substring(0, 4));
            tempMonth = int.Parse(shortDate2.Substring(4, 2));
            tempDay = int.Parse(shortDate2.Substring(6, 2));
            System.DateTime time2 = new System.DateTime(tempYear, tempMonth, tempDay, 0, 0, 0);
            int rs = System.DateTime.Compare(time1, time2);
            if (rs > 0)
                return ">";
            if (rs < 0)
                return "<";
            if (rs == 0)
                return "=";
            return "";
        }

        /// <summary>
        /// 短日期格式增加天数，返回短日期格式
        /// </summary>
        /// <param name="shortDate">短日期格式</param>
        /// <param name="days">增加的天数</param>
        /// <returns>增加天数后返回短日期格式</returns>
        public static string addDays(string shortDate, double days)
        {
            if (!isDateStr(shortDate))
                return "";
            string shortDateTo = "";
            int tempYear = int.Parse(shortDate.Substring(0, 4));
            int tempMonth = int.Parse(shortDate.Substring(4, 2));
            int tempDay = int.Parse(shortDate.Substring(6, 2));
            System.DateTime time1 = new System.DateTime(tempYear, tempMonth, tempDay, 0, 0, 0);
            // Negative days move backward. Because time1 starts at midnight and only yyyyMMdd is
            // printed, a fraction below one day leaves the date unchanged. For example, "20110131"
            // plus 1 gives "20110201", and "20120228" plus 1 gives "20120229".
            shortDateTo = time1.AddDays(days).ToString("yyyyMMdd");
            return shortDateTo;
        }

        /// <summary>
        /// 判断是否是pad短日期格式
        /// </summary>
        /// <param name="dateStr">短日期格式</param>
        /// <returns></returns>
        public static bool isDateStr(string dateStr)
        {
            // The length check comes first so that the fixed-position Substring calls below cannot
            // run past the end.
            if (dateStr == null || dateStr.Trim() == "" || dateStr.Trim().Length < 8)
                return false;
            // Text.isNumber refuses anything but digits, so separators or surrounding spaces fail
            // here even though Trim is used above.
            if (!Text.isNumber(dateStr, false))
                return false;
            int year = int.Parse(dateStr.Substring(0, 4));
            int mont = int.Parse(dateStr.Substring(4, 2));
            int dirs = int.Parse(dateStr.Substring(6, 2));
            // Accepted years are 1900 to 3000 inclusive.
            if (year < 1900 || year > 3000)
                return false;
            if ((mont <= 0) || (mont > 12))
                return false;
            if ((dirs <= 0) || (dirs > 31))
                return false;
            // Rejects day 31 for April, June, September and November.
            if (isSmallMonth(mont) && dirs == 31)
                return false;

            if (mont == 2)//判断是闰年
            {
                // February allows day 29 only in leap years: "20120229" passes and "20110229"
                // fails.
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
        public static bool isSmallMonth(int month)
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
        public static bool isLeapyear(int year)
        {
            // Gregorian rule: 2012 is divisible by 4, so true. 1900 is divisible by 100 but not by
            // 400, so false. 2000 is divisible by 400, so true.
            if (year % 4 != 0)
                return false;
            if (year % 100 == 0)
                return year % 400 == 0;
            return true;
        }

        /// <summary>
        /// 获取今天是星期几
        /// </summary>
        /// <returns>星期几</returns>
        public static string getWeek()
        {
            string[] weekdays = new string[] { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
            // DayOfWeek numbers Sunday as 0 through Saturday as 6, which matches the array order
            // starting with 星期日.
            string temp = weekdays[Convert.ToInt32(System.DateTime.Now.DayOfWeek)];
            weekdays = null;
            return temp;
        }
    }
}
