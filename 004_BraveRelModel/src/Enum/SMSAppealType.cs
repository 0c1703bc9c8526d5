namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 短信场景（按名称发送）
    /// Users: 001_BraveRelBLL/OrderDataBll.6.cs
    /// </summary>
    public enum SMSAppealType
    {
        SMSToOneAfterCustomerOrder
    }
}
