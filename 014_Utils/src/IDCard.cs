using System;
using System.Text;

namespace Utils
{
    using System.Text.RegularExpressions;

    /// <summary>
    /// 身份证验证
    /// </summary>
    public class IDCard
    {
        /// <summary>
        /// 验证等级
        /// 等级越高，验证效果最精准，自然性能越低 [LOW: 业务验证 MID: 常规验证 HIG: 精准验证]
        /// </summary>
        public enum CheckLevel
        {
            LOW, MID, HIG
        }

        /// <summary>
        /// 验证身份证有效性
        /// </summary>
        /// <param name="cardId">身份证号</param>
        /// <param name="checkLevel">验证等级</param>
        /// <returns>验证结果(true：通过, false：失败)</returns>
        public static bool check(string cardId, CheckLevel checkLevel)
        { // 验证器
            cardId = cardId.ToUpper();
            if (!isLike(cardId)){ // 格式是否可以[长度 || 数字构成]
                return false;
            }
            if (!isLength(cardId)){ //位数检查
                return false;
            }
            if (checkLevel == CheckLevel.LOW) { // 如果验证级别为低
                return true;
            }

            if (!isFormat(cardId)){ // 常规验证，地址与日期合法性
                return false;
            }
            if (checkLevel == CheckLevel.MID || cardId.Length == 15){ //中级验证通过 || 15位的身份号无法计算校验码
                return true;
            }
            return getChecknum(cardId.Substring(0, 17)) == cardId.Substring(17);
        } // End public static bool check(string cardId, CheckLevel checkLevel)


        /// <summary>
        /// 身份证解析
        /// </summary>
        /// <param name="cardId">身份证号</param>
        /// <returns>regionId[地域编号]  birthday[生日]  sex[性别 1：男 2：女]</returns>
        public static bool parser(string cardId, ref string regionId, ref string birthday, ref string sex)
        {
            cardId = cardId.ToUpper();
            if (!check(cardId, CheckLevel.LOW))
            {
                return false;
            }
            regionId = cardId.Substring(0, 6);
            if (cardId.Length == 18){
                birthday = cardId.Substring(6, 8);
                sex = cardId.Substring(16, 1);
            }else if (cardId.Length == 15){
                birthday = "19" + cardId.Substring(6, 6);
                sex = cardId.Substring(14, 1);
            }
            if (int.Parse(sex) % 2 == 0){ //最后一位：偶数为女，奇数为男[1：男 2：女]
                sex = "2";
            }else{
                sex = "1";
            }
            return true;
        } // End public static bool parser(string cardId, ref string regionId, ref string birthday, ref string sex)


        /// <summary>
        /// 15位转18位身份证号
        /// </summary>
        /// <param name="cardId15">15位身份证号</param>
        /// <returns>18位身份号[不合法为空字符串]</returns>
        public static string toCardId18(string cardId15)
        {
            if (cardId15.Trim().Length != 15 || !check(cardId15, CheckLevel.HIG))
            {
                return "";
            }
            string result = "";
            StringBuilder cardId18 = new StringBuilder(cardId15);
            try {
                cardId18.Insert(6, "19");
                cardId18.Append(getChecknum(cardId18.ToString()));
                result = cardId18.ToString();
            }
            finally {
                cardId18 = null;
            }
            return result;
        } // End public static string toCardId18(string cardId15)


