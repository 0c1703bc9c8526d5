/*
 * Reads string values from utility.config in the WebConfiguration\Configuration folder under the
 * application base directory. Each call reloads and parses the file with comments skipped. A load
 * failure makes GetXmlDocument return null, which the readers turn into an empty list or an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace BraveRel.WebService
{
    public class GetConfigValue
    {
        /// <summary>
        /// Resolved once when the type is initialised, so the file location is fixed for the life
        /// of the process.
        /// </summary>
        private static string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebConfiguration\\Configuration\\utility.config");

        public static XmlDocument GetXmlDocument()
        {
            try
            {
                XmlDocument _doc = new XmlDocument();
                XmlReaderSettings _setting = new XmlReaderSettings();
                _setting.IgnoreComments = true;
                using (XmlReader _reader = XmlReader.Create(path, _setting))
                {
                    _doc.Load(_reader);
                }
                return _doc;
            }
            catch { }
            return null;
        }

        public static List<string> GetListValue(string TagName)
        {
            List<string> values = new List<string>();
            XmlDocument doc = GetXmlDocument();
            if (doc != null && TagName != "")
            {
                XmlNodeList nodes = doc.GetElementsByTagName(TagName);
                foreach (XmlNode node in nodes)
                {
                    // An element contributes its value attribute only when its key attribute
                    // differs from the tag name itself.
                    if (node.Attributes["key"].Value != TagName)
                    {
                        values.Add(node.Attributes["value"].Value);
                    }
                }
                return values;
            }
            return values;
        }



        public static string GetValue(string TagName)
        {
            XmlDocument doc = GetXmlDocument();
            if (doc != null && TagName != "")
            {
                XmlNodeList nodes = doc.GetElementsByTagName(TagName);
                foreach (XmlNode node in nodes)
                {
                    if (node.Attributes["key"].Value != TagName)
                    {
                        // Returns the value of the first qualifying element. If none qualifies, or
                        // the document could not load, the result is an empty string.
                        return node.Attributes["value"].Value;
                    }
                }
            }
            return string.Empty;
        }
    }
}
