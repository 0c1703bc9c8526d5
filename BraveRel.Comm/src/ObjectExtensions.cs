/*
 * Extension methods that turn loosely typed values into int, long, decimal, Guid, bool and
 * DateTime, plus string helpers for formatting, digit checks and masking. Most conversions hand
 * the work to Transform. The object overloads without a default pass the object itself to
 * Transform. The overloads with a default first turn the value into its string or null.
 */
using System;

namespace BraveRel.Comm
{
    /// <summary>
    /// 对象、字符串扩展方法
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// 是否为null或空字符串（对象按ToString判断）
        /// </summary>
        public static bool IsNullOrEmpty(this object obj)
        {
            // DBNull counts as empty, so values read from a DataRow pass this check. Whitespace is
            // not empty. A non-string value such as 0 is judged by its text "0", which is not
            // empty.
            return obj == null || obj == DBNull.Value || obj.ToString().Length == 0;
        }

        /// <summary>
        /// string.Format 的扩展写法："Id='{0}'".FormatWith(id)
        /// </summary>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// 去掉小数末尾多余的0："12.50" 得 "12.5"，"12.00" 得 "12"；非小数原样返回
        /// </summary>
        public static string FormatDecimalDigit(this string value)
        {
            // The dot check protects integers, since without it "100" would lose its zeros. With
            // it, "100.00" trims to "100." and then to "100", because TrimEnd('0') stops at the
            // dot.
            if (string.IsNullOrEmpty(value) || value.IndexOf('.') < 0)
            {
                return value;
            }
            return value.TrimEnd('0').TrimEnd('.');
        }

        /// <summary>
        /// 转为int，null或不能转换时为0
        /// </summary>
        public static int ToInt(this object obj)
        {
            int result;
            // The text form is parsed, so "12.5", a double 3.9 or a value beyond int range all
            // give 0, the same as null.
            if (obj == null || !int.TryParse(obj.ToString(), out result))
            {
                return 0;
            }
            return result;
        }

        /// <summary>
        /// 转为int，同 Transform.TransInt32(object)
        /// </summary>
        public static int TransInt32(this object value)
        {
            return Transform.TransInt32(value);
        }

        /// <summary>
        /// 转为int，同 Transform.TransInt32(string, int)
        /// </summary>
        public static int TransInt32(this string value, int defaultValue)
        {
            return Transform.TransInt32(value, defaultValue);
        }

        /// <summary>
        /// 转为long，同 Transform.TransInt64(object)
        /// </summary>
        public static long TransInt64(this object value)
        {
            return Transform.TransInt64(value);
        }

        /// <summary>
        /// 转为long，不能转换时为 defaultValue
        /// </summary>
        public static long TransInt64(this object value, long defaultValue)
        {
            // A null value is passed on as a null string instead of calling ToString on it, which
            // leaves the fallback to defaultValue to Transform.
            return Transform.TransInt64(value == null ? null : value.ToString(), defaultValue);
        }

        /// <summary>
        /// 转为decimal，同 Transform.TransDecimal(object)
        /// </summary>
        public static decimal TransDecimal(this object value)
        {
            return Transform.TransDecimal(value);
        }

        /// <summary>
        /// 转为decimal，不能转换时为 defaultValue
        /// </summary>
        public static decimal TransDecimal(this object value, decimal defaultValue)
        {
            return Transform.TransDecimal(value == null ? null : value.ToString(), defaultValue);
        }

        /// <summary>
        /// 转为Guid，不能转换时为 Guid.Empty
        /// </summary>
        public static Guid TransGuid(this object value)
        {
            return Transform.TransGuid(value == null ? null : value.ToString());
        }

        /// <summary>
        /// 转为bool，同 Transform.TransBool(string)（只认 true/false）
        /// </summary>
        public static bool TransBool(this object value)
        {
            return Transform.TransBool(value == null ? null : value.ToString());
        }

        /// <summary>
        /// 转为DateTime（DateTime 原样返回），不能转换时同 Transform.TransDateTime(string)
        /// </summary>
        public static DateTime TransDateTime(this object value)
        {
            // A DateTime is returned as is rather than formatted and parsed again, which would
            // drop its sub-second ticks.
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            return Transform.TransDateTime(value == null ? null : value.ToString());
        }

        /// <summary>
        /// 转为DateTime，不能转换时为 defaultValue
        /// </summary>
        public static DateTime TransDateTime(this object value, DateTime defaultValue)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            return Transform.TransDateTime(value == null ? null : value.ToString(), defaultValue);
        }

        /// <summary>
        /// 是否为整数（可带负号），如 "12"、"-3"
        /// </summary>
        public static bool IsNumber(this string value)
        {
            // Only the sign and digits are checked, not the size, so "99999999999" passes here
            // even though ToInt gives 0 for it.
            return !string.IsNullOrEmpty(value) && System.Text.RegularExpressions.Regex.IsMatch(value, @"^-?\d+$");
        }

        /// <summary>
        /// 遮掩中间部分：保留前 startLength、后 endLength 个字符，中间换成 count 个 mask，
        /// 如 "张小三".GetSubStringMid(1, 1, "*", 3) 得 "张***三"，"张三" 得 "张***三"
        /// </summary>
        public static string GetSubStringMid(this string value, int startLength, int endLength, string mask, int count)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Head and tail are clamped so they never overlap. "13812345678".GetSubStringMid(3, 4,
            // "*", 4) gives "138****5678". "AB" with the same arguments gives "AB****", because
            // the head takes both letters and the tail length becomes 0.
            string head = value.Substring(0, Math.Min(startLength, value.Length));
            int tailLength = Math.Min(endLength, value.Length - head.Length);
            string tail = value.Substring(value.Length - tailLength);
            // StringBuilder.Insert with a count repeats mask count times, so the mask length never
            // depends on how many characters were hidden.
            return head + new System.Text.StringBuilder().Insert(0, mask, count) + tail;
        }
    }
}
