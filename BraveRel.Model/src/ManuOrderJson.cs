/*
 * Extends JsonBase with an order's receiving address, a first-order flag and a list of promotion
 * rules.
 */
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// ManufacturersOrderInfo 实体类
    /// </summary>
    public class ManuOrderJson : JsonBase
    {
        /// <summary>
        /// Both address strings start empty rather than null, so reading them on a fresh instance
        /// yields "".
        /// </summary>
        private string _receiveAddressId = string.Empty;
        /// <summary>
        /// 地址ID
        /// </summary>
        public string ReceiveAddressId { get { return this._receiveAddressId; } set { this._receiveAddressId = value; } }
        /// <summary>
        /// 收件地地址
        /// </summary>
        private string _receiveAddressInfo = string.Empty;
        public string ReceiveAddressInfo { get { return this._receiveAddressInfo; } set { this._receiveAddressInfo = value; } }
        /// <summary>
        /// 首单状态 true表示首单 false非首单
        /// </summary>
        private bool _isFirstSingle;
        /// <summary>
        /// False on a new instance, which per the comment above means not a first order.
        /// </summary>
        public bool IsFirstSingle { get { return this._isFirstSingle; } set { this._isFirstSingle = value; } }

        /// <summary>
        /// Created empty so Add works on a new instance; the setter still accepts null, after which
        /// reads return null.
        /// </summary>
        private List<PromotionRuleData> _promotionRuleList = new List<PromotionRuleData>();
        /// <summary>
        /// 促销列表
        /// </summary>
        public List<PromotionRuleData> PromotionRuleList { get { return _promotionRuleList; } set { _promotionRuleList = value; } }
    }
}
