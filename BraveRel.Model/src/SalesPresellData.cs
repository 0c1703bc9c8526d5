using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 预售数据统计
    /// </summary>
    public class SalesPresellData
    {
        /// <summary>
        /// 促销产品关系ID
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 已售(预售单价*购买量)
        /// </summary>
        public decimal SoldQty { get; set; }

        /// <summary>
        /// 定购数量(购买量)
        /// </summary>
        public int OrderCount { get; set; }

        /// <summary>
        /// 定购总量(单位量)
        /// </summary>
        public decimal OrderCumCount { get; set; }

        /// <summary>
        /// 成交客户数(促销订单)
        /// </summary>
        public int DealCustomerCount { get; set; }
    }

    /// <summary>
    /// 预售订单数据
    /// </summary>
    public class PresellOrderData
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public long OrderId { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 定购量(购买量)
        /// </summary>
        public decimal OrderCount { get; set; }

        /// <summary>
        /// 定购总量(单位量)
        /// </summary>
        public decimal OrderCumCount { get; set; }

        /// <summary>
        /// 预售单价
        /// </summary>
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// 预售单位数量
        /// </summary>
        public decimal UnitCount { get; set; }

        /// <summary>
        /// 促销产品关系ID
        /// </summary>
        public long SalesPresellId { get; set; }

        /// <summary>
        /// 发布状态
        /// </summary>
        public bool Release { get; set; }

        /// <summary>
        /// 下单货源ID
        /// </summary>
        public Guid AffidataId { get; set; }

        /// <summary>
        /// 下单货源名称
        /// </summary>
        public string AffidataName { get; set; }

        /// <summary>
        /// 下单客户
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int OrderState { get; set; }

        /// <summary>
        /// 订单状态名称
        /// </summary>
        public string OrderStateName { get; set; }

        /// <summary>
        /// 订单创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 订单创建时间
        /// </summary>
        public string CreateTimeStr { get { return CreateTime.ToString(string.Format("yyyy{0}MM{0}dd HH{1}mm", "-", ":")); } }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 计量单位
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 计量单位
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 收方客户
        /// </summary>
        public string LinkmanName { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public int Province { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public int City { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public int Area { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string ReceiveAddress { get; set; }
    }
}
