/*
 * XML response shape: XmlRoot maps the document element root to ErpApiResponse, and each
 * XmlElement attribute binds a child element by its exact upper-case name, so renaming a property
 * leaves the mapping intact.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace BraveRel.Model.OpenModel.ZalreRel
{
    [XmlRoot(ElementName = "root")]
    public class ErpApiResponse
    {
        [XmlElement(ElementName = "E_DELIVERY_ORDER")]
        public string E_DELIVERY_ORDER { get; set; }
        [XmlElement(ElementName = "E_MSG")]
        public string E_MSG { get; set; }
        [XmlElement(ElementName = "E_VBELN")]
        public string E_VBELN { get; set; }
        [XmlElement(ElementName = "T_DELIVERY_ORDERS")]
        public DELIVERY_ORDERS_Model_List T_DELIVERY_ORDERS { get; set; }

        [XmlElement(ElementName = "T_RETURN")]
        public T_RETURN_Model_List T_RETURN { get; set; }

    }

    public class DELIVERY_ORDERS_Model_List
    {
        /// <summary>
        /// Each repeated item element under T_DELIVERY_ORDERS becomes one list entry.
        /// </summary>
        [XmlElement(ElementName = "item")]
        public List<DELIVERY_ORDERS_Model> ItemList { get; set; }
    }
}
