/*
 * Describes one paid onboarding application for listing: payment time, amount and remark, contact
 * details, settlement state and amount, signing state, effective end, settlement time, transaction
 * id and order number, tied to the application by ApplyId. It also carries display-ready values as
 * auto-properties: a row index, the application date, dealer details, and texts for state, payment
 * and status. The text properties are set independently of the values they describe, so changing
 * State, HasPaid, SignedSate or SettlementState leaves StateStr, HasPaidStr, SignedSateStr and
 * SettlementStateStr as they were.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 小微商户入驻申请已付费记录详细信息。
    /// </summary>
    [Serializable]
    public class WxSmallPayApplyPaidDetail_Sys
    {
        #region Model

        /// <summary>
        /// No constructor is declared, so the class gets a public parameterless one and every field
        /// starts at its type default.
        /// </summary>
        private long _id;
        private Guid _manufacturersid;
        private Guid _affidataid;
        private long _applyid;
        private DateTime _paymenttime;
        private decimal _paymentamount;
        private string _linkmanphone;
        private string _linkmanname;
        private string _paymentremark;
        /// <summary>
        /// SettlementState defaults to 0, which is neither of its listed codes (-1 and 1), so an
        /// unset value is distinct from an explicit "not settled".
        /// </summary>
        private int _settlementstate;
        /// <summary>
        /// SettlementAmount is kept apart from PaymentAmount and is not derived from it; for
        /// example, a payment of 100 may have any settlement amount stored.
        /// </summary>
        private decimal _settlementamount;
        private int _signedsate;
        private DateTime _effectivetimeend;
        /// <summary>
        /// _settingtime reads as DateTime.MinValue until set, as do _paymenttime and
        /// _effectivetimeend.
        /// </summary>
        private DateTime _settingtime;
        private string _transactionid;
        /// <summary>
        /// The *Str texts are never computed from these fields, so code that fills a row must set
        /// both, for example SettlementState 1 together with its matching SettlementStateStr.
        /// </summary>
        private string _payorderno;

        /// <summary>
        /// ID。
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// ID。
        /// </summary>
        public string IdStr
        {
            // Recomputed from Id on each read, with no setter; ApplyIdStr below follows the same
            // pattern from ApplyId.
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 厂商ID。
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }

        /// <summary>
        /// 用户ID。
        /// </summary>
        public Guid QuarazoDataId
        {
            set { _affidataid = value; }
            get { return _affidataid; }
        }

        /// <summary>
        /// 申请记录ID。
        /// </summary>
        public long ApplyId
        {
            set { _applyid = value; }
            get { return _applyid; }
        }

        /// <summary>
        /// 申请记录ID。
        /// </summary>
        public string ApplyIdStr
        {
            get { return ApplyId.ToString(); }
        }

        /// <summary>
        /// 填写汇款时间。
        /// </summary>
        public DateTime PaymentTime
        {
            set { _paymenttime = value; }
            get { return _paymenttime; }
        }

        /// <summary>
        /// 费用金额。
        /// </summary>
        public decimal PaymentAmount
        {
            set { _paymentamount = value; }
            get { return _paymentamount; }
        }

        /// <summary>
        /// 联系人手机。
        /// </summary>
        public string LinkmanPhone
        {
            set { _linkmanphone = value; }
            get { return _linkmanphone; }
        }

        /// <summary>
        /// 联系人姓名。
        /// </summary>
        public string LinkmanName
        {
            set { _linkmanname = value; }
            get { return _linkmanname; }
        }

        /// <summary>
        /// 支付备注。
        /// </summary>
        public string PaymentRemark
        {
            set { _paymentremark = value; }
            get { return _paymentremark; }
        }

        /// <summary>
        /// 结算状态（-1:未结算 1：已结算）。
        /// </summary>
        public int SettlementState
        {
            // Any int is stored; values other than -1 and 1 are not rejected.
            set { _settlementstate = value; }
            get { return _settlementstate; }
        }

        /// <summary>
        /// 结算金额。
        /// </summary>
        public decimal SettlementAmount
        {
            set { _settlementamount = value; }
            get { return _settlementamount; }
        }

        /// <summary>
        /// 签约状态（0：正常、1：审核中 2：同步成功 ）。
        /// </summary>
        public int SignedSate
        {
            set { _signedsate = value; }
            get { return _signedsate; }
        }

        /// <summary>
        /// 生效时间的截止日期。
        /// </summary>
        public DateTime EffectiveTimeEnd
        {
            set { _effectivetimeend = value; }
            get { return _effectivetimeend; }
        }

        /// <summary>
        /// 结算时间。
        /// </summary>
        public DateTime SettingTime
        {
            set { _settingtime = value; }
            get { return _settingtime; }
        }

        /// <summary>
        /// 交易ID。
        /// </summary>
        public string TransactionId
        {
            set { _transactionid = value; }
            get { return _transactionid; }
        }

        /// <summary>
        /// 流水单号。
        /// </summary>
        public string PayOrderNo
        {
            set { _payorderno = value; }
            get { return _payorderno; }
        }

        /// <summary>
        /// 序号。
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 申请日期。
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 经销商名称。
        /// </summary>
        public string AgencyName { get; set; }

        /// <summary>
        /// 层级类型。
        /// </summary>
        public int AgencyLevelNum { get; set; }

        /// <summary>
        /// 层级类型中文。
        /// </summary>
        public string AgencyLevelNumName { get; set; }

        /// <summary>
        /// 经销商帐号。
        /// </summary>
        public string AgencyAccount { get; set; }

        /// <summary>
        /// 状态（4:尚未申请(已支付),2:审核通过(已支付) ）。
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// 状态中文。
        /// </summary>
        public string StateStr { get; set; }

        /// <summary>
        /// 是否已支付。
        /// </summary>
        public bool HasPaid { get; set; }

        /// <summary>
        /// 是否已支付中文。
        /// </summary>
        public string HasPaidStr { get; set; }

        /// <summary>
        /// 签约状态（0：正常、1：审核中 2：同步成功）。
        /// </summary>
        public string SignedSateStr { get; set; }

        /// <summary>
        /// 结算状态（-1:未结算 1：已结算）。
        /// </summary>
        public string SettlementStateStr { get; set; }

        #endregion Model
    }
}
