using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 整铺设置空间设置
    /// </summary>
    [Serializable]
    public class WholeHouseProductArea
    {
        #region 实体属性
        /// <summary>
        /// 编号
        /// </summary>
        private long _id;
        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            // A long key, with IdStr giving its text form.
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 方案编号
        /// </summary>
        private long _wid;

        /// <summary>
        /// 方案编号
        /// </summary>
        public long WId
        {
            // Points to WholeHouse.Id, the scheme that owns this area.
            get { return _wid; }
            set { _wid = value; }
        }
        /// <summary>
        /// 方案编号字符串
        /// </summary>
        public string WIdStr
        {
            get { return WId.ToString(); }
        }


        /// <summary>
        /// 名称
        /// </summary>
        private string _name;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 套餐类型（0橱柜、1搭配产品）
        /// </summary>
        private int _packagetype;

        /// <summary>
        /// 套餐类型（0橱柜、1搭配产品）
        /// </summary>
        public int PackageType
        {
            // 0 means cabinets and 1 means matching products; other values are not rejected here.
            get { return _packagetype; }
            set { _packagetype = value; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        private int _orderindex;

        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            // A sort key for the areas within one scheme.
            get { return _orderindex; }
            set { _orderindex = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            // Set when the area is created; IsNew is set apart from this value.
            get { return _createtime; }
            set { _createtime = value; }
        }
        #endregion


        /// <summary>
        /// 空间下的套餐
        /// </summary>
        public List<WholeHousePackage> WholeHousePackageList { get; set; } = new List<WholeHousePackage>();

        /// <summary>
        /// 是否是新建的空间
        /// </summary>
        public bool IsNew { get; set; }
    }
}
