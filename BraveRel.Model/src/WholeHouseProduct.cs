using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 整铺方案产品
    /// </summary>
    [Serializable]
    public class WholeHouseProduct
    {
        #region 实体属性
        /// <summary>
        /// 编号
        /// </summary>
        private long _id;
        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            // A long key, with IdStr giving its text form.
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 方案编号
        /// </summary>
        private long _wid;

        /// <summary>
        /// 方案编号
        /// </summary>
        public long WId
        {
            // Points to WholeHouse.Id; the same product type also sits in package lists.
            get { return _wid; }
            set { _wid = value; }
        }
        /// <summary>
        /// 方案编号字符串
        /// </summary>
        public string WIdStr
        {
            get { return WId.ToString(); }
        }


        /// <summary>
        /// 产品编号
        /// </summary>
        private long _productid;

        /// <summary>
        /// 产品编号
        /// </summary>
        public long ProductId
        {
            // Every long key in this class has a matching Str property, so large ids keep every
            // digit as text.
            get { return _productid; }
            set { _productid = value; }
        }
        /// <summary>
        /// 产品编号字符串
        /// </summary>
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }

        /// <summary>
        /// 单位编号
        /// </summary>
        private long _unitid;

        /// <summary>
        /// 单位编号
        /// </summary>
        public long UnitId
        {
            get { return _unitid; }
            set { _unitid = value; }
        }
        /// <summary>
        /// 单位编号字符串
        /// </summary>
        public string UnitIdStr
        {
            get { return UnitId.ToString(); }
        }

        /// <summary>
        /// 排序
        /// </summary>
        private int _orderindex;

        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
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
        /// 创建人
        /// </summary>
        private string _creater;

        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        /// <summary>
        ///用于判断是否为加购产品（true时位加购产品）
        /// </summary>
        private bool _isother;

        /// <summary>
        ///用于判断是否为加购产品（true时位加购产品）
        /// </summary>
        public bool IsOther
        {
            // When true, the product is an add-on purchase rather than part of the base set.
            get { return _isother; }
            set { _isother = value; }
        }
        #endregion


        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        public decimal MarketPrice { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal OldOrderPrice { get; set; }

        /// <summary>
        /// 未税价
        /// </summary>
        public decimal OrderPrice { get; set; }

        /// <summary>
        /// 自编号
        /// </summary>
        public string ModelNum { get; set; }

        /// <summary>
        /// 规格串
        /// </summary>
        public string SpecNameValue { get; set; }

        /// <summary>
        /// 规格数量
        /// </summary>
        public decimal SpecCount { get; set; }

        /// <summary>
        /// 下单数量
        /// </summary>
        public int OrderCount { get; set; }

        /// <summary>
        /// 明/暗柜
        /// </summary>
        public bool IsAllUnit { get; set; }

        /// <summary>
        /// 产品单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 计价系数
        /// </summary>
        public decimal Conversion { get; set; }
        /// <summary>
        /// 末端送货费系数
        /// </summary>
        public decimal LoadingFee { get; set; }

        /// <summary>
        /// 系数0时是否所有方案可下单
        /// </summary>
        public bool IsOrder { get; set; }

        /// <summary>
        /// 是否可以选择价格体系
        /// </summary>
        public bool IsAllowPriceName { get; set; }

        /// <summary>
        /// 价格体系类型（1客户2组织）
        /// </summary>
        public int CustomType { get; set; }

        /// <summary>
        /// 是否上架
        /// </summary>
        public bool IsPutaway { get; set; }

        /// <summary>
        /// 价格体系
        /// </summary>
        public string PriceName { get; set; }

        /// <summary>
        /// 价格体系编号
        /// </summary>
        public Guid CustomerId { get; set; }

        /// <summary>
        /// 图片名称
        /// </summary>
        public string ImgName { get; set; }

        /// <summary>
        /// 是否可购买
        /// </summary>
        public bool IsCanBuy { get; set; }

        /// <summary>
        /// 供应商编号
        /// </summary>
        private Guid _supplierid;
        /// <summary>
        /// 供应商编号
        /// </summary>
        public Guid SupplierId
        {
            // Defaults to an empty Guid when no supplier is set.
            get { return _supplierid; }
            set { _supplierid = value; }
        }

        /// <summary>
        /// 是否是供货作业推荐的
        /// </summary>
        private bool _isfromsupply;
        /// <summary>
        /// 是否是供货作业推荐的
        /// </summary>
        public bool IsFromSupply
        {
            // Marks a product that was recommended by the supply workflow rather than picked by
            // hand.
            get { return _isfromsupply; }
            set { _isfromsupply = value; }
        }
    }
}
