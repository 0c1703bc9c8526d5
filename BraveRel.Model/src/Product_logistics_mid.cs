/*
 * Models one row that links a product, a logistics record and the quantity shipped. It also
 * carries display fields such as price, unit and stock names, descriptions and images. Each long
 * id has a read-only Str companion that returns its decimal text, so each pair always agrees.
 * Fields have no initializers: strings start null, numbers at 0, bools false and Guids at
 * Guid.Empty. The backing fields for ProductCustomerId, IsAllowPack and PName are declared near
 * the end of the class; C# lets properties use fields declared later, so that position has no
 * effect.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 商品ID，物流单ID，发货数量 中间表
    /// </summary>
    [Serializable]
    public class Product_logistics_mid
    {


        #region Model
        private long _id;
        private long _productid;
        private long _logisticsid;
        private decimal _outputcount;
        private bool _release;
        private bool _isgift;
        private int _orderindex;
        private decimal _productvolume;
        private Guid _stockroomid;
        private Guid _receiveaddresscustomerid;
        private Guid _stockindetailid;
        private string _customspecs;
        private decimal orderCount;//下单数量
        private string pidstr;
        /// <summary>
        /// Price is a decimal, so amounts keep exact decimal digits, unlike the text amounts in
        /// ProceedsViewJson.
        /// </summary>
        private decimal price;
        private string pDescription;
        private string pImgName;
        private string pProductCode;
        private string modelNum;
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Has no setter and is computed on each read, so it always reflects Id; for example, Id
        /// 1024 gives "1024".
        /// </summary>
        public string IdStr
        {
            get { return this.Id.ToString(); }
        }
        /// <summary>
        /// 商品ID
        /// </summary>		
        public long ProductId
        {
            set { _productid = value; }
            get { return _productid; }
        }
        /// <summary>
        /// Uses the same derivation as IdStr, following ProductId.
        /// </summary>
        public string ProductIdStr
        {
            get { return this.ProductId.ToString(); }
        }
        /// <summary>
        /// 物流单ID
        /// </summary>		
        public long LogisticsId
        {
            set { _logisticsid = value; }
            get { return _logisticsid; }
        }
        public string LogisticsIdStr
        {
            get { return this.LogisticsId.ToString(); }
        }
        /// <summary>
        /// 发货数量
        /// </summary>		
        public decimal OutputCount
        {
            // OutputCount and OrderCount are separate decimals; nothing here compares them or
            // limits the shipped amount to the ordered amount.
            set { _outputcount = value; }
            get { return _outputcount; }
        }
        /// <summary>
        /// 假删
        /// </summary>		
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        public bool IsGift
        {
            get { return _isgift; }
            set { _isgift = value; }
        }
        public int OrderIndex
        {
            set { _orderindex = value; }
            get { return _orderindex; }
        }
        /// <summary>
        /// ProductVolume is a decimal that starts at 0 and is not derived from OutputCount.
        /// </summary>
        public decimal ProductVolume
        {
            get { return _productvolume; }
            set { _productvolume = value; }
        }
        public Guid StockRoomId
        {
            get { return _stockroomid; }
            set { _stockroomid = value; }
        }
        /// <summary>
        /// 收货地址Id
        /// </summary>
        public Guid ReceiveAddressCustomerId
        {
            get { return _receiveaddresscustomerid; }
            set { _receiveaddresscustomerid = value; }
        }
        /// <summary>
        /// 出库明细Id
        /// </summary>
        public Guid StockInDetailId
        {
            get { return _stockindetailid; }
            set { _stockindetailid = value; }
        }
        /// <summary>
        /// 订单生成后不会修改的定制属贤内容
        /// </summary>
        public string CustomSpecs
        {
            get { return _customspecs; }
            set { _customspecs = value; }
        }
        /// <summary>
        /// Reads and writes _productCustomerId, which is declared further down the class; it starts
        /// at Guid.Empty.
        /// </summary>
        public Guid ProductCustomerId
        {
            get { return _productCustomerId; }
            set { _productCustomerId = value; }
        }
        /// <summary>
        /// Uses _isAllowPack, which is also declared below, and starts false.
        /// </summary>
        public bool IsAllowPack
        {
            get { return _isAllowPack; }
            set { _isAllowPack = value; }
        }
        #endregion Model

        #region 拓展属性
        /// <summary>
        /// 物流中对应发货的定制属性
        /// </summary>
        public string CustomContent { get; set; }

        /// <summary>
        /// 商品表的定制属性
        /// </summary>
        public string ProductSpec { get; set; }
        /// <summary>
        /// LogisticsStr is a separate settable string, not derived from LogisticsId as
        /// LogisticsIdStr is, so the two can hold different text.
        /// </summary>
        private string _logisticsStr;
        public string LogisticsStr
        {
            get { return _logisticsStr; }
            set { _logisticsStr = value; }
        }
        #region 拓张属性

        //下单数量
        public decimal OrderCount
        {
            get { return orderCount; }
            set { orderCount = value; }
        }

        //价格
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }

        //规格属性
        private string _speValue;
        public string SpeValue
        {
            get { return _speValue; }
            set { _speValue = value; }
        }
        //仓库名称
        private string _stockName;
        public string StockName
        {
            get { return _stockName; }
            set { _stockName = value; }
        }
        //单位名称
        private string _unitName;
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; }
        }
        //描述
        public string PDescription
        {
            get { return pDescription; }
            set { pDescription = value; }
        }
        //图片
        public string PImgName
        {
            get { return pImgName; }
            set { pImgName = value; }
        }
        //商品名称
        public string PName
        {
            // Backed by pName, which is declared at the end of the class; it starts null.
            get { return pName; }
            set { pName = value; }
        }
        //PidStr
        public string Pidstr
        {
            // Pidstr is a plain settable string, unlike ProductIdStr, which is computed from
            // ProductId, so the two need not match.
            set { pidstr = value; }
            get { return pidstr; }
        }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string PProductCode
        {
            set { pProductCode = value; }
            get { return pProductCode; }
        }

        /// <summary>
        /// 图片地址   拼接字符串时候用
        /// </summary>
        public string ImgNameUrl
        {
            // This auto-property has its own hidden backing field, separate from PImgName, so
            // setting one does not affect the other.
            set;
            get;
        }
        #endregion
        public string ModelNum
        {
            get { return modelNum; }
            set { modelNum = value; }
        }
        private Guid _productCustomerId;
        private bool _isAllowPack;
        private string pName;
        #endregion
    }
}
