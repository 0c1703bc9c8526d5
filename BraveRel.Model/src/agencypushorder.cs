/*
 * Adds a receive-address record to an OrderData header, inheriting every order field unchanged.
 */
namespace BraveRel.Model
{
    public class AgencyPushOrder : OrderData
    {
        public OrderReceiveAddressData ReceiveAddressInfo { set; get; }
    }
}
