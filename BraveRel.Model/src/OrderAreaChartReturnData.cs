/*
 * Carries one row of an order chart grouped by area: the area label, the counts of customers and
 * orders, the summed order amount and its share of the total. The values are filled in by whatever
 * builds the chart; nothing here computes PricePercent from OrderPrice.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// OrderAreaChartReturnData：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class OrderAreaChartReturnData
    {
        public OrderAreaChartReturnData()
        { }
        #region Model
        /// <summary>
        /// Starts as an empty string rather than null, so reading Area on a fresh row gives empty
        /// text.
        /// </summary>
        private string _area = string.Empty;
        private int _orderCustomer;
        private int _orderCount;
        private decimal _orderPrice;

        private decimal _pricePercent;
        /// <summary>
        /// 指定组织
        /// </summary>	
        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }

        /// <summary>
        /// 采购客户数
        /// </summary>	
        public int OrderCustomer
        {
            get { return _orderCustomer; }
            set { _orderCustomer = value; }
        }

        /// <summary>
        /// 采购数
        /// </summary>	
        public int OrderCount
        {
            get { return _orderCount; }
            set { _orderCount = value; }
        }

        /// <summary>
        /// 采购金额
        /// </summary>	
        public decimal OrderPrice
        {
            get { return _orderPrice; }
            set { _orderPrice = value; }
        }

        /// <summary>
        /// 金额比例
        /// </summary>	
        public decimal PricePercent
        {
            get { return _pricePercent; }
            set { _pricePercent = value; }
        }
        #endregion


    }
}
