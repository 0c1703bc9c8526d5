/*
 * Holds an order header as a serializable object, with totals, int states, delivery and receiver
 * data, display names and an optional list of SupplierOrderDetail lines. Most values live in
 * private fields behind matching properties, and the later members are auto-properties. Four
 * members are derived on read. IdStr, ReceiveAddressIdStr and PurchaseShipmentIdStr turn longs
 * into strings. NoPayMoney subtracts WaitCheckMoney and PayMoney from NewSumPrice and turns a
 * negative result into zero. NoPayMoney stores nothing, so it reflects whatever those three values
 * hold when it is read.
 */
namespace BraveRel.Model
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class SupplierOrder
    {
        private long _id;
        private Guid _manufacturersid;
        private Guid _supplierid;
        /// <summary>
        /// _orderid is a string here, while SupplierOrderDetail holds OrderId as a long; OrderIds
        /// and OrderNos below are also strings, and nothing here parses or splits them.
        /// </summary>
        private string _orderid;
        private long _receiveaddressid;
        private string _supplierorderno;
        /// <summary>
        /// _newsumprice and _originalsumprice are separate decimals. Only NewSumPrice takes part in
        /// NoPayMoney; OriginalSumPrice is only stored.
        /// </summary>
        private decimal _newsumprice;
        private int _purchasetype;
        private int _feedbackstate;
        private DateTime _estimatedtime;
        private string _remark;
        private bool _release;
        private DateTime _createtime;
        private string _creater;
        /// <summary>
        /// _orderstate, _paymentstate, _feedbackstate and the deliver state fields are plain ints
        /// with no enum in this type; each starts at 0 and accepts any int.
        /// </summary>
        private int _orderstate;
        private int _paymentstate;
        private Guid _roomid;
        private bool _issupplyorder;
        private long _purchaseshipmentid;
        private decimal _originalsumprice;
        private bool _isdeliverorder;
        private int _deliverpackageqty;
        private int _deliverlogisticstate;
        private int _deliverprintcount;

        public long Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        /// <summary>
        /// IdStr, ReceiveAddressIdStr and PurchaseShipmentIdStr are read-only and call
        /// long.ToString on every read. They give every digit of a value such as 9007199254740993,
        /// which a double would round to 9007199254740992.
        /// </summary>
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }

        public Guid ManufacturersId
        {
            get
            {
                return this._manufacturersid;
            }
            set
            {
                this._manufacturersid = value;
            }
        }

        public Guid SupplierId
        {
            get
            {
                return this._supplierid;
            }
            set
            {
                this._supplierid = value;
            }
        }

        public string OrderId
        {
            get
            {
                return this._orderid;
            }
            set
            {
                this._orderid = value;
            }
        }

        public long ReceiveAddressId
        {
            get
            {
                return this._receiveaddressid;
            }
            set
            {
                this._receiveaddressid = value;
            }
        }

        public string ReceiveAddressIdStr
        {
            get
            {
                return this.ReceiveAddressId.ToString();
            }
        }

        public string SupplierOrderNo
        {
            get
            {
                return this._supplierorderno;
            }
            set
            {
                this._supplierorderno = value;
            }
        }

        public decimal NewSumPrice
        {
            get
            {
                return this._newsumprice;
            }
            set
            {
                this._newsumprice = value;
            }
        }

        public int PurchaseType
        {
            get
            {
                return this._purchasetype;
            }
            set
            {
                this._purchasetype = value;
            }
        }

        public int FeedbackState
        {
            get
            {
                return this._feedbackstate;
            }
            set
            {
                this._feedbackstate = value;
            }
        }

        public DateTime EstimatedTime
        {
            get
            {
                return this._estimatedtime;
            }
            set
            {
                this._estimatedtime = value;
            }
        }

        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
            }
        }

        public bool Release
        {
            get
            {
                return this._release;
            }
            set
            {
                this._release = value;
            }
        }

        public DateTime CreateTime
        {
            get
            {
                return this._createtime;
            }
            set
            {
                this._createtime = value;
            }
        }

        public string Creater
        {
            get
            {
                return this._creater;
            }
            set
            {
                this._creater = value;
            }
        }

        public int OrderState
        {
            get
            {
                return this._orderstate;
            }
            set
            {
                this._orderstate = value;
            }
        }

        public int PaymentState
        {
            get
            {
                return this._paymentstate;
            }
            set
            {
                this._paymentstate = value;
            }
        }

        public Guid RoomId
        {
            get
            {
                return this._roomid;
            }
            set
            {
                this._roomid = value;
            }
        }

        public bool IsSupplyOrder
        {
            get
            {
                return this._issupplyorder;
            }
            set
            {
                this._issupplyorder = value;
            }
        }

        public long PurchaseShipmentId
        {
            get
            {
                return this._purchaseshipmentid;
            }
            set
            {
                this._purchaseshipmentid = value;
            }
        }

        public string PurchaseShipmentIdStr
        {
            get
            {
                return this.PurchaseShipmentId.ToString();
            }
        }

        public decimal OriginalSumPrice
        {
            get
            {
                return this._originalsumprice;
            }
            set
            {
                this._originalsumprice = value;
            }
        }

        public bool IsDeliverOrder
        {
            get
            {
                return this._isdeliverorder;
            }
            set
            {
                this._isdeliverorder = value;
            }
        }

        public int DeliverPackageQty
        {
            get
            {
                return this._deliverpackageqty;
            }
            set
            {
                this._deliverpackageqty = value;
            }
        }

        public int DeliverLogisticState
        {
            get
            {
                return this._deliverlogisticstate;
            }
            set
            {
                this._deliverlogisticstate = value;
            }
        }

        public int DeliverPrintCount
        {
            get
            {
                return this._deliverprintcount;
            }
            set
            {
                this._deliverprintcount = value;
            }
        }

        public string CustomerName { get; set; }

        public string ReceiveConsignee { get; set; }

        public string ReceiveAddress { get; set; }

        public string ReceivePhone { get; set; }

        public int ProductCount { get; set; }

        /// <summary>
        /// ProIds, OrderNos and OrderIds are single strings; any format for holding several values
        /// in one of them is set by whoever fills them, not by this type.
        /// </summary>
        public string ProIds { get; set; }

        public string OrderNos { get; set; }

        public string OrderIds { get; set; }

        /// <summary>
        /// ReceiveProvince, ReceiveArea and ReceiveCity are ints stored beside the ReceiveAddress
        /// text, and nothing here ties them together.
        /// </summary>
        public int ReceiveProvince { get; set; }

        public int ReceiveArea { get; set; }

        public int ReceiveCity { get; set; }

        public string PartName { get; set; }

        public string SupplierName { get; set; }

        public string SupplierLinkmanName { get; set; }

        public string SupplierLinkmanPhone { get; set; }

        public bool IsToCancel { get; set; }

        /// <summary>
        /// DetailList starts null, so readers must handle null as well as an empty list; nothing
        /// keeps ProductCount equal to its length.
        /// </summary>
        public List<SupplierOrderDetail> DetailList { get; set; }

        public int RowNo { get; set; }

        public decimal WaitCheckMoney { get; set; }

        public decimal PayMoney { get; set; }

        /// <summary>
        /// Example: NewSumPrice 100, WaitCheckMoney 30 and PayMoney 50 give 20; with PayMoney 80
        /// the difference is -10, so 0 is returned. Having neither field nor setter, NoPayMoney is
        /// not written by binary serialization and is recomputed after deserialization.
        /// </summary>
        public decimal NoPayMoney
        {
            get
            {
                var val = this.NewSumPrice - this.WaitCheckMoney - this.PayMoney;
                // With all three inputs at 0 the result is 0, and any overpayment shows as 0
                // rather than a negative amount. Decimal subtraction throws OverflowException only
                // when the result leaves the decimal range.
                return val >= 0 ? val : 0;

            }
        }

        public string DSCustomerName { get; set; }
    }
}
