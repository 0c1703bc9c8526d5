/*
 * JSON reply shapes for the mini-program template list and add calls. The two reply classes
 * inherit errcode and errmsg from WxReturnData.
 */
using System.Collections.Generic;

namespace BraveRel.WeixinSDK.Entities
{
    /// <summary>
    /// 小程序的订阅消息模板列表（wxaapi/newtmpl/gettemplate的返回）
    /// </summary>
    public class SubscribeTemplateMsgList : WxReturnData
    {
        public List<SubscribeTemplateMsgInfo> data { get; set; }
    }

    /// <summary>
    /// 一个订阅消息模板：按title查找，保存到本地时整条序列化
    /// </summary>
    public class SubscribeTemplateMsgInfo
    {
        public string priTmplId { get; set; }

        public string title { get; set; }

        public string content { get; set; }
    }

    /// <summary>
    /// 添加订阅消息模板（wxaapi/newtmpl/addtemplate）的返回
    /// </summary>
    public class SubscribeTemplateAddResult : WxReturnData
    {
        /// <summary>
        /// This is the program's own template id, the one DeleteTemplate takes.
        /// </summary>
        public string priTmplId { get; set; }
    }
}
