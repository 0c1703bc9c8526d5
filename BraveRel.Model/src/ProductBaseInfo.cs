using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 产品基本信息
    /// </summary>
    public class ProductBaseInfo
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 产品ID字符串
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }

        /// <summary>
        /// 产品编号
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        public decimal MarketPrice { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        public decimal CostPrice { get; set; }

        /// <summary>
        /// 订单价
        /// </summary>
        public decimal OrderPrice { get; set; }

        /// <summary>
        /// 没有涨价前的订单价
        /// </summary>
        public decimal OldOrderPrice { get; set; }

        /// <summary>
        /// 型号
        /// </summary>
        public string ModelNum { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string SpecsName { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string SpeValue { get { return SpecsName; } }

        /// <summary>
        /// 是否上架
        /// </summary>
        public bool IsPutaway { get; set; }

        /// <summary>
        /// 单位ID
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 单位ID
        /// </summary>
        public string UnitIdStr { get { return UnitId.ToString(); } }

        /// <summary>
        /// 单位换算量
        /// </summary>
        public decimal Conversion { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 促销名称
        /// </summary>
        public string PromotionName { get; set; }

        /// <summary>
        /// 是否允许可付价
        /// </summary>
        public bool IsAllowPriceName { get; set; }

        /// <summary>
        /// 名称规格名称
        /// </summary>
        public string PriceName { get; set; }

        /// <summary>
        /// 图片名称
        /// </summary>
        public string ImgName { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImgNameUrl { get; set; }

        /// <summary>
        /// 是否可购买（1可购买，2不可购买）
        /// </summary>
        public bool IsOrder { get; set; }

        //以上是给客服沟通界面用的

        /// <summary>
        /// 客制化类型
        /// </summary>
        public int CustomType { get; set; }
    }

    /// <summary>
    /// 促销产品信息
    /// </summary>
    public class ProductInfo_Promotion : ProductBaseInfo
    {
        /// <summary>
        /// 是否预售
        /// </summary>
        public bool IsSalesPresell { get; set; }

        /// <summary>
        /// 预售类型(1：满赠，2：特价，3：阶梯，4：优惠券，5：预售，6：活动)
        /// </summary>
        public int PresellType { get; set; }

        /// <summary>
        /// 预售状态(1：预售中，2：预售结束待成团，3：已成团)
        /// </summary>
        public int PresellState { get; set; }

        /// <summary>
        /// 预售价
        /// </summary>
        public decimal PresellPrice { get; set; }

        /// <summary>
        /// 预售单位
        /// </summary>
        public string PresellUnitName { get; set; }

        /// <summary>
        /// 预售结束时间
        /// </summary>
        public DateTime PresellEndTime { get; set; }

        /// <summary>
        /// 预售结束时间
        /// </summary>
        public string PresellEndTimeTxt { get { return PresellEndTime.ToString("f"); } }

        /// <summary>
        /// 销售完成百分比
        /// </summary>
        public decimal SoldPercent { get; set; }

        /// <summary>
        /// 分享佣金类型(1：平均，2：智购券)
        /// </summary>
        public int CommissionType { get; set; }

        /// <summary>
        /// 分享产品佣金类型(1：平均，2：智购券)
        /// </summary>
        public int ProductCommissionType { get; set; }

        /// <summary>
        /// 分享产品佣金类型(1：平均，2：智购券)
        /// </summary>
        public int ProductCommissionType2 { get; set; }

        /// <summary>
        /// 一级代理
        /// </summary>
        public decimal LevelOne { get; set; }

        /// <summary>
        /// 二级代理
        /// </summary>
        public decimal LevelTwo { get; set; }

        /// <summary>
        /// 产品收益
        /// </summary>
        public decimal ProductIncome { get; set; }

        /// <summary>
        /// 产品收益
        /// </summary>
        public decimal ProductIncome2 { get; set; }

        /// <summary>
        /// 产品省钱
        /// </summary>
        public decimal ProductThrift { get; set; }

        /// <summary>
        /// 产品省钱
        /// </summary>
        public decimal ProductThrift2 { get; set; }

        /// <summary>
        /// 分享产品数据
        /// </summary>
        public ShareProductData ShareProductData { get; set; } = new ShareProductData();
    }
}
