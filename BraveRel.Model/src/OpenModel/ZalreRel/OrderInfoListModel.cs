using System.Collections.Generic;

namespace BraveRel.Model.OpenModel.ZalreRel
{
    /// <summary>
    /// 订单出库信息
    /// </summary>
    public class LZOrderShipmentsInfo
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 指定直发-0，非直发必传1
        /// </summary>
        public bool IsManu { get; set; }

        /// <summary>
        /// 经销商代码
        /// </summary>
        public string DistributorCode { get; set; }

        /// <summary>
        /// 仓库代码
        /// </summary>
        public string StockRoomCode { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public string ReceiveName { get; set; }

        /// <summary>
        /// 发货时间yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string ShipmentsTime { get; set; }

        /// <summary>
        /// 出库时间yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string StockOutTime { get; set; }

        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string LogisticsCompany { get; set; }

        /// <summary>
        /// 物流单号
        /// </summary>
        public string LogisticsNo { get; set; }

        /// <summary>
        /// 物流备注
        /// </summary>
        public string LogisticsRemark { get; set; }

        /// <summary>
        /// 商品列表
        /// </summary>
        public List<ShipmentsProInfo> ProductList { get; set; }
    }

    /// <summary>
    /// 订单出库商品列表
    /// </summary>
    public class ShipmentsProInfo
    {
        /// <summary>
        /// Erp商品编码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 商品仓库代码
        /// </summary>
        public string StockRoomCode { get; set; }

        /// <summary>
        /// 出库数量
        /// </summary>
        public decimal OutQty { get; set; }

        /// <summary>
        /// 是不是赠品
        /// </summary>
        public bool IsGift { get; set; }
    }
}
