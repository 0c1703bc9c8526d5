/*
 * Calls a web API whose base URL is read from config section utility/WebApi, key ApiUrl, when an
 * instance is created. Each method appends a route and builds an anonymous object as the JSON
 * body. It posts that body through WEBApiHelper and deserialises the reply into ApiJsonBase. Any
 * exception is logged and the method returns null.
 */
using System;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data.SqlClient;
using BraveRel.Model.Json;

namespace BraveRel.BLL.OpenBLL
{
    public class WebApiBll
    {
        private string _dbName;
        /// <summary>
        /// The field initializer runs before either constructor body, so both constructors get the
        /// configured base URL.
        /// </summary>
        private string apiBaseUrl = ConfigHelper.GetConfig("utility", "WebApi", "ApiUrl");

        public WebApiBll()
        {
            _dbName = "";
        }

        public WebApiBll(string dbkey)
        {
            _dbName = dbkey;
        }
        /// <summary>
        /// 获取订单列表导出数据
        /// </summary>
        /// <param name="authorization">登录Token</param>
        /// <param name="orderIds">父订单Id，多个以英文逗号分隔</param>
        /// <param name="selectType">规则：创建时间-0 收货时间-1 更新时间-2 订单号-3</param>
        /// <returns></returns>
        public ApiJsonBase<List<View_OrderDetail>> GetOrderListExportData(string authorization, string orderIds, int selectType)
        {
            try
            {
                string requestUri = apiBaseUrl + "Order/GetOrderListExportData";
                // Both values go into the body unchanged; the comma-separated ids are not split or
                // checked here.
                object jsonObj = new
                {
                    orderIds = orderIds,
                    selectType = selectType
                };
                return WEBApiHelper.ServiceApiHttpPost<ApiJsonBase<List<View_OrderDetail>>>(authorization, requestUri, null, jsonObj, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="Account"></param>
        /// <param name="Password"></param>
        /// <param name="IsEncrypt"></param>
        /// <returns></returns>
        public ApiJsonBase<object> APILogin(string Account, string Password, bool IsEncrypt = true)
        {
            try
            {
                string requestUri = apiBaseUrl + "Account/Login";
                object jsonObj = new
                {
                    Account = Account,
                    Pwd = Password,
                    IsEncrypt = IsEncrypt,
                };
                // Login posts with an empty authorization string because no token exists yet;
                // IsEncrypt defaults to true and is forwarded as given.
                return WEBApiHelper.ServiceApiHttpPost<ApiJsonBase<object>>("", requestUri, null, jsonObj, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }
    }
}
