/*
 * Reads the T_RETURN part of an ERP reply. The list class maps each repeated item element to a
 * T_RETURN_Model, whose string properties take the child elements of the same names. Elements
 * absent from the XML leave their property null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BraveRel.Model.OpenModel.ZalreRel
{
    /// <summary>
    /// Wrapper whose ItemList collects every item element found directly inside the mapped parent
    /// element.
    /// </summary>
    public class T_RETURN_Model_List
    {
        [XmlElement(ElementName = "item")]
        public List<T_RETURN_Model> ItemList { get; set; }
    }
    /// <summary>
    /// Holds one returned message row. Every field is a string, so values such as NUMBER or ROW
    /// stay as text and must be parsed by whoever reads them.
    /// </summary>
    public class T_RETURN_Model
    {
        [XmlElement(ElementName = "TYPE")]
        public string TYPE { get; set; }

        [XmlElement(ElementName = "ID")]
        public string ID { get; set; }

        [XmlElement(ElementName = "NUMBER")]
        public string NUMBER { get; set; }

        [XmlElement(ElementName = "MESSAGE")]
        public string MESSAGE { get; set; }

        [XmlElement(ElementName = "LOG_NO")]
        public string LOG_NO { get; set; }

        [XmlElement(ElementName = "LOG_MSG_NO")]
        public string LOG_MSG_NO { get; set; }

        [XmlElement(ElementName = "MESSAGE_V1")]
        public string MESSAGE_V1 { get; set; }

        [XmlElement(ElementName = "MESSAGE_V2")]
        public string MESSAGE_V2 { get; set; }

        [XmlElement(ElementName = "MESSAGE_V3")]
        public string MESSAGE_V3 { get; set; }

        [XmlElement(ElementName = "MESSAGE_V4")]
        public string MESSAGE_V4 { get; set; }

        [XmlElement(ElementName = "PARAMETER")]
        public string PARAMETER { get; set; }

        [XmlElement(ElementName = "ROW")]
        public string ROW { get; set; }

        [XmlElement(ElementName = "FIELD")]
        public string FIELD { get; set; }

        [XmlElement(ElementName = "SYSTEM")]
        public string SYSTEM { get; set; }
    }
}
