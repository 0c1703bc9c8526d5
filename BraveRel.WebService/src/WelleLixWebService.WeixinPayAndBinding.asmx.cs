/*
 * Exposes WeChat payment, mini-program, web authorization and account-binding operations as ASMX
 * web methods. Each method forwards its request values to a newly created PayService and streams
 * the result back. Every method returns void, sets the response charset and content encoding to
 * UTF-8, writes the body itself and then ends the response, so callers receive the raw text
 * produced rather than a serialized return value. GetOrderWXQRCode writes a byte array instead of
 * text, and GetUserMobile computes its output with JsApiPay.AESDecrypt rather than PayService.
 * Several endpoints are thin variants of one service method that differ only in a fixed extra
 * argument or a reordering of parameters. No state is kept here between calls, so any order among
 * them is left to the caller.
 */
using System.Web;
using System.Web.Services;
using BraveRel.WebService.WxWebPay;

namespace BraveRel.WebService
{
    public partial class WelleLixWebService : System.Web.Services.WebService
    {
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：小程序支付</b><br/>                                        
        ///                          
        ///                          code: 用户授权code<br />
        ///                          pmid:  厂家Id(ParentmanufacturersId)<br />
        ///                          mid: 经销商id/厂家id(客户所属manufacturersId)<br />
        ///                          money:订单支付金额
        ///  </div>
        /// </summary>
        /// <param name="code"></param>
        /// <param name="pmid"></param>
        /// <param name="mid"></param>
        /// <param name="money"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：小程序支付</b><br/>                                        \r\n" +
                                        "\r\n" +
                                        "code: 用户授权code<br />\r\n" +
                                        "pmid:  厂家Id(ParentmanufacturersId)<br />\r\n" +
                                        "mid: 经销商id/厂家id(客户所属manufacturersId)<br />\r\n" +
                                        "money:订单支付金额\r\n" +
                                "</div>")]
        public void GetWxSmllPayDORBELIA(string code, string pmid, string mid, string money)
        {
            // A PayService is created for this request alone and discarded when it ends, so this
            // class holds nothing between calls; anything a payment flow needs to carry from one
            // call to the next has to come back in the request parameters.
            PayService serv = new PayService();
            WeiXinUtil weixSc = new WeiXinUtil();
            // Charset sets the charset named in the Content-Type header, and ContentEncoding sets
            // how Write turns the string into bytes. Setting both to UTF-8 keeps the header and
            // the bytes in agreement, so non-ASCII text in a result is decoded correctly by the
            // client. The same pair of lines appears in every method here.
            Context.Response.Charset = "utf-8";
            // GetEncoding looks the encoding up by its name, and the literal "utf-8" is a name it
            // always resolves. Because this encoding is what Write uses for the body, changing it
            // while leaving Charset as utf-8 would make the header misdescribe the bytes.
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // code, pmid, mid and money are forwarded unchanged and in their declared order. money
            // stays a string, so no parsing or range check happens here, and a value like "abc" or
            // "-1" reaches the service exactly as sent. The returned string becomes the whole
            // body.
            Context.Response.Write(serv.GetWxSmllPayDORBELIA(code,pmid,mid,money));
            // Response.End flushes the buffered output and stops the request. Under ASP.NET on the
            // .NET Framework it does this by raising ThreadAbortException, so no statement after
            // it runs and the web-service handler writes nothing of its own after the text.
            // Wrapping these lines in a try/catch would catch that exception.
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：小程序支付</b><br/>                                        
        ///                          
        ///                          pmid:  厂家Id(ParentmanufacturersId)<br />
        ///                          customerId: 客户Id<br />
        ///                          phone: 联系人电话<br />
        ///                          name:联系人名称<br />
        ///                          remark:支付备注<br />
        ///  </div>
        /// </summary>
        /// <param name="pmid"></param>
        /// <param name="customerId"></param>
        /// <param name="phone"></param>
        /// <param name="name"></param>
        /// <param name="remark"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：小程序支付</b><br/>                                        \r\n" +
                                        "\r\n" +
                                        "pmid:  厂家Id(ParentmanufacturersId)<br />\r\n" +
                                        "customerId: 客户Id<br />\r\n" +
                                        "phone: 联系人电话<br />\r\n" +
                                        "name:联系人名称<br />\r\n" +
                                        "remark:支付备注<br />\r\n" +
                                "</div>")]
        public void SetWxSmllPayDORBELIAInfo(string pmid, string customerId, string phone, string name, string remark)
        {
            PayService serv = new PayService();
            WeiXinUtil weixSc = new WeiXinUtil();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Five values go to the service in their declared order: the manufacturer and customer
            // ids plus the contact phone, name and remark. Nothing here checks them for null or
            // empty, so an absent phone or name is left to the service, and its reply is written
            // as the body.
            Context.Response.Write(serv.SetWxSmllPayDORBELIAInfo(pmid, customerId, phone, name, remark));
            // As in every method of this class, ending the response after the single write makes
            // that write the entire reply; a second Write added before End would be appended to
            // the same body.
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：第三方平台微信小程序-小程序支付</b><br/>                                        
        ///                          
        ///                          code: 用户授权code<br />
        ///                          orderId: 附件类别
        ///                          pmid:  厂家Id(ParentmanufacturersId)<br />
        ///            customerId: 客户Id<br />
        ///                          mid: 经销商id/厂家id(客户所属manufacturersId)<br />
        ///                          money:订单支付金额
        ///  </div>
        /// </summary>
        /// <param name="code"></param>
        /// <param name="orderId"></param>
        /// <param name="pmid"></param>
        /// <param name="mid"></param>
        /// <param name="money"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：第三方平台微信小程序-小程序支付</b><br/>                                        \r\n" +
                                        "\r\n" +
                                        "code: 用户授权code<br />\r\n" +
                                       @"orderId: 附件类别
                        pmid:  厂家Id(ParentmanufacturersId)<br />
            customerId: 客户Id<br />" +
                        "mid: 经销商id/厂家id(客户所属manufacturersId)<br />\r\n" +
                        "money:订单支付金额\r\n" +
                "</div>")]
        public void GetComponentWxSmllPay(string authorizerAppid, string code, string orderId, string pmid, string mid, string money)
        {
            // This third-party-platform payment takes authorizerAppid and orderId on top of the
            // values GetWxSmllPayDORBELIA takes. All six go to the service in the same order as
            // declared, with authorizerAppid first and orderId third.
            PayService serv = new PayService();
            WeiXinUtil weixSc = new WeiXinUtil();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The payment result is written without inspection, so a failure message from the
            // service and a successful payment payload reach the client through the same body and
            // the same status.
            Context.Response.Write(serv.GetComponentWxSmllPay(authorizerAppid, code, orderId, pmid, mid, money));
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取小程序openid</b><br/>                                        
        ///                          
        ///                          code: 用户授权code<br />
        ///                          appId: 小程序appid
        ///  </div>
        /// </summary>
        /// <param name="code"></param>
        /// <param name="appId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取小程序openid</b><br/>                                        \r\n" +
                                        "\r\n" +
                                        "code: 用户授权code<br />\r\n" +
                                        "appId: 小程序appid\r\n" +
                                "</div>")]
        public void GetWxSmllOpenId(string code, string appId)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Calls the two-argument form of the service's GetWxSmllOpenId. GetWxSmllOpenIdNew
            // calls the same method with a third argument of true, and that literal is the only
            // difference between the two endpoints, so any change to shared behaviour belongs in
            // the service.
            Context.Response.Write(serv.GetWxSmllOpenId(code, appId));
            // Ending the response here is why the openid text is not wrapped in the XML that a web
            // method with a return value would produce; the client reads the service's text
            // directly.
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取小程序openid</b><br/>                                        
        ///                          
        ///                          code: 用户授权code<br />
        ///                          appId: 小程序appid
        ///  </div>
        /// </summary>
        /// <param name="code"></param>
        /// <param name="appId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取小程序openid</b><br/>                                        \r\n" +
                                        "\r\n" +
                                        "code: 用户授权code<br />\r\n" +
                                        "appId: 小程序appid\r\n" +
                                "</div>")]
        public void GetWxSmllOpenIdNew(string code, string appId)
        {
            PayService serv = new PayService();
            // Apart from the trailing true below, this body matches GetWxSmllOpenId line for line,
            // so an edit to the encoding or output handling of one endpoint should be repeated in
            // the other.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Passing true selects whatever alternative the service's third parameter switches on.
            // Because the flag is fixed here rather than taken from the request, clients pick the
            // behaviour by choosing which endpoint to call.
            Context.Response.Write(serv.GetWxSmllOpenId(code, appId, true));
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取第三方平台小程序的OpenId</b><br/>                                        
        ///                          
        ///                          code: 用户授权code<br />
        ///                          appId: 小程序appid
        ///                          <br />
        ///  </div>
        /// </summary>
        /// <param name="code"></param>
        /// <param name="appId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取第三方平台小程序的OpenId</b><br/>                                        \r\n" +
                                        "\r\n" +
                                        "code: 用户授权code<br />\r\n" +
                                        "appId: 小程序appid\r\n" +
                                      "<br />\r\n" +
                                "</div>")]
        public void GetComponentWxSmllOpenId(string code, string appId)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Goes to the service's separate GetComponentWxSmllOpenId method instead of
            // GetWxSmllOpenId, even though both endpoints accept the same code and appId; the
            // choice of endpoint is what routes the request to the third-party-platform lookup.
            Context.Response.Write(serv.GetComponentWxSmllOpenId(code, appId));
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取第三方平台小程序的OpenId</b><br/>                                        
        ///                          
        ///                          code: 用户授权code<br />
        ///                          appId: 小程序appid
        ///                          <br />
        ///  </div>
        /// </summary>
        /// <param name="code"></param>
        /// <param name="appId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取第三方平台小程序的OpenId</b><br/>                                        \r\n" +
                                        "\r\n" +
                                        "code: 用户授权code<br />\r\n" +
                                        "appId: 小程序appid\r\n" +
                                      "<br />\r\n" +
                                "</div>")]
        public void GetComponentWxSmllOpenIdNew(string code, string appId)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Stands to GetComponentWxSmllOpenId as GetWxSmllOpenIdNew stands to GetWxSmllOpenId:
            // the same call with true added as the last argument.
            Context.Response.Write(serv.GetComponentWxSmllOpenId(code, appId, true));
            Context.Response.End();
        }

        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：查询第三方小程序最新一次提交的审核状态</b><br/>
        ///                          appId: 小程序appid
        ///                          <br />
        ///  </div>
        /// </summary>
        /// <param name="appId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：查询第三方小程序最新一次提交的审核状态</b><br/>" +
                                        "appId: 小程序appid\r\n" +
                                      "<br />\r\n" +
                                "</div>")]
        public void GetLastestAuditStatus(string appId)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Only the appId is sent. Whatever the service reports about the most recent submitted
            // audit, including any error text, is written unchanged, so callers must read the body
            // to tell success from failure.
            Context.Response.Write(serv.GetLastestAuditStatus(appId));
            Context.Response.End();
        }

        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：查询小程序用户隐私保护指引</b><br/>
        ///                          appId: 小程序appid <br />
        ///                          version: 1表示现网版本，2表示开发版<br />
        ///  </div>
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="version">1表示现网版本，2表示开发版</param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：查询小程序用户隐私保护指引</b><br/>" +
                                    @"appId: 小程序appid <br />
                                      version: 1表示现网版本，2表示开发版<br />
                                " +
                                "</div>")]
        public void GetWxSmllPrivacy(string appId, int version)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // version arrives as an int bound from the request before this method runs. The
            // description gives 1 for the live version and 2 for the development version, but no
            // check happens here, so 0, 3 or any other integer is passed to the service as sent.
            Context.Response.Write(serv.GetWxSmllPrivacy(appId, version));
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：配置小程序用户隐私保护指引</b><br/>
        ///                          appId: 小程序appid <br />
        ///                          version: 1表示现网版本，2表示开发版<br />
        ///                          ownerSetting: 收集方（开发者）信息配置<br />
        ///                          settingList: 要收集的用户信息配置,当version传2或者不传时，settingList；当version传1时，该参数不可传<br />
        ///  </div>
        /// </summary>
        /// <param name="paramPrivacy">配置小程序用户隐私保护指引参数</param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：配置小程序用户隐私保护指引</b><br/>" +
                                        @"appId: 小程序appid <br />
                                          version: 1表示现网版本，2表示开发版<br />
                                          ownerSetting: 收集方（开发者）信息配置<br />
                                          settingList: 要收集的用户信息配置,当version传2或者不传时，settingList；当version传1时，该参数不可传<br />
                                " +
                                "</div>")]
        public void SetWxSmllPrivacy(string paramPrivacy)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // appId, version, ownerSetting and settingList all travel inside the one paramPrivacy
            // string. It is not parsed here, and the description's rule that settingList is not
            // sent with version 1 is not checked before the raw string reaches the service.
            Context.Response.Write(serv.SetWxSmllPrivacy(paramPrivacy));
            Context.Response.End();
        }

        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：申请小程序隐私接口</b><br/>
        ///                          paramPrivacy: json格式参数，具体如下： <br />
        ///                          { <br />
        ///                              appId: (必填)小程序appid <br />
        ///                              apiName: (必填)申请的api英文名，例如wx.choosePoi，严格区分大小写<br />
        ///                              content: (必填)申请说原因，不超过300个字符<br />
        ///                              urlList: (辅助网页)例如，上传官网网页链接用于辅助审核<br />
        ///                              picList: (辅助图片)填写图片的url ，最多10个<br />
        ///                              videoList: (辅助视频)填写视频的链接 ，最多支持1个；视频格式只支持mp4格式<br />
        ///                          } <br />
        ///  </div>
        /// </summary>
        /// <param name="paramPrivacy">申请小程序隐私接口参数</param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：申请小程序隐私接口</b><br/>" +
                                        @"paramPrivacy: json格式参数，具体如下： <br />
                                          { <br />
                                              appId: (必填)小程序appid <br />
                                              apiName: (必填)申请的api英文名，例如wx.choosePoi，严格区分大小写<br />
                                              content: (必填)申请说原因，不超过300个字符<br />
                                              urlList: (辅助网页)例如，上传官网网页链接用于辅助审核<br />
                                              picList: (辅助图片)填写图片的url ，最多10个<br />
                                              videoList: (辅助视频)填写视频的链接 ，最多支持1个；视频格式只支持mp4格式<br />
                                          } <br />
                                " +
                                "</div>")]
        public void ApplyPrivacyInterface(string paramPrivacy)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // paramPrivacy carries the JSON object laid out in the description. The limits listed
            // there, such as content up to 300 characters, up to 10 pictures and one mp4 video,
            // are not enforced in this method, so a request beyond them still reaches the service.
            Context.Response.Write(serv.ApplyPrivacyInterface(paramPrivacy));
            Context.Response.End();
        }

        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取小程序隐私接口列表</b><br/>
        ///                          appId: 小程序appid <br />
        ///  </div>
        /// </summary>
        /// <param name="appId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取小程序隐私接口列表</b><br/>" +
                                        "appId: 小程序appid <br />\r\n" +
                                "</div>")]
        public void GetPrivacyInterface(string appId)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Lists the privacy interfaces for an appId, the query side of what
            // ApplyPrivacyInterface submits; the appId goes on alone and the service's list is
            // written as received.
            Context.Response.Write(serv.GetPrivacyInterface(appId));
            Context.Response.End();
        }

        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取第三方小程序token</b><br/>
        ///                          appId: 小程序appid
        ///                          <br />
        ///  </div>
        /// </summary>
        /// <param name="appId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取第三方小程序token</b><br/>" +
                                        "appId: 小程序appid\r\n" +
                                      "<br />\r\n" +
                                "</div>")]
        public void GetComponentToken(string appId)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The service's reply for the appId, a token per the description, is written as the
            // plain body with no wrapper, so callers get exactly the text the service builds.
            Context.Response.Write(serv.GetComponentToken(appId));
            Context.Response.End();
        }

        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取微信绑定手机号</b><br/>
        ///                          appId: 小程序appid<br/>
        ///                          code: code<br/>
        ///                          isThird: 是否第三方小程序,0否1是
        ///                          <br />
        ///  </div>
        /// </summary>
        /// <param name="appId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取微信绑定手机号</b><br/>" +
                                        "appId: 小程序appid<br/>" +
                                        "code: code<br/>" +
                                        "isThird: 是否第三方小程序,0否1是\r\n" +
                                      "<br />\r\n" +
                                "</div>")]
        public void GetWxPhone(string appId, string code, int isThird)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // isThird is turned into a bool by comparing it with 1. A value of 1 gives true, while
            // 0, 2 or -1 all give false, so only the exact value 1 selects the third-party
            // mini-program path and any other number falls back to the ordinary one.
            Context.Response.Write(serv.GetWxPhone(appId, code, isThird == 1));
            Context.Response.End();
        }
        /// <summary>
        /// 获取支付参数
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="orderId"></param>
        /// <param name="openid"></param>
        /// <param name="out_tarage_no"></param>
        /// <param name="total_fee"></param>
        /// <param name="ManufacturersId"></param>
        ///  <div> 
        ///                    <b>接口说明：微信公众号支付（获取支付参数）</b><br/>
        ///                    orderId: 订单id
        ///                     openid：opeid
        ///                    total_fee:金额
        ///                    out_tarage_no：支付单号
        ///                    ManufacturersId：厂家Id
        ///                    <br />
        ///  </div>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：微信公众号支付（获取支付参数）</b><br/>" +
                                     "orderId: 订单id\r\n" +
                                      " openid：opeid\r\n " +
                                     "total_fee:金额\r\n " +
                                     "out_tarage_no：支付单号\r\n " +
                                    " ManufacturersId：厂家Id\r\n " +
                                      "<br />\r\n" +
                                "</div>")]
        public void GetPayPara(string dbkey, string orderId,string openid,string total_fee, string out_tarage_no,string ManufacturersId)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The call passes out_tarage_no fourth and total_fee fifth, the reverse of this
            // method's own parameter order, and GetRechargePara does the same. Changing the order
            // on one side only would send the amount in the fourth position. The trailing null
            // fills the slot that GetRechargePara fills with customerId.
            Context.Response.Write(serv.GetPayPara(dbkey, orderId, openid, out_tarage_no, total_fee, ManufacturersId,null));
            Context.Response.End();
        }


        /// <summary>
        /// Recharge variant of GetPayPara. It reaches the same service method with the same
        /// out_tarage_no and total_fee ordering, and differs only in passing the request's
        /// customerId as the last argument where GetPayPara passes null.
        /// </summary>
        [WebMethod(Description = "获取支付参数")]
        public void GetRechargePara(string dbkey, string orderId, string openid, string total_fee, string out_tarage_no, string ManufacturersId, string customerId)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(serv.GetPayPara(dbkey, orderId, openid, out_tarage_no, total_fee, ManufacturersId, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// QR-code variant of the payment-parameter call. In place of dbkey, orderId and
        /// ManufacturersId it forwards one para string, plus the openId and totalfee, all in
        /// declared order to GetQRCodePayPara.
        /// </summary>
        [WebMethod(Description = "获取支付参数")]
        public void GetQRCodePayPara(string para, string openId, string totalfee)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // openId and totalfee are strings forwarded unparsed, so an amount such as "0.01" or
            // "1" reaches the service in whatever form the caller wrote it.
            Context.Response.Write(serv.GetQRCodePayPara(para,openId, totalfee));
            Context.Response.End();
        }


        /// <summary>
        /// 获取微信支付网页授权请求code
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="orderId"></param>
        /// <param name="total_fee"></param>
        /// <param name="ManufacturersId"></param>
        [WebMethod(Description = "获取微信支付网页授权请求code")]
        public void GetWeixinPayPageCode(string dbkey, string orderId, string total_fee, string ManufacturersId,bool isShop)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Forwards to the service's GetPageCodeUrl, whose name differs from the endpoint's.
            // The value is written as body text rather than issued as an HTTP redirect, so the
            // caller has to take it and navigate on its own. isShop passes through as a bool.
            Context.Response.Write(serv.GetPageCodeUrl(dbkey, orderId,  total_fee, ManufacturersId, isShop));
            Context.Response.End();
        }

        /// <summary>
        /// Counterpart of GetWeixinPayPageCode for the QR-code flow. para and total_fee go to
        /// GetQRCodePayUrl, and as there the result comes back as text, not as a redirect.
        /// </summary>
        [WebMethod(Description = "获取微信支付网页授权请求code")]
        public void GetQRCodePayUrl(string para, string total_fee)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(serv.GetQRCodePayUrl(para, total_fee));
            Context.Response.End();
        }

        /// <summary>
        /// 根据code获取网页授权access_token和openid
        /// </summary>
        /// <param name="para"></param>
        /// <param name="code"></param>
        [WebMethod(Description = "根据code获取网页授权access_token和openid")]
        public void GetauthorizeQRcodePara(string para, string code)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Like the other QR-code endpoints this takes para instead of dbkey and
            // ManufacturersId. The code from the authorization step is passed with it, and the
            // service's reply, an access_token and openid per the description, is written
            // unmodified.
            Context.Response.Write(serv.GetauthorizeQRcodePara(para, code));
            Context.Response.End();
        }

        /// <summary>
        /// 根据code获取网页授权access_token和openid
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="code"></param>
        /// <param name="ManufacturersId"></param>
        [WebMethod(Description = "根据code获取网页授权access_token和openid")]
        public void GetauthorizePara(string dbkey, string code, string ManufacturersId)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The non-QR counterpart of GetauthorizeQRcodePara: the code travels with dbkey and
            // ManufacturersId, in declared order, to GetauthorizePara.
            Context.Response.Write(serv.GetauthorizePara(dbkey, code, ManufacturersId));
            Context.Response.End();
        }


        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取微信回调时所需的参数</b><br/>
        ///                          <b>dbkey:</b> 数据库名称   <br />
        ///                          <b>shortUrlId:</b> 访问的短链接Id  <br />  
        ///  </div>
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="shortUrlId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取微信回调时所需的参数</b><br/>" +
                                        "<b>dbkey:</b> 数据库名称   <br />" +
                                        "<b>shortUrlId:</b> 访问的短链接Id  <br />  \r\n" +
                                "</div>")]
        public void GetWeixRedirectUriParam(string dbkey, string shortUrlId)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // dbkey and shortUrlId go to the service together. The lookup of what the short link
            // refers to happens there, and whether or not it finds something, its result is
            // returned as the response text.
            Context.Response.Write(serv.GetWeixRedirectUriParam(dbkey, shortUrlId));
            Context.Response.End();
        }

        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取微信公众号设置</b><br/>
        ///                          <b>mid:</b> 厂家Id   <br />
        ///                          <b>cid:</b> 厂家或经销商Id  <br />  
        ///  </div>
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取微信公众号设置</b><br/>" +
                                        "<b>mid:</b> 厂家Id   <br />" +
                                        "<b>cid:</b> 厂家或经销商Id  <br />  \r\n" +
                                "</div>")]
        public void GetWeixPublicNum(string mid, string cid)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // mid and cid are forwarded in declared order. Per the description cid may be a
            // manufacturer or a dealer id, and no distinction between the two is made in this
            // method.
            Context.Response.Write(serv.GetWeixPublicNum(mid, cid));
            Context.Response.End();
        }

        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：(废除，使用接口GetWxPhone)获取微信账号对应的手机号码</b><br/>
        ///                              
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：(废除，使用接口GetWxPhone)获取微信账号对应的手机号码</b><br/>" +
                                       "\r\n" +
                                "</div>")]
        public void GetUserMobile(string session_key, string ivData, string encryptedData)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Unlike the other endpoints, the output comes from JsApiPay.AESDecrypt, not from
            // PayService, and the argument order changes. encryptedData goes first, then
            // session_key as the key and ivData as the IV, while the web method lists them as
            // session_key, ivData, encryptedData. The decrypted text, whatever it contains, is
            // written straight to the response.
            Context.Response.Write(WxPayAPI.JsApiPay.AESDecrypt(encryptedData, session_key, ivData));
            Context.Response.End();
        }

        /// <summary>
        /// 获取微信App支付请求参数
        /// </summary>
        /// <param name="pmid"></param>
        /// <param name="mid"></param>
        /// <param name="money"></param>
        /// <param name="customerId"></param>
        [WebMethod(Description = "获取微信App支付请求参数")]
        public void GetWxAppPay(string pmid, string mid, string money, string customerId,string orderid)
        {
            PayService serv = new PayService();
            WeiXinUtil weixSc = new WeiXinUtil();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // customerId and money are swapped relative to this method's parameters: the call
            // passes pmid, mid, customerId, money, orderid. A change to the order on either side
            // must be matched on the other, or the amount and customer id would trade places.
            // orderid, which the doc comment omits, goes last.
            Context.Response.Write(serv.GetWxAppPay(pmid, mid, customerId, money, orderid));
            Context.Response.End();
        }

        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：微信面对面支付二维码路径和交易号</b><br/>
        ///                          <b>mid：</b>厂家Id<br />
        ///                          <b>orderId：</b>订单Id<br />  
        ///                          <b>money：</b>付款金额<br/>
        ///                          <b>返回参数：</b><br/>
        ///                          <b>returnData.Result：</b>是否成功<br/>
        ///                          <b>returnData.ReturnObj：</b>二维码路径<br/>
        ///                          <b>returnData.ReturnObj2：</b>交易号<br/>
        ///                          <b>returnData.Message：</b>错误信息
        ///                  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：微信面对面支付二维码路径和交易号</b><br/>" +
                                        "<b>mid：</b>厂家Id<br />" +
                                        "<b>orderId：</b>订单Id<br />  " +
                                        "<b>money：</b>付款金额<br/>" +
                                        "<b>返回参数：</b><br/>" +
                                        "<b>returnData.Result：</b>是否成功<br/>" +
                                        "<b>returnData.ReturnObj：</b>二维码路径<br/>" +
                                        "<b>returnData.ReturnObj2：</b>交易号<br/>" +
                                        "<b>returnData.Message：</b>错误信息\r\n" +
                                 "</div>")]
        public void GetOrderWXQRCodeUrl(string mid, string orderId,string money)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The money string is forwarded without parsing. Per the description, the returned
            // data carries a success flag, the QR path and a trade number. It is written the same
            // way whether Result is true or false, so callers must inspect Result rather than the
            // HTTP status.
            Context.Response.Write(serv.GetOrderWXQRCodeUrl(mid, orderId,money));
            Context.Response.End();
        }

        /// <summary>
        ///微信面对面支付二维码图片路径
        /// </summary>
        /// <param name="url"></param>
        [WebMethod(Description = "微信面对面支付二维码图片路径")]
        public void GetOrderWXQRCode(string url)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // BinaryWrite sends the byte array unchanged, so the charset and ContentEncoding set
            // above, which only govern text written through Write, do not alter these bytes. The
            // url argument is handed to the service, which produces the bytes.
            Context.Response.BinaryWrite(serv.GetOrderWXQRCode(url));
            Context.Response.End();
        }

        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取微信网页授权请求code</b><br/>
        ///                          <b>mid:</b> 厂家Id   <br />
        ///                          <b>cid:</b> 厂家或经销商Id  <br />  
        ///                          <b>redirect_uri:</b>获取授权后的重定向链接  <br />  
        ///  </div>
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取微信网页授权请求code</b><br/>" +
                                        "<b>mid:</b> 厂家Id   <br />" +
                                        "<b>cid:</b> 厂家或经销商Id  <br />  " +
                                        "<b>redirect_uri:</b>获取授权后的重定向链接  <br />  \r\n" +
                                "</div>")]
        public void GetWeixinOauthCode(string mid, string cid, string redirect_uri)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Forwards to the service's GetOauthCodeUrl. redirect_uri is passed exactly as
            // received, with no encoding or validation in this method, and the resulting value is
            // written as text rather than as a redirect.
            Context.Response.Write(serv.GetOauthCodeUrl(mid, cid, redirect_uri));
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：微信授权解绑(旧接口，不使用)</b><br/>
        ///                          <b>dbkey:</b> 数据库   <br />
        ///                          <b>quarazoDataId:</b> 所属ID  <br />  
        ///                          <b>systemUserId:</b>登陆用户ID  <br />  
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：微信授权解绑(旧接口，不使用)</b><br/>" +
                                        "<b>dbkey:</b> 数据库   <br />" +
                                        "<b>quarazoDataId:</b> 所属ID  <br />  " +
                                        "<b>systemUserId:</b>登陆用户ID  <br />  \r\n" +
                                "</div>")]
        public void UnBindWeixin(string dbkey, string quarazoDataId, string systemUserId)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Three-argument form of the service's UnBindWeixin. UnWeixinBind reaches the overload
            // that also takes userType and source, so changes to either endpoint's behaviour land
            // in different service overloads.
            Context.Response.Write(serv.UnBindWeixin(dbkey, quarazoDataId, systemUserId));
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：判定微信是否授权(旧接口，不在使用)</b><br/>
        ///                          <b>dbkey:</b> 数据库   <br />
        ///                          <b>quarazoDataId:</b> 所属ID  <br />  
        ///                          <b>systemUserId:</b>登陆用户ID  <br />  
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：判定微信是否授权(旧接口，不在使用)</b><br/>" +
                                        "<b>dbkey:</b> 数据库   <br />" +
                                        "<b>quarazoDataId:</b> 所属ID  <br />  " +
                                        "<b>systemUserId:</b>登陆用户ID  <br />  \r\n" +
                                "</div>")]
        public void JudgBindWeixin(string dbkey, string quarazoDataId, string systemUserId)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Three-argument form of JudgBindWeixin; JudgWeixinBind calls the five-argument
            // overload of the same service method with userType and source added.
            Context.Response.Write(serv.JudgBindWeixin(dbkey, quarazoDataId, systemUserId));
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：判定微信是否授权(新接口)</b><br/>
        ///                          <b>dbkey:</b> 数据库   <br />
        ///                          <b>quarazoDataId:</b> 所属ID  <br />  
        ///                          <b>systemUserId:</b>登陆用户ID  <br /> 
        ///                          <b>userType:</b>登录身份（厂家1 客户2 员工3） <br />  
        ///                          <b>source:</b>授权途径（0:移动应用APP 1:公众账号）<br />    
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：判定微信是否授权(新接口)</b><br/>" +
                                        "<b>dbkey:</b> 数据库   <br />" +
                                        "<b>quarazoDataId:</b> 所属ID  <br />  " +
                                       @"<b>systemUserId:</b>登陆用户ID  <br /> 
                                         <b>userType:</b>登录身份（厂家1 客户2 员工3） <br />  
                                         <b>source:</b>授权途径（0:移动应用APP 1:公众账号）<br />    
                                " +
                                "</div>")]
        public void JudgWeixinBind(string dbkey, string quarazoDataId, string systemUserId,int userType,int source)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The endpoint and service method names differ in word order: this calls
            // JudgBindWeixin. userType and source are ints from the request. The description lists
            // 1, 2, 3 and 0, 1 as their values, but none are checked here, so any other number
            // reaches the service unchanged.
            Context.Response.Write(serv.JudgBindWeixin(dbkey, quarazoDataId, systemUserId, userType,source));
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：微信授权解绑(新接口)</b><br/>
        ///                          <b>dbkey:</b> 数据库   <br />
        ///                          <b>quarazoDataId:</b> 所属ID  <br />  
        ///                          <b>systemUserId:</b>登陆用户ID  <br /> 
        ///                          <b>userType:</b>登录身份（厂家1 客户2 员工3） <br />  
        ///                          <b>source:</b>授权途径（0:移动应用APP 1:公众账号）<br />   
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：微信授权解绑(新接口)</b><br/>" +
                                        "<b>dbkey:</b> 数据库   <br />" +
                                        "<b>quarazoDataId:</b> 所属ID  <br />  " +
                                       @"<b>systemUserId:</b>登陆用户ID  <br /> 
                                         <b>userType:</b>登录身份（厂家1 客户2 员工3） <br />  
                                         <b>source:</b>授权途径（0:移动应用APP 1:公众账号）<br />   
                                " +
                                "</div>")]
        public void UnWeixinBind(string dbkey, string quarazoDataId, string systemUserId, int userType, int source)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Calls the five-argument UnBindWeixin overload. userType and source are forwarded
            // unchecked, in the same positions JudgWeixinBind uses, so both endpoints identify a
            // binding by dbkey, quarazoDataId, systemUserId, userType and source.
            Context.Response.Write(serv.UnBindWeixin(dbkey, quarazoDataId, systemUserId, userType, source));
            Context.Response.End();
        }
        
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：登陆后，微信认证（微信公众号认证）</b><br/>
        ///                          <b>mid:</b> 厂家Id   <br />
        ///                          <b>cid:</b> 厂家或经销商Id  <br />  
        ///                          <b>code:</b>微信接口返回的用于获取网页授权access_token的Code  <br />  
        ///                          <b>systemId:</b>登陆用户ID  <br />  
        ///                          <b>userType:</b>登录身份（厂家1 客户2 员工3） <br />  
        ///                          <b>source:</b>授权途径（0:移动应用APP 1:公众账号）<br />   
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：登陆后，微信认证（微信公众号认证）</b><br/>" +
                                        "<b>mid:</b> 厂家Id   <br />" +
                                        "<b>cid:</b> 厂家或经销商Id  <br />  " +
                                       @"<b>code:</b>微信接口返回的用于获取网页授权access_token的Code  <br />  
                                         <b>systemId:</b>登陆用户ID  <br />  
                                         <b>userType:</b>登录身份（厂家1 客户2 员工3） <br />  
                                         <b>source:</b>授权途径（0:移动应用APP 1:公众账号）<br />   
                                " +
                                "</div>")]
        public void WeixAuthorizeAfterLogin(string mid, string cid, string code, string systemUserId, int userType, int source)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The raw authorization code is sent with the logged-in user's id, userType and
            // source; WeixAuthorizeBindAfterLogin has the same shape but passes userStr in the
            // code's place.
            Context.Response.Write(serv.WeixAuthorizeAfterLogin(mid, cid, code, systemUserId, userType, source));
            Context.Response.End();
        }

        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：登陆后，微信绑定（APP认证直接调用）</b><br/>
        ///                          <b>mid:</b> 厂家Id   <br />
        ///                          <b>cid:</b> 厂家或经销商Id  <br />  
        ///                          <b>userStr:</b>认证后的微信用户信息字符串<br />  
        ///                          <b>systemId:</b>登陆用户ID  <br />  
        ///                          <b>userType:</b>登录身份（厂家1 客户2 员工3） <br />  
        ///                          <b>source:</b>授权途径（0:移动应用APP 1:公众账号）<br />   
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：登陆后，微信绑定（APP认证直接调用）</b><br/>" +
                                        "<b>mid:</b> 厂家Id   <br />" +
                                        "<b>cid:</b> 厂家或经销商Id  <br />  " +
                                       @"<b>userStr:</b>认证后的微信用户信息字符串<br />  
                                         <b>systemId:</b>登陆用户ID  <br />  
                                         <b>userType:</b>登录身份（厂家1 客户2 员工3） <br />  
                                         <b>source:</b>授权途径（0:移动应用APP 1:公众账号）<br />   
                                " +
                                "</div>")]
        public void WeixAuthorizeBindAfterLogin(string mid, string cid, string userStr, string systemUserId, int userType, int source)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Here userStr, the WeChat user string the client already holds per the description,
            // sits in the third position where WeixAuthorizeAfterLogin passes a code. The other
            // five values keep the same order.
            Context.Response.Write(serv.WeixAuthorizeBindAfterLogin(mid, cid, userStr, systemUserId, userType, source));
            Context.Response.End();
        }

        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取微信授权用户的客户信息</b><br/>
        ///                          <b>mid:</b> 厂家Id   <br />
        ///                          <b>cid:</b> 厂家或经销商Id  <br />  
        ///                          <b>code:</b>微信接口返回的用于获取网页授权access_token的Code  <br />  
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取微信授权用户的客户信息</b><br/>" +
                                        "<b>mid:</b> 厂家Id   <br />" +
                                        "<b>cid:</b> 厂家或经销商Id  <br />  " +
                                       @"<b>code:</b>微信接口返回的用于获取网页授权access_token的Code  <br />  
                                " +
                                "</div>")]
        public void GetWeixAuthorizeUserInfo(string mid, string cid, string code) {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // GetWeixAuthorizeUserInfo and GetWeixAuthorizeInfo accept identical mid, cid and code
            // parameters but call different service methods, so the endpoint name alone chooses
            // between them.
            Context.Response.Write(serv.GetWeixAuthorizeUserInfo(mid, cid, code));
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取微信授权用户的客户信息</b><br/>
        ///                          <b>mid:</b> 厂家Id   <br />
        ///                          <b>cid:</b> 厂家或经销商Id  <br />  
        ///                          <b>code:</b>微信接口返回的用于获取网页授权access_token的Code  <br />  
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取微信授权用户的客户信息</b><br/>" +
                                        "<b>mid:</b> 厂家Id   <br />" +
                                        "<b>cid:</b> 厂家或经销商Id  <br />  " +
                                       @"<b>code:</b>微信接口返回的用于获取网页授权access_token的Code  <br />  
                                " +
                                "</div>")]
        public void GetWeixAuthorizeInfo(string mid, string cid, string code) {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Three-argument form of the service's GetWeixAuthorizeInfo;
            // GetWeixAuthorizeInfoByDistribution reaches an overload of it with two more values.
            Context.Response.Write(serv.GetWeixAuthorizeInfo(mid, cid, code));
            Context.Response.End();
        }

        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取微信授权用户的客户信息并保存分享信息</b><br/>
        ///                          <b>mid:</b> 厂家Id   <br />
        ///                          <b>cid:</b> 厂家或经销商Id  <br />  
        ///                          <b>code:</b>微信接口返回的用于获取网页授权access_token的Code  <br />  
        ///                          <b>disMemberId:</b>分销员ID  <br />  
        ///                          <b>flagType:</b>类型  <br />  
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取微信授权用户的客户信息并保存分享信息</b><br/>" +
                                        "<b>mid:</b> 厂家Id   <br />" +
                                        "<b>cid:</b> 厂家或经销商Id  <br />  " +
                                        "<b>code:</b>微信接口返回的用于获取网页授权access_token的Code  <br />  " +
                                        "<b>disMemberId:</b>分销员ID  <br />  " +
                                        "<b>flagType:</b>类型  <br />  " +
                                "</div>")]
        public void GetWeixAuthorizeInfoByDistribution(string mid, string cid, string code, string disMemberId, string flagType)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Calls the GetWeixAuthorizeInfo overload with disMemberId and flagType appended after
            // mid, cid and code. The endpoint name and service method name differ, and flagType
            // stays a string with no check here.
            Context.Response.Write(serv.GetWeixAuthorizeInfo(mid, cid, code,disMemberId, flagType));
            Context.Response.End();
        }


        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：获取登陆信息根据openID</b><br/>
        ///                          <b>mid:</b> 厂家Id   <br />
        ///                          <b>cid:</b> 厂家或经销商Id  <br />  
        ///                          <b>openid:</b>微信openid  <br />  
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：获取登陆信息根据openID</b><br/>" +
                                        "<b>mid:</b> 厂家Id   <br />" +
                                        "<b>cid:</b> 厂家或经销商Id  <br />  " +
                                        "<b>openid:</b>微信openid  <br />  " +
                                "</div>")]
        public void GetLoginInfoByOpenId(string mid, string cid, string openid)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Takes an openid instead of a code. mid, cid and openid go to the service in declared
            // order, and the login information it returns is written as the body.
            Context.Response.Write(serv.GetLoginInfoByOpenId(mid, cid, openid));
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：微信登陆(旧)（微信公众号：会员商城，开放商城）</b><br/>
        ///                          <b>mid:</b> 厂家Id   <br />
        ///                          <b>cid:</b> 厂家或经销商Id  <br />  
        ///                          <b>phone:</b> 手机号  <br />  
        ///                          <b>phoneCode:</b> 验证码  <br />  
        ///                          <b>staffId:</b> 所属业务员 <br />  
        ///                          <b>userStr:</b> 缓存在客户端的微信用户信息<br />
        ///                          <b>提示信息：微信登陆发生错误(002)，请联系客服，开发商城客户级别初始值没有数据</b><br />
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：微信登陆(旧)（微信公众号：会员商城，开放商城）</b><br/>" +
                                        "<b>mid:</b> 厂家Id   <br />" +
                                        "<b>cid:</b> 厂家或经销商Id  <br />  " +
                                        "<b>phone:</b> 手机号  <br />  " +
                                        "<b>phoneCode:</b> 验证码  <br />  " +
                                        "<b>staffId:</b> 所属业务员 <br />  " +
                                        "<b>userStr:</b> 缓存在客户端的微信用户信息<br />" +
                                        "<b>提示信息：微信登陆发生错误(002)，请联系客服，开发商城客户级别初始值没有数据</b><br />" +
                                "</div>")]
        public void WeixinBindPhone(string mid, string cid, string phone, string phoneCode, string staffId, string userStr)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Three endpoints share the service's WeixinBindPhone and differ only in the last two
            // arguments. This one passes -1 and string.Empty, WxShopBindPhone passes -1 and the
            // caller's source, and WxSmallBindPhone passes 1 and "2". The first six values keep
            // their declared order in all three.
            Context.Response.Write(serv.WeixinBindPhone(mid, cid, phone, phoneCode, staffId, userStr, -1, string.Empty));
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：微信登陆(新)--区分会员商城，开放商城（微信公众号：会员商城，开放商城）</b><br/>
        ///                          <b>mid:</b> 厂家Id   <br />
        ///                          <b>cid:</b> 厂家或经销商Id  <br />  
        ///                          <b>phone:</b> 手机号  <br />  
        ///                          <b>phoneCode:</b> 验证码  <br />  
        ///                          <b>staffId:</b> 所属业务员 <br />  
        ///                          <b>userStr:</b> 缓存在客户端的微信用户信息<br />
        ///                          <b>source:</b> 1APP注册 2小程序注册 3会员商城注册 4开放商城注册 <br /> 
        ///                          <b>提示信息：微信登陆发生错误(002)，请联系客服，开发商城客户级别初始值没有数据</b><br />
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：微信登陆(新)--区分会员商城，开放商城（微信公众号：会员商城，开放商城）</b><br/>" +
                                        "<b>mid:</b> 厂家Id   <br />" +
                                        "<b>cid:</b> 厂家或经销商Id  <br />  " +
                                        "<b>phone:</b> 手机号  <br />  " +
                                        "<b>phoneCode:</b> 验证码  <br />  " +
                                        "<b>staffId:</b> 所属业务员 <br />  " +
                                        "<b>userStr:</b> 缓存在客户端的微信用户信息<br />" +
                                        @"<b>source:</b> 1APP注册 2小程序注册 3会员商城注册 4开放商城注册 <br /> 
                                          <b>提示信息：微信登陆发生错误(002)，请联系客服，开发商城客户级别初始值没有数据</b><br />
                                " +
                                "</div>")]
        public void WxShopBindPhone(string mid, string cid, string phone, string phoneCode, string staffId, string userStr,string source)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // source is forwarded as the request's string, together with the -1 shared with
            // WeixinBindPhone. The description lists 1 to 4 as its values, but it is not checked
            // here, so an empty or other string reaches the service.
            Context.Response.Write(serv.WeixinBindPhone(mid, cid, phone, phoneCode, staffId, userStr, -1, source));
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：微信登陆（小程序）</b><br/>
        ///                          <b>mid:</b> 厂家Id   <br />
        ///                          <b>cid:</b> 厂家或经销商Id  <br />  
        ///                          <b>phone:</b> 手机号  <br />  
        ///                          <b>phoneCode:</b> 验证码  <br />  
        ///                          <b>staffId:</b> 所属业务员 <br />  
        ///                          <b>userStr:</b> 缓存在客户端的微信用户信息<br />
        ///                          <b>提示信息：微信登陆发生错误(002)，请联系客服，开发商城客户级别初始值没有数据</b><br />
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：微信登陆（小程序）</b><br/>" +
                                        "<b>mid:</b> 厂家Id   <br />" +
                                        "<b>cid:</b> 厂家或经销商Id  <br />  " +
                                        "<b>phone:</b> 手机号  <br />  " +
                                        "<b>phoneCode:</b> 验证码  <br />  " +
                                        "<b>staffId:</b> 所属业务员 <br />  " +
                                        "<b>userStr:</b> 缓存在客户端的微信用户信息<br />" +
                                        "<b>提示信息：微信登陆发生错误(002)，请联系客服，开发商城客户级别初始值没有数据</b><br />" +
                                "</div>")]
        public void WxSmallBindPhone(string mid, string cid, string phone, string phoneCode, string staffId, string userStr)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Both trailing values are fixed: 1 in place of the -1 the other two endpoints pass,
            // and source "2", which is the mini-program value in the list that WxShopBindPhone's
            // description gives.
            Context.Response.Write(serv.WeixinBindPhone(mid, cid, phone, phoneCode, staffId, userStr, 1, "2"));
            Context.Response.End();
        }
        /// <summary>
        ///  <div> 
        ///                          <b>接口说明：检测手机号是否已经绑定微信号</b><br/>
        ///                          <b>mid:</b> 厂家Id   <br />
        ///                          <b>cid:</b> 厂家或经销商Id  <br />  
        ///                          <b>phone:</b>微信选择绑定的手机号  <br />  
        ///  </div>
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "<b>接口说明：检测手机号是否已经绑定微信号</b><br/>" +
                                        "<b>mid:</b> 厂家Id   <br />" +
                                        "<b>cid:</b> 厂家或经销商Id  <br />  " +
                                        "<b>phone:</b>微信选择绑定的手机号  <br />  " +
                                "</div>")]
        public void CheckWeixinBindPhone(string mid, string cid, string phone)
        {
            PayService serv = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Only mid, cid and the phone are sent; whatever the service reports about an existing
            // WeChat binding for that phone is written as the body.
            Context.Response.Write(serv.CheckWeixinBindPhone(mid, cid, phone));
            Context.Response.End();
        }
    }
}
