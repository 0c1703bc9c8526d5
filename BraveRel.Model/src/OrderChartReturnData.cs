/*
 * One row of an order chart keyed by a date label, with a customer name, customer count, order
 * count and order amount. DateTime is a string here, not a System.DateTime, so the row carries
 * whatever date text the producer supplied; it defaults to empty text rather than null.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// OrderChartReturnData：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class OrderChartReturnData
    {
        public OrderChartReturnData()
        { }
        #region Model
        private string _dateTime= string.Empty;
        private int _orderCustomer;
        private int _orderCount;
        private decimal _orderPrice;
        
        /// <summary>
        /// 企业名称
        /// </summary>
        public string CustomerName
        {
            // An auto-property with no initializer, so unlike DateTime it reads as null until
            // assigned.
            get;
            set;
        }
        
        /// <summary>
        /// 日期
        /// </summary>	
        public string DateTime
        {
            get { return _dateTime; }
            set { _dateTime = value; }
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
       
        #endregion


    }
}
