/*
 * Generic result wrapper for order charts: a List of rows of type T, totals for orders, customers,
 * suppliers and amount, and a DataSum count. The totals are set independently of List. Nothing
 * here sums the rows, so the totals match the rows only if the caller fills both together.
 * OrderPriceSum is text, so the amount total is held already formatted.
 */
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// OrderChartBase<T>：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class OrderChartBase<T> : JsonBase
    {
        public OrderChartBase()
        { }
        #region Model
        private int _orderCountSum;
        private int _orderCustomerSum;
        private string _orderPriceSum = string.Empty;
        /// <summary>
        /// Starts as an empty list so callers can add rows at once; the setter accepts null, after
        /// which List reads as null.
        /// </summary>
        private List<T> _list = new List<T>();

        /// <summary>
        /// 采购数合计
        /// </summary>	
        public int OrderCountSum
        {
            get { return _orderCountSum; }
            set { _orderCountSum = value; }
        }

        /// <summary>
        /// 采购客户合计
        /// </summary>	
        public int OrderCustomerSum
        {
            get { return _orderCustomerSum; }
            set { _orderCustomerSum = value; }
        }

        /// <summary>
        /// 采购金额合计
        /// </summary>	
        public string OrderPriceSum
        {
            get { return _orderPriceSum; }
            set { _orderPriceSum = value; }
        }

        /// <summary>
        /// 列表数据
        /// </summary>	
        public List<T> List
        {
            get { return _list; }
            set { _list = value; }
        }



        /// <summary>
        /// 数据总量
        /// </summary>		
        private int dataSum = 0;
        /// <summary>
        /// 数据总量
        /// </summary>
        public int DataSum
        {
            set { dataSum = value; }
            get { return dataSum; }
        }

        /// <summary>
        /// 采购企业合计
        /// </summary>	
        public int OrderSupplierSum
        {
            get;
            set;
        }
        #endregion


    }
}
