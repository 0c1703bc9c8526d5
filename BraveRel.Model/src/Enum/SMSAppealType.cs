namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 短信场景（按名称发送）
    /// Users: BraveRel.BLL/src/OrderDataBll.InsertOrUpdate.cs
    /// </summary>
    public enum SMSAppealType
    {
        SMSToOneAfterCustomerOrder
    }
}
