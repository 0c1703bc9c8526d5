/*
 * Records one shared shopping cart: manufacturer and account Guids, the products as a single JSON
 * text string, a type code and the creation time.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class ShoppingCartShareRecord
    {
        #region Model
        private long _id;
        private Guid _manufacturersid;
        private Guid _accountid;
        private string _productjsonstr;
        private int _type;
        private DateTime _createtime;
        public long Id { get { return _id; } set { _id = value; } }
        public string IdStr { get { return Id.ToString(); } }
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }
        public Guid AccountId { get { return _accountid; } set { _accountid = value; } }
        /// <summary>
        /// Holds the JSON as raw text; the class neither parses nor validates it.
        /// </summary>
        public string ProductJsonStr { get { return _productjsonstr; } set { _productjsonstr = value; } }
        public int Type { get { return _type; } set { _type = value; } }
        /// <summary>
        /// A new instance leaves this at DateTime.MinValue until it is set.
        /// </summary>
        public DateTime CreateTime { get { return _createtime; } set { _createtime = value; } }
        #endregion Model
    }
}
