/*
 * Declares an internal two-member contract; both members return strings, and the second adds
 * per-customer and presale flags.
 */
namespace BraveRel.WebService
{
    interface IFloor
    {

        /// <summary>
        /// 获取楼宇类型列表
        /// </summary>
        string GetFloorList(string mid, string quarazoDataId, int source);

        /// <summary>
        /// 获取楼宇内产品列表
        /// </summary>
        string GetFloorDetailDataFillList(string mid, string affidataId, string customerId, bool isAgency, string floorid, bool flag, int source, bool IsSeachNoStartSalesPresell);


    }
}
