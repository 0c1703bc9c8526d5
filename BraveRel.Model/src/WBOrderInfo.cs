using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 订单信息
    /// </summary>
    public class WBOrderInfo
    {
        /// <summary>
        /// 厂家ID
        /// </summary>
        public Guid ManufacturersId { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public Guid CustomerId { get; set; }

        /// <summary>
        /// 经销商编码
        /// </summary>
        public string CustomerCode { get; set; }

        /// <summary>
        /// 经销商联系人名称
        /// </summary>
        public string CustomerLinkmanName { get; set; }

        /// <summary>
        /// 经销商公司电话
        /// </summary>
        public string CustomerCompanyPhone { get; set; }

        /// <summary>
        /// 经销商联系人手机号码
        /// </summary>
        public string CustomerLinkmanPhone { get; set; }

        /// <summary>
        /// Order id. IdStr below is its read-only string form.
        /// </summary>
        public long Id { set; get; }

        /// <summary>
        /// Recomputed on every read, so it always matches Id.
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo { set; get; }

        /// <summary>
        /// 原价总金额
        /// </summary>
        public Decimal OldSumPrice { get; set; }

        /// <summary>
        /// 应付总金额
        /// </summary>
        public Decimal NewSumPrice { get; set; }

        /// <summary>
        /// 政策优惠
        /// </summary>
        public Decimal PrivilegePrice { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public Decimal PromotionPrice { get; set; }

        /// <summary>
        /// 下单优惠金额
        /// </summary>
        public Decimal CouponPrice { get; set; }

        /// <summary>
        /// 特批金额
        /// </summary>
        public Decimal SpecialPrice { get; set; }

        /// <summary>
        /// 是否免单
        /// </summary>
        public bool IsZeroOrder { get; set; }

        /// <summary>
        /// 下单人名称
        /// </summary>
        public string SalesName { get; set; }

        /// <summary>
        /// 下单人账号
        /// </summary>
        public string Createter { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime CreateTime { set; get; }

        /// <summary>
        /// 收货时间
        /// </summary>
        public DateTime ReceiveTime { get; set; }

        /// <summary>
        /// 收货人地址
        /// </summary>
        public WBOrderInfoReceiveAddress ReceiveAddressInfo { set; get; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { set; get; }

        /// <summary>
        /// 订单详细
        /// </summary>
        public IList<WBOrderInfoProduct> OrderProductList { get; set; }
    }

    /// <summary>
    /// 订单信息 产品
    /// </summary>
    public class WBOrderInfoProduct
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        public Decimal MarketPrice { get; set; }

        /// <summary>
        /// 销售单位ID
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 销售单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 销售单位数量
        /// </summary>
        public Decimal UnitCount { get; set; }

        /// <summary>
        /// 销售单价
        /// </summary>
        public Decimal Price { get; set; }

        /// <summary>
        /// 原销售单价
        /// </summary>
        public Decimal OldPrice { get; set; }

        /// <summary>
        /// 销售单位转换率
        /// </summary>
        public Decimal Conversion { get; set; }

        /// <summary>
        /// 订购数量
        /// </summary>
        public Decimal OrderCount { get; set; }

        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool IsGift { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int OrderIndex { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { set; get; }
    }
}
