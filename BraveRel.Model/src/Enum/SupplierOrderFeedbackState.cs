using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Feedback state of a supplier order. 0 means no feedback.
    /// </summary>
    public enum SupplierOrderFeedbackState
    {
        [Description("无")]
        None = 0,

        [Description("待处理")]
        WaitProcess = 1,

        [Description("全部处理")]
        AllProcess = 2,

        [Description("部分处理")]
        PartProcess = 3,
        // DAL OrderDataDal: SupplierPrepared = AllProcess (compared with >=), Shopcanceled has no counterpart above
        [Description("全部处理")]
        SupplierPrepared = 2,
        Shopcanceled = 4
    }
}
