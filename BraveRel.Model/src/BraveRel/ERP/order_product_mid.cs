/*
 * Serializable line item of a sales order: which product, its price and count, and whether it is a
 * gift or released. OrderId ties it to an OrderData header. No line total is computed here. An
 * amount such as Price 12.50 × OrderCount 4 = 50.00 is worked out by callers, and the decimal
 * OrderCount allows fractional counts such as 2.5.
 */
using System;

namespace BraveRel.ERP
{
    /// <summary>
    /// 销售明细
    /// </summary>
    [Serializable]
    public class Order_product_mid
    {
        /// <summary>
        /// Backing fields. _release defaults to false, so a new line is unreleased until set, and
        /// _isgift is likewise false by default.
        /// </summary>
        private long _id;
        private long _orderid;
        private long _productid;
        private decimal _price;
        private decimal _ordercount;
        private string _remark;
        private bool _isgift;
        private bool _release;

        public long Id { get { return _id; } set { _id = value; } }

        /// <summary>
        /// IdStr, OrderIdStr and ProductIdStr each give the decimal text of their long id. Each is
        /// recomputed on every read and has no setter.
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }
        /// <summary>
        /// 销售单id
        /// </summary>
        public long OrderId { get { return _orderid; } set { _orderid = value; } }

        public string OrderIdStr { get { return OrderId.ToString(); } }
        /// <summary>
        /// 产品标准
        /// </summary>
        public long ProductId { get { return _productid; } set { _productid = value; } }

        /// <summary>
        /// 产品编号
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 产品型号
        /// </summary>
        public string ModelNum { get; set; }

        public string ProductIdStr { get { return ProductId.ToString(); } }
        /// <summary>
        /// 产品价格
        /// </summary>
        public decimal Price { get { return _price; } set { _price = value; } }
        /// <summary>
        ///  订单件数
        /// </summary>
        public decimal OrderCount { get { return _ordercount; } set { _ordercount = value; } }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get { return _remark; } set { _remark = value; } }
        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool IsGift { get { return _isgift; } set { _isgift = value; } }
        /// <summary>
        /// 是否发布，否则推送ERP时只有此状态为true的销售订单中子产品才会推送至ERP系统
        /// </summary>
        public bool Release { get { return _release; } set { _release = value; } }
    }
}
