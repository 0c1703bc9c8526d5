/*
 * Logistics order states 1 to 4; later names alias values 2–4, so ToString may return any alias.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 物流单状态
    /// </summary>
    public enum LogisticsState
    {
        NotOutput =1,
        NotSend =2,
        NotReceive =3,
        Received =4,
        已出库 = 2,
        已发货 = 3,
        已签收 = 4,
        Shipments = 3,
        Receive = 4
    }
}
