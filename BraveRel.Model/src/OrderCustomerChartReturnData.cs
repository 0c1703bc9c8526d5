/*
 * One row of an order chart grouped by customer: the customer's name, a customer count, an order
 * count, the amount and that amount's share of the total. OrderCount is decimal here, so
 * fractional quantities are kept, unlike the int counts in the area and date rows.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// OrderCustomerChartReturnData：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class OrderCustomerChartReturnData
    {
        public OrderCustomerChartReturnData()
        { }
        #region Model
        private string _customerName= string.Empty;
        private int _orderCustomer;
        private decimal _orderCount;
        private decimal _orderPrice;
        /// <summary>
        /// Stored as given; the class does not divide OrderPrice by any total to produce it.
        /// </summary>
        private decimal _pricePercent;
        /// <summary>
        /// 客户名称
        /// </summary>	
        public string CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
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
        public decimal OrderCount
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
