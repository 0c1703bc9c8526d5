/*
 * JSON reply shapes for an official account's template list. The property names match the reply
 * keys so the deserializer can fill them.
 */
using System.Collections.Generic;

namespace BraveRel.WeixinSDK.Entities
{
    /// <summary>
    /// 公众号的模板列表（get_all_private_template的返回）
    /// </summary>
    public class TemplateMsg
    {
        public List<TemplateMsgInfo> template_list { get; set; }
    }

    /// <summary>
    /// 一个模板：保存到本地时整条序列化
    /// </summary>
    public class TemplateMsgInfo
    {
        public string template_id { get; set; }

        public string title { get; set; }

        public string content { get; set; }

        public string example { get; set; }
    }
}
