/*
 * Reads and writes object properties by name through reflection. Missing or null values come back
 * as empty strings, and unknown names are ignored on write.
 */
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.Comm
{
    public class ObjectHelper
    {
        public static Dictionary<string, object> GetPropertyNameValue<T>(T obj)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            if (obj == null)
            {
                return result;
            }

            // Uses the runtime type, so a derived object passed as a base T still yields all its
            // public properties. The ContainsKey check keeps the first of any same-named
            // properties, such as one hidden with new, so Add doesn't throw.
            foreach (var item in obj.GetType().GetProperties())
            {
                if (!result.ContainsKey(item.Name))
                {
                    result.Add(item.Name, item.GetValue(obj, null));
                }
            }
            return result;
        }

        public static object GetPropertyValue<T>(T obj, string propertyname)
        {
            // Unlike GetPropertyNameValue this looks up typeof(T), so a property declared only on
            // the runtime subtype is not found. That case returns string.Empty, the same value a
            // null property gives.
            var propertyInfo = typeof(T).GetProperty(propertyname);
            if (propertyInfo == null)
            {
                return string.Empty;
            }

            var result = propertyInfo.GetValue(obj, null);
            if (result == null)
            {
                return string.Empty;
            }

            return result;
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="propertyname"></param>
        /// <param name="value"></param>
        public static void SetPropertyValue<T>(T obj, string propertyname, object value)
        {
            var propertyInfo = typeof(T).GetProperty(propertyname);
            if (propertyInfo != null)
            {
                propertyInfo.SetValue(obj, value);
            }
        }
    }
}
