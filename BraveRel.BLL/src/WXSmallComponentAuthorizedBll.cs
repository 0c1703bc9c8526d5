/*
 * Business layer for records of mini programs authorized to a third-party platform component. Most
 * methods forward to one DAL instance, with or without a SqlTransaction, and the read methods turn
 * the returned DataTable into model objects through DataTableToList. Save chooses between update
 * and insert by an id lookup on the same transaction. SaveAuth handles an authorization callback
 * in four steps: it fetches the component access token, exchanges the auth code for the
 * authorizer's tokens, upserts the row keyed by Authorizer_appid, and then sets AppId and State on
 * the matching publish record. SQL conditions and SET clauses here are plain strings, and SqlSafe
 * doubles single quotes in the text values placed inside them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using BraveRel.Model;
using System.Web;
using System.Data.SqlClient;
using Newtonsoft.Json;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 微信小程序组件接入授权-已授权小程序记录
    /// </summary>
    public class WXSmallComponentAuthorizedBll
    {
        /// <summary>
        /// Created with the object; every data-access call in this class goes through this
        /// instance.
        /// </summary>
        private readonly BraveRel.DAL.WXSmallComponentAuthorizedDal dal = new BraveRel.DAL.WXSmallComponentAuthorizedDal();
        public WXSmallComponentAuthorizedBll()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long id, SqlTransaction tran = null)
        {
            // Passing tran lets the check see rows written earlier in the same uncommitted
            // transaction; with the default null, no transaction is supplied.
            return dal.Exists(id, tran);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where is a raw SQL condition handed to the DAL as is, so callers quote and escape
            // any values themselves, as SaveAuth does with SqlSafe.
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加(不存在增加，存在就修改)
        /// </summary>
        public virtual bool Save(BraveRel.Model.WXSmallComponentAuthorized model)
        {
            // Delegates with a null transaction, so both the existence check and the following
            // write run without one.
            return Save(model, null);
        }

        /// <summary>
        /// 增加(不存在增加，存在就修改)
        /// </summary>
        public virtual bool Save(BraveRel.Model.WXSmallComponentAuthorized model, SqlTransaction tran)
        {
            // The existence check is by id and chooses between update and insert; it runs on tran,
            // as the write that follows does.
            if (Exists(model.id, tran))
                return Update(model, tran);
            else
                return Add(model, tran);
        }
  
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXSmallComponentAuthorized model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXSmallComponentAuthorized model, SqlTransaction tran)
        {
            // Same insert as the one-argument overload, but enlisted in tran, so it commits or
            // rolls back with the caller's other work.
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXSmallComponentAuthorized model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXSmallComponentAuthorized model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql is the body of a SET clause, such as " AppId = 'x' , State = '2'" in
            // SaveAuth, and where selects the rows; both reach the DAL unchanged.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long id, SqlTransaction tran)
        {
            return dal.Delete(id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is a single string holding several ids; no parsing happens here, and its format
            // is whatever the DAL accepts.
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 删除指定条件的数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 删除指定条件的数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WXSmallComponentAuthorized GetModel(long id)
        {
            // Looks up by primary key in the DAL, while GetModel(string) below goes through
            // GetModelList and DataTableToList instead.
            return dal.GetModel(id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WXSmallComponentAuthorized GetModel(string strWhere)
        {
            // Loads all rows matching strWhere and keeps the first in the order the DAL returns
            // them; an empty result yields null rather than an exception.
            List<BraveRel.Model.WXSmallComponentAuthorized> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 得到一个对象实体(可选属性字段)
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 得到一个对象实体(可选属性字段)
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual List<BraveRel.Model.WXSmallComponentAuthorized> GetModelList()
        {
            // An empty condition string asks the DAL for every row.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual List<BraveRel.Model.WXSmallComponentAuthorized> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual List<BraveRel.Model.WXSmallComponentAuthorized> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every model column by name, so fileNames here must include all
            // of them; a DataRow lookup of a missing column throws.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual List<BraveRel.Model.WXSmallComponentAuthorized> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL alongside the page of rows and is passed straight back
            // to the caller.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out  Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 将DataTable转换成List<Model>
        /// </summary>
        public virtual List<BraveRel.Model.WXSmallComponentAuthorized> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.WXSmallComponentAuthorized> modelList = new List<BraveRel.Model.WXSmallComponentAuthorized>();
            // An empty table gives an empty list, never null; a null dt throws here.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WXSmallComponentAuthorized model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WXSmallComponentAuthorized();
                    // id, ManufacturersId, CreateTime and UpdateTime are parsed only when their
                    // text is non-empty, so a DBNull (whose ToString is empty) leaves the model's
                    // default; non-empty text that fails to parse throws.
                    if (dt.Rows[n]["id"].ToString() != "")
                    {
                        model.id = long.Parse(dt.Rows[n]["id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Transform.TransGuid(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Text columns are copied with ToString, so a DBNull becomes an empty string
                    // rather than null.
                    model.Component_appid = dt.Rows[n]["Component_appid"].ToString();
                    model.Status = dt.Rows[n]["Status"].ToString();
                    model.Msg = dt.Rows[n]["Msg"].ToString();
                    model.Status = dt.Rows[n]["Status"].ToString();
                    model.Name = dt.Rows[n]["Name"].ToString();
                    model.Code = dt.Rows[n]["Code"].ToString();
                    model.Legal_persona_name = dt.Rows[n]["Legal_persona_name"].ToString();
                    model.Legal_persona_wechat = dt.Rows[n]["Legal_persona_wechat"].ToString();
                    model.Authorizer_appid = dt.Rows[n]["Authorizer_appid"].ToString();
                    model.Authorizer_access_token = dt.Rows[n]["Authorizer_access_token"].ToString();
                    // The expiry is kept as text; SaveAuth writes it as DateTime.Now plus
                    // expires_in, formatted with the current culture.
                    model.Authorizer_access_token_expires = dt.Rows[n]["Authorizer_access_token_expires"].ToString();
                    model.Authorizer_refresh_token = dt.Rows[n]["Authorizer_refresh_token"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Auth_code = dt.Rows[n]["Auth_code"].ToString();
                    model.AuthXMLData = dt.Rows[n]["AuthXMLData"].ToString();
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Goes through this class's virtual GetList(string) with an empty condition, so an
            // override of that method also changes this one.
            return GetList("");
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out  Counts);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out  Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<Model.WXSmallComponentAuthorized> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // page.Items is filled below without being assigned here, so PageData's constructor
            // has to provide the list.
            PageData<Model.WXSmallComponentAuthorized> page = new PageData<Model.WXSmallComponentAuthorized>();
            int Counts = 0;
            var objList = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            foreach (Model.WXSmallComponentAuthorized model in DataTableToList(objList))
            {
                page.Items.Add(model);
            }
            // RecordCount is Counts as filled by the DAL, while Items holds only the rows of the
            // requested page.
            page.RecordCount = Counts;
            return page;
        }
        #endregion  BasicMethod

        /// <summary>
        /// SQL字符串值中的单引号转义
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubles each single quote so that a value can sit inside '...' in SQL text, for
            // example it's becomes it''s. Null stays null, and string.Format or concatenation then
            // render it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 保存小程序授权回调信息
        /// </summary>
        /// <returns></returns>
        public bool SaveAuth(BraveRel.Model.WXSmallComponentAuthorized model)
        {
            // JavaScriptSerializer produces JSON text, and that text is what ends up stored in
            // AuthXMLData.
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            //小程序服务业务BLL
            var WXComponentBll = new WXComponentConfigBll();
            //小程序第3方推广小程序提交审核
            var bllWXSmallPublish = new WXComponentSmallPublish();
            // The platform's own app id, read from configuration and passed to Query_auth together
            // with the component token.
            string appId = ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
            try
            {
                //新公众号AppId
                string newAppId = model.Authorizer_appid;
                //授权码
                string auth_code = model.Auth_code;
                //获得第3方平台接口调用凭据
                string component_access_token = string.Empty;
                // A failed token fetch does not abort the call: ClearComponentAccessToken runs,
                // the error is logged, the token stays empty, the exchange below is skipped, and
                // the record is still saved with the tokens the model already carries.
                try
                {
                    component_access_token = WXComponentBll.GetComponentAccessToken(null);
                }
                catch (Exception ex)
                {
                    //获取失败时清除AccessToken
                    WXComponentBll.ClearComponentAccessToken();
                    ExceptionHandler.HandleException(ex);
                }
                // Both the token and the auth code are needed for the exchange; if either is
                // empty, the model's token fields keep their incoming values.
                if (!string.IsNullOrEmpty(component_access_token) && !string.IsNullOrEmpty(auth_code))
                {
                    //获得授权授权方（小程序）接口调用凭据和授权信息
                    var authorizerInfo = BraveRel.WeixinSDK.Api.InterfaceApi.Query_auth(appId, component_access_token, auth_code);
                    // A null result leaves the token fields unchanged and the save continues; a
                    // null authorization_info throws and ends in the outer catch. expires_in is in
                    // seconds, so with 7200 and a call at 10:00:00 the stored expiry text is the
                    // local time 12:00:00.
                    if (authorizerInfo != null)
                    {
                        //授权方凭证
                        model.Authorizer_access_token = authorizerInfo.authorization_info.authorizer_access_token;
                        //授权方凭证有效期
                        model.Authorizer_access_token_expires = DateTime.Now.AddSeconds(authorizerInfo.authorization_info.expires_in).ToString();
                        //刷新值
                        model.Authorizer_refresh_token = authorizerInfo.authorization_info.authorizer_refresh_token;

                        model.AuthXMLData = serializer.Serialize(authorizerInfo);
                    }
                }

                // The row is matched by Authorizer_appid, not by id, so a repeated callback for
                // the same mini program updates the existing row instead of adding a second one.
                bool result = false;
                if (dal.Exists("[Authorizer_appid] = '" + SqlSafe(newAppId) + "'"))
                {
                    // Every listed column is overwritten from the model, empty values included;
                    // id, ManufacturersId and CreateTime are not in the list and keep their stored
                    // values.
                    StringBuilder strSql = new StringBuilder();
                    strSql.AppendFormat(" Name = '{0}' ", SqlSafe(model.Name));
                    strSql.AppendFormat(" ,Code = '{0}' ", SqlSafe(model.Code));
                    strSql.AppendFormat(" ,Component_appid = '{0}' ", SqlSafe(model.Component_appid));
                    strSql.AppendFormat(" ,Status = '{0}' ", SqlSafe(model.Status));
                    strSql.AppendFormat(" ,Msg = '{0}' ", SqlSafe(model.Msg));
                    strSql.AppendFormat(" ,Legal_persona_name = '{0}' ", SqlSafe(model.Legal_persona_name));
                    strSql.AppendFormat(" ,Legal_persona_wechat = '{0}' ", SqlSafe(model.Legal_persona_wechat));
                    strSql.AppendFormat(" ,Authorizer_appid = '{0}' ", SqlSafe(model.Authorizer_appid));
                    strSql.AppendFormat(" ,Authorizer_access_token = '{0}' ", SqlSafe(model.Authorizer_access_token));
                    strSql.AppendFormat(" ,Authorizer_access_token_expires = '{0}' ", SqlSafe(model.Authorizer_access_token_expires));
                    strSql.AppendFormat(" ,Authorizer_refresh_token = '{0}' ", SqlSafe(model.Authorizer_refresh_token));
                    strSql.AppendFormat(" ,Auth_code = '{0}' ", SqlSafe(model.Auth_code));
                    strSql.AppendFormat(" ,AuthXMLData = '{0}' ", SqlSafe(model.AuthXMLData));
                    // UpdateTime is written as the caller set it on the model; SaveAuth stamps no
                    // time on this branch.
                    strSql.AppendFormat(" ,UpdateTime = '{0}' ", model.UpdateTime);
                    result = dal.Update(strSql.ToString(), "[Authorizer_appid] = '" + SqlSafe(newAppId) + "'");
                }
                else
                {
                    // CreateTime is stamped only when a new row is inserted.
                    model.CreateTime = DateTime.Now;
                    result = dal.Add(model);
                }

                // Status "0" maps the publish record's State to "2", and any other Status,
                // including empty, maps it to "3". The publish row is found by the legal person's
                // WeChat and by Code as credit code, and its AppId is set to the authorizer app
                // id.
                bool result2 = false;
                //如果授权成功，将t_WxSmallPublish表 State修改为已授权
                string State = model.Status == "0" ? "2" : "3";
                //更新已申请小程序表中的AppId和Status
                string updateSetSql = string.Format(" AppId = '{0}' , State = '{1}'", SqlSafe(model.Authorizer_appid), State);
                //更新已申请小程序表，查找指定的记录。
                string where = string.Format("LegalPersonaWechat = '{0}' and CreditCode='{1}' ", SqlSafe(model.Legal_persona_wechat), SqlSafe(model.Code));
                // Runs whether or not the authorization row was written, and outside any
                // transaction.
                result2 = bllWXSmallPublish.Update(updateSetSql, where);

                // True only when both writes report success; neither write is undone if the other
                // one fails.
                return result && result2;
            }
            catch (Exception ex)
            {
                // Any exception, whether from Query_auth or from either write, is logged and
                // reported as false; writes that finished before it remain in place.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
    }



}
