/*
 * One row of a product chart grouped by category: the category label, quantity, amount and the
 * amount's share of the total. Quantity and amount are decimal, so partial units and currency
 * fractions are kept exactly.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// ProductCategoryChartReturnData：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class ProductCategoryChartReturnData
    {
        public ProductCategoryChartReturnData()
        { }
        #region Model
        /// <summary>
        /// Defaults to empty text, so an unlabeled row reads as "" rather than null.
        /// </summary>
        private string _productCategory= string.Empty;
        private decimal _productCount;
        private decimal _productPrice;

        /// <summary>
        /// Supplied by whoever builds the row; ProductPrice is not divided by anything here to
        /// derive it.
        /// </summary>
        private decimal _pricePercent;
        /// <summary>
        /// 产品分类
        /// </summary>	
        public string ProductCategory
        {
            get { return _productCategory; }
            set { _productCategory = value; }
        }

        /// <summary>
        /// 采购数
        /// </summary>	
        public decimal ProductCount
        {
            get { return _productCount; }
            set { _productCount = value; }
        }

        /// <summary>
        /// 金额
        /// </summary>	
        public decimal ProductPrice
        {
            get { return _productPrice; }
            set { _productPrice = value; }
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
