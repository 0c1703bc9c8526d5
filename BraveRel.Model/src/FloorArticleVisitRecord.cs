/*
 * Logs one customer's visit to an item, identified by its long ItemId, under a manufacturer, with
 * the visit date and time, an int Source, and creation and Release fields. Properties store values
 * as given, and IdStr and ItemIdStr format the long ids when read.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class FloorArticleVisitRecord
    {
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private long _itemid;
        /// <summary>
        /// VisitDate and VisitTime are both full DateTime values. Nothing here strips the time from
        /// VisitDate or the date from VisitTime, so callers decide which part each one carries.
        /// </summary>
        private DateTime _visitdate;
        private DateTime _visittime;
        /// <summary>
        /// Source is an undocumented int that is 0 by default.
        /// </summary>
        private int _source;
        /// <summary>
        /// Separate from the visit fields and DateTime.MinValue until set.
        /// </summary>
        private DateTime _createtime;
        private bool _release;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        public long ItemId
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
        public string ItemIdStr
        {
            get { return ItemId.ToString(); }
        }
        public DateTime VisitDate
        {
            get { return _visitdate; }
            set { _visitdate = value; }
        }
        public DateTime VisitTime
        {
            get { return _visittime; }
            set { _visittime = value; }
        }
        public int Source
        {
            get { return _source; }
            set { _source = value; }
        }
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        
    }
}
