using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Result of saving a stock transfer. Only Succeed (1) means success; -1 and 0 are failures
    /// too. The other codes step by 10 in the order of the transfer steps, and several share a
    /// label with another code, so compare the value and not the text.
    /// </summary>
    public enum EnumStockTransferSaveState
    {
        /// <summary>
        /// -1：数据存在问题的时候必须抛出异常
        /// </summary>
        [Description("保存异常，请联系管理员！")]
        Abnormal = -1,
        /// <summary>
        /// 0：保存调拨单失败
        /// </summary>
        [Description("保存失败，请联系管理员！")]
        MasterFail = 0,
        /// <summary>
        /// 1：保存成功
        /// </summary>
        [Description("保存成功！")]
        Succeed = 1,
        /// <summary>
        /// 10：实际库存数量不足
        /// </summary>
        [Description("实际库存数量不足，不允许调拨！")]
        StockLack = 10,
        /// <summary>
        /// 20：生成出库单失败
        /// </summary>
        [Description("生成出库单失败，请联系管理员！")]
        StockOutFail=20,
        /// <summary>
        /// 30：保存调拨单商品详情失败
        /// </summary>
        [Description("保存失败，请联系管理员！")]
        DetailFail=30,
        /// <summary>
        /// 40：入库审核失败
        /// </summary>
        [Description("入库审核失败，请检查环节是否已不在入库审核或联系管理员！")]
        AuditFail=40,
        /// <summary>
        /// 50：生成入库单失败
        /// </summary>
        [Description("生成入库单失败，请联系管理员！")]
        StockInFail=50,
        /// <summary>
        /// 60：作废调拨失败
        /// </summary>
        [Description("作废失败，请检查环节是否已不是在途中或联系管理员！")]
        InvalidFail=60,
        /// <summary>
        /// 70：添加调拨入库库存量失败
        /// </summary>
        [Description("添加库存失败，请联系管理员！")]
        AddStockFail=70,
        /// <summary>
        /// 80：更新在途量失败
        /// </summary>
        [Description("更新在途量失败，请联系管理员！")]
        InTransitQtyFail= 80
    }
}
