/*
 * Holds one delivery-order row as XML elements. XmlSerializer writes each string property under
 * the element name in its attribute, so renaming a property leaves the wire name unchanged.
 */
using System.Xml.Serialization;

namespace BraveRel.Model.OpenModel.ZalreRel
{
    public class DELIVERY_ORDERS_Model
    {
        [XmlElement(ElementName = "E_ORDER_NO")]
        public string E_ORDER_NO { get; set; }

        [XmlElement(ElementName = "POSNR")]
        public string POSNR { get; set; }

        [XmlElement(ElementName = "MATNR")]
        public string MATNR { get; set; }

        [XmlElement(ElementName = "LFIMG")]
        public string LFIMG { get; set; }

        [XmlElement(ElementName = "PSTYV")]
        public string PSTYV { get; set; }
    }
}
