/*
 * Provides service methods that each turn a merchant id into that merchant's database name through
 * AccountBll, create a business-layer object on that database, run one query or insert, and return
 * the outcome as a JSON string. Inputs arrive as strings and are converted to Guid or int with
 * Transform helpers before use. Most methods wrap their data in ReturnData, with Result and
 * Message plus ReturnObj and ReturnObj2 for the payload and total count. GetMaterialPosterList and
 * GetCustomerVisitProductList serialize their lists directly instead. Exceptions go to
 * ExceptionHandler, and the method then returns either an empty string or a partly filled
 * ReturnData. Nothing is kept between calls, because every method builds its own BLL instances.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Caching;
using System.Web.Services;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.WebService
{
    /// <summary>
    /// Has no fields, so its methods depend only on their arguments and the merchant database they
    /// resolve.
    /// </summary>
    public class AppService
    {
        /// <summary>
        /// Builds the poster list from two sources: this merchant's posters for the affidataId and
        /// the shared system posters of the same type, merged and sorted. Returns an empty string
        /// when an exception is caught.
        /// </summary>
        public string GetMaterialPosterList(string mid, string affidataId, string type)
        {
            try
            {
                AccountBll accountBll = new AccountBll();

                Guid mguid = Transform.TransGuid(mid);
                Guid attId = Transform.TransGuid(affidataId);
                int inttype = Transform.TransInt32(type);
                MaterialPosterBll materialPosterBll = new MaterialPosterBll(accountBll.GetDbName(mguid));
                // The where clause takes the converted int and Guid, not the raw strings. For
                // example, type "2" produces Type = '2' and adds the filters Release = 1 and
                // UseState = 1.
                List<Model.MaterialPoster> list = materialPosterBll.GetModelList(
                    string.Format(" Release = 1 and UseState = 1 and Type = '{0}' and AffidataId = '{1}'",
                    inttype, attId));
                // A null result becomes an empty list so that AddRange and OrderBy below still
                // work.
                if (list == null)
                {
                    list = new List<Model.MaterialPoster>();
                }
                else
                {
                    foreach (Model.MaterialPoster info in list)
                    {
                        // Only the merchant's own posters get this path, built as
                        // /Upload/mid/affidataId/category/IdStr/ImgName. System posters keep
                        // whatever ImgUrl the BLL gave them.
                        info.ImgUrl = string.Format("/Upload/{0}/{1}/{2}/{3}/{4}", mguid, attId,
                            AttachmentCategory.MaterialPoster, info.IdStr, info.ImgName);
                    }
                }
                // System posters are chosen by type alone, with no affidataId filter.
                List<Model.MaterialPoster> systemlist = materialPosterBll.GetSystemMaterialPosterList(inttype);
                if (systemlist != null && systemlist.Count > 0) list.AddRange(systemlist);
                // OrderBy is a stable sort, so when two posters share an OrderIndex, the merchant
                // poster added first stays ahead of the system poster.
                list = list.OrderBy(x => x.OrderIndex).ToList();
                return JsonConvert.SerializeObject(list);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取分享信息
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="systemUserId"></param>
        /// <param name="UserType">1:admin,2:customer,3:staff,4:yg,5:bs</param>
        /// <returns></returns>
        public string GetShareInfo(string mid, string systemUserId, string UserType)
        {
            // Finds the upline id for the user, uses it to look up the mini-program app id and
            // then the shop record, and returns both inside ReturnData.
            try
            {
                ReturnData ret = new ReturnData();
                AccountBll accountBll = new AccountBll();
                Guid mguid = Transform.TransGuid(mid);
                string dbname = accountBll.GetDbName(mguid);
                StaffDataBll staffDataBll = new StaffDataBll(dbname);
                CustomerDataBll customerDataBll = new CustomerDataBll(dbname);
                WXSmallShopInfoBll wXSmallShopInfoBll = new WXSmallShopInfoBll(dbname);
                CompanyDataBll companyDataBll = new CompanyDataBll(dbname);

                int usertype = Transform.TransInt32(UserType);
                Guid userid = Transform.TransGuid(systemUserId);
                // Stays Guid.Empty for admin and other user types, or when no staff or customer
                // record exists. That empty id is still passed to the app id and shop lookups.
                Guid uppderId = Guid.Empty;

                string linkman = string.Empty;
                string mobile = string.Empty;
                //staff,customer
                if (usertype == (int)Categorys.StaffType.Staff)
                {
                    Model.StaffData staff = staffDataBll.GetModel(userid);
                    if (staff != null)
                    {
                        uppderId = staff.ParentId;
                        linkman = staff.Name;
                        mobile = staff.Phone;
                    }
                }
                else if (usertype == (int)Categorys.StaffType.Customer ||
                    usertype == (int)Categorys.StaffType.YGCustomer)
                {
                    Model.CustomerData customer = customerDataBll.GetModel(userid);
                    if (customer != null)
                    {
                        // A multi-level customer uses its own Id as the lookup key instead of its
                        // ParentId.
                        if (customer.IsMultiLevel)
                        {
                            uppderId = customer.Id;
                        }
                        else
                        {
                            uppderId = customer.ParentId;
                        }
                    }
                }

                string WXSmallAppId = string.Empty;
                string WXSmallAppSecret = string.Empty;
                // The returned dictionary must hold a non-empty WXSmallAppId. If the key is
                // missing or empty, the method returns early with Result false and the "not
                // configured" message.
                if (!(accountBll.GetWxSmallAppIdAndSecret(mguid,uppderId).TryGetValue("WXSmallAppId", out WXSmallAppId)) || string.IsNullOrEmpty(WXSmallAppId))
                {
                    ret.Result = false;
                    ret.Message = "未配置小程序信息";
                    return JsonConvert.SerializeObject(ret);
                }
                else
                {
                    // Only the app id is copied into ReturnObj for the client.
                    var dic = new Dictionary<string, string>();
                    dic.Add("WXSmallAppId", WXSmallAppId);
                    ret.ReturnObj = dic;
                }

                // The shop is found by merchant id and upline id. A null result ends the call with
                // Result false.
                Model.WXSmallShopInfo wxSmallShopInfo = wXSmallShopInfoBll.GetShopInfo(mguid, uppderId);
                if (wxSmallShopInfo == null)
                {
                    ret.Result = false;
                    ret.Message = "未查询到店铺信息";
                    return JsonConvert.SerializeObject(ret);
                }
                // For staff, the shop's contact name and phone are replaced with the staff
                // member's own, which may be empty if the staff record was not found.
                if (usertype == (int)Categorys.StaffType.Staff)
                {
                    wxSmallShopInfo.Linkman = linkman;
                    wxSmallShopInfo.Phone = mobile;
                }
                // Null or empty text fields are set to empty strings, so the JSON carries ""
                // instead of null for these three fields.
                if (string.IsNullOrEmpty(wxSmallShopInfo.Linkman))
                    wxSmallShopInfo.Linkman = string.Empty;
                if (string.IsNullOrEmpty(wxSmallShopInfo.Phone))
                    wxSmallShopInfo.Phone = string.Empty;
                if (string.IsNullOrEmpty(wxSmallShopInfo.ShopName))
                    wxSmallShopInfo.ShopName = string.Empty;
                ret.ReturnObj2 = wxSmallShopInfo;
                ret.Result = true;
                return JsonConvert.SerializeObject(ret);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // Reached only after an exception, so the caller gets an empty string here, not a
            // ReturnData.
            return string.Empty;
        }

        // 添加拜访退货信息
        public string AddVisitReturnRecord(string mid, string affidataId, string customerId, string pids)
        {
            // 反馈信息
            ReturnData ret = new ReturnData();
            // The success message is set before any work. It is still there if the insert returns
            // false without throwing, or if the outer setup fails.
            ret.Message = "添加成功";
            try
            {
                AccountBll accountBll = new AccountBll();

                Guid mguid = Transform.TransGuid(mid);
                Guid attId = Transform.TransGuid(affidataId);
                Guid customerid = Transform.TransGuid(customerId);
                VisitorRecordBll ProductVisitBll = new VisitorRecordBll(accountBll.GetDbName(mguid));

                // The inner try separates failures of the insert itself, reported as a bad data
                // format or property name in pids, from failures while resolving the database.
                try
                {
                    ret.Result = ProductVisitBll.AddVisitReturnRecord(attId, customerid, pids);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    ret.Result = false;
                    ret.Message = "提交的数据格式或属性名字错误";
                    return JsonConvert.SerializeObject(ret);
                }

            }
            catch (Exception ex)
            {
                // On an outer failure the method still serializes ret, with the success message
                // and Result never assigned in this method.
                ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(ret);
        }

        /// <summary>
        /// 获取当前7天拜访历史记录
        /// </summary>
        /// <param name="content">内容</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">索引位置</param>
        public string GetVisitorRecordSevenDays(string mid, string affidataId, string content, int pageSize, int pageIndex)
        {
            // Created outside the try so that the catch path still returns it, with Result left
            // unassigned.
            ReturnData result = new ReturnData();
            try
            {
                AccountBll accountBll = new AccountBll();

                Guid mguid = Transform.TransGuid(mid);
                Guid attId = Transform.TransGuid(affidataId);
                var VisitorRecordBll = new BLL.VisitorRecordBll(accountBll.GetDbName(mguid));
                int totalCount = 0;
                // The BLL fills totalCount through the out parameter, and it is returned as
                // ReturnObj2 so the client can page. The argument order here is pageSize before
                // pageIndex.
                var data = VisitorRecordBll.GetVisitorRecordSevenDays(attId, content, pageSize, pageIndex, out totalCount);
                result.Result = true;
                //返回对象
                result.ReturnObj = data;
                //总记录数
                result.ReturnObj2 = totalCount;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取历史拜访记录
        /// </summary>
        /// <param name="content">内容</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">索引位置</param>
        public string GetVisitorHistoryRecord(string mid, string affidataId, string content, int pageSize, int pageIndex)
        {
            ReturnData result = new ReturnData();
            try
            {
                AccountBll accountBll = new AccountBll();

                Guid mguid = Transform.TransGuid(mid);
                Guid attId = Transform.TransGuid(affidataId);
                var VisitorRecordBll = new BLL.VisitorRecordBll(accountBll.GetDbName(mguid));
                int totalCount = 0;
                // Same shape as the seven-day query, but calls the full-history method of the BLL.
                var data = VisitorRecordBll.GetVisitorHistoryRecord(attId, content, pageSize, pageIndex, out totalCount);
                result.Result = true;
                //返回对象
                result.ReturnObj = data;
                //总记录数
                result.ReturnObj2 = totalCount;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }



        /// <summary>
        /// 历史拜访记录日期列表(Wap端调用)
        /// </summary>
        /// <returns></returns>
        public string GetCustomerVisitProductList(string mid, string affidataId, string customerId, string date, int pageSize, int pageIndex)
        {
            try
            {
                AccountBll accountBll = new AccountBll();

                Guid mguid = Transform.TransGuid(mid);
                Guid attId = Transform.TransGuid(affidataId);
                Guid cid = Transform.TransGuid(customerId);
                VisitorRecordBll ProductVisitBll = new VisitorRecordBll(accountBll.GetDbName(mguid));
                // The BLL result is serialized as is, without a ReturnData wrapper, and no total
                // count is returned. On exception the method returns an empty string.
                var data = ProductVisitBll.GetCustomerVisitProductList(attId, cid, date, pageSize, pageIndex);
                return JsonConvert.SerializeObject(data);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        //获取客商某个日期的拜访产品返回
        public string GetCustomerVisitProductDailyList(string mid, string affidataId, string customerId, string seachDate, int pageIndex, int pageSize)
        {
            ReturnData result = new ReturnData();
            try
            {
                AccountBll accountBll = new AccountBll();

                Guid mguid = Transform.TransGuid(mid);
                Guid attId = Transform.TransGuid(affidataId);
                Guid cid = Transform.TransGuid(customerId);
                VisitorRecordBll ProductVisitBll = new VisitorRecordBll(accountBll.GetDbName(mguid));
                int rowCount = 0;
                // This call takes pageIndex before pageSize, matching this method's own parameter
                // order but the reverse of the visitor-record methods above. Swapping them would
                // silently change the paging.
                var data = ProductVisitBll.GetCustomerVisitProductDailyList(attId, cid, seachDate, pageIndex, pageSize, out rowCount);
                result.Result = true;
                //返回对象
                result.ReturnObj = data;
                //总记录数
                result.ReturnObj2 = rowCount;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取活动促销列表
        /// </summary>
        /// <param name="pageIndex">索引位置</param>
        /// <param name="pageSize">每页数量</param>
        public string GetActivityPromotionList(string mid, string affidataId, int pageIndex, int pageSize)
        {
            ReturnData result = new ReturnData();
            try
            {
                AccountBll accountBll = new AccountBll();

                Guid mguid = Transform.TransGuid(mid);
                Guid attId = Transform.TransGuid(affidataId);
                PromotionMainDataBll PromotionBll = new PromotionMainDataBll(accountBll.GetDbName(mguid));
                int totalCount = 0;
                // Unlike the visitor queries, the promotion query also receives the merchant Guid
                // alongside attId.
                var data = PromotionBll.GetActivityPromotionList(mguid, attId, pageIndex, pageSize, out totalCount);
                result.Result = true;
                //返回对象
                result.ReturnObj = data;
                //总记录数
                result.ReturnObj2 = totalCount;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
    }
}
