namespace BraveRel.WeixinSDK.Entities
{
    /// <summary>
    /// 模板消息相关枚举
    /// </summary>
    public enum TemplateType
    {
        //公众号模板消息
        WxPublicNum=1,
        //小程序模板消息
        WxSmall=2
    }
}
