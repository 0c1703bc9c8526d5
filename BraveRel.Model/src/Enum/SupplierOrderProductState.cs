using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单商品状态
    /// </summary>
    public enum SupplierOrderProductState
    {
        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常")]
        Normal = 1,

        /// <summary>
        /// 作废
        /// </summary>
        [Description("作废")]
        Cancel = 2,

        /// <summary>
        /// 删除
        /// </summary>
        [Description("删除")]
        Delete = 3
    }
}
