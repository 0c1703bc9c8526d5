using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 退货单添加类型
    /// </summary>
    public enum EnumReturnBillAddType
    {
        /// <summary>
        /// 代客户下单
        /// </summary>
        [Description("代客户下单")]
        Replace = 1,
        /// <summary>
        /// 客户下单
        /// </summary>
        [Description("客户下单")]
        Oneself = 2
    }
}
