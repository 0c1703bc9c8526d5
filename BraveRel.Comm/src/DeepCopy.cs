/*
 * Makes copies of objects in two ways. ReflectCopy creates a new instance and copies each public
 * property value onto it, so any property holding a reference ends up shared by both objects.
 * SerializeCopy passes the whole object graph through BinaryFormatter in memory, so every type in
 * that graph must be serializable.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;


namespace BraveRel.Comm
{
    /// <summary>
    /// 深拷贝
    /// </summary>
    public class DeepCopy
    {
        /// <summary>
        /// 使用反射工具
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object ReflectCopy(object obj)
        {
            // The type needs a public parameterless constructor, and every public property must be
            // readable and writable, or the call throws.
            Type Old_type = obj.GetType();
            object Copy_obj = Activator.CreateInstance(Old_type);
            foreach (var pro in Old_type.GetProperties())
            {
                pro.SetValue(Copy_obj, pro.GetValue(obj));
            }
            return Copy_obj;
        }
        /// <summary>
        /// 使用序列化工具
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object SerializeCopy(object obj)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                BinaryFormatter binary = new BinaryFormatter();
                binary.Serialize(memory, obj);
                // Rewinds to the first written byte so Deserialize reads the whole graph.
                memory.Position = 0;
                return binary.Deserialize(memory);
            }
        }


    }
}
