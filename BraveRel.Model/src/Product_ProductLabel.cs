/*
 * Serializable link row that joins one product to one label by their long ids, under its own Guid
 * Id; the two Str properties return those ids as text on each read, so a ProductLabelId of 7 reads
 * "7".
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class Product_ProductLabel
    {
        private Guid _id;
        /// <summary>
        /// 鐢熸垚
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private long _productid;
        /// <summary>
        /// 浜у搧Id
        /// </summary>
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }
        /// <summary>
        /// Nothing in this class stops two rows from holding the same ProductId and ProductLabelId
        /// pair.
        /// </summary>
        private long _productlabelid;
        /// <summary>
        /// 鏍囩Id
        /// </summary>
        public long ProductLabelId
        {
            get { return _productlabelid; }
            set { _productlabelid = value; }
        }
        public string ProductLabelIdStr
        {
            get { return ProductLabelId.ToString(); }
        }
    }
}
