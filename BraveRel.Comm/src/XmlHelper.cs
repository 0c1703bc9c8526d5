/*
 * Static helpers that load an XML file into a DataTable through a DataSet, and turn objects into
 * XML strings and back with XmlSerializer.
 */
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BraveRel.Comm
{
    /// <summary>
    /// Xml帮助类
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// 读取Xml文件为DataTable：根节点下每个同名子节点为一行，其属性/子节点为列（DataSet.ReadXml 的第一张表）；
        /// 文件中没有行时返回空表
        /// </summary>
        public static DataTable Xml2DataTable(string xmlPath)
        {
            DataSet ds = new DataSet();
            // Backslashes become the platform separator, so Windows-style paths also open on Unix.
            ds.ReadXml(xmlPath.Replace('\\', Path.DirectorySeparatorChar));
            // ReadXml may infer several tables from the file; only the first is returned.
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        /// <summary>
        /// 对象序列化为Xml字符串（XmlSerializer，UTF-8 声明）
        /// </summary>
        public static string SerializeToXML(object obj)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                // UTF8Encoding(false) writes no byte-order mark, so the decoded string starts with
                // the XML declaration and not a BOM character.
                using (XmlWriter writer = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    // The writer is disposed before ToArray so that all buffered output has been
                    // flushed into the stream.
                    serializer.Serialize(writer, obj);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// Xml字符串反序列化为对象
        /// </summary>
        public static T XmlToDeserialize<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                // Malformed XML makes Deserialize throw InvalidOperationException.
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
