namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单/物流状态
    /// Users: BraveRel.BLL/OrderDataBll.ConfirmAndCancel.cs, BraveRel.BLL/SMSBll.cs, BraveRel.WebService/SystemService.cs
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
