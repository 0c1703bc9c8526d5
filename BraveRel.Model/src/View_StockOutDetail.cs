/*
 * Holds one stock-out detail line with its product's display values. All properties are plain
 * pass-throughs over private fields. Unlike the other rows, every Guid starts as Guid.Empty and
 * every string as "". A new line therefore returns "" rather than null for its text until a setter
 * assigns something else, null included.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Carries no [Serializable] attribute, unlike the stock-out header row.
    /// </summary>
    public 	class View_StockOutDetail
	{

        /// <summary>
        /// Guid.Empty is already a Guid field's default, so these initializers only make the start
        /// value explicit.
        /// </summary>
        private Guid _id = Guid.Empty;
        private Guid _billid = Guid.Empty;
		private int _rowno;
        private Guid _roomid = Guid.Empty;
        private long _orderid;
		private long _productid;
        private decimal _qty;
        private decimal _price;
        /// <summary>
        /// Strings start as "" so code reading a fresh line can join or measure them without a null
        /// check; a setter still accepts null.
        /// </summary>
        private string _remark = "";

        private string _productcode = "";
        private string _productname = "";
        private string _imgname = "";
        private string _modelnum = "";
        private string _unitname = "";
		
		public Guid Id
        {
            set{ _id=value;}
            get{return _id;}
        }
		/// <summary>
		/// 订单Id
		/// </summary>
		public Guid BillId
        {
            set{ _billid=value;}
            get{return _billid;}
        }
		/// <summary>
		/// 行号
		/// </summary>
		public int RowNo
        {
            set{ _rowno=value;}
            get{return _rowno;}
        }
		/// <summary>
		/// 仓库Id
		/// </summary>
		public Guid RoomId
        {
            set{ _roomid=value;}
            get{return _roomid;}
        }
		/// <summary>
		/// 订单Id
		/// </summary>
		public long OrderId
        {
            set{ _orderid=value;}
            get{return _orderid; }
        }
		/// <summary>
		/// 产品Id
		/// </summary>
		public long ProductId
        {
            set{ _productid=value;}
            get{return _productid; }
        }
        /// <summary>
		/// 数量
		/// </summary>
		public decimal Qty
        {
            set{ _qty=value;}
            get{return _qty; }
        }
		/// <summary>
		/// Price and Qty are held apart; no line total is computed here.
		/// </summary>
		public decimal Price
        {
            set{ _price=value;}
            get{return _price; }
        }
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
        {
            set{ _remark=value;}
            get{return _remark; }
        }

        #region 其他

        /// <summary>
		/// 产品货号
		/// </summary>
		public string ProductCode
        {
            set{ _productcode=value;}
            get{return _productcode; }
        }
		/// <summary>
		/// 产品名称
		/// </summary>
		public string ProductName
        {
            set{ _productname=value;}
            get{return _productname; }
        }
		/// <summary>
		/// 图片名称
		/// </summary>
		public string ImgName
        {
            set{ _imgname=value;}
            get{return _imgname; }
        }
		/// <summary>
		/// 型号
		/// </summary>
		public string ModelNum
        {
            set{ _modelnum=value;}
            get{return _modelnum; }
        }

        public string UnitName
        {
            set { _unitname = value; }
            get { return _unitname; }
        }

         #endregion
	}
}
