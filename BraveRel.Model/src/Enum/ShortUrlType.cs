/*
 * Short-link purposes, coded in steps of 100 from product share (100) to share entry (600).
 */
namespace BraveRel.Model.Enum
{
    public enum ShortUrlType
    {
        //商品分享
        ProductShare = 100,
        ShopShare = 200,
        //分销商分享
        DistributionShare = 300,
        //分销商邀请注册
        DistributionInvite = 400,
        //购物车支付
        OrderPay = 500,
        //分享入口
        Product = 600
    }

}
