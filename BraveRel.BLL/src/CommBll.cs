/*
 * Checks whether new promotion or presale settings for a product clash in time and scope with ones
 * already stored, and closes agents' overlapping settings when a manufacturer switches to
 * cross-level setup. The public methods copy their model lists into CheckPromotionData items and
 * pass them to CheckActivityBase or CloseActivityBase. Those methods build SQL WHERE text, query
 * PromotionDataBll and SalesPresellBll, then compare or close the rows found. The helper Bll
 * fields are created anew with the stored database name at the start of each base method. SqlText
 * escapes text values placed inside quoted SQL literals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    public class CommBll
    {

        private string _dbName;
        private CommDal commDal;
        private ProductDataBll productBll;
        private PromotionDataBll promotionBll;
        private SalesPresellBll salespresellBll;
        private CustomerDataBll customerBll;
        public CommBll()
        {
            _dbName = "";
            commDal = new CommDal();
        }

        public CommBll(string dbName)
        {
            _dbName = dbName;
            commDal = new CommDal(_dbName);
        }

        /// <summary>
        /// 检查促销是否已经设置过
        /// </summary>
        /// <param name="manufacturersId">当前厂商Id，现有功能都是批量设置，暂时统一以第一条记录验证</param>
        /// <param name="quarazoDataId"></param>
        /// <param name="promotionList"></param>
        /// <returns></returns>
        public ReturnData CheckPromotionProduct(Guid manufacturersId, Guid quarazoDataId,bool IsMFAgency, List<Model.PromotionData> promotionList, int category)
        {
            // CheckPromotionData is the common shape both activity kinds are mapped into.
            // Promotions keep their start in BeginTime, so it is copied into StartTime, which the
            // overlap tests read.
            List<CheckPromotionData> checkList = new List<CheckPromotionData>();
            foreach (var item in promotionList)
            {
                var model = Utility.ObjectToObject<CheckPromotionData>(item);
                model.StartTime = item.BeginTime;
                checkList.Add(model);
            }
            // Result stays true when no conflict is found; otherwise Result is false and Message
            // names each clashing product code.
            return CheckActivityBase(manufacturersId, quarazoDataId, IsMFAgency, category,OrderProductActivityTpye.SetPromotion,checkList);
        }

        public ReturnData CheckSalespresell(Guid manufacturersId, Guid quarazoDataId, bool IsMFAgency, List<Model.SalesPresell> salespresellList)
        {
            List<CheckPromotionData> checkList = new List<CheckPromotionData>();
            foreach (var item in salespresellList)
            {
                // Area and level ids are blanked for presales, so CheckActivityBase skips the area
                // and level comparisons against stored promotions and compares only customer ids
                // there.
                var model = Utility.ObjectToObject<CheckPromotionData>(item);
                model.AttributionAreaIds = string.Empty;
                model.LevelIds = string.Empty;
                checkList.Add(model);
            }
            return CheckActivityBase(manufacturersId, quarazoDataId, IsMFAgency,0, OrderProductActivityTpye.SetSalesPresell, checkList);
        }

        /// <summary>
        /// For each item two filters are built, one for stored promotions and one for stored
        /// presales of the same product. Both are limited to rows whose time range overlaps the
        /// item's and whose state is listed below. Each hit is then tested for scope overlap by
        /// area, level, customer or agent settings, and the ids of conflicting products are
        /// gathered into returnData. Product codes for those ids are looked up once at the end to
        /// build the message.
        /// </summary>
        private ReturnData CheckActivityBase(Guid manufacturersId, Guid quarazoDataId,bool IsMFAgency,int category, OrderProductActivityTpye type, List<CheckPromotionData> checkList)
        {
            customerBll = new CustomerDataBll(_dbName);
            productBll = new ProductDataBll(_dbName);
            promotionBll = new PromotionDataBll(_dbName);
            salespresellBll = new SalesPresellBll(_dbName);
            ReturnData rs = new ReturnData() { Result = true };
            List<Model.ProductData> returnData = new List<Model.ProductData>();
            // True when the caller is an agent acting under a manufacturer rather than the
            // manufacturer itself; used in the cross-level presale test below.
            bool IsMFAgencyId = manufacturersId != quarazoDataId;
            // Stays 0 for manufacturer setup. For agent setup it holds the agent's LevelNum, which
            // is compared with IsAgencyOpen on stored cross-level presales.
            int levelNum = 0;
            foreach (CheckPromotionData item in checkList)
            {
                var flag = false;
                StringBuilder builder = new StringBuilder();

                // Rows of the activity being saved are left out of the promotion query, so an
                // activity is not reported as clashing with itself.
                StringBuilder countPromotionWhere = new StringBuilder(string.Format(" ActivityId <>'{0}'", SqlText(item.ActivityId)));
                StringBuilder countPreSellWhere = new StringBuilder(" 1=1 ");

                builder.AppendFormat(" and ProductId ={0} ", item.ProductId);
                // Also excludes the stored row with the same Id as the item, so re-saving an
                // existing row does not match that row.
                builder.AppendFormat(" and ID<>{0} ", item.Id);

                if (manufacturersId == quarazoDataId)//厂商设置
                {
                    countPromotionWhere.AppendFormat(" AND ManufacturersId='{0}' ", quarazoDataId);
                    if (item.IsAcross)
                    {
                        // A cross-level item from the manufacturer is compared only with the
                        // manufacturer's cross-level presales. A non-cross-level item is compared
                        // with its non-cross-level presales plus cross-level ones whose
                        // IsAgencyOpen is 0.
                        countPreSellWhere.AppendFormat(" AND ManufacturersId='{0}' AND ISNULL(IsAcross, 0) = 1", quarazoDataId);
                    }
                    else
                    {
                        countPreSellWhere.AppendFormat(" AND ManufacturersId='{0}' AND (ISNULL(IsAcross, 0) = 0  OR (ISNULL(IsAcross, 0) = 1 AND IsAgencyOpen = 0))", quarazoDataId);
                    }
                }
                else //代理设置
                {
                    // Only agent setup reads the customer record, to learn the agent's level.
                    levelNum = customerBll.GetModel(quarazoDataId).LevelNum;
                    countPromotionWhere.AppendFormat(" AND ManufacturersId='{0}' ", quarazoDataId);
                    // An agent's item is compared with its own non-cross-level presales. It is
                    // also compared with the manufacturer's cross-level presales whose
                    // IsAgencyOpen is 0, equals the agent's level, or is 99 with this agent's id
                    // in AgencyIds.
                    countPreSellWhere.AppendFormat(@" AND ((ISNULL(IsAcross, 0) = 0 AND ManufacturersId = '{0}') OR 
                        (ISNULL(IsAcross, 0) = 1 AND ManufacturersId ='{1}' AND (IsAgencyOpen = 0 OR IsAgencyOpen = '{2}' OR (IsAgencyOpen = 99 AND AgencyIds LIKE '%{0}%'))))",
                         quarazoDataId, manufacturersId, levelNum);
                }

                //获取该商品在该时间段的已设置的促销，实时促销
                countPromotionWhere.AppendFormat(" and (('{0}' between  BeginTime and EndTime) or ('{1}' between  BeginTime and EndTime) or ('{0}'<BeginTime and '{1}'>EndTime)) ", item.StartTime.ToString("yyyy-MM-dd HH:mm:ss"), item.EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
                // Same three-way overlap test as the promotion filter above: the new start lies
                // inside a stored range, the new end does, or the new range encloses it. Example:
                // new 10:00–12:00 against stored 09:00–11:00 matches on the start. New 08:00–13:00
                // against the same stored range matches on enclosure.
                countPreSellWhere.AppendFormat(" and (('{0}' between  StartTime and EndTime) or ('{1}' between  StartTime and EndTime) or ('{0}'<StartTime and '{1}'>EndTime)) ", item.StartTime.ToString("yyyy-MM-dd HH:mm:ss"), item.EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
                countPromotionWhere.AppendFormat(" and (State={0} or State={1}) ", (int)ActivityState.Come, (int)ActivityState.Active);
                // Only promotions in the Come or Active state and presales in the AheadBuy,
                // Presell or Running state are queried; rows in any other state never conflict.
                countPreSellWhere.AppendFormat(" and (State={0} or State={1} or State={2}) ", (int)SalesPresellState.AheadBuy, (int)SalesPresellState.Presell, (int)SalesPresellState.Running);

                // The product and Id conditions in builder start with " and", so they are appended
                // after each base filter.
                var countPromotion = promotionBll.GetModelList(countPromotionWhere.ToString() + builder.ToString());
                var countPreSell = salespresellBll.GetModelList(countPreSellWhere.ToString() + builder.ToString());

                // A stored promotion conflicts when Utility.RepeatCheck reports overlap between
                // the comma-split area lists, then the level lists, then the customer lists. An
                // item value of "all" for area or level matches any non-blank stored value. A
                // blank list on either side skips that test.
                foreach (var t in countPromotion)
                {
                    //活动属性之间的判断，暂时没有转单位换算，都按库存单位进行匹配
                    if(!string.IsNullOrWhiteSpace(item.AttributionAreaIds) && !string.IsNullOrWhiteSpace(t.AttributionAreaIds))
                    {
                        if (Utility.RepeatCheck(item.AttributionAreaIds.Split(new[] { ',' }), t.AttributionAreaIds.Split(new[] { ',' })) || item.AttributionAreaIds == "all")
                        {
                            returnData.Add(new Model.ProductData { Id = item.ProductId });
                            flag = true;
                            break;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(item.LevelIds) && !string.IsNullOrWhiteSpace(t.LevelIds))
                    {
                        if (Utility.RepeatCheck(item.LevelIds.Split(new[] { ',' }), t.LevelIds.Split(new[] { ',' })) || item.LevelIds == "all")
                        {
                            returnData.Add(new Model.ProductData { Id = item.ProductId });
                            flag = true;
                            break;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(item.CustomerIds) && !string.IsNullOrWhiteSpace(t.CustomerIds))
                    {
                        if (Utility.RepeatCheck(item.CustomerIds.Split(new[] { ',' }), t.CustomerIds.Split(new[] { ',' })))
                        {
                            returnData.Add(new Model.ProductData { Id = item.ProductId });
                            flag = true;
                            break;
                        }
                    }
                }
                // A promotion conflict ends the loop over all items, so later items are not
                // checked. A presale conflict only ends the inner loop, and checking continues
                // with the next item.
                if (flag)
                    break;
                //与其他预售比较
                foreach (var t in countPreSell)
                {
                    //如果是跨级设置，子级别商品和当前商品冲突
                    if (t.IsAcross)
                    {
                        // A stored cross-level presale is skipped only when all of the following
                        // hold. Its IsAgencyOpen is non-zero. The caller is the manufacturer, or
                        // the agent's level differs from that value. Its AgencyIds does not
                        // contain the caller's id. The item is either not cross-level, or is
                        // cross-level with a non-zero, different IsAgencyOpen and no shared agency
                        // id. In every other case the row counts as a conflict.
                        if(t.IsAgencyOpen != 0)
                        {
                            if (!IsMFAgencyId || t.IsAgencyOpen != levelNum)
                            {
                                if (!t.AgencyIds.Contains(quarazoDataId.ToString()))
                                {
                                    if (!item.IsAcross || (item.IsAgencyOpen != 0 && 
                                        item.IsAgencyOpen != t.IsAgencyOpen && 
                                        !Utility.RepeatCheck(t.AgencyIds.Split(new[] { ',' }), item.AgencyIds.Split(new[] { ',' }))))
                                    {
                                        continue;
                                    }
                                }
                            }
                        }
                        //这里根按厂商设置来判断
                        returnData.Add(new Model.ProductData { Id = item.ProductId, IsSalesPresell = true });
                        flag = true;
                        break;
                    }
                    // For a stored presale that is not cross-level, IsOpen false on either side
                    // counts as a conflict straight away.
                    if (!t.IsOpen || !item.IsOpen)
                    {
                        returnData.Add(new Model.ProductData { Id = item.ProductId, IsSalesPresell = true });
                        flag = true;
                        break;
                    }
                    //客户重叠
                    List<string> ids = item.CustomerIds.Split(new[] { ',' }).ToList();
                    List<string> ids2 = t.CustomerIds.Split(new[] { ',' }).ToList();
                    // Splitting an empty CustomerIds gives one empty entry, so the ids[0] check
                    // keeps an item with no customers from matching.
                    if (ids.Count > 0 && ids2.Count > 0 && ids[0] != "" && ids.Intersect(ids2).Count() > 0)
                    {
                        returnData.Add(new Model.ProductData { Id = item.ProductId, IsSalesPresell = true });
                        flag = true;
                        break;
                    }

                    // Next, the presale clashes when its level and area strings equal the item's
                    // exactly. For items from CheckSalespresell those strings are empty, so this
                    // test cannot match a stored row whose values are non-blank.
                    if (!string.IsNullOrWhiteSpace(t.LevelIds) && !string.IsNullOrWhiteSpace(t.AttributionAreaIds))
                    {
                        if (item.LevelIds == t.LevelIds && item.AttributionAreaIds == t.AttributionAreaIds)
                        {
                            returnData.Add(new Model.ProductData { Id = item.ProductId, IsSalesPresell = true });
                            flag = true;
                            break;
                        }
                    }
                }
            }

            if (returnData.Count > 0)
            {
                // One query loads all conflicting products by numeric Id; an id with no matching
                // product adds nothing to the message.
                List<Model.ProductData> products = productBll.GetModelList("Id IN (" + string.Join(",", returnData.Select(t => { return t.Id; })) + ")");
                foreach (Model.ProductData pro in returnData)
                {
                    Model.ProductData product = products.FirstOrDefault(t => { return t.Id == pro.Id; });
                    if (product != null)
                    {
                        // Each conflict appends a comma-led sentence, so Message begins with a
                        // comma, and IsSalesPresell picks the presale or promotion wording.
                        rs.Message += string.Format(",商品【编码：{0}】已经设定了其他的{1}范围", product.ProductCode, pro.IsSalesPresell ? "预售" : "促销");
                        rs.Result = false;
                    }
                }
            }

            return rs;
        }


        /// <summary>
        /// 取消代理的预售活动设置，用于当厂商开启跨级设置的时候，需要去掉代理的设置
        /// 此目前只能厂商开启权限，并且只涉及预售活动
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="salespresellList"></param>
        /// <returns></returns>
        public bool CloseAgencySalespresell(Guid manufacturersId, Guid quarazoDataId, List<Model.SalesPresell> salespresellList)
        {
            List<CheckPromotionData> checkList = new List<CheckPromotionData>();
            foreach (var item in salespresellList)
            {
                // Presales already carry StartTime, so they are copied without the adjustment done
                // for promotions below.
                checkList.Add(Utility.ObjectToObject<CheckPromotionData>(item));
            }
            return CloseActivityBase(manufacturersId, quarazoDataId, 0, OrderProductActivityTpye.SetSalesPresell, checkList);
        }

        /// <summary>
        /// 取消代理的组合促销设置，用于当厂商开启跨级设置的时候，需要去掉代理的设置
        /// 此目前只能厂商开启权限
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="promotionList"></param>
        /// <returns></returns>
        public bool CloseAgencyCombinedPromotion(Guid manufacturersId, Guid quarazoDataId, List<Model.PromotionData> promotionList)
        {
            List<CheckPromotionData> checkList = new List<CheckPromotionData>();
            foreach (var item in promotionList)
            {
                var model = Utility.ObjectToObject<CheckPromotionData>(item);
                model.StartTime = item.BeginTime;
                checkList.Add(model);
            }
            return CloseActivityBase(manufacturersId, quarazoDataId, 0, OrderProductActivityTpye.SetPromotion, checkList);
        }

        /// <summary>
        /// Acts only when the manufacturer acts for itself (both ids equal), the list is non-empty
        /// and every item is cross-level; in any other case nothing is closed and true is returned.
        /// The first item's open level and agent list decide whose rows are closed for all items.
        /// Matching promotions and presales are marked closed in memory and passed together to
        /// commDal.CloseActivity, whose result is returned. An exception yields false.
        /// </summary>
        private bool CloseActivityBase(Guid manufacturersId, Guid quarazoDataId, int category, OrderProductActivityTpye type, List<CheckPromotionData> checkList)
        {
            productBll = new ProductDataBll(_dbName);
            promotionBll = new PromotionDataBll(_dbName);
            salespresellBll = new SalesPresellBll(_dbName);
            customerBll = new CustomerDataBll(_dbName);

            List<Model.CustomerData> customerList = new List<Model.CustomerData>();
            List<Model.PromotionData> promotions = new List<Model.PromotionData>();
            List<Model.SalesPresell> presells = new List<Model.SalesPresell>();
            try
            {
                if (manufacturersId == quarazoDataId && checkList.Count > 0)//厂商设置,并且要全部是跨级，才能调用
                {
                    if(checkList.All(t => { return t.IsAcross; }))
                    {
                        string agencyIds = string.Empty;
                        int openLevel = checkList[0].IsAgencyOpen;
                        string agencyList = checkList[0].AgencyIds;
                        // Values 2 and 3 select every released, non-banned multi-level customer
                        // with that LevelNum. Value 99 uses the first item's comma-separated
                        // AgencyIds. Any other value leaves agencyIds empty.
                        if (openLevel == 2 || openLevel == 3) //跨级
                        {
                            customerList = customerBll.GetModelList(string.Format(" LevelNum={0} AND IsMultiLevel=1 AND IsBan=0 AND Release=1", openLevel));
                            // Ids are wrapped in single quotes so the list fits an SQL IN clause.
                            // An empty customer list gives an empty string, which falls back to
                            // the manufacturer-only branch.
                            agencyIds = string.Join(",", customerList.Select(t => { return "'" + t.Id + "'"; }));
                        }
                        else if (openLevel == 99 && !string.IsNullOrEmpty(agencyList)) //指定多级
                        {
                            agencyIds = string.Join(",", agencyList.Split(new[] { ',' }).Select(t => { return "'" + SqlText(t) + "'"; }));
                        }

                        foreach (var check in checkList)
                        {
                            //1.获取该商品在该时间段的已设置的促销（按单位）
                            StringBuilder countPromotionWhere = new StringBuilder();
                            StringBuilder countPreSellWhere = new StringBuilder();
                            StringBuilder separateCountPreSellWhere = new StringBuilder();
                            // countPromotionWhere holds the owner and product conditions shared by
                            // both queries. countPreSellWhere carries the promotion time and state
                            // filter (BeginTime, ActivityState), and separateCountPreSellWhere the
                            // presale one (StartTime, SalesPresellState). When agent ids are
                            // present, the presale query has no IsAcross condition.
                            countPromotionWhere.Append(" 1 = 1 ");
                            if (!string.IsNullOrEmpty(agencyIds))
                            {
                                countPromotionWhere.AppendFormat(" and ManufacturersId IN ({0})", agencyIds);
                            }
                            else //如果没有指定代理，只修改本厂商下非跨级设置
                            {
                                // With no agent ids, both queries are limited to this manufacturer,
                                // and the presell query to non-cross-level rows.
                                countPromotionWhere.AppendFormat(" and ManufacturersId='{0}'", quarazoDataId);
                                separateCountPreSellWhere.AppendFormat(" and ISNULL(IsAcross, 0) = 0", new object[0]);
                            }
                            countPromotionWhere.AppendFormat(" and ProductId ={0} ", check.ProductId);
                            countPreSellWhere.AppendFormat(" and (('{0}' between  BeginTime and EndTime) or ('{1}' between  BeginTime and EndTime) or ('{0}'<BeginTime and '{1}'>EndTime)) ", check.StartTime.ToString("yyyy-MM-dd HH:mm:ss"), check.EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
                            separateCountPreSellWhere.AppendFormat(" and (('{0}' between  StartTime and EndTime) or ('{1}' between  StartTime and EndTime) or ('{0}'<StartTime and '{1}'>EndTime)) ", check.StartTime.ToString("yyyy-MM-dd HH:mm:ss"), check.EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
                            countPreSellWhere.AppendFormat(" and (State={0} or State={1}) ", (int)ActivityState.Come, (int)ActivityState.Active);
                            separateCountPreSellWhere.AppendFormat(" and (State={0} or State={1} or State={2}) ", (int)SalesPresellState.AheadBuy, (int)SalesPresellState.Presell, (int)SalesPresellState.Running);

                            var countPromotion = promotionBll.GetModelList(countPromotionWhere.ToString() + countPreSellWhere.ToString());//存在时间段冲突的：跨级的和地区等级不冲突的，根据库存单位取消
                            var countPreSell = salespresellBll.GetModelList(countPromotionWhere.ToString() + separateCountPreSellWhere.ToString());//跨级的和地区等级不冲突的，根据库存单位取消

                            // Only these in-memory copies change here; nothing is written until
                            // CloseActivity below.
                            foreach (var t in countPromotion)
                            {
                                t.State = (int)ActivityState.Close;
                                promotions.Add(t);
                            }
                            foreach (var t in countPreSell)
                            {
                                t.State = (int)SalesPresellState.Close;
                                presells.Add(t);
                            }
                        }
                        // For combined promotions, every row sharing one of their ActivityIds is
                        // loaded. Rows other than the matched one get its state and are added, so
                        // every product of the combination is closed together.
                        var combineLst = promotions.Where(t => { return t.Category == (int)PromotionActivityType.Combine; }).ToList();
                        if (combineLst.Count > 0) //如果是组合活动还要取组合的其他商品关闭，一键取消的时候解除勾选也可能要关闭组合其他商品的促销
                        {
                            var total = promotionBll.GetModelList("ActivityId IN (" + string.Join(",", combineLst.Select(t => { return "'" + SqlText(t.ActivityId) + "'"; })) + ")");
                            foreach (var combine in total)
                            {
                                var item = promotions.FirstOrDefault(t => { return t.ActivityId == combine.ActivityId; });
                                if (item != null && combine.Id != item.Id)
                                {
                                    combine.State = item.State;
                                    promotions.Add(combine);
                                }
                            }
                        }
                        // The collected promotions and presales go to the DAL in one call, and its
                        // success flag becomes the method's result.
                        return commDal.CloseActivity(promotions, presells, null);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: a'b becomes a''b.
        /// Null becomes an empty string through Convert.ToString.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

    }
}
