/*
 * Serializable shipment line for one product in an order, which OrderData keeps in its OutputList.
 * It pairs the ordered quantity with the quantity already shipped and carries stock, packing and
 * display details. Most members are a private field behind a plain getter and setter, and the Str
 * properties give read-only text forms of the long ids. A second group holds product name,
 * description and image values returned by queries, and a third holds helper values such as model
 * number and inventory. The class computes nothing from its quantities, so callers must keep
 * related values in step.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 出货信息
    /// </summary>
    [Serializable]
    public class OutputData
    {
        #region 私有变量

        /// <summary>
        /// 出货id GUID
        /// </summary>
        private long _id;
        /// <summary>
        /// 订单Id
        /// </summary>
        private long _orderid;
        /// <summary>
        /// 商品Id
        /// </summary>
        private long _productid;
        /// <summary>
        /// 订单数量
        /// </summary>
        private decimal _ordercount;
        /// <summary>
        /// 发货量
        /// </summary>
        private decimal _outputcount;
        /// <summary>
        /// 是否全部发货
        /// </summary>
        private bool _isalloutput;
        /// <summary>
        /// 是否可用
        /// </summary>
        private bool _release;
        /// <summary>
        /// 是否赠品
        /// </summary>
        private bool _isgift;
        /// <summary>
        /// 位置索引
        /// </summary>
        private int _orderindex;

        /// <summary>
        /// 收货客户customerid,使用guid格式
        /// </summary>
        private Guid _receiveaddresscustomerid;

        /// <summary>
        /// 出库单详细Id
        /// </summary>
        private Guid _stockindetailid;

        /// <summary>
        /// 格式化单位格式
        /// </summary>
        private string _customspecs;

        /// <summary>
        /// 下单检索时一键代发的拆分标记为订单id_orderindex 可以用来判断具体是哪一个已生成的ommcproduct
        /// </summary>
        private Guid _productCustomerId;

        /// <summary>
        /// 所在供应商的仓库id
        /// </summary>
        private string _stockRoomId;

        /// <summary>
        /// 数量展示文本 20件每件3玫瑰
        /// </summary>
        private string _orderQtyStr;

        /// <summary>
        /// 产品规格值
        /// </summary>
        private string _specValue;

        /// <summary>
        /// 是否允许拆分销售1:拆分销售、0:不允许
        /// </summary>
        private bool _isAllowPack;

        /// <summary>
        /// 最小箱规
        /// </summary>
        private decimal _minVolme;

        /// <summary>
        /// 产品计量单位
        /// </summary>
        private string _unitName;
        #endregion

        #region 公共属性

        /// <summary>
        /// 出货id GUID
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// This is read-only and rebuilt from Id on each read, so Id 42 gives "42". OrderIdStr and
        /// ProductIdStr follow the same pattern for their ids.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        /// <summary>
        /// 订单Id
        /// </summary>
        public long OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }

        public string OrderIdStr
        {
            get
            {
                return OrderId.ToString();
            }
        }
        /// <summary>
        /// 商品Id
        /// </summary>
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }

        public string ProductIdStr
        {
            get
            {
                return ProductId.ToString();
            }
        }
        /// <summary>
        /// 订单数量
        /// </summary>
        public decimal OrderCount
        {
            get { return _ordercount; }
            set { _ordercount = value; }
        }
        /// <summary>
        /// 发货量
        /// </summary>
        public decimal OutputCount
        {
            // This is a decimal, so a fractional shipped amount such as 2.5 can be held. It is not
            // checked against OrderCount here, so a value above the ordered quantity is accepted
            // as is.
            get { return _outputcount; }
            set { _outputcount = value; }
        }
        /// <summary>
        /// 是否全部发货
        /// </summary>
        public bool IsAllOutput
        {
            // This flag is stored, not derived. Setting OutputCount to 10 with OrderCount also 10
            // leaves it false until a caller sets it, so code that changes either count must
            // update this flag as well.
            get { return _isalloutput; }
            set { _isalloutput = value; }
        }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool IsGift
        {
            get { return _isgift; }
            set { _isgift = value; }
        }
        /// <summary>
        /// 位置索引
        /// </summary>
        public int OrderIndex
        {
            // This int defaults to 0, so a line whose index was never set reads the same as one
            // placed at position 0.
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        /// <summary>
        /// 收货客户customerid,使用guid格式
        /// </summary>
        public Guid ReceiveAddressCustomerId
        {
            get { return _receiveaddresscustomerid; }
            set { _receiveaddresscustomerid = value; }
        }

        /// <summary>
        /// 出库单详细Id
        /// </summary>
        public Guid StockInDetailId
        {
            get { return _stockindetailid; }
            set { _stockindetailid = value; }
        }

        /// <summary>
        /// 格式化单位格式
        /// </summary>
        public string CustomSpecs
        {
            get { return _customspecs; }
            set { _customspecs = value; }
        }

        /// <summary>
        /// 下单检索时一键代发的拆分标记为订单id_orderindex 可以用来判断具体是哪一个已生成的ommcproduct
        /// </summary>
        public Guid ProductCustomerId
        {
            get { return _productCustomerId; }
            set { _productCustomerId = value; }
        }

        /// <summary>
        /// 所在供应商的仓库id
        /// </summary>
        public string StockRoomId
        {
            // The warehouse id is kept as text rather than a number, so it is compared as a string
            // and stays null until set.
            get { return _stockRoomId; }
            set { _stockRoomId = value; }
        }

        /// <summary>
        /// 数量展示文本 20件每件3玫瑰
        /// </summary>
        public string OrderQtyStr
        {
            // This is display text set by the caller; nothing here parses it or keeps it in step
            // with OrderCount or UnitName.
            get { return _orderQtyStr; }
            set { _orderQtyStr = value; }
        }

        /// <summary>
        /// 产品规格值
        /// </summary>
        public string SpecValue
        {
            get { return _specValue; }
            set { _specValue = value; }
        }
        /// <summary>
        /// 是否允许拆分销售1:拆分销售、0:不允许
        /// </summary>
        public bool IsAllowPack
        {
            get
            {
                return _isAllowPack;
            }
            set
            {
                _isAllowPack = value;
            }
        }

        /// <summary>
        /// 最小箱规
        /// </summary>
        public decimal MinVolme
        {
            // This decimal defaults to 0. Nothing in this class relates it to OrderCount or
            // IsAllowPack, so any rounding of quantities to a case size has to happen in the
            // caller.
            get
            {
                return _minVolme;
            }

            set
            {
                _minVolme = value;
            }
        }

        /// <summary>
        /// 产品计量单位
        /// </summary>
        public string UnitName
        {
            get
            {
                return _unitName;
            }

            set
            {
                _unitName = value;
            }
        }
        #endregion

        #region 只从数据库查询返回（不修改表结构）
        /// <summary>
        ///产品无html描述。
        /// </summary>
        private string pDescription;
        /// <summary>
        /// Per the region title, these values come back from queries without needing table changes.
        /// They are plain properties, independent of ProductId, and stay null until a query or
        /// caller fills them.
        /// </summary>
        public string PDescription
        {
            get { return pDescription; }
            set { pDescription = value; }
        }

        /// <summary>
        ///产品图片名。
        /// </summary>
        private string pImgName;
        public string PImgName
        {
            get { return pImgName; }
            set { pImgName = value; }
        }
        /// <summary>
        ///产品名称。
        /// </summary>
        private string pName;
        public string PName
        {
            get { return pName; }
            set { pName = value; }
        }

        private string pidstr;
        /// <summary>
        ///产品Id字符串形式
        /// </summary>
        public string Pidstr
        {
            // Pidstr is set on its own, unlike ProductIdStr, which is computed from ProductId. The
            // two can disagree: ProductId 5 with Pidstr never assigned gives ProductIdStr "5" but
            // Pidstr null.
            get { return pidstr; }
            set { pidstr = value; }
        }
        private string pProductCode;
        public string PProductCode
        {
            get { return pProductCode; }
            set { pProductCode = value; }
        }

        #endregion

        #region 便于处理代码增加属性
        /// <summary>
        /// 型号。
        /// </summary>
        private string modelNum;
        public string ModelNum
        {
            get { return modelNum; }
            set { modelNum = value; }
        }
        /// <summary>
        /// 库存。
        /// </summary>
        private decimal inventoryCount;
        /// <summary>
        /// This is a value the caller stores; it is not reduced when OutputCount grows, so it
        /// reflects whatever was loaded or set last.
        /// </summary>
        public decimal InventoryCount
        {
            get { return inventoryCount; }
            set { inventoryCount = value; }
        }
        /// <summary>
        /// 原URL标准图，用于反馈检索订单详情时显示图片。
        /// </summary>
        public string ImgNameUrl { get; set; }

        #endregion
    }
}
