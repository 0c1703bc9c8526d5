/*
 * Encodes non-negative longs as base-62 text and decodes them back. Both directions use one
 * alphabet, so Str2Long(Long2Str(n)) returns n.
 */
using System;
using System.Text;

namespace BraveRel.Comm
{
    /// <summary>
    /// 短链接编号：long 与 62进制字符串（0-9a-zA-Z）互转，如 61 得 "Z"，62 得 "10"
    /// </summary>
    public static class ShortUrlHelper
    {
        private const string Chars = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// long 转为62进制字符串（负数不支持）
        /// </summary>
        public static string Long2Str(long value)
        {
            if (value < 0)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            if (value == 0)
            {
                return "0";
            }
            StringBuilder sb = new StringBuilder();
            while (value > 0)
            {
                // Digits come out least significant first and are inserted at the front. For 125
                // the digits are 1 and then 2, giving "21" (2×62+1).
                sb.Insert(0, Chars[(int)(value % 62)]);
                value /= 62;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 62进制字符串转回 long（Long2Str 的逆运算）；含其他字符时抛出FormatException
        /// </summary>
        public static long Str2Long(string value)
        {
            long result = 0;
            foreach (char c in value)
            {
                // The lookup is case-sensitive: "a" is 10 and "A" is 36. An empty string gives 0.
                int index = Chars.IndexOf(c);
                if (index < 0)
                {
                    throw new FormatException("不是短链接编号：" + value);
                }
                // checked turns a value beyond long.MaxValue into an OverflowException instead of
                // letting it wrap.
                result = checked(result * 62 + index);
            }
            return result;
        }
    }
}
