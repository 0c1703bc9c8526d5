/*
 * Describes a sales order sent to the ERP as XML rooted at ZB2B_SALES_ORDER_NEW. The header fixes
 * DOC_TYPE, DIVISION and DISTR_CHAN to constant strings and writes T_DELIVERY_ORDERS, T_PARAMETER
 * and T_RETURN as a single space. Their empty setters keep them read/write so XmlSerializer emits
 * them, and any value read back is discarded. Order lines go through the item property as an
 * OrderProListXMLModel, whose list becomes repeated item elements under T_SALES_ORDERS. Each line
 * derives its ITEM_CATEG from IsGift.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace BraveRel.Model.OpenModel.ZalreRel
{
    /// <summary>
    /// 订单同步（新接口，对接 Erp）
    /// </summary>
    [XmlRoot("ZB2B_SALES_ORDER_NEW")]
    public class OrderInfoErpApi
    {
        /// <summary>
        ///     订单类型
        /// </summary>
        [XmlElement(ElementName = "DOC_TYPE")]
        public string DOC_TYPE { get { return "ZDS"; } set { } }

        /// <summary>
        ///     项目类别组
        /// </summary>
        [XmlElement(ElementName = "DIVISION")]
        public string DIVISION { get { return "00"; } set { } }

        /// <summary>
        /// 分销传“10”
        /// </summary>
        [XmlElement(ElementName = "DISTR_CHAN")]
        public string DISTR_CHAN { get { return "10"; } set { } }

        /// <summary>
        /// 销售组织
        /// </summary>
        [XmlElement(ElementName = "SALES_ORG")]
        public string AffCustomeAccount { get; set; }

        /// <summary>
        /// 零售商代码
        /// </summary>
        public string AffCustomeCode { get; set; }

        /// <summary>
        ///     抬头备注
        /// </summary>
        [XmlElement(ElementName = "HEADER_TXT")]
        public string Remark { get; set; }

        /// <summary>
        ///     收货客户代码（经销商代码）
        /// </summary>
        [XmlElement(ElementName = "PARTN_NUMB")]
        public string CustomerCode { get; set; }

        /// <summary>
        ///     客户/促销金额（整单优惠）
        /// </summary>
        [XmlElement(ElementName = "CUPON_VALUE")]
        public decimal PrivilegePrice { get; set; }

        /// <summary>
        ///     B2b 订单号
        /// </summary>
        [XmlElement(ElementName = "B2B_ORDER")]
        public string OrderNo { get; set; }

        /// <summary>
        ///     联系人
        /// </summary>
        public string SalesName { get; set; }

        /// <summary>
        /// OldSumPrice has no XmlElement attribute, and neither do AffCustomeCode, SalesName or
        /// NewSumPrice here. Because each is a public read/write property, it is still serialized
        /// under its own property name.
        /// </summary>
        public decimal OldSumPrice { get; set; }

        /// <summary>
        /// 单行总金额
        /// </summary>
        public decimal NewSumPrice { get; set; }

        /// <summary>
        ///     API订单商品列表
        /// </summary>
        [XmlElement(ElementName = "T_DELIVERY_ORDERS")]
        public string T_DELIVERY_ORDERS { get { return " "; } set { } }

        /// <summary>
        ///     推送Erp预留的参数传送（无）
        /// </summary>
        [XmlElement(ElementName = "T_PARAMETER")]
        public string T_PARAMETER { get { return " "; } set { } }

        /// <summary>
        ///     推送Erp后RFC返回的值经过Webservice再返回当前的参数
        /// </summary>
        [XmlElement(ElementName = "T_RETURN")]
        public string T_RETURN { get { return " "; } set { } }

        /// <summary>
        ///     XML需要推送给Erp的报文
        /// </summary>
        [XmlElement(ElementName = "T_SALES_ORDERS")]
        public OrderProListXMLModel item { get; set; }
    }

    /// <summary>
    /// Wraps the line list so its entries nest inside the T_SALES_ORDERS element instead of sitting
    /// directly under the root.
    /// </summary>
    public class OrderProListXMLModel
    {
        /// <summary>
        /// XmlElement on a list writes each entry as a sibling item element with no extra wrapper.
        /// A null list writes no item elements.
        /// </summary>
        [XmlElement(ElementName = "item")]
        public List<OrderProXMLModel> ProductList { get; set; }
    }

    /// <summary>
    /// Describes one order line. POSNR is sent exactly as the caller sets it, because nothing here
    /// numbers the lines.
    /// </summary>
    public class OrderProXMLModel
    {
        /// <summary>
        /// 序号-满足Erp的要求 20170501
        /// </summary>
        [XmlElement(ElementName = "POSNR")]
        public string POSNR { get; set; }
        /// <summary>
        ///     商品编码
        /// </summary>
        [XmlElement(ElementName = "MATERIAL")]
        public string ProductCode { get; set; }

        /// <summary>
        ///     给推送给ERP提供的区域代号
        /// </summary>
        [XmlElement(ElementName = "PLANT")]
        public string PLANT { get; set; }

        /// <summary>
        ///     商品数量
        /// </summary>
        [XmlElement(ElementName = "ORDER_QTY")]
        public decimal UnitCount { get; set; }

        /// <summary>
        ///     单位名称
        /// </summary>
        [XmlElement(ElementName = "ORDER_UNIT")]
        public string UnitName { get; set; }

        /// <summary>
        ///     项目文本
        /// </summary>
        [XmlElement(ElementName = "COLOR_TXT")]
        public string Remark { get; set; }

        /// <summary>
        ///     商品金额小计（获取不到订单金额时，该金额可为零-仅提供给经销商）
        /// </summary>
        [XmlElement(ElementName = "TOTAL_VALUE")]
        public decimal NewSumPrice { get; set; }

        /// <summary>
        /// 库存地点
        /// </summary>
        [XmlElement(ElementName = "LGORT")]
        public string LGORT { get; set; }

        /// <summary>
        /// 商品单价
        /// </summary>
        [XmlElement(ElementName = "FLASHBUYPRICE")]
        public decimal Price { get; set; }

        /// <summary>
        /// IsGift has no XmlElement attribute, so it is also written as an IsGift element, besides
        /// deciding ITEM_CATEG.
        /// </summary>
        public bool IsGift { get; set; }

        /// <summary>
        /// ZTNN 表示赠品
        /// ZTAN 表示非赠品
        /// </summary>
        [XmlElement(ElementName = "ITEM_CATEG")]
        public string ITEM_CATEG
        {
            // Computed from IsGift on every read. For example, IsGift true gives ZTNN and false
            // gives ZTAN.
            get
            {
                if (IsGift)
                    return "ZTNN";
                return "ZTAN";
            }
            // The empty setter keeps the property read/write, which XmlSerializer needs in order
            // to write it. A value read from XML is dropped and IsGift stays unchanged.
            set { }
        }
    }
}
