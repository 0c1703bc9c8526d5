/*
 * Holds the header of one supplier stock-in bill. It has bill id, number, date, type and status
 * codes, room, supplier, remark, creator, creation time and release flag, plus keys for an order
 * and a supplier logistic record. The second region carries display names and the values of one
 * flattened line: quantity, price, unit, product code, name, model, spec and sums. These are set
 * from outside, and none is computed from the Model fields.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class SupplierStockIn
    {
        #region Model
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private Guid _billid;
        private string _billno;
        private DateTime _billdate;
        private int _billtypeid;
        private int _billstatusid;
        private Guid _roomid;
        private Guid _supplierid;
        private string _remark;
        private string _createman;
        private DateTime _createtime;
        private bool _release;
        /// <summary>
        /// OrderId and SupplierLogisticId are long keys whose text forms, OrderIdStr and
        /// SupplierLogisticIdStr, are rebuilt on each read; 88 gives "88".
        /// </summary>
        private long _orderid;
        /// <summary>
        /// A plain flag stored next to OrderId; the class does not tie it to whether OrderId holds
        /// a value.
        /// </summary>
        private bool _issupplierorder;
        private long _supplierlogisticid;
        public Guid Id { get { return _id; } set { _id = value; } }
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }
        public Guid CustomerId { get { return _customerid; } set { _customerid = value; } }
        public Guid BillId { get { return _billid; } set { _billid = value; } }
        public string BillNo { get { return _billno; } set { _billno = value; } }
        public DateTime BillDate { get { return _billdate; } set { _billdate = value; } }
        public int BillTypeId { get { return _billtypeid; } set { _billtypeid = value; } }
        public int BillStatusId { get { return _billstatusid; } set { _billstatusid = value; } }
        public Guid RoomId { get { return _roomid; } set { _roomid = value; } }
        public Guid SupplierId { get { return _supplierid; } set { _supplierid = value; } }
        public string Remark { get { return _remark; } set { _remark = value; } }
        public string CreateMan { get { return _createman; } set { _createman = value; } }
        public DateTime CreateTime { get { return _createtime; } set { _createtime = value; } }
        public bool Release { get { return _release; } set { _release = value; } }
        public long OrderId { get { return _orderid; } set { _orderid = value; } }
        public string OrderIdStr { get { return OrderId.ToString(); } }
        public bool IsSupplierOrder { get { return _issupplierorder; } set { _issupplierorder = value; } }
        public long SupplierLogisticId { get { return _supplierlogisticid; } set { _supplierlogisticid = value; } }
        public string SupplierLogisticIdStr { get { return SupplierLogisticId.ToString(); } }
        #endregion Model

        #region 自定义支持
        public string RoomName { get; set; }
        public string BillTypeName { get; set; }
        public string BillStatusName { get; set; }
        public string OrderNo { get; set; }

        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public string UnitName { get; set; }
        public string StockInDetailRemark { get; set; }
        /// <summary>
        /// SumCount and SumPrice keep whatever is assigned, and the class does not total Qty or
        /// multiply Qty by Price. For Qty 3 and Price 2.5, SumPrice stays 0 unless a caller sets
        /// it.
        /// </summary>
        public decimal SumCount { get; set; }
        public decimal SumPrice { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string ProductOnlyName { get; set; }
        public string ModelNum { get; set; }
        public string ProductSpec { get; set; }
        public string CurrentOperator { get; set; }
        #endregion
    }
}
