/*
 * Wraps the WeChat template-message HTTP endpoints that act on behalf of an authorized official
 * account. It can send a template message, add a template by its short ID to get a template ID,
 * read the configured industry and list private templates. Each request method formats the access
 * token into the query string and sends a JSON body through CommonJsonSend. Request or response
 * text is written to the log via FileLogHelper. GetTemplateData makes no request: it only builds
 * the nested object that the two send methods take as their data argument.
 */
using System.Collections.Generic;
using System.Web;
using BraveRel.WeixinSDK.Entities;
using BraveRel.WeixinSDK.Helpers;
using BraveRel.WeixinSDK.HttpUtility;
using System.Web.Script.Serialization;
namespace BraveRel.WeixinSDK.Api
{
    /// <summary>
    /// 模板消息接口
    /// </summary>
    public class TemplateMsgApi
    {
        /// <summary>
        /// One serializer per TemplateMsgApi instance. Every method here that turns anonymous
        /// objects into JSON or parses a response uses it. GetAllPrivateTemplate is the one request
        /// method that hands its object to CommonJsonSend.Send instead.
        /// </summary>
        System.Web.Script.Serialization.JavaScriptSerializer Jss = new System.Web.Script.Serialization.JavaScriptSerializer();


        /// <summary>
        /// 发送模板消息
        /// </summary>
        /// <param name="authorizer_access_token"></param>
        /// <param name="openId"></param>
        /// <param name="templateId"></param>
        /// <param name="data"></param>
        /// <param name="url"></param>
        /// <param name="topcolor"></param>
        /// <returns></returns>
        public string SendTemplate(string authorizer_access_token, string openId, string templateId, object data, string url,string topcolor= "#173177")
        {
            // The property names of this anonymous object become the JSON keys of the request
            // body, so touser, template_id, topcolor, url and data must keep these exact
            // spellings. data is serialized as whatever nested object the caller passed, such as
            // the result of GetTemplateData.
            var sendToData = new 
            {
                touser=openId,
                template_id=templateId,
                topcolor= topcolor,
                url= url,
                data=data
            };
            string postData = Jss.Serialize(sendToData);

            FileLogHelper.LogToTxt("代公众号发送模板消息使用的数据:" + postData);
            // The access token is formatted into the query string as given, with no URL encoding.
            // postData is handed over along with the URL, and the raw response text comes back
            // unparsed.
            string result = CommonJsonSend.WebRequestPostOrGet(string.Format("https://api.weixin.qq.com/cgi-bin/message/template/send?access_token={0}", authorizer_access_token), postData);
            FileLogHelper.LogToTxt("代公众号发送模板消息的结果:" + result);

            // The response is parsed into a dictionary keyed by its top-level JSON field names.
            // Only errmsg is read, so any other fields in the response are dropped.
            var downResult = (Dictionary<string, object>)Jss.DeserializeObject(result);
            var errormsg = string.Empty;
            // Without an errmsg key the method returns string.Empty. With the key, its value is
            // returned as text, whatever outcome it reports.
            if (downResult.ContainsKey("errmsg"))
            {
                errormsg = downResult["errmsg"].ToString();
            }
            return errormsg;
        }
        /// <summary>
        /// 发送模板消息
        /// </summary>
        /// <param name="authorizer_access_token"></param>
        /// <param name="openId"></param>
        /// <param name="templateId"></param>
        /// <param name="data"></param>
        /// <param name="url"></param>
        /// <param name="topcolor"></param>
        /// <returns></returns>
        public string SendTemplateReturnJson(string authorizer_access_token, string openId, string templateId, object data, string url, string topcolor = "#173177")
        {
            var sendToData = new
            {
                touser = openId,
                template_id = templateId,
                topcolor = topcolor,
                url = url,
                data = data
            };
            string postData = Jss.Serialize(sendToData);

            FileLogHelper.LogToTxt("代公众号发送模板消息使用的数据:" + postData);
            string result = CommonJsonSend.WebRequestPostOrGet(string.Format("https://api.weixin.qq.com/cgi-bin/message/template/send?access_token={0}", authorizer_access_token), postData);
            FileLogHelper.LogToTxt("代公众号发送模板消息的结果:" + result);

            // Builds and logs the same body as SendTemplate but returns the raw response text
            // instead of extracting errmsg, so the caller does its own parsing.
            return result;
        }

