namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单/物流状态
    /// Users: BraveRel.BLL/src/OrderDataBll.ConfirmAndCancel.cs, BraveRel.BLL/src/SMSBll.cs, BraveRel.WebService/src/SystemService.cs
    /// </summary>
    public enum OrderStateEnum
    {
        NotConfirmed = 0,
        Saved = 0,
        Check = 1,
        Delivery = 2,
        Receive = 3
    }
}
