/*
 * Holds per-product distribution settings in two shapes. DistributionProduct is a serializable row
 * that ties a product to a distribution level and level number, with a Type code that decides how
 * its Discount value is read. DistributionProductTemp is a lighter shape with string ids, a type,
 * an amount and an IsAssign flag. Nothing in this file converts between the two.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 分销产品配置
    /// </summary>
    [Serializable]
    public class DistributionProduct
    {
        #region Model
        /// <summary>
        /// No initializers, so ids default to 0, Remark and Creater to null and CreateTime to
        /// DateTime.MinValue.
        /// </summary>
        private long _id;
        private Guid _affidataid;
        private long _productid;
        private long _distributionlevelid;
        private int _levelnum;
        private int _type;
        private decimal _discount;
        private int _orderindex;
        private string _remark;
        private bool _release;
        private string _creater;
        private DateTime _createtime;
        /// <summary>
        /// 编码
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// IdStr, ProductIdStr and DistributionLevelIdStr are read-only text forms of their long
        /// ids.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        /// <summary>
        /// 团队编号
        /// </summary>
        public Guid QuarazoDataId
        {
            set { _affidataid = value; }
            get { return _affidataid; }
        }
        /// <summary>
        /// 产品编码
        /// </summary>
        public long ProductId
        {
            set { _productid = value; }
            get { return _productid; }
        }
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }
        /// <summary>
        /// 分销等级
        /// </summary>
        public long DistributionLevelId
        {
            set { _distributionlevelid = value; }
            get { return _distributionlevelid; }
        }
        public string DistributionLevelIdStr
        {
            get { return DistributionLevelId.ToString(); }
        }
        /// <summary>
        /// 当前几级分销
        /// </summary>
        public int LevelNum
        {
            // LevelNum is stored as given, with no check against the level the Type code implies.
            set { _levelnum = value; }
            get { return _levelnum; }
        }
        /// <summary>
        /// 类型:0=默认佣金，1=一级佣金，2=二级佣金，10=默认折扣，11=一级折扣，12=二级折扣
        /// </summary>
        public int Type
        {
            // The Type code decides whether Discount is a commission amount or a discount rate,
            // but the class stores both as given and never checks that they match.
            set { _type = value; }
            get { return _type; }
        }
        /// <summary>
        /// 分销折扣/分销佣金(基于销售总价(65%)的折扣率[负数:表示涨价],基于销售总价的具体价格)
        /// </summary>
        public decimal Discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        /// <summary>
        /// 次序
        /// </summary>
        public int OrderIndex
        {
            set { _orderindex = value; }
            get { return _orderindex; }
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
        /// 已弃用
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater
        {
            set { _creater = value; }
            get { return _creater; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        #endregion Model
    }

    /// <summary>
    /// ProductId and DistributionLevelId are strings here but longs in DistributionProduct, so
    /// moving data between the two needs parsing, which throws on non-numeric text.
    /// </summary>
    public class DistributionProductTemp
    {
        public string ProductId { get; set; }
        public int Type { get; set; }
        public string DistributionLevelId { get; set; }
        public decimal Discount { get; set; }
        /// <summary>
        /// IsAssign is a plain flag with no counterpart in DistributionProduct.
        /// </summary>
        public bool IsAssign { get; set; }
    }
}
