/*
 * An attribute on enum fields carries a display string, and GetFieldText reads that string back by
 * reflection, starting from an enum value.
 */
using System;
using System.Reflection;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 枚举显示文本（如微信模板消息的 模板编号|标题）
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescription : Attribute
    {
        private string enumDisplayText;

        public EnumDescription(string enumDisplayText)
        {
            this.enumDisplayText = enumDisplayText;
        }

        /// <summary>
        /// 显示文本
        /// </summary>
        public string EnumDisplayText
        {
            get { return enumDisplayText; }
        }

        /// <summary>
        /// 取枚举值上 EnumDescription 的显示文本；没有该特性时返回空字符串
        /// </summary>
        public static string GetFieldText(object enumValue)
        {
            // ToString gives the member name for a defined value, so GetField finds it; an
            // undefined value gives digits instead, finds no field, and returns empty.
            FieldInfo field = enumValue.GetType().GetField(enumValue.ToString());
            if (field == null)
                return string.Empty;
            object[] attrs = field.GetCustomAttributes(typeof(EnumDescription), false);
            if (attrs == null || attrs.Length == 0)
                return string.Empty;
            // Only the first attribute is read; AttributeUsage leaves AllowMultiple false, so a
            // field holds at most one.
            return ((EnumDescription)attrs[0]).EnumDisplayText;
        }
    }
}
