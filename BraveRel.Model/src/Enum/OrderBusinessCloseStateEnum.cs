namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单业务关闭（BusinessClose：0否 1是）
    /// Users: BraveRel.BLL/src/OrderDataBll.ConfirmAndCancel.cs
    /// </summary>
    public enum OrderBusinessCloseStateEnum
    {
        Yes = 1
    }
}
