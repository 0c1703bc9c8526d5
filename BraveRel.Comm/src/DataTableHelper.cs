/*
 * Converts between DataTable rows and objects by reflection. Reading maps each column to the
 * property of the same name through ChangeType; writing builds one column per readable property.
 * Values that match no conversion rule go to Convert.ChangeType, which throws for incompatible
 * types, so one mismatched column aborts the whole list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace BraveRel.Comm
{
    /// <summary>
    /// DataTable 与实体互转。Columns are matched to public writable properties by name, without
    /// regard to case; a DBNull or a column with no property leaves the property at its default.
    /// </summary>
    public static class DataTableHelper
    {
        /// <summary>
        /// DataTable 转为实体集合（null 得空集合）
        /// </summary>
        public static List<T> DataTableToList<T>(this DataTable dt) where T : new()
        {
            List<T> list = new List<T>();
            if (dt == null)
            {
                return list;
            }
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(DataRowToModel<T>(dr));
            }
            return list;
        }

        /// <summary>
        /// DataRow 转为实体（null 得 default(T)）
        /// </summary>
        public static T DataRowToModel<T>(this DataRow dr) where T : new()
        {
            if (dr == null)
            {
                return default(T);
            }
            T model = new T();
            DataColumnCollection columns = dr.Table.Columns;
            foreach (PropertyInfo pi in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Read-only properties and indexers are skipped, so computed properties never
                // block the mapping.
                if (!pi.CanWrite || pi.GetIndexParameters().Length > 0 || !columns.Contains(pi.Name))
                {
                    continue;
                }
                object value = dr[pi.Name];
                if (value == null || value == DBNull.Value)
                {
                    continue;
                }
                // The property type chooses the conversion, and a nullable property is filled
                // through its underlying type.
                pi.SetValue(model, ChangeType(value, pi.PropertyType), null);
            }
            return model;
        }

        /// <summary>
        /// 实体集合转为 DataTable：每个公共可读属性一列（按声明顺序，可空类型取其基础类型），每个实体一行
        /// </summary>
        public static DataTable ListToDataTable<T>(this IList<T> list)
        {
            DataTable dt = new DataTable(typeof(T).Name);
            List<PropertyInfo> props = new List<PropertyInfo>();
            foreach (PropertyInfo pi in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!pi.CanRead || pi.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                Type type = Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType;
                // Enums become columns of their underlying integer type, so a table built here
                // maps back through ChangeType's numeric enum branch.
                dt.Columns.Add(pi.Name, type.IsEnum ? Enum.GetUnderlyingType(type) : type);
                props.Add(pi);
            }
            if (list == null)
            {
                // A null list still yields the table with all its columns and no rows.
                return dt;
            }
            foreach (T item in list)
            {
                DataRow dr = dt.NewRow();
                foreach (PropertyInfo pi in props)
                {
                    object value = pi.GetValue(item, null);
                    if (value != null && value.GetType().IsEnum)
                    {
                        value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
                    }
                    // Null values, including empty nullable properties, are written as DBNull.
                    dr[pi.Name] = value ?? DBNull.Value;
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        private static object ChangeType(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            // Values already of the target type pass through unchanged, for example an int column
            // into an int? property.
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            if (target == typeof(string))
            {
                return value.ToString();
            }
            if (target == typeof(Guid))
            {
                // Guids come from 16-byte arrays or from their text form; malformed text throws
                // FormatException.
                return value is byte[] ? new Guid((byte[])value) : new Guid(value.ToString());
            }
            if (target.IsEnum)
            {
                // Text is parsed as a member name, case-sensitively. Numbers go through
                // Enum.ToObject, so a column value of 2 gives the member numbered 2, even if no
                // such member is declared.
                return value is string ? Enum.Parse(target, (string)value) : Enum.ToObject(target, Convert.ToInt64(value));
            }
            if (target == typeof(bool) && value is string)
            {
                string s = ((string)value).Trim();
                // Text 1 or true in any case, after trimming, gives true, and any other text gives
                // false. Numeric columns skip this branch and reach Convert.ChangeType, where any
                // nonzero value is true.
                return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            return Convert.ChangeType(value, target);
        }
    }
}