        /// <summary>
        /// 计算身份证最后一位验证
        /// </summary>
        /// <param name="cardId17">前17位数字</param>
        /// <returns>第18位校验数字[计算不合法为空串]</returns>
        private static string getChecknum(string cardId17)
        { // 根据前17位[身份证17位] 获得 最后一位[第18位校验位]
            if (cardId17.Trim().Length != 17)
            { // 身份证构成不合法
                return "";
            }
            int total = 0;
            int temp = 0;
            for (int i = 0; i < 17; i++)
            {
                temp = int.Parse(cardId17.Substring(i, 1));
                int weight = (i + 1) % 10;
                switch (weight)
                { // 匹配乘数因子
                    case 0: 
                        total += temp * 3; break;
                    case 1: 
                        total += temp * 7; break;
                    case 2: 
                        total += temp * 9; break;
                    case 3:
                        total += temp * 10; break;
                    case 4: 
                        total += temp * 5; break;
                    case 5: 
                        total += temp * 8; break;
                    case 6: 
                        total += temp * 4; break;
                    case 7: 
                        total += temp * 2; break;
                    case 8: 
                        total += temp; break;
                    case 9: 
                        total += temp * 6; break;
                }
            }
            string check = "";
            switch (total % 11) {
                case 0: check = "1"; break;
                case 1: check = "0"; break;
                case 2: check = "X"; break;
                case 3: check = "9"; break;
                case 4: check = "8"; break;
                case 5: check = "7"; break;
                case 6: check = "6"; break;
                case 7: check = "5"; break;
                case 8: check = "4"; break;
                case 9: check = "3"; break;
                case 10: check = "2"; break;
            }
            return check;
        } // End private static string getChecknum(string cardId17)


        /// <summary>
        /// 常规验证，地址与日期合法性
        /// </summary>
        /// <param name="cardId">身份证号</param>
        /// <returns></returns>
        private static bool isFormat(string cardId)
        {
            // 地域检查：6位相同数字不合法
            string regionId = cardId.Substring(0, 6);
            string regionReg = @"^[0]{6}|[1]{6}|[2]{6}|[3]{6}|[4]{6}|[5]{6}|[6]{6}|[7]{6}|[8]{6}|[9]{6}$";
            if (Regex.IsMatch(regionId, regionReg))
            {
                return false;
            }

            string birthday = cardId.Length == 15 ? "19" + cardId.Substring(6, 6) : cardId.Substring(6, 8); 
            if (!isDateStr(birthday))
            { // 日期不合法
                return false;
            }
            return true;
        } // End private static bool isFormat(string cardId)


        /// <summary>
        /// 验证身份证构成长度
        /// </summary>
        /// <param name="cardId">身份证号</param>
        /// <returns></returns>
        private static bool isLength(string cardId)
        {
            return cardId.Trim().Length == 15 || cardId.Trim().Length == 18;
        } // End private static bool isLength(string cardId)


        /// <summary>
        /// 验证身份证格式
        /// </summary>
        /// <param name="cardId">身份证号</param>
        /// <returns>验证结果</returns>
        private static bool isLike(string cardId)
        {
            string pattern = @"^[\d]{15}([\d]{2}[\dxX])?$";
            return Regex.IsMatch(cardId, pattern);
        } // End private static bool isLike(string cardId)


        /// <summary>
        /// 验证是否日期字符串[yyyyMMdd]
        /// </summary>
        /// <param name="dateStr">日期字符串</param>
        /// <returns>验证结果</returns>
        private static bool isDateStr(string dateStr)
        {
            if (dateStr.Trim() == "" || dateStr.Trim().Length < 8)
            { // Input date is null or error!
                return false;
            }
            int year = int.Parse(dateStr.Substring(0, 4));
            int month = int.Parse(dateStr.Substring(4, 2));
            int day = int.Parse(dateStr.Substring(6, 2));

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
            if (isSmallMonth(month) && day == 31)
            {
                return false;
            }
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
        } // End private static bool isDateStr(string dateStr)


        /// <summary>
        /// 是否小月[4月、6月、9月、11月]
        /// </summary>
        /// <param name="month">月份</param>
        /// <returns></returns>
        private static bool isSmallMonth(int month)
        { // 小月份：4月、6月、9月、11月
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
        } // End private static bool isSmallMonth(int month)


        /// <summary>
        /// 是否闰年
        /// </summary>
        /// <param name="year">年份</param>
        /// <returns></returns>
        private static bool isLeapyear(int year)
        {
            return (year % 4 == 0) && (year % 100 != 0) || (year % 400 == 0);
        } // End private static bool isLeapyear(int year)

    }
}
