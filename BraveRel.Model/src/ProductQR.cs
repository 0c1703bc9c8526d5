/*
 * Serializable record that ties a long Id to a product, a ManufacturersId and an AffiliationId,
 * with a creation time and a free-text remark. Every member is a plain stored property except the
 * two Str properties. Those two turn Id and ProductId into text on each read.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class ProductQR
	{
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Computed, not stored: an Id of 42 reads as "42", and field-based serialization does not
        /// save this value.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        private Guid _manufacturersid;
        /// <summary>
        /// 鍘傚
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private Guid _affiliationid;
        /// <summary>
        /// 鎵?睘搴揑d(璋冪敤鎺ュ彛鏁版嵁)
        /// </summary>
        public Guid AffiliationId
        {
            get { return _affiliationid; }
            set { _affiliationid = value; }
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
        /// Stays at DateTime.MinValue when never set, so an unset time cannot be told apart from
        /// that date.
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// 杞崲鏃堕棿
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        private string _remark;
        /// <summary>
        /// 澶囨敞
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
	}
}
