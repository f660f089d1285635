/*
 * Converts and checks date strings made of digits, in the compact yyyyMMdd[HHmmss] form and the
 * punctuated yyyy-MM-dd HH:mm:ss form. isDateStr is the gate for the converting and comparing
 * methods, which return "" when it fails. Only after it passes do they parse year, month and day
 * from the first eight characters and build midnight System.DateTime values. isDateStr relies on
 * Text.isNumber for the all-digits check and on isSmallMonth and isLeapyear for month lengths. The
 * class is itself named DateTime, so the framework type is always written as System.DateTime
 * inside it.
 */
using System;
using System.Text;

namespace Utils
{
    using System.Text;

    /// <summary>
    /// 日期工具类
    /// 长日期格式
    ///		yyyy-MM-dd HH:mm:ss
    /// 短日期格式
    ///		yyyyMMddHHmmss
    /// 其他格式需转化为:yyyyMMdd格式
    ///		如：20080101
    /// </summary>
    public class DateTime
    {
        /// <summary>
        /// 短日期转换为长日期
        /// </summary>
        /// <param name="shortDate">短日期字符串</param>
        /// <returns>长日期字符串</returns>
        public static string toLong(string shortDate)
        {
            if (!isDateStr(shortDate))
            {
                return "";
            }
            string result = "";
            // Inserts run left to right, and each position counts the separators already added:
            // "20080101123045" becomes "2008-0101123045", then "2008-01-01123045", then
            // "2008-01-01 123045", then "2008-01-01 12:3045", and finally "2008-01-01 12:30:45".
            StringBuilder date = new StringBuilder(shortDate);
            try{
                // An 8-digit date gets only the dashes and a 12-digit one stops after the minutes,
                // so "200801011230" becomes "2008-01-01 12:30". Lengths in between keep their
                // extra digits unseparated, e.g. "2008010112" gives "2008-01-0112".
                if (shortDate.Length >= 8){
                    date.Insert(4, "-");
                    date.Insert(7, "-");
                }
                if (shortDate.Length >= 12){
                    date.Insert(10, " ");
                    date.Insert(13, ":");
                }
                if (shortDate.Length >= 14){
                    date.Insert(16, ":");
                }
                result = date.ToString();
            }
            finally{
                date = null;
            }
             return result;
        } // End public static string toLong(string shortDate)


        /// <summary>
        /// 长日期转换为短日期
        /// </summary>
        /// <param name="longDate">长日期字符串</param>
        /// <returns>短日期字符串</returns>
        public static string toShort(string longDate)
        {
            // Removes every dash, colon and space, reversing toLong: "2008-01-01 12:30:45" gives
            // "20080101123045".
            longDate = longDate.Replace("-", "");
            longDate = longDate.Replace(":", "");
            longDate = longDate.Replace(" ", "");
            return longDate;
        }


       /// <summary>
        /// 比较给定的日期和当前日期
        /// </summary>
        /// <param name="shortDate">日期(yyyyMMdd)</param>
        /// <returns> &gt:在当前日期之后 &lt:在当前日期之前 =:同一天</returns>
        public static string compare(string shortDate)
        {
            if (!isDateStr(shortDate))
            {
                return "";
            }
            // Only the first eight characters are used, so any time part of a longer string is
            // ignored and the comparison is by whole day.
            int year = int.Parse(shortDate.Substring(0, 4));
            int month = int.Parse(shortDate.Substring(4, 2));
            int day = int.Parse(shortDate.Substring(6, 2));
            System.DateTime date = new System.DateTime(year, month, day, 0, 0, 0);
            System.DateTime now;
            // Today is rebuilt at midnight so the current time of day does not affect the result.
            year = System.DateTime.Now.Year;
            month = System.DateTime.Now.Month;
            day = System.DateTime.Now.Day;
            now = new System.DateTime(year, month, day, 0, 0, 0);

            // For example, if today is 20080101, then "20080102" gives ">", "20071231" gives "<"
            // and "20080101" gives "=".
            int compareValue = System.DateTime.Compare(date, now);
            if (compareValue > 0)
            {
                return ">";
            }
            else if (compareValue < 0)
            {
                return "<";
            }
            else if (compareValue == 0)
            {
                return "=";
            }
            return "";
        } // End public static string compare(string shortDate)


