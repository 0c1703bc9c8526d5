namespace BraveRel.WebService.RequestModel
{
    /// <summary>
    /// 公共楼盘详情参数
    /// </summary>
    public class FloorDetailParameter
    {
        /// <summary>
        /// 小B用户编码
        /// </summary>
        public string mid { get; set; }

        /// <summary>
        /// 楼盘编码
        /// </summary>
        public string affidataId { get; set; }


        /// <summary>
        /// 客户ID
        /// </summary>
        public string customerId { get; set; }

        /// <summary>
        /// 是否经纪
        /// </summary>
        public bool isAgency { get; set; }

        /// <summary>
        /// 楼盘名称
        /// </summary>
        public string floorid { get; set; }

        /// <summary>
        /// 是否展示正在热销的楼盘售罄
        /// </summary>
        public bool flag { get; set; }

        /// <summary>
        /// 需要展示的佣金价格 {0:B2C 1:B2B 2:B2A 3:B2T}
        /// </summary>
        public int source { get; set; }

        /// <summary>
        /// 针对预售证的特殊判断，得到预售证相关销售时间
        /// </summary>
        public bool IsSeachNoStartSalesPresell { get; set; }
    }
}
