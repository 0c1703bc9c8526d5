/*
 * Records one image search use by a customer: its type, quantity and source, when it was used, a
 * remark and a Release flag. The field-backed properties up to Release form the record itself. The
 * auto-properties in the customer region carry customer, agency, staff and level details alongside
 * it.
 */
using System;

namespace BraveRel.Model
{		
	[Serializable]
	public class ImageSearchLog
	{
		private long _id;
		private Guid _manufacturersid;
		private Guid _customerid;
        private string _useraccount;
		private int _type;
		/// <summary>
		/// The count used in this entry. Nothing here subtracts it from an ImageSearchBalance.
		/// </summary>
		private int _qty;
		private int _source;
		/// <summary>
		/// UsedTime and CreateTime are separate values, and both default to DateTime.MinValue.
		/// </summary>
		private DateTime _usedtime;
        private DateTime _createtime;
		private string _remark;
		private bool _release;

        public long Id
        {
			get { return _id; }
			set { _id = value;}
        }
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        public Guid ManufacturersId
        {
			get { return _manufacturersid; }
			set { _manufacturersid = value;}
		}		
        public Guid CustomerId
        {
			get { return _customerid; }
			set { _customerid = value;}
		}
        public string UserAccount
        {
            get { return _useraccount; }
            set { _useraccount = value; }
        }		
        public int Type
        {
			get { return _type; }
			set { _type = value;}
		}		
        public int Qty
        {
			get { return _qty; }
			set { _qty = value;}
		}		
        public int Source
        {
			get { return _source; }
			set { _source = value;}
		}		
        public DateTime UsedTime
        {
			get { return _usedtime; }
			set { _usedtime = value;}
		}		
        public DateTime CreateTime
        {
			get { return _createtime; }
			set { _createtime = value;}
		}		
        public string Remark
        {
			get { return _remark; }
			set { _remark = value;}
		}		
        public bool Release
        {
			get { return _release; }
			set { _release = value;}
		}


        
        #region 客户数据
        /// <summary>
        /// These customer values are not tied to CustomerId. Setting CustomerId leaves them
        /// unchanged, so they must be filled together.
        /// </summary>
        public string CustomerName { get; set; }

        public string CustomerAccount { get; set; }

        public string CustomerPhone { get; set; }

        public string CustomerLinkman { get; set; }

        public string AgencyName { get; set; }
        
        /// <summary>
        /// Separate from this log's own CreateTime.
        /// </summary>
        public DateTime CustomerCreateTime { get; set; }

        public string StaffName { get; set; }  
        public string LevelName { get; set; }  
        #endregion
    }
}
