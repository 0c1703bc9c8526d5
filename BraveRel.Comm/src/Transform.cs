/*
 * Converts loosely typed input into typed values and formats values back into text. The TransXxx
 * parsers share one pattern: blank or whitespace text, or text the framework's TryParse rejects,
 * yields the caller's default. When no default is given, that is 0, false, DateTime.MinValue or
 * Guid.Empty, and the object overloads parse value.ToString() and give 0 for null. TimeToString
 * turns DateTime.MinValue back into an empty string, so a failed TransDateTime comes out blank.
 * The decimal helpers round away from zero, and the class also holds permission-number constants,
 * a volume conversion and a character filter.
 */
using System;
using System.Text;
using BraveRel.Model.Enum;

namespace BraveRel.Comm
{
    /// <summary>
    /// 转换
    /// </summary>
    public static class Transform
    {
        /// <summary>
        /// 以号命名的非标权限号（NonStandardCheckPower 的 powerNo），Num332 = 332 (PowerNo.ProductVisible)
        /// </summary>
        public static class VisibilityNumCode
        {
            public const long Num332 = 332;
        }

        /// <summary>
        /// 非标权限号（模块开关，NonStandardCheckPower 的 powerNo）
        /// </summary>
        public enum TransModuleTypeControl
        {
            /// <summary>
            /// Values are explicit, so each member keeps its number whatever the declaration order.
            /// </summary>
            AssociationLevelOpen = 2000513,
            WxSmallBusiness = 2000514
        }

