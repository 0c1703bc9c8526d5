/*
 * Builds distribution-sales data for the customer-order service: per-product commission figures
 * and monthly sale counts, a member's commission rules, rule descriptions, distribution-centre
 * totals, order counts and sums over a date range, and paged distribution order lists. Each entry
 * point first turns mid into a database name through AccountBll and passes that name to every BLL
 * object it creates. Filters are built as SQL WHERE fragments in strings and handed to those BLLs,
 * which run the queries. Results go back as JSON strings, or as a ReturnData from the private
 * GetDistriRuleSale. Every method except CheckCommission catches exceptions, passes them to
 * ExceptionHandler and then returns an empty string or a default result.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {
        /// <summary>
        /// Works out commission figures for each product rule and this month's sale counts. The
        /// price used starts as the argument, is replaced by the live price for an active diversion
        /// live broadcast, and then by the promotion price when one applies. ReturnObj holds one
        /// dictionary per commission rule and ReturnObj2 holds one SaleCount dictionary per sales
        /// row.
        /// </summary>
        private ReturnData GetDistriRuleSale(string mid, string pid, string quarazoDataId,string customerId, bool isSale, decimal price, long liveId, bool IsSeachNoStartSalesPresell)
        {
            // Set only when a diversion live broadcast in state 1 or 3 applies; like isSale, it
            // decides whether commissions are recomputed from price.
            bool flag = false;
            ReturnData result = new ReturnData();
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
            List<Dictionary<string, string>> list2 = new List<Dictionary<string, string>>();
            try
            {
                string dbNameByMasterId = new AccountBll().GetDbName(Guid.Parse(mid));
                // Quotes are stripped before splitting. Only entries that Transform.TransInt64
                // turns into a value above zero are kept, joined without quotes for a numeric IN
                // list; for example "12, 0,34" gives "12,34,", which the trim below makes "12,34".
                string[] array = pid.Trim().Replace("\"", "").Split(new[] { ',' });
                string text = string.Empty;
                for (int i = 0; i < array.Length; i++)
                {
                    if (Transform.TransInt64(array[i]) > 0)
                    {
                        text = text + array[i].Trim() + ",";
                    }
                }
                // Drops the trailing comma. When no entry is valid, text stays empty and the IN
                // list below is empty.
                if (text.Contains(','))
                {
                    text = text.Substring(0, text.Length - 1);
                }

                if (liveId > 0)
                {
                    // The live price only counts for a diversion live whose State is 1 or 3; any
                    // other live leaves price and flag unchanged.
                    var model = new LiveBroadcastBll(dbNameByMasterId).GetModel(liveId);
                    if (model != null && model.IsDiversionLive == true)
                    {
                        if (model.State == 1 || model.State == 3)
                        {
                            flag = true;
                            //价格
                            var liveBll = new BLL.LiveProduct(dbNameByMasterId);
                            var prouctId = Transform.TransInt64(pid);
                            // Finds the product row for this live by the live's Id and the product
                            // id, and takes its LivePrice when one exists.
                            var liveModel = liveBll.GetModel(string.Format("[LiveId] = '{0}' and [ProductId] = '{1}' ", model.Id, prouctId));
                            if (liveModel != null)
                            {
                                price = liveModel.LivePrice;
                            }
                        }
                    }
                }

                //促销活动
                if (array.Length == 1)
                {
                    // A promotion is looked up only when pid holds exactly one raw entry. Invalid
                    // entries count toward that length, so "12,x" skips the promotion.
                    Model.SalesPresell salesP = null;
                    if (IsSeachNoStartSalesPresell == true) //搜所没开始的限时促销
                    {
                        // With IsSeachNoStartSalesPresell set, the lookup is given the lists {0,1}
                        // and {3,1}; otherwise it gets {1} and {1}.
                        salesP = new SalesPresellBll(dbNameByMasterId).GetStartSalesPresell(Transform.TransGuid(quarazoDataId), Transform.TransGuid(customerId), Transform.TransInt64(array[0]), new List<int>() { 0, 1 }, ApplyToEnum.ALl, new List<int>() { 3, 1 }, false);
                    }
                    else
                    {
                        salesP = new SalesPresellBll(dbNameByMasterId).GetStartSalesPresell(Transform.TransGuid(quarazoDataId), Transform.TransGuid(customerId), Transform.TransInt64(array[0]), new List<int>() { 1 }, ApplyToEnum.ALl, new List<int>() { 1 }, false); //有没有开滩的促销
                    }
                    if (salesP != null)
                    {
                        // A found promotion replaces whatever isSale the caller passed. A type 3
                        // promotion in state 0 then sets it back to false, which keeps the current
                        // price.
                        isSale = true;
                        if (salesP.Type == 3 && salesP.State == 0) //阶梯促销是否可用
                        {
                            isSale = false;
                        }
                        if (isSale)
                        {
                            // Unit price is the promotion price divided by Conversion; for example
                            // 100 / 4 gives 25. A Conversion of zero throws, and the outer catch
                            // then returns the result without any lists.
                            price = salesP.PresellPrice / salesP.Conversion;
                        }
                    }
                }

                //分销销量
                StringBuilder sb = new StringBuilder();
                // Counts orders where ManufacturersId is quarazoDataId, OrderState is not 7 and
                // CreateTime falls in the current calendar month (datediff month equal to 0),
                // limited to the cleaned product ids.
                sb.Append(string.Format("  od.ManufacturersId='{0}'  and od.OrderState<>7   and datediff(month,CreateTime,getdate())=0  and  op.ProductId  in ({1})", Transform.TransGuid(quarazoDataId), text));
                DataTable dtProduct = new ProductDataBll(dbNameByMasterId).GetProductSale(quarazoDataId, 1, sb.ToString());
                var customerMode = new CustomerDataBll(dbNameByMasterId).GetModel(Transform.TransGuid(customerId));
                // Rules are only fetched when the customer record exists; otherwise disList is
                // null and the first list stays empty.
                IList<Model.DistributionCommission> disList = customerMode != null ? new DistributionCommissionBll(dbNameByMasterId).GetDistributionProductIncome(text, Guid.Parse(quarazoDataId), customerMode.Id) : null;
                Model.DistributionCommission baseModel = null;
                // Only an approved (AuditState 1) and released member of this store counts. Its
                // level feeds the Type 1 rate and the sum check further down.
                Model.DistributionMember disMember = new BLL.DistributionMember(dbNameByMasterId).GetModel(string.Format("Release = 1 AND AuditState = 1  and customerId='{0}' and QuarazoDataId = '{1}'", Transform.TransGuid(customerId), Transform.TransGuid(quarazoDataId)));
                Model.DistributionLevel memberLevel = disMember != null ? new BLL.DistributionLevel(dbNameByMasterId).GetModel(string.Format(" Id='{0}' ", disMember.DistributionLevelId)) : null;
                // The store's released level-2 level supplies the second-tier rate for Type 1
                // rules, whatever the member's own level is.
                Model.DistributionLevel twoLevel = new BLL.DistributionLevel(dbNameByMasterId).GetModel(string.Format(" QuarazoDataId = '{0}' and LevelNum = 2 and  Release=1 ", Transform.TransGuid(quarazoDataId)));
                if (disList != null && disList.Count > 0)
                {
                    for (int i = 0; i < disList.Count; i++)
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        // The rule is looked up again by ProductId, so if several rules share a
                        // ProductId, every one of those iterations works on the first of them.
                        baseModel = disList.Where(s => s.ProductId == disList[i].ProductId).FirstOrDefault();
                        // When neither a promotion nor a live price applies, Income and Thrift
                        // keep the values that GetDistributionProductIncome returned.
                        if (isSale || flag)
                        {
                            // Percentage rule: a price of 200 with DisProductDiscount 10 gives
                            // Income 20. Thrift is given the same figure as Income, and Thrift2
                            // the same as Income2.
                            if (baseModel.ProductCommissionType == 1) //按比例
                            {
                                baseModel.Income = Transform.TransDecimal(price) * (baseModel.DisProductDiscount / 100);
                                baseModel.Income2 = Transform.TransDecimal(price) * (baseModel.DisProductDiscount2 / 100);
                                baseModel.Thrift = Transform.TransDecimal(price) * (baseModel.DisProductDiscount / 100);
                                baseModel.Thrift2 = Transform.TransDecimal(price) * (baseModel.DisProductDiscount2 / 100);
                            }
                            else if (baseModel.ProductCommissionType == 2)
                            {
                                // Fixed-amount rule: the discount fields already hold money
                                // amounts and are copied unchanged.
                                baseModel.Income = baseModel.DisProductDiscount;
                                baseModel.Income2 = baseModel.DisProductDiscount2;
                                baseModel.Thrift = baseModel.DisProductDiscount;
                                baseModel.Thrift2 = baseModel.DisProductDiscount2;
                            }
                            else if (baseModel.Type == 1)
                            {
                                // Level-based rule: price times the member's level discount and
                                // the level-2 discount. For example, 200 at 5 gives 10. A missing
                                // level gives zero.
                                baseModel.Income = Transform.TransDecimal(price) * (memberLevel != null ? memberLevel.Discount / 100 : decimal.Zero);
                                baseModel.Income2 = Transform.TransDecimal(price) * (twoLevel != null ? twoLevel.Discount / 100 : decimal.Zero);
                                baseModel.Thrift = Transform.TransDecimal(price) * (memberLevel != null ? memberLevel.Discount / 100 : decimal.Zero);
                                baseModel.Thrift2 = Transform.TransDecimal(price) * (twoLevel != null ? twoLevel.Discount / 100 : decimal.Zero);
                            }
                        }
                        // When baseModel is null an empty dictionary is still added, so list keeps
                        // one entry per rule in disList.
                        if (baseModel != null)
                        {
                            dic.Add("ProductId", disList[i].ProductId.ToString());
                            dic.Add("DisRuleProductType", baseModel.ProductCommissionType.ToString());
                            // For a two-level rule with IsSumAll, a level-1 member gets both tiers
                            // added; for example, Income 10 and Income2 4 give 14. The commission
                            // type becomes 0 unless both tiers use the same type.
                            if (baseModel.DistributionLevel == 2 && baseModel.IsSumAll && disMember != null && disMember.DistributionLevel == 1)
                            {
                                baseModel.ProductCommissionType = baseModel.ProductCommissionType == baseModel.ProductCommissionType2 ? baseModel.ProductCommissionType : 0;
                                baseModel.Income = baseModel.Income + baseModel.Income2;
                                baseModel.Thrift = baseModel.Thrift + baseModel.Thrift2;
                            }
                            // A type 0 commission (including one set to 0 just above) on a Type 2
                            // rule gets fixed text and DisRuleType "2". Every other rule gets the
                            // amounts rounded to four decimals and DisRuleType "1".
                            if (baseModel.ProductCommissionType == 0 && baseModel.Type == 2)
                            {
                                dic.Add("DisRuleDes", "以订单金额为准");
                                dic.Add("DisRuleThr", "以订单金额为准");
                                dic.Add("DisRuleType", "2");
                            }
                            else
                            {
                                dic.Add("DisRuleDes", Math.Round(baseModel.Income, 4).ToString());
                                dic.Add("DisRuleThr", Math.Round(baseModel.Thrift, 4).ToString());
                                dic.Add("DisRuleType", "1");
                            }
                        }
                        list.Add(dic);
                    }
                }

                if (dtProduct != null && dtProduct.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtProduct.Rows)
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        // Each row of the sales table becomes its own dictionary holding only
                        // totalCount.
                        dic.Add("SaleCount", dr["totalCount"].ToString());
                        list2.Add(dic);
                    }
                }
                result.Result = (list != null || list2 != null) ? true : false;
                // The lists are attached only here, so an exception anywhere earlier returns a
                // ReturnData with no lists.
                result.ReturnObj = list;
                result.ReturnObj2 = list2;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取分销商品销售数量
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        string ICustomerOrder.GetDistributionProductsaleAmount(string mid, string quarazoDataId, string customerId, string pid)
        {
            // Returns a member's commission rules for the given products, with each rule's
            // DistributionLevel replaced by the member's level.
            ReturnData result = new ReturnData();
            try
            {
                string dbNameByMasterId = new AccountBll().GetDbName(Transform.TransGuid(mid));
                Model.CustomerData customerMode = new BLL.CustomerData(dbNameByMasterId).GetModel(Transform.TransGuid(customerId));
                // The member is found by CustomerId alone, with no audit or release filter. A
                // missing customer makes customerMode null; the exception that follows is caught
                // and the default result is serialized.
                Model.DistributionMember dm = new BLL.DistributionMember(dbNameByMasterId).GetModel(string.Format(" CustomerId ='{0}'", customerMode.Id));
                string[] array = pid.Trim().Replace("\"", "").Split(new[] { ',' });
                string text = string.Empty;
                for (int i = 0; i < array.Length; i++)
                {
                    if (Transform.TransInt64(array[i]) > 0)
                    {
                        // Unlike GetDistriRuleSale, each id here is wrapped in single quotes; for
                        // example "12, 34" gives "'12','34'".
                        text = text + "'" + array[i].Trim() + "',";
                    }

                }
                if (text.Contains(','))
                {
                    text = text.Substring(0, text.Length - 1);
                }

                //获取分销商的收益规则
                IList<Model.DistributionCommission> disList = new DistributionCommissionBll(dbNameByMasterId).GetDistributionProductIncome(text, Transform.TransGuid(quarazoDataId), customerMode.Id);

                // A non-null list marks the call successful even when it has no rules.
                if (disList != null)
                {
                    for (int i = 0; i < disList.Count; i++)
                    {
                        // Every rule is stamped with the member's own level so callers can apply
                        // tier logic. A customer who is not a member makes dm null, and the rule
                        // then keeps its own level.
                        if (dm != null)
                        {
                            disList[i].DistributionLevel = dm.DistributionLevel;
                        }
                    }
                    result.Result = true;
                    result.ReturnObj = disList;
                }
                return JsonConvert.SerializeObject(result, Formatting.Indented, GetFormatDate());
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); }
            // Reached only after an exception, returning the result in whatever state it had
            // reached.
            return JsonConvert.SerializeObject(result, Formatting.Indented, GetFormatDate());
        }

        /// <summary>
        /// 获取分销商的收益规则描述
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetDistributionRuleDes(string mid, string quarazoDataId)
        {
            try
            {
                // The filter matches mid against ManufacturersId and quarazoDataId against
                // CustomerId. An empty string is returned when nothing is found or an error
                // occurs.
                Model.DistributionRuleDescription distribution = new DistributionRuleDescriptionBll(new AccountBll().GetDbName(Guid.Parse(mid))).GetModel(string.Format(" ManufacturersId='{0}' and CustomerId='{1}' and Release=1", Transform.TransGuid(mid), Transform.TransGuid(quarazoDataId)));
                if (distribution != null)
                {
                    return JsonConvert.SerializeObject(distribution, Formatting.Indented, GetFormatDate());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取分销中心统计数据
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetDisCenterCount(string mid, string quarazoDataId, string customerId)
        {
            try
            {
                // Each key becomes a property of the JSON object. The amounts are stored as
                // strings, while the level fields and flags are stored as numbers and booleans.
                Dictionary<string, object> dtRow = new Dictionary<string, object>();
                string dbNameByMasterId = new AccountBll().GetDbName(Transform.TransGuid(mid));
                // Only an approved, released member of this store counts. Without one, every
                // amount is "0" and every level field is zero or empty.
                var member = new DistributionMemberBll(dbNameByMasterId).GetDistributionMemberByWhere(string.Format(" QuarazoDataId='{0}' and CustomerId='{1}' and AuditState=1 and Release=1 ", Transform.TransGuid(quarazoDataId), Transform.TransGuid(customerId)));
                // The commission settings row is keyed by quarazoDataId stored in CustomerId, not by
                // the member's own id.
                var commission = new DistributionCommissionBll(dbNameByMasterId).GetModel(string.Format(" CustomerId='{0}'", Transform.TransGuid(quarazoDataId)));
                dtRow.Add("DisSaleName", commission != null ? commission.Title : string.Empty);
                // Commission amounts are rounded to two decimals before they are turned into
                // strings.
                dtRow.Add("ToDayAmount", member != null ? Transform.Round(member.TodayCommission, 2).ToString() : "0");
                dtRow.Add("AccumulativeAmount", member != null ? Transform.Round(member.SettledCommission, 2).ToString() : "0");
                dtRow.Add("WaitSettlementAmount", member != null ? Transform.Round(member.WaitSettledCommission, 2).ToString() : "0");
                dtRow.Add("WaitSureAmount", member != null ? Transform.Round(member.UnConfirmCommission, 2).ToString() : "0");
                // For a level-1 member, DistributionLevelIndex is the 1-based rank of the member's
                // level among the store's released level-1 levels, sorted by Discount from highest
                // to lowest. For example, with discounts 30, 20 and 10, a member on the 20 level
                // gets 2. If no level matches, the index keeps its loaded value.
                if (member != null && member.DistributionLevel == 1)
                {
                    List<Model.DistributionLevel> list = new BLL.DistributionLevel(dbNameByMasterId).GetModelList(string.Format("[ManufacturersId] = '{0}' and [QuarazoDataId] = '{1}' and Release = 1 and LevelNum = 1", Transform.TransGuid(mid), Transform.TransGuid(quarazoDataId))).OrderByDescending(x => x.Discount).ToList();
                    for (var j = 0; j < list.Count; j++)
                    {
                        if (list[j].Id == member.DistributionLevelId)
                        {
                            member.DistributionLevelIndex = j + 1;
                        }
                    }
                }
                dtRow.Add("DistributionLevel", member != null ? member.DistributionLevel : 0);
                dtRow.Add("DistributionLevelName", member != null ? member.DistributionLevelName : string.Empty);
                dtRow.Add("DistributionLevelIndex", member != null ? member.DistributionLevelIndex : 0);

                var memDis = member != null ? member.DistributionLevel : 0;
                int comDis = commission != null ? commission.DistributionLevel : 0;
                int recruitState = commission != null ? commission.TwoRecruitState : 0;
                bool isShowZM = false;
                // Both flags need a level-1 member and a two-level commission setup. isShowZM also
                // needs TwoRecruitState 1, so isShowZM true always means isShowTD is true as well.
                if (memDis == 1 && comDis == 2 && recruitState == 1)
                {
                    isShowZM = true;
                }
                bool isShowTD = false;
                if (memDis == 1 && comDis == 2)
                {
                    isShowTD = true;
                }
                dtRow.Add("isShowZM", isShowZM);
                dtRow.Add("isShowTD", isShowTD);

                // Serialized with default settings, not with GetFormatDate like the other methods.
                return JsonConvert.SerializeObject(dtRow);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 微信确认佣金发放
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        string ICustomerOrder.CheckCommission(string mid, string id)
        {
            // There is no try block here, so a non-numeric id makes long.Parse throw straight to
            // the caller.
            string dbNameByMasterId = new AccountBll().GetDbName(Transform.TransGuid(mid));
            DistributionCommissionGrantBll disAblel = new DistributionCommissionGrantBll(dbNameByMasterId);
            return JsonConvert.SerializeObject(disAblel.CheckCommission(long.Parse(id)));
        }

        /// <summary>
        /// 获取客户分销订单笔数 和销售收益
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="flag">0：累计分销订单笔数   1： 累计销售收益 2：累计销售价格</param>
        /// <returns></returns>
        string ICustomerOrder.GetDistCountOrderAmount(string mid, string customerId, string startTime, string endTime, int flag)
        {
            try
            {
                string dbNameByMasterId = new AccountBll().GetDbName(Transform.TransGuid(mid));
                StringBuilder sbSqlWhere = new StringBuilder();
                // The member is found by CustomerId alone. Its CreateTime sets the earliest order
                // date counted.
                var dis = new DistributionMemberBll(dbNameByMasterId).GetModel(string.Format(" CustomerId='{0}'", Transform.TransGuid(customerId)));

                sbSqlWhere.Append(" 1=1 ");

                if (dis != null)
                {
                    // The lower bound is the later of startTime and the member's join time. For
                    // example, a member who joined on day 10 and asks from day 5 gets day 10. If
                    // startTime is empty or cannot be parsed, the join time is used.
                    if (!string.IsNullOrEmpty(startTime) && Transform.TransDateTime(startTime) != DateTime.MinValue && dis.CreateTime < Transform.TransDateTime(startTime))
                    {
                        sbSqlWhere.Append(string.Format(" and  CreateTime >='{0}' ", Convert.ToDateTime(startTime).ToString("yyyy-MM-dd HH:mm:ss")));
                    }
                    else
                    {
                        sbSqlWhere.Append(string.Format(" and  CreateTime >='{0}' ", Convert.ToDateTime(dis.CreateTime).ToString("yyyy-MM-dd HH:mm:ss")));
                    }
                }
                else if (!string.IsNullOrEmpty(startTime) && Transform.TransDateTime(startTime) != DateTime.MinValue)
                {
                    sbSqlWhere.Append(string.Format(" and  CreateTime >='{0}' ", Convert.ToDateTime(startTime).ToString("yyyy-MM-dd HH:mm:ss")));
                }
                // The end bound is inclusive and is added only when endTime parses to a real date.
                if (!string.IsNullOrEmpty(endTime) && Transform.TransDateTime(endTime) != DateTime.MinValue)
                {
                    sbSqlWhere.Append(string.Format(" and CreateTime <='{0}' ", Convert.ToDateTime(endTime).ToString("yyyy-MM-dd HH:mm:ss")));
                }
                // flag chooses what GetSumAmount totals: 0 order count, 1 sales income, 2 sales
                // price.
                return JsonConvert.SerializeObject(GetOrderDisSaleAmount(customerId, sbSqlWhere.ToString(), flag, dbNameByMasterId));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Accepts a comma-separated ORDER BY list in which each term is a plain or bracketed name,
        /// optionally qualified once with a dot, and optionally followed by asc or desc.
        /// "CreateTime desc, [t].Id" passes; "CreateTime)" or an empty term fails.
        /// </summary>
        private static bool IsOrderByClause(string orderBy)
        {
            foreach (string term in orderBy.Split(','))
            {
                if (!Regex.IsMatch(term, @"^\s*(\[[^\[\]]+\]|\w+)(\.(\[[^\[\]]+\]|\w+))?(\s+(asc|desc))?\s*$", RegexOptions.IgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the order count, sum and sale price for a member, each rounded to two decimals,
        /// or zeros when no member is found. The customer's own orders are left out. The member is
        /// looked up with QuarazoDataId equal to the customer's ParentId. A customerId that does
        /// not parse makes Guid.Parse throw to the caller's catch.
        /// </summary>
        private Dictionary<string, decimal> GetOrderDisSaleAmount(string customerId, string where, int flag, string dbkey)
        {
            Dictionary<string, decimal> dicSumAmount = new Dictionary<string, decimal>();
            int count = 0;
            decimal sumPrice = 0;
            decimal salePrice = 0;
            Model.CustomerData cModel = new CustomerDataBll(dbkey).GetModel(Guid.Parse(customerId));
            Model.DistributionMember disMod = null;
            StringBuilder sb = new StringBuilder();
            sb.Append(where);
            if (cModel != null)
            {
                sb.AppendFormat(" and  CustomerId <> '{0}' ", cModel.Id);
                disMod = new DistributionMemberBll(dbkey).GetModel(string.Format(" CustomerId='{0}' and QuarazoDataId='{1}' and AuditState=1 and Release=1", cModel.Id, cModel.ParentId));
            }
            if (disMod != null)
            {
                new DistributionCommissionGrantBll(dbkey).GetSumAmount(disMod.Id, disMod.QuarazoDataId, sb.ToString(), flag, out count, out sumPrice, out salePrice);
            }
            dicSumAmount.Add("DisCommissionGrantCount", count);
            dicSumAmount.Add("NewSumPrice", Transform.Round(sumPrice, 2));
            dicSumAmount.Add("SalePrice", Transform.Round(salePrice, 2));
            return dicSumAmount;
        }

        /// <summary>
        /// 获取分销订单列表 dataflag:0 直推 1：团队 2：全部团队订单 3：游客团队中佣金为线下支付未结算 4-取消分销专用
        /// GrantType为 2微信发放，1二期发放
        /// 新增消费者使用分销码下单获得的佣金也可以看见。type为0默认，1消费者佣金
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetDistributionOrderList(string mid, string quarazoDataId, string customerId, string startTime, string endTime, int state, string orderNo
            , int orderPayState, int isTeam, string orderId, string orderBy, int pageSize, int pageIndex, int dataflag, string content)
        {
            ReturnData result = new ReturnData();
            // This empty model is replaced by the lookup below, so it only matters if an exception
            // is thrown before that lookup.
            Model.DistributionMember dismodel = new Model.DistributionMember();
            try
            {
                string dbNameByMasterId = new AccountBll().GetDbName(Guid.Parse(mid));
                int totalCount = 0;
                StringBuilder sw = new StringBuilder();
                // Base filter: only released rows that have an order number. The customer filters
                // then keep orders where this customer is the distributor but not the buyer.
                sw.Append(" Release=1  and  OrderNo is not null  ");
                if (!string.IsNullOrEmpty(customerId))
                {
                    sw.AppendFormat(" and  CustomerId <> '{0}' ", Transform.TransGuid(customerId));
                    sw.Append(string.Format(" and DistributionCustomerId='{0}'", Transform.TransGuid(customerId)));
                }
                dismodel = new DistributionMemberBll(dbNameByMasterId).GetModel(string.Format("CustomerId='{0}' and AuditState=1 and Release=1", Transform.TransGuid(customerId)));
                // A non-numeric orderId makes Int64.Parse throw; the outer catch then returns the
                // default serialized result.
                if (!string.IsNullOrWhiteSpace(orderId) && Int64.Parse(orderId) > 0)
                {
                    sw.Append(" and OrderId=" + Int64.Parse(orderId) + "");
                }
                if (!string.IsNullOrEmpty(content))
                {
                    //带_或者%的客户要转义
                    if (content.Contains("[") || content.Contains("_") || content.Contains("%"))
                    {
                        // Content holding [, _ or % is escaped for LIKE by Utility; single quotes
                        // are doubled before it goes into the four-column search.
                        content = Utility.likeselectContent(content);
                    }
                    sw.AppendFormat(" and (OrderNo like '%{0}%' or CustomerName like '%{0}%' or Nickname like '%{0}%' or LinkmanPhone like '%{0}%' )", content.Trim().Replace("'", "''")); //加like
                }
                // dataflag 0 to 3, and any negative value, take this branch; 4 uses the
                // cancelled-distribution section below.
                if (dataflag < 4)
                {
                    if (dataflag == 0)
                    {
                        if (dismodel != null) //已经为分销商
                        {
                            sw.Append(string.Format(" and  CreateTime >='{0}' ", Convert.ToDateTime(dismodel.CreateTime).ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                        // Limits to today's orders: convert with style 120 gives the date as
                        // yyyy-mm-dd, so the range runs from midnight today to midnight tomorrow.
                        // Settlement status 4 is excluded, and for a member the join-time bound
                        // also applies.
                        sw.Append(" and (CreateTime >=convert(varchar(10),Getdate(),120) and CreateTime < convert(varchar(10), dateadd(d, 1, Getdate()), 120)) and SettlementStatus<>4 ");
                    }
                    else
                    {
                        if (dismodel != null) //已经为分销商
                        {
                            // The same later-of-startTime-or-join-time rule as in
                            // GetDistCountOrderAmount, with an inclusive end bound.
                            if (!string.IsNullOrEmpty(startTime) && Transform.TransDateTime(startTime) != DateTime.MinValue && dismodel.CreateTime < Transform.TransDateTime(startTime))
                            {
                                sw.Append(string.Format(" and  CreateTime >='{0}' ", Convert.ToDateTime(startTime).ToString("yyyy-MM-dd HH:mm:ss")));
                            }
                            else
                            {
                                sw.Append(string.Format(" and  CreateTime >='{0}' ", Convert.ToDateTime(dismodel.CreateTime).ToString("yyyy-MM-dd HH:mm:ss")));
                            }
                        }
                        else if (!string.IsNullOrEmpty(startTime) && Transform.TransDateTime(startTime) != DateTime.MinValue)
                        {
                            sw.Append(string.Format(" and  CreateTime >='{0}' ", Convert.ToDateTime(startTime).ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                        if (!string.IsNullOrEmpty(endTime) && Transform.TransDateTime(endTime) != DateTime.MinValue)
                        {
                            sw.Append(string.Format(" and CreateTime <='{0}' ", Convert.ToDateTime(endTime).ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                        if (dataflag == 1)
                        {
                            // Pay-state filters: 1 keeps states 1, 2 and 4; 2 keeps 0 and 3
                            // without settlement status 4; 3 keeps state 2 offline grants
                            // (GrantType 1) that are not yet received.
                            sw.Append(" and DistributionPayState in(1,2,4) ");
                        }
                        if (dataflag == 2)
                        {
                            sw.Append(" and DistributionPayState in(0,3) and SettlementStatus<>4 ");
                        }
                        if (dataflag == 3)
                        {
                            sw.Append(" and DistributionPayState = 2 AND GrantType = 1 AND IsReceived = 0  ");
                        }
                    }
                }

                #region 取消分销专用搜索条件

                if (dataflag == 4)
                {
                    // Any non-negative state excludes settlement status 4. States 1 to 3 add the
                    // pay, payment and order conditions below; a negative state adds none.
                    if (state >= 0)
                    {
                        sw.Append(" and SettlementStatus<>4 ");
                    }
                    if (state == 1)
                    {
                        sw.Append(" and DistributionPayState in(2)  ");
                    }
                    if (state == 2)
                    {
                        sw.AppendFormat(" and DistributionPayState in(0,1,3,4) and PaymentState ={0} ", 3);
                    }
                    if (state == 3)
                    {
                        sw.AppendFormat(" and DistributionPayState in(0,1,3,4) and PaymentState in (1,2) and OrderState <> 7");
                    }
                    if (orderPayState != 0)
                    {
                        sw.Append(string.Format(" and PaymentState= {0} ", orderPayState));
                    }
                    if (dismodel != null) //已经为分销商
                    {
                        if (!string.IsNullOrEmpty(startTime) && Transform.TransDateTime(startTime) != DateTime.MinValue && dismodel.CreateTime < Transform.TransDateTime(startTime))
                        {
                            sw.Append(string.Format(" and  CreateTime >='{0}' ", Convert.ToDateTime(startTime).ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                        else
                        {
                            sw.Append(string.Format(" and  CreateTime >='{0}' ", Convert.ToDateTime(dismodel.CreateTime).ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                    }
                    else if (!string.IsNullOrEmpty(startTime) && Transform.TransDateTime(startTime) != DateTime.MinValue)
                    {
                        sw.Append(string.Format(" and  CreateTime >='{0}' ", Convert.ToDateTime(startTime).ToString("yyyy-MM-dd HH:mm:ss")));
                    }
                    if (!string.IsNullOrEmpty(endTime) && Transform.TransDateTime(endTime) != DateTime.MinValue)
                    {
                        sw.Append(string.Format(" and CreateTime <='{0}' ", Convert.ToDateTime(endTime).ToString("yyyy-MM-dd HH:mm:ss")));
                    }
                    if (isTeam >= 5) //5: 查直接成员 6：查间接成员
                    {
                        // isTeam 5 keeps IsTeam 0, and 6 or above keeps IsTeam 1; values below 5
                        // add no team filter.
                        sw.Append(string.Format(" and IsTeam ={0} ", isTeam == 5 ? 0 : 1));
                    }
                }
                #endregion

                // An empty orderBy, or one that fails IsOrderByClause, falls back to newest first.
                // A null orderBy throws on Trim and ends in the outer catch.
                if (string.IsNullOrEmpty(orderBy.Trim()) || !IsOrderByClause(orderBy))
                    orderBy = "  CreateTime desc ";

                List<EnumberEntity> liststate = EnumData.EnumToList<OrderPaymentState>();

                try
                {
                    List<View_DistributionOrderByMember> lists = new List<View_DistributionOrderByMember>();

                    // dataflag 1 throws away every filter built above (search text, order id, date
                    // range) and rebuilds a narrower one for the commission log query. Here the
                    // join time is inserted with DateTime's default string format.
                    if (dataflag == 1)
                    {
                        sw = new StringBuilder(" OrderNo IS NOT NULL ");
                        sw.AppendFormat(" AND GrantType!={0}", 3);
                        sw.AppendFormat(" AND DistributionCustomerId='{0}'", Transform.TransGuid(customerId));
                        if (dismodel != null)
                        {
                            sw.AppendFormat(" AND CreateTime>='{0}'", dismodel.CreateTime);
                        }
                        sw.Append(" AND DistributionPayState in(1,2,4)");
                        lists = new DistributionCommissionGrantBll(dbNameByMasterId).GetDistributionCommissionLog(sw.ToString(), orderBy, pageSize, pageIndex, out totalCount);
                    }
                    else
                    {
                        lists = new DistributionCommissionGrantBll(dbNameByMasterId).GetDistributionOrderListByMember(sw.ToString(), orderBy, pageSize, pageIndex, out totalCount);
                    }

                    if (lists != null && lists.Count > 0)
                    {
                        for (int i = 0; i < lists.Count; i++)
                        {
                            // Fills the display strings for each row from its level, rule detail
                            // and state codes.
                            lists[i].RuleDescriptionSelf = Utility.GetRuleDescriptionSelf(lists[i].DistributionLevel, lists[i].RuleDetail);
                            lists[i].SettlementStatusStr = Utility.GetDisPaymentState(lists[i].DistributionPayState);
                            lists[i].OrderPaymentStateStr = Utility.GetPaymentState(lists[i].PaymentState);
                            lists[i].OrderStateStr = Utility.GetState(lists[i].OrderState);
                            if (dataflag == 4 && lists[i].PaymentState != 3 && lists[i].OrderState != 7)
                            {
                                // For cancelled-distribution queries, rows that are neither
                                // PaymentState 3 nor OrderState 7 show DistributorIncome as their
                                // amount.
                                lists[i].DistributorAmount = lists[i].DistributorIncome;
                            }
                            if (lists[i].GrantType == 1) //判断线下发放
                            {
                                lists[i].GrantTypeStr = "线下发放";
                            }
                            else if (lists[i].GrantType == 2)
                            {
                                lists[i].GrantTypeStr = "微信零钱";
                            }
                            // When PayWay is set, its enum description is appended in parentheses.
                            // For a GrantType other than 1 or 2 the label is then only that
                            // parenthesised text.
                            if (lists[i].PayWay > 0)
                            {
                                lists[i].GrantTypeStr += "(" + EnumData.GetEnumDescription(((DistributionPayWay)lists[i].PayWay)) + ")";
                            }
                            lists[i].SettlementTimeStr = lists[i].SettlementTime.ToString("yyyy-MM-dd HH:mm:ss");
                            decimal sumPrice = 0;
                            // Order details are loaded only for dataflag 3 or 4 or a single-order
                            // query. The summed price returned with them is not used.
                            if (dataflag == 4 || dataflag == 3 || (!string.IsNullOrWhiteSpace(orderId) && Int64.Parse(orderId) > 0))
                            {
                                lists[i].Order_product_mid = GetOrderDetial(dbNameByMasterId, lists[i].OrderId, string.Empty, string.Empty, customerId, out sumPrice);
                            }
                        }
                        // Result is true only when rows come back. State carries the total row
                        // count for paging.
                        result.Result = true;
                        result.ReturnObj = lists;
                        result.State = totalCount;
                    }
                }
                catch (Exception e)
                { ExceptionHandler.HandleException(e + sw.ToString() + liststate.Count.ToString()); }
            }
            catch (Exception ex)
            { ExceptionHandler.HandleException(ex); }
            // The result is serialized even after an exception, in which case Result keeps its
            // default.
            return JsonConvert.SerializeObject(result, Formatting.Indented, GetFormatDate());
        }
    }
}
