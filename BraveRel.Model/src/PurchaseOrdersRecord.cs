/*
 * Serializable change record for a purchase order line. It holds owner and customer Guids, the
 * long OrderId and ProductId it concerns, an integer UpdateState, before and after values for
 * quantity, price and unit name, and who made the change and when. Each old and new pair is stored
 * side by side as given. Nothing here compares the two values or works out a difference, so a
 * record may hold equal old and new values.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class PurchaseOrdersRecord
	{
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private Guid _customerid;
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        /// <summary>
        /// Same long type as PurchaseOrders.Id; this class does not check the reference.
        /// </summary>
        private long _orderid;
        /// <summary>
        /// 閲囪喘涓婚敭Id
        /// </summary>
        public long OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        public string OrderIdStr
        {
            get { return OrderId.ToString(); }
        }
        private long _productid;
        /// <summary>
        /// 浜у搧涓婚敭Id
        /// </summary>
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }
        /// <summary>
        /// Unchecked int that is 0 on a new instance.
        /// </summary>
        private int _updatestate;
        /// <summary>
        /// 淇敼鐘舵
        /// </summary>
        public int UpdateState
        {
            get { return _updatestate; }
            set { _updatestate = value; }
        }
        /// <summary>
        /// The decimal pairs keep exact values, so a change from 10 to 12.5 is stored as just those
        /// two numbers.
        /// </summary>
        private decimal _oldqty;
        public decimal OldQty
        {
            get { return _oldqty; }
            set { _oldqty = value; }
        }
        private decimal _newqty;
        public decimal NewQty
        {
            get { return _newqty; }
            set { _newqty = value; }
        }
        private decimal _oldprice;
        public decimal OldPrice
        {
            get { return _oldprice; }
            set { _oldprice = value; }
        }
        private decimal _newprice;
        public decimal NewPrice
        {
            get { return _newprice; }
            set { _newprice = value; }
        }
        /// <summary>
        /// Unit changes are kept by name only; this class records no unit id.
        /// </summary>
        private string _oldunitname;
        public string OldUnitName
        {
            get { return _oldunitname; }
            set { _oldunitname = value; }
        }
        private string _newunitname;
        public string NewUnitName
        {
            get { return _newunitname; }
            set { _newunitname = value; }
        }
        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }
        /// <summary>
        /// Stays at DateTime.MinValue until set.
        /// </summary>
        private DateTime _modifierdate;
        public DateTime ModifierDate
        {
            get { return _modifierdate; }
            set { _modifierdate = value; }
        }
        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
	}
}
