/*
 * Stores the third-party platform's own settings row, keyed by AppId, and manages its verify
 * ticket and component access token. The CRUD members pass straight through to the data layer.
 * SaveComponentVerifyTicket records each pushed ticket. GetComponentAccessToken exchanges that
 * ticket for a component token when the stored one has expired and saves it, and GetPreAuthCode
 * uses that token to request a pre-authorization code. ClearComponentAccessToken blanks the stored
 * token so the next GetComponentAccessToken call fetches a new one.
 */
using System;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类:WXComponentConfigBll
    /// </summary>
    public class WXComponentConfigBll
    {
        /// <summary>
        /// Every custom method below reads and writes through this single data-access object.
        /// </summary>
        private readonly WXComponentConfigDal dal = new WXComponentConfigDal();
        public WXComponentConfigBll()
        { }

        /// <summary>
        /// Doubles single quotes so values stay inside the '...' SQL literals in the conditions and
        /// SET text built below; null stays null.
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
        public bool Update(WXComponentConfig model)
        {
            return dal.Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(WXComponentConfig model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(string setAttSql, string where)
        {
            // setAttSql and where are raw SQL text passed through unchanged.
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

        public WXComponentConfig GetModel(string whereSql)
        {
            return dal.GetModel(whereSql);
        }

        public WXComponentConfig GetModel(long id)
        {
            return dal.GetModel(id);
        }
        #endregion

        #region 添加

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(WXComponentConfig model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(WXComponentConfig model, SqlTransaction tran)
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
        ///  从数据中获取第三方平台的ComponentVerifyTicket
        /// </summary>
        public string GetComponentVerifyTicket()
        {
            // The row for the configured platform app id holds the ticket; when there is no row,
            // the result is an empty string.
            string appId = Comm.ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
            string where = string.Format("[AppId] = '{0}'", SqlEscape(appId));
            var response = GetModel(where);
            if (null != response)
            {
                return response.ComponentVerifyTicket;
            }
            return string.Empty;
        }

        public bool SaveComponentVerifyTicket(string newTicket)
        {
            string appId = Comm.ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
            string token = Comm.ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerToken");
            string appSecret = Comm.ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppSecret");
            string encodingAesKey = Comm.ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerEncodingAESKey");

            // The stored ticket is compared first, so an unchanged ticket causes no write and
            // still returns true. If no row exists yet, the old ticket reads as empty, so an empty
            // newTicket also counts as unchanged and no row is created.
            var oldTicket = GetComponentVerifyTicket();
            if (oldTicket != newTicket)
            {
                string where = string.Format("[AppId] = '{0}'", SqlEscape(appId));
                var next = GetModel(where);
                if (null != next)
                {

                    string newSql = string.Format("[ComponentVerifyTicket] = '{0}'", SqlEscape(newTicket));
                    // The update targets, by its Id, the same row the AppId lookup found.
                    string whereSql = string.Format("[Id] = '{0}'", next.Id);
                    return dal.Update(newSql, whereSql);
                }
                
                // When the first ticket arrives and no settings row exists, a row is created from
                // the configured app id, secret, token and AES key together with the ticket.
                next = new WXComponentConfig
                {
                    AppId = appId,
                    AppSecret = appSecret,
                    Token = token,
                    EncodingAesKey = encodingAesKey,
                    ComponentVerifyTicket = newTicket,
                    CreateTime = DateTime.Now
                };
                return dal.Add(next);
            }
            return true;
        }

        /// <summary>
        /// 获取第三方平台accesstoken
        /// </summary>
        public string GetComponentAccessToken(string appid = null)
        {
            // appid only chooses which row is read and updated. The token request itself uses the
            // configured platform app id and secret and the ticket from the configured row.
            string componentAppId = Comm.ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
            string componentAppSecret = Comm.ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppSecret");

            string spid = null != appid ? appid : componentAppId;
            string where = string.Format("[AppId] = '{0}'", SqlEscape(spid));
            var next = GetModel(where);
            if (null != next)
            {
                string storedToken = next.ComponentAccessToken;
                string storedTokenExpires = next.ComponentAccessTokenExpires;
                // A blank or unparseable expiry stays at DateTime.MinValue, which is always in the
                // past, so such a row is refreshed on this call.
                DateTime tokenExpires = DateTime.MinValue;
                if (!string.IsNullOrWhiteSpace(storedTokenExpires))
                {
                    if (!DateTime.TryParse(storedTokenExpires, out tokenExpires))
                    {
                        tokenExpires = DateTime.MinValue;
                    }
                }

                if (DateTime.Now >= tokenExpires)
                {
                    // An empty ticket is only logged; the request is still sent with it.
                    string oldTicket = GetComponentVerifyTicket();
                    if (string.IsNullOrWhiteSpace(oldTicket))
                    {
                        WeixinSDK.Helpers.FileLogHelper.LogToTxt("componentVerifyTicket为空  10分钟后在试试吧");
                    }
                    var response = WeixinSDK.Api.InterfaceApi.Component_token(componentAppId, componentAppSecret, oldTicket);
                    storedToken = response.component_access_token;
                    // expires_in is converted to a double and added as seconds, e.g. 7200 gives
                    // two hours ahead. It is stored as DateTime.ToString text so the TryParse
                    // above can read it back.
                    storedTokenExpires = DateTime.Now.AddSeconds(Comm.Transform.TransDouble(response.expires_in)).ToString();
                    //再到库里更新新的访问流
                    string newSql = string.Format("[ComponentAccessToken] = '{0}', [ComponentAccessTokenExpires] = '{1}'", SqlEscape(storedToken), storedTokenExpires);
                    // The update result is ignored, so the new token is returned even if it was
                    // not saved, and in that case the next call requests another.
                    dal.Update(newSql, where);
                }
                return storedToken;
            }

            // Returns null, not an empty string, when no row exists for the requested app id.
            return null;
        }

        public bool ClearComponentAccessToken()
        {
            string componentAppId = Comm.ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
            string where = string.Format("[AppId] = '{0}'", SqlEscape(componentAppId));
            var next = GetModel(where);
            if (null != next)
            {
                // Both columns become empty strings; GetComponentAccessToken then reads the blank
                // expiry as MinValue and requests a new token.
                string sqlSet = string.Format("[ComponentAccessToken] = '{0}', [ComponentAccessTokenExpires] = '{1}'", string.Empty, string.Empty);
                return dal.Update(sqlSet, where);
            }

            // No row means there is nothing to clear, which counts as success.
            return true;
        }


        /// <summary>
        ///  获取第三方平台预授权码，得到weixin授权登录需要的参数
        /// </summary>
        public string GetPreAuthCode()
        {
            string componentAppId = Comm.ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
            // May refresh and save the component token first; if no platform row exists, the null
            // result is passed to the request as it is.
            string componentAccessToken = GetComponentAccessToken();
            var response = WeixinSDK.Api.InterfaceApi.Create_preauthcode(componentAppId, componentAccessToken);
            return response.pre_auth_code;
        }

        #endregion
    }
}
