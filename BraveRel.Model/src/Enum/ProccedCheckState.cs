namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款单审核状态（值同 ProceedsState：2已审核）
    /// Users: BraveRel.WebService/src/Wxpay/WxSmallorAppNotiry.ashx.cs
    /// </summary>
    public enum ProccedCheckState
    {
        Checked = 2
    }
}
