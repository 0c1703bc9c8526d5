/*
 * Builds, changes and prices the per-product commission rules of a distribution order, and stores
 * them through the inherited Add, Update, GetList and DeleteByWhere calls.
 * AddDistributionProductRule creates one rule per seller level and non-gift order line from the
 * manufacturer's product settings and inserts them. It then passes the same objects to
 * CalcDistributionProductIncome, which spreads each level's commission over the rules and saves
 * the amounts. UpdateDistributionProductRule brings the stored rules of an unsettled order in line
 * with a changed line list. CalcDistributionOrderData1, CalcDistributionOrderData and
 * CalcDistributionIncome total each seller's commission: lines with an assigned rule are paid at
 * that rule's rate and the other lines at the order-level rate, and only
 * CalcDistributionOrderData1 saves per-rule amounts. Writes use the caller's SqlTransaction, and
 * the six rule and commission methods log any exception and return false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:DistributionOrderProduct
    /// </summary>
    public class DistributionOrderProductDal : DistributionOrderProduct
    {
        /// <summary>
        /// These helpers are created again inside each method before use.
        /// </summary>
        private string _dbName;
        private DistributionCommissionDal commissionDal;
        private DistributionCommissionGrantDal commissionGrantDal;
        private DistributionMemberDal memberDal;
        /// <summary>
        /// The unqualified DistributionProduct is the data-access type whose GetList reads product
        /// commission settings. The rows it returns are copied into Model.DistributionProduct
        /// objects, which carry the settings used to build rules.
        /// </summary>
        private DistributionProduct disProductDal;
        /// <summary>
        /// Reads the order's lines for the two order-data calculations when the caller passes no
        /// line list.
        /// </summary>
        private Order_product_mid opmDal;

        public DistributionOrderProductDal()
        {
            // An empty name is passed on to nothing, because the base class is not given one here.
            _dbName = "";
        }

        public DistributionOrderProductDal(string dbName) : base(dbName)
        {
            // Kept so that each method can build its helper data-access objects against the same
            // database as the inherited calls on this instance.
            _dbName = dbName;
        }

        private static string SqlText(object value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal. Example:
            // O'Neil becomes O''Neil.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 添加分销订单
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="trans"></param>
        /// <param name="midList"></param>
        /// <returns></returns>
        public bool AddDistributionProductRule(Model.OrderData orderItem, List<Model.Order_product_mid> midList, SqlTransaction trans)
        {
            // Created on every call. It serves only the settings query below and is not stored in
            // the disProductDal field.
            var productDal = new DistributionProduct(_dbName);
            try
            {
                List<Model.DistributionProduct> product = new List<Model.DistributionProduct>();
                List<Model.DistributionOrderProduct> ruleList = new List<Model.DistributionOrderProduct>();
                // Both lists are filled in pairs below, so disLevelList[i] and disMemberList[i]
                // always name one level and the seller at that level.
                List<long> disLevelList = new List<long>();
                List<long> disMemberList = new List<long>();
                Model.DistributionProduct disProduct = new Model.DistributionProduct();
                //判断是否分销订单
                if (orderItem.DistributionCommissionGrantId > 0)
                {
                    // Product settings for this manufacturer, limited to the order's non-gift
                    // products.
                    StringBuilder sbld = new StringBuilder();
                    // The manufacturer id is escaped and quoted as text, while product ids are
                    // joined unquoted as numbers. Example: non-gift products 11 and 12 give
                    // ProductId IN (11,12).
                    sbld.AppendFormat("QuarazoDataId='{0}' AND ProductId IN ({1})", SqlText(orderItem.ManufacturersId),
                        string.Join(",", midList.Where(t => t.IsGift == false).Select(t => t.ProductId)));
                    // Each row is one product at one level. A product with settings for both
                    // levels comes back as two rows, and a product with no settings is absent.
                    DataTable dt = productDal.GetList(sbld.ToString());
                    foreach (DataRow row in dt.Rows)
                    {
                        product.Add(new Model.DistributionProduct()
                        {
                            ProductId = Transform.TransInt64(row["ProductId"].ToString()),
                            DistributionLevelId = Transform.TransInt64(row["DistributionLevelId"].ToString()),
                            Type = Transform.TransInt32(row["Type"].ToString()),
                            Discount = Transform.TransDecimal(row["Discount"].ToString())
                        });
                    }
                    //判断分销关系等级
                    if (orderItem.DistributionLevelOneId > 0)
                    {
                        // A level is taken only when its id is positive. If level one is missing
                        // and level two is set, level two becomes index 0 and the loop below makes
                        // a single pass.
                        disLevelList.Add(orderItem.DistributionLevelOneId);
                        disMemberList.Add(orderItem.DistributionMemberOneId);
                    }
                    if (orderItem.DistributionLevelTwoId > 0)
                    {
                        disLevelList.Add(orderItem.DistributionLevelTwoId);
                        disMemberList.Add(orderItem.DistributionMemberTwoId);
                    }
                    // One rule per level per non-gift line, so two levels and three lines give six
                    // rules, added in level order.
                    for (int i = 0; i < disLevelList.Count; i++)
                    {

                        foreach (var mid in midList)
                        {
                            // Gift lines get no rules, which matches the gift filter in the
                            // settings query.
                            if (mid.IsGift) continue;

                            // A product with no setting for this level gets an empty rule: Type 0,
                            // Discount 0 and not assigned.
                            disProduct = product.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId == disLevelList[i])
                                         ?? new Model.DistributionProduct();

                            // OpmId ties the rule to the order line it came from. The calculations
                            // match rules to lines by ProductId and DistributionMemberId instead.
                            Model.DistributionOrderProduct model = new Model.DistributionOrderProduct()
                            {
                                Id = GetRandomId.CreateModelId(),
                                QuarazoDataId = orderItem.ManufacturersId,
                                OrderId = orderItem.Id,
                                OpmId = mid.Id,
                                ProductId = mid.ProductId,
                                DistributionLevelId = disLevelList[i],
                                DistributionMemberId = disMemberList[i],
                                Type = disProduct.Type,
                                Discount = disProduct.Discount,
                                IsAssign = disProduct.Type > 0,
                                DistributionAmount = 0,
                                Remark = ""
                            };
                            // ruleList holds the same objects that were inserted. The amounts
                            // CalcDistributionProductIncome sets on them are therefore what its
                            // Update calls save.
                            ruleList.Add(model);
                            // Each rule is inserted inside the caller's transaction. The first
                            // failed insert stops with false, and later rules are not inserted.
                            if (!Add(model, trans)) return false;
                        }
                    }
                    // Fills in DistributionAmount on the rules just inserted and writes them back.
                    CalcDistributionProductIncome(orderItem.DistributionMemberOneId, orderItem.DistributionMemberTwoId,
                        orderItem.DistributionCommission, orderItem, midList, ruleList, trans);
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged and turned into false. Rolling back the transaction is
                // left to the caller.
                ExceptionHandler.HandleException(ex);
                return false;
            }
            // Orders whose DistributionCommissionGrantId is zero or less skip everything above and
            // also return true, with no rules written.
            return true;
        }

        /// <summary>
        /// 修改订单，更新分销规则
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="midList"></param>
        /// <param name="trans"></param>
        /// <param name="disProRuleList"></param>
        /// <returns></returns>
        public bool UpdateDistributionProductRule(Model.OrderData orderItem, List<Model.Order_product_mid> midList,
            SqlTransaction trans, out List<Model.DistributionOrderProduct> disProRuleList)
        {
            // The helpers are rebuilt on each call from this instance's database name before
            // anything is read.
            commissionDal = new DistributionCommissionDal(_dbName);
            commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
            disProductDal = new DistributionProduct(_dbName);
            memberDal = new DistributionMemberDal(_dbName);
            // The out list is assigned before the try block. Callers therefore get an empty list,
            // not null, on every early return and after an exception.
            disProRuleList = new List<Model.DistributionOrderProduct>();
            List<long> disLevelList = new List<long>();
            List<Model.DistributionMember> disMemberList = new List<Model.DistributionMember>();
            // The grant rows are read before the total is checked, so this query also runs for
            // orders that return at the next step.
            try
            {
                //分销结算数据
                DataTable commissionDt = commissionGrantDal.GetList(string.Format("OrderID={0}", orderItem.Id));

                // An order whose new total is zero or less keeps its rules untouched and reports
                // success.
                if (orderItem.NewSumPrice <= 0) return true;

                //判断是否分销订单
                if (commissionDt == null || commissionDt.Rows.Count == 0) return true;

                // Only the first grant row is read. Its SettlementStatus decides whether the
                // order's rules may still change.
                Model.DistributionCommissionGrant distributionMoney =
                    DataTableHelper.DataRowToModel<Model.DistributionCommissionGrant>(commissionDt.Rows[0]);
                //判断结算状态
                if (distributionMoney.SettlementStatus != 1 && distributionMoney.SettlementStatus != 6)
                {
                    // Statuses other than 1 and 6 return true with the out list still empty,
                    // because the stored rules have not been loaded yet at this point.
                    return true;
                }

                //已有分销规则
                List<Model.DistributionOrderProduct> proRules =
                    DataTableHelper.DataTableToList<Model.DistributionOrderProduct>( GetList(string.Format("OrderId={0} ", orderItem.Id))).ToList();
                // The output starts with the stored rules and is then adjusted to match the new
                // product list.
                disProRuleList.AddRange(proRules);

                #region 判断分销关系等级，重新设置分销规则
                //上下级分销会员
                disMemberList = proRules.GroupBy(t => new { t.DistributionMemberId, t.DistributionLevelId })
                    .Select(t => new Model.DistributionMember { Id = t.Key.DistributionMemberId, DistributionLevelId = t.Key.DistributionLevelId })
                    .ToList();
                // Grouping by member and level gives one entry per seller who already holds rules
                // on this order. More than two entries is logged and returns false before any
                // write. When the order has no stored rules the list is empty, so the loop below
                // adds no rules for new products.
                if (disMemberList.Count > 2)
                {
                    ExceptionHandler.HandleException("修改分销订单，更新指定分销佣金商品的规则错误");
                    return false;
                }
                #region 1.检查更新分销商品
                // Gathers the product ids of non-gift lines that no stored rule mentions. A
                // product that has rules for only one of the two sellers is not included.
                List<long> proList = new List<long>();
                foreach (Model.Order_product_mid mid in midList)
                {
                    if (mid.IsGift) continue;
                    // Only products that have no stored rule at all get new rules.
                    if (proRules.Count(t => t.ProductId == mid.ProductId) == 0)
                    {
                        proList.Add(mid.ProductId);
                    }
                }

                //新增的分销商品
                List<Model.DistributionProduct> newPro = new List<Model.DistributionProduct>();
                // The settings query runs only when there are new products, so its IN list is
                // never empty.
                if (proList.Count > 0)
                {
                    //获取更新的商品对应的分销规则
                    DataTable disProDt = disProductDal.GetList(string.Format("QuarazoDataId='{0}' AND ProductId IN ({1})",
                        SqlText(orderItem.ManufacturersId), string.Join(",", proList)));

                    // Each row is one new product at one level. New products without settings
                    // produce no row and fall back to an empty rule below.
                    foreach (DataRow m in disProDt.Rows)
                    {
                        newPro.Add(new Model.DistributionProduct()
                        {
                            ProductId = Transform.TransInt64(m["ProductId"].ToString()),
                            DistributionLevelId = Transform.TransInt64(m["DistributionLevelId"].ToString()),
                            Type = Transform.TransInt32(m["Type"].ToString()),
                            Discount = Transform.TransDecimal(m["Discount"].ToString())
                        });
                    }

                    //添加分销规则
                    foreach (Model.DistributionMember member in disMemberList)
                    {
                        // New rules are created for every existing seller level times every new
                        // product.
                        foreach (long proId in proList)
                        {
                            // Settings are matched on the seller's level, not on the seller. A
                            // product with no setting at that level gets Type 0, Discount 0 and
                            // IsAssign false, so the calculations treat it under the order-level
                            // rate.
                            Model.DistributionProduct disProduct = newPro.FirstOrDefault(t => t.ProductId == proId && t.DistributionLevelId == member.DistributionLevelId) ?? new Model.DistributionProduct();
                            // OpmId comes from the first non-gift line that carries the product.
                            // proList holds only products taken from such lines, so that line
                            // exists.
                            Model.DistributionOrderProduct model = new Model.DistributionOrderProduct()
                            {
                                Id = GetRandomId.CreateModelId(),
                                QuarazoDataId = orderItem.ManufacturersId,
                                OrderId = orderItem.Id,
                                OpmId = midList.FirstOrDefault(t => t.ProductId == proId && !t.IsGift).Id,
                                ProductId = proId,
                                DistributionMemberId = member.Id,
                                DistributionLevelId = member.DistributionLevelId,
                                Type = disProduct.Type,
                                Discount = disProduct.Discount,
                                IsAssign = disProduct.Type > 0,
                                DistributionAmount = 0,
                                Remark = ""
                            };
                            // The rule joins the out list before it is inserted, so when the
                            // insert fails the list already contains it as false is returned.
                            disProRuleList.Add(model);
                            // A failed insert returns false at once, so later products and sellers
                            // get no rules. The rows inserted before it remain in the caller's
                            // transaction.
                            if (!Add(model, trans)) return false;
                        }
                    }
                }  
                #endregion

                #region 2.检查退款删除分佣商品
                // Products that no longer appear as non-gift lines lose all their rules, both in
                // the output and in storage.
                foreach (long proId in proRules.Select(t => t.ProductId).Distinct())
                {
                    // A product still on any non-gift line keeps all of its stored rules, whatever
                    // its new quantity or price. Example: stored rules for products 11 and 12,
                    // with only product 11 left on the order, delete every rule of product 12.
                    if (midList.Exists(t => t.ProductId == proId && t.IsGift == false)) continue;
                    //分销规则集合
                    disProRuleList.RemoveAll(t => t.ProductId == proId);

                    // A delete that removes no rows is treated as failure.
                    if (DeleteByWhere(string.Format("OrderId={0} AND ProductId={1}", orderItem.Id, proId), trans) == 0)
                        return false;
                }  
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            // The out list now holds the stored rules of the kept products plus the new rules. The
            // new rules have DistributionAmount 0, and no amount is recalculated here.
            return true;
        }

        /// <summary>
        /// 计算分销佣金
        /// </summary>
        /// <param name="payAmount"></param>
        /// <param name="commission"></param>
        /// <param name="distributionOrder"></param>
        /// <param name="orderItem"></param>
        /// <param name="midList"></param>
        /// <param name="productRuleList"></param>
        /// <param name="trans"></param>
        /// <param name="isCalculate">是否计算分销订单最终佣金</param>
        /// <param name="salesOneAmount"></param>
        /// <param name="salesTwoAmount"></param>
        /// <returns></returns>
        public bool CalcDistributionOrderData1(decimal payAmount, Model.DistributionCommission commission,
            Model.DistributionCommissionGrant distributionOrder, Model.OrderData orderItem, 
            List<Model.Order_product_mid> midList, List<Model.DistributionOrderProduct> productRuleList,
            SqlTransaction trans, out bool isCalculate,
             out decimal salesOneAmount, out decimal salesTwoAmount)
        {
            // All outputs start at zero and isCalculate starts false, so each early return hands
            // back zero commission.
            isCalculate = false;
            salesOneAmount = new decimal();
            salesTwoAmount = new decimal();
            // opmDal loads the order lines below when midList is null.
            opmDal = new Order_product_mid(_dbName);
            memberDal = new DistributionMemberDal(_dbName);
            try
            {
                // A non-positive pay amount leaves all outputs at zero and reports success.
                if (payAmount <= 0) return true;

                //0元订单不考虑分销佣金
                if (orderItem.IsZeroOrder) return true;

                // amount is reused for each line, both in the totalling loop and in the
                // rule-saving pass.
                decimal amount = 0;
                // newSumAmount collects the first seller's lines that have no assigned rule.
                // salesTwoSumAmount collects the same for the second seller or, with IsSumAll and
                // no second seller, for the member 0 rules. Both serve as order-level bases after
                // the loop and again when rules are saved.
                decimal newSumAmount = 0;

                decimal salesTwoSumAmount = 0;

                // Rules and order lines that are not supplied are loaded for the order. Order
                // lines are sorted by OrderIndex, which sets the order in which the pay cap is
                // used up.
                if (productRuleList == null)
                {
                    DataTable dtMidTr = GetList($"OrderId={orderItem.Id}");

                    productRuleList = DataTableHelper.DataTableToList<Model.DistributionOrderProduct>(dtMidTr).ToList();
                }

                if (midList == null)
                {
                    //订单商品
                    DataTable opmTable = opmDal.GetList($"OrderId={orderItem.Id} AND IsGift=0");
                    // Loaded lines exclude gifts through the query. A midList passed in is used as
                    // given.
                    midList =
                        DataTableHelper.DataTableToList<Model.Order_product_mid>(opmTable).OrderBy(t => t.OrderIndex).ToList();
                }

                // Only orders with at least one assigned rule are recalculated. Otherwise
                // isCalculate stays false, but the stored rules are still refreshed below.
                if (productRuleList.Where(t => t.IsAssign).Count() > 0)
                {
                    //只有有指定分销佣金商品时才计算
                    isCalculate = true;

                    // salesSumAmount and amountDisPro are the running totals of assigned line
                    // amounts for the first and second levels. Each is checked against payAmount
                    // on its own.
                    decimal salesSumAmount = 0;
                    decimal amountDisPro = 0;
                    Model.DistributionOrderProduct distProOne = null;
                    Model.DistributionOrderProduct distProTwo = null;
                    foreach (var mid in midList)
                    {
                        // The line amount is the gross price less all discounts. Example: 2 × 50
                        // less 10 in coupons gives 90.
                        amount = mid.OrderCount*mid.Price - mid.ProductPrice - mid.CombinedPrice - mid.PromotionOrderPrice -
                                 mid.CouponPrice -
                                 mid.DistributionPrice;
                        //账户二
                        if (distributionOrder.SalesOneId > 0)
                        {
                            // Only an assigned rule of the first seller counts here. An unassigned
                            // rule for the same product is treated like no rule, and the line goes
                            // into newSumAmount.
                            distProOne = productRuleList.FirstOrDefault(
                                t => t.IsAssign && t.ProductId == mid.ProductId && t.DistributionMemberId == distributionOrder.SalesOneId);
                            // An assigned line is paid only while the running total of assigned
                            // lines stays within payAmount. Because of this, the order of midList
                            // decides which lines fit.
                            if (distProOne != null && salesSumAmount + amount <= payAmount)
                            {
                                // Example of the cap: payAmount 150 with assigned lines of 100 and
                                // then 80 pays only the first line, since 100 + 80 exceeds 150.
                                // The second line is then neither paid nor added to newSumAmount,
                                // because its rule was still found.
                                salesSumAmount = salesSumAmount + amount;
                                // Type 2 is Discount per unit and other types take Discount
                                // percent of the line. Example: Discount 2.5 on 2 units gives
                                // 5.00, and Discount 8 on a line of 50 gives 4.00.
                                decimal amountR = distProOne.Type == 2
                                    ? Transform.Round(distProOne.Discount*mid.OrderCount, 2)
                                    : Transform.Round(amount*distProOne.Discount/100, 2);
                                salesOneAmount = salesOneAmount + amountR;
                            }
                            // Lines without an assigned rule build the base for the order-level
                            // LevelOne rate.
                            if(distProOne == null)
                                newSumAmount += amount;
                        }
                        //账户三
                        if (distributionOrder.SalesTwoId > 0)
                        {
                            // The second seller keeps its own running total, amountDisPro, so each
                            // level can use up to payAmount separately.
                            distProTwo = productRuleList.FirstOrDefault(
                                t => t.IsAssign && t.ProductId == mid.ProductId && t.DistributionMemberId == distributionOrder.SalesTwoId);
                            if (distProTwo != null && amountDisPro + amount <= payAmount)
                            {
                                amountDisPro = amountDisPro + amount;
                                decimal amountR = distProTwo.Type == 2
                                    ? Transform.Round(distProTwo.Discount*mid.OrderCount, 2)
                                    : Transform.Round(amount*distProTwo.Discount/100, 2);
                                salesTwoAmount = salesTwoAmount + amountR;
                            }
                            if (distProTwo == null)
                                salesTwoSumAmount += amount;
                        }
                        //账户二全返给账户三
                        else if (distributionOrder.SalesOneId > 0 && commission.IsSumAll)
                        {
                            // With IsSumAll and no second seller, rules stored under member 0
                            // stand in for the second level. The commission from their assigned
                            // lines is added to the first seller.
                            distProTwo = productRuleList.FirstOrDefault(
                                t => t.IsAssign && t.ProductId == mid.ProductId && t.DistributionMemberId == 0);
                            if (distProTwo != null && amountDisPro + amount <= payAmount)
                            {
                                amountDisPro = amountDisPro + amount;
                                decimal amountR = distProTwo.Type == 2
                                    ? Transform.Round(distProTwo.Discount*mid.OrderCount, 2)
                                    : Transform.Round(amount*distProTwo.Discount/100, 2);
                                salesOneAmount = salesOneAmount + amountR;
                            }
                            if (distProTwo == null)
                                salesTwoSumAmount += amount;
                        }
                    }
                    // The order-level rate applies to the unassigned base, capped at payAmount
                    // less the assigned amount already counted. Example: payAmount 250, assigned
                    // 100, unassigned 200 and LevelOne 10 give min(150, 200) × 10% = 15.00.
                    if (commission.Type == 1)
                    {
                        salesOneAmount = salesOneAmount +
                                         (distributionOrder.SalesOneId > 0
                                             ? Transform.Round(Math.Min(payAmount - salesSumAmount, newSumAmount)*commission.LevelOne/100, 2)
                                             : 0);
                        // The second seller's order-level share uses amountDisPro and
                        // salesTwoSumAmount in the same way.
                        salesTwoAmount = salesTwoAmount +
                                         (distributionOrder.SalesTwoId > 0
                                             ? Transform.Round(Math.Min(payAmount - amountDisPro, salesTwoSumAmount)*commission.LevelTwo/100, 2)
                                             : 0);
                        // When both sellers exist and IsSumAll is set, this LevelTwo share is
                        // added to the first seller as well as to the second.
                        if (commission.IsSumAll)
                        {
                            // With IsSumAll the first seller also receives the second-level
                            // commission on the unassigned base.
                            salesOneAmount = salesOneAmount + Transform.Round(Math.Min(payAmount - amountDisPro, salesTwoSumAmount) * commission.LevelTwo / 100, 2);
                        }
                    }
                    else if (commission.Type == 2)
                    {
                        // Type 2 pays a fixed LevelOne for each whole OrderAmount in the capped
                        // base. Example: a base of 380, OrderAmount 100 and LevelOne 3 give
                        // floor(3.8) × 3 = 9.00.
                        salesOneAmount = salesOneAmount +
                                         (distributionOrder.SalesOneId > 0
                                             ? Transform.Round(Math.Floor(Math.Min(payAmount - salesSumAmount, newSumAmount)/commission.OrderAmount)*commission.LevelOne, 2)
                                             : 0);
                        // The second seller's Type 2 share counts whole OrderAmount steps in
                        // min(payAmount - amountDisPro, salesTwoSumAmount) and pays LevelTwo for
                        // each.
                        salesTwoAmount = salesTwoAmount +
                                           (distributionOrder.SalesTwoId > 0
                                               ? Transform.Round(Math.Floor(Math.Min(payAmount - amountDisPro, salesTwoSumAmount)/commission.OrderAmount)*commission.LevelTwo, 2)
                                               : 0);
                        if (commission.IsSumAll)
                        {
                            salesOneAmount = salesOneAmount + Transform.Round(Math.Floor(Math.Min(payAmount - amountDisPro, salesTwoSumAmount) / commission.OrderAmount) * commission.LevelTwo, 2);
                        }
                    }
                }

                //更新分销规则分佣情况
                foreach (var product in productRuleList.GroupBy(t => t.ProductId))
                {
                    // Each product with rules is expected to still have a non-gift order line.
                    Model.Order_product_mid mid = midList.FirstOrDefault(t => t.ProductId == product.Key && !t.IsGift);

                    // The full line amount is used here, with no payAmount cap. The saved per-rule
                    // amounts are therefore computed apart from the salesOneAmount and
                    // salesTwoAmount totals.
                    amount = mid.OrderCount * mid.Price - mid.ProductPrice - mid.CombinedPrice - mid.PromotionOrderPrice -
                             mid.CouponPrice -
                             mid.DistributionPrice;

                    //该订单分销关系为自购，分销商品规则只有一条
                    if (product.Count() == 2 && commission.IsSumAll)
                    {
                        #region
                        //两级分销规则
                        Model.DistributionOrderProduct disOne =
                            product.FirstOrDefault(t => t.DistributionMemberId == distributionOrder.SalesOneId);
                        // In this branch the group is expected to hold the first seller's rule and
                        // a member 0 rule, since IsAssign is read on both.
                        Model.DistributionOrderProduct disTwo = product.FirstOrDefault(t => t.DistributionMemberId == 0);
                        decimal disMoney = 0;
                        // Both levels' amounts are added together. Each level uses its assigned
                        // rule if it has one, or the order-level rate if not.
                        if (disOne.IsAssign)
                        {
                            disMoney += (disOne.Type ==2)
                                    ? Transform.Round(disOne.Discount * mid.OrderCount, 2) : Transform.Round(amount * disOne.Discount / 100, 2);
                        }
                        if (disTwo.IsAssign)
                        {
                            disMoney += (disTwo.Type == 2)
                                    ? Transform.Round(disTwo.Discount * mid.OrderCount, 2) : Transform.Round(amount * disTwo.Discount / 100, 2);
                        }
                        // A level without an assigned rule takes the order-level rate on this line
                        // alone. Example: a line of 200 with LevelOne 5 and LevelTwo 2, and
                        // neither rule assigned, adds 10.00 and 4.00 for 14.00 in all.
                        if (commission.Type == 1)
                        {
                            if (!disOne.IsAssign)
                            {
                                disMoney += Transform.Round(amount * commission.LevelOne / 100, 2);
                            }
                            if (!disTwo.IsAssign)
                            {
                                disMoney += Transform.Round(amount * commission.LevelTwo / 100, 2);
                            }
                        }
                        else if (commission.Type == 2)
                        {
                            if (!disOne.IsAssign)
                            {
                                // Type 2 spreads the steps earned on the whole unassigned base
                                // according to this line's share of it. Example: newSumAmount 400,
                                // OrderAmount 100, LevelOne 6 and a line of 100 give 4 × 0.25 × 6
                                // = 6.00.
                                disMoney +=
                                   Transform.Round(Math.Floor(newSumAmount/commission.OrderAmount)*(amount/newSumAmount)*commission.LevelOne, 2);
                            }
                            if (!disTwo.IsAssign)
                            {
                                disMoney +=
                                   Transform.Round(Math.Floor(salesTwoSumAmount/commission.OrderAmount)*(amount/salesTwoSumAmount)*commission.LevelTwo,2);
                            }
                        }
                        // The sum of both levels is stored on the first seller's rule. The member
                        // 0 rule is not written in this branch.
                        disOne.DistributionAmount = disMoney;
                        Update(disOne, trans);
                        #endregion
                    }
                    else
                    {
                        // An assigned rule whose DistributionAmount is 0 or less matches neither
                        // branch below and is left unsaved.
                        foreach (Model.DistributionOrderProduct dis in product)
                        {
                            // Assigned rules keep the amount already on them. They are saved only
                            // for a seller whose self type does not exclude them.
                            if (dis.IsAssign && dis.DistributionAmount > 0)
                            {
                                //只有指定分销商佣金的分类才更新订单分周佣金，非指定分销商佣金会累加其他订单产生的佣金
                                if (distributionOrder.SalesOneId == dis.DistributionMemberId && distributionOrder.SelfType != 1
                                    || (distributionOrder.SalesTwoId == dis.DistributionMemberId && distributionOrder.SelfType != 2))
                                {
                                    // Reached for the first seller when SelfType is not 1, or for
                                    // the second seller when SelfType is not 2. Because && binds
                                    // before ||, each seller is checked against its own SelfType
                                    // value.
                                    Update(dis, trans);
                                }
                            }
                            else if (!dis.IsAssign)
                            {
                                // A rule whose member is neither seller also keeps 0 and is still
                                // saved below.
                                decimal disMoney = 0;
                                // SelfType 1 excludes the first seller and 2 excludes the second,
                                // so an excluded seller's rule is saved with 0.
                                if (distributionOrder.SalesOneId == dis.DistributionMemberId && distributionOrder.SelfType != 1)
                                {
                                    //dis.DistributionMemberId>0时，计算账户二非指定分销商的佣金
                                    if (commission.Type == 1)
                                    {
                                        // Example: a line of 120 with LevelOne 5 gives 6.00.
                                        disMoney = Transform.Round(amount * commission.LevelOne / 100, 2); 
                                    }
                                    else if (commission.Type == 2)
                                    {
                                        // Uses the same proration as the combined branch, based on
                                        // newSumAmount, the first seller's unassigned total.
                                        disMoney =
                                            Transform.Round(Math.Floor(newSumAmount / commission.OrderAmount) * (amount / newSumAmount) * commission.LevelOne, 2); 
                                    }
                                }
                                //dis.DistributionLevelId>0时，计算账户三非指定分销商的佣金
                                else if (distributionOrder.SalesTwoId == dis.DistributionMemberId && distributionOrder.SelfType != 2)
                                {
                                    if (commission.Type == 1)
                                    {
                                        // Example: a line of 120 with LevelTwo 2 gives 2.40.
                                        disMoney = Transform.Round(amount*commission.LevelTwo/100, 2);
                                    }
                                    else if (commission.Type == 2)
                                    {
                                        // Prorated over salesTwoSumAmount, the second level's
                                        // unassigned total.
                                        disMoney = Transform.Round(Math.Floor(salesTwoSumAmount / commission.OrderAmount) * (amount / salesTwoSumAmount) * commission.LevelTwo, 2);
                                    }
                                }
                                dis.DistributionAmount = disMoney;
                                // Saved even when disMoney is 0, so the stored amount of an
                                // excluded or unmatched seller is reset to 0.
                                Update(dis, trans);
                            }
                        }
                    } 
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            // true here means no exception was raised. The results of the Update calls do not
            // affect it.
            return true;
        }

        /// <summary>
        /// 计算分销佣金
        /// </summary>
        /// <param name="payAmount"></param>
        /// <param name="commission"></param>
        /// <param name="distributionOrder"></param>
        /// <param name="orderItem"></param>
        /// <param name="midList"></param>
        /// <param name="productRuleList"></param>
        /// <param name="trans"></param>
        /// <param name="isCalculate">是否计算分销订单最终佣金</param>
        /// <param name="salesOneAmount"></param>
        /// <param name="salesTwoAmount"></param>
        /// <returns></returns>
        public bool CalcDistributionOrderData(decimal payAmount, Model.DistributionCommission commission,
            Model.DistributionCommissionGrant distributionOrder, Model.OrderData orderItem,
            List<Model.Order_product_mid> midList, List<Model.DistributionOrderProduct> productRuleList,
            SqlTransaction trans, out bool isCalculate,
             out decimal salesOneAmount, out decimal salesTwoAmount)
        {
            // The early exits and the loading of null lists match CalcDistributionOrderData1. An
            // empty rule list is the only early exit that reports false.
            isCalculate = false;
            salesOneAmount = new decimal();
            salesTwoAmount = new decimal();
            opmDal = new Order_product_mid(_dbName);
            memberDal = new DistributionMemberDal(_dbName);
            try
            {
                if (payAmount <= 0) return true;

                //0元订单不考虑分销佣金
                if (orderItem.IsZeroOrder) return true;

                decimal amount = 0;
                decimal newSumAmount = 0;

                decimal salesTwoSumAmount = 0;

                if (productRuleList == null)
                {
                    DataTable dtMidTr = GetList($"OrderId={orderItem.Id}");

                    productRuleList = DataTableHelper.DataTableToList<Model.DistributionOrderProduct>(dtMidTr).ToList();
                }

                if (midList == null)
                {
                    //订单商品
                    DataTable opmTable = opmDal.GetList($"OrderId={orderItem.Id} AND IsGift=0");
                    // Loaded lines are sorted by OrderIndex here too, which decides which assigned
                    // lines fit under the payAmount cap.
                    midList =
                        DataTableHelper.DataTableToList<Model.Order_product_mid>(opmTable).OrderBy(t => t.OrderIndex).ToList();
                }
                // An empty rule list reports failure, unlike the zero-pay and zero-order exits,
                // which report success.
                if (productRuleList.Count == 0) return false;
                if (productRuleList.Count() > 0)
                {
                    // isCalculate is set whenever the order has rules, assigned or not, which
                    // differs from CalcDistributionOrderData1.
                    isCalculate = true;

                    decimal salesSumAmount = 0;
                    decimal amountDisPro = 0;
                    Model.DistributionOrderProduct distProOne = null;
                    Model.DistributionOrderProduct distProTwo = null;
                    foreach (var mid in midList)
                    {
                        // For lines whose price was changed by a promotion, CombinedPrice is not
                        // subtracted again.
                        if (mid.IsPromotionedChangePrice)
                        {
                            amount = mid.OrderCount * mid.Price - mid.PromotionOrderPrice - mid.CouponPrice -
                                     mid.DistributionPrice;
                        }
                        else
                        {
                            // Neither branch subtracts ProductPrice, which
                            // CalcDistributionOrderData1 does take off.
                            amount = mid.OrderCount * mid.Price - mid.CombinedPrice - mid.PromotionOrderPrice -
                                     mid.CouponPrice -
                                     mid.DistributionPrice;
                        }

                        //账户二
                        if (distributionOrder.SalesOneId > 0)
                        {
                            // From here the totals follow CalcDistributionOrderData1: assigned
                            // lines are paid at their own rate while they stay within payAmount,
                            // and then the order-level rate applies to the capped unassigned base.
                            distProOne = productRuleList.FirstOrDefault(
                                t => t.IsAssign && t.ProductId == mid.ProductId && t.DistributionMemberId == distributionOrder.SalesOneId);
                            if (distProOne != null && salesSumAmount + amount <= payAmount)
                            {
                                salesSumAmount = salesSumAmount + amount;
                                decimal amountR = distProOne.Type == 2
                                    ? Transform.Round(distProOne.Discount * mid.OrderCount, 2)
                                    : Transform.Round(amount * distProOne.Discount / 100, 2);
                                salesOneAmount = salesOneAmount + amountR;
                            }
                            if (distProOne == null)
                                newSumAmount += amount;
                        }
                        //账户三
                        if (distributionOrder.SalesTwoId > 0)
                        {
                            // The second seller's assigned lines count against their own running
                            // total, amountDisPro.
                            distProTwo = productRuleList.FirstOrDefault(
                                t => t.IsAssign && t.ProductId == mid.ProductId && t.DistributionMemberId == distributionOrder.SalesTwoId);
                            if (distProTwo != null && amountDisPro + amount <= payAmount)
                            {
                                amountDisPro = amountDisPro + amount;
                                decimal amountR = distProTwo.Type == 2
                                    ? Transform.Round(distProTwo.Discount * mid.OrderCount, 2)
                                    : Transform.Round(amount * distProTwo.Discount / 100, 2);
                                salesTwoAmount = salesTwoAmount + amountR;
                            }
                            if (distProTwo == null)
                                salesTwoSumAmount += amount;
                        }
                        //账户二全返给账户三
                        else if (distributionOrder.SalesOneId > 0 && commission.IsSumAll)
                        {
                            // With no second seller, member 0 rules act as the second level, and
                            // the commission from their assigned lines goes to the first seller.
                            distProTwo = productRuleList.FirstOrDefault(
                                t => t.IsAssign && t.ProductId == mid.ProductId && t.DistributionMemberId == 0);
                            if (distProTwo != null && amountDisPro + amount <= payAmount)
                            {
                                amountDisPro = amountDisPro + amount;
                                decimal amountR = distProTwo.Type == 2
                                    ? Transform.Round(distProTwo.Discount * mid.OrderCount, 2)
                                    : Transform.Round(amount * distProTwo.Discount / 100, 2);
                                salesOneAmount = salesOneAmount + amountR;
                            }
                            if (distProTwo == null)
                                salesTwoSumAmount += amount;
                        }
                    }
                    // The results leave only through the out parameters. This method has no pass
                    // that sets DistributionAmount on the rules.
                    if (commission.Type == 1)
                    {
                        salesOneAmount = salesOneAmount +
                                         (distributionOrder.SalesOneId > 0
                                             ? Transform.Round(Math.Min(payAmount - salesSumAmount, newSumAmount) * commission.LevelOne / 100, 2)
                                             : 0);
                        salesTwoAmount = salesTwoAmount +
                                         (distributionOrder.SalesTwoId > 0
                                             ? Transform.Round(Math.Min(payAmount - amountDisPro, salesTwoSumAmount) * commission.LevelTwo / 100, 2)
                                             : 0);
                        if (commission.IsSumAll)
                        {
                            salesOneAmount = salesOneAmount + Transform.Round(Math.Min(payAmount - amountDisPro, salesTwoSumAmount) * commission.LevelTwo / 100, 2);
                        }
                    }
                    else if (commission.Type == 2)
                    {
                        // Example of the cap with Type 2: payAmount 300, assigned 120, unassigned
                        // 250, OrderAmount 50 and LevelOne 2 give floor(min(180, 250) / 50) × 2 =
                        // 3 × 2 = 6.00.
                        salesOneAmount = salesOneAmount +
                                         (distributionOrder.SalesOneId > 0
                                             ? Transform.Round(Math.Floor(Math.Min(payAmount - salesSumAmount, newSumAmount) / commission.OrderAmount) * commission.LevelOne, 2)
                                             : 0);
                        salesTwoAmount = salesTwoAmount +
                                           (distributionOrder.SalesTwoId > 0
                                               ? Transform.Round(Math.Floor(Math.Min(payAmount - amountDisPro, salesTwoSumAmount) / commission.OrderAmount) * commission.LevelTwo, 2)
                                               : 0);
                        // With IsSumAll, the first seller also receives the LevelTwo steps counted
                        // on the second-level base.
                        if (commission.IsSumAll)
                        {
                            salesOneAmount = salesOneAmount + Transform.Round(Math.Floor(Math.Min(payAmount - amountDisPro, salesTwoSumAmount) / commission.OrderAmount) * commission.LevelTwo, 2);
                        }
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
        /// 计算分销订单收入
        /// </summary>
        /// <param name="salesOneId"></param>
        /// <param name="salesTwoId"></param>
        /// <param name="commission"></param>
        /// <param name="orderItem"></param>
        /// <param name="midList"></param>
        /// <param name="productRuleList"></param>
        /// <param name="salesOneIncome"></param>
        /// <param name="salesTwoIncome"></param>
        /// <returns></returns>
        /// <param name="trans"></param>
        public bool CalcDistributionIncome(long salesOneId, long salesTwoId, Model.DistributionCommission commission, Model.OrderData orderItem, List<Model.Order_product_mid> midList, List<Model.DistributionOrderProduct> productRuleList, SqlTransaction trans,
             out decimal salesOneIncome, out decimal salesTwoIncome)
        {
            // Both incomes start at zero, so each has a value on every path out of the method.
            salesOneIncome = new decimal();
            salesTwoIncome = new decimal();
            opmDal = new Order_product_mid(_dbName);
            memberDal = new DistributionMemberDal(_dbName);
            disProductDal = new DistributionProduct(_dbName);
            try
            {
                // The same base as CalcDistributionProductIncome: NewSumPrice plus SpecialPrice.
                decimal payAmount = orderItem.NewSumPrice + orderItem.SpecialPrice;
                // midList is needed in every case, because this method never loads it. A null
                // midList ends in the catch with false.
                decimal amount = 0;
                decimal newSumAmount = 0;

                decimal salesTwoSumAmount = 0;
                // With no stored rules, rules are built in memory from the order's levels and
                // product settings. They have no Id or OrderId and are never saved here.
                if (productRuleList == null)
                {
                    // The level and seller pairs are built from the order as in
                    // AddDistributionProductRule, so index i of both lists refers to the same
                    // level.
                    productRuleList = new List<Model.DistributionOrderProduct>();
                    List<Model.DistributionProduct> product = new List<Model.DistributionProduct>();
                    List<long> disLevelList = new List<long>();
                    List<long> disMemberList = new List<long>();
                    //判断分销关系等级
                    if (orderItem.DistributionLevelOneId > 0)
                    {
                        disLevelList.Add(orderItem.DistributionLevelOneId);
                        disMemberList.Add(orderItem.DistributionMemberOneId);
                    }
                    if (orderItem.DistributionLevelTwoId > 0)
                    {
                        disLevelList.Add(orderItem.DistributionLevelTwoId);
                        disMemberList.Add(orderItem.DistributionMemberTwoId);
                    }
                    StringBuilder sbld = new StringBuilder();
                    // The settings query has the same form as in AddDistributionProductRule and
                    // covers only the order's non-gift products.
                    sbld.AppendFormat("QuarazoDataId='{0}' AND ProductId IN ({1})", SqlText(orderItem.ManufacturersId),
                        string.Join(",", midList.Where(t => t.IsGift == false).Select(t => t.ProductId)));
                    DataTable dt = disProductDal.GetList(sbld.ToString());
                    foreach (DataRow row in dt.Rows)
                    {
                        product.Add(new Model.DistributionProduct()
                        {
                            ProductId = Transform.TransInt64(row["ProductId"].ToString()),
                            DistributionLevelId = Transform.TransInt64(row["DistributionLevelId"].ToString()),
                            Type = Transform.TransInt32(row["Type"].ToString()),
                            Discount = Transform.TransDecimal(row["Discount"].ToString())
                        });
                    }
                    for (int i = 0; i < disLevelList.Count; i++)
                    {
                        foreach (var mid in midList)
                        {
                            if (mid.IsGift) continue;
                            // A product with no setting at the level gets an unassigned rule,
                            // which puts its lines under the order-level rate below.
                            Model.DistributionProduct disProduct = product.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId == disLevelList[i]) ?? new Model.DistributionProduct();

                            // Type, Discount and IsAssign come from the settings, with IsAssign
                            // true only for a positive Type.
                            Model.DistributionOrderProduct model = new Model.DistributionOrderProduct()
                            {
                                ProductId = mid.ProductId,
                                DistributionLevelId = disLevelList[i],
                                DistributionMemberId = disMemberList[i],
                                Type = disProduct.Type,
                                Discount = disProduct.Discount,
                                IsAssign = disProduct.Type > 0,
                                DistributionAmount = 0
                            };
                            productRuleList.Add(model);
                        }
                    }
                }
                // An empty supplied rule list skips the totals, leaves both incomes at zero and
                // returns true.
                if (productRuleList.Count() > 0)
                {
                    decimal salesSumAmount = 0;
                    decimal amountDisPro = 0;
                    Model.DistributionOrderProduct distProOne = null;
                    Model.DistributionOrderProduct distProTwo = null;
                    // The line loop uses the same amount formulas and rule lookups as
                    // CalcDistributionOrderData, but without the payAmount cap on assigned lines.
                    foreach (var mid in midList)
                    {
                        if (mid.IsPromotionedChangePrice)
                        {
                            amount = mid.OrderCount * mid.Price - mid.PromotionOrderPrice - mid.CouponPrice -
                                     mid.DistributionPrice;

                        }
                        else
                        {
                            amount = mid.OrderCount * mid.Price - mid.CombinedPrice - mid.PromotionOrderPrice - mid.CouponPrice -
                                     mid.DistributionPrice;
                        }

                        //账户二
                        if (salesOneId > 0)
                        {
                            distProOne = productRuleList.FirstOrDefault(
                                t => t.IsAssign && t.ProductId == mid.ProductId && t.DistributionMemberId == salesOneId);
                            // Unlike CalcDistributionOrderData, assigned lines are not capped at
                            // the paid amount.
                            if (distProOne != null)
                            {
                                // With no cap, every assigned line adds its amount to
                                // salesSumAmount, so the first term of the order-level minimum
                                // below is payAmount less all of them.
                                salesSumAmount = salesSumAmount + amount;
                                decimal amountR = distProOne.Type == 2
                                    ? Transform.Round(distProOne.Discount * mid.OrderCount, 2)
                                    : Transform.Round(amount * distProOne.Discount / 100, 2);
                                salesOneIncome = salesOneIncome + amountR;
                            }
                            if (distProOne == null)
                                newSumAmount += amount;
                        }
                        //账户三
                        if (salesTwoId > 0)
                        {
                            distProTwo = productRuleList.FirstOrDefault(
                                t => t.IsAssign && t.ProductId == mid.ProductId && t.DistributionMemberId == salesTwoId);
                            // The second seller's assigned lines are counted without a cap in the
                            // same way.
                            if (distProTwo != null)
                            {
                                amountDisPro = amountDisPro + amount;
                                decimal amountR = distProTwo.Type == 2
                                    ? Transform.Round(distProTwo.Discount * mid.OrderCount, 2)
                                    : Transform.Round(amount * distProTwo.Discount / 100, 2);
                                salesTwoIncome = salesTwoIncome + amountR;
                            }
                            if (distProTwo == null)
                                salesTwoSumAmount += amount;
                        }
                        //账户二全返给账户三
                        else if (salesOneId > 0 && commission.IsSumAll)
                        {
                            distProTwo = productRuleList.FirstOrDefault(
                                t => t.IsAssign && t.ProductId == mid.ProductId && t.DistributionMemberId == 0);
                            // Member 0 rules stand for the second level when there is no second
                            // seller, and their commission goes to the first seller.
                            if (distProTwo != null)
                            {
                                amountDisPro = amountDisPro + amount;
                                decimal amountR = distProTwo.Type == 2
                                    ? Transform.Round(distProTwo.Discount * mid.OrderCount, 2)
                                    : Transform.Round(amount * distProTwo.Discount / 100, 2);
                                salesOneIncome = salesOneIncome + amountR;
                            }
                            if (distProTwo == null)
                                salesTwoSumAmount += amount;
                        }
                    }
                    // The order-level shares use the same minimum of remaining pay and unassigned
                    // base as the order-data methods. Here payAmount is taken from the order
                    // instead of being passed in.
                    if (commission.Type == 1)
                    {
                        salesOneIncome = salesOneIncome +
                                         (salesOneId > 0
                                             ? Transform.Round(Math.Min(payAmount - salesSumAmount, newSumAmount) * commission.LevelOne / 100, 2)
                                             : 0);
                        salesTwoIncome = salesTwoIncome +
                                         (salesTwoId > 0
                                             ? Transform.Round(Math.Min(payAmount - amountDisPro, salesTwoSumAmount) * commission.LevelTwo / 100, 2)
                                             : 0);
                        if (commission.IsSumAll)
                        {
                            // IsSumAll also adds the second-level rate on the second-level base to
                            // the first seller.
                            salesOneIncome = salesOneIncome + Transform.Round(Math.Min(payAmount - amountDisPro, salesTwoSumAmount) * commission.LevelTwo / 100, 2);
                        }
                    }
                    else if (commission.Type == 2)
                    {
                        // Example: remaining pay 500, unassigned base 420, OrderAmount 200 and
                        // LevelOne 4 give floor(420 / 200) × 4 = 8.00.
                        salesOneIncome = salesOneIncome +
                                         (salesOneId > 0
                                             ? Transform.Round(Math.Floor(Math.Min(payAmount - salesSumAmount, newSumAmount) / commission.OrderAmount) * commission.LevelOne, 2)
                                             : 0);
                        salesTwoIncome = salesTwoIncome +
                                           (salesTwoId > 0
                                               ? Transform.Round(Math.Floor(Math.Min(payAmount - amountDisPro, salesTwoSumAmount) / commission.OrderAmount) * commission.LevelTwo, 2)
                                               : 0);
                        if (commission.IsSumAll)
                        {
                            salesOneIncome = salesOneIncome + Transform.Round(Math.Floor(Math.Min(payAmount - amountDisPro, salesTwoSumAmount) / commission.OrderAmount) * commission.LevelTwo, 2);
                        }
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
        /// 调整计算分销订单收益(注意：中途退款不能调用)
        /// </summary>
        /// <param name="salesOneId"></param>
        /// <param name="salesTwoId"></param>
        /// <param name="commission"></param>
        /// <param name="orderItem"></param>
        /// <param name="midList"></param>
        /// <param name="productRuleList"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool CalcDistributionProductIncome(long salesOneId, long salesTwoId,
            Model.DistributionCommission commission, Model.OrderData orderItem,
            List<Model.Order_product_mid> midList, List<Model.DistributionOrderProduct> productRuleList, SqlTransaction trans)
        {
            // Both midList and productRuleList must be supplied. The rule objects in
            // productRuleList are changed in place and then saved, so the caller's list ends up
            // holding the computed DistributionAmount values.
            try
            {
                // SpecialPrice is added to NewSumPrice to form the base that commission is capped
                // and computed against.
                decimal payAmount = orderItem.NewSumPrice + orderItem.SpecialPrice;
                // amountDis holds the share computed for the current line and is shared by all
                // four line loops below.
                decimal amount = 0;
                decimal amountDis = 0;
                //分销商品集合
                List<Model.Order_product_mid> disProList = midList.Where(t => productRuleList.Exists(p => p.IsAssign && p.DistributionMemberId == salesOneId && p.ProductId == t.ProductId)).ToList();
                // Every other non-gift line shares the first seller's order-level commission.
                // Except compares the same line objects, so a line can only be in one of the two
                // lists.
                List<Model.Order_product_mid> otherMidList = midList.Where(t => !t.IsGift).Except(disProList).ToList();

                // salesSumAmount adds the full amounts of the first seller's assigned lines, with
                // no cap. With no such lines it stays 0, and the whole payAmount is the
                // order-level base.
                decimal salesSumAmount = 0;
                // Stores each assigned line's own amount on its rule and adds its value to
                // salesSumAmount.
                foreach (var mid in disProList)
                {
                    // The line amount uses the same two formulas as CalcDistributionOrderData, so
                    // ProductPrice is not subtracted.
                    if (mid.IsPromotionedChangePrice)
                    {
                        amount = mid.OrderCount * mid.Price - mid.PromotionOrderPrice - mid.CouponPrice -
                                 mid.DistributionPrice;
                    }
                    else
                    {
                        amount = mid.OrderCount * mid.Price - mid.CombinedPrice - mid.PromotionOrderPrice - mid.CouponPrice -
                                 mid.DistributionPrice;
                    }
                    //账户二
                    Model.DistributionOrderProduct distProOne = productRuleList.FirstOrDefault(
                            t => t.IsAssign && t.ProductId == mid.ProductId && t.DistributionMemberId == salesOneId);
                    // Type 2 is a fixed amount per unit and any other type is a percent of the
                    // line amount. Example: Discount 3 on 4 units gives 12.00, and 5% of 200.00
                    // gives 10.00.
                    amountDis = distProOne.Type == 2 ? Transform.Round(distProOne.Discount*mid.OrderCount, 2) : Transform.Round(amount*distProOne.Discount/100, 2);
                    // The rule is an object inside productRuleList, so this amount is what the
                    // save pass at the end writes.
                    distProOne.DistributionAmount = amountDis;
                    salesSumAmount = salesSumAmount + amount;
                }
                // salesOneAmount is the first seller's order-level total. allSalesOneAmount is
                // what the lines before the current one have been given.
                decimal salesOneAmount = 0;
                decimal allSalesOneAmount = 0;
                if (commission.Type == 1)
                {
                    // The order-level base is the paid amount minus the value of assigned lines.
                    // Example: paid 300, assigned lines 100 and LevelOne 10 give 20.00.
                    salesOneAmount = Transform.Round((payAmount - salesSumAmount) * commission.LevelOne / 100, 2);
                }
                else if (commission.Type == 2)
                {
                    // Example: payAmount 520, assigned lines of 100, OrderAmount 200 and LevelOne
                    // 5 give floor(420 / 200) × 5 = 10.00.
                    salesOneAmount =
                       Transform.Round(Math.Floor((payAmount - salesSumAmount) / commission.OrderAmount) * commission.LevelOne,
                            2);
                }
                // Each line without a first-seller assigned rule gets part of salesOneAmount, and
                // with no such lines salesOneAmount is stored on no rule. The total comes from
                // payAmount, not from the line amounts, so the last line also takes any gap
                // between them. Example: payAmount 300, lines of 100 and 150 and LevelOne 10 give
                // 30.00 in all: 10.00 on the first line and 20.00 on the last.
                for (int i = 0; i < otherMidList.Count; i++)
                {
                    Model.Order_product_mid mid = otherMidList[i];
                    if (mid.IsPromotionedChangePrice)
                    {
                        amount = mid.OrderCount * mid.Price - mid.PromotionOrderPrice - mid.CouponPrice -
                                 mid.DistributionPrice;
                    }
                    else
                    {
                        amount = mid.OrderCount * mid.Price - mid.CombinedPrice - mid.PromotionOrderPrice - mid.CouponPrice -
                                 mid.DistributionPrice;
                    }
                    //账户二
                    Model.DistributionOrderProduct distrPro = productRuleList.FirstOrDefault(
                        t => !t.IsAssign && t.ProductId == mid.ProductId && t.DistributionMemberId == salesOneId) ?? new Model.DistributionOrderProduct();
                    // If the line has no unassigned first-seller rule, distrPro is a new object
                    // outside productRuleList. Its share is then counted in allSalesOneAmount but
                    // never saved.
                    if (commission.Type == 1)
                    {
                        amountDis = Transform.Round(amount * commission.LevelOne / 100, 2);
                    }
                    else if (commission.Type == 2)
                    {
                        // Type 2 pays LevelOne per full OrderAmount step, prorated by the line's
                        // share of the base. Example: base 250, OrderAmount 100 and LevelOne 5
                        // give 2 steps and 10.00 in all; a line of 100 gets 2 × 0.4 × 5 = 4.00.
                        amountDis =
                            Transform.Round(Math.Floor((payAmount - salesSumAmount) / commission.OrderAmount) * (amount / (payAmount - salesSumAmount)) * commission.LevelOne, 2);
                    }
                    //指定最后一个订单的分佣基数
                    if (i == otherMidList.Count - 1)
                    {
                        // The last line takes the order total minus what earlier lines received,
                        // so rounding differences land on it and the lines add up to
                        // salesOneAmount. Example: 10% of 100.00 spread over three lines of 33.33,
                        // 33.33 and 33.34 gives 3.33 + 3.33 + 3.34.
                        distrPro.DistributionAmount = salesOneAmount - allSalesOneAmount;
                    }
                    else
                    {
                        distrPro.DistributionAmount = amountDis;
                    }
                    // Each line's own computed share is added, the last included, so the remainder
                    // given to the last line accounts for every line before it.
                    allSalesOneAmount += amountDis;
                }

                // The second level repeats the first-level steps with its own line lists and
                // totals.
                decimal salesTwoSumAmount = 0;
                //分销商品集合
                List<Model.Order_product_mid> disProListTwo = midList.Where(t => productRuleList.Exists(p => p.IsAssign && p.DistributionMemberId != salesOneId && p.ProductId == t.ProductId)).ToList();
                // disProListTwo takes lines whose product has an assigned rule under any member
                // other than the first seller, which covers both the second seller's rules and
                // member 0 rules. otherMidListTwo is every other non-gift line.
                List<Model.Order_product_mid> otherMidListTwo = midList.Where(t => !t.IsGift).Except(disProListTwo).ToList();

                foreach (var mid in disProListTwo)
                {
                    if (mid.IsPromotionedChangePrice)
                    {
                        amount = mid.OrderCount * mid.Price - mid.PromotionOrderPrice - mid.CouponPrice -
                                 mid.DistributionPrice;
                    }
                    else
                    {
                        amount = mid.OrderCount * mid.Price - mid.CombinedPrice - mid.PromotionOrderPrice - mid.CouponPrice -
                                 mid.DistributionPrice;
                    }
                    //账户三
                    Model.DistributionOrderProduct distProTwo = productRuleList.FirstOrDefault(
                            t => t.IsAssign && t.ProductId == mid.ProductId && t.DistributionMemberId != salesOneId);
                    // The first assigned rule for the product that is not the first seller's
                    // supplies the second-level rate.
                    amountDis = distProTwo.Type == 2 ? Transform.Round(distProTwo.Discount * mid.OrderCount, 2) : Transform.Round(amount * distProTwo.Discount / 100, 2);
                    // The amount is stored on the rule inside productRuleList for the save pass.
                    // As at the first level, the line's full amount is then added to
                    // salesTwoSumAmount without a cap.
                    distProTwo.DistributionAmount = amountDis;
                    salesTwoSumAmount = salesTwoSumAmount + amount;
                }
                decimal salesTwoAmount = 0;
                decimal allSalesTwoAmount = 0;
                if (commission.Type == 1)
                {
                    // The second-level order-level base is the paid amount minus the second-level
                    // assigned lines.
                    salesTwoAmount = Transform.Round((payAmount - salesTwoSumAmount) * commission.LevelTwo / 100, 2);
                }
                else if (commission.Type == 2)
                {
                    // Example: payAmount 400, no second-level assigned lines, OrderAmount 150 and
                    // LevelTwo 4 give floor(400 / 150) × 4 = 8.00.
                    salesTwoAmount =
                       Transform.Round(Math.Floor((payAmount - salesTwoSumAmount) / commission.OrderAmount) * commission.LevelTwo, 2);
                }
                // Lines receive shares of salesTwoAmount in list order, and the last line takes
                // the remainder, as at the first level.
                for (int i = 0; i < otherMidListTwo.Count; i++)
                {
                    Model.Order_product_mid mid = otherMidListTwo[i];
                    if (mid.IsPromotionedChangePrice)
                    {
                        amount = mid.OrderCount * mid.Price - mid.PromotionOrderPrice - mid.CouponPrice -
                                 mid.DistributionPrice;
                    }
                    else
                    {
                        amount = mid.OrderCount * mid.Price - mid.CombinedPrice - mid.PromotionOrderPrice - mid.CouponPrice -
                                 mid.DistributionPrice;
                    }
                    //账户三
                    Model.DistributionOrderProduct distrPro = productRuleList.FirstOrDefault(
                        t => !t.IsAssign && t.ProductId == mid.ProductId && !(t.DistributionMemberId == salesOneId)) ?? new Model.DistributionOrderProduct();
                    // Type 2 below is computed only while payAmount - salesTwoSumAmount is
                    // positive, which also keeps the line-share divisor above zero.
                    if (commission.Type == 1)
                    {
                        amountDis = Transform.Round(amount * commission.LevelTwo / 100, 2);
                    }
                    else if (commission.Type == 2 && payAmount - salesTwoSumAmount > 0)
                    {
                        amountDis =
                            Transform.Round(Math.Floor((payAmount - salesTwoSumAmount) / commission.OrderAmount) * (amount / (payAmount - salesTwoSumAmount)) * commission.LevelTwo,2);
                    }
                    //指定最后一个账户三订单的分佣基数
                    if (i == otherMidListTwo.Count - 1)
                    {
                        // The same remainder rule as the first level, so the second-level lines
                        // add up to salesTwoAmount.
                        distrPro.DistributionAmount = salesTwoAmount - allSalesTwoAmount;
                    }
                    else
                    {
                        distrPro.DistributionAmount = amountDis;
                    }
                    allSalesTwoAmount += amountDis;
                }
                //更新分销规则分佣情况
                foreach (var product in productRuleList.GroupBy(t => t.ProductId))
                {
                    //该订单分销关系为自购，分销商品规则只有一条
                    if (product.Count() == 2 && commission.IsSumAll)
                    {
                        // SelfType 1 leaves the first seller's rows unwritten.
                        if (orderItem.DistributionSelfType != 1)
                        {
                            //两级分销规则
                            Model.DistributionOrderProduct disOne =
                                product.FirstOrDefault(t => t.DistributionMemberId == salesOneId);
                            // This branch reads both the first seller's rule and a member 0 rule
                            // from the group, so both are expected to be there.
                            Model.DistributionOrderProduct disTwo = product.FirstOrDefault(t => t.DistributionMemberId == 0);
                            // Only disOne is written. The member 0 row keeps its stored amount,
                            // while its value is added here to the first seller's.
                            disOne.DistributionAmount += disTwo.DistributionAmount;
                            Update(disOne, trans);
                        }
                    }
                    else
                    {
                        // A rule whose member is neither salesOneId nor salesTwoId is not saved in
                        // this loop.
                        foreach (Model.DistributionOrderProduct dis in product)
                        {
                            // Rows are saved only for a seller whose self type does not exclude
                            // them. SelfType 1 skips the first seller and 2 skips the second.
                            if (salesOneId == dis.DistributionMemberId && orderItem.DistributionSelfType != 1)
                            {
                                Update(dis, trans);
                            }
                            else if (salesTwoId == dis.DistributionMemberId && orderItem.DistributionSelfType != 2)
                            {
                                Update(dis, trans);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            // true means no exception was raised. The results of the Update calls above do not
            // change it.
            return true;
        }
    }
}
