/*
 * Reads the Description and Code attributes placed on enum fields. The single-value methods find
 * the field whose name equals the value's ToString text. Description falls back to that name, and
 * Code falls back to an empty string. EnumToList walks every value of an enum type and packs its
 * name, integer value, description and code into EnumberEntity records. GeSaveDesctionByValue then
 * searches those records by integer value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.Comm
{
    /// <summary>
    /// 此为枚举扩展类，可以获取枚举描述及所有枚举的描述
    /// </summary>
    public static class EnumData
    {
        /// <summary>
        /// 枚举扩展函数获取枚举类型的描述属性（Description）
        /// </summary>
        public static string GetEnumDescription(this Enum enumValue)
        {
            // A value with no matching field makes GetField return null, and the
            // NullReferenceException is caught here, giving "". For example, (SomeEnum)99 gives
            // ToString "99", and no field has that name.
            try
            {
                string value = enumValue.ToString();
                object[] objs =
                    enumValue.GetType().GetField(value).GetCustomAttributes(typeof(DescriptionAttribute), false);

                //有定义描述属性（Description）才返回值，否则返回枚举转换的字符串   
                if ((objs == null) || (objs.Length == 0))
                    return value;
                // Only the first Description attribute found is used.
                var summary = (DescriptionAttribute)objs[0];
                return summary.Description;
            }
            catch { return ""; }
        }
        /// <summary>
        /// 枚举扩展函数获取枚举类型的编码属性（Code）
        /// </summary>
        public static string GetEnumCode(Enum enumValue)
        {
             // Unlike GetEnumDescription, this is not an extension method and must be called as
             // EnumData.GetEnumCode(value). Failures and missing attributes both give "".
             try
            {
                string value = enumValue.ToString();
                object[] objs =
                    enumValue.GetType().GetField(value).GetCustomAttributes(typeof(CodeAttribute), false);

                //有定义编码属性（Code）才返回值，否则返回空字符串   
                if ((objs == null) || (objs.Length == 0))
                    return "";
                var summary = (CodeAttribute)objs[0];
                return summary.Code;
            }
            catch { return ""; }
        }
        /// <summary>
        /// 枚举扩展函数获取枚举类型的所有属性
        /// </summary>
        public static List<EnumberEntity> EnumToList<T>()
        {
            List<EnumberEntity> lists = new List<EnumberEntity>();
            // T must be an enum type, otherwise Enum.GetValues throws ArgumentException.
            foreach (var value in Enum.GetValues(typeof(T)))
            {
                EnumberEntity entity = new EnumberEntity();
                object[] objstr =
                  value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), true);
                // When a field has no Description, Desction is left unset rather than filled with
                // the name.
                if (objstr != null && objstr.Length > 0)
                {
                    DescriptionAttribute att = objstr[0] as DescriptionAttribute;
                    entity.Desction = att.Description;

                }
                object[] objs =
                value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CodeAttribute), true);
                if (objs != null && objs.Length > 0)
                {
                    CodeAttribute att = objs[0] as CodeAttribute;
                    entity.Code = att.Code;

                }
                // Convert.ToInt32 throws OverflowException for an enum whose underlying type holds
                // values beyond the int range.
                entity.EnumValue = Convert.ToInt32(value);
                entity.EnumName = value.ToString();

                lists.Add(entity);
            }
            return lists;
        }
        /// <summary>
        /// 根据枚举类型，返回枚举的描述
        /// </summary>
        /// <param name="iVal"></param>
        /// <returns></returns>
        public static string GeSaveDesctionByValue<T>(int iVal)
        {
            // Rebuilds the full list on every call. The first entry with a matching value wins,
            // and no match returns an empty string.
            var enumlist = EnumToList<T>();
            foreach (var tp in enumlist)
            {
                if (tp.EnumValue == iVal)
                    return tp.Desction;
            }
            return string.Empty;

        }
    }
}
