/*
 * Exposes the AIO operations as ASMX web methods. Each one creates a fresh AIOFileServer and
 * delegates to the matching method, so no state is shared between calls. The ASMX runtime wraps
 * string-returning methods in its normal response format. The void methods set a UTF-8 charset,
 * write JSON or image bytes straight into the HTTP response and end it, so clients receive the raw
 * body. A few methods answer without AIOFileServer: a greeting, a parameter echo, an XML file read
 * and an error-report endpoint.
 */
using System.Web;
using System.Web.Services;
using System.Xml;
using Newtonsoft.Json;
using BraveRel.Comm;
using BraveRel.BLL;
using BraveRel.WebService;



namespace BraveRel.WebService
{
    /// <summary>
    /// These attributes register the class with the ASMX runtime and declare WS-I Basic Profile 1.1
    /// conformance for its bindings.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class aioservice : System.Web.Services.WebService
    {
        /// <summary>
        /// 获取厂商一体机图片\视频所有队列
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：获取厂商一体机图片\视频所有队列</b><br/>
            <b>ManufacturersId:</b>厂家Id<br/>
            <b>QuarazoDataId:</b>关联Id(厂家或经销商Id)<br/>           
        </div>")]
        public string GetAIOFileList(string mid, string affidataId)
        {
            // Returns the server's JSON list, or its plain error text when either id fails the
            // GUID check.
            AIOFileServer at = new AIOFileServer();
            return at.GetAIOFileList(mid, affidataId);
        }

        /// <summary>
        /// 获取一体机下载文件列表
        /// </summary>
        /// <param name="aioDeviceId"></param>
        /// <param name="moduleCode"></param>
        /// <returns></returns>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：获取一体机下载文件列表</b><br/>
            <b>aioDeviceId:</b>一体机序列号<br/>    
            <b>moduleCode:</b>模块类型<br/>            
        </div>")]
        public string GetAIOFileJsonList(string aioDeviceId, string moduleCode)
        {
            // Returns a JSON list or the "-1" sentinel; the ASMX runtime wraps the string like any
            // other string result.
            AIOFileServer burst = new AIOFileServer();
            return burst.GetAIOFileJsonList(aioDeviceId, moduleCode);
        }

        /// <summary>
        /// 获取一体机封面图片链接
        /// </summary>
        /// <param name="aioDeviceId"></param>
        /// <returns></returns>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：获取一体机封面图片链接</b><br/>
           <b>aioDeviceId:</b>一体机序列号<br/>     
        </div>")]
        public string GetAIOFirstImgLink(string aioDeviceId)
        {
            // Returns a JSON list of cover images or "-1" for any failure.
            AIOFileServer burst = new AIOFileServer();
            return burst.GetAIOFirstImgLink(aioDeviceId);
        }

        /// <summary>
        /// 获取一体机授权码
        /// </summary>
        /// <param name="aioDeviceId"></param>
        /// <returns></returns>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：获取一体机授权码<br/>
            <b>aioDeviceId:</b>一体机机器码(序列号)<br/>
        </div>")]
        public string GetAIOAuthorizationCode(string aioDeviceId)
        {
            // Returns the BLL's plain code, or "-1" for an empty id or an exception.
            AIOFileServer burst = new AIOFileServer();
            return burst.GetAIOAuthorizationCode(aioDeviceId);
        }

        /// <summary>
        /// 获取一体机授权码
        /// </summary>
        /// <param name="aioDeviceId"></param>
        /// <returns></returns>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：获取一体机授权码<br/>
            <b>aioDeviceId:</b>一体机机器码(序列号)<br/>
        </div>")]
        public void GetAIOAuthorizationCodeNew(string aioDeviceId)
        {
            AIOFileServer burst = new AIOFileServer();
            // Setting the charset before writing makes the raw JSON body declare UTF-8.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Exceptions from GetAIOAuthorizationCodeNew are caught in neither class and surface
            // as a server error.
            Context.Response.Write(burst.GetAIOAuthorizationCodeNew(aioDeviceId));
            // Response.End stops the request after the write, so the runtime appends nothing after
            // the JSON.
            Context.Response.End();
        }

        /// <summary>
        /// 更新一体机文件下载成功状态
        /// </summary>
        /// <param name="aioDeviceId"></param>
        /// <param name="moduleCode"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：更新一体机文件下载成功状态<br/>
            <b>aioDeviceId:</b>一体机序列号<br/>
            <b>moduleCode:</b>更新模块标识<br/>
            <b>flag:</b>是否更新标识,1为已更新，0为未更新<br/>
            <b>返回结果:</b>1为更新成功，0为更新失败<br/>
        </div>")]
        public string UpdateAIOUploadFlag(string aioDeviceId, string moduleCode, string flag)
        {
            // Returns "1" or "0" for the update outcome, or descriptive error text when the
            // device, flag or database check fails.
            AIOFileServer burst = new AIOFileServer();
            return burst.UpdateAIOUploadFlag(aioDeviceId, moduleCode, flag);
        }

        /// <summary>
        /// 厂商申请注册AIO设备
        /// </summary>
        /// <param name="aioDeviceId">厂商AIO设备机器码</param>
        /// <param name="ApplyDesc">终端机申请提交内容</param>
        /// <returns>返回注册授权码</returns>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：厂商申请注册AIO设备<br/>
            <b>aioDeviceId:</b>厂商AIO设备机器码(序列号)<br/>
            <b>ApplyDesc:</b>终端机申请提交内容<br/>
            <b>返回结果:</b>返回注册授权码<br/>
        </div>")]
        public string RegisterAioSerialNumber(string aioDeviceId, string ApplyDesc)
        {
            // The public name differs from the server method it calls. The result is the BLL
            // string, and when that string is non-empty an SMS notice is sent as a side effect.
            AIOFileServer burst = new AIOFileServer();
            return burst.UpdateAioSerialNumber(aioDeviceId, ApplyDesc);
        }


        /// <summary>
        /// 更新AIO在线时间
        /// </summary>
        /// <param name="aioDeviceId"></param>
        /// <returns></returns>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：更新AIO在线状态<br/>
            <b>aioDeviceId:</b>厂商AIO设备机器码(序列号)<br/>          
            <b>返回结果:</b>0:为异常，大于0为触发接口间隔时间<br/>
        </div>")]
        public string UpdateOnLineState(string aioDeviceId)
        {
            AIOFileServer burst = new AIOFileServer();
            // Returns the BLL's interval value, or "0" for a blank id or any exception.
            return burst.UpdateOnLineState(aioDeviceId);
        }

        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        [WebMethod]
        public string TestRetParams(string mid, string affidataId)
        {
            // Echoes the two inputs as a JSON array; for example, inputs m and a give ["m","a"].
            var obj = new[] { mid, affidataId };
            return JsonConvert.SerializeObject(obj);
        }

        [WebMethod]
        public XmlDocument GetUpgradeInfo()
        {
            XmlDocument xml = new XmlDocument();
            // Reads ~/aio/aio.xml from disk on every call. A missing or malformed file throws, and
            // the client sees a service error.
            xml.Load(Context.Server.MapPath("~/aio/aio.xml"));
            return xml;
        }

        /// <summary>
        /// 一体机首屏图片信息
        /// </summary>
        /// <param name="mid">厂商id</param>
        /// <param name="affidataId">所属关联id</param>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：一体机页面背景图</b><br/>
            <b>mid:</b>厂家Id<br/>
            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>           
        </div>")]
        public void GetAIOPageBackGroundList(string mid, string affidataId)
        {
            AIOFileServer at = new AIOFileServer();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // affidataId is passed as the server method's second parameter; the reply is raw JSON
            // ordered by Type.
            Context.Response.Write(at.GetAIOPageBackGroundList(mid, affidataId));
            Context.Response.End();
        }

        /// <summary>
        /// 一体机首屏模版记录
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：一体机首页模版记录</b><br/>
            <b>mid:</b>厂家Id<br/>
            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>           
        </div>")]
        public void GetAIOFloorList(string mid, string affidataId)
        {
            AIOFileServer at = new AIOFileServer();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Writes the raw JSON floor list, or "[]" when the manufacturer has no database.
            Context.Response.Write(at.GetAIOFloorList(mid, affidataId));
            Context.Response.End();
        }

        /// <summary>
        /// 一体机首屏模版明细记录
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="aiofloorId"></param>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：一体机首页模版明细记录</b><br/>
            <b>mid:</b>厂家Id<br/>
            <b>aiofloorId:</b>记录Id<br/>           
        </div>")]
        public void GetAIOFloorDetailList(string mid, string aiofloorId)
        {
            AIOFileServer at = new AIOFileServer();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The floor id is converted to a 64-bit integer inside the server method before the
            // query.
            Context.Response.Write(at.GetAIOFloorDetailList(mid, aiofloorId));
            Context.Response.End();
        }

        /// <summary>
        /// 一体机APP获取下载信息
        /// </summary>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：一体机APP信息</b><br/>
            <b>mid:</b>厂家Id<br/>
        </div>")]
        public void GetAIOAPPInfo(string mid)
        {
            AIOFileServer at = new AIOFileServer();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The fixed type 0 is used both for the manufacturer lookup and to choose the non-TV
            // default keys.
            Context.Response.Write(at.GetAIOAPPInfo(mid,0));
            Context.Response.End();
        }


        /// <summary>
        /// 一体机APP以及电视机APP获取下载信息
        /// </summary>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：一体机APP以及电视机APP的信息</b><br/>
            <b>mid:</b>厂家Id<br/>
            <b>type:</b>0智慧门店 1电视机<br/>
        </div>")]
        public void GetAIOAPPInfoWithTV(string mid,int type)
        {
            AIOFileServer at = new AIOFileServer();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // type is passed through to both the record lookup and the choice of defaults: 1
            // selects the TV key set, any other value the standard set.
            Context.Response.Write(at.GetAIOAPPInfo(mid, type));
            Context.Response.End();
        }

        /// <summary>
        /// 一体机APP下载二维码
        /// </summary>
        [WebMethod(Description =
        @"<div>
            <b>接口说明：一体机APP下载二维码</b><br/>
            <b>mid:</b>厂家Id<br/>
        </div>")]
        public void GetAIOAPPUpDownQRCode(string mid)
        {
            AIOFileServer at = new AIOFileServer();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // BinaryWrite sends the JPEG bytes from GetAIOAPPUpDownQRCode unchanged as the
            // response body.
            Context.Response.BinaryWrite(at.GetAIOAPPUpDownQRCode(mid));
            Context.Response.End();
        }

        [WebMethod]
        public void UploadMessage(string method,string errormsg)
        {
            // A null or empty errormsg records nothing, but the caller still gets "ok".
            if (!string.IsNullOrEmpty(errormsg))
            {
                // The message is recorded through ExceptionHandler under the category "AIO",
                // prefixed with the method name the client supplied.
                ExceptionHandler.HandleException(string.Format("方法({0}):{1}", method, errormsg), "AIO");
            }
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write("ok");
            Context.Response.End();
        }
    }
}
