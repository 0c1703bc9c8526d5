/*
 * Base class that the template list and add replies extend with their own fields.
 */
namespace BraveRel.WeixinSDK.Entities
{
    /// <summary>
    /// 微信接口的通用返回：errcode为"0"表示成功
    /// </summary>
    public class WxReturnData
    {
        public string errcode { get; set; }

        public string errmsg { get; set; }
    }
}
