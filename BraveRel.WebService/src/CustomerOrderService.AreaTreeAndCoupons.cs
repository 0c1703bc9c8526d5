/*
 * Serves geographic area menus and customer coupons as JSON strings. Area methods load flat
 * released area records for a manufacturer and nest them by their Parent id. Root records have
 * Parent 0. One builder uses typed objects and Json.NET. The other concatenates JSON text and
 * calls checkMenuChinld once per node. Coupon methods resolve a mall database name from mid
 * through AccountBll.GetDbName, call CouponBll on that database and format the coupons with
 * BindCouponList. They wrap the outcome in a ReturnData. Exceptions go to ExceptionHandler, and
 * the ReturnData is serialized whatever fields were set before the failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.BLL;
using Newtonsoft.Json;
using BraveRel.Model;
using BraveRel.BLL.Report;
using System.Data;
using BraveRel.Comm;
using BraveRel.Model.Enum;
using Coupon = BraveRel.Model.Coupon;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {
        /// <summary>
        /// Builds the area tree in memory from one query and serializes it to a fixed depth of
        /// four: roots, children, grandchildren and great-grandchildren. Records deeper than that
        /// are never emitted. Siblings are sorted by OrderIndex at every level. Each level rescans
        /// the whole resultList for children, so cost grows with records times nodes. Returns an
        /// empty string when the manufacturer has no released areas.
        /// </summary>
        public string GetMenuStrWithArea(string dbkey, string ManufacturersId)
        {
            string MenuStr = string.Empty;
            // Single quotes are doubled so the id stays inside the SQL string literal, and null
            // becomes an empty string. For example, ab'c is sent as ab''c.
            string parames = string.Format(" [Release]=1 AND [ManufacturersId]='{0}' ", (ManufacturersId ?? string.Empty).Replace("'", "''"));
            var resultList = new BLL.AttributionAreaData(dbkey).GetModelList(parames);
            if (resultList == null || resultList.Count == 0)
            {
                return MenuStr;
            }
            attributionAreaReturnObj returnobj = new attributionAreaReturnObj();
            var listMenu = new List<attributionAreaObj>();
            // Only records with Parent 0 start the tree. A record whose Parent points to an id
            // missing from resultList is never reached.
            foreach (var item in resultList.Where(a => a.Parent == 0).OrderBy(a => a.OrderIndex).ToList())
            {
                var childList = resultList.Where(a => a.Parent == item.Id).OrderBy(a => a.OrderIndex).ToList();
                bool existsChildList = childList.Count != 0;
                attributionAreaObj parent = new attributionAreaObj();
                parent.id = item.IdStr;
                parent.name = item.Name;
                parent.levelNum = item.LevelNum.ToString();
                // release carries bool.ToString() text, "True" or "False". "True" here means the
                // node has at least one child in resultList, not that the record is released.
                parent.release = existsChildList.ToString();
                List<attributionAreaObj> listParent = new List<attributionAreaObj>();
                if (existsChildList)
                {
                    foreach (var childitem in childList)
                    {
                        var childList2 = resultList.Where(a => a.Parent == childitem.Id).OrderBy(a => a.OrderIndex).ToList();
                        bool existsChildList2 = childList2.Count != 0;
                        attributionAreaObj childMenu = new attributionAreaObj();
                        childMenu.id = childitem.IdStr;
                        childMenu.name = childitem.Name;
                        childMenu.levelNum = childitem.LevelNum.ToString();
                        childMenu.release = existsChildList2.ToString();
                        List<attributionAreaObj> listMenu2 = new List<attributionAreaObj>();
                        if (existsChildList2)
                        {
                            foreach (var childitem2 in childList2)
                            {
                                var childList3 = resultList.Where(a => a.Parent == childitem2.Id).OrderBy(a => a.OrderIndex).ToList();
                                bool existsChildList3 = childList3.Count != 0;
                                attributionAreaObj childMenu2 = new attributionAreaObj();
                                childMenu2.id = childitem2.IdStr;
                                childMenu2.name = childitem2.Name;
                                childMenu2.levelNum = childitem2.LevelNum.ToString();
                                childMenu2.release = existsChildList3.ToString();
                                List<attributionAreaObj> level3List = new List<attributionAreaObj>();
                                if (existsChildList3)
                                {
                                    foreach (var childitem3 in childList3)
                                    {
                                        attributionAreaObj childitem3Obj = new attributionAreaObj();
                                        childitem3Obj.id = childitem3.IdStr;
                                        childitem3Obj.name = childitem3.Name;
                                        childitem3Obj.levelNum = childitem3.LevelNum.ToString();
                                        // Fourth-level nodes are always reported as "False" with
                                        // an empty menus list, even when the data holds children
                                        // under them.
                                        childitem3Obj.release = false.ToString();
                                        childitem3Obj.menus = new List<attributionAreaObj>();
                                        level3List.Add(childitem3Obj);
                                    }
                                }
                                childMenu2.menus = level3List;
                                listMenu2.Add(childMenu2);
                            }
                        }
                        childMenu.menus = listMenu2;
                        listParent.Add(childMenu);
                    }
                }
                parent.menus = listParent;
                listMenu.Add(parent);
            }
            returnobj.menus = listMenu;
            // The serialized shape is an object whose menus array holds nodes with id, name,
            // levelNum, release and a nested menus array.
            MenuStr = JsonConvert.SerializeObject(returnobj);
            return MenuStr;
        }

        /// <summary>
        /// Returns the direct released children of one parent for one manufacturer, sorted by
        /// OrderIndex in memory. It serializes the full model records rather than the menu node
        /// shape. An empty string means no children were found.
        /// </summary>
        string ICustomerOrder.GetChildAreaList(string dbkey, string AreaParentId, string ManufacturersId)
        {
            // Both values are quote-escaped like the other area filters before being placed in the
            // WHERE text.
            var childAreaList = new BLL.AttributionAreaData(dbkey).GetModelList(string.Format(" Parent='{0}' and ManufacturersId='{1}' and Release=1", (AreaParentId ?? string.Empty).Replace("'", "''"), (ManufacturersId ?? string.Empty).Replace("'", "''"))).OrderBy(a => a.OrderIndex).ToList();
            if (childAreaList != null && childAreaList.Count > 0)
            {
                return JsonConvert.SerializeObject(childAreaList);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns true when at least one released area has AreaId as its Parent. Each call runs
        /// its own database query, and the filter does not include ManufacturersId.
        /// </summary>
        public bool checkMenuChinld(string dbkey, string AreaId)
        {
            var childAreaList = new BLL.AttributionAreaData(dbkey).GetModelList(string.Format(" Parent='{0}' and Release=1", (AreaId ?? string.Empty).Replace("'", "''")));
            if (childAreaList != null && childAreaList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the same kind of menu JSON by string concatenation, with unlimited depth through
        /// TableToTreeJson. Each root's release value comes from checkMenuChinld. That is a
        /// separate database query per node, so a tree of n nodes costs n extra queries beyond the
        /// initial load.
        /// </summary>
        private string GetMenuStr(string dbkey, string ManufacturersId)
        {
            Account accountModel = new Account();
            string JsonString = string.Empty;
            string parames = string.Format(" manufacturersId='{0}'  and Release=1", (ManufacturersId ?? string.Empty).Replace("'", "''"));
            var resultList = new BLL.AttributionAreaData(dbkey).GetModelList(parames);
            if (resultList == null || resultList.Count == 0)
            {
                return JsonString;
            }
            // Roots are records with Parent 0, ordered by OrderIndex, as in GetMenuStrWithArea.
            List<Model.AttributionAreaData> root = resultList.Where(o => o.Parent == 0).OrderBy(o => o.OrderIndex).ToList();
            if (root != null && root.Count > 0)
            {
                JsonString += @"{ ""menus"":[ ";
            }
            else
                JsonString += @"{ ""menus"":[ ";
            foreach (Model.AttributionAreaData item in root)
            {
                long id = item.Id;
                string title = item.Name;
                bool isleaf = checkMenuChinld(dbkey, id.ToString());

                string levelNum = item.LevelNum.ToString();


                JsonString += "{";
                // The root name is placed into the JSON text as it stands. release is "True" when
                // checkMenuChinld found released children.
                JsonString += string.Format(@"""id"":""{0}"",""levelNum"":""{1}"",""name"":""{2}"",""release"":""{3}""", id, levelNum, title, isleaf);
                // TableToTreeJson always appends a leading comma and a menus array, so every root
                // object contains a comma before it is closed.
                JsonString += TableToTreeJson(dbkey, resultList, id);
                JsonString += "},";
            }
            // Strips the trailing "}," left by the last root. Remove starts one character before
            // the last comma, so both characters go. For example, ...[]}, becomes ...[] and the
            // "}]}" appended next restores the closing brace and closes the array and outer
            // object.
            if (JsonString.LastIndexOf(",") > 0)
            {
                JsonString = JsonString.Remove(JsonString.LastIndexOf(",") - 1);
            }
            if (root != null && root.Count > 0)
            {
                JsonString += "}]}";
            }
            else

                JsonString += "}]}";
            return JsonString;
        }

        /// <summary>
        /// Recursively emits ,"menus":[...] for the records in categoryList whose Parent equals
        /// parentId, sorted by OrderIndex. Each child object gets id, levelNum, name and release,
        /// followed by its own nested menus from the recursive call. Recursion stops at records
        /// with no children, which produce ,"menus":[]. The output starts with a comma because
        /// callers insert it after the last property of the parent object.
        /// </summary>
        public string TableToTreeJson(string dbkey, List<Model.AttributionAreaData> categoryList, long parentId)
        {
            StringBuilder sb = new StringBuilder();

            var rows = categoryList.Where(o => o.Parent == parentId).OrderBy(o => o.OrderIndex).ToList();
            sb.Append(",\"menus\":[");
            foreach (Model.AttributionAreaData dr in rows)
            {
                // Double quotes are backslash-escaped so an id, level or name containing a quote
                // does not end the JSON string early.
                string id = dr.Id.ToString().Replace("\"", "\\\"");
                // release again comes from a separate database query through checkMenuChinld, not
                // from categoryList.
                bool isleaf = checkMenuChinld(dbkey, dr.Id.ToString());

                sb.Append("{");
                sb.AppendFormat("\"id\":\"{0}\",", dr.Id.ToString().Replace("\"", "\\\""));
                sb.AppendFormat("\"levelNum\":\"{0}\",", dr.LevelNum.ToString().Replace("\"", "\\\""));
                sb.AppendFormat("\"name\":\"{0}\",", dr.Name.ToString().Replace("\"", "\\\""));
                sb.AppendFormat(@"""release"":""{0}""", isleaf);
                // The nested call returns text ending in "]", so the trailing-comma trim only acts
                // on text that ends in a comma.
                sb.Append(TableToTreeJson(dbkey, categoryList, dr.Id).TrimEnd(new char[] { ',' }));
                sb.Append("},");
            }
            // Drops the comma after the last child object so the array closes cleanly. With no
            // children the text stays ,"menus":[ and becomes ,"menus":[] after the next line.
            if (sb.ToString().EndsWith(","))
            {
                sb.Remove(sb.Length - 1, 1);
            }
            sb.Append("]");
            return sb.ToString();
        }
        #region 订单关联优惠劵
        /// <summary>
        /// 绑定优惠券类型、输出3位小数
        /// </summary>
        /// <param name="couponList"></param>
        /// <returns></returns>
        private IList<Coupon> BindCouponList(IList<Coupon> couponList)
        {
            // The list is modified in place and the same instance is returned. Callers can assign
            // either reference.
            var typeList = Comm.EnumData.EnumToList<CouponTypeEnum>();
            for (int i = 0; i < couponList.Count; i++)
            {
                // Matches the coupon's numeric Type against the enum's value list and casts the
                // matched value back to CouponTypeEnum. Its description then forms the display
                // name.
                var type = (CouponTypeEnum)typeList.Where(x => x.EnumValue == couponList[i].Type).FirstOrDefault().EnumValue;
                couponList[i].TypeName = Comm.EnumData.GetEnumDescription(type) + "券";
                // NominalValue, Discount and Threshold are each passed through Transform.Round
                // with 2 as the digit count.
                couponList[i].NominalValue = Comm.Transform.Round(couponList[i].NominalValue, 2);
                couponList[i].Discount = Comm.Transform.Round(couponList[i].Discount, 2);
                couponList[i].Threshold = Comm.Transform.Round(couponList[i].Threshold, 2);
            }
            return couponList;
        }

        /// <summary>
        /// 优惠劵中心，根据条件获取优惠劵可领取列表
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetCouponCenterList(string mid, string quarazoDataId, string customerId, int state, int pagesize, int pageindex)
        {
            ReturnData result = new ReturnData();
            try
            {
                StringBuilder strWhere = new StringBuilder();
                strWhere.Append("PutType=0 ");
                string dbName = string.Empty;
                // A missing mid, or one TransGuid turns into Guid.Empty, leaves dbName empty, and
                // CouponBll is then created with an empty name.
                if (!string.IsNullOrEmpty(mid) && Transform.TransGuid(mid) != Guid.Empty)
                {
                    dbName = new AccountBll().GetDbName(Guid.Parse(mid));//根据商城id获取商城数据库名称
                }
                int recordCount = 0;
                // Guid.Parse throws on a malformed quarazoDataId or customerId. The catch below
                // then logs the error and the empty ReturnData is returned.
                IList<Coupon> couponlist = new CouponBll(dbName).GetCustomerLeadCouponList(Guid.Parse(quarazoDataId), Guid.Parse(customerId), "", string.Empty, pagesize, pageindex, out recordCount);
                // With no coupons, Result, ReturnObj and ReturnObj2 are left at their defaults.
                if (couponlist != null && couponlist.Count > 0)
                {
                    result.Result = true;
                    result.ReturnObj = BindCouponList(couponlist);
                    result.ReturnObj2 = recordCount;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 获取自己的优惠劵列表
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetCouponList(string mid, string quarazoDataId, string customerId, int state, int pagesize, int pageindex)
        {
            ReturnData result = new ReturnData();
            try
            {
                StringBuilder strWhere = new StringBuilder();
                //state = 0 代表可领取的优惠劵，1表示已领取，2表示领取都超时或用完的券
                if (state == 0)
                {
                    strWhere.Append(" NoUseQty>0 ");
                }
                if (state == 1)
                {
                    strWhere.Append(" UseQty>0 ");
                }
                if (state == 2)
                {
                    strWhere.Append(" (ExpiredQty>0 OR DisableQty>0) ");
                }
                string dbName = string.Empty;
                // Unlike the other coupon methods, mid is only checked for emptiness. A non-empty
                // mid that is not a GUID makes Guid.Parse throw and ends in the catch.
                if (!string.IsNullOrEmpty(mid))
                {
                    dbName = new AccountBll().GetDbName(Guid.Parse(mid));//根据商城id获取商城数据库名称
                }
                int recordCount = 0;
                // The built filter text is passed as the fourth argument, together with the paging
                // values and the out total count.
                IList<Coupon> couponlist = new CouponBll(dbName).GetCustomerCouponList(Guid.Parse(quarazoDataId), Guid.Parse(customerId), 0, strWhere.ToString(), string.Empty, pagesize, pageindex, out recordCount);
                if (couponlist != null && couponlist.Count > 0)
                {
                    result.Result = true;
                    result.ReturnObj = BindCouponList(couponlist);
                    result.ReturnObj2 = recordCount;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 自动弹窗的优惠劵,只要弹过一次就不在弹出
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="popupSource"></param>
        /// <returns></returns>
        string ICustomerOrder.AutoCoupon(string mid, string quarazoDataId, string customerId, int popupSource)
        {
            ReturnData result = new ReturnData();
            try
            {
                string dbName = string.Empty;
                if (!string.IsNullOrEmpty(mid) && Transform.TransGuid(mid) != Guid.Empty)
                {
                    dbName = new AccountBll().GetDbName(Guid.Parse(mid));//根据商城id获取商城数据库名称
                }
                CouponBll bll = new CouponBll(dbName);
                IList<Coupon> couponlist = bll.GetAutoPopupCouponList(Guid.Parse(quarazoDataId), Guid.Parse(customerId), popupSource);
                if (couponlist != null && couponlist.Count > 0)
                {
                    result.Result = true;
                    // Ids are joined with commas and split again, which yields the same id strings
                    // as an array. For example, ids a and b become "a,b" and then { "a", "b" }.
                    var array = couponlist.Select(o => o.IdStr);
                    string couponArray = string.Join(",", array.ToArray());
                    bll.SetPopupedCoupons(Guid.Parse(quarazoDataId), Guid.Parse(customerId), popupSource, couponArray.Split(','));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取弹窗优惠劵
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerid"></param>
        /// <param name="popupSource"> 该弹窗来源，0 表示首次推广，1 表示二次推广</param>
        /// <returns></returns>
        string ICustomerOrder.GetPopupCouponList(string mid, string quarazoDataId, string customerid, int popupSource)
        {
            ReturnData result = new ReturnData();
            try
            {
                string dbName = string.Empty;
                if (!string.IsNullOrEmpty(mid) && Transform.TransGuid(mid) != Guid.Empty)
                {
                    dbName = new AccountBll().GetDbName(Guid.Parse(mid));//根据商城id获取商城数据库名称
                }
                CouponBll bll = new CouponBll(dbName);
                IList<Coupon> couponlist = bll.GetPopupCouponList(Guid.Parse(quarazoDataId), Guid.Parse(customerid), popupSource);
                if (couponlist != null && couponlist.Count > 0)
                {

                    result.Result = true;
                    result.ReturnObj = BindCouponList(couponlist);
                    // The inner try keeps a failure in SetPopupedCoupons from affecting the
                    // response. Result and ReturnObj are already set, so the caller still receives
                    // the coupon list while the error is logged.
                    try
                    {
                        var array = couponlist.Select(o => o.IdStr);
                        string couponArray = string.Join(",", array.ToArray());
                        bll.SetPopupedCoupons(Guid.Parse(quarazoDataId), Guid.Parse(customerid), popupSource, couponArray.Split(','));
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取购物车商品可使用的优惠劵集合 商品信息详情专用
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetProductCouponList(string mid, string quarazoDataId, string customerId, string productId)
        {
            ReturnData result = new ReturnData();
            try
            {
                string dbName = string.Empty;
                if (!string.IsNullOrEmpty(mid) && Transform.TransGuid(mid) != Guid.Empty)
                {
                    dbName = new AccountBll().GetDbName(Guid.Parse(mid));//根据商城id获取商城数据库名称
                }
                int count = 0;
                // A coupon qualifies when its State is normal or NoUseQty is above zero, and
                // either TotalLeadQty is below TotalQty or LeadQty is above zero.
                string strWhere = string.Format(" (State={0} or NoUseQty > 0) and (TotalLeadQty < TotalQty or LeadQty > 0)", (int)CouponStateEnum.normal);
                var couponlist = new CouponBll(dbName).GetProductCouponList(Guid.Parse(quarazoDataId), Guid.Parse(customerId), productId, strWhere, string.Empty, 0, 0, out count);
                if (couponlist != null && couponlist.Count > 0)
                {
                    result.Result = true;
                    result.ReturnObj = BindCouponList(couponlist);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>    
        /// 客户端优惠劵领取
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataid"></param>
        /// <param name="customerid"></param>
        /// <param name="couPonid"></param>
        /// <param name="isMultiple">是否批量领取</param>
        /// <returns></returns>
        string ICustomerOrder.LeadCoupon(string mid, string quarazoDataid, string customerid, string couPonid, bool isMultiple)
        {
            ReturnData result = new ReturnData();
            try
            {
                if (! string.IsNullOrEmpty(mid) && ! string.IsNullOrEmpty(couPonid) && ! string.IsNullOrEmpty(quarazoDataid))
                {
                    IList<Coupon> couponlist = new List<Coupon>();
                    string dbName = string.Empty;
                    if (! string.IsNullOrEmpty(mid))
                    {
                        dbName = new AccountBll().GetDbName(Guid.Parse(mid));//根据商城id获取商城数据库名称
                    }
                    // A single id gains a trailing comma before splitting. For example, "x"
                    // becomes "x," and splits into { "x", "" }, so LeadCoupons receives an empty
                    // trailing entry.
                    if (! couPonid.Contains(','))
                    {
                        couPonid = couPonid + ",";
                    }
                    string[] couponArray = couPonid.Split(',');
                    couponlist = new CouponBll(dbName).LeadCoupons(Guid.Parse(quarazoDataid), Guid.Parse(customerid), couponArray);
                    // In single mode the first returned coupon supplies State from PutType,
                    // ReturnObj from LeadQty and ReturnObj2 from AlreadyLeadQty.
                    if (! isMultiple)
                    {  //单个领取
                        if (couponlist != null && couponlist.Count > 0)
                        {
                            result.State = couponlist[0].PutType;
                            result.Result = true;
                            result.ReturnObj = couponlist[0].LeadQty;
                            result.ReturnObj2 = couponlist[0].AlreadyLeadQty;
                        }
                    }
                    else
                    {
                        // In batch mode only Result is set, true when LeadCoupons returned at
                        // least one coupon.
                        result.Result = couponlist != null && couponlist.Count > 0 ? true : false;
                        //按照 领取  多个优惠劵
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }


        /// <summary>
        /// 获取顾客当前可领取的优惠卷张数
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cusotmerId"></param>
        /// <returns></returns>
        public int GetCoupPonleadQty(string mid, string cusotmerId)
        {
            try
            {
                string dbName = new AccountBll().GetDbName(Guid.Parse(mid));
                Model.CustomerData customer = new BLL.CustomerData(dbName).GetModel(Guid.Parse(cusotmerId));
                var bll = new CouponBll(dbName);
                return bll.GetNoLeadQty(customer.ParentId, customer.Id);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// Lists coupons for an order being confirmed. The order and its product lines are
        /// deserialized from JSON. Unless isMancOrder is true, each line is tagged with the
        /// wholesale sales-presell that applies to it. The tagged lines then go to
        /// GetOrderCouponList.
        /// </summary>
        public string GetConfimOrderCoupList(string mid, string quarazoDataId, string orderJson, string order_productJson, bool isMancOrder, bool IsSeachNoStartSalesPresell)
        {
            ReturnData result = new ReturnData();
            try
            {
                string dbName = new AccountBll().GetDbName(Guid.Parse(mid));
                SalesPresellBll spBll = new SalesPresellBll(dbName);
                List<Model.Order_product_mid> order_pro = null;
                Model.OrderData order = null;
                if (!string.IsNullOrEmpty(orderJson))
                {
                    order = JsonConvert.DeserializeObject<Model.OrderData>(orderJson);
                }

                if (!string.IsNullOrEmpty(order_productJson))
                {
                    order_pro = JsonConvert.DeserializeObject<List<Model.Order_product_mid>>(order_productJson);
                }
                // This loop reads order.CustomerId and iterates order_pro. An empty orderJson or
                // order_productJson leaves them null, which throws here and is caught below.
                if (!isMancOrder)
                {
                    foreach (Model.Order_product_mid item in order_pro)
                    {
                        // IsSeachNoStartSalesPresell widens the accepted presell states from
                        // Normal alone to Normal plus NoStart. The other arguments are identical
                        // in both branches.
                        var sp = IsSeachNoStartSalesPresell ? spBll.GetStartSalesPresell(Guid.Parse(quarazoDataId), order.CustomerId, item.ProductId, new List<int>() { (int)Model.Enum.SalesPresellTypeEnum.Wholesale }, Model.Enum.ApplyToEnum.All, new List<int> { (int)Model.Enum.SalesPresellStateEnum.Normal, (int)Model.Enum.SalesPresellStateEnum.NoStart }, false) : spBll.GetStartSalesPresell(Guid.Parse(quarazoDataId), order.CustomerId, item.ProductId, new List<int>() { (int)Model.Enum.SalesPresellTypeEnum.Wholesale }, Model.Enum.ApplyToEnum.All, new List<int> { (int)Model.Enum.SalesPresellStateEnum.Normal }, false);
                        if (sp != null)
                        {
                            // The presell id and IsAcross flag are written onto the product line
                            // so GetOrderCouponList receives them with the line.
                            item.SalesPresellId = sp.Id;
                            item.IsAcross = sp.IsAcross;
                        }
                    }
                }

                var coupons = new CouponBll(dbName).GetOrderCouponList(Guid.Parse(quarazoDataId), order, order_pro);
                if (coupons != null && coupons.Count > 0)
                {
                    result.Result = true;
                    result.ReturnObj = BindCouponList(coupons);
                    // State carries how many returned coupons are usable. For example, five
                    // coupons with three marked IsUsable give State 3, while ReturnObj still holds
                    // all five.
                    result.State = coupons.Where(a => a.IsUsable).ToList().Count;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Only resolves the database name from mid and then returns the default ReturnData. An
        /// unparsable mid is logged through the catch.
        /// </summary>
        public string SetOrderCoupon(string mid, string affidataId, string conPonid, string customerId)
        {
            ReturnData result = new ReturnData();
            try
            {
                string dbName = new AccountBll().GetDbName(Guid.Parse(mid));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 填写自提点信息
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <param name="disMemberId"></param>
        /// <param name="paramJson"></param>
        /// <returns></returns>
        public string SaveDisMemberShopInfo(string mid, string affidataId, string disMemberId, string paramJson)
        {
            ReturnData result = new ReturnData();
            try
            {
                AccountBll accBll = new AccountBll();
                DistributionMemberBll disMemBll = new DistributionMemberBll(accBll.GetDbName(Transform.TransGuid(mid)));
                DisMemberShopInfo model = null;

                // A missing id, or one that converts to 0, returns at once with Result false and a
                // message.
                if (string.IsNullOrEmpty(disMemberId) || Transform.TransInt64(disMemberId) == 0)
                {
                    result.Result = false;
                    result.Message = "页面参数传递错误";
                    return JsonConvert.SerializeObject(result);
                }

                Model.DistributionMember disMem = disMemBll.GetModel(Transform.TransInt64(disMemberId));

                if (!string.IsNullOrEmpty(paramJson))
                {
                    model = JsonConvert.DeserializeObject<DisMemberShopInfo>(paramJson);
                }

                // If the member is not found or paramJson is empty, nothing is updated and Result
                // keeps its default.
                if (disMem != null && model != null)
                {
                    disMem.SelfShopLinkmanName = model.LinkManName;
                    disMem.SelfShopLinkmanPhone = model.LinkManPhone;
                    disMem.SelfShopName = model.shopName;
                    // Only the link man name, link man phone and shop name are copied. Result
                    // reflects whatever Update reports.
                    result.Result = disMemBll.Update(disMem);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // On any exception Result is set to false explicitly before the response is
                // serialized.
                result.Result = false;
            }
            return JsonConvert.SerializeObject(result);
        }
    }
}
