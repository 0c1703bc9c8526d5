/*
 * Exposes five SOAP web methods. Each one passes an ERP caller's raw JSON string to the matching
 * LZ-prefixed method on a new OpenService and returns that method's JSON reply unchanged. After
 * the call, the reply is parsed only to read its Result flag. A false flag logs the request
 * parameters, and a parse failure logs the exception, so logging never alters or blocks the
 * response. The methods share no state and can be called in any order.
 */
using System;
using System.Web.Services;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Json;

namespace BraveRel.WebService.ERPDocking
{
    /// <summary>
    /// ZalreRelService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class ZalreRelService : System.Web.Services.WebService
    {
        /// <summary>
        /// 推送商品
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = @"<div>
            <b>接口说明：新增或更新商品</b><br/>
            <b>jsonParamData:接口参数</b>
                jsonParamData.TokenDesKey:身份验证Token(向订货帮获取)<br/>
                jsonParamData.Sign:签名(暂不使用)<br/>
                jsonParamData.TimeStamp:时间戳(暂不使用)<br/>
                jsonParamData.BizData:业务数据<br/>
            <br/>
        </div>")]
        public string ProductInserOrUpdate(string jsonParamData)
        {
            // A fresh OpenService is created for each call, so nothing carries over between
            // requests. The call sits outside the try block, so an exception it throws is not
            // logged here and reaches the SOAP caller instead.
            OpenService openService = new OpenService();
            string res = openService.LZProductInserOrUpdate(jsonParamData);

            // The try block covers only the inspection of the reply. If the reply does not parse
            // as ApiJsonBase, the exception is caught and logged, and the original string is still
            // returned.
            try
            {
                //检查接口是否调用失败
                var jsonObject = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiJsonBase<object>>(res);
                // Logging happens only when the reply parses to an object whose Result is false. A
                // successful reply, or a parse that yields null, is not logged. The caller's input
                // rather than the reply goes into the log, so the entry shows which request
                // failed.
                if (jsonObject != null && !jsonObject.Result)
                {
                    // The method name in the prefix lets log entries from these five
                    // near-identical methods be told apart.
                    ExceptionHandler.HandleException(string.Format("ZalreRelService/ProductInserOrUpdate接口参数：{0}", jsonParamData));
                }
            }
            catch (Exception ex)
            {
                // This handles only failures while reading the reply; the logged message carries
                // the exception but not jsonParamData.
                ExceptionHandler.HandleException(ex);
            }

            // The reply is returned as received even when it reports failure, so callers must
            // check its Result flag themselves.
            return res;
        }

        /// <summary>
        /// 新增或修改客户指定价
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = @"<div>
            <b>接口说明：新增或修改客户指定价</b><br/>
            <b>jsonParamData:接口参数</b>
                jsonParamData.TokenDesKey:身份验证Token(向订货帮获取)<br/>
                jsonParamData.Sign:签名(暂不使用)<br/>
                jsonParamData.TimeStamp:时间戳(暂不使用)<br/>
                jsonParamData.BizData:业务数据<br/>
            <br/>
        </div>")]
        public string CustomerPriceInserOrUpdate(string jsonParamData)
        {
            OpenService openService = new OpenService();
            // This follows the same flow as ProductInserOrUpdate, but forwards to the
            // customer-price method; only the target call and the logged method name differ.
            string res = openService.LZCustomerPriceInserOrUpdate(jsonParamData);

            try
            {
                //检查接口是否调用失败
                var jsonObject = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiJsonBase<object>>(res);
                if (jsonObject != null && !jsonObject.Result)
                {
                    // A failed customer-price reply logs the input under this method's name.
                    ExceptionHandler.HandleException(string.Format("ZalreRelService/CustomerPriceInserOrUpdate接口参数：{0}", jsonParamData));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return res;
        }

        /// <summary>
        /// 更新商品库存
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = @"<div>
            <b>接口说明：更新商品库存</b><br/>
            <b>jsonParamData:接口参数</b>
                jsonParamData.TokenDesKey:身份验证Token(向订货帮获取)<br/>
                jsonParamData.Sign:签名(暂不使用)<br/>
                jsonParamData.TimeStamp:时间戳(暂不使用)<br/>
                jsonParamData.BizData:业务数据<br/>
            <br/>
        </div>")]
        public string ProductStockUpdate(string jsonParamData)
        {
            OpenService openService = new OpenService();
            // This forwards stock updates through the same call, check, log and return steps as
            // the other methods.
            string res = openService.LZProductStockUpdate(jsonParamData);

            try
            {
                //检查接口是否调用失败
                var jsonObject = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiJsonBase<object>>(res);
                if (jsonObject != null && !jsonObject.Result)
                {
                    ExceptionHandler.HandleException(string.Format("ZalreRelService/ProductStockUpdate接口参数：{0}", jsonParamData));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return res;
        }

        /// <summary>
        /// 订单出库发货
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = @"<div>
            <b>接口说明：订单出库发货</b><br/>
            <b>jsonParamData:接口参数</b>
                jsonParamData.TokenDesKey:身份验证Token(向订货帮获取)<br/>
                jsonParamData.Sign:签名(暂不使用)<br/>
                jsonParamData.TimeStamp:时间戳(暂不使用)<br/>
                jsonParamData.BizData:业务数据<br/>
            <br/>
        </div>")]
        public string OrderShipments(string jsonParamData)
        {
            OpenService openService = new OpenService();
            // Shipment requests follow the same steps; a failed reply is logged but never turned
            // into an exception for the caller.
            string res = openService.LZOrderShipments(jsonParamData);

            try
            {
                //检查接口是否调用失败
                var jsonObject = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiJsonBase<object>>(res);
                if (jsonObject != null && !jsonObject.Result)
                {
                    ExceptionHandler.HandleException(string.Format("ZalreRelService/OrderShipments接口参数：{0}", jsonParamData));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return res;
        }

        /// <summary>
        /// 已审核订单修改
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = @"<div>
            <b>接口说明：已审核订单修改</b><br/>
            <b>jsonParamData:接口参数</b>
                jsonParamData.TokenDesKey:身份验证Token(向订货帮获取)<br/>
                jsonParamData.Sign:签名(暂不使用)<br/>
                jsonParamData.TimeStamp:时间戳(暂不使用)<br/>
                jsonParamData.BizData:业务数据<br/>
            <br/>
        </div>")]
        public string OrderUpdate(string jsonParamData)
        {
            OpenService openService = new OpenService();
            // Edits to reviewed orders follow the same flow; the reply string is passed back
            // untouched.
            string res = openService.LZOrderUpdate(jsonParamData);

            try
            {
                //检查接口是否调用失败
                var jsonObject = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiJsonBase<object>>(res);
                if (jsonObject != null && !jsonObject.Result)
                {
                    ExceptionHandler.HandleException(string.Format("ZalreRelService/OrderUpdate接口参数：{0}", jsonParamData));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return res;
        }

    }
}
