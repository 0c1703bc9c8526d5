/*
 * Serializable header of a sales order: customer, manufacturer, order number, three price totals,
 * payment and order states, dates, receive address and a release flag. Its lines are
 * Order_product_mid rows keyed by OrderId. The class computes nothing. OldSumPrice, PrivilegePrice
 * and NewSumPrice are independent stored values, and no relation among them is computed or checked
 * here.
 */
using System;
namespace BraveRel.ERP
{
    /// <summary>
    /// 销售单主表
    /// </summary>
    [Serializable]
    public class OrderData
    {
        /// <summary>
        /// Backing fields with language defaults: ids 0, Guids empty, PaymentState and OrderState
        /// 0, dates DateTime.MinValue, and _release false.
        /// </summary>
        private long _id;
        private Guid _customerid;
        private Guid _manufacturersid;
        private string _orderno;
        private decimal _oldsumprice;
        private decimal _privilegeprice;
        private decimal _newsumprice;
        private int _paymentstate;
        private int _orderstate;
        private DateTime _createtime;
        private string _remark;
        private DateTime _receivetime;
        private long _receiveaddressid;
        private bool _release;

        /// <summary>
        /// 是否为修改
        /// </summary>
        public bool IsUpdate { get; set; }

        /// <summary>
        /// IdStr is rebuilt from Id on every read and has no setter.
        /// </summary>
        public long Id { get { return _id; } set { _id = value; } }
        public string IdStr { get { return Id.ToString(); } }
        /// <summary>
        /// 客户Guid
        /// </summary>
        public Guid CustomerId { get { return _customerid; } set { _customerid = value; } }

        /// <summary>
        /// These two have no backing fields. Nothing here fills them from CustomerId, so they hold
        /// only what a caller sets.
        /// </summary>
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }

        /// <summary>
        /// 厂商
        /// </summary>
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get { return _orderno; } set { _orderno = value; } }

        /// <summary>
        /// 销售价
        /// </summary>
        public decimal OldSumPrice { get { return _oldsumprice; } set { _oldsumprice = value; } }
        /// <summary>
        /// 优惠价
        /// </summary>
        public decimal PrivilegePrice { get { return _privilegeprice; } set { _privilegeprice = value; } }
        /// <summary>
        /// 实销价
        /// </summary>
        public decimal NewSumPrice { get { return _newsumprice; } set { _newsumprice = value; } }
        /// <summary>
        /// 0未结算，1已结算
        /// </summary>
        public int PaymentState { get { return _paymentstate; } set { _paymentstate = value; } }
        /// <summary>
        /// 状态（备用）
        /// </summary>
        public int OrderState { get { return _orderstate; } set { _orderstate = value; } }
       
        /// <summary>
        /// Defaults to DateTime.MinValue when not assigned; nothing here stamps the current time.
        /// </summary>
        public DateTime CreateTime { get { return _createtime; } set { _createtime = value; } }
        /// <summary>
        /// 备注或附言
        /// </summary>
        public string Remark { get { return _remark; } set { _remark = value; } }
        /// <summary>
        /// 接收时间
        /// </summary>
        public DateTime ReceiveTime { get { return _receivetime; } set { _receivetime = value; } }

        /// <summary>
        /// 收货地址
        /// </summary>
        public long ReceiveAddressId { get { return _receiveaddressid; } set { _receiveaddressid = value; } }

        /// <summary>
        /// Text of ReceiveAddressId. ReceiveAddress below is a separate free string and is not
        /// derived from the id.
        /// </summary>
        public string ReceiveAddressIdStr { get { return ReceiveAddressId.ToString(); } }

        public string ReceiveAddress { get; set; }

        /// <summary>
        /// 是否发布，否则推送ERP时只有此状态为true的订单才会推送至ERP系统
        /// </summary>
        public bool Release { get { return _release; } set { _release = value; } }
    }
}
