/*
 * Holds one dealer level record for a manufacturer: code, name, order and rebate discounts, sort
 * order, and flags for default registration level, rebate ban and release, plus a discount ratio
 * and a multiple. OldDiscountRatio and CategotyDiscountList travel alongside the table fields as
 * extra data. Name is the only member with a validation attribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace BraveRel.Model
{
    /// <summary>
    /// 表UD_Level实体类
    /// </summary>
    [Serializable]
    public class LevelData
    {
        //旧账户的等级折扣比率，每次返回给前端，让前端判断是否提醒
        public decimal OldDiscountRatio { get; set; }
        /// <summary>
        /// 该等级下的各个类型的折扣
        /// </summary>
        public List<ProductCategoryDiscount> CategotyDiscountList { get; set; }


        #region 属性

        /// <summary>
        /// Backing field for Id. IdStr reads it through the property, so the two always agree.
        /// </summary>
        private long _id;
        /// <summary>
        /// 级别ID
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }//取得或设置级别Id。
        }

        /// <summary>
        /// 级别ID字符串
        /// </summary>
        public string IdStr
        {
            // Computed from Id on every read and has no setter. Example: Id 1024 reads back as
            // "1024".
            get { return Id.ToString(); }
        }

        private string _levelcode;
        /// <summary>
        /// 级别编号
        /// </summary>
        public string LevelCode
        {
            get { return _levelcode; }
            set { _levelcode = value; }//取得或设置级别编号。
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 厂商ID
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// Required is checked only where DataAnnotations validation runs. The setter itself
        /// accepts null or empty text.
        /// </summary>
        private string _name;
        /// <summary>
        /// 级别名称
        /// </summary>
        [Required(ErrorMessage = "级别名称不能为空")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }//取得或设置级别名称。
        }

        /// <summary>
        /// Discount and Discount1 are separate stored values: this one is the order discount and
        /// Discount1 the rebate discount. No member here derives either from DiscountRatio.
        /// </summary>
        private decimal _discount;
        /// <summary>
        /// 订单折扣
        /// </summary>
        public decimal Discount
        {
            get { return _discount; }
            set { _discount = value; }//取得或设置订单折扣。
        }

        private decimal _discount1;
        /// <summary>
        /// 返利折扣
        /// </summary>
        public decimal Discount1
        {
            get { return _discount1; }
            set { _discount1 = value; }//取得或设置返利折扣。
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

        /// <summary>
        /// Nothing in this class keeps IsDefault true on only one level. Several records can carry
        /// it at once unless their users prevent it.
        /// </summary>
        private bool _isdefault;
        /// <summary>
        /// 是否注册默认级别
        /// </summary>
        public bool IsDefault
        {
            get { return _isdefault; }
            set { _isdefault = value; }//取得或设置是否注册默认级别。
        }

        private bool _isban;
        /// <summary>
        /// 是否禁止返利
        /// </summary>
        public bool IsBan
        {
            get { return _isban; }
            set { _isban = value; }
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
        /// Held as a percent per its summary, so 95 stands for 95%. No range check is made here.
        /// </summary>
        private decimal _discountratio;
        /// <summary>
        /// 折扣比率（%）
        /// </summary>
        public decimal DiscountRatio
        {
            get { return _discountratio; }
            set { _discountratio = value; }//取得或设置折扣比率（%）。
        }

        /// <summary>
        /// Stored as given. No member of this class multiplies by it.
        /// </summary>
        private decimal _multiple;
        /// <summary>
        /// 级别倍数
        /// </summary>
        public decimal Multiple
        {
            get { return _multiple; }
            set { _multiple = value; }//取得或设置级别倍数。
        }

        #endregion

    }
}
