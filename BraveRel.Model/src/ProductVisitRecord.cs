/*
 * Records one visit by a customer of a manufacturer to a product: an affiliation id string, the
 * visit date and the visit time as separate DateTime values, a numeric source, a remark, a
 * creation time and a Release flag. Properties pass straight through to their fields with no
 * checks.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class ProductVisitRecord
    {	

        private long _id;

        private Guid _manufacturersid;

        private Guid _customerid;

        private string _affiliationid;

        private long _productid;

        private DateTime _visitdate;

        private DateTime _visitetime;

        private int _source;

        private DateTime _createtime;

        private bool _release;

        private string _remark;

        public long Id
        {
			get{ return _id; }
			set{ _id = value; }
		}

        /// <summary>
        /// Read-only text of Id, rebuilt on every read. ProductIdStr below works the same way.
        /// </summary>
        public string IdStr
        {
            get { return this.Id.ToString(); }
        }

        public Guid ManufacturersId
        {
			get{ return _manufacturersid; }
			set{ _manufacturersid = value; }
		}

        public Guid CustomerId
        {
			get{ return _customerid; }
			set{ _customerid = value; }
		}

        public string AffiliationId
        {
			get{ return _affiliationid; }
			set{ _affiliationid = value; }
		}

        public long ProductId
        {
			get{ return _productid; }
			set{ _productid = value; }
		}

        public string ProductIdStr
        {
            get { return this.ProductId.ToString(); }
        }

        /// <summary>
        /// VisitDate and VisiteTime are two independent DateTime fields. Nothing here derives one
        /// from the other or strips the time part, so each must be set on its own. Either one left
        /// unset stays DateTime.MinValue.
        /// </summary>
        public DateTime VisitDate
        {
			get{ return _visitdate; }
			set{ _visitdate = value; }
		}

        public DateTime VisiteTime
        {
			get{ return _visitetime; }
			set{ _visitetime = value; }
		}

        public int Source
        {
			get{ return _source; }
			set{ _source = value; }
		}

        public DateTime CreateTime
        {
			get{ return _createtime; }
			set{ _createtime = value; }
		}

        public bool Release
        {
			get{ return _release; }
			set{ _release = value; }
		}

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
	}
}
