namespace BraveRel.WebService.WxWebPay
{
    /// <summary>
    /// 微信工具类（调用处只创建实例，未调用成员）
    /// </summary>
    public class WeiXinUtil
    {
    }
}
