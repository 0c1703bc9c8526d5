/*
 * Describes one product specification name: owner id, name, sort order, release flag and whether
 * custom values are allowed. CustomSpecList holds the custom value entries, which start out null.
 * MinCustomPrice and MaxCustomPrice hold a price increase range in yuan. Nothing in this class
 * checks that the minimum does not exceed the maximum, or that the list matches IsAllowCustom.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 表UD_ProductSpec实体类
    /// </summary>
    [Serializable]
    public class ProductSpecName
    {
        /// <summary>
        /// 规格定义自定义值列表
        /// </summary>
        public List<ProductSpecCustomData> CustomSpecList { get; set; }

        public string ImagePath { get; set; }

        #region 属性

        /// <summary>
        /// Backing field for Id. IdStr reads it through the property.
        /// </summary>
        private long _id;
        /// <summary>
        /// 序号
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }//取得或设置序号。
        }

        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// One string holds any of the three owner kinds named in the summary, so the value alone
        /// does not say which kind it is.
        /// </summary>
        private string _affiliationId;
        /// <summary>
        /// 归属Id(供应商Id，货源Id，厂商Id)
        /// </summary>
        public string AffiliationId
        {
            get { return _affiliationId; }
            set { _affiliationId = value; }//取得或设置归属Id(供应商Id，货源Id，厂商Id)。
        }

        private string _name;
        /// <summary>
        /// 规格名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }//取得或设置规格名称。
        }

        private int _orderindex;
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }//取得或设置排序。
        }

        private bool _release;
        /// <summary>
        /// 发布标识
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }//取得或设置发布标识。
        }

        /// <summary>
        /// Stored flag only. No member here reads CustomSpecList or the price range based on it.
        /// </summary>
        private bool _isallowcustom;
        /// <summary>
        /// 是否允许自定义
        /// </summary>
        public bool IsAllowCustom
        {
            get { return _isallowcustom; }
            set { _isallowcustom = value; }//取得或设置是否允许自定义。
        }

        /// <summary>
        /// Kept as a string, unlike the long Id. It is not derived from CustomSpecList.
        /// </summary>
        private string _customspecid;
        /// <summary>
        /// 自定义规格值ID
        /// </summary>
        public string CustomSpecId
        {
            get { return _customspecid; }
            set { _customspecid = value; }//取得或设置自定义规格值ID。
        }

        /// <summary>
        /// Example: a minimum of 2 and a maximum of 10 allow an increase between 2 and 10 yuan, but
        /// neither bound is enforced here.
        /// </summary>
        private decimal _mincustomprice;
        /// <summary>
        /// 最小涨价值(价格单位元)
        /// </summary>
        public decimal MinCustomPrice
        {
            get { return _mincustomprice; }
            set { _mincustomprice = value; }//取得或设置最小涨价值(价格单位元)。
        }

        private decimal _maxcustomprice;
        /// <summary>
        /// 最大涨价值(价格单位元)
        /// </summary>
        public decimal MaxCustomPrice
        {
            get { return _maxcustomprice; }
            set { _maxcustomprice = value; }//取得或设置最大涨价值(价格单位元)。
        }

        #endregion

    }
}
