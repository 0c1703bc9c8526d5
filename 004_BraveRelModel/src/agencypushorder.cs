namespace BraveRel.Model
{
    /// <summary>
    /// Reuses every order header field and adds the full receiving address, for pushing an order
    /// with its address in one object.
    /// </summary>
    public class AgencyPushOrder : ERP.OrderData
    {
        public ERP.OrderReceiveAddressData ReceiveAddressInfo { set; get; }
    }
}
