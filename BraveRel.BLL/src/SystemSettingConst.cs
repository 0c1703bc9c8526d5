using System.ComponentModel;

namespace BraveRel.BLL
{
    /// <summary>
    /// 系统设置项代码（SystemSetting.Code）及其说明
    /// SystemSettingBLL.GetPropertiesDesc reads the [Description] of the field whose name equals
    /// the code. Only codes whose meaning the callers state are listed.
    /// </summary>
    public static class SystemSettingConst
    {
        /// <summary>
        /// 厂家自定义发短信开关 (SMSBll)
        /// </summary>
        [Description("厂家自定义发短信开关")]
        public const string AllowSendSMS = "AllowSendSMS";

        /// <summary>
        /// 可子帐户共用短信条数开关 (SMSBll)
        /// </summary>
        [Description("可子帐户共用短信条数开关")]
        public const string AllowManufacturersSMSSurplus = "AllowManufacturersSMSSurplus";
    }
}
