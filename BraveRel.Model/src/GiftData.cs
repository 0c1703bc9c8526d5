/*
 * Describes one gift line as a mutable bag of properties: product identity, display text, count,
 * promotion link and a manual-selection flag. Strings start empty, Category starts at 0 and
 * IsManualSelectedGift starts false. Values are stored exactly as given, with no parsing.
 */
using System;

namespace BraveRel.Model
{
    public class GiftData
    {
        private string _id = string.Empty;
        private string _img = string.Empty;
        private string _productCode = string.Empty;
        private string _name = string.Empty;
        private string _spec = string.Empty;
        private string _unit = string.Empty;
        private string _count = string.Empty;
        private int _category = 0;
        private bool _isManualSelectedGift = false;
        private string modelNum = string.Empty;
        /// <summary>
        /// This field is public and is also the backing store of PromotionFlag, so a write through
        /// either the field or the property changes the same value.
        /// </summary>
        public string _promotonFlag = "";
        private string _promotionId="";
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Img
        {
            get { return _img; }
            set { _img = value; }
        }
        public string ProductCode
        {
            get { return _productCode; }
            set { _productCode = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Spec
        {
            get { return _spec; }
            set { _spec = value; }
        }
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }
        /// <summary>
        /// Count is a string, so this class enforces no numeric range or format on it.
        /// </summary>
        public string Count
        {
            get { return _count; }
            set { _count = value; }
        }
        public int Category
        {
            get { return _category; }
            set { _category = value; }
        }
        public string PromotionFlag
        {
            get { return _promotonFlag; }
            set { _promotonFlag = value; }
        }
        public string PromotionId
        {
            get { return _promotionId; }
            set { _promotionId = value; }
        }
        /// <summary>
        /// 手动选中的赠品
        /// </summary>
        public bool IsManualSelectedGift
        {
            get { return _isManualSelectedGift; }
            set { _isManualSelectedGift = value; }
        }

        /// <summary>
        /// 生产厂家自编码
        /// </summary>
        public string ModelNum
        {
            get { return modelNum; }
            set { modelNum = value; }
        }

        /// <summary>
        /// This auto-property has no initializer, so it starts as Guid.Empty.
        /// </summary>
        public Guid ProductCustomerId
        {
            get;
            set;
        }
        /// <summary>
        /// 批发商名称
        /// </summary>
        public string SupplierName { get; set; } = "";

        /// <summary>
        /// 图片地址   拼接字符串时候用
        /// </summary>
        public string ImgNameUrl
        {
            // Unlike the other strings here, this auto-property has no initializer, so it is null
            // until set.
            set;
            get;
        }
    }
}