        #region int32
        public static int TransInt32(string value)
        {
            return TransInt32(value, 0);
        }
        public static int TransInt32(object value)
        {
            if (value != null)
            {
                return TransInt32(value.ToString(), 0);
            }
            return 0;
        }
        public static int TransInt32(string value, int defaultValue)
        {
            // TryParse writes 0 into result on failure, so the reset to defaultValue is needed;
            // "3000000000" overflows Int32, fails and returns defaultValue. Parsing uses the
            // current culture.
            int result = defaultValue;
            if (!string.IsNullOrWhiteSpace(value))
            {
                if (!Int32.TryParse(value, out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }
        #endregion

        #region Int64
        public static long TransInt64(string value)
        {
            return TransInt64(value, 0);
        }
        public static long TransInt64(object value)
        {
            if (value != null)
            {
                return TransInt64(value.ToString(), 0);
            }
            return 0;
        }
        public static long TransInt64(string value, long defaultValue)
        {
            // Same pattern as TransInt32: "3000000000" parses here, while text past the Int64
            // range returns defaultValue.
            long result = defaultValue;
            if (!string.IsNullOrWhiteSpace(value))
            {
                if (!Int64.TryParse(value, out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }
        #endregion

        #region Bool
        public static bool TransBool(string value)
        {
            return TransBool(value, false);
        }

        public static bool TransBool(string value, bool defaultValue)
        {
            bool result = defaultValue;
            // Boolean.TryParse accepts only "true" or "false", ignoring case and surrounding
            // whitespace; "1" or "yes" return defaultValue.
            if (!string.IsNullOrWhiteSpace(value))
            {
                if (!Boolean.TryParse(value, out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }
        #endregion

        #region Float
        public static float TransFloat(string value)
        {
            return TransFloat(value, 0);
        }
        public static float TransFloat(string value, float defaultValue)
        {
            float result = defaultValue;
            if (!string.IsNullOrWhiteSpace(value))
            {
                // Single.TryParse here and Double.TryParse in TransDouble take the decimal
                // separator from the current culture, so "1,5" and "1.5" can parse differently
                // from one culture to another.
                if (!Single.TryParse(value, out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }
        #endregion

        #region Double
        public static double TransDouble(string value)
        {
            return TransDouble(value, 0);
        }
        public static double TransDouble(string value, double defaultValue)
        {
            double result = defaultValue;
            if (!string.IsNullOrWhiteSpace(value))
            {
                if (!Double.TryParse(value, out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }
        #endregion

        #region Decimal
        public static decimal TransDecimal(string value)
        {
            return TransDecimal(value, 0);
        }
        public static decimal TransDecimal(object value)
        {
            if (value != null) 
            {
                return TransDecimal(value.ToString(), 0);
            }
            return 0;
        }
        public static decimal TransDecimalRound(string value, int dic)
        {
            // Rounds half away from zero: "2.345" with dic 2 gives 2.35, and unparsable text gives
            // 0.
            return Decimal.Round(TransDecimal(value), dic, MidpointRounding.AwayFromZero);
        }
        public static decimal TransDecimal(string value, decimal defaultValue)
        {
            decimal result = defaultValue;
            if (!string.IsNullOrWhiteSpace(value))
            {
                if (!Decimal.TryParse(value, out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }

        #endregion

        #region DateTime
        public static DateTime TransDateTime(string value)
        {
            return TransDateTime(value, DateTime.MinValue);
        }
        public static DateTime TransDateTime(string value, DateTime defaultValue)
        {
            DateTime result = defaultValue;
            if (!string.IsNullOrWhiteSpace(value))
            {
                // The reset matters because TryParse leaves DateTime.MinValue in result on
                // failure, not the caller's default.
                if (!DateTime.TryParse(value, out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }
        #endregion

        #region Guid
        public static Guid TransGuid(string value)
        {
            return TransGuid(value, Guid.Empty);
        }

        public static Guid TransGuid(string value, Guid defaultValue)
        {
            Guid result;
            result = defaultValue;
            if (!string.IsNullOrWhiteSpace(value))
            {
                if (!Guid.TryParse(value, out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }

        #endregion

        #region 时间日期
        /// <summary>
        /// 时间转为字符串
        /// </summary>
        /// <param name="time">时间</param>
        /// <param name="category">类别</param>
        /// <returns></returns>
        public static string TimeToString(DateTime time, TimeTransCategory category = TimeTransCategory.DateTime)
        {
            string result = string.Empty;
            // Both sentinel values, DateTime.MinValue and TimeHelper.SqlMinTime, print as an empty
            // string; the second overload has no such check.
            if (time == DateTime.MinValue || time == TimeHelper.SqlMinTime)
            {
                return result;
            }
            // Categories without "Zbz" use "hh", a 12-hour clock with no AM/PM marker, so 14:05
            // prints as 02:05. The Zbz ones use "HH" and print 14:05. A category not listed leaves
            // the result empty.
            switch (category)
            {
                case TimeTransCategory.YYYYMMDDHHMMSSfff:
                    result = time.ToString("yyyy-MM-dd hh:mm:ss fff");
                    break;
                case TimeTransCategory.YYYYMMDDHHMMSS:
                    result = time.ToString("yyyy-MM-dd hh:mm:ss");
                    break;
                case TimeTransCategory.YYYYMMDDHHMM:
                    result = time.ToString("yyyy-MM-dd hh:mm");
                    break;
                case TimeTransCategory.YYYYMMDDHHMMSSfffZbz:
                    result = time.ToString("yyyy-MM-dd HH:mm:ss fff");
                    break;
                case TimeTransCategory.YYYYMMDDHHMMSSZbz:
                    result = time.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                case TimeTransCategory.YYYYMMDDHHMMZbz:
                    result = time.ToString("yyyy-MM-dd HH:mm");
                    break;
                case TimeTransCategory.YYYYMMDD:
                    result = time.ToString("yyyy-MM-dd");
                    break;
                case TimeTransCategory.YYYYMM:
                    result = time.ToString("yyyy-MM");
                    break;
                case TimeTransCategory.MMDD:
                    result = time.ToString("MM-dd");
                    break;
            }
            return result;
        }
        /// <summary>
        /// 时间转为字符串
        /// </summary>
        /// <param name="time">时间</param>
        /// <param name="category">类别</param>
        /// <param name="dataDelimiter">日期的分隔符</param>
        /// <param name="timeDelimiter">时间的分隔符</param>
        /// <returns></returns>
        public static string TimeToString(DateTime time, TimeTransCategory category,string dataDelimiter,string timeDelimiter = null)
        {
            string result = string.Empty;
            // Null or empty delimiters fall back to "-" and ":". Delimiters are spliced into a
            // custom format string, so characters with format meaning are interpreted: "/" prints
            // the culture's date separator, ":" prints the culture's time separator, and letters
            // such as "d" become specifiers.
            string dataDelimiterStr=string.IsNullOrEmpty(dataDelimiter)?"-":dataDelimiter;
            string timeDelimiterStr = string.IsNullOrEmpty(timeDelimiter) ? ":" : timeDelimiter;
            switch (category)
            {
                case TimeTransCategory.YYYYMMDDHHMMSSfff:
                    // Same hh/HH split as the other overload: non-Zbz categories use a 12-hour
                    // clock.
                    result = time.ToString("yyyy" + dataDelimiterStr + "MM" + dataDelimiterStr + "dd hh" + timeDelimiterStr + "mm" + timeDelimiterStr + "ss fff");
                    break;
                case TimeTransCategory.YYYYMMDDHHMMSS:
                    result = time.ToString("yyyy" + dataDelimiterStr + "MM" + dataDelimiterStr + "dd hh" + timeDelimiterStr + "mm" + timeDelimiterStr + "ss");
                    break;
                case TimeTransCategory.YYYYMMDDHHMM:
                    result = time.ToString("yyyy" + dataDelimiterStr + "MM" + dataDelimiterStr + "dd hh" + timeDelimiterStr + "mm");
                    break;
                case TimeTransCategory.YYYYMMDDHHMMSSfffZbz:
                    result = time.ToString("yyyy" + dataDelimiterStr + "MM" + dataDelimiterStr + "dd HH" + timeDelimiterStr + "mm" + timeDelimiterStr + "ss fff");
                    break;
                case TimeTransCategory.YYYYMMDDHHMMSSZbz:
                    result = time.ToString("yyyy" + dataDelimiterStr + "MM" + dataDelimiterStr + "dd HH" + timeDelimiterStr + "mm" + timeDelimiterStr + "ss");
                    break;
                case TimeTransCategory.YYYYMMDDHHMMZbz:
                    result = time.ToString("yyyy" + dataDelimiterStr + "MM" + dataDelimiterStr + "dd HH" + timeDelimiterStr + "mm");
                    break;
                case TimeTransCategory.YYYYMMDD:
                    result = time.ToString("yyyy" + dataDelimiterStr + "MM" + dataDelimiterStr + "dd");
                    break;
                case TimeTransCategory.YYYYMM:
                    result = time.ToString("yyyy" + dataDelimiterStr + "MM");
                    break;
                case TimeTransCategory.MMDD:
                    result = time.ToString("MM" + dataDelimiterStr + "dd");
                    break;
            }
            return result;
        }
        #endregion

        #region Decimal to String

        public static string DecimalToString(decimal d)
        {
            return DecimalToString(d, string.Empty);
        }

        /// <summary>
        /// 取整
        /// </summary>
        /// <param name="d"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static decimal Round(this decimal d, int dic)
        {
            // Rounding away from zero differs from decimal.Round's default banker's rounding: 2.5
            // with dic 0 gives 3, not 2.
            return decimal.Round(d, dic, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// 取整
        /// </summary>
        /// <param name="d"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static decimal Round(decimal d, int dic,bool isDtZero)
        {
            string dv = string.Empty;
            // With isDtZero, Math.Round first rounds half to even, so 2.345 at dic 2 becomes 2.34
            // before the final away-from-zero pass. The else branch keeps 2.345 and ends at 2.35.
            // The text then goes through FormatDecimalDigit and back through TransDecimal, which
            // gives 0 if that text does not parse.
            if (isDtZero)
            {
                dv = Math.Round(d, dic).ToString().FormatDecimalDigit();
            }
            else
            {
                dv = d.ToString();
            }
            // The result is rounded to dic places.
            return Round(TransDecimal(dv), dic);
        }
        /// <summary>
        /// Decimal to String
        /// </summary>
        /// <param name="d"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string DecimalToString(decimal d, string defaultValue)
        {
            // Zero, including 0.00m, returns defaultValue, so the one-argument overload prints
            // zero as an empty string.
            if (d != 0)
            {
                // "#0.######" keeps at least one integer digit and up to six decimals, dropping
                // trailing zeros: 1.500m gives "1.5", 0.25m gives "0.25" and 1.23456789m gives
                // "1.234568".
                return d.ToString("#0.######");
            }
            return defaultValue;
        }

        /// <summary>
        /// Decimal to String
        /// </summary>
        /// <param name="d"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static string DecimalRoundToString(decimal d,int dic = 2)
        {
            // Rounds half away from zero to dic places (2 by default, so 1.005 becomes 1.01)
            // before the text is passed to FormatDecimalDigit.
            return Math.Round(d, dic, MidpointRounding.AwayFromZero).ToString().FormatDecimalDigit();
        }

        #endregion

        #region 体积换算
        /// <summary>
        /// 立方厘米换算为立方米
        /// </summary>
        /// <param name="volumeCm"></param>
        /// <returns></returns>
        public static decimal CubicCMToCubicM(decimal volumeCm)
        {
            if (volumeCm == 0)
                return 0;
            // One cubic metre is 1,000,000 cubic centimetres, so 2,500,000 gives 2.5, and decimal
            // keeps small results exact, with 1 giving 0.000001.
            return volumeCm / 1000 / 1000;
        }
        #endregion

        #region RemoveEmoji
        /// <summary>
        /// 去掉字符串中的表情
        /// </summary>
        /// <param name="str">要除去表情的字符串</param>
        /// <returns>去掉表情后的字符串</returns>
        public static string FilterEmoji(string str)
        {
            // preStr keeps the original text, so the loop index stays valid while str shrinks.
            // Replace removes every occurrence of a matched character at once, and a null str
            // throws at preStr.Length.
            string preStr = str;
            for (int i = 0; i < preStr.Length; i++)
            {
                char ch = preStr[i];
                // Each UTF-16 char is encoded on its own as UTF-32 and dropped when its first two
                // bytes equal the two compared values.
                byte[] byteCh = Encoding.UTF32.GetBytes(ch.ToString());
                if (byteCh[0].ToString() == "253" && byteCh[1].ToString() == "255")
                {
                    str = str.Replace(ch.ToString(), "");
                }
            }
            return str;
        }
        #endregion
    }
}
