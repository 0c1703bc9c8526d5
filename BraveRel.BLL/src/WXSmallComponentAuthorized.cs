/*
 * Turns rows of the authorized component table into models and runs its reads and writes, with
 * most members handing their arguments straight to the data class held in dal. DataTableToList is
 * the shared row mapper behind the model lists, GetModel(string) and GetPageData. SaveAuth and
 * SaveWxSmallAuth share a flow. They fetch the component access token, trade the model's auth code
 * through Query_auth for authorizer tokens, and save the authorization record keyed by
 * Authorizer_appid. They then create or update a publish record. Each returns true only when both
 * writes report success, and returns false after logging any exception raised inside its try
 * block.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类WXSmallComponentAuthorized 的摘要说明。
	/// </summary>
	public class WXSmallComponentAuthorized
	{
        /// <summary>
        /// Created with the instance and never replaced. It uses the data class's parameterless
        /// constructor, so the data class picks the database, and every basic method below goes
        /// through it.
        /// </summary>
        private readonly BraveRel.DAL.WXSmallComponentAuthorized dal = new BraveRel.DAL.WXSmallComponentAuthorized();
        public WXSmallComponentAuthorized()
		{}
		#region  基本方法

		#region  Exists

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// tran defaults to null, so callers outside a transaction can leave it out and the
			// data layer gets null.
			return dal.Exists(id, tran);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}
		#endregion

		#region  Save
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.WXSmallComponentAuthorized model)
		{
			return Save(model, null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.WXSmallComponentAuthorized model, System.Data.SqlClient.SqlTransaction tran)
		{
			// Upsert by id. The existence check gets the same tran as the write, so it sees rows
			// written earlier in that transaction.
			if (Exists(model.id, tran))
				return Update(model, tran);
			else
				return Add(model, tran);
		}
		#endregion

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
		public virtual bool Add(BraveRel.Model.WXSmallComponentAuthorized model, System.Data.SqlClient.SqlTransaction tran)
		{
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
		public virtual bool Update(BraveRel.Model.WXSmallComponentAuthorized model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return dal.Update(setAttSql, where);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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
		public virtual bool Delete(long id, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Delete(id, tran);
		}

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}

		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WXSmallComponentAuthorized GetModel(long id)
		{
			return dal.GetModel(id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WXSmallComponentAuthorized GetModel(string strWhere)
		{
			// The whole filtered list is mapped even though only one model is wanted.
			List<BraveRel.Model.WXSmallComponentAuthorized> modelList = GetModelList(strWhere);
			// Returns the first mapped row in whatever order GetList yields, or null when nothing
			// matches; further matches are ignored.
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
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WXSmallComponentAuthorized> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WXSmallComponentAuthorized> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.WXSmallComponentAuthorized> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// fileNames must name every column DataTableToList reads. The DataRow indexer throws
			// ArgumentException for a column the table lacks.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.WXSmallComponentAuthorized> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// The list holds only the requested page, while Counts receives the total the data
			// layer reports.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WXSmallComponentAuthorized> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.WXSmallComponentAuthorized> modelList = new List<BraveRel.Model.WXSmallComponentAuthorized>();
			// dt must not be null, because Rows is read with no null check.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.WXSmallComponentAuthorized model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.WXSmallComponentAuthorized();
					// A NULL cell prints as "" through DBNull.ToString, so id keeps its default
					// for NULL rather than failing to parse.
					if (dt.Rows[n]["id"].ToString() != "")
					{
						// long.Parse throws FormatException on non-digit text and
						// OverflowException past the Int64 range. Either one stops the whole list,
						// not just this row.
						model.id = long.Parse(dt.Rows[n]["id"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						// Guid.Parse throws FormatException on text that is not a GUID, which also
						// aborts the whole mapping.
						model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					// Text columns are copied as is. NULL becomes "" rather than null, so later
					// checks such as Status == "0" never see null from here.
					model.Component_appid = dt.Rows[n]["Component_appid"].ToString();
					model.Status = dt.Rows[n]["Status"].ToString();
					model.Msg = dt.Rows[n]["Msg"].ToString();
					model.Name = dt.Rows[n]["Name"].ToString();
					model.Code = dt.Rows[n]["Code"].ToString();
					model.Legal_persona_name = dt.Rows[n]["Legal_persona_name"].ToString();
					model.Legal_persona_wechat = dt.Rows[n]["Legal_persona_wechat"].ToString();
					model.Authorizer_userName = dt.Rows[n]["Authorizer_userName"].ToString();
					model.Authorizer_appid = dt.Rows[n]["Authorizer_appid"].ToString();
					model.Authorizer_access_token = dt.Rows[n]["Authorizer_access_token"].ToString();
					// The expiry is kept as text, in the form the save methods below write it: a
					// local time formatted with the current culture.
					model.Authorizer_access_token_expires = dt.Rows[n]["Authorizer_access_token_expires"].ToString();
					model.Authorizer_refresh_token = dt.Rows[n]["Authorizer_refresh_token"].ToString();
					if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						// The cell goes to text and is parsed back with the current culture both
						// times, so the round trip holds only while that culture stays the same.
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
        /// The empty filter string passed here is the same one GetModelList() passes.
        /// </summary>
        public virtual DataTable GetAllList()
        {
            return GetList("");
        }
        
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.WXSmallComponentAuthorized> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // RecordCount comes from the out count, not from Items.Count, so a page can hold fewer
            // items than RecordCount.
            PageData<BraveRel.Model.WXSmallComponentAuthorized> rst = new PageData<BraveRel.Model.WXSmallComponentAuthorized>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.WXSmallComponentAuthorized> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.WXSmallComponentAuthorized item in modelList)
            {
                rst.Items.Add(item);
            }
            rst.RecordCount = Counts;

            return rst;
        }
        #endregion

        #region 扩展方法
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted '...' literal built by
        /// string.Format; for example it's becomes it''s. Null comes back as null, which
        /// string.Format renders as empty text.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 保存PC授权信息数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public  bool SaveAuth(BraveRel.Model.WXSmallComponentAuthorized model)
        {
            // Serializes the Query_auth result into AuthXMLData. JavaScriptSerializer produces
            // JSON text.
            System.Web.Script.Serialization.JavaScriptSerializer jss = new System.Web.Script.Serialization.JavaScriptSerializer();
            WXComponentConfigBll configbll = new WXComponentConfigBll();
            WXComponentSmallPublish bllPublish = new WXComponentSmallPublish();
            // Read before the try block, so a failure here or in the constructors above reaches
            // the caller instead of returning false.
            string appid = ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
            try
            {
                //授权appid
                string auth_app_id = model.Authorizer_appid;
                //授权码
                string auth_code = model.Auth_code;
                string accessToken= string.Empty;
                try
                {
                    // On failure the cached component token is cleared and the error is logged.
                    // accessToken then stays empty, so the token exchange below is skipped and
                    // saving goes on with the model's own token fields.
                    accessToken = configbll.GetComponentAccessToken();
                }
                catch (Exception err)
                {
                    configbll.ClearComponentAccessToken();
                    ExceptionHandler.HandleException(err);
                }
                //获取authorizer_access_token
                if (!string.IsNullOrEmpty(accessToken) && !string.IsNullOrEmpty(auth_code))
                {
                    BraveRel.WeixinSDK.Entities.PublicWechatAuthorizerInfo queryAuthModel = WeixinSDK.Api.InterfaceApi.Query_auth(appid, accessToken, auth_code);
                    if (queryAuthModel != null)
                    {
                        model.Authorizer_access_token = queryAuthModel.authorization_info.authorizer_access_token;
                        // Expiry is now plus expires_in seconds, stored as local-time text. For
                        // example, expires_in 7200 returned at 10:00 gives 12:00 in the current
                        // culture's format.
                        model.Authorizer_access_token_expires = DateTime.Now.AddSeconds(queryAuthModel.authorization_info.expires_in).ToString();
                        model.Authorizer_refresh_token = queryAuthModel.authorization_info.authorizer_refresh_token;
                        model.AuthXMLData = jss.Serialize(queryAuthModel);
                    }
                }

                #region 保存授权数据
                bool isSuccessAuth = false;
                // The match is on Authorizer_appid, not id, so a second authorization for the same
                // appid overwrites the existing row instead of adding one.
                if (dal.Exists(string.Format("[Authorizer_appid] = '{0}'", SqlSafe(auth_app_id))))
                {
                    // The set clause leaves out CreateTime, ManufacturersId and
                    // Authorizer_userName, so those columns keep their stored values on update.
                    StringBuilder setAttSql = new StringBuilder();
                    setAttSql.AppendFormat(" Name = '{0}' ", SqlSafe(model.Name));
                    setAttSql.AppendFormat(" ,Code = '{0}' ", SqlSafe(model.Code));
                    setAttSql.AppendFormat(" ,Component_appid = '{0}' ", SqlSafe(model.Component_appid));
                    setAttSql.AppendFormat(" ,Status = '{0}' ", SqlSafe(model.Status));
                    setAttSql.AppendFormat(" ,Msg = '{0}' ", SqlSafe(model.Msg));
                    setAttSql.AppendFormat(" ,Legal_persona_name = '{0}' ", SqlSafe(model.Legal_persona_name));
                    setAttSql.AppendFormat(" ,Legal_persona_wechat = '{0}' ", SqlSafe(model.Legal_persona_wechat));
                    setAttSql.AppendFormat(" ,Authorizer_appid = '{0}' ", SqlSafe(model.Authorizer_appid));
                    setAttSql.AppendFormat(" ,Authorizer_access_token = '{0}' ", SqlSafe(model.Authorizer_access_token));
                    setAttSql.AppendFormat(" ,Authorizer_access_token_expires = '{0}' ", SqlSafe(model.Authorizer_access_token_expires));
                    setAttSql.AppendFormat(" ,Authorizer_refresh_token = '{0}' ", SqlSafe(model.Authorizer_refresh_token));                     
                    setAttSql.AppendFormat(" ,Auth_code = '{0}' ", SqlSafe(model.Auth_code));
                    setAttSql.AppendFormat(" ,AuthXMLData = '{0}' ", SqlSafe(model.AuthXMLData));
                    // UpdateTime comes from the caller's model and is written without quote
                    // doubling. Here it is not set to now, unlike in SaveWxSmallAuth.
                    setAttSql.AppendFormat(" ,UpdateTime = '{0}' ", model.UpdateTime);
                    isSuccessAuth = dal.Update(setAttSql.ToString(), string.Format("[Authorizer_appid] = '{0}'", SqlSafe(auth_app_id)));
                }
                else
                {
                    // A new row gets CreateTime now, and the whole model is inserted, including
                    // the fields the update branch skips.
                    model.CreateTime = DateTime.Now;
                    isSuccessAuth= dal.Add(model);
                }
                #endregion

                #region 保存发布数据
                bool isSuccessPublish = false;
                // The publish record is found by the legal person's wechat field and the Code
                // value stored as CreditCode.
                string where = string.Format("LegalPersonaWechat = '{0}' and CreditCode='{1}' ", SqlSafe(model.Legal_persona_wechat), SqlSafe(model.Code));
                BraveRel.Model.WXComponentSmallPublish  publishModel = bllPublish.GetModel(where);
                if(publishModel==null)
                {
                    // A new publish record copies ManufacturersId into both AgentId and
                    // ManufacturersId and leaves ManufacturersName empty. State is not set here.
                    publishModel = new BraveRel.Model.WXComponentSmallPublish();
                    publishModel.Access_token = model.Authorizer_access_token;
                    publishModel.AgentId = model.ManufacturersId;
                    publishModel.ManufacturersId = model.ManufacturersId;
                    publishModel.ManufacturersName = "";
                    publishModel.CreateTime = DateTime.Now;
                    publishModel.CreditCode = model.Code;
                    publishModel.LegalPersonaWechat = model.Legal_persona_wechat;
                    publishModel.Description = "通过PC授权小程序生成记录,请补全数据";
                    publishModel.UserName = model.Authorizer_userName;
                    publishModel.AppId = model.Authorizer_appid;
                    isSuccessPublish = bllPublish.Add(publishModel);
                }
                else
                {
                    // A Status of "0" maps to state 2, and any other text, including "", maps to
                    // 3. An existing record changes only State and AppId.
                    publishModel.State = model.Status == "0" ? 2:3; 
                    publishModel.AppId = model.Authorizer_appid;  
                    isSuccessPublish = bllPublish.Update(publishModel);
                }

                #endregion


                // The two writes share no transaction. When the publish write returns false, the
                // authorization write already made stays in place.
                return isSuccessAuth && isSuccessPublish;
            }
            catch(Exception err)
            {
                // Any exception inside the try is logged, not rethrown, and the method returns
                // false.
                ExceptionHandler.HandleException(err);
            }
             return false;
            
        }
        /// <summary>
        /// 保存授权方小程序授权数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public  bool SaveWxSmallAuth(BraveRel.Model.WXSmallComponentAuthorized model)
        {
            System.Web.Script.Serialization.JavaScriptSerializer jss = new System.Web.Script.Serialization.JavaScriptSerializer();
            // Here the authorization record is read and saved through this separate business
            // object, not through dal directly.
            WXSmallComponentAuthorizedBll wxSmallAuthBll = new WXSmallComponentAuthorizedBll();
            WXComponentConfigBll configbll = new WXComponentConfigBll();          
            WXComponentSmallPublish bllPublish = new WXComponentSmallPublish();
            AccountBll accountBll = new AccountBll();
            string appid = ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
            try
            {
                //授权appid
                string auth_app_id = model.Authorizer_appid;
                //授权码
                string auth_code = model.Auth_code;
                string accessToken= string.Empty;
                try
                {
                    accessToken = configbll.GetComponentAccessToken();
                }
                catch (Exception err)
                {
                    configbll.ClearComponentAccessToken();
                    ExceptionHandler.HandleException(err);
                }
                //获取authorizer_access_token
                if (!string.IsNullOrEmpty(accessToken) && !string.IsNullOrEmpty(auth_code))
                {
                    BraveRel.WeixinSDK.Entities.PublicWechatAuthorizerInfo queryAuthModel = WeixinSDK.Api.InterfaceApi.Query_auth(appid, accessToken, auth_code);
                    if (queryAuthModel != null)
                    {
                        model.Authorizer_access_token = queryAuthModel.authorization_info.authorizer_access_token;
                        model.Authorizer_access_token_expires = DateTime.Now.AddSeconds(queryAuthModel.authorization_info.expires_in).ToString();
                        model.Authorizer_refresh_token = queryAuthModel.authorization_info.authorizer_refresh_token;
                        model.AuthXMLData = jss.Serialize(queryAuthModel);
                    }
                }

                #region 保存授权数据
                bool isSuccessAuth = false;
                // Looked up by Authorizer_appid, with quotes doubled in the value.
                BraveRel.Model.WXSmallComponentAuthorized wxSmallAuthInfo =wxSmallAuthBll.GetModel(ObjectExtensions.FormatWith("Authorizer_appid='{0}'", SqlSafe(auth_app_id)));
                // Only a new record gets CreateTime now. A found record keeps its own id and
                // CreateTime on the object passed to Save.
                if (wxSmallAuthInfo == null)
                {
                   wxSmallAuthInfo = new BraveRel.Model.WXSmallComponentAuthorized();
                    wxSmallAuthInfo.CreateTime = DateTime.Now;
                }

                // Every field listed is overwritten from the incoming model, even when the
                // incoming value is empty.
                wxSmallAuthInfo.Authorizer_access_token=model.Authorizer_access_token;
                wxSmallAuthInfo.Authorizer_access_token_expires=model.Authorizer_access_token_expires;
                wxSmallAuthInfo.Authorizer_appid=model.Authorizer_appid;
                wxSmallAuthInfo.Authorizer_refresh_token=model.Authorizer_refresh_token;
                wxSmallAuthInfo.Authorizer_userName=model.Authorizer_userName;
                wxSmallAuthInfo.AuthXMLData=model.AuthXMLData;
                wxSmallAuthInfo.Auth_code=model.Auth_code;
                wxSmallAuthInfo.Code=model.Code;
                wxSmallAuthInfo.Component_appid=model.Component_appid;
                wxSmallAuthInfo.Legal_persona_name=model.Legal_persona_name;
                wxSmallAuthInfo.Legal_persona_wechat=model.Legal_persona_wechat;
                wxSmallAuthInfo.ManufacturersId=model.ManufacturersId;
                wxSmallAuthInfo.Msg=model.Msg;
                wxSmallAuthInfo.Status=model.Status;
                wxSmallAuthInfo.Name=model.Name;
                // UpdateTime is always set to now here, regardless of what the caller put on the
                // model.
                wxSmallAuthInfo.UpdateTime=DateTime.Now;
                isSuccessAuth = wxSmallAuthBll.Save(wxSmallAuthInfo);
               
                #endregion

                #region 保存发布数据
                bool isSuccessPublish = false;
                // Unlike SaveAuth, the publish record is matched on AppId alone.
                string where = string.Format("AppId = '{0}' ", SqlSafe(model.Authorizer_appid));
                BraveRel.Model.WXComponentSmallPublish  publishModel = bllPublish.GetModel(where);
                if(publishModel==null)
                {
                    publishModel = new BraveRel.Model.WXComponentSmallPublish();
                    publishModel.Access_token = model.Authorizer_access_token;
                    publishModel.AgentId = model.ManufacturersId;
                    publishModel.ManufacturersId = model.ManufacturersId;//把服务UDEN的那个代理商的id存到厂商的id上
                    publishModel.ManufacturersName = "";
                    publishModel.CreateTime = DateTime.Now;
                    // CreditCode is left empty and LegalPersonaWechat is not set, so SaveAuth's
                    // lookup by those two fields will not find this record.
                    publishModel.CreditCode = "";
                    publishModel.Description = "通过PC授权小程序生成记录,请补全数据";
                    publishModel.UserName = model.Authorizer_userName;
                    publishModel.AppId = model.Authorizer_appid;
                    isSuccessPublish = bllPublish.Add(publishModel);
                }
                else
                {
                    // Same status mapping as SaveAuth: "0" gives 2, anything else gives 3.
                    publishModel.State = model.Status == "0" ? 2:3; 
                    publishModel.AppId = model.Authorizer_appid;
                    publishModel.AgentId = model.ManufacturersId;
                    //model.ManufacturersId 存的是UDEN服务的代理商id,这里找到顶级
                    publishModel.ManufacturersId = model.ManufacturersId;
                    // Looks up the account whose Id equals the incoming ManufacturersId. The value
                    // is formatted without quote doubling.
                    BraveRel.Model.AccountManager am= accountBll.GetAccountInfo(ObjectExtensions.FormatWith(  "Id='{0}'",model.ManufacturersId ));
                    if (am != null)
                    {
                        // When that account exists, ManufacturersId is replaced by its ParentId,
                        // while AgentId keeps the incoming value. Without a match, both hold the
                        // incoming value.
                        publishModel.ManufacturersId = am.ParentId;
                    }
                  
                    // UserName is refreshed on update, which SaveAuth's update branch does not do.
                    publishModel.UserName = model.Authorizer_userName;
                    isSuccessPublish = bllPublish.Update(publishModel);
                }
                #endregion


                // True only when both the authorization save and the publish write succeed.
                // Neither is undone when the other fails.
                return isSuccessAuth && isSuccessPublish;
            }
            catch(Exception err)
            {
                ExceptionHandler.HandleException(err);
            }
             // Reached only after an exception was caught and logged above.
             return false;
            
        }
        #endregion
    }
}
