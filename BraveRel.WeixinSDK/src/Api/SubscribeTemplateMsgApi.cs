/*
 * Calls the WeChat mini-program subscription message endpoints, each with the access_token in the
 * query string. It lists the program's templates by GET, adds one from the public library, deletes
 * one by priTmplId, and sends a message to one user. GetTemplateData makes no request: it builds
 * the data object that SendTemplate posts, by mapping positional strings in dataArray to the
 * keyword keys of a known template number. Every request goes through CommonJsonSend with a
 * timeout argument of 10000.
 */
using BraveRel.WeixinSDK.Entities;
using BraveRel.WeixinSDK.Helpers;
using BraveRel.WeixinSDK.HttpUtility;

namespace BraveRel.WeixinSDK.Api
{
    /// <summary>
    /// 小程序订阅消息接口
    /// </summary>
    public class SubscribeTemplateMsgApi
    {
        /// <summary>
        /// 获取小程序下的订阅消息模板列表
        /// </summary>
        public SubscribeTemplateMsgList GetTemplateList(string access_token)
        {
            string url = string.Format("https://api.weixin.qq.com/wxaapi/newtmpl/gettemplate?access_token={0}", access_token);
            // The GET passes an empty object as data, so the token in the URL is the only input.
            return CommonJsonSend.Send<SubscribeTemplateMsgList>(url, new object(), CommonJsonSendType.GET, 10000);
        }

        /// <summary>
        /// 从公共模板库选用模板(tid)及其关键词(kidList)，添加到小程序
        /// </summary>
        public SubscribeTemplateAddResult AddTemplate(string access_token, string tid, int[] kidList)
        {
            string url = string.Format("https://api.weixin.qq.com/wxaapi/newtmpl/addtemplate?access_token={0}", access_token);
            object data = new
            {
                tid = tid,
                kidList = kidList
            };
            var result = CommonJsonSend.Send<SubscribeTemplateAddResult>(url, data, CommonJsonSendType.POST, 10000);
            // result can be null, so errmsg is read only when a reply came back, and an empty text
            // is logged otherwise.
            FileLogHelper.LogToTxt(string.Format("小程序添加订阅消息模板 tid={0} 结果:{1}", tid, result == null ? "" : result.errmsg));
            return result;
        }

        /// <summary>
        /// 删除小程序下的订阅消息模板
        /// </summary>
        public WxReturnData DeleteTemplate(string access_token, string priTmplId)
        {
            string url = string.Format("https://api.weixin.qq.com/wxaapi/newtmpl/deltemplate?access_token={0}", access_token);
            object data = new
            {
                priTmplId = priTmplId
            };
            // priTmplId is the program's own template id, as returned by AddTemplate or listed by
            // GetTemplateList, not the public library tid.
            return CommonJsonSend.Send<WxReturnData>(url, data, CommonJsonSendType.POST, 10000);
        }

        /// <summary>
        /// 发送订阅消息
        /// </summary>
        public WxReturnData SendTemplate(string access_token, string openId, string templateId, string page, object data)
        {
            string url = string.Format("https://api.weixin.qq.com/cgi-bin/message/subscribe/send?access_token={0}", access_token);
            // Anonymous type property names become the JSON keys.
            object sendToData = new
            {
                touser = openId,
                template_id = templateId,
                page = page,
                data = data
            };
            return CommonJsonSend.Send<WxReturnData>(url, sendToData, CommonJsonSendType.POST, 10000);
        }

        /// <summary>
        /// 获取订阅消息数据
        /// </summary>
        /// <param name="template_id_short">公共模板库的模板编号(tid)</param>
        /// <param name="dataArray"></param>
        /// <returns>null for a tid not listed below</returns>
        public object GetTemplateData(string template_id_short, string[] dataArray)
        {
            // data stays null for any unlisted number, and that null is what the caller gets back.
            object data = null;
            switch (template_id_short)
            {
                //直播开播提醒: keywords 1,3 (WXTemplateMsgType "8500|直播开播提醒|1,3"); each key is the keyword's
                //type and number: thing (text of at most 20 characters) and time (date and time).
                case "8500":
                    // dataArray needs at least two entries, a name first and then a time string;
                    // with fewer entries this throws IndexOutOfRangeException. Each entry is
                    // wrapped in an object with a value property.
                    data = new
                    {
                        //直播名称
                        thing1 = new { value = dataArray[0] },
                        //开播时间
                        time3 = new { value = dataArray[1] }
                    };
                    break;
                default: break;
            }
            return data;
        }
    }
}
