/*
 * Carries the values that link a product (ProductId) to a GoodsId, an AuditId, an AuditState code
 * and a Release flag. Read-only text forms are provided for the two long keys. The class only
 * stores values: it checks nothing, and no member depends on another.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class LiveProductWX
    {
        private long _id;
        private long _productid;
        /// <summary>
        /// GoodsId and AuditId are int, not long like the two keys above. They therefore have no
        /// *Str twin and can hold values only up to 2147483647.
        /// </summary>
        private int _goodsid;
        private int _auditid;
        /// <summary>
        /// AuditState is a bare int with no named values here, and a new instance reads 0.
        /// </summary>
        private int _auditstate;
        private bool _release;
        public long Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        /// <summary>
        /// IdStr is computed on each read and has no setter, so assigning Id is the only way to
        /// change it.
        /// </summary>
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }

        public long ProductId
        {
            get
            {
                return this._productid;
            }
            set
            {
                this._productid = value;
            }
        }

        public string ProductIdStr
        {
            get
            {
                return this.ProductId.ToString();
            }
        }

        public int GoodsId
        {
            get
            {
                return this._goodsid;
            }
            set
            {
                this._goodsid = value;
            }
        }

        public int AuditId
        {
            get
            {
                return this._auditid;
            }
            set
            {
                this._auditid = value;
            }
        }

        public int AuditState
        {
            get
            {
                return this._auditstate;
            }
            set
            {
                this._auditstate = value;
            }
        }

        public bool Release
        {
            get
            {
                return this._release;
            }
            set
            {
                this._release = value;
            }
        }
    }
}
