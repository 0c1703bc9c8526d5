/*
 * Records and reads the links between WeChat users and customers, staff or suppliers, stored as
 * AuthorizedInfo rows keyed by manufacturer id, a numeric Type and an openid or unionid. The save
 * overloads parse a WeChat user JSON string into a dictionary. They look for an existing row by
 * unionid when the JSON has one and by openid otherwise, then either update that row's nickname,
 * customer and phone or insert a new row. The lookup methods build WHERE text from their
 * arguments, pass string values through SqlEscape, and read one row through GetModel, either on
 * the base class or on a new AuthorizedInfo opened with a database key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Script.Serialization;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using BraveRel.WeixinSDK.Helpers;

namespace BraveRel.BLL
{
    public class AuthorizedInfoBll : AuthorizedInfo
    {
        /// <summary>
        /// Holds the database key given to the constructor, or empty text from the parameterless
        /// one. It is passed to the AuthorizedInfo opened by the first save overload and to the DAL
        /// objects created in GetAuthorizeBindCustomer and GetAuthorizeBindStaff.
        /// </summary>
        private string _dbName;
        private BraveRel.DAL.AuthorizedInfo dal;

        /// <summary>
        /// Created inside GetAuthorizeBindCustomer and not in the constructors, so it stays null
        /// until that method has found a bound customer.
        /// </summary>
        private BraveRel.DAL.CustomerDataDal customerDal;
        /// <summary>
        /// Created inside GetAuthorizeBindStaff and stays null until that method has found a bound
        /// staff id.
        /// </summary>
        private BraveRel.DAL.StaffDataDal staffDal;
        public AuthorizedInfoBll()
        {
            _dbName = "";
            dal = new BraveRel.DAL.AuthorizedInfo();
        }

        /// <summary>
        /// The key is passed to the base constructor and also kept in _dbName for the objects this
        /// class creates later.
        /// </summary>
        public AuthorizedInfoBll(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
            dal = new BraveRel.DAL.AuthorizedInfo(dbkey);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and string.Format then writes it as empty text.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public bool SaveWeixinAuthorizedInfo(string userStr, Guid customerId, Guid affidataId, string phone, int type = 0)
        {
            // Upserts one row of the given type on the database in _dbName. Any failure is caught,
            // passed to ExceptionHandler and reported as false: bad JSON, a missing openid key
            // where it is read, a non-string value, or an error in the DAL call.
            bool result = false;
            try
            {
                var jsBuilder = new JavaScriptSerializer();
                // The cast throws unless userStr is a JSON object, so a JSON array or a bare
                // string ends up in the catch.
                Dictionary<string, object> dic = (Dictionary<string, object>)jsBuilder.DeserializeObject(userStr);
                var bll = new AuthorizedInfo(_dbName);
                // A missing, empty or blank nickname becomes the fixed default. A present nickname
                // is stored as it is, while the dbkey overloads pass it through FilterEmoji.
                var nickname = dic.ContainsKey("nickname") ? (string.IsNullOrWhiteSpace((string)dic["nickname"]) ? "无昵称" : (string)dic["nickname"]) : "无昵称";
                string strWhere = string.Empty;
                // unionid is the preferred match key when the JSON carries it, so a row saved
                // earlier with the same unionid but a different openid is still found.
                if (dic.ContainsKey("unionid"))
                {
                    var unionid = (string)dic["unionid"];
                    strWhere = string.Format("[ManufacturersId] = '{0}' and [Type] = {1} and [UnionId] = '{2}'", affidataId, type, SqlEscape(unionid));
                }
                else
                {
                    // Without a unionid the openid key must be present; otherwise the indexer
                    // throws and the method returns false.
                    var openid = (string)dic["openid"];
                    strWhere = string.Format("[ManufacturersId] = '{0}' and [Type] = {1} and [OpenId] = '{2}'", affidataId, type, SqlEscape(openid));
                }
                var model = bll.GetModel(strWhere);
                if (model != null)
                {
                    string whereStr = string.Empty;
                    // Customer and phone are written only as a pair. If either the customer id or
                    // the phone is empty, only the nickname is refreshed and the stored customer
                    // and mobile stay as they are.
                    if (customerId != Guid.Empty && !string.IsNullOrEmpty(phone))
                    {
                        // This is the SET list of the update, e.g. [NickName] = 'Ann',
                        // [CustomerId] = '<guid>', [Mobile] = '13900000000'; strWhere stays the
                        // row filter.
                        whereStr = string.Format("[NickName] = '{0}', [CustomerId] = '{1}', [Mobile] = '{2}'", SqlEscape(nickname), customerId, SqlEscape(phone));
                    }
                    else
                    {
                        whereStr = string.Format("[NickName] = '{0}'", SqlEscape(nickname));
                    }
                    // Update takes the SET text first and the match filter second.
                    result = bll.Update(whereStr, strWhere);
                }
                else
                {
                    // The insert reads openid even when unionid was the match key, so JSON with a
                    // unionid but no openid fails here and returns false. UnionId is stored as
                    // empty text when it is absent.
                    model = new BraveRel.Model.AuthorizedInfo
                    {
                        Id = BraveRel.Comm.GetRandomId.CreateModelId(),
                        ManufacturersId = affidataId,
                        CustomerId = customerId,
                        Type = type,
                        OpenId = (string)dic["openid"],
                        UnionId = dic.ContainsKey("unionid") ? (string)dic["unionid"] : string.Empty,
                        NickName = nickname,
                        Mobile = phone,
                        CreateTime = DateTime.Now
                    };
                    result = bll.Add(model);
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns the openid of the Type 0 row that links this customer under the manufacturer.
        /// When there is no such row it writes a log line and returns an empty string.
        /// </summary>
        public string GetAuthorizeClientOpenId(Guid manufacturersId, Guid customerId)
        {
            string openid = string.Empty;
            // Guids format as fixed hex text, so they go into the filter without escaping.
            var strSql = string.Format("[ManufacturersId] = '{0}' and [CustomerId] = '{1}' and [Type] = 0 ", manufacturersId, customerId);
            var model = base.GetModel(strSql);
            if (model != null)
            {
                openid = model.OpenId;
            }
            else
            {
                FileLogHelper.LogToTxt("第三方发送模板消息取消，该订单的客户并没有绑定微信");
            }

            return openid;
        }

        /// <summary>
        /// 根据获取订单客户信息
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string GetWxSmallClientOpenId(Guid manufacturersId, Guid customerId)
        {
            string openid = string.Empty;
            // Same lookup as GetAuthorizeClientOpenId but on Type 1 rows, so a customer linked
            // only under Type 0 yields an empty string here.
            var strSql = string.Format("[ManufacturersId] = '{0}' and [CustomerId] = '{1}' and [Type] = 1 ", manufacturersId, customerId);
            var model = base.GetModel(strSql);
            if (model != null)
            {
                openid = model.OpenId;
            }
            else
            {
                FileLogHelper.LogToTxt("第三方发送模板消息取消，该订单的客户并没有绑定微信");
            }

            return openid;
        }

        /// <summary>
        /// 根据获取业务员信息
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public string GetAuthorizeStaffOpenId(Guid manufacturersId, Guid staffId)
        {
            string openid = string.Empty;
            // The filter uses only the staff id and Type 0. The openid comes from the row GetModel
            // returns for it.
            var strSql = string.Format("[StaffId] = '{0}' and [Type] = 0", staffId);
            var model = base.GetModel(strSql);
            if (model != null)
            {
                openid = model.OpenId;
            }
            else
            {
                FileLogHelper.LogToTxt("第三方发送模板消息取消，该业务员并没有绑定微信");
            }
            return openid;
        }

        /// <summary>
        /// 根据获取供应商信息
        /// </summary>
        /// <param name="SupplierId"></param>
        /// <returns></returns>
        public string GetAuthorizeSupplierOpenId(Guid SupplierId)
        {
            string openid = string.Empty;
            // Matches on supplier id and Type 0 only. When no row exists it writes a log line and
            // returns an empty string.
            var strSql = string.Format("[SupplierId] = '{0}' and [Type] = 0", SupplierId);
            var model = base.GetModel(strSql);
            if (model != null)
            {
                openid = model.OpenId;
            }
            else
            {
                FileLogHelper.LogToTxt("第三方发送模板消息取消，该供应商并没有绑定微信");
            }
            return openid;
        }

        /// <summary>
        /// 根据获取客户信息
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="openid"></param>
        /// <returns></returns>
        public BraveRel.Model.CustomerData GetAuthorizeBindCustomer(Guid manufacturersId, string openid)
        {
            BraveRel.Model.CustomerData customerData = null;
            // openid is the only caller text in this filter, so it alone goes through SqlEscape.
            var strSql = string.Format("[ManufacturersId] = '{0}' and [Type] = 0 and [OpenId] = '{1}'", manufacturersId, SqlEscape(openid));
            var model = base.GetModel(strSql);
            Guid customerId = Guid.Empty;
            if (model != null)
            {
                customerId = model.CustomerId;
            }
            // A matched row with an empty CustomerId counts as no row: no customer query runs and
            // null is returned.
            if (customerId != Guid.Empty)
            {
                // The customer is read from the database in _dbName, which is empty text for an
                // instance built with the parameterless constructor.
                customerDal = new CustomerDataDal(this._dbName);
                customerData = customerDal.GetModel(customerId);
            }
            return customerData;
        }
        /// <summary>
        /// 根据获取业务员信息
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="openid"></param>
        /// <returns></returns>
        public BraveRel.Model.StaffData GetAuthorizeBindStaff(Guid manufacturersId, string openid)
        {
            BraveRel.Model.StaffData staffData = null;
            var strSql = string.Format("[ManufacturersId] = '{0}' and [Type] = 0 and [OpenId] = '{1}'", manufacturersId, SqlEscape(openid));
            var model = base.GetModel(strSql);
            Guid staffId = Guid.Empty;
            if (model != null)
            {
                staffId = model.StaffId;
            }
            // Same rule as for customers: null comes back both when no Type 0 row matches the
            // openid and when the matched row has no staff id.
            if (staffId != Guid.Empty)
            {
                staffDal = new StaffDataDal(this._dbName);
                staffData = staffDal.GetModel(staffId);
            }
            return staffData;
        }

        public BraveRel.Model.AuthorizedInfo GetAuthorizeData(Guid manufacturersId, string openid)
        {
            // Returns whatever GetModel gives for the manufacturer, Type 0 and openid, without
            // loading the linked customer or staff.
            var strSql = string.Format("[ManufacturersId] = '{0}' and [Type] = 0 and [OpenId] = '{1}'", manufacturersId, SqlEscape(openid));//经销商授权信息
            return base.GetModel(strSql);
        }

        /// <summary>
        /// 根据解析出来的微信用户数据保存 authorizedInfoData
        /// </summary>
        /// <param name="dbkey">客户数据库主key</param>
        /// <param name="userStr"></param>
        /// <param name="customerId"></param>
        /// <param name="affidataId"></param>
        /// <param name="phone"></param>
        /// <returns></returns>
        public bool SaveWeixinAuthorizedInfo(string dbkey, string userStr, Guid customerId, Guid affidataId, string phone)
        {
            // Upserts a Type 0 row on the database named by dbkey instead of _dbName. Unlike the
            // first overload, it also removes the customer's earlier link to another openid and
            // writes the customer id and phone independently of each other.
            bool result = false;

            try
            {
                var jsBuilder = new JavaScriptSerializer();
                Dictionary<string, object> dic = (Dictionary<string, object>)jsBuilder.DeserializeObject(userStr);
                var bll = new AuthorizedInfo(dbkey);
                // nickname is required here: a missing key throws and the method returns false.
                // Its value passes through FilterEmoji before it is stored.
                var nickname = BraveRel.Comm.Transform.FilterEmoji((string)dic["nickname"]);

                string strWhere = string.Empty;
                if (dic.ContainsKey("unionid"))
                {
                    var unionid = (string)dic["unionid"];
                    strWhere = string.Format("[ManufacturersId] = '{0}' and [Type] = 0 and [UnionId] = '{1}'", affidataId, SqlEscape(unionid));
                }
                else
                {
                    var openid = (string)dic["openid"];
                    strWhere = string.Format("[ManufacturersId] = '{0}' and [Type] = 0 and [OpenId] = '{1}'", affidataId, SqlEscape(openid));
                }

                // This clean-up runs before the match lookup below, and the order changes the
                // outcome. If the customer's row has the same unionid but an older openid, that
                // row is deleted first. The unionid lookup then finds no row unless another one
                // carries that unionid, so a fresh row with the new openid is inserted.
                if (customerId != Guid.Empty)
                {
                    var _where_Customer = string.Format("[ManufacturersId] = '{0}' and [Type] = 0 and [CustomerId] = '{1}'", affidataId, customerId);
                    var last_AuthorizedOfCustomer = bll.GetModel(_where_Customer);

                    //需要判断客户是否存在他人的微信 清除其他信息
                    if (last_AuthorizedOfCustomer != null)
                    {
                        // The comparison uses openid even when unionid is the match key, so this
                        // step also needs the openid key to exist.
                        var openid = (string)dic["openid"];
                        if (last_AuthorizedOfCustomer.OpenId != openid)
                        {
                            // Only the one row GetModel returned for the customer is deleted. When
                            // its openid equals the incoming one, it is kept and updated below.
                            bll.Delete(last_AuthorizedOfCustomer.Id);
                        }
                    }
                }

                var model = bll.GetModel(strWhere);//这个微信授权信息
                if (model != null)
                {
                    var _sqlBuilder = new StringBuilder();

                    // The SET list always holds the nickname and grows by each field that was
                    // supplied. For example, an empty customer id with phone 13900000000 gives
                    // [NickName] = 'Ann' , [Mobile] = '13900000000'.
                    _sqlBuilder.AppendFormat("[NickName] = '{0}'", SqlEscape(nickname));

                    // An empty customer id or phone leaves the stored value alone rather than
                    // clearing it.
                    if (customerId != Guid.Empty) _sqlBuilder.AppendFormat(" , [CustomerId] = '{0}'", customerId);
                    if (!string.IsNullOrEmpty(phone)) _sqlBuilder.AppendFormat(" , [Mobile] = '{0}'", SqlEscape(phone));

                    result = bll.Update(_sqlBuilder.ToString(), strWhere);
                }
                else
                {
                    // A new row takes the customer id as given, so it is Guid.Empty when no
                    // customer was passed.
                    model = new BraveRel.Model.AuthorizedInfo
                    {
                        Id = BraveRel.Comm.GetRandomId.CreateModelId(),
                        ManufacturersId = affidataId,
                        CustomerId = customerId,
                        Type = 0,
                        OpenId = (string)dic["openid"],
                        UnionId = dic.ContainsKey("unionid") ? (string)dic["unionid"] : string.Empty,
                        NickName = nickname,
                        Mobile = phone,
                        CreateTime = DateTime.Now
                    };
                    result = bll.Add(model);
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 根据解析出来的微信用户数据保存 authorizedInfoData 【for 客户端授权、业务员授权】
        /// </summary>
        /// <param name="dbkey">客户数据库主key</param>
        /// <param name="userStr"></param>
        /// <param name="customerId"></param>
        /// <param name="affidataId"></param>
        /// <param name="phone"></param>
        /// <returns></returns>
        public bool SaveWeixinAuthorizedInfo(string dbkey, string userStr, Guid customerId, Guid affidataId, string phone, int type)
        {
            // The match filter is limited to the given type. A row of another Type for this
            // unionid or openid is left as it is, and a new row of the given type is inserted.
            bool result = false;

            try
            {
                var jsBuilder = new JavaScriptSerializer();
                Dictionary<string, object> dic = (Dictionary<string, object>)jsBuilder.DeserializeObject(userStr);
                var bll = new AuthorizedInfo(dbkey);
                // Same nickname rule as the dbkey overload without a type: the key is required and
                // the value is filtered through FilterEmoji.
                var nickname = BraveRel.Comm.Transform.FilterEmoji((string)dic["nickname"]);

                string strWhere = string.Empty;
                if (dic.ContainsKey("unionid"))
                {
                    var unionid = (string)dic["unionid"];
                    strWhere = string.Format("[ManufacturersId] = '{0}' and [Type] = {1} and [UnionId] = '{2}'", affidataId, type, SqlEscape(unionid));
                }
                else
                {
                    var openid = (string)dic["openid"];
                    strWhere = string.Format("[ManufacturersId] = '{0}' and [Type] = {1} and [OpenId] = '{2}'", affidataId, type, SqlEscape(openid));
                }

                if (customerId != Guid.Empty)
                {
                    // The previous-binding check, like the match filter, is limited to the given
                    // type.
                    var _where_Customer = string.Format("[ManufacturersId] = '{0}' and [Type] = '{1}' and [CustomerId] = '{2}'", affidataId, type, customerId);
                    var last_AuthorizedOfCustomer = bll.GetModel(_where_Customer);

                    //需要判断客户是否存在他人的微信 清除其他信息
                    if (last_AuthorizedOfCustomer != null)
                    {
                        var openid = (string)dic["openid"];
                        if (last_AuthorizedOfCustomer.OpenId != openid)
                        {
                            // Delete works by row id, so only the row found under this type is
                            // removed.
                            bll.Delete(last_AuthorizedOfCustomer.Id);
                        }
                    }
                }

                var model = bll.GetModel(strWhere);//这个微信授权信息
                if (model != null)
                {
                    var _sqlBuilder = new StringBuilder();

                    _sqlBuilder.AppendFormat("[NickName] = '{0}'", SqlEscape(nickname));

                    if (customerId != Guid.Empty) _sqlBuilder.AppendFormat(" , [CustomerId] = '{0}'", customerId);
                    if (!string.IsNullOrEmpty(phone)) _sqlBuilder.AppendFormat(" , [Mobile] = '{0}'", SqlEscape(phone));

                    // Photo is not in the SET list, so an existing row keeps its stored photo.
                    result = bll.Update(_sqlBuilder.ToString(), strWhere);
                }
                else
                {
                    // Unlike the other overloads, the insert also stores avatarUrl as Photo, or
                    // empty text when the JSON lacks it.
                    model = new BraveRel.Model.AuthorizedInfo
                    {
                        Id = BraveRel.Comm.GetRandomId.CreateModelId(),
                        ManufacturersId = affidataId,
                        CustomerId = customerId,
                        Type = type,
                        OpenId = (string)dic["openid"],
                        UnionId = dic.ContainsKey("unionid") ? (string)dic["unionid"] : string.Empty,
                        NickName = nickname,
                        Mobile = phone,
                        CreateTime = DateTime.Now,
                        Photo = dic.ContainsKey("avatarUrl") ? (string)dic["avatarUrl"] : string.Empty,
                    };
                    result = bll.Add(model);
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                result = false;
            }
            return result;
        }
    }
}
