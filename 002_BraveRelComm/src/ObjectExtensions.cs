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
    }
}
