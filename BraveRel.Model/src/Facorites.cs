/*
 * Stores one favorite entry: a customer under a manufacturer marks an item by its long ItemId,
 * with an int Type, a remark and a Release flag. Properties are direct field accessors, and IdStr
 * and ItemIdStr format the long ids as strings on every read.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class Facorites
    {
        private long _id;
        private System.Guid _manufacturersid;
        private System.Guid _customerid;
        private long _itemid;
        /// <summary>
        /// An undocumented int that defaults to 0. Nothing here stops two entries for the same
        /// customer and ItemId.
        /// </summary>
        private int _type;
        /// <summary>
        /// CreateTime is DateTime.MinValue until set.
        /// </summary>
        private DateTime _createtime;
        private string _remark;
        /// <summary>
        /// Release is false for a new instance.
        /// </summary>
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
        public System.Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        public System.Guid CustomerId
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
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        
    }
    
}
