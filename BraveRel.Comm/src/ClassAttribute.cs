/*
 * Maps property names to their [Description] text for use as field titles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace BraveRel.Comm
{
    /// <summary>
    /// 类型的特性信息
    /// </summary>
    public static class ClassAttribute
    {
        /// <summary>
        /// 带 [Description] 的公共属性：属性名 -> 描述文字（字段标题）
        /// </summary>
        public static Dictionary<string, string> GetPropertieName(Type type)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(property, typeof(DescriptionAttribute));
                // Properties without a Description are skipped. For duplicate names, only the
                // first one returned by reflection is kept. For example, a Name property marked 名称
                // gives Name → 名称.
                if (description != null && !result.ContainsKey(property.Name))
                {
                    result.Add(property.Name, description.Description);
                }
            }
            return result;
        }
    }
}