        /// <summary>
        /// 比较两个日期
        /// </summary>
        /// <param name="shortDate1">待比较日期</param>
        /// <param name="shortDate2">比较日期</param>
        /// <returns>&gt:shortDate1在shortDate2之后 &lt:shortDate1在shortDate2之前 =:同一天</returns>
        public static string compare(string shortDate1, string shortDate2)
        {
            if (!isDateStr(shortDate1) || !isDateStr(shortDate2))
            {
                return "";
            }
            // Both dates are reduced to midnight of their day, so "20080101235959" and "20080101"
            // compare as "=".
            int year = int.Parse(shortDate1.Substring(0, 4));
            int month = int.Parse(shortDate1.Substring(4, 2));
            int day = int.Parse(shortDate1.Substring(6, 2));
            System.DateTime date1 = new System.DateTime(year, month, day, 0, 0, 0);

            year = int.Parse(shortDate2.Substring(0, 4));
            month = int.Parse(shortDate2.Substring(4, 2));
            day = int.Parse(shortDate2.Substring(6, 2));
            System.DateTime date2 = new System.DateTime(year, month, day, 0, 0, 0);

            int compareValue = System.DateTime.Compare(date1, date2);
            if (compareValue > 0)
            {
                return ">";
            }
            else if (compareValue < 0)
            {
                return "<";
            }
            else if (compareValue == 0)
            {
                return "=";
            }
            return "";
        } // End public static string compare(string shortDate1, string shortDate2)


        /// <summary>
        /// 日期加天数
        /// </summary>
        /// <param name="shortDate">短日期：yyyyMMdd</param>
        /// <param name="days">天数</param>
        /// <returns>短日期：yyyyMMdd</returns>
        public static string addDays(string shortDate, double days)
        {
            if (!isDateStr(shortDate))
            {
                return "";
            }
            string result = "";
            int year = int.Parse(shortDate.Substring(0, 4));
            int month = int.Parse(shortDate.Substring(4, 2));
            int day = int.Parse(shortDate.Substring(6, 2));

            System.DateTime calcDate = new System.DateTime(year, month, day, 0, 0, 0);
            // days may be negative or fractional: from midnight, 1.5 days lands on the next
            // calendar day. The result is always formatted as eight digits, e.g. "20080228" plus 1
            // gives "20080229".
            result = calcDate.AddDays(days).ToString("yyyyMMdd");
            return result;
        } // End public static string addDays(string shortDate, double days)

        /// <summary>
        /// 验证是否日期字符串
        /// </summary>
        /// <param name="dateStr">日期字符串</param>
        /// <returns></returns>
        public static bool isDateStr(string dateStr)
        {
            // Needs at least eight characters after trimming and, through Text.isNumber, only
            // digits. This also keeps the Substring and int.Parse calls below from failing.
            if (dateStr == null || dateStr.Trim() == "" || dateStr.Trim().Length < 8)
            { //Input date is null or error!
                return false;
            }
            if (!Text.isNumber(dateStr, false)){
                return false;
            }
            int year = int.Parse(dateStr.Substring(0, 4));
            int month = int.Parse(dateStr.Substring(4, 2));
            int day = int.Parse(dateStr.Substring(6, 2));
            
            // The window of 1900 to 3000 is a rule of this method, not of the calendar.
            if (year < 1900 || year > 3000)
            {
                return false;
            }
            if (month <= 0 || month > 12)
            {
                return false;
            }
            if (day <= 0 || day > 31)
            {
                return false;
            }
            // April, June, September and November reject day 31.
            if (isSmallMonth(month) && day == 31)
            {
                return false;
            }
            // February allows day 29 only in leap years: "20000229" passes because 2000 is
            // divisible by 400, and "19000229" fails because 1900 is divisible by 100 but not by
            // 400.
            if (month == 2)
            {
                if (isLeapyear(year) && day > 29)
                { //闰年且输入不符合实际天数不合法
                    return false;
                }
                if (!isLeapyear(year) && day >= 29)
                { //非闰年且输入不符合实际天数不合法
                    return false;
                }
            }
            return true;
        } // End public static bool isDateStr(string dateStr)


        /// <summary>
        /// 是否小月[4月、6月、9月、11月]
        /// </summary>
        /// <param name="month">月份</param>
        /// <returns></returns>
        public static bool isSmallMonth(int month)
        { //小月份：4月、6月、9月、11月
            switch (month)
            {
                case 4: 
                    return true;
                case 6: 
                    return true;
                case 9: 
                    return true;
                case 11: 
                    return true;
            }
            return false;
        } // End public static bool isSmallMonth(int month)


        /// <summary>
        /// 是否闰年
        /// </summary>
        /// <param name="year">年份</param>
        /// <returns></returns>
        public static bool isLeapyear(int year)
        {
            // && binds tighter than ||, so this reads as divisible by 4 and not by 100, or
            // divisible by 400.
            return (year % 4 == 0) && (year % 100 != 0) || (year % 400 == 0);
        } // End public static bool isLeapyear(int year)


        /// <summary>
        /// 获取当前星期
        /// </summary>
        /// <returns></returns>
        public static string getWeek()
        {
            string[] WEEK_CN = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
            // DayOfWeek counts from Sunday as 0, which matches the array order starting with
            // Sunday.
            return WEEK_CN[Convert.ToInt32(System.DateTime.Now.DayOfWeek)];
        }



    } // End public class DateTime
}
