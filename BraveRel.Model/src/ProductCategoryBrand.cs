/*
 * Links one category to one brand for a manufacturer, using two long ids and a manufacturer Guid.
 * Each long id also has a read-only text property computed from it on every read, so the text can
 * never disagree with the number.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class ProductCategoryBrand{

        private long _id;

        private long _categoryid;

        private long _brandid;

        private Guid _manufacturersid;

        public long Id{
            get{ return _id; }
            set{ _id = value; }
        }

        public string IdStr {
            get{ return Id.ToString(); }
        }

        public long CategoryId{
            get{ return _categoryid; }
            set{ _categoryid = value; }
        }

        public string CategoryIdStr {
            get{ return CategoryId.ToString(); }
        }

        public long BrandId{
            get{ return _brandid; }
            set{ _brandid = value; }
        }

        public string BrandIdStr {
            get{ return BrandId.ToString(); }
        }

        public Guid ManufacturersId{
            get{ return _manufacturersid; }
            set{ _manufacturersid = value; }
        }
    }
}
