/*
 * Keys for extra remittance-rate settings, numbered 1 to 4. The Description text, not the doc
 * comment above a member, is the label attached to it.
 */
using System;
using System.Web;

namespace BraveRel.Model.Enum {
    public enum YopPayProductRateSpecial {
        

        /// <summary>
        /// 出款场景
        /// </summary>
        [System.ComponentModel.Description("出款场景")]
        remitScenario = 1,

        /// <summary>
        /// 出款场景补充
        /// </summary>
        [System.ComponentModel.Description("商户微信号")]
        remitScenarioAdd= 2,

        /// <summary>
        /// Value 3 has the same name and number as officialAccAppId in YopPayProductSpecialMap.
        /// </summary>
        [System.ComponentModel.Description("出款场景补充")]
        officialAccAppId = 3,

        /// <summary>
        /// 甲方实际可出款金额
        /// </summary>
        [System.ComponentModel.Description("甲方实际可出款金额")]
        firstPartyPercentage = 4,

    }
}