        /// <summary>
        /// 获取模板ID
        /// </summary>
        /// <param name="authorizer_access_token"></param>
        /// <param name="template_id_short"></param>
        /// <returns></returns>
        public string GetTemplateID(string authorizer_access_token,string template_id_short)
        {
            // Posts the short ID and reads the resulting ID from the template_id field of the
            // response.
            var url = string.Format("https://api.weixin.qq.com/cgi-bin/template/api_add_template?access_token={0}", authorizer_access_token);
            var dynamicdata = new
            {
                template_id_short= template_id_short
            };
            string data = Jss.Serialize(dynamicdata);
            string result = CommonJsonSend.WebRequestPostOrGet(url, data);
            // Unlike the send methods, only the response and the short ID are logged, not the
            // request body.
            FileLogHelper.LogToTxt("第三方平台获取模板ID的结果:" + result + " template_id_short:"+ template_id_short);
            var downResult = (Dictionary<string, object>)Jss.DeserializeObject(result);
            var template_id = string.Empty;
            // A response without template_id yields string.Empty rather than an exception, so a
            // failure shows up only as an empty return and in the log.
            if (downResult.ContainsKey("template_id"))
            {
                template_id = downResult["template_id"].ToString();
            }
            return template_id;

        }
        /// <summary>
        /// 获设置的行业信息
        /// </summary>
        /// <param name="authorizer_access_token"></param>
        public void GetIndustry(string authorizer_access_token)
        {
            var url = string.Format("https://api.weixin.qq.com/cgi-bin/template/get_industry?access_token={0}", authorizer_access_token);
            // An empty anonymous object serializes to {} and is sent as the body.
            object data = new { };
            string postData = Jss.Serialize(data);
            string result = CommonJsonSend.WebRequestPostOrGet(url, postData);
            // The response is only written to the log; the method returns nothing, so the industry
            // data can be seen only there.
            FileLogHelper.LogToTxt("第三方平台获取设置的行业信息的结果:" + result);
        }
        /// <summary>
        /// 获取模板列表
        /// </summary>
        /// <param name="authorizer_access_token"></param>
        public TemplateMsg GetAllPrivateTemplate(string authorizer_access_token)
        {
            var url = string.Format("https://api.weixin.qq.com/cgi-bin/template/get_all_private_template?access_token={0}", authorizer_access_token);
            // CommonJsonSend.Send receives both the token and the URL that already embeds it, and
            // deserializes the reply into TemplateMsg.
            object data = new { };
            // The last argument is a 10000 timeout.
            return CommonJsonSend.Send<TemplateMsg>(authorizer_access_token, url, data, CommonJsonSendType.POST, 10000);
        }
        /// <summary>
        /// 获取模板数据  
        /// </summary>
        /// <param name="template_id_short">模板库里面的模板</param>
        /// <param name="dataArray"></param>
        /// <returns></returns>
        public object GetTemplateData(string template_id_short, string[] dataArray)
        {
            // Stays null when no case matches, so an unknown short ID yields null rather than an
            // exception.
            object data = null;
            // Each case maps dataArray by position onto the template's fields, and each field is a
            // {value, color} pair using #173177, the same as SendTemplate's default topcolor. An
            // array shorter than the highest index a case reads throws IndexOutOfRangeException,
            // and extra elements are ignored. A null array throws NullReferenceException once a
            // case reads it.
            switch (template_id_short)
            {
                //客户预约时间改变
                case "OPENTM418613610":
                    // Reads five elements: indices 0 to 4 fill first, keyword1, keyword2, keyword5
                    // and keyword6. keyword3 and keyword4 are always sent empty. OPENTM415700381
                    // below has the same field set but takes all seven values from the array.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //预约类型
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //更改后的预约时间
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //更改前的预约时间
                        keyword3 = new { value = string.Empty, color = "#173177" },
                        //备注信息
                        keyword4 = new { value = string.Empty, color = "#173177" },
                        //预约门店名称
                        keyword5 = new { value = dataArray[3], color = "#173177" },
                        //预约门店地址
                        keyword6 = new { value = dataArray[4], color = "#173177" }

                    };
                    break;
                //客户预约完成
                case "OPENTM205213550":
                    // Needs five elements; the fifth goes to remark, and there is no keyword4.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //预约类型
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //预约时间
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //门店名称
                        keyword3 = new { value = dataArray[3], color = "#173177" },
                        //门店地址
                        remark = new { value = dataArray[4], color = "#173177" }

                    };
                    break;
                //客户排队叫号
                case "OPENTM201277827":
                    // Needs four elements: first, keyword1, keyword2, then remark at index 3.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //keyword1
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //keyword2
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //备注信息
                        remark = new { value = dataArray[3], color = "#173177" }
                    };
                    break;
                //管理者报警信息推送
                case "OPENTM405766197":
                    // Four elements in the same first, keyword1, keyword2, remark layout as the
                    // case above.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //告警代码 G8001
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //修复链接 http://g.cn
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //备注信息 深圳市腾讯计算机系统有限公司
                        remark = new { value = dataArray[3], color = "#173177" }
                    };
                    break;
                    //服务器CPU负载报警
                case "OPENTM410216044":
                    // Four elements, again first, keyword1, keyword2, remark.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //监控名称 XXX系统CPU负载报警
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //服务器IP地址  10.0.0.1
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //备注信息 深圳市腾讯计算机系统有限公司
                        remark = new { value = dataArray[3], color = "#173177" }
                    };
                    break;
                //员工排班成功提示
                case "OPENTM400090159":
                    // Five elements: first, keyword1 to keyword3, then remark at index 4.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //排班日期
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //排班时间
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //备注信息
                        keyword3 = new { value = dataArray[3], color = "#173177" },
                        //备注信息
                        remark = new { value = dataArray[4], color = "#173177" }
                    };
                    break;
                //员工请假申请受理
                case "OPENTM200565259":
                    // Five elements, laid out like the case above.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //申请时间
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //受理情况
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //备注信息
                        keyword3 = new { value = dataArray[3], color = "#173177" },
                        //备注信息
                        remark = new { value = dataArray[4], color = "#173177" }
                    };
                    break;
                //新订单提醒
                case "OPENTM413386490":
                    // Six elements: first, keyword1 to keyword4, and remark at index 5. For
                    // example, ["t","10:00","x","A1","B2","r"] gives keyword4.value "B2" and
                    // remark.value "r".
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //下单时间
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //业务类型
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //订单编号
                        keyword3 = new { value = dataArray[3], color = "#173177" },
                        //订单编码
                        keyword4 = new { value = dataArray[4], color = "#173177" },
                        //备注信息
                        remark = new { value = dataArray[5], color = "#173177" }
                    };
                    break;
                //客户预约时间改变
                case "OPENTM415700381":
                    // Seven elements, the most any case reads. Indices 0 to 6 fill first and
                    // keyword1 to keyword6, and there is no remark field.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //预约类型
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //更改后的预约时间
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //更改前的预约时间
                        keyword3 = new { value = dataArray[3], color = "#173177" },
                        //备注信息
                        keyword4 = new { value = dataArray[4], color = "#173177" },
                        //预约门店名称
                        keyword5 = new { value = dataArray[5], color = "#173177" },
                        //预约门店地址
                        keyword6 = new { value = dataArray[6], color = "#173177" }

                    };
                    break;
                //员工消息提示
                case "OPENTM203157119":
                    // Five elements: first, keyword1 to keyword3, and remark at index 4.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //提醒类型
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //提醒内容
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //备注
                        keyword3 = new { value = dataArray[3], color = "#173177" },
                        //一段备注信息。建议50字内
                        remark = new { value = dataArray[4], color = "#173177" }

                    };
                    break;
                //员工消息发送
                case "OPENTM202024061":
                    // Four elements; index 3 goes to remark.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //发送人
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //接收人
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //发送时间
                        remark = new { value = dataArray[3], color = "#173177" }
                    };
                    break;
                //客户核销成功
                case "OPENTM207173353":
                    // Five elements: first, keyword1 to keyword3, and remark at index 4.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //消费项目
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //消费时长
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //消费详情
                        keyword3 = new { value = dataArray[3], color = "#173177" },
                        //一段备注信息。建议50字内
                        remark = new { value = dataArray[4], color = "#173177" }

                    };
                    break;
                //员工服务提醒
                case "OPENTM402027183":
                    // Six elements: first, keyword1 to keyword4, and remark at index 5.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //提醒类型
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //门店
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //角色
                        keyword3 = new { value = dataArray[3], color = "#173177" },
                        //项目
                        keyword4 = new { value = dataArray[4], color = "#173177" },
                        //一段备注信息。建议50字内
                        remark = new { value = dataArray[5], color = "#173177" }

                    };
                    break;
                //客户优惠券发放通知
                case "OPENTM408727351":
                    // Six elements in the same layout as the case above, with remark at index 5.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //门店名称
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //优惠券名称
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //优惠券面额
                        keyword3 = new { value = dataArray[3], color = "#173177" },
                        //过期时间
                        keyword4 = new { value = dataArray[4], color = "#173177" },
                        //一段备注信息。建议50字内
                        remark = new { value = dataArray[5], color = "#173177" }

                    };
                    break;
                //员工消息发送
                case "OPENTM411055841":
                    // Four elements; index 3 goes to remark.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //通知内容
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //通知时间
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //通知人
                        remark = new { value = dataArray[3], color = "#173177" }
                    };
                    break;
                //门户网站超时未收到企业账户入驻申请式通知
                case "OPENTM410602895":
                    // Five elements: first, keyword1 to keyword3, and remark at index 4.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //通知时间
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //备注信息
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //备注信息
                        keyword3 = new { value = dataArray[3], color = "#173177" },
                        //一段备注信息。建议50字内
                        remark = new { value = dataArray[4], color = "#173177" }

                    };
                    break;
                //员工配班成功提示
                case "OPENTM416730465":
                    // Five elements: first, keyword1 to keyword3, and remark at index 4.
                    data = new
                    {
                        //一个小标题，建议不超过20字。 如：XX门店
                        first = new { value = dataArray[0], color = "#173177" },
                        //排班日期
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //排班时间
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //排班门店
                        keyword3 = new { value = dataArray[3], color = "#173177" },
                        //一段备注信息。建议50字内
                        remark = new { value = dataArray[4], color = "#173177" }

                    };
                    break;

                // 员工工单提醒   OPENTM208001805
                case "OPENTM208001805":
                    // Four elements; index 3 goes to remark.
                    data = new
                    {
                        
                        first = new { value = dataArray[0], color = "#173177" },
                        //通知时间  
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        //工单类型  
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        //备注信息  
                        remark = new { value = dataArray[3], color = "#173177" }
                    };
                    break;
                       //客户余额变动通知   OPENTM202313860
                case "OPENTM202313860":
                    // Four elements: first, keyword1, keyword2, remark. Serialized inside
                    // SendTemplate, ["a","b","c","d"] becomes data {first:{value:a,color:#173177},
                    // keyword1:{value:b,...}, keyword2:{value:c,...}, remark:{value:d,...}}.
                    data = new
                    {
                        first = new { value = dataArray[0], color = "#173177" },
                        keyword1 = new { value = dataArray[1], color = "#173177" },
                        keyword2 = new { value = dataArray[2], color = "#173177" },
                        remark = new { value = dataArray[3], color = "#173177" }
                       
                    };
                    break;
                // Any other short ID, including null, leaves data null.
                default: break;
            }
            // A null result passed to SendTemplate is serialized as "data":null in the request
            // body.
            return data;
        }
    }
}
