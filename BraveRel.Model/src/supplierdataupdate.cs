/*
 * Serializable record of a product or category being added to or removed from an agency's or
 * distributor's range. One record names one AgencyId and one ItemId, and Category and
 * OperationType select the kind of item and the action. All members are plain get and set.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 代理商、分销商数据更新记录
    /// </summary>
    [Serializable]
    public class SupplierDataUpdate
    {
        /// <summary>
        /// Backing fields. Category and OperationType start at 0, which their documentation reads
        /// as product and add, so an unset record describes adding a product.
        /// </summary>
        private long _id;
        private Guid _manufacturersid;
        private Guid _agencyid;
        private string _itemid;
        private int _category;
        private int _operationtype;
        private DateTime _createtime;
        private string _remark;

        /// <summary>
        /// These lists sit beside the single AgencyId and ItemId and are null until assigned.
        /// Nothing here keeps them in step with the single values.
        /// </summary>
        public IList<Guid> AgencyIdList { get; set; }

        public IList<string> ItemIdList { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        public long Id { get { return _id; } set { _id = value; } }

        public string IdStr { get { return Id.ToString(); } }
        /// <summary>
        /// 供应商Guid
        /// </summary>
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }
        /// <summary>
        /// 代理商或分销商Guid
        /// </summary>
        public Guid AgencyId { get { return _agencyid; } set { _agencyid = value; } }
        /// <summary>
        /// productId/categoryId
        /// </summary>
        public string ItemId { get { return _itemid; } set { _itemid = value; } }
        /// <summary>
        /// 0商品1分类
        /// </summary>
        public int Category { get { return _category; } set { _category = value; } }
        /// <summary>
        /// 0添加1移除
        /// </summary>
        public int OperationType { get { return _operationtype; } set { _operationtype = value; } }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime CreateTime { get { return _createtime; } set { _createtime = value; } }
        /// <summary>
        /// 备用
        /// </summary>
        public string Remark { get { return _remark; } set { _remark = value; } }
    }
}
