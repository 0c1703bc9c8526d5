/*
 * Generic result wrapper for product charts: a List of rows of type T, a DataSum count and two
 * totals held as preformatted strings. Neither total is computed from List here, so the producer
 * must keep both in step with the rows.
 */
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// ProductChartBase<T>：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class ProductChartBase<T> : JsonBase
    {
        public ProductChartBase()
        { }
        #region Model
        private string _productCountSum= string.Empty;
        private string _productPriceSum= string.Empty;
        /// <summary>
        /// Initialized to an empty list, so a wrapper with no rows yields an empty list rather than
        /// null unless null is assigned.
        /// </summary>
        private List<T> _list = new List<T>();

        /// <summary>
        /// 合计销售量
        /// </summary>	
        public string ProductCountSum
        {
            get { return _productCountSum; }
            set { _productCountSum = value; }
        }

        /// <summary>
        /// 合计金额
        /// </summary>	
        public string ProductPriceSum
        {
            get { return _productPriceSum; }
            set { _productPriceSum = value; }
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
        private int _dataSum = 0;
        /// <summary>
        /// 数据总量
        /// </summary>
        public int DataSum
        {
            set { _dataSum = value; }
            get { return _dataSum; }
        }
        #endregion


    }
}
