namespace BraveRel.Model.Report
{
    /// <summary>
    /// Order-source and terminal-type split on top of AnalysisBaseData.
    /// </summary>
    public class OrderSourceAnalysisData : AnalysisBaseData
    {
        #region 订单来源
        /// <summary>
        /// Chart1Data and Chart2Data are untyped object arrays, so any producer and chart consumer
        /// must agree on the element shape themselves.
        /// </summary>
        public object[] Chart1Data { get; set; }
        /// <summary>
        /// Each count/percent pair below is filled independently. Nothing here makes the cust and
        /// salesman percents add up to 100, or the phone and PC ones.
        /// </summary>
        public object[] Chart2Data { get; set; }
        /// <summary>
        /// 平台下单总次数
        /// </summary>
        public int OrderCountByCust { get; set; }

        /// <summary>
        /// 平台下单占比
        /// </summary>
        public decimal OrderCountPercentByCust { get; set; }
        /// <summary>
        /// 业务员下单总次数
        /// </summary>
        public int OrderCountBySaleMan { get; set; }
        /// <summary>
        /// 业务下单占比
        /// </summary>
        public decimal OrderCountPercentBySaleMan { get; set; }

        /// <summary>
        /// 平台订单销售额
        /// </summary>
        public decimal SaleMoneysByCust { get; set; }
        /// <summary>
        /// 平台订单销售额占比
        /// </summary>
        public decimal SaleMoneysPercentByCust { get; set; }

        /// <summary>
        /// 业务员订单销售额
        /// </summary>
        public decimal SaleMoneysBySaleMan { get; set; }
        /// <summary>
        /// 业务员订单销售额占比
        /// </summary>
        public decimal SaleMoneysPercentBySaleMan { get; set; }
        #endregion

        #region 终端类型
        /// <summary>
        /// 手机下单总次数
        /// </summary>
        public int OrderCountByPhone { get; set; }

        /// <summary>
        /// 手机下单占比
        /// </summary>
        public decimal OrderCountPercentByPhone { get; set; }
        /// <summary>
        /// PC下单总次数
        /// </summary>
        public int OrderCountByPC { get; set; }
        /// <summary>
        /// PC下单占比
        /// </summary>
        public decimal OrderCountPercentByPC { get; set; }

        /// <summary>
        /// 手机订单销售额
        /// </summary>
        public decimal SaleMoneysByPhone { get; set; }
        /// <summary>
        /// 手机订单销售额占比
        /// </summary>
        public decimal SaleMoneysPercentByPhone { get; set; }
        /// <summary>
        /// PC订单销售额
        /// </summary>
        public decimal SaleMoneysByPC { get; set; }
        /// <summary>
        /// PC订单销售额占比
        /// </summary>
        public decimal SaleMoneysPercentByPC { get; set; }

        #endregion

    }
}
