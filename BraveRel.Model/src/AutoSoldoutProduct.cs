/*
 * Serializable entry that names one product, by its numeric ProductId, under a merchant and an
 * account-book id. It also keeps a remark, a release flag and the time the entry was added.
 * Properties wrap private fields with no checks. IdStr and ProductIdStr format the two longs as
 * text on every read. The entry only carries data; no sold-out action happens in the class.
 */
using System;

namespace BraveRel.Model
{ 
    [Serializable]
    public class AutoSoldoutProduct
    {

        private long _id;
        private Guid _manufacturersid;
        private Guid _affiliationid;
        private long _productid;
        private DateTime _createtime;
        private string _remark;
        private bool _release;

        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 供应商编号
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }

        /// <summary>
        /// 账簿编号
        /// </summary>
        public Guid AffiliationId
        {
            // AffiliationId is a separate Guid from ManufacturersId, and neither is derived from
            // the other.
            set { _affiliationid = value; }
            get { return _affiliationid; }
        }

        /// <summary>
        /// 产品编号
        /// </summary>
        public long ProductId
        {
            set { _productid = value; }
            get { return _productid; }
        }

        /// <summary>
        /// 产品编号字符串
        /// </summary>
        public string ProductIdStr
        {
            // Read-only text of ProductId. For example, 305 reads as "305".
            get { return ProductId.ToString(); }
        }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        /// <summary>
        /// 是否发布
        /// </summary>
        public bool Release
        {
            // Release defaults to false until a caller sets it.
            set { _release = value; }
            get { return _release; }
        }

    }
}
