/*
 * Joins one product to one attribution by their 64-bit ids. Id, ProductId and AttributionId each
 * also have a read-only text form that is built on each read.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class ProductAttribution
    {
        private Int64 _id;
        private Int64 _productid;
        /// <summary>
        /// Nothing here prevents two records from joining the same product and attribution.
        /// </summary>
        private Int64 _attributionid;

        public Int64 Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public string IdStr { get { return Id.ToString(); } }
        public Int64 ProductId
        {
            get
            {
                return _productid;
            }
            set
            {
                _productid = value;
            }
        }
        public string ProductIdStr { get { return ProductId.ToString(); } }

        public Int64 AttributionId
        {
            get
            {
                return _attributionid;
            }
            set
            {
                _attributionid = value;
            }
        }

        /// <summary>
        /// For example, AttributionId 7 renders as "7".
        /// </summary>
        public string AttributionIdStr { get { return AttributionId.ToString(); } }
    }
}
