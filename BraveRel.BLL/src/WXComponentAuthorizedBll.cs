/*
 * Keeps the per-supplier record of a WeChat official account that has authorized the third-party
 * platform, and hands out that account's access token. The CRUD members pass straight through to
 * the data layer. GetAuthorizerAcessToken reads the supplier's row and, once the stored expiry has
 * passed, calls RefreshAuthorizerToken. That method gets a component token from
 * WXComponentConfigBll, asks the WeChat API for a new token pair and writes it to every row with
 * that account's appid. SaveAuthorizationInfo stores the data returned after an authorization,
 * first on rows matching the appid and then on the supplier's own row.
 */
using System;
using System.Text;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类:WXComponentAuthorizedBll
    /// </summary>
    public class WXComponentAuthorizedBll
    {
        /// <summary>
        /// Each instance has one data-access object, and every member below, the custom methods
        /// included, reads and writes through it.
        /// </summary>
        private readonly WXComponentAuthorizedDal dal = new WXComponentAuthorizedDal();
        public WXComponentAuthorizedBll()
        { }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal built with
        /// string.Format, e.g. O'Neil becomes O''Neil; null stays null, and the format call then
        /// renders it as nothing between the quotes.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 基础方法

        public int ExecuteSql(string sql)
        {
            return dal.ExecuteSql(sql);
        }

        #region 更新

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(WXComponentAuthorized model)
        {
            // Same as the transactional overload with tran set to null.
            return dal.Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(WXComponentAuthorized model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(string setAttSql, string where)
        {
            // setAttSql is the raw text after SET and where is the raw condition; any values in
            // them must already be escaped, as the custom methods below do with SqlEscape.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        #endregion

        #region 获取实体信息

        public WXComponentAuthorized GetModel(string whereSql)
        {
            // whereSql is raw condition text; a null result means no row matched, which
            // GetAuthorizerAcessToken treats as not authorized and SaveAuthorizationInfo as a row
            // still to be inserted.
            return dal.GetModel(whereSql);
        }

        public WXComponentAuthorized GetModel(long id)
        {
            return dal.GetModel(id);
        }
        #endregion

        #region 添加

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(WXComponentAuthorized model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(WXComponentAuthorized model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion
        #endregion

        #region 自定义方法

        /// <summary>
        /// 根据供应商ID获公众号AccessToken，如果超时，重新刷新，保存到数据库并返回最新的token
        /// </summary>
        /// <param name="affidataId">供应商ID</param>
        /// <param name="appId">公众号confing配置spid</param>
        public string GetAuthorizerAcessToken(Guid affidataId, string appId)
        {
            string authorizer_access_token = string.Empty;
            // The supplier Guid is written in its default hyphenated form; only the row for this
            // supplier is used, and a missing row ends in the log entry and empty string below.
            string where = string.Format("[ManufacturersId] = '{0}'", affidataId);
            var next = dal.GetModel(where);
            if (null != next)
            {
                // The appid the caller works with must equal the appid stored for the supplier;
                // otherwise nothing is returned, so callers must treat an empty string as no
                // usable token.
                if (next.Authorizer_appid != appId)
                {
                    WeixinSDK.Helpers.FileLogHelper.LogToTxt(string.Format("第三方发送模板消息失败:微信授权登陆的公共号(APPID:{0})与微信第三方授权的公众号(APPID:{1})不一致",appId,next.Authorizer_appid ));
                    return string.Empty;
                }
                //获取数据库中保存的token
                authorizer_access_token = next.Authorizer_access_token;
                //判断是不是已经超时
                DateTime expireTime = Comm.Transform.TransDateTime(next.Authorizer_access_token_expires) ;
                // The expiry is stored as text and converted back here. Once it has passed, the
                // stored token is replaced by whatever RefreshAuthorizerToken returns, which is an
                // empty string if the refresh fails, so an expired token is not handed out.
                if (DateTime.Now >= expireTime)
                {
                    //如果超时，则通过微授权公众号的refreshToken刷新Authorizer_access_token               
                    authorizer_access_token = RefreshAuthorizerToken(next.Authorizer_appid, next.Authorizer_refresh_token);
                }
            }
            else
            {
                WeixinSDK.Helpers.FileLogHelper.LogToTxt("第三方发送模板消息取消，该订单的供货商设置的公众号未授权给订货帮的微信第三方平台");
                return string.Empty;
            }
            // Either the stored token while it is still valid, or the refreshed one.
            return authorizer_access_token;
        }

        /// <param name="appId">微授权公众号AppId</param>
        /// <param name="refreshToken">刷新Token</param>
        public string RefreshAuthorizerToken(string appId, string refreshToken)
        {
            // Set only from a non-empty API response, so any failure before that point returns an
            // empty string.
            string token = string.Empty;
            try
            {
                // GetComponentAccessToken on this new object may itself refresh and save the
                // platform's component token before it is used below.
                var componetBll = new WXComponentConfigBll();
                //component_access_token
                string componetAccessToken = componetBll.GetComponentAccessToken();
                // The configured ServerAppID identifies the third-party platform, while appId and
                // refreshToken identify the authorized account whose token is renewed.
                var response = WeixinSDK.Api.InterfaceApi.Refresh_authorizer_token(Comm.ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID"),
                                        componetAccessToken, appId, refreshToken);
                // A null response or an empty token leaves the database untouched and returns an
                // empty string.
                if (null != response && !string.IsNullOrEmpty(response.authorizer_access_token))
                {
                    token = response.authorizer_access_token;
                    //保存到数据库
                    StringBuilder setSql = new StringBuilder();
                    setSql.AppendFormat(" [Authorizer_access_token] = '{0}' , ", SqlEscape(token));
                    // The expiry is now plus expires_in seconds, e.g. 7200 gives two hours from
                    // now. It is written with DateTime.ToString in the current culture, and
                    // GetAuthorizerAcessToken converts this text back when checking expiry.
                    setSql.AppendFormat(" [Authorizer_access_token_expires] = '{0}' , ", DateTime.Now.AddSeconds(response.expires_in).ToString());
                    // The refresh token from the response replaces the stored one, so later
                    // refreshes use the new value.
                    setSql.AppendFormat(" [Authorizer_refresh_token] = '{0}' ", SqlEscape(response.authorizer_refresh_token));
                    // Matched by appid rather than by supplier, so every supplier row sharing this
                    // account receives the new token pair.
                    string where = string.Format("[Authorizer_appid] = '{0}'", SqlEscape(appId));
                    // A failed update is only logged; the new token is still returned to the
                    // caller.
                    if (dal.Update(setSql.ToString(), where))
                    {
                        WeixinSDK.Helpers.FileLogHelper.LogToTxt("第三方发送模板消息时，数据库中的公众号的access_token更新成功");
                    }
                    else
                    {
                        WeixinSDK.Helpers.FileLogHelper.LogToTxt("第三方发送模板消息时，数据库中的公众号的access_token更新失败");
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, from the component token, the API call or the update, is logged
                // and handled here. The token keeps the value it had reached, which is the new one
                // only if the exception came after it was assigned.
                WeixinSDK.Helpers.FileLogHelper.LogToTxt("第三方发送模板消息时，刷新公众号的access_token失败，refresh_token可能过期，检查log判断是否需要重新授权公众号");
                Comm.ExceptionHandler.HandleException(e.Message + e.StackTrace.ToString());
            }

            return token;
        }

        /// <summary>
        /// Writes the authorization result in two steps and returns only the outcome of the second,
        /// the supplier's own insert or update; the result of the first step is overwritten.
        /// </summary>
        public bool SaveAuthorizationInfo(Guid quarazoDataId, WeixinSDK.Entities.PublicAuthorizerUserInfo userInfo, WeixinSDK.Entities.PublicWechatAuthorizerInfo authInfo)
        {
            var ser = new WeixinSDK.Helpers.SerializerHelper();
            string authorizer_appid = authInfo.authorization_info.authorizer_appid;

            // An empty appid stops the method before any write, after reporting the serialized
            // permission list and user info.
            if (string.IsNullOrEmpty(authorizer_appid))
            {
                Comm.ExceptionHandler.HandleException(
                    string.Format("授权后获取的公众号授权信息有误，公众号APPID为空，接口返回的数据如下：" +
                                        "授权认证信息：{0}获取的用户信息：{1}", ser.GetJsonString(authInfo.authorization_info.func_info), ser.GetJsonString(userInfo)));
                return false;
            }
            WeixinSDK.Helpers.FileLogHelper.LogToTxt("授权认证信息: " + authorizer_appid + " " + ser.GetJsonString(authInfo.authorization_info.func_info));
            WeixinSDK.Helpers.FileLogHelper.LogToTxt("获取的用户信息: "+ ser.GetJsonString(userInfo));

            bool result = false;

            // Step one: rows already holding this appid, whichever supplier owns them, are updated
            // in place with the fresh token pair and account profile.
            string appIdWhere = string.Format("[Authorizer_appid] = '{0}'", SqlEscape(authorizer_appid));
            //如果Authorizer_appid存在则更新这一条数据
            if (dal.Exists(appIdWhere))
            {
                StringBuilder setSql = new StringBuilder();
                setSql.AppendFormat(" Authorizer_access_token = '{0}' , ", SqlEscape(authInfo.authorization_info.authorizer_access_token));
                // The expiry is now plus expires_in seconds, in the same ToString text form that
                // GetAuthorizerAcessToken reads back.
                setSql.AppendFormat(" Authorizer_access_token_expires = '{0}' , ", DateTime.Now.AddSeconds(authInfo.authorization_info.expires_in).ToString());
                setSql.AppendFormat(" Authorizer_refresh_token = '{0}' , ", SqlEscape(authInfo.authorization_info.authorizer_refresh_token));
                setSql.AppendFormat(" Func_info = '{0}' , ", SqlEscape(ser.GetJsonString(authInfo.authorization_info.func_info)));
                setSql.AppendFormat(" Nick_name = '{0}' , ", SqlEscape(userInfo.authorizer_info.nick_name));
                setSql.AppendFormat(" Head_img = '{0}' , ", SqlEscape(userInfo.authorizer_info.head_img));
                setSql.AppendFormat(" Service_type_info = '{0}' , ", SqlEscape(ser.GetJsonString(userInfo.authorizer_info.service_type_info)));
                setSql.AppendFormat(" Verify_type_info = '{0}' , ", SqlEscape(ser.GetJsonString(userInfo.authorizer_info.verify_type_info)));

                setSql.AppendFormat(" User_name = '{0}' , ", SqlEscape(userInfo.authorizer_info.user_name));
                setSql.AppendFormat(" Principal_name = '{0}' , ", SqlEscape(userInfo.authorizer_info.principal_name));
                setSql.AppendFormat(" Alias = '{0}' , ", SqlEscape(userInfo.authorizer_info.alias));
                setSql.AppendFormat(" Business_info = '{0}' , ", SqlEscape(ser.GetJsonString(userInfo.authorizer_info.business_info)));
                setSql.AppendFormat(" Qrcode_url = '{0}' , ", SqlEscape(userInfo.authorizer_info.qrcode_url));
                // UpdateTime is written with the default DateTime string form, like the token
                // expiry.
                setSql.AppendFormat(" UpdateTime = '{0}' ", DateTime.Now);
                // This result is replaced by step two below.
                result = Update(setSql.ToString(), appIdWhere);
            }

            //判断供应商的AffideData是否有该公众号的授权信息，没有就插入新数据，有就更新这条数据
            string where = string.Format("[ManufacturersId] = '{0}'", quarazoDataId);
            // Step two looks up the supplier's own row by ManufacturersId. If step one already
            // updated that row, it is read back with those values and written again with the same
            // data.
            var next = GetModel(where);
            if (null == next)
            {

                // A supplier with no row gets a new one filled from the same sources as the update
                // above, plus an empty Description.
                next = new WXComponentAuthorized
                {
                    ManufacturersId = quarazoDataId,
                    Authorizer_appid = authorizer_appid,
                    Authorizer_access_token = authInfo.authorization_info.authorizer_access_token,
                    Authorizer_access_token_expires = DateTime.Now.AddSeconds(authInfo.authorization_info.expires_in).ToString(),
                    Authorizer_refresh_token = authInfo.authorization_info.authorizer_refresh_token,
                    Func_info = ser.GetJsonString(authInfo.authorization_info.func_info),
                    Nick_name = userInfo.authorizer_info.nick_name,
                    Head_img = userInfo.authorizer_info.head_img,
                    Service_type_info = ser.GetJsonString(userInfo.authorizer_info.service_type_info),
                    Verify_type_info = ser.GetJsonString(userInfo.authorizer_info.verify_type_info),
                    User_name = userInfo.authorizer_info.user_name,
                    Principal_name = userInfo.authorizer_info.principal_name,
                    Alias = userInfo.authorizer_info.alias,
                    Business_info = ser.GetJsonString(userInfo.authorizer_info.business_info),
                    Qrcode_url = userInfo.authorizer_info.qrcode_url,
                    Description = string.Empty,
                    UpdateTime = DateTime.Now
                };
                result = Add(next);
            }
            else
            {
                // An existing supplier row is pointed at this appid, so a supplier who authorizes
                // a different account keeps one row that now holds the new account's data.
                next.Authorizer_appid = authorizer_appid;
                next.Authorizer_access_token = authInfo.authorization_info.authorizer_access_token;
                next.Authorizer_access_token_expires = DateTime.Now.AddSeconds(authInfo.authorization_info.expires_in).ToString();
                next.Authorizer_refresh_token = authInfo.authorization_info.authorizer_refresh_token;
                next.Func_info = ser.GetJsonString(authInfo.authorization_info.func_info);
                next.Nick_name = userInfo.authorizer_info.nick_name;
                next.Head_img = userInfo.authorizer_info.head_img;
                next.Service_type_info = ser.GetJsonString(userInfo.authorizer_info.service_type_info);
                next.Verify_type_info = ser.GetJsonString(userInfo.authorizer_info.verify_type_info);
                next.User_name = userInfo.authorizer_info.user_name;
                next.Principal_name = userInfo.authorizer_info.principal_name;
                next.Alias = userInfo.authorizer_info.alias;
                next.Business_info = ser.GetJsonString(userInfo.authorizer_info.business_info);
                next.Qrcode_url = userInfo.authorizer_info.qrcode_url;
                next.UpdateTime = DateTime.Now;
                // Saves the whole model; Description and the other fields not set above keep their
                // loaded values.
                result = Update(next);
            }

            return result;
        }
        #endregion
    }
}
