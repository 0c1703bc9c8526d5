/*
 * Describes one product's stock in one warehouse for a merchant and customer. It keeps several
 * separate quantity figures (real-time, actual, safety, upper, lower, in-transit and the front-end
 * safety level), a price, a state, a remark and timestamps, along with stock-check fields. All are
 * independent settable values: no quantity is derived from another and no range is enforced.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 库存
    /// </summary>
    [Serializable]
    public class Stock
    {
        /// <summary>
        /// RoomName sits beside RoomId and is not looked up from it. The two agree only if the
        /// filler sets both.
        /// </summary>
        private string _roomname;
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string RoomName
        {
            get { return this._roomname; }
            set { this._roomname = value; }
        }

        /// <summary>
        /// 盘点明细ID
        /// </summary>
        public Guid StockInDetailId { get; set; }
        
        /// <summary>
        /// 盘点备注
        /// </summary>
        public string CustomContent { get; set; }

        /// <summary>
        /// The warehouse stock row id. It is Guid.Empty on a new object.
        /// </summary>
        private Guid _id;
        /// <summary>
        /// 仓库商品编号
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 商家ID
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        private Guid _customerid;
        /// <summary>
        /// 客户ID
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        private Guid _roomid;
        /// <summary>
        /// 仓库ID
        /// </summary>
        public Guid RoomId
        {
            get { return _roomid; }
            set { _roomid = value; }
        }

        private long _productid;
        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }
        /// <summary>
        /// Read-only text form of ProductId, computed on each read.
        /// </summary>
        public string ProductIdStr
        {
            get { return this._productid.ToString(); }
        }

        /// <summary>
        /// StockQty and FactQty are stored separately and not kept equal. A difference such as 10
        /// against 9.5 is simply held as two values.
        /// </summary>
        private decimal _stockqty;
        /// <summary>
        /// 仓库实时库存数量，表里字段：9位，精确到小数点后3位
        /// </summary>
        public decimal StockQty
        {
            get { return _stockqty; }
            set { _stockqty = value; }
        }

        private decimal _factqty;
        /// <summary>
        /// 仓库实际库存数量，表里字段：9位，精确到小数点后3位
        /// </summary>
        public decimal FactQty
        {
            get { return _factqty; }
            set { _factqty = value; }
        }

        /// <summary>
        /// SafeQty and CustomSafeQty are two separate fields, and setting one leaves the other
        /// unchanged.
        /// </summary>
        private decimal _safeqty;
        /// <summary>
        /// 仓库安全库存数量，表里字段：9位，精确到小数点后3位
        /// </summary>
        public decimal SafeQty
        {
            get { return _safeqty; }
            set { _safeqty = value; }
        }

        /// <summary>
        /// Nothing checks that LowQty ≤ SafeQty ≤ HighQty. A LowQty of 20 with a HighQty of 5 is
        /// accepted.
        /// </summary>
        private decimal _highqty;
        /// <summary>
        /// 仓库上限库存数量，表里字段：9位，精确到小数点后3位
        /// </summary>
        public decimal HighQty
        {
            get { return _highqty; }
            set { _highqty = value; }
        }

        private decimal _lowqty;
        /// <summary>
        /// 仓库下限库存数量，表里字段：9位，精确到小数点后3位
        /// </summary>
        public decimal LowQty
        {
            get { return _lowqty; }
            set { _lowqty = value; }
        }

        /// <summary>
        /// Independent of StockQty. In-transit amounts are not added into any other quantity here.
        /// </summary>
        private decimal _intransitqty;
        /// <summary>
        /// 仓库在途商品数量，表里字段：9位，精确到小数点后3位
        /// </summary>
        public decimal InTransitQty
        {
            get { return _intransitqty; }
            set { _intransitqty = value; }
        }

        private decimal _price;
        /// <summary>
        /// 仓库商品价格，表里字段：9位，精确到小数点后2位
        /// </summary>
        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// A new object's State is 0, which is a value of its own until a caller assigns one.
        /// </summary>
        private int _state;
        /// <summary>
        /// 1正常2关闭，表里字段：4位
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }

        private string _remark;
        /// <summary>
        /// 备注，表里字段：200字符长度
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// An unassigned DateTime reads as DateTime.MinValue, and the same holds for CreateTime
        /// below.
        /// </summary>
        private DateTime _updatetime;
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }

        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// Defaults to false on a new object.
        /// </summary>
        private bool _release;
        /// <summary>
        /// 是否有效，预留
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// A plain decimal starting at 0, with no link to SafeQty.
        /// </summary>
        private decimal _customsafeqty;
        /// <summary>
        /// 前端安全库存
        /// </summary>
        public decimal CustomSafeQty
        {
            get { return _customsafeqty; }
            set { _customsafeqty = value; }
        }
    }
}
