/*
 * One row of a per-product chart: the product's name, spec, model number and code, its quantity,
 * amount and share of the total, plus an image name and two identifiers. The four text descriptors
 * default to empty strings, while ProductImage stays null until set, so a fresh row shows two
 * different kinds of empty. Every member is a stored value; nothing is derived.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// ProductChartReturnData：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class ProductChartReturnData
    {
        public ProductChartReturnData()
        { }
        #region Model
        private string _productName= string.Empty;
        private string _productSpec= string.Empty;
        private string _modelNum= string.Empty;
        private string _productCode= string.Empty;
        private decimal _productCount;
        private decimal _productPrice;

        private decimal _pricePercent;

        /// <summary>
        /// Has no initializer, so unlike the descriptor strings above it reads as null on a new
        /// row.
        /// </summary>
        private string _productImage;
        private long _productId;
        private Guid _productCustomerId;
        /// <summary>
        /// 产品名称
        /// </summary>	
        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        /// <summary>
        /// 产品规格
        /// </summary>	
        public string ProductSpec
        {
            get { return _productSpec; }
            set { _productSpec = value; }
        }

        /// <summary>
        /// 产品型号
        /// </summary>	
        public string ModelNum
        {
            get { return _modelNum; }
            set { _modelNum = value; }
        }

        /// <summary>
        /// 产品编码
        /// </summary>	
        public string ProductCode
        {
            get { return _productCode; }
            set { _productCode = value; }
        }

        /// <summary>
        /// 数量
        /// </summary>	
        public decimal ProductCount
        {
            // Decimal, so a fractional quantity such as 2.5 is kept exactly.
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
        
        /// <summary>
        /// 产品图片
        /// </summary>	
        public string ProductImage
        {
            get { return _productImage; }
            set { _productImage = value; }
        }

        /// <summary>
        /// 产品ID
        /// </summary>	
        public long ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }

        /// <summary>
        /// 客户企业的产品编码
        /// </summary>	
        public Guid ProductCustomerId
        {
            // ProductId is a long key and ProductCustomerId is a Guid; the class keeps both,
            // derives neither from the other, and leaves Guid.Empty when no value is supplied.
            get { return _productCustomerId; }
            set { _productCustomerId = value; }
        }





        #endregion


    }
}
