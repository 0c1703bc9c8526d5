namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单/物流状态
    /// Users: 001_BraveRelBLL/OrderDataBll.2.cs, 001_BraveRelBLL/SMSBll.cs, 006_BraveRelWebService/SystemService.cs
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
