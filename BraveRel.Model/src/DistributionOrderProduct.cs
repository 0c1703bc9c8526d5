/*
 * Holds one commission row as plain mutable state: each property reads or writes its own private
 * field with no checks, and each ...Str property turns the matching long into a decimal string on
 * every read. Nothing links the fields to each other, so callers must keep OrderId, OpmId,
 * ProductId and the distribution member and level ids consistent themselves.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// One order line's commission record, tying a member, an order item and a distribution level
    /// to an amount. All ids are longs. A new instance holds zero ids, Guid.Empty for QuarazoDataId
    /// and a null Remark.
    /// </summary>
    [Serializable]
    public class DistributionOrderProduct
    {
        /// <summary>
        /// [Serializable] makes binary serializers write these private fields by name, so renaming
        /// a field breaks reading data that was serialized before. The ...Str properties have no
        /// field, so they are not stored.
        /// </summary>
        private long _id;
        /// <summary>
        /// Backs QuarazoDataId. It is a Guid, unlike the long ids around it, and it stays
        /// Guid.Empty until set.
        /// </summary>
        private Guid _affidataid;
        private long _orderid;
        private long _opmid;
        private long _productid;
        private long _distributionmemberid;
        private long _distributionlevelid;
        private bool _isassign;
        private int _type;
        private decimal _discount;
        private decimal _distributionamount;
        private string _remark;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Computed from Id on each read, so it always follows the current Id. For example, Id
        /// 9007199254740993 gives "9007199254740993", a value a double cannot hold exactly.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 会员ID
        /// </summary>
        public Guid QuarazoDataId
        {
            get { return _affidataid; }
            set { _affidataid = value; }
        }
        /// <summary>
        /// 订单ID
        /// </summary>
        public long OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        public string OrderIdStr
        {
            get { return OrderId.ToString(); }
        }
        /// <summary>
        /// 订单商品ID
        /// </summary>
        public long OpmId
        {
            get { return _opmid; }
            set { _opmid = value; }
        }
        public string OpmIdStr
        {
            get { return OpmId.ToString(); }
        }
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }
        /// <summary>
        /// 分销会员ID
        /// </summary>
        public long DistributionMemberId
        {
            get { return _distributionmemberid; }
            set { _distributionmemberid = value; }
        }
        public string DistributionMemberIdStr
        {
            get { return DistributionMemberId.ToString(); }
        }
        /// <summary>
        /// 分销会员等级
        /// </summary>
        public long DistributionLevelId
        {
            get { return _distributionlevelid; }
            set { _distributionlevelid = value; }
        }
        public string DistributionLevelIdStr
        {
            get { return DistributionLevelId.ToString(); }
        }
        /// <summary>
        /// 是否结算
        /// </summary>
        public bool IsAssign
        {
            // Defaults to false for a new instance. Nothing here sets it, so marking a row as
            // settled is left to callers.
            get { return _isassign; }
            set { _isassign = value; }
        }
        /// <summary>
        /// 类型（1自动 2手动）
        /// </summary>
        public int Type
        {
            // Any int is stored as given. A new instance holds 0, which is neither of the
            // documented values 1 or 2.
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Discount and DistributionAmount are decimals stored as given. Nothing here derives one
        /// from the other or checks sign or range.
        /// </summary>
        public decimal Discount
        {
            get { return _discount; }
            set { _discount = value; }
        }
        public decimal DistributionAmount
        {
            get { return _distributionamount; }
            set { _distributionamount = value; }
        }
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
    }
}
