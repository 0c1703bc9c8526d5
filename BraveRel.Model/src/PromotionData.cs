/*
 * Represents one promotion attached to a product and unit of a manufacturer: its type, time
 * window, state, targeting, and flags for looping ladder, first item and release. LevelIds,
 * AttributionAreaIds and CustomerIds each pack their targets into a single string, and
 * IsAllCustomer marks a promotion open to every customer. The list members at the top and the
 * main-activity name and id link the row to its activity, its products and its rules. This class
 * fills none of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 表UD_Promotion实体类
    /// </summary>
    [Serializable]
    public class PromotionData
    {
        #region 属性

        /// <summary>
        /// Stored text kept separately from SalesType. It is not computed from the integer, so the
        /// two can disagree.
        /// </summary>
        public string SalesTypeStr { get; set; }

        /// <summary>
        /// List members start out null until assigned.
        /// </summary>
        public List<string> ActivityContent { get; set; }

        /// <summary>
        /// 产品列表
        /// </summary>
        public List<View_Product> ProductList { get; set; }

        /// <summary>
        /// Name of the parent activity. It is separate from Name, which names this promotion row.
        /// </summary>
        private string _promotionMainName;
        /// <summary>
        /// 获取或设置促销活动主题名称
        /// </summary>
        public string PromotionMainName
        {
            get { return _promotionMainName; }
            set { _promotionMainName = value; }
        }



        /// <summary>
        /// When true, the promotion is meant for every customer, per the summary. CustomerIds is
        /// still stored and is not cleared by this class.
        /// </summary>
        private bool _isAllCustomer;
        /// <summary>
        /// 获取或设置是否适用于所有客户
        /// </summary>
        public bool IsAllCustomer
        {
            get { return _isAllCustomer; }
            set { _isAllCustomer = value; }
        }

        /// <summary>
        /// 规则列表(阶梯或满赠或优惠券)
        /// </summary>
        public List<PromotionRuleData> PromotionRuleList { get; set; }

        private long _id;
        /// <summary>
        /// 主键
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }//取得或设置主键。
        }

        /// <summary>
        /// Rebuilt from Id on each read.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 厂商ID
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }//取得或设置厂商ID。
        }

        /// <summary>
        /// Guid link to the activity relation. It is kept separately from PromotionMainId.
        /// </summary>
        private Guid _activityid;
        /// <summary>
        /// 促销活动关系ID
        /// </summary>
        public Guid ActivityId
        {
            get { return _activityid; }
            set { _activityid = value; }//取得或设置促销活动关系ID。
        }

        /// <summary>
        /// Integer code with no meaning defined in this class. SalesTypeStr is its separately
        /// stored text.
        /// </summary>
        private int _salestype;
        /// <summary>
        /// 销售方式
        /// </summary>
        public int SalesType
        {
            get { return _salestype; }
            set { _salestype = value; }//取得或设置销售方式。
        }

        private long _productid;
        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }//取得或设置产品ID。
        }

        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }

        private long _unitid;
        /// <summary>
        /// 单位ID
        /// </summary>
        public long UnitId
        {
            get { return _unitid; }
            set { _unitid = value; }//取得或设置单位ID。
        }

        public string UnitIdStr
        {
            get { return UnitId.ToString(); }
        }

        private string _name;
        /// <summary>
        /// 促销名字
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }//取得或设置促销名字。
        }

        /// <summary>
        /// Nothing here checks that BeginTime comes before EndTime.
        /// </summary>
        private DateTime _begintime;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginTime
        {
            get { return _begintime; }
            set { _begintime = value; }//取得或设置开始时间。
        }

        private DateTime _endtime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return _endtime; }
            set { _endtime = value; }//取得或设置结束时间。
        }

        /// <summary>
        /// Per the summary: 0 not started, 1 in progress, 2 ended. The value is stored, not
        /// recalculated from BeginTime and EndTime, so it stays as set when the window passes.
        /// </summary>
        private int _state;
        /// <summary>
        /// 状态(0未开始 1进行中 2已结束)
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }//取得或设置状态(0未开始 1进行中 2已结束)。
        }

        /// <summary>
        /// Several level ids packed into one string. No separator is defined in this class, so
        /// splitting is left to its users.
        /// </summary>
        private string _levelids;
        /// <summary>
        /// 级别ID字符串
        /// </summary>
        public string LevelIds
        {
            get { return _levelids; }
            set { _levelids = value; }//取得或设置级别ID字符串。
        }

        /// <summary>
        /// Area ids packed the same way as LevelIds. No format is checked here.
        /// </summary>
        private string _attributionareaids;
        /// <summary>
        /// 归属区域ID字符串
        /// </summary>
        public string AttributionAreaIds
        {
            get { return _attributionareaids; }
            set { _attributionareaids = value; }//取得或设置归属区域ID字符串。
        }

        /// <summary>
        /// Customer ids in one string, read alongside IsAllCustomer.
        /// </summary>
        private string _customerids;
        /// <summary>
        /// 客户ID字符串
        /// </summary>
        public string CustomerIds
        {
            get { return _customerids; }
            set { _customerids = value; }//取得或设置客户ID字符串。
        }

        /// <summary>
        /// The codes skip 4 and 5: 1 gift with purchase, 2 special price, 3 coupon, 6 ladder. Other
        /// integers are accepted without a check.
        /// </summary>
        private int _category;
        /// <summary>
        /// 类别(1满赠 2特价 3优惠券 6阶梯)
        /// </summary>
        public int Category
        {
            get { return _category; }
            set { _category = value; }//取得或设置类别(1满赠 2特价 3优惠券 6阶梯)。
        }

        /// <summary>
        /// Whether a ladder rule repeats, per the summary. No member ties it to Category 6.
        /// </summary>
        private bool _isladder;
        /// <summary>
        /// 是否循环阶梯
        /// </summary>
        public bool IsLadder
        {
            get { return _isladder; }
            set { _isladder = value; }//取得或设置是否循环阶梯。
        }

        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }//取得或设置创建时间。
        }

        private DateTime _updatetime;
        /// <summary>
        /// 最近修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }//取得或设置最近修改时间。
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
        /// Stored flag only. No pricing logic here reads it.
        /// </summary>
        private bool _isfirstsingle;
        /// <summary>
        /// 是否首件
        /// </summary>
        public bool IsFirstSingle
        {
            get { return _isfirstsingle; }
            set { _isfirstsingle = value; }//取得或设置是否首件。
        }
        /// <summary>
        /// Guid of the main activity record. PromotionMainName carries its title.
        /// </summary>
        private Guid _promotionmainid;
        /// <summary>
        /// 获取或设置促销活动主表ID
        /// </summary>
        public Guid PromotionMainId
        {
            get { return _promotionmainid; }
            set { _promotionmainid = value; }
        }
        #endregion

    }
}
