/*
 * Keeps one change record for a product within an order. It holds manufacturer and customer Guids,
 * the order and product keys, an integer UpdateState, the quantity and price before and after, the
 * unit name, and the creator, the modifier and their times. Old and new values are stored side by
 * side rather than as a difference, so readers compute the change: OldQty 5 and NewQty 8 mean an
 * increase of 3. OrderIdStr and ProductIdStr are the only derived members.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{

    /// <summary> 
    /// 修改记录(OrderRecord)实体类
    /// </summary>
    [Serializable]
    public class OrderRecord
    {
        #region 字段定义
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        /// <summary>
        /// _orderid and _productid are 64-bit keys that stay 0 until they are assigned.
        /// </summary>
        private Int64 _orderid;
        private Int64 _productid;
        /// <summary>
        /// _updatestate is a bare integer, and this class gives it no meaning.
        /// </summary>
        private Int32 _updatestate;
        /// <summary>
        /// Quantities and prices are decimal, so 2.5 units at 1.10 multiply to exactly 2.75.
        /// </summary>
        private Decimal _oldqty;
        private Decimal _newqty;
        private Decimal _oldprice;
        private Decimal _newprice;
        /// <summary>
        /// _unitname is stored text; nothing ties it to a unit record.
        /// </summary>
        private string _unitname;
        private DateTime _createtime;
        private string _creater;
        /// <summary>
        /// _modifier and _modifierdate are set separately from _creater and _createtime, so an
        /// unmodified record keeps DateTime.MinValue here unless a value is assigned.
        /// </summary>
        private string _modifier;
        private DateTime _modifierdate;
        private string _remark;
        #endregion

        #region 构造函数
        /// <summary>
        /// 修改记录(OrderRecord)构造函数
        /// </summary>
        public OrderRecord()
        {
        }
        #endregion

        #region 属性

        /// <summary>
        /// Id
        /// </summary>
        public Guid Id{ get{ return _id;} set {_id=value;} }
        
        /// <summary>
        /// ManufacturersId
        /// </summary>
        public Guid ManufacturersId{ get{ return _manufacturersid;} set {_manufacturersid=value;} }
        
        /// <summary>
        /// CustomerId
        /// </summary>
        public Guid CustomerId{ get{ return _customerid;} set {_customerid=value;} }
        
        /// <summary>
        /// OrderId
        /// </summary>
        public Int64 OrderId{ get{ return _orderid;} set {_orderid=value;} }
        /// <summary>
        /// Reads OrderId through the property and renders it as decimal text on each read; it has
        /// no setter.
        /// </summary>
        public string OrderIdStr { get { return this.OrderId.ToString(); } }
        /// <summary>
        /// ProductId
        /// </summary>
        public Int64 ProductId{ get{ return _productid;} set {_productid=value;} }
        /// <summary>
        /// Renders ProductId as text in the same way.
        /// </summary>
        public string ProductIdStr { get { return this.ProductId.ToString(); } }

        /// <summary>
        /// UpdateState
        /// </summary>
        public Int32 UpdateState{ get{ return _updatestate;} set {_updatestate=value;} }
        
        /// <summary>
        /// OldQty
        /// </summary>
        public Decimal OldQty{ get{ return _oldqty;} set {_oldqty=value;} }
        
        /// <summary>
        /// NewQty
        /// </summary>
        public Decimal NewQty{ get{ return _newqty;} set {_newqty=value;} }
        
        /// <summary>
        /// OldPrice
        /// </summary>
        public Decimal OldPrice{ get{ return _oldprice;} set {_oldprice=value;} }
        
        /// <summary>
        /// NewPrice
        /// </summary>
        public Decimal NewPrice{ get{ return _newprice;} set {_newprice=value;} }
        
        /// <summary>
        /// UnitName
        /// </summary>
        public string UnitName{ get{ return _unitname;} set {_unitname=value;} }
        
        /// <summary>
        /// CreateTime
        /// </summary>
        public DateTime CreateTime{ get{ return _createtime;} set {_createtime=value;} }
        
        /// <summary>
        /// Creater
        /// </summary>
        public string Creater{ get{ return _creater;} set {_creater=value;} }
        
        /// <summary>
        /// Modifier
        /// </summary>
        public string Modifier{ get{ return _modifier;} set {_modifier=value;} }
        
        /// <summary>
        /// ModifierDate
        /// </summary>
        public DateTime ModifierDate{ get{ return _modifierdate;} set {_modifierdate=value;} }
        
        /// <summary>
        /// Remark
        /// </summary>
        public string Remark{ get{ return _remark;} set {_remark=value;} }
        #endregion
    }
    
}
