/*
 * Builds the shop lists shown to a visitor identified by affId and wxOpenId. Recently visited
 * shops come from the DAL as data tables and are mapped to WXSmallShopInfo rows. Those rows then
 * pass through GetShopVisitList, the shared final step for ShopVisitList, TwoShopVisitList,
 * GetSwithVisitList and one GetShopModel overload. That step fills in credentials, a role label,
 * distribution income totals and a logo path on each row. RecentShopVisitList supplies the
 * recency-ordered list that the two-shop and switch methods trim or reshape first. Every helper
 * BLL is built with dbName, so the chosen constructor decides which database all lookups use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
namespace BraveRel.BLL
{
    public class WXSmallShopVisitRecentBll : WXSmallShopVisitRecent
    {
        #region 构造方法
        /// <summary>
        /// Data access object for visit records; both constructors create it, so it is never null
        /// after construction.
        /// </summary>
        private WXSmallShopVisitRecentDal dal;
        /// <summary>
        /// Assigned afresh on every GetShopVisitList call rather than in the constructor, so it
        /// reflects the current dbName each time it is used.
        /// </summary>
        CompanyDataBll companyBll;
        /// <summary>
        /// Stays empty when the parameterless constructor is used, and every helper BLL created
        /// below then receives that empty key.
        /// </summary>
        private string dbName = "";
        /// <summary>
        /// 构造方法Bll
        /// </summary>
        public WXSmallShopVisitRecentBll()
        {
            // Leaves dbName empty, so helper objects built later receive an empty database key.
            dal = new WXSmallShopVisitRecentDal();
        }

        /// <summary>
        /// 构造方法Bll
        /// </summary>
        public WXSmallShopVisitRecentBll(string dbkey)
            : base(dbkey)
        {
            // Kept so that each helper BLL created per call points at the same database as this
            // instance.
            dbName = dbkey;
            dal = new WXSmallShopVisitRecentDal(dbkey);
        }


        #endregion

        /// <summary>
        /// Doubles each apostrophe so a value stays inside a single-quoted SQL literal; for example
        /// O'Neil becomes O''Neil, and null is returned unchanged.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 获取最近访问店铺列表
        /// <summary>
        /// 获取最近访问店铺列表
        /// </summary>
        /// <returns></returns>
        public List<Model.WXSmallShopInfo> ShopVisitList(string mId, string affId, string wxOpenId, float longitude, float latitude)
        {
            // Rows for this visitor are mapped onto WXSmallShopInfo, including the Distance value
            // that the next line sorts by.
            IList<Model.WXSmallShopInfo> shopList = DataTableHelper.DataTableToList<Model.WXSmallShopInfo>(dal.GetList(affId, wxOpenId, longitude, latitude));
            // Enrichment runs first, then the rows are ordered nearest first by ascending
            // Distance.
            return GetShopVisitList(mId, affId, wxOpenId, shopList).OrderBy(t => t.Distance).ToList();
        }
        /// <summary>
        /// 获取最近访问店铺列表
        /// </summary>
        /// <returns></returns>
        public List<Model.WXSmallShopInfo> GetShopVisitList(string mId, string affId, string wxOpenId, IList<Model.WXSmallShopInfo> shopList)
        {
            // Created before the empty check, so it is ready for the logo lookup in every loop
            // pass.
            companyBll = new CompanyDataBll(dbName);
            // An empty list skips enrichment entirely, but a null list still reaches the final
            // ToList, which throws ArgumentNullException, so callers must pass a list.
            if (shopList != null && shopList.Count > 0)
            {
                AuthorizedInfoBll authorBll = new AuthorizedInfoBll(dbName);
                CustomerDataBll customerBll = new CustomerDataBll(dbName);
                DistributionMemberBll disMemberBll = new DistributionMemberBll(dbName);
                DistributionCommission disBll = new DistributionCommission(dbName);
                DistributionLevel disLevelBll = new DistributionLevel(dbName);
                DistributionCommissionGrantBll disGrantBll = new DistributionCommissionGrantBll(dbName);
                // The authorization lookup below depends only on affId and wxOpenId, so each shop
                // in the list receives the same customer credentials and role data.
                foreach (var model in shopList)
                {
                    //查询是否为分销员
                    Model.AuthorizedInfo aModel = authorBll.GetModel(string.Format("[ManufacturersId] = '{0}' and [OpenId]='{1}' and Type = 1", SqlSafe(affId), SqlSafe(wxOpenId)));
                    // An authorization row with an empty CustomerId counts as no distributor, and
                    // the shop keeps its existing credentials and role text.
                    if (aModel != null && aModel.CustomerId != Guid.Empty)
                    {
                        Model.CustomerData cModel = customerBll.GetModel(aModel.CustomerId);
                        if (cModel != null)
                        {
                            model.SystemUserId = cModel.Id;
                            model.Account = cModel.Account;
                            model.Password = cModel.Password;
                            // The commission settings belong to the parent customer, while the
                            // member row below must be released and audited under that same
                            // parent.
                            Model.DistributionCommission dcModel = disBll.GetModel(string.Format(" CustomerId='{0}'", cModel.ParentId));
                            Model.DistributionMember memberModel = disMemberBll.GetModel(string.Format(" CustomerId='{0}' and QuarazoDataId='{1}' AND Release=1 AND AuditState=1 ", cModel.Id, cModel.ParentId));
                            // Both rows are required; if either is missing, the visitor gets the
                            // fixed ordinary-member label instead of a level and title.
                            if (memberModel != null && dcModel != null)
                            {
                                string title = dcModel.Title;
                                Model.DistributionLevel disLevelModel = disLevelBll.GetModel(memberModel.DistributionLevelId);
                                // A missing level yields only the title, so level "A" with title
                                // "B" gives "AB", and no level gives "B".
                                string levelName = disLevelModel != null ? disLevelModel.LevelName : string.Empty;
                                model.UserRoleStr = levelName + title;
                                // Only quarazoInCome is used from each GetSumAmount call; count
                                // and amount are written but never read.
                                int count = 0;
                                decimal amount = 0;
                                decimal quarazoInCome = 0;
                                // The filter limits totals to grants created at or after the
                                // member joined and excludes grants tied to the member's own
                                // customer id.
                                StringBuilder where = new StringBuilder();
                                where.AppendFormat(" CreateTime >='{0}' ", Convert.ToDateTime(memberModel.CreateTime).ToString("yyyy-MM-dd HH:mm:ss"));
                                where.AppendFormat(" and  CustomerId <> '{0}' ", cModel.Id);
                                // Mode 2's income total is stored as the settled amount, and mode
                                // 3's total, computed with the same filter, as the amount waiting
                                // to settle.
                                disGrantBll.GetSumAmount(memberModel.Id, memberModel.QuarazoDataId, where.ToString(), 2, out count, out amount, out quarazoInCome);
                                model.DisSettledAmount = quarazoInCome;
                                disGrantBll.GetSumAmount(memberModel.Id, memberModel.QuarazoDataId, where.ToString(), 3, out count, out amount, out quarazoInCome);
                                model.DisWaitSettleAmount = quarazoInCome;
                            }
                            else
                            {
                                model.UserRoleStr = "普通会员";
                            }
                        }
                    }
                    // Without an app logo file name, the URL comes from the company BLL;
                    // Guid.Parse throws FormatException here if mId is not a GUID.
                    if (string.IsNullOrEmpty(model.AppLogoImg))
                    {
                        model.LogoImgName = companyBll.GetAppLogoImgUrl(Guid.Parse(mId), model.CustomerId);
                    }
                    else
                    {
                        // Builds a relative path from the parts, so mId "m", CustomerId "c",
                        // ComPanyIdStr "p" and AppLogoImg "x.png" give "m/c/CompanyLogo/p/x.png".
                        model.LogoImgName = mId + "/" + model.CustomerId + "/CompanyLogo/" + model.ComPanyIdStr + "/" + model.AppLogoImg;
                    }
                }
            }
            return shopList.ToList();
        }
        #endregion

        #region 获取最近一次访问店铺记录
        /// <summary>
        /// 获取第一个进入店铺记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public Model.WXSmallShopVisitRecent GetFirstShopVisitRecord(string where)
        {
            List<Model.WXSmallShopVisitRecent> list = new List<Model.WXSmallShopVisitRecent>();
            // The where text is passed straight to the DAL; only the first mapped row is returned,
            // or null when the table is null or empty.
            var table = dal.GetFirstShopVisitRecord(where);
            if (table != null)
            {
                // DataTableToList is called without qualification, so it comes from the base model
                // class.
                list = DataTableToList(table);
            }
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            return list[0];
        }
        #endregion
        #region 根据店铺Id 获取单个进入店铺信息
        /// <summary>
        /// 根据店铺Id 获取单个进入店铺信息
        /// </summary>
        /// <returns></returns>
        public Model.WXSmallShopInfo GetShopModel(string mId, string affId, string wxOpenId, long shopId, float longitude, float latitude)
        {
            // Fetches view rows for a single shop id and runs the full enrichment, so the result
            // carries the same credentials, role and logo as list entries.
            IList<Model.WXSmallShopInfo> shopList = DataTableHelper.DataTableToList<Model.WXSmallShopInfo>(dal.GetViewList(shopId, longitude, latitude));
            List<Model.WXSmallShopInfo> shopInfo = GetShopVisitList(mId, affId, wxOpenId, shopList);
            if (shopInfo == null || shopInfo.Count <= 0)
            {
                return null;
            }
            // Null signals that no view row exists for that shop id.
            return shopInfo[0];
        }
        #endregion
        #region 获取单个进入店铺信息
        /// <summary>
        /// 根据店铺Id 获取单个进入店铺信息
        /// </summary>
        /// <returns></returns>
        public Model.WXSmallShopInfo GetShopModel(string where, float longitude, float latitude)
        {

            // This overload resolves the shop by a raw condition and returns the view row without
            // enrichment, so credentials, role and logo stay as the view supplies them.
            Model.WXSmallShopInfo shopModel = new WXSmallShopInfo(dbName).GetModel(where);
            IList<Model.WXSmallShopInfo> shopList = new List<Model.WXSmallShopInfo>();
            if (shopModel != null)
            {
                shopList = DataTableHelper.DataTableToList<Model.WXSmallShopInfo>(dal.GetViewList(shopModel.Id, longitude, latitude));
            }
            if (shopList == null || shopList.Count <= 0)
            {
                return null;
            }
            return shopList[0];
        }
        #endregion

        #region 获取最近两条访问店铺列表
        /// <summary>
        /// 获取最近两条访问店铺列表
        /// </summary>
        /// <returns></returns>
        public List<Model.WXSmallShopInfo> TwoShopVisitList(string mId, string affId, string wxOpenId, float longitude, float latitude, List<long> filterShopIds,string phone=null)
        {
            CustomerData cBll =new CustomerData(dbName);
            // The list is already filtered by filterShopIds and ordered by most recent UpdateTime.
            IList<Model.WXSmallShopInfo> list = RecentShopVisitList(mId, affId, wxOpenId, longitude, latitude, filterShopIds);
            IList<Model.WXSmallShopInfo> wlist = new List<Model.WXSmallShopInfo>();
            // Without a phone, the two most recent shops are taken as they are.
            if (string.IsNullOrEmpty(phone))
            {
                //父店铺
                wlist= list.Take(2).ToList();
            }
            else
            {
                //分享记录的首页
                string where = string.Empty;
                foreach (Model.WXSmallShopInfo model in list)
                {
                    // After two matches, the loop keeps iterating but performs no further lookups,
                    // so at most two shops are kept, in recency order.
                    if (wlist.Count < 2)
                    {
                        where = string.Format("LinkmanPhone = '{0}' and ParentId ='{1}'", SqlSafe(phone), model.CustomerId);
                        // A shop is kept only if some customer has this phone and the shop's owner
                        // as parent; that customer's credentials are copied onto the shop.
                        Model.CustomerData cModel = cBll.GetModel(where);
                        if (cModel != null)
                        {
                            model.Account = cModel.Account;
                            model.Password = cModel.Password;
                            wlist.Add(model);
                        }
                     }
                }
            }
            // The final enrichment can overwrite the copied Account and Password when the open id
            // maps to an authorized customer.
            return GetShopVisitList(mId, affId, wxOpenId, wlist);
        }
        #endregion
        #region 获取商城列表
        /// <summary>
        /// 获取商城列表
        /// </summary>
        /// <returns></returns>
        public IList<Model.WXSmallShopInfo> RecentShopVisitList(string mId, string affId, string wxOpenId, float longitude, float latitude, List<long> filterShopIds)
        {
            // filterShopIds must not be null because Contains is called on it; excluded ids are
            // dropped before sorting newest first.
            return DataTableHelper.DataTableToList<Model.WXSmallShopInfo>(dal.GetList(affId, wxOpenId, longitude, latitude)).Where(x => !filterShopIds.Contains(x.Id)).OrderByDescending(x => x.UpdateTime).ToList();
        }
        #endregion
        #region 此方法用于获取第一个店铺与第一个店铺的上级店铺MetalShop
        /// <summary>
        /// 此方法用于获取第一个店铺与第一个店铺的上级店铺MetalShop
        /// </summary>
        /// <returns></returns>
        public List<Model.WXSmallShopInfo> GetSwithVisitList(string mId, string affId, string wxOpenId, float longitude, float latitude, List<long> filterShopIds, string phone)
        {
            CustomerData cBll = new CustomerData(dbName);
            WXSmallShopInfoBll shopBll = new WXSmallShopInfoBll(dbName);
            //选取跳转出的第一个店铺数据。
            IList<Model.WXSmallShopInfo> list = RecentShopVisitList(mId, affId, wxOpenId, longitude, latitude, filterShopIds);
            // Stays empty when there are no recent shops or no customer matches, and an empty list
            // then goes through enrichment and is returned.
            List<Model.WXSmallShopInfo> NEWwlist = new List<Model.WXSmallShopInfo>();
            if (list != null && list.Count > 0)
            {
                //第一个进入的店铺数据。
                Model.WXSmallShopInfo model = list.FirstOrDefault();
                //查询第一个店铺的账号信息，共享会员为第一个自有账号。
                string where = string.Format("LinkmanPhone = '{0}' and ParentId ='{1}'", SqlSafe(phone), model.CustomerId);
                //根据phone和第一个店铺的CustomerId查询AccountType，如果是独立商城，则进入的是上级商城账号，如果是普通账号，它可能是猖獗商户，也可能是共享商户。
                Model.CustomerData cModel = cBll.GetModel(where);
                if (cModel != null)
                {
                    // AccountType 6 puts the visited shop first as the visitor's own shop, then
                    // looks two levels up: the customer's parent, then the shop owned by that
                    // parent's parent.
                    if (cModel.AccountType == 6)
                    {
                        model.Account = cModel.Account;
                        model.Password = cModel.Password;
                        //我自己的账户信息。
                        model.ShopFlag = "oneselfShop";
                        NEWwlist.Add(model);

                        Model.WXSmallShopInfo infoModel = null;

                        Guid patentId = cModel.ParentId;

                        // The parent customer supplies the credentials attached to the upper shop
                        // below.
                        Model.CustomerData customerModel = cBll.GetModel(patentId);

                        //我的上级商户账户信息
                        if (customerModel != null)
                        {

                            infoModel = shopBll.GetModel(string.Format("CustomerId= '{0}'", customerModel.ParentId));
                            if (infoModel != null)
                            {
                                infoModel.Account = customerModel.Account;
                                infoModel.Password = customerModel.Password;
                                infoModel.ShopFlag = "parentShop1";
                                // Loaded with full enrichment so that distance and logo match the
                                // list entries; the flag and credentials are then reapplied to the
                                // fresh object.
                                Model.WXSmallShopInfo wxModel = GetShopModel(mId, affId, wxOpenId, infoModel.Id, longitude, latitude);
                                wxModel.ShopFlag = infoModel.ShopFlag;
                                wxModel.Account = infoModel.Account;
                                wxModel.Password = infoModel.Password;
                                NEWwlist.Add(wxModel);
                            }
                        }
                    }
                    else if (cModel.IsMultiLevel)
                    {
                        //如果该店铺供应链层级的上级是共享商户切账号不是1
                        Model.WXSmallShopInfo infoModel = null;
                        //查询共享会员的账号信息,而且必须与他的会员账户ID要和我的一样。
                        Model.CustomerData patentModel = cBll.GetModel(" Account='" + SqlSafe(cModel.Account) + "-Share' ");
                        //如果共享账号存在那么就承认了他的身份是我的下线带货商户。
                        if (patentModel != null)
                        {
                            // The own shop is the one whose CustomerId is the matched customer's
                            // id, not the visited shop.
                            infoModel = shopBll.GetModel(string.Format("CustomerId= '{0}'", cModel.Id));
                            if (infoModel != null)
                            {
                                infoModel.Account = patentModel.Account;
                                infoModel.Password = patentModel.Password;
                                infoModel.ShopFlag = "oneselfShop";
                                Model.WXSmallShopInfo wxModel = GetShopModel(mId, affId, wxOpenId, infoModel.Id, longitude, latitude);
                                wxModel.ShopFlag = infoModel.ShopFlag;
                                wxModel.Account = infoModel.Account;
                                wxModel.Password = infoModel.Password;
                                NEWwlist.Add(wxModel);
                            }

                        }


                        //父店铺信息
                        model.Account = cModel.Account;
                        // The visited shop is appended last as the parent entry, so when both are
                        // present the own shop comes first.
                        model.Password = cModel.Password;
                        model.ShopFlag = "parentShop1";
                        NEWwlist.Add(model);
                    }
                }
            }
            // Entries already enriched by GetShopModel are enriched again here, and this pass can
            // replace their Account and Password.
            return GetShopVisitList(mId, affId, wxOpenId, NEWwlist);
        }
        #endregion
    }
}
