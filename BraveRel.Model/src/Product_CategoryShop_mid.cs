/*
 * Pairs one product id with one shop category id and has no id of its own. Each id also has a
 * read-only text form computed on every read.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class Product_CategoryShop_mid{

        private long _productid;

        private long _categoryid;

        public long ProductId{
            get{ return _productid; }
            set{ _productid = value; }
        }

        public string ProductIdStr {
            get{ return ProductId.ToString(); }
        }

        public long CategoryId{
            get{ return _categoryid; }
            set{ _categoryid = value; }
        }

        public string CategoryIdStr {
            get{ return CategoryId.ToString(); }
        }
    }
}
