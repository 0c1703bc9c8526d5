/*
 * Holds one line of a purchase return order as a serializable data object. It links to the return
 * order and a purchase record and carries a sequence number, the product and storage room, the
 * quantity and several prices. It also carries the same line expressed in a minimum unit, with its
 * conversion factor. Each setter stores its value unchanged, and the *Str properties format the
 * long ids as text on every read.
 */
using System;
namespace BraveRel.Model
{
    [Serializable]
	/// <summary>
	/// ReturnPurchaseOrdersDetail:退货单明细实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class ReturnPurchaseOrdersDetail
	{
		public ReturnPurchaseOrdersDetail(){}
		#region Model
		private Guid _id;
		private long _returnid;
		private long _poid;
		/// <summary>
		/// A sequence number stored as an int that defaults to 0; the class does not number lines
		/// itself.
		/// </summary>
		private int _orderno;
		private long _productid;
		private Guid _roomid;
		private decimal _qty;
		/// <summary>
		/// The market, cost and approved prices are three independent decimals; none is derived
		/// from another here.
		/// </summary>
		private decimal _marketprice;
		private decimal _price;
		private decimal _approvedprice;
		/// <summary>
		/// UnitId and MinUnitID are separate ids, and MinUnitName is stored apart from MinUnitID,
		/// so a caller changing the minimum unit must update both.
		/// </summary>
		private long _unitid;
		private long _minunitid;
		private string _minunitname;
		/// <summary>
		/// Nothing here multiplies Qty by MultiUnitConversion: setting Qty to 2 and
		/// MultiUnitConversion to 12 leaves MinUnitQty at 0 until it is assigned, and MinUnitPrice
		/// likewise stays as last set.
		/// </summary>
		private decimal _multiunitconversion;
		private decimal _minunitqty;
		private decimal _minunitprice;
		private string _remark;
		/// <summary>
		/// ID
		/// </summary>		
		public Guid Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 退货订单ID
		/// </summary>		
		public long ReturnId
		{
			set{ _returnid=value;}
			get{return _returnid;}
		}
		/// <summary>
		/// 退货订单ID
		/// </summary>
		public string ReturnIdStr
		{
			// Rebuilt from ReturnId on each read, so 0 gives "0".
			get{ return this.ReturnId.ToString();}
		}
		/// <summary>
		/// 采购ID
		/// </summary>		
		public long POId
		{
			set{ _poid=value;}
			get{return _poid;}
		}
		/// <summary>
		/// 采购ID
		/// </summary>
		public string POIdStr
		{
			get{ return this.POId.ToString();}
		}
		/// <summary>
		/// 序号
		/// </summary>		
		public int OrderNo
		{
			set{ _orderno=value;}
			get{return _orderno;}
		}
		/// <summary>
		/// 产品ID
		/// </summary>		
		public long ProductId
		{
			set{ _productid=value;}
			get{return _productid;}
		}
		/// <summary>
		/// 产品ID
		/// </summary>
		public string ProductIdStr
		{
			get{ return this.ProductId.ToString();}
		}
		/// <summary>
		/// 存储地点ID
		/// </summary>		
		public Guid RoomId
		{
			set{ _roomid=value;}
			get{return _roomid;}
		}
		/// <summary>
		/// 数量
		/// </summary>		
		public decimal Qty
		{
			set{ _qty=value;}
			get{return _qty;}
		}
		/// <summary>
		/// 采购价格
		/// </summary>		
		public decimal MarketPrice
		{
			set{ _marketprice=value;}
			get{return _marketprice;}
		}
		/// <summary>
		/// 成本
		/// </summary>		
		public decimal Price
		{
			set{ _price=value;}
			get{return _price;}
		}
		/// <summary>
		/// 核准价
		/// </summary>		
		public decimal ApprovedPrice
		{
			set{ _approvedprice=value;}
			get{return _approvedprice;}
		}
		/// <summary>
		/// 
		/// </summary>		
		public long UnitId
		{
			set{ _unitid=value;}
			get{return _unitid;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string UnitIdStr
		{
			get{ return this.UnitId.ToString();}
		}
		/// <summary>
		/// 
		/// </summary>		
		public long MinUnitID
		{
			set{ _minunitid=value;}
			get{return _minunitid;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string MinUnitIDStr
		{
			// Text form of MinUnitID, following it on every read.
			get{ return this.MinUnitID.ToString();}
		}
		/// <summary>
		/// 
		/// </summary>		
		public string MinUnitName
		{
			set{ _minunitname=value;}
			get{return _minunitname;}
		}
		/// <summary>
		/// 
		/// </summary>		
		public decimal MultiUnitConversion
		{
			set{ _multiunitconversion=value;}
			get{return _multiunitconversion;}
		}
		/// <summary>
		/// 
		/// </summary>		
		public decimal MinUnitQty
		{
			set{ _minunitqty=value;}
			get{return _minunitqty;}
		}
		/// <summary>
		/// 
		/// </summary>		
		public decimal MinUnitPrice
		{
			set{ _minunitprice=value;}
			get{return _minunitprice;}
		}
		/// <summary>
		/// 备注
		/// </summary>		
		public string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		#endregion Model

	}
}
