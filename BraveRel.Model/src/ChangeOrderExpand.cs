/*
 * Carries the extra shop and guide details of an order change, keyed by the order number, as a
 * serializable record whose properties pass straight to private fields. The two 64-bit ids also
 * have text forms computed on read. The creation and update stamps and the people behind them are
 * plain values that the caller must fill, since nothing here sets them.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 换单信息拓展表
    /// </summary>
    [Serializable]
    public class ChangeOrderExpand
    {
        /// <summary>
        /// The class has no separate Id field; OrderId is the only key-like number it holds.
        /// </summary>
        private Int64 _orderid;
        private Guid _ordercustomerid;
        private Int64 _orderreceiveaddressid;
        /// <summary>
        /// ShopId and ShopGuideId are held as strings rather than numbers, so unlike the order and
        /// address ids they need no separate text property.
        /// </summary>
        private string _shopid;
        private string _shopname;
        private string _shopaddress;
        private string _shopprincipal;
        private string _principalphone;
        private string _shopguideid;
        private string _shopguidename;
        /// <summary>
        /// The DateTime fields start at DateTime.MinValue, and a record saved without setting them
        /// carries that minimum value.
        /// </summary>
        private DateTime _createtime;
        private string _creater;
        private DateTime _updatetime;
        private string _modifier;

        /// <summary>
        /// 编号
        /// </summary>
        public Int64 OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        /// <summary>
        /// Text copy of OrderId built on each read; with no setter it tracks the number
        /// automatically.
        /// </summary>
        public String OrderIdStr
        {
            get { return OrderId.ToString(); }
        }

        /// <summary>
        /// 下单人编号
        /// </summary>
        public Guid OrderCustomerId
        {
            get { return _ordercustomerid; }
            set { _ordercustomerid = value; }
        }

        /// <summary>
        /// 收货地址编号
        /// </summary>
        public Int64 OrderReceiveAddressId
        {
            get { return _orderreceiveaddressid; }
            set { _orderreceiveaddressid = value; }
        }
        /// <summary>
        /// 收货地址编号
        /// </summary>
        public String OrderReceiveAddressIdStr
        {
            // Same pattern for the address id: OrderReceiveAddressId 9876543210 reads back as
            // "9876543210", and because the text is never stored it cannot go stale.
            get { return OrderReceiveAddressId.ToString(); }
        }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string ShopId
        {
            get { return _shopid; }
            set { _shopid = value; }
        }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopName
        {
            get { return _shopname; }
            set { _shopname = value; }
        }

        /// <summary>
        /// 门店地址
        /// </summary>
        public string ShopAddress
        {
            get { return _shopaddress; }
            set { _shopaddress = value; }
        }

        /// <summary>
        /// 门店负责人
        /// </summary>
        public string ShopPrincipal
        {
            get { return _shopprincipal; }
            set { _shopprincipal = value; }
        }

        /// <summary>
        /// 负责人联系方式
        /// </summary>
        public string PrincipalPhone
        {
            get { return _principalphone; }
            set { _principalphone = value; }
        }

        /// <summary>
        /// 导购编号
        /// </summary>
        public string ShopGuideId
        {
            get { return _shopguideid; }
            set { _shopguideid = value; }
        }

        /// <summary>
        /// 导购名称
        /// </summary>
        public string ShopGuideName
        {
            get { return _shopguidename; }
            set { _shopguidename = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }

        /// <summary>
        /// 修改人
        /// </summary>
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }
    }
}
