/*
 * Declares an internal contract of four promotion queries. GetActivityList and GetActivityInfo
 * have different parameter lists from the IProduct members of the same names, so one class can
 * implement both interfaces with them as plain overloads.
 */
namespace BraveRel.WebService
{
    interface IPromotion
    {
        //获取促销活动列表
        string GetActivityList(string dbkey, string customerId, string manufacturersId, int pagesize, int pageindex);

        //获取促销活动详情
        string GetActivityInfo(string dbkey, string promotionMainId);

        //获取客户订单优惠活动
        string GetCustomerOrderPromotion(string dbkey, string customerId, string promotionMainId);

        //获取客户商品优惠活动
        string GetCustomerProductPromotion(string dbkey, string customerId, int pagesize, int pageindex,string activityId);

    }
}
