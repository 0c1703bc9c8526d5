/*
 * Describes one distributor prepayment request: who is recharging for which company, the amount,
 * how it was paid, and where it stands in review. Channel, PaymentType and State are plain ints
 * with no range checks. StateName, ChannelName and PaymentTypeName are separate settable fields
 * that nothing here derives from those codes, so a caller must fill both sides and keep them in
 * step. IdStr is the only computed member.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 分销商预充值
    /// </summary>
    [Serializable]
    public class DistributionRecharge
    {
        private long _id;
        /// <summary>
        /// Ids start as Guid.Empty and string fields as empty text, so a fresh instance never
        /// returns null from PaymentNo, Remark, PaymentRemark or Creater unless null is assigned
        /// later.
        /// </summary>
        private Guid _manufacturersid = Guid.Empty;
        private Guid _customerid = Guid.Empty;
        private string _paymentno = string.Empty;
        /// <summary>
        /// Kept as decimal so amounts add and compare exactly; for example, 0.1 plus 0.2 gives
        /// exactly 0.3.
        /// </summary>
        private decimal _rechargemoney;
        /// <summary>
        /// With no initializer this starts at 0, which is none of the codes 1 to 4 listed on
        /// Channel, so a new request has no listed channel until one is set.
        /// </summary>
        private int _channel;
        private int _paymenttype;
        /// <summary>
        /// PaymentTime stays at DateTime.MinValue until a caller records when the recharge
        /// succeeded.
        /// </summary>
        private DateTime _paymenttime = DateTime.MinValue;
        /// <summary>
        /// State and PaymentType both default to 0, so a freshly built instance reads as submitted
        /// and as an online payment unless they are set otherwise.
        /// </summary>
        private int _state;
        private string _remark = string.Empty;
        private int _attachmentnum;
        private string _paymentremark = string.Empty;
        private bool _release;
        private string _creater = string.Empty;
        private DateTime _createtime = DateTime.MinValue;


        /// <summary>
        /// 主键Id
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 公司ID
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 客户ID
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// 汇款单号
        /// </summary>
        public string PaymentNo
        {
            get { return _paymentno; }
            set { _paymentno = value; }
        }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RechargeMoney
        {
            get { return _rechargemoney; }
            set { _rechargemoney = value; }
        }

        /// <summary>
        /// 汇款方式 1：微信支付 2：支付宝支付 3：在线网银 4：线下汇款（总后台显示）
        /// </summary>
        public int Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// 支付类型  0：线上支付  1：线下汇款
        /// </summary>
        public int PaymentType
        {
            get { return _paymenttype; }
            set { _paymenttype = value; }
        }

        /// <summary>
        /// 充值成功时间
        /// </summary>
        public DateTime PaymentTime
        {
            get { return _paymenttime; }
            set { _paymenttime = value; }
        }


        /// <summary>
        /// 状态：0：用户已提交 1：审核成功 2：审核失败
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 附件总数
        /// </summary>
        public int AttachmentNum
        {
            get { return _attachmentnum; }
            set { _attachmentnum = value; }
        }

        /// <summary>
        /// 审核备注
        /// </summary>
        public string PaymentRemark
        {
            get { return _paymentremark; }
            set { _paymentremark = value; }
        }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }


        /// <summary>
        /// 主键Id
        /// </summary>
        public string IdStr
        {
            // Recomputed from Id on each read and has no setter, so it always equals Id in decimal
            // text; for example, Id 1024 gives "1024".
            get { return this.Id.ToString(); }
        }

        /// <summary>
        /// 状态文本
        /// </summary>
        public string StateName
        {
            get { return this._StateName; }
            set { this._StateName = value; }
        }

        /// <summary>
        /// 充值账户
        /// </summary>
        public string Account
        {
            // Account is held only as text here; no member of this class fills it from CustomerId.
            get { return this._Account; }
            set { this._Account = value; }
        }

        /// <summary>
        /// 汇款方式文本
        /// </summary>
        public string ChannelName
        {
            get { return this._ChannelName; }
            set { this._ChannelName = value; }
        }

        /// <summary>
        /// 资金操作类型
        /// </summary>
        public string PaymentTypeName
        {
            get { return this._PaymentTypeName; }
            set { this._PaymentTypeName = value; }
        }

        /// <summary>
        /// 企业名
        /// </summary>
        public string CompanyName
        {
            get { return this._CompanyName; }
            set { this._CompanyName = value; }
        }


        /// <summary>
        /// These display fields are declared after the properties that use them. C# runs field
        /// initializers before any constructor body regardless of position, so each still starts as
        /// empty text.
        /// </summary>
        private string _StateName = string.Empty; //状态文本
        private string _Account = string.Empty; //充值账户
        private string _ChannelName = string.Empty; //汇款方式文本
        private string _PaymentTypeName = string.Empty; //资金操作类型
        private string _CompanyName = string.Empty; //企业名
    }
}
