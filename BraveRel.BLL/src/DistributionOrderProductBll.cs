using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data;
using LitJson;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 商品分销记录业务逻辑类
    /// </summary>
    public class DistributionOrderProductBll : DistributionOrderProduct
    {
        /// <summary>
        /// Database name handed to each helper BLL that the Calc methods create; it stays empty
        /// when the parameterless constructor is used.
        /// </summary>
        string _dbName;

        /// <summary>
        /// Data-access object bound to the same database name as this instance.
        /// </summary>
        DistributionOrderProductDal dal;
        /// <summary>
        /// The helper BLLs below are not set by the constructors; each Calc method creates the ones
        /// it needs, so they hold null until one of those methods has run.
        /// </summary>
        DistributionCommissionBll disCommissionBll;
        DistributionCommissionGrantBll disCommissionGrantBll;
        DistributionMemberBll disMemberBll;
        /// <summary>
        /// Typed as the DistributionLevel BLL class, not Model.DistributionLevel; it serves level
        /// lookups by filter and by Id.
        /// </summary>
        DistributionLevel disLevelBll;
        DistributionProductBll disProductBll;

        /// <summary>
        /// 初始化类
        /// </summary>
        public DistributionOrderProductBll()
        {
            _dbName = string.Empty;

            dal = new DistributionOrderProductDal();
        }

        /// <summary>
        /// 数据库名初始化类
        /// </summary>
        public DistributionOrderProductBll(string dbName)
            : base(dbName)
        {
            // Kept so the helper BLLs built inside the Calc methods target the same database as
            // the base class.
            _dbName = dbName;

            dal = new DistributionOrderProductDal(dbName);
        }

        /// <summary>
        /// 计算订单的分销明细
        /// 参 数：当前订单的客户ID,统积数据库ID
        /// 创建日期：2015-4-16
        /// 异 步：否
        /// </summary>
        /// <param name="quarazoDataId">统积数据库ID</param>
        /// <param name="orderItem">订单</param>
        /// <param name="opmidList">订单商品列表</param>
        public bool CalcDistributionOrderAdd(Guid quarazoDataId, Model.OrderData orderItem, List<Model.Order_product_mid> opmidList)
        {
            // Helpers are rebuilt on every call, each bound to the database named at construction.
            disMemberBll = new DistributionMemberBll(_dbName);
            disCommissionBll = new DistributionCommissionBll(_dbName);
            disProductBll = new DistributionProductBll(_dbName);
            disLevelBll = new DistributionLevel(_dbName);

            try
            {
                #region 获取解析订单佣金规则
                // Only a rule with Switch=1 and Release=1 for this data set qualifies; a null
                // result ends the method at the guard below.
                Model.DistributionCommission disCommission = disCommissionBll.GetModel("[CustomerId]='" + quarazoDataId + "' AND Switch=1 AND Release=1");
                #endregion

                #region 获取解析会员佣金规则

                // The distributor is looked up by the order's own CustomerId and must be audited
                // (AuditState=1) and released.
                Model.DistributionMember disMember = disMemberBll.GetModel("CustomerId='" + orderItem.CustomerId + "' AND AuditState=1 AND Release=1");
                #endregion

                #region 获取解析分销等级

                // The ?? turns a null list into an empty one, so the Count check in the guard
                // below cannot throw.
                List<BraveRel.Model.DistributionLevel> disLevelList = disLevelBll.GetModelList("QuarazoDataId='" + quarazoDataId + "'") ?? new List<BraveRel.Model.DistributionLevel>();

                #endregion

                //不满足条件,不计算
                if (disCommission == null || disMember == null || disMember.UseState != 1 || disLevelList.Count <= 0)
                {
                    // Returning true here means there is nothing to compute, not a failure;
                    // neither the lines nor the order are changed.
                    return true;
                }

                #region 针对一级级分销员的计算

                decimal levelOneAmount = 0;//一级分销合计金额
                decimal levelTwoAmount = 0;//二级分销合计金额
                // Distinct product IDs of the paid lines feed the IN (...) filter below; gift
                // lines never earn commission in this method.
                List<long> levelOneList = opmidList.Where(t => !t.IsGift).Select(t => t.ProductId).Distinct().ToList();

                // The level record matching the member's level; when none matches, levelOne is
                // null and the first read of its Discount throws, which the catch turns into
                // false.
                BraveRel.Model.DistributionLevel levelOne = disLevelList.FirstOrDefault(t => t.Id == disMember.DistributionLevelId);
                // Overrides for these products at every level are loaded in one query; the
                // level-one and level-two lookups below pick from this list by
                // DistributionLevelId.
                List<Model.DistributionProduct> disProductList = disProductBll.GetModelList("QuarazoDataId='" + quarazoDataId + "' AND ProductId IN (" + String.Join(",", levelOneList) + ")");

                decimal orderAmount = 0;
                // Product IDs of the lines that use the generic rate, in line order;
                // IsLastGrantLine later consumes these lists to find the line that takes the
                // rounding remainder.
                List<long> levelOneGrantList = new List<long>();
                List<long> levelTwoGrantList = new List<long>();

                // First pass: sums the net amount of each line without a product override, per
                // level, so the order-level commission is computed once on the pool total.
                foreach (var mid in opmidList.Where(t => !t.IsGift))
                {
                    // Net line amount is quantity times price less promotion and coupon discounts,
                    // and CombinedPrice is also subtracted unless the promotion already changed
                    // the price. Example: 3 x 20.00 - 5 combined - 2 promotion - 3 coupon = 50.00.
                    if (mid.IsPromotionedChangePrice)
                    {
                        orderAmount = mid.OrderCount * mid.Price - mid.PromotionOrderPrice - mid.CouponPrice;

                    }
                    else
                    {
                        orderAmount = mid.OrderCount * mid.Price - mid.CombinedPrice - mid.PromotionOrderPrice - mid.CouponPrice;

                    }

                    // A line joins the level-one pool only when no override exists for the
                    // member's own level.
                    if (disProductList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId == disMember.DistributionLevelId) == null)
                    {
                        levelOneAmount += orderAmount;
                        levelOneGrantList.Add(mid.ProductId);
                    }

                    // The level-two pool is built only for a member whose DistributionLevel is 1
                    // while IsSumAll is on; otherwise levelTwoAmount stays 0 and levelTwoGrantList
                    // stays empty.
                    if (disCommission.IsSumAll && disMember.DistributionLevel == 1)
                    {
                        // Takes the level with LevelNum 2, or a new empty level object when there
                        // is none, so the lookups below still run.
                        BraveRel.Model.DistributionLevel levelTwo = disLevelList.FirstOrDefault(t => t.LevelNum == 2) ?? new BraveRel.Model.DistributionLevel();

                        if (disProductList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId == levelTwo.Id) == null)
                        {
                            levelTwoAmount += orderAmount;
                            levelTwoGrantList.Add(mid.ProductId);
                        }
                    }
                }

                //获取会员订单佣金
                decimal disAmount = 0;
                decimal disLevelTwoAmount = 0;
                // nDisAmount and nDisLevelTwoAmount hold the running sum of per-line shares
                // already given out, so the closing line can take exactly what is left. A Type
                // other than 1 or 2 leaves all four totals at 0.
                decimal nDisAmount = 0;
                decimal nDisLevelTwoAmount = 0;
                // Type 1 pays a percentage of the pool: a 250.00 pool at Discount 8 gives 250 * 8
                // / 100 = 20.00.
                if (disCommission.Type == 1)
                {
                    BraveRel.Model.DistributionLevel levelTwo = disLevelList.FirstOrDefault(t => t.LevelNum == 2) ?? new BraveRel.Model.DistributionLevel();

                    disAmount = Transform.Round(levelOneAmount * levelOne.Discount / 100, 2);
                    disLevelTwoAmount = Transform.Round(levelTwoAmount * levelTwo.Discount / 100, 2);
                }
                else if (disCommission.Type == 2)
                {
                    BraveRel.Model.DistributionLevel levelTwo = disLevelList.FirstOrDefault(t => t.LevelNum == 2) ?? new BraveRel.Model.DistributionLevel();

                    // Type 2 pays Discount once for each full OrderAmount step in the pool: 250.00
                    // with OrderAmount 100 and Discount 5 gives floor(2.5) * 5 = 10.00, and a pool
                    // under one step earns 0. An OrderAmount of 0 throws DivideByZeroException,
                    // which ends in false.
                    disAmount = Transform.Round(Math.Floor(levelOneAmount / disCommission.OrderAmount) * levelOne.Discount, 2);
                    disLevelTwoAmount = Transform.Round(Math.Floor(levelTwoAmount / disCommission.OrderAmount) * levelTwo.Discount, 2);
                }

                //根据比例计算订单明细的分销佣金
                foreach (var mid in opmidList.Where(t => !t.IsGift))
                {
                    // The second pass recomputes the net amount, since orderAmount only holds the
                    // last line's value from the first pass.
                    if (mid.IsPromotionedChangePrice)
                    {
                        orderAmount = mid.OrderCount * mid.Price - mid.PromotionOrderPrice - mid.CouponPrice;
                    }
                    else
                    {
                        orderAmount = mid.OrderCount * mid.Price - mid.CombinedPrice - mid.PromotionOrderPrice - mid.CouponPrice;
                    }

                    //判断是否有开启分销员享受上级分销员特殊折扣
                    if (disMember.DistributionLevel == 1 && disCommission.IsSumAll)
                    {
                        // Both levels are priced on the same line: overrides add their own amount,
                        // and lines without an override get a share of the matching pool.
                        BraveRel.Model.DistributionLevel levelTwo = disLevelList.FirstOrDefault(t => t.LevelNum == 2) ?? new BraveRel.Model.DistributionLevel();
                        Model.DistributionProduct model = disProductList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId == disMember.DistributionLevelId);
                        Model.DistributionProduct levelTwoModel = disProductList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId == levelTwo.Id);

                        //完成特殊优惠设置的商品
                        if (model != null)
                        {
                            // Override Type 2 is a fixed amount per unit (Discount 1.50 x 4 units
                            // = 6.00); any other Type is a percentage of the net amount. The
                            // result is added to whatever DistributionPrice the line already
                            // holds.
                            mid.DistributionPrice = mid.DistributionPrice + (model.Type == 2 ? Transform.Round(model.Discount * mid.OrderCount, 2) : Transform.Round(model.Discount * orderAmount / 100, 2));
                        }

                        if (levelTwoModel != null)
                        {
                            // The level-two override is added on top, so one line can carry
                            // commission for both levels.
                            mid.DistributionPrice = mid.DistributionPrice + (levelTwoModel.Type == 2 ? Transform.Round(levelTwoModel.Discount * mid.OrderCount, 2) : Transform.Round(levelTwoModel.Discount * orderAmount / 100, 2));
                        }

                        //获取会员按商品的比例的订单佣金
                        decimal disSingleAmount = 0;
                        decimal disSingleLevelTwoAmount = 0;
                        // A per-line share is computed only for a line in the pool of that level;
                        // a line with an override keeps a share of 0 and adds nothing to the
                        // running sums.
                        if (disCommission.Type == 1)
                        {
                            if (model == null)
                            {
                                disSingleAmount = Transform.Round(orderAmount * levelOne.Discount / 100, 2);
                            }
                            if (levelTwoModel == null)
                            {
                                disSingleLevelTwoAmount = Transform.Round(orderAmount * levelTwo.Discount / 100, 2);
                            }
                        }
                        else if (disCommission.Type == 2)
                        {
                            if (model == null)
                            {
                                // Type 2 splits the order-level amount by the line's part of the
                                // pool: lines of 150 and 100 in a 250 pool, with OrderAmount 100
                                // and Discount 5, give a total of 10.00 and shares of 6.00 and
                                // 4.00.
                                disSingleAmount = Transform.Round(orderAmount / levelOneAmount * Math.Floor(levelOneAmount / disCommission.OrderAmount) * levelOne.Discount, 2);
                            }
                            if (levelTwoModel == null)
                            {
                                disSingleLevelTwoAmount = Transform.Round(orderAmount / levelTwoAmount * Math.Floor(levelTwoAmount / disCommission.OrderAmount) * levelTwo.Discount, 2);
                            }
                        }

                        //合计的金额与单个商品的佣金差异
                        if (IsLastGrantLine(levelOneGrantList, mid.ProductId))
                        {
                            // The last line whose ProductId is the last one in levelOneGrantList gets
                            // the rounded order total minus the shares already given out. This
                            // makes the level-one shares add up exactly to disAmount. Example at
                            // 10 percent with three lines of 0.04: each share rounds to 0.00, but
                            // the total of 0.12 gives 0.01, so the last line gets 0.01 - 0 = 0.01.
                            mid.DistributionPrice = mid.DistributionPrice + disAmount - nDisAmount;
                        }
                        else
                        {
                            // Other pool lines take their own rounded share, which the running sum
                            // below records.
                            mid.DistributionPrice = mid.DistributionPrice + disSingleAmount;
                        }

                        // Level two is checked against its own list, so the line that closes the
                        // level-two pool can differ from the one that closes level one.
                        if (IsLastGrantLine(levelTwoGrantList, mid.ProductId))
                        {
                            mid.DistributionPrice = mid.DistributionPrice + disLevelTwoAmount - nDisLevelTwoAmount;
                        }
                        else
                        {
                            mid.DistributionPrice = mid.DistributionPrice + disSingleLevelTwoAmount;
                        }

                        // The share is added even on the closing line; any line after it is
                        // outside that pool and adds 0.
                        nDisAmount += disSingleAmount;
                        nDisLevelTwoAmount += disSingleLevelTwoAmount;
                    }
                    else
                    {
                        // With IsSumAll off, or for a member whose DistributionLevel is not 1,
                        // only the member's own level is priced, and DistributionPrice is
                        // overwritten instead of added to.
                        Model.DistributionProduct model = disProductList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId == disMember.DistributionLevelId);

                        if (model != null)
                        {
                            // The override replaces the generic rate for this line, which is why
                            // its product was kept out of levelOneGrantList.
                            mid.DistributionPrice = model.Type == 2 ? Transform.Round(model.Discount * mid.OrderCount, 2) : Transform.Round(model.Discount * orderAmount / 100, 2);
                        }
                        else
                        {
                            decimal disSingleAmount = 0;
                            if (disCommission.Type == 1)
                            {
                                disSingleAmount = Transform.Round(orderAmount * levelOne.Discount / 100, 2);
                            }
                            else if (disCommission.Type == 2)
                            {
                                disSingleAmount = Transform.Round(orderAmount / levelOneAmount * Math.Floor(levelOneAmount / disCommission.OrderAmount) * levelOne.Discount, 2);
                            }

                            if (IsLastGrantLine(levelOneGrantList, mid.ProductId))
                            {
                                // The closing line gets the order-level total minus the shares
                                // already given out, so the pool lines add up exactly to
                                // disAmount.
                                mid.DistributionPrice = disAmount - nDisAmount;
                            }
                            else
                            {
                                mid.DistributionPrice = disSingleAmount;
                            }

                            nDisAmount += disSingleAmount;
                        }
                    }
                }
                #endregion

                #region 重置订单的分销佣金
                // The order total sums DistributionPrice over every line, gift lines included,
                // using whatever value those lines already hold.
                orderItem.DistributionPrice = opmidList.Sum(t => t.DistributionPrice);
                // Each call subtracts the freshly summed commission from the current NewSumPrice.
                orderItem.NewSumPrice = orderItem.NewSumPrice - orderItem.DistributionPrice;
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception in a lookup or in the arithmetic is logged and reported as false;
                // line values written before the failure are kept.
                ExceptionHandler.HandleException(ex);

                return false;
            }
            return true;
        }

        /// <summary>
        /// 计算订单的分销明细
        /// 参 数：当前订单的客户ID,统积数据库ID
        /// 创建日期：2015-5-11
        /// 异 步：否
        /// </summary>
        /// <param name="quarazoDataId">统积数据库ID</param>
        /// <param name="orderItem">订单</param>
        /// <param name="opmidList">订单商品列表</param>
        public bool CalcDistributionOrder(Guid quarazoDataId, Model.OrderData orderItem, List<Model.Order_product_mid> opmidList)
        {
            // The stored rule snapshot is used instead of the live commission rule, so
            // disCommissionBll is not created here.
            disMemberBll = new DistributionMemberBll(_dbName);
            disCommissionGrantBll = new DistributionCommissionGrantBll(_dbName);
            disProductBll = new DistributionProductBll(_dbName);
            disLevelBll = new DistributionLevel(_dbName);

            try
            {
                #region 获取解析会员佣金规则

                // Same distributor filter as CalcDistributionOrderAdd, but UseState is not checked
                // in this method.
                Model.DistributionMember disMember = disMemberBll.GetModel("CustomerId='" + orderItem.CustomerId + "' AND AuditState=1 AND Release=1");
                if (disMember == null)
                {
                    // No qualifying distributor: nothing to compute, and the call reports success.
                    return true;
                }
                #endregion

                //解析当前购物商品
                List<long> productIds = opmidList.Where(t => !t.IsGift).Select(t => t.ProductId).ToList();

                //获取订单佣金规则
                Model.DistributionCommissionGrant disCommissionGrant = disCommissionGrantBll.GetModel(string.Format("OrderId={0}", orderItem.Id));

                //不满足条件,不计算
                //1.自购返佣为非返佣
                if (disCommissionGrant != null && disCommissionGrant.SelfType > 0)
                {
                    #region 获取解析订单佣金规则
                    // Only a grant with SelfType > 0 gets here; with no grant, or SelfType 0, the
                    // method returns true and leaves the order untouched. If RuleDetail cannot be
                    // parsed this is null, and the first read of disCommission throws, which ends
                    // in false.
                    Model.DistributionCommission disCommission = ConvertToCommission(disCommissionGrant.RuleDetail);
                    #endregion
                    //获取订单的分销商品
                    List<BraveRel.Model.DistributionOrderProduct> orderProList = this.GetModelList(string.Format("OrderId={0}", orderItem.Id));
                    // The order's saved distribution rows are required, and one of them must
                    // belong to the current member.
                    if (orderProList.Count == 0)
                    {
                        ExceptionHandler.HandleException("未找到商品分销规则");
                        return false;
                    }

                    //2.无效的分销员不能参与返佣
                    if (!orderProList.Exists(t => t.DistributionMemberId == disMember.Id))
                    {
                        ExceptionHandler.HandleException("订单的分销员和当前客户的分销员不一致");
                        return false;
                    }

                    #region 获取解析分销等级

                    // The level comes from the member's saved row, not from the member record;
                    // FirstOrDefault finds a row here because Exists passed just above.
                    long disLevelId = orderProList.FirstOrDefault(t => t.DistributionMemberId == disMember.Id).DistributionLevelId;

                    BraveRel.Model.DistributionLevel disLevelModel = disLevelBll.GetModel(disLevelId);
                    if (disLevelModel == null)
                    {
                        ExceptionHandler.HandleException("分销级别不存在");
                        return false;
                    }
                    // disLevelNum picks the LevelOne or LevelTwo rate for per-line shares in the
                    // branch without IsSumAll.
                    int disLevelNum = disLevelModel.LevelNum;//分销级别序数
                    List<Model.DistributionProduct> disProductList = new List<Model.DistributionProduct>();
                    //获取会员没有购买过的商品的分销优惠记录
                    List<long> pIds = productIds.Except(orderProList.Select(t => t.ProductId)).ToList();
                    // When every product already has a saved row the query is skipped and
                    // disProductList stays empty.
                    if (pIds.Count > 0)
                    {
                        disProductList = disProductBll.GetModelList(string.Format("QuarazoDataId='{0}' AND DistributionLevelId={1} AND ProductId IN ({2})", quarazoDataId, disLevelId, String.Join(",", pIds)));
                    }
                    #endregion

                    #region 针对一级级分销员的计算

                    decimal levelOneAmount = 0;//一级分销合计金额
                    decimal levelTwoAmount = 0;//二级分销合计金额
                    // These four lookups are reused across both passes and reassigned for each
                    // line.
                    Model.DistributionProduct model = null;
                    Model.DistributionProduct levelTwoModel = null;
                    BraveRel.Model.DistributionOrderProduct onlyOne = null;
                    BraveRel.Model.DistributionOrderProduct onlyTwo = null;

                    decimal orderAmount = 0;
                    List<long> levelOneGrantList = new List<long>();
                    List<long> levelTwoGrantList = new List<long>();

                    foreach (var mid in opmidList.Where(t => !t.IsGift))
                    {
                        if (mid.IsPromotionedChangePrice)
                        {
                            orderAmount = mid.OrderCount * mid.Price - mid.PromotionOrderPrice - mid.CouponPrice;

                        }
                        else
                        {
                            orderAmount = mid.OrderCount * mid.Price - mid.CombinedPrice - mid.PromotionOrderPrice - mid.CouponPrice;

                        }

                        //是否指定了佣金或
                        onlyOne = orderProList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId == disMember.DistributionLevelId);
                        // A line joins the level-one pool only when its saved row at the member's
                        // level is absent or not IsAssign, and no override exists for that level.
                        model = disProductList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId == disMember.DistributionLevelId);
                        if ((onlyOne == null || !onlyOne.IsAssign) && model == null)
                        {
                            levelOneAmount += orderAmount;
                            levelOneGrantList.Add(mid.ProductId);
                        }

                        if (disCommission.IsSumAll && disMember.DistributionLevel == 1)
                        {
                            // Level two here means any level other than the member's own, both in
                            // the override list and in the saved rows.
                            levelTwoModel = disProductList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId != disMember.DistributionLevelId);
                            onlyTwo = orderProList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId != disMember.DistributionLevelId);
                            if ((onlyTwo == null || !onlyTwo.IsAssign) && levelTwoModel == null)
                            {
                                levelTwoAmount += orderAmount;
                                levelTwoGrantList.Add(mid.ProductId);
                            }
                        }
                    }

                    //获取会员订单佣金
                    decimal disAmount = 0;
                    decimal disLevelTwoAmount = 0;
                    decimal nDisAmount = 0;
                    decimal nDisLevelTwoAmount = 0;
                    // Rates come from the rule snapshot: LevelOne for a member whose
                    // DistributionLevel is 1, otherwise LevelTwo, while the level-two pool always
                    // uses LevelTwo. Example: a 200.00 pool at LevelOne 10 gives 20.00.
                    if (disCommission.Type == 1)
                    {

                        disAmount = Transform.Round(levelOneAmount * (disMember.DistributionLevel == 1 ? disCommission.LevelOne : disCommission.LevelTwo) / 100, 2);
                        disLevelTwoAmount = Transform.Round(levelTwoAmount * disCommission.LevelTwo / 100, 2);
                    }
                    else if (disCommission.Type == 2)
                    {

                        // Same step rule as Type 2 above: floor(pool / OrderAmount) times the
                        // rate, so 350.00 over OrderAmount 100 at LevelOne 4 gives 3 * 4 = 12.00.
                        disAmount = Transform.Round(Math.Floor(levelOneAmount / disCommission.OrderAmount) * (disMember.DistributionLevel == 1 ? disCommission.LevelOne : disCommission.LevelTwo), 2);
                        disLevelTwoAmount = Transform.Round(Math.Floor(levelTwoAmount / disCommission.OrderAmount) * disCommission.LevelTwo, 2);
                    }


                    //根据比例计算订单明细的分销佣金
                    foreach (var mid in opmidList.Where(t => !t.IsGift))
                    {
                        // The net amount is recomputed per line with the same formula as in the
                        // first pass.
                        if (mid.IsPromotionedChangePrice)
                        {
                            orderAmount = mid.OrderCount * mid.Price - mid.PromotionOrderPrice - mid.CouponPrice;
                        }
                        else
                        {
                            orderAmount = mid.OrderCount * mid.Price - mid.CombinedPrice - mid.PromotionOrderPrice - mid.CouponPrice;
                        }

                        //判断是否有开启分销员享受上级分销员特殊折扣
                        if (disMember.DistributionLevel == 1 && disCommission.IsSumAll)
                        {
                            // The lookups are repeated for the current line because the variables
                            // still hold values from the previous line.
                            onlyOne = orderProList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId == disMember.DistributionLevelId);
                            onlyTwo = orderProList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId != disMember.DistributionLevelId);
                            model = disProductList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId == disMember.DistributionLevelId);
                            levelTwoModel = disProductList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId != disMember.DistributionLevelId);

                            //不参与分销级别的商品佣金
                            if (onlyOne != null && onlyOne.IsAssign)
                            {
                                // A saved row with IsAssign takes precedence over an override: its
                                // Type 2 is a fixed amount per unit, any other Type a percentage
                                // of the net amount.
                                mid.DistributionPrice = mid.DistributionPrice + (onlyOne.Type == 2 ? Transform.Round(onlyOne.Discount * mid.OrderCount, 2) : Transform.Round(onlyOne.Discount * orderAmount / 100, 2));
                            }
                            else if (model != null)
                            {
                                //完成特殊优惠设置的商品
                                mid.DistributionPrice = mid.DistributionPrice + (model.Type == 2 ? Transform.Round(model.Discount * mid.OrderCount, 2) : Transform.Round(model.Discount * orderAmount / 100, 2));
                            }

                            //不参与一级级分销的商品佣金
                            if (onlyTwo != null && onlyTwo.IsAssign)
                            {
                                // The level-two amount is added on top of the level-one amount on
                                // the same line.
                                mid.DistributionPrice = mid.DistributionPrice + (onlyTwo.Type == 2 ? Transform.Round(onlyTwo.Discount * mid.OrderCount, 2) : Transform.Round(onlyTwo.Discount * orderAmount / 100, 2));
                            }
                            else if (levelTwoModel != null)
                            {
                                mid.DistributionPrice = mid.DistributionPrice + (levelTwoModel.Type == 2 ? Transform.Round(levelTwoModel.Discount * mid.OrderCount, 2) : Transform.Round(levelTwoModel.Discount * orderAmount / 100, 2));
                            }

                            //获取会员按商品的比例的订单佣金
                            decimal disSingleAmount = 0;
                            decimal disSingleLevelTwoAmount = 0;
                            if (disCommission.Type == 1)
                            {
                                // These pool conditions match the first pass, so a line gets a
                                // share exactly when its product was placed in the grant list.
                                if ((onlyOne == null || !onlyOne.IsAssign) && model == null)
                                {
                                    // In this branch the member's DistributionLevel is 1, so
                                    // generic shares use LevelOne and LevelTwo directly.
                                    disSingleAmount = Transform.Round(orderAmount * disCommission.LevelOne / 100, 2);
                                }
                                if ((onlyTwo == null || !onlyTwo.IsAssign) && levelTwoModel == null)
                                {
                                    disSingleLevelTwoAmount = Transform.Round(orderAmount * disCommission.LevelTwo / 100, 2);
                                }
                            }
                            else if (disCommission.Type == 2)
                            {
                                if ((onlyOne == null || !onlyOne.IsAssign) && model == null)
                                {
                                    disSingleAmount = Transform.Round(orderAmount / levelOneAmount * Math.Floor(levelOneAmount / disCommission.OrderAmount) * disCommission.LevelOne, 2);
                                }
                                if ((onlyTwo == null || !onlyTwo.IsAssign) && levelTwoModel == null)
                                {
                                    disSingleLevelTwoAmount = Transform.Round(orderAmount / levelTwoAmount * Math.Floor(levelTwoAmount / disCommission.OrderAmount) * disCommission.LevelTwo, 2);
                                }
                            }

                            //合计的金额与单个商品的佣金差异
                            if (IsLastGrantLine(levelOneGrantList, mid.ProductId))
                            {
                                // The closing line tops the level-one pool up to exactly
                                // disAmount.
                                mid.DistributionPrice = mid.DistributionPrice + disAmount - nDisAmount;
                            }
                            else
                            {
                                mid.DistributionPrice = mid.DistributionPrice + disSingleAmount;
                            }

                            if (IsLastGrantLine(levelTwoGrantList, mid.ProductId))
                            {
                                mid.DistributionPrice = mid.DistributionPrice + disLevelTwoAmount - nDisLevelTwoAmount;
                            }
                            else
                            {
                                mid.DistributionPrice = mid.DistributionPrice + disSingleLevelTwoAmount;
                            }

                            // Running sums grow by the rounded share, so the remainder given to
                            // the closing line absorbs every rounding difference.
                            nDisAmount += disSingleAmount;
                            nDisLevelTwoAmount += disSingleLevelTwoAmount;
                        }
                        else
                        {
                            // Only the member's own level is priced in this branch, and
                            // DistributionPrice is overwritten rather than added to.
                            onlyOne = orderProList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId == disMember.DistributionLevelId);
                            model = disProductList.FirstOrDefault(t => t.ProductId == mid.ProductId && t.DistributionLevelId == disMember.DistributionLevelId);

                            if (onlyOne != null && onlyOne.IsAssign)
                            {
                                //指定了佣金的商品
                                mid.DistributionPrice = onlyOne.Type == 2 ? Transform.Round(onlyOne.Discount * mid.OrderCount, 2) : Transform.Round(onlyOne.Discount * orderAmount / 100, 2);
                            }
                            else if (model != null)
                            {
                                //完成特殊优惠设置的商品
                                mid.DistributionPrice = model.Type == 2 ? Transform.Round(model.Discount * mid.OrderCount, 2) : Transform.Round(model.Discount * orderAmount / 100, 2);
                            }
                            else
                            {
                                decimal disSingleAmount = 0;
                                if (disCommission.Type == 1)
                                {
                                    // The rate is chosen by the saved level's LevelNum: 1 takes
                                    // LevelOne, any other value LevelTwo.
                                    disSingleAmount = Transform.Round(orderAmount * (disLevelNum == 1 ? disCommission.LevelOne : disCommission.LevelTwo) / 100, 2);
                                }
                                else if (disCommission.Type == 2)
                                {
                                    disSingleAmount = Transform.Round(orderAmount / levelOneAmount * Math.Floor(levelOneAmount / disCommission.OrderAmount) * (disLevelNum == 1 ? disCommission.LevelOne : disCommission.LevelTwo), 2);
                                }

                                if (IsLastGrantLine(levelOneGrantList, mid.ProductId))
                                {
                                    // The closing line gets disAmount minus the shares already
                                    // given out.
                                    mid.DistributionPrice = disAmount - nDisAmount;
                                }
                                else
                                {
                                    mid.DistributionPrice = disSingleAmount;
                                }

                                nDisAmount += disSingleAmount;
                            }
                        }
                    }
                    #endregion

                    #region 重置订单的分销佣金

                    // Sums every line, gift lines included, and each call subtracts that sum from
                    // the current NewSumPrice.
                    orderItem.DistributionPrice = opmidList.Sum(t => t.DistributionPrice);
                    orderItem.NewSumPrice = orderItem.NewSumPrice - orderItem.DistributionPrice;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Exceptions from lookups, parsing or arithmetic are logged and reported as false;
                // values already written to lines are kept.
                ExceptionHandler.HandleException(ex);

                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断当前行是否为列表末尾商品的最后一行
        /// </summary>
        private static bool IsLastGrantLine(List<long> grantList, long productId)
        {
            // Only a line whose product is the list's last entry can close the pool; any other
            // line returns false and leaves the list as it is.
            if (grantList.Count == 0 || productId != grantList[grantList.Count - 1])
            {
                return false;
            }
            // One occurrence is removed per call, so with [4, 7, 7] the first line of product 7
            // leaves [4, 7] and returns false, and the next leaves [4] and returns true: the last
            // line of that product closes the pool. The list is changed in place, so each list
            // serves a single pass.
            grantList.Remove(productId);
            return !grantList.Contains(productId);
        }

        /// <summary>
        /// 把返佣规则转换为佣金规则
        /// 
        /// 创建日期：2016-7-7
        /// 异 步：否
        /// </summary>
        public Model.DistributionCommission ConvertToCommission(string ruleDetail)
        {
            // Created before the empty check, but returned only after a successful parse.
            Model.DistributionCommission model = new Model.DistributionCommission();
            // A null or empty rule yields null rather than a default rule.
            if (string.IsNullOrEmpty(ruleDetail))
            {
                return null;
            }

            try
            {
                // Colon and comma both separate parts, so "1:0,10,5,0" gives five parts: Type 1,
                // OrderAmount 0, LevelOne 10, LevelTwo 5.
                string[] detils = ruleDetail.Split(new char[] { ':', ',' });
                // Fewer than five parts yields null.
                if (detils.Length < 5)
                {
                    return null;
                }

                model.Type = Convert.ToInt32(detils[0]);//1按订单比例分成，2按订单金额分成.
                model.OrderAmount = Convert.ToDecimal(detils[1]);//订单金额
                model.LevelOne = Convert.ToDecimal(detils[2]);//一级分销优惠
                model.LevelTwo = Convert.ToDecimal(detils[3]);//二级分销优惠
                // The fifth part is not read; IsSumAll is set only when a sixth part exists,
                // otherwise it keeps the model's default.
                if (detils.Length > 5)
                {
                    model.IsSumAll = Transform.TransBool(detils[5]);//级分销员的佣金分成，享受一级分销员特殊折扣
                }
                return model;
            }
            catch (Exception ex)
            {
                // A part that fails conversion is logged here, and the method falls through to
                // return null.
                ExceptionHandler.HandleException(ex, "获取订单佣金规则失败！");
            }

            return null;
        }
    }
}
