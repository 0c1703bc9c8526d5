/*
 * Stores a discount ratio that a manufacturer applies to one category for one level, with a
 * Release flag. The long ids each have a read-only text twin that is rebuilt from them on every
 * read.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class ProductCategoryDiscount{

        private long _id;

        private Guid _manufacturersid;

        private long _levelid;

        private long _categoryid;

        /// <summary>
        /// Kept as Decimal, so a ratio such as 0.85 is held exactly rather than as a binary
        /// fraction. Nothing here limits its range, so values below zero or above one are stored as
        /// given.
        /// </summary>
        private Decimal _discountratio;

        private bool _release;

        public long Id{
            get{ return _id; }
            set{ _id = value; }
        }

        public string IdStr {
            get{ return Id.ToString(); }
        }

        public Guid ManufacturersId{
            get{ return _manufacturersid; }
            set{ _manufacturersid = value; }
        }

        public long LevelId{
            get{ return _levelid; }
            set{ _levelid = value; }
        }

        public string LevelIdStr {
            get{ return LevelId.ToString(); }
        }

        public long CategoryId{
            get{ return _categoryid; }
            set{ _categoryid = value; }
        }

        public string CategoryIdStr {
            get{ return CategoryId.ToString(); }
        }

        public Decimal DiscountRatio{
            get{ return _discountratio; }
            set{ _discountratio = value; }
        }

        public bool Release {
            get { return _release; }
            set { _release = value; }
        }
    }
}
