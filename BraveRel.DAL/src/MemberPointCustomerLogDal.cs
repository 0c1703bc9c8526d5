/*
 * Records customer point changes (register, referral, distribution, deposit, order, lottery,
 * exchange, return and expiry) and keeps each customer's TotalPoint and SurplusPoint in step with
 * them. Most public methods first check the manufacturer's permission with CheckPower, load the
 * released point rule whose RuleRange fits the manufacturer, and build one or more log rows that
 * store the signed Point and a CustomerPoint snapshot taken from the customer's balance before the
 * write. Batches go through AddLog or AddLogReduce, which insert every row and adjust the customer
 * inside one transaction, while lottery and exchange methods write on a transaction the caller
 * passes in. Sums treat a Type of 200 or more as a deduction and anything lower as an addition.
 * The query methods read the log table and its views for lists, paging, daily caps, expiry and
 * monthly totals.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    ///MemberPointCustomerLogDal 客户积分余额记录
    /// </summary>
    public class MemberPointCustomerLogDal : MemberPointCustomerLog
    {
        /// <summary>
        /// Database key handed to every helper DAL this class creates, so they all work on the same
        /// database as this instance.
        /// </summary>
        private string _dbName;

        /// <summary>
        /// Leaves _dbName empty, so every helper DAL built later gets an empty key.
        /// </summary>
        public MemberPointCustomerLogDal()
            : base()
        {
            _dbName = "";
        }

        /// <summary>
        /// Passes the key to the base class and keeps it so the helper DALs created in each method
        /// use the same database.
        /// </summary>
        public MemberPointCustomerLogDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        #region 新增积分、减少积分、积分明细
        /// <summary>
        ///新增积分、减少积分、积分明细
        /// </summary>
        public bool AddPointCustomer(Guid manuId, Guid quarazoId, Guid customerId, string customerName, Guid recommandId)
        {
            // Each public method replaces the shared helper fields with fresh instances before
            // use, so a method never relies on helpers set up by an earlier call.
            memberRule = new MemberPointRuleDal(_dbName);
            customerDal = new CustomerDataDal(_dbName);
            var list = new List<Model.MemberPointCustomerLog>();

            // When the manufacturer fails the permission check the method reports success without
            // writing anything, so callers cannot tell a skipped award from a completed one.
            if (!CheckPower(manuId))
            {
                return true;
            }
            // RuleRange is 0 when the manufacturer id equals quarazoId and 1 otherwise; only
            // released rules match, and only the first returned row is used below.
            var ruleDt = memberRule.GetList($"ManufacturersId='{manuId}' AND RuleRange={(manuId == quarazoId ? 0 : 1)} AND Release=1");
            if (ruleDt != null && ruleDt.Rows.Count > 0)
            {
                var pointRule = ruleDt.Rows[0].DataRowToModel<Model.MemberPointRule>();
                // The registering customer's current SurplusPoint is read here so each new log row
                // can store the balance that will result after the award.
                var customerInfo = customerDal.GetModel(customerId);

                if (pointRule.IsRegister)//注册积分
                {
                    // Example: a SurplusPoint of 20 and a RegisterPoint of 50 give a CustomerPoint
                    // snapshot of 70. The register award bypasses GetAddPoint, so the daily cap
                    // does not limit it.
                    var log = new Model.MemberPointCustomerLog
                    {
                        Id = GetRandomId.CreateModelId(),
                        ManufacturersId = manuId,
                        CustomerId = customerId,
                        ItemId = 0,
                        Type = (int)EnumCenterPointType.RegisterPoint,
                        IsShow = true,
                        Point = pointRule.RegisterPoint,
                        CreateTime = DateTime.Now,
                        Release = true,
                        Remark = "系统赠送",
                        CustomerPoint = customerInfo.SurplusPoint + pointRule.RegisterPoint,
                    };
                    list.Add(log);
                }

                // The referral bonus needs a non-empty recommender and a rule with IsPullnew set;
                // the customer's own name becomes the recommender's log remark.
                if (pointRule.IsPullnew && recommandId != Guid.Empty)//拉新赠送积分
                {
                    var recommandCustomer = customerDal.GetModel(recommandId);
                    //拉新人员不存在、拉新人员为分销商、拉新人员为员工 则无法赠送积分
                    if (null != recommandCustomer && recommandCustomer.AccountType < 4 && recommandCustomer.StaffAccount == Guid.Empty)
                    {
                        // GetAddPoint trims the referral bonus to what the recommender can still
                        // earn today; a result of 0 skips the entry entirely.
                        var point = GetAddPoint(pointRule, recommandId, pointRule.PullnewPoint);
                        if (point > 0)
                        {
                            var logRecommend = new Model.MemberPointCustomerLog
                            {
                                Id = GetRandomId.CreateModelId(),
                                ManufacturersId = manuId,
                                CustomerId = recommandId,
                                ItemId = 0,
                                Type = (int)EnumCenterPointType.ReferralNewMemberPoint,
                                Point = point,
                                CreateTime = DateTime.Now,
                                Release = true,
                                Remark = customerName,
                                CustomerPoint = recommandCustomer.SurplusPoint + point,
                            };
                            list.Add(logRecommend);
                        }
                    }
                }
                // Both the register and referral rows are written in one transaction by AddLog; an
                // empty list still returns true.
                return AddLog(list);
            }

            // With no released rule for this manufacturer and range, no points are given and the
            // call still counts as a success.
            return true;
        }

        /// <summary>
        ///分销战略合作奖励积分
        /// </summary>
        public bool AddPointDistributionRecommend(Guid manuId, Guid quarazoId, Guid recommandId, string customerName)
        {
            // Same rule lookup as the register path; this one also needs the distribution member
            // DAL to confirm the recommender's application state.
            memberRule = new MemberPointRuleDal(_dbName);
            customerDal = new CustomerDataDal(_dbName);
            disMemberDal = new DistributionMemberDal(_dbName);
            var list = new List<Model.MemberPointCustomerLog>();

            if (!CheckPower(manuId))
            {
                return true;
            }
            var ruleDt = memberRule.GetList($"ManufacturersId='{manuId}' AND RuleRange={(manuId == quarazoId ? 0 : 1)} AND Release=1");
            if (ruleDt != null && ruleDt.Rows.Count > 0)
            {
                var pointRule = ruleDt.Rows[0].DataRowToModel<Model.MemberPointRule>();
                // The bonus only applies when the rule enables distribution recommendation and a
                // recommender id is given.
                if (pointRule.IsDistributionRecommend && recommandId != Guid.Empty)
                {
                    var recommandCustomer = customerDal.GetModel(recommandId);
                    // Takes the first released distribution member row for the recommender whose
                    // AuditState equals Applyed and converts it to a model.
                    var distributionMember = disMemberDal.GetList($" AuditState = {(Int32)DistributionMemberState.Applyed} and CustomerId='{recommandId}' and Release=1").Rows[0].DataRowToModel<Model.DistributionMember>();
                    if (null != recommandCustomer && distributionMember != null)
                    {
                        // Capped by the recommender's remaining daily allowance; only a positive
                        // result produces a log row.
                        var point = GetAddPoint(pointRule, recommandId, pointRule.DistributionRecommendPoint);
                        if (point > 0)
                        {
                            var logRecommend = new Model.MemberPointCustomerLog
                            {
                                Id = GetRandomId.CreateModelId(),
                                ManufacturersId = manuId,
                                CustomerId = recommandId,
                                ItemId = 0,
                                Type = (int)EnumCenterPointType.DistributionRecommendPoint,
                                Point = point,
                                CreateTime = DateTime.Now,
                                Release = true,
                                Remark = customerName,
                                CustomerPoint = recommandCustomer.SurplusPoint + point,
                            };
                            list.Add(logRecommend);
                        }
                    }
                }

                // AddLog writes the row and raises both TotalPoint and SurplusPoint for the
                // recommender in one transaction.
                return AddLog(list);
            }

            return true;
        }

        /// <summary>
        /// 充值赠送积分
        /// </summary>
        public bool AddPointDeposit(Guid manuId, Guid quarazoId, Guid customerId, Model.ProceedsData proceedItem)
        {
            memberRule = new MemberPointRuleDal(_dbName);
            customerDal = new CustomerDataDal(_dbName);
            var list = new List<Model.MemberPointCustomerLog>();

            // An unknown customer is logged as an error and is the only case here that returns
            // false; staff and guest accounts return true without any award.
            var customer = customerDal.GetModel(customerId);
            if (customer == null)
            {
                ExceptionHandler.HandleException($"增加积分：客户【{customerId}】不存在");
                return false;
            }
            if (customer.StaffAccount != Guid.Empty)
            {
                return true;
            }
            if (customer.AccountType == (int)EnumAccountType.GuestAccount)
            {
                return true;
            }
            if (!CheckPower(manuId))
            {
                return true;
            }
            var ruleDt = memberRule.GetList($"ManufacturersId='{manuId}' AND RuleRange={(manuId == quarazoId ? 0 : 1)} AND Release=1");
            if (ruleDt != null && ruleDt.Rows.Count > 0)
            {
                var point = 0;
                var pointRule = ruleDt.Rows[0].DataRowToModel<Model.MemberPointRule>();
                // The branch is entered either when the rule enables deposit points or when the
                // payment record carries its own positive PointRule divisor.
                if (pointRule.IsDeposit || proceedItem.PointRule.TransInt32() > 0)
                {
                    // For payment type zffs5 the divisor comes from the payment record; any other
                    // type uses the rule's DepositPoint, and only when deposits are enabled and
                    // that divisor is non-zero.
                    if (proceedItem.PaymentType == (int)EnumPaymentType.zffs5)
                    {
                        if (proceedItem.PointRule.TransInt32() > 0)
                        {
                            // Example: Money 250 with a PointRule of 10 gives Math.Floor(25) = 25
                            // points; Money 95 with the same divisor gives 9.
                            point = (Int32)Math.Floor(proceedItem.Money / proceedItem.PointRule.TransInt32());
                        }
                    }
                    else if (pointRule.IsDeposit && pointRule.DepositPoint != 0)
                    {
                        point = (Int32)Math.Floor(proceedItem.Money / pointRule.DepositPoint);
                    }
                    // If neither divisor applied, point is still 0 and GetAddPoint returns 0 at
                    // once, so no log row is built.
                    point = GetAddPoint(pointRule, customerId, point);
                    if (point > 0)
                    {
                        var log = new Model.MemberPointCustomerLog
                        {
                            Id = GetRandomId.CreateModelId(),
                            ManufacturersId = manuId,
                            CustomerId = customerId,
                            ItemId = proceedItem.Id,
                            Type = (int)EnumCenterPointType.DepositPoint,
                            Point = point,
                            CreateTime = DateTime.Now,
                            Release = true,
                            Remark = proceedItem.PaymentNo,
                            CustomerPoint = customer.SurplusPoint + point,
                        };
                        list.Add(log);
                    }
                }

                // ItemId on the row is the payment record id, which is what ReducePointDeposit
                // later looks up to reverse this award.
                return AddLog(list);
            }

            return true;
        }
        #endregion

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        private CustomerDataDal customerDal = null;

        /// <summary>
        /// 构造
        /// </summary>
        private MemberPointRuleDal memberRule = null;

        /// <summary>
        /// 构造
        /// </summary>
        private OrderDataDal orderDal = null;

        /// <summary>
        /// 构造
        /// </summary>
        private DistributionCommissionGrantDal disOrderDal = null;

        /// <summary>
        /// 构造
        /// </summary>
        private DistributionMemberDal disMemberDal = null;

        /// <summary>
        /// 构造
        /// </summary>
        private ProceedsDataDal proceedDal = null;

        #endregion

        #region 购物赠送积分
        /// <summary>
        /// 购物赠送积分、退货减少积分、取消订单减少积分
        /// </summary>
        public bool AddPointOrder(Guid quarazoId, Guid customerId, decimal amount, long orderId, string orderNo)
        {
            // Order points need the order, payment and distribution helpers; all of them are
            // rebuilt for this call.
            memberRule = new MemberPointRuleDal(_dbName);
            customerDal = new CustomerDataDal(_dbName);
            orderDal = new OrderDataDal(_dbName);
            disOrderDal = new DistributionCommissionGrantDal(_dbName);
            disMemberDal = new DistributionMemberDal(_dbName);
            proceedDal = new ProceedsDataDal(_dbName);

            var manufacturersId = Guid.Empty;
            var list = new List<Model.MemberPointCustomerLog>();

            var customer = customerDal.GetModel(customerId);
            if (customer == null)
            {
                ExceptionHandler.HandleException($"增加积分：客户【{customerId}】不存在");
                return false;
            }
            if (customer.StaffAccount != Guid.Empty)
            {
                return true;
            }
            if (customer.AccountType == (int)EnumAccountType.GuestAccount)
            {
                return true;
            }
            // The manufacturer comes from the customer record, not from a parameter, and is used
            // for both the permission check and the rule lookup.
            manufacturersId = customer.ManufacturersId;
            if (!CheckPower(manufacturersId))
            {
                return true;
            }
            var isLog = false;
            var addPoint = 0;
            var orderInfo = orderDal.GetModel(orderId);
            // Only orders whose PaymentState equals ZaiXianZhiFu earn or lose points; every other
            // state returns true without changes.
            if (orderInfo.PaymentState != (int)OrderPaymentState.ZaiXianZhiFu)
            {
                return true;
            }
            // The passed orderNo is replaced by the order's own number, which becomes the remark
            // on every row written below.
            orderNo = orderInfo.OrderNo;
            var orderLogs = new List<Model.MemberPointCustomerLog>();//购物订单已赠送积分列表
            // Loads every released log already written for this customer and order, so repeated
            // calls can work out the net points already granted.
            var orderLogDt = GetList($"CustomerId='{customerId}' AND ItemId={orderId} AND Release=1");
            if (orderLogDt != null && orderLogDt.Rows.Count > 0)
            {
                orderLogs = orderLogDt.DataTableToList<Model.MemberPointCustomerLog>().ToList();
                // Net granted points: additions count plus, Type 200 or more counts minus.
                // Example: rows of 10 and a 4-point deduction give 6. A negative total is reset to
                // 0 and reported.
                addPoint = orderLogs.Sum(t => t.Point * (t.Type >= 200 ? -1 : 1));
                if (addPoint < 0)
                {
                    addPoint = 0;
                    ExceptionHandler.HandleException($"ERROR:购物积分异常,订单【{orderId}】积分为负数");//购物赠送积分异常）100
                }
            }

            // The amount parameter is overwritten. The first call uses the full NewSumPrice; later
            // calls use the change since the OrderPrice stored on the most recent log, e.g. 300
            // now against 200 before gives 100, and 150 against 200 gives -50.
            if (orderLogs.Count == 0)
            {
                amount = orderInfo.NewSumPrice;
            }
            else
            {
                amount = orderInfo.NewSumPrice - orderLogs.OrderBy(t => t.CreateTime).LastOrDefault().OrderPrice;
            }

            // Rule lookup uses the customer's manufacturer, with RuleRange 0 when it equals
            // quarazoId and 1 otherwise.
            var ruleDt = memberRule.GetList($"ManufacturersId='{manufacturersId}' AND RuleRange={(manufacturersId == quarazoId ? 0 : 1)} AND Release=1");
            if (ruleDt != null && ruleDt.Rows.Count > 0)
            {
                var point = 0;//待赠送积分
                var iPointRule = 0;//购物积分规则
                var pointRule = ruleDt.Rows[0].DataRowToModel<Model.MemberPointRule>();
                var proceedInfo = new Model.ProceedsData();
                // Fetches only the newest released payment record for the order in the Inputed
                // state; without one, proceedInfo stays a new ProceedsData.
                var proceedInfoDt = proceedDal.GetList(1, "*", $"[OrderId]={orderId} AND [State]={(int)EnumProceedsDataState.Inputed} AND [Release]=1", "CreateTime DESC");
                if (proceedInfoDt != null && proceedInfoDt.Rows.Count > 0)
                {
                    proceedInfo = proceedInfoDt.Rows[0].DataRowToModel<Model.ProceedsData>();
                }

                // A positive change paid with type zffs1 takes its divisor from the payment
                // record; every other case uses the rule's ShoppingPoint.
                if (proceedInfo.PaymentType == (int)EnumPaymentType.zffs1 && amount > 0)
                {
                    iPointRule = proceedInfo.PointRule.TransInt32();
                }
                else
                {
                    iPointRule = pointRule.ShoppingPoint;
                }

                // With shopping points disabled the list stays empty and AddLog returns true, so
                // no baseline row is stored either.
                if (pointRule.IsShopping)
                {
                    if (iPointRule != 0)
                    {
                        // Uses the absolute change, so a -50 change with a divisor of 10 gives 5
                        // points to deduct. A zero divisor leaves point at 0 and reports the
                        // error.
                        point = (Int32)Math.Floor(Math.Abs(amount) / iPointRule);
                    }
                    else
                    {
                        ExceptionHandler.HandleException("ERROR:购物积分比例为0");//购物赠送积分异常）100
                    }

                    if (amount > 0)
                    {
                        // The earned points are capped by the daily allowance; the row also stores
                        // the current NewSumPrice as OrderPrice for the next delta.
                        var p = GetAddPoint(pointRule, customerId, point);
                        if (p > 0)
                        {
                            var log = new Model.MemberPointCustomerLog
                            {
                                Id = GetRandomId.CreateModelId(),
                                ManufacturersId = manufacturersId,
                                CustomerId = customerId,
                                ItemId = orderId,
                                Type = (int)EnumCenterPointType.OrderPoint,
                                Point = p,
                                CreateTime = DateTime.Now,
                                Release = true,
                                Remark = orderNo,
                                CustomerPoint = customer.SurplusPoint + p,
                                OrderPrice = orderInfo.NewSumPrice
                            };
                            list.Add(log);
                        }
                        else
                        {
                            // A capped-to-zero award still needs a row so the new order price is
                            // recorded as the baseline.
                            isLog = true;
                        }
                    }
                    else if (amount < 0)//退货减少积分
                    {
                        // Example: 6 points granted so far and a refund worth 5 deducts 5; a
                        // refund worth 9 deducts only 6, so the order never goes below zero net.
                        if (point > 0)
                        {
                            var log = new Model.MemberPointCustomerLog
                            {
                                Id = GetRandomId.CreateModelId(),
                                ManufacturersId = manufacturersId,
                                CustomerId = customerId,
                                ItemId = orderId,
                                Type = (int)EnumCenterPointType.ReturnProductPoint,
                                Point = Math.Min(addPoint, point),
                                CreateTime = DateTime.Now,
                                Release = true,
                                Remark = orderNo,
                                CustomerPoint = customer.SurplusPoint - Math.Min(addPoint, point),
                                OrderPrice = orderInfo.NewSumPrice
                            };
                            list.Add(log);
                        }
                        else
                        {
                            isLog = true;
                        }
                    }

                    // The zero-point row carries OrderPrice so the next call measures its change
                    // from this price instead of from an older row. A change of exactly 0 writes
                    // nothing.
                    if (isLog)
                    {
                        var log = new Model.MemberPointCustomerLog
                        {
                            Id = GetRandomId.CreateModelId(),
                            ManufacturersId = manufacturersId,
                            CustomerId = customerId,
                            ItemId = orderId,
                            Type = (int)EnumCenterPointType.OrderPoint,
                            Point = 0,
                            CreateTime = DateTime.Now,
                            Release = true,
                            Remark = orderNo,
                            CustomerPoint = customer.SurplusPoint,
                            OrderPrice = orderInfo.NewSumPrice
                        };
                        list.Add(log);
                    }

                }
                // All rows for this order are written in one AddLog transaction, which also
                // adjusts TotalPoint and SurplusPoint by the signed amount.
                return AddLog(list);
            }
            return true;
        }
        #endregion

        #region 抽奖赠送积分
        /// <summary>
        ///抽奖赠送积分
        /// </summary>
        public bool AddPointLottery(Guid manuId, Guid quarazoId, Guid customerId, int point, long lotteryOrderId, string remark, SqlTransaction trans = null)
        {
            // Lottery awards skip the rule lookup and the daily cap; the caller chooses the point
            // count and may pass a transaction, which both writes share.
            memberRule = new MemberPointRuleDal(_dbName);
            customerDal = new CustomerDataDal(_dbName);

            if (!CheckPower(manuId))
            {
                return true;
            }
            var customer = customerDal.GetModel(customerId);
            if (customer == null)
            {
                ExceptionHandler.HandleException($"增加积分：客户【{customerId}】不存在");
                return false;
            }
            // The lottery order id goes into ItemId so ReducePointLottery can find this row later.
            var log = new Model.MemberPointCustomerLog
            {
                Id = GetRandomId.CreateModelId(),
                ManufacturersId = manuId,
                CustomerId = customerId,
                ItemId = lotteryOrderId,
                Type = (int)EnumCenterPointType.LotteryPoint,
                Point = point,
                CreateTime = DateTime.Now,
                Release = true,
                Remark = remark,
                CustomerPoint = customer.SurplusPoint + point,
            };
            // Insert and balance update run on the caller's transaction and are not committed
            // here; a false return leaves commit or rollback to the caller.
            if (!Add(log, trans))//新增记录
            {
                return false;
            }
            // Adds the points to both TotalPoint and SurplusPoint, treating NULL columns as 0.
            if (!customerDal.Update($"TotalPoint=ISNULL(TotalPoint,0)+{point},SurplusPoint=ISNULL(SurplusPoint,0)+{point}", $"Id='{customerId}'", trans))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 积分兑换(新)

        /// <summary>
        ///取消兑换积分（客户积分记录添加 绑定事务）
        /// </summary>
        public bool AddPointCancelExchange(Model.MemberPointOrderData pointOrder, SqlTransaction tran)
        {
            // Refunds the points of a cancelled point order on the caller's transaction, which the
            // caller must commit or roll back.
            customerDal = new CustomerDataDal(_dbName);

            if (!CheckPower(pointOrder.ManufacturersId))
            {
                return true;
            }
            var customer = customerDal.GetModel(pointOrder.CustomerId);
            if (customer == null)
            {
                ExceptionHandler.HandleException($"客户【{pointOrder.CustomerId}】不存在");
                return false;
            }
            // OrderPoint is cast to int for both the row and the snapshot, so any fraction is
            // dropped.
            var log = new Model.MemberPointCustomerLog
            {
                Id = GetRandomId.CreateModelId(),
                ManufacturersId = pointOrder.ManufacturersId,
                CustomerId = pointOrder.CustomerId,
                ItemId = pointOrder.Id,
                Type = (int)EnumCenterPointType.CancelRedeemPoint,
                Point = (int)pointOrder.OrderPoint,
                CreateTime = DateTime.Now,
                Release = true,
                Remark = pointOrder.Remark,
                CustomerPoint = customer.SurplusPoint + (int)pointOrder.OrderPoint,
            };
            if (!Add(log, tran))//新增记录
            {
                return false;
            }
            // Only SurplusPoint is restored; TotalPoint is left unchanged, matching
            // ReducePointExchange, which only lowers SurplusPoint.
            if (!customerDal.Update($"SurplusPoint=ISNULL(SurplusPoint,0)+{log.Point}", $"Id='{log.CustomerId}'", tran))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///取消退货单增加积分
        /// </summary>
        public bool AddPointCancelReturnBill(Model.ReturnBill returnBillItem)
        {
            // Restores points that a return bill took away when that bill is cancelled.
            customerDal = new CustomerDataDal(_dbName);
            Model.MemberPointCustomerLog logItem = null;

            var customer = customerDal.GetModel(returnBillItem.CustomerId);
            if (customer == null)
            {
                ExceptionHandler.HandleException($"客户【{returnBillItem.CustomerId}】不存在");
                return false;
            }
            if (!CheckPower(customer.ManufacturersId))
            {
                return true;
            }
            // Uses the first released log whose ItemId equals the return bill id, which is the row
            // ReducePointReturnBill writes; with none, nothing is restored and true is returned.
            var logDt = GetList($" CustomerId='{returnBillItem.CustomerId}' AND ItemId={returnBillItem.Id} AND Release=1");
            if (logDt != null && logDt.Rows.Count > 0)
            {
                logItem = logDt.Rows[0].DataRowToModel<Model.MemberPointCustomerLog>();
            }
            if (null != logItem)
            {
                // The restored amount equals the original deduction's Point, and the original
                // remark is kept.
                var add1Log = new Model.MemberPointCustomerLog
                {
                    Id = GetRandomId.CreateModelId(),
                    ManufacturersId = customer.ManufacturersId,
                    CustomerId = customer.Id,
                    ItemId = returnBillItem.Id,
                    Type = (int)EnumCenterPointType.CancelReturnOrderPoint,
                    Point = logItem.Point,
                    CreateTime = DateTime.Now,
                    Release = true,
                    Remark = logItem.Remark,
                    CustomerPoint = customer.SurplusPoint + logItem.Point,
                };
                // Unlike the order methods, this one opens its own connection and transaction
                // around the insert and the balance update.
                using (SqlConnection myCon = new SqlConnection(ConnectionString))
                {
                    myCon.Open();
                    using (SqlTransaction tran = myCon.BeginTransaction())
                    {
                        try
                        {
                            if (!Add(add1Log, tran))//新增记录
                            {
                                // Returning false skips Commit, so disposing the transaction at
                                // the end of the using block rolls back the insert.
                                return false;
                            }
                            if (!customerDal.Update($"SurplusPoint=ISNULL(SurplusPoint,0)+{add1Log.Point}", $"Id='{add1Log.CustomerId}'", tran))
                            {
                                return false;
                            }
                            tran.Commit();
                            return true;
                        }
                        catch (Exception e)
                        {
                            tran.Rollback();
                            ExceptionHandler.HandleException(e);
                            return false;
                        }
                    }
                }
            }
            return true;
        }


        /// <summary>
        ///充值积分减少
        /// </summary>
        public bool ReducePointDeposit(Guid manuId, Guid quarazoId, Guid customerId, long proceedId)
        {
            // Reverses a deposit award by writing a matching entry for the payment record id.
            var logs = new List<Model.MemberPointCustomerLog>();
            memberRule = new MemberPointRuleDal(_dbName);
            customerDal = new CustomerDataDal(_dbName);

            if (!CheckPower(manuId))
            {
                return true;
            }

            var ruleDt = memberRule.GetList($"ManufacturersId='{manuId}' AND RuleRange={(manuId == quarazoId ? 0 : 1)} AND Release=1");
            if (ruleDt != null && ruleDt.Rows.Count > 0)
            {
                var customer = customerDal.GetModel(customerId);
                if (customer == null)
                {
                    ExceptionHandler.HandleException($"客户【{customerId}】不存在");
                    return false;
                }
                // Finds the first released log whose ItemId is the payment id, normally the row
                // AddPointDeposit wrote; with none, nothing changes.
                var logDt = GetList($" CustomerId='{customerId}' AND ItemId={proceedId} AND Release=1");
                Model.MemberPointCustomerLog logItem = null;
                if (logDt != null && logDt.Rows.Count > 0)
                {
                    logItem = logDt.Rows[0].DataRowToModel<Model.MemberPointCustomerLog>();
                }
                if (logItem != null)
                {
                    // Copies the original Point and remark into a new ExForCustomer row; the
                    // snapshot assumes the balance falls by that amount.
                    var newlog = new Model.MemberPointCustomerLog//新增通用积分
                    {
                        Id = GetRandomId.CreateModelId(),
                        ManufacturersId = manuId,
                        CustomerId = customerId,
                        ItemId = proceedId,
                        Type = (int)EnumCenterPointType.ExForCustomer,
                        Point = logItem.Point,
                        CreateTime = DateTime.Now,
                        Release = true,
                        Remark = logItem.Remark,
                        CustomerPoint = customer.SurplusPoint - logItem.Point
                    };
                    logs.Add(newlog);
                    // AddLogReduce applies the sign from the row's Type and changes TotalPoint and
                    // SurplusPoint together.
                    return AddLogReduce(logs);
                }
            }

            return true;
        }
        #endregion

        #region 积分兑换
        /// <summary>
        /// 购物减少积分
        /// </summary>
        public bool ReducePointOrder(Guid quarazoId, Guid customerId, long orderId, string remark)
        {
            // Reverses the points an order earned for the buyer and, where a distribution grant
            // exists, for the customer on the first distribution log.
            customerDal = new CustomerDataDal(_dbName);
            orderDal = new OrderDataDal(_dbName);
            disOrderDal = new DistributionCommissionGrantDal(_dbName);
            disMemberDal = new DistributionMemberDal(_dbName);
            proceedDal = new ProceedsDataDal(_dbName);

            var manufacturersId = Guid.Empty;
            var logs = new List<Model.MemberPointCustomerLog>();

            // Unlike AddPointOrder, this path has no staff or guest check; only a missing customer
            // fails.
            var customer = customerDal.GetModel(customerId);
            if (customer == null)
            {
                ExceptionHandler.HandleException($"减少积分：客户【{customerId}】不存在");
                return false;
            }
            manufacturersId = customer.ManufacturersId;
            if (!CheckPower(manufacturersId))
            {
                return true;
            }
            {
                // A missing order becomes an empty OrderData, so later comparisons use its default
                // NewSumPrice.
                var orderInfo = orderDal.GetModel(orderId) ?? new Model.OrderData();
                var addPoint = 0;
                //购物积分
                var orderLogs = new List<Model.MemberPointCustomerLog>();//购物订单已赠送积分列表
                //减去购物积分
                var orderLogDt = GetList($"CustomerId='{customerId}' AND ItemId={orderId} AND Release=1");
                if (orderLogDt != null && orderLogDt.Rows.Count > 0)
                {
                    orderLogs = orderLogDt.DataTableToList<Model.MemberPointCustomerLog>().ToList();
                    // Net points granted for this order so far, using the same Type sign rule as
                    // AddPointOrder.
                    addPoint = orderLogs.Sum(t => t.Point * (t.Type >= 200 ? -1 : 1));
                }

                //付款记录
                var proceedList = proceedDal.GetList($"OrderId='{orderId}'");
                // A failed payment is ignored when other Inputed payments already cover the order.
                // Example: NewSumPrice 100 and another successful payment of 100 returns true
                // without reversing anything.
                if (proceedList != null && proceedList.Rows.Count > 0)//查找付款记录
                {
                    var proceedData = proceedList.DataTableToList<Model.ProceedsData>();
                    if (proceedData.Exists(t => t.PaymentNo == remark))//有这个记录
                    {
                        // The check only runs when a payment with PaymentNo equal to the remark
                        // exists for this order.
                        if (proceedData.Where(t => t.PaymentNo != remark && t.State == (int)EnumProceedsDataState.Inputed).Sum(t => t.Money) >= orderInfo.NewSumPrice) //有其他成功记录并且大于本次支付 
                        {
                            return true;
                        }
                    }
                }

                // A net of 0 still produces a zero-point row, so AddLogReduce runs even when
                // nothing is taken back.
                if (addPoint >= 0)
                {
                    var log = new Model.MemberPointCustomerLog
                    {
                        Id = GetRandomId.CreateModelId(),
                        ManufacturersId = manufacturersId,
                        CustomerId = customerId,
                        ItemId = orderId,
                        Type = (int)EnumCenterPointType.ExForCustomer,
                        Point = addPoint,
                        CreateTime = DateTime.Now,
                        Release = true,
                        Remark = remark,
                        CustomerPoint = customer.SurplusPoint - addPoint,
                        OrderPrice = 0
                    };
                    logs.Add(log);
                }
                #region 取消分销赠送积分
                //减少上级积分
                var disOrderDt = disOrderDal.GetList($"OrderId={orderId}");
                // Only the first commission grant row for the order is used, and its Id is the
                // ItemId under which the distribution points were logged.
                if (disOrderDt != null && disOrderDt.Rows.Count > 0)
                {
                    var addPointParent = 0;
                    // This lookup is not limited to one customer, so all released rows carrying
                    // that grant id are summed.
                    var disOrderLogDt = GetList($" ItemId=" + disOrderDt.Rows[0]["Id"].ToString() + " AND Release=1");
                    var disOrderLogs = new List<Model.MemberPointCustomerLog>();//分销商赠送积分列表
                    if (disOrderLogDt != null && disOrderLogDt.Rows.Count > 0)
                    {
                        disOrderLogs = disOrderLogDt.DataTableToList<Model.MemberPointCustomerLog>().ToList();
                        // Positive net only: a net of 0 or below means nothing is left to take
                        // back from the distributor.
                        addPointParent = disOrderLogs.Sum(t => t.Point * (t.Type >= 200 ? -1 : 1));
                    }
                    if (addPointParent > 0)
                    {
                        // The distributor is taken to be the customer on the first matching log
                        // row; the reversal row keeps that row's ItemId and remark.
                        var customerParent = customerDal.GetModel(disOrderLogs[0].CustomerId);
                        if (customerParent == null)
                        {
                            ExceptionHandler.HandleException($"分销员【{customerId}】不存在");
                            return false;
                        }
                        var logParent = new Model.MemberPointCustomerLog
                        {
                            Id = GetRandomId.CreateModelId(),
                            ManufacturersId = manufacturersId,
                            CustomerId = disOrderLogs[0].CustomerId,
                            ItemId = disOrderLogs[0].ItemId,
                            Type = (int)EnumCenterPointType.ExForCustomer,
                            Point = addPointParent,
                            CreateTime = DateTime.Now,
                            Release = true,
                            Remark = disOrderLogs[0].Remark,
                            CustomerPoint = customerParent.SurplusPoint - addPointParent
                        };
                        logs.Add(logParent);
                    }//分销赠送积分
                }
                #endregion
            }
            // With no rows built the call succeeds without opening a transaction; otherwise buyer
            // and distributor reversals commit or roll back together.
            return logs.Count <= 0 ? true : AddLogReduce(logs);
        }

        /// <summary>
        /// 抽奖减少积分
        /// </summary>
        public bool ReducePointLottery(Guid manuId, Guid quarazoId, Guid customerId, long lotteryOrderId, SqlTransaction trans = null)
        {
            // Reverses a lottery award, optionally on the caller's transaction.
            memberRule = new MemberPointRuleDal(_dbName);
            customerDal = new CustomerDataDal(_dbName);
            var logs = new List<Model.MemberPointCustomerLog>();

            if (!CheckPower(manuId))
            {
                return true;
            }
            // This lookup filters only by manufacturer and Release; any matching rule allows the
            // reversal, and the rule's values are not read.
            var ruleDt = memberRule.GetList($"ManufacturersId='{manuId}' AND Release=1");
            if (ruleDt != null && ruleDt.Rows.Count > 0)
            {
                var logDt = GetList($" CustomerId='{customerId}' AND ItemId={lotteryOrderId} AND Release=1");
                Model.MemberPointCustomerLog logItem = null;
                if (logDt != null && logDt.Rows.Count > 0)
                {
                    logItem = logDt.Rows[0].DataRowToModel<Model.MemberPointCustomerLog>();
                }
                var customer = customerDal.GetModel(customerId);
                if (customer == null)
                {
                    ExceptionHandler.HandleException($"客户【{customerId}】不存在");
                    return false;
                }
                // Without an earlier log for this lottery order nothing is deducted and the call
                // still returns true.
                if (null != logItem)
                {
                    var log = new Model.MemberPointCustomerLog//新增通用积分
                    {
                        Id = GetRandomId.CreateModelId(),
                        ManufacturersId = manuId,
                        CustomerId = customerId,
                        ItemId = lotteryOrderId,
                        Type = (int)EnumCenterPointType.ExForCustomer,
                        Point = logItem.Point,
                        CreateTime = DateTime.Now,
                        Release = true,
                        Remark = logItem.Remark,
                        CustomerPoint = customer.SurplusPoint - logItem.Point
                    };
                    if (!Add(log, trans))//新增记录
                    {
                        return false;
                    }
                    // Subtracts the original award from both TotalPoint and SurplusPoint,
                    // mirroring AddPointLottery.
                    if (!customerDal.Update($"TotalPoint=ISNULL(TotalPoint,0)-{log.Point},SurplusPoint=ISNULL(SurplusPoint,0)-{log.Point}", $"Id='{log.CustomerId}'", trans))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        ///兑换积分减少 
        /// </summary>
        public bool ReducePointExchange(Model.MemberPointOrderData pointOrder, SqlTransaction tran)
        {
            // Deducts the points a point order costs, on the caller's transaction, which the
            // caller must commit or roll back.
            customerDal = new CustomerDataDal(_dbName);

            if (!CheckPower(pointOrder.ManufacturersId))
            {
                return true;
            }
            var customer = customerDal.GetModel(pointOrder.CustomerId);
            if (customer == null)
            {
                ExceptionHandler.HandleException($"客户【{pointOrder.CustomerId}】不存在");
                return false;
            }
            Model.MemberPointCustomerLog log = null;
            {
                // The product name becomes the remark and OrderPoint is cast to int, dropping any
                // fraction.
                log = new Model.MemberPointCustomerLog
                {
                    Id = GetRandomId.CreateModelId(),
                    ManufacturersId = pointOrder.ManufacturersId,
                    CustomerId = pointOrder.CustomerId,
                    ItemId = pointOrder.Id,
                    Type = (int)EnumCenterPointType.ExchangePoint,
                    Point = (int)pointOrder.OrderPoint,
                    CreateTime = DateTime.Now,
                    Release = true,
                    Remark = pointOrder.ProductName,
                    CustomerPoint = customer.SurplusPoint - (int)pointOrder.OrderPoint,
                };

                if (!Add(log, tran))//新增记录
                {
                    return false;
                }
                // Lowers only SurplusPoint, so TotalPoint keeps counting points already earned.
                if (!customerDal.Update($"SurplusPoint=ISNULL(SurplusPoint,0)-{log.Point}", $"Id='{log.CustomerId}'", tran))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        ///退货单减少积分
        /// </summary>
        public bool ReducePointReturnBill(Model.ReturnBill returnBillItem, List<Model.ReturnBillDetail> detailList)
        {
            // Takes back order points in proportion to the returned goods.
            customerDal = new CustomerDataDal(_dbName);
            memberRule = new MemberPointRuleDal(_dbName);
            Model.MemberPointRule pointRule = null;
            var logList = new List<Model.MemberPointCustomerLog>();

            // An empty detail list ends the call before any database read.
            if (detailList.Count == 0)
            {
                return true;
            }
            var customer = customerDal.GetModel(returnBillItem.CustomerId);
            if (customer == null)
            {
                ExceptionHandler.HandleException($"客户【{returnBillItem.CustomerId}】不存在");
                return false;
            }
            if (!CheckPower(customer.ManufacturersId))
            {
                return true;
            }
            // RuleRange here depends on whether the customer's manufacturer equals the customer's
            // ParentId, not on a quarazoId parameter.
            var ruleDt = memberRule.GetList($"ManufacturersId='{customer.ManufacturersId}' AND RuleRange={(customer.ManufacturersId == customer.ParentId ? 0 : 1)} AND Release=1");
            if (ruleDt != null && ruleDt.Rows.Count > 0)
            {
                pointRule = ruleDt.Rows[0].DataRowToModel<Model.MemberPointRule>();
            }
            // Loads released logs for every order on the return, in one IN list built from the
            // detail OrderIds.
            var logDt = GetList($"CustomerId='{returnBillItem.CustomerId}' AND ItemId IN ({string.Join(",", detailList.Select(t => t.OrderId))}) AND Release=1");
            if (logDt != null && logDt.Rows.Count > 0)
            {
                logList = logDt.DataTableToList<Model.MemberPointCustomerLog>().ToList();
            }

            if (pointRule != null && pointRule.IsShopping && logList.Count > 0)
            {
                var point = 0;
                foreach (var item in detailList.GroupBy(t => t.OrderId))//根据订单Id组装list
                {
                    // Net points for one order, counting a Type under 200 as plus and anything
                    // else as minus.
                    var addPoint = logList.Where(t => t.ItemId == item.Key).Sum(t => t.Point * (t.Type < 200 ? 1 : -1));//给客户加的积分
                    // Example: returned lines of price 30 times quantity 2 are worth 60; with a
                    // ShoppingPoint of 10 that is 6, but if only 4 were granted the order adds 4.
                    // The results are summed over all orders.
                    point += Math.Min(addPoint, (Int32)Math.Floor(item.Sum(t => t.ApprovedPrice * t.Qty) / pointRule.ShoppingPoint));
                }
                // Only a positive total produces a deduction row, recorded against the return bill
                // id so AddPointCancelReturnBill can find it.
                if (point > 0)
                {
                    var log = new Model.MemberPointCustomerLog
                    {
                        Id = GetRandomId.CreateModelId(),
                        ManufacturersId = customer.ManufacturersId,
                        CustomerId = returnBillItem.CustomerId,
                        ItemId = returnBillItem.Id,
                        Type = (int)EnumCenterPointType.ExForCustomer,
                        Point = point,
                        CreateTime = DateTime.Now,
                        Release = true,
                        Remark = returnBillItem.ReturnNo,
                        CustomerPoint = customer.SurplusPoint - point,
                    };
                    // Own connection and transaction; an early false return rolls back on dispose
                    // because Commit is never reached.
                    using (SqlConnection myCon = new SqlConnection(ConnectionString))
                    {
                        myCon.Open();
                        using (SqlTransaction tran = myCon.BeginTransaction())
                        {
                            try
                            {
                                if (!Add(log, tran))//新增记录
                                {
                                    return false;
                                }
                                if (!customerDal.Update($"SurplusPoint=ISNULL(SurplusPoint,0)-{log.Point}", $"Id='{log.CustomerId}'", tran))
                                {
                                    return false;
                                }
                                tran.Commit();
                                return true;
                            }
                            catch (Exception e)
                            {
                                tran.Rollback();
                                ExceptionHandler.HandleException(e);
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 到期积分清除
        /// </summary>
        public bool ReducePointExpired(Guid customerId, int point, DateTime dateTime)
        {
            // Clears expired points for one customer; the amount is decided by the caller.
            customerDal = new CustomerDataDal(_dbName);

            var customer = customerDal.GetModel(customerId);
            if (customer == null)
            {
                ExceptionHandler.HandleException($"客户【{customerId}】不存在");
                return false;
            }
            if (!CheckPower(customer.ManufacturersId))
            {
                return true;
            }
            // CreateTime is the given date, not the current time, so the row appears at the expiry
            // moment in date-based queries.
            var log = new Model.MemberPointCustomerLog
            {
                Id = GetRandomId.CreateModelId(),
                ManufacturersId = customer.ManufacturersId,
                CustomerId = customerId,
                ItemId = 0,
                Type = (Int32)EnumCenterPointType.ClearPoint,
                Point = point,
                CreateTime = dateTime,
                Release = true,
                Remark = "系统清除",
                CustomerPoint = customer.SurplusPoint - point,
            };

            // No transaction is used here: the insert and the balance update are separate, so a
            // failed update leaves the inserted row in place.
            if (!Add(log))//新增记录
            {
                return false;
            }
            if (!customerDal.Update($"SurplusPoint=ISNULL(SurplusPoint,0)-{log.Point}", $"Id='{log.CustomerId}'"))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 事务处理
        /// <summary>
        ///增加积分记录
        /// </summary>
        private bool AddLog(List<Model.MemberPointCustomerLog> list)
        {
            // Writes a batch of point rows and balance changes for all involved customers in one
            // transaction; any failure rolls back the whole batch.
            customerDal = new CustomerDataDal(_dbName);
            using (SqlConnection myCon = new SqlConnection(ConnectionString))
            {
                myCon.Open();
                using (SqlTransaction tran = myCon.BeginTransaction())
                {
                    try
                    {
                        // The empty check sits inside the transaction, so an empty list opens a
                        // connection, then returns true without committing.
                        if (list.Count == 0)
                        {
                            return true;
                        }
                        foreach (var log in list)
                        {
                            // Signed change: Type 200 or above subtracts. Example: a
                            // ReturnProductPoint row of 5 adds -5 to both TotalPoint and
                            // SurplusPoint, if that type is numbered 200 or higher.
                            var pointAdd = log.Point * (log.Type >= 200 ? -1 : 1);
                            // Each row is inserted before its customer is updated, and both use
                            // the same transaction.
                            if (!Add(log, tran))//新增记录
                            {
                                tran.Rollback();
                                return false;
                            }
                            if (!customerDal.Update($"TotalPoint=ISNULL(TotalPoint,0)+{pointAdd},SurplusPoint=ISNULL(SurplusPoint,0)+{pointAdd}", $"Id='{log.CustomerId}'", tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }

                        // Commit happens only after every row succeeded.
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Errors are reported and rolled back, then control falls through to the
                        // final false.
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
            }

            return false;
        }

        /// <summary>
        ///增加积分记录 bool （减少积分使用）
        /// </summary>
        private bool AddLogReduce(List<Model.MemberPointCustomerLog> list)
        {
            // Same batch writer as AddLog, used by the reduction paths.
            customerDal = new CustomerDataDal(_dbName);
            using (SqlConnection myCon = new SqlConnection(ConnectionString))
            {
                myCon.Open();
                using (SqlTransaction tran = myCon.BeginTransaction())
                {
                    try
                    {
                        // The sign comes from each row's Type, so this method adds for types below
                        // 200 even though it serves reductions.
                        var pointAdd = 0;
                        foreach (var log in list)
                        {
                            pointAdd = log.Point * (log.Type >= 200 ? -1 : 1);
                            if (!Add(log, tran))//新增记录
                            {
                                tran.Rollback();
                                return false;
                            }
                            if (!customerDal.Update($"TotalPoint=ISNULL(TotalPoint,0)+{pointAdd},SurplusPoint=ISNULL(SurplusPoint,0)+{pointAdd}", $"Id='{log.CustomerId}'", tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        // An empty list reaches this commit directly and returns true.
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
            }

            return false;
        }

        #endregion

        #region 控制每天所获积分
        /// <summary>
        /// 控制每天所获积分
        /// </summary>
        public int CanGetPointToday(Model.MemberPointRule pointRule, Guid customerId)
        {
            // -1 means no daily cap applies; callers treat any value above -1 as the remaining
            // allowance.
            var point = -1;
            try
            {
                // A missing rule or a MaxPointPerDay of 0 or less keeps the -1 result.
                if (pointRule != null && pointRule.MaxPointPerDay > 0)
                {
                    var todayPoint = 0;
                    var todayPointExfor = 0;
                    var todayExforItemIds = new List<long>();
                    // Sums today's additions, using CreateTime after the start of the current day,
                    // and collects their ItemIds for the reversal lookup.
                    var todayDt = GetList($"CustomerId='{customerId}' AND CreateTime>'{DateTime.Now.Date}' AND Type<200");
                    foreach (DataRow row in todayDt.Rows)
                    {
                        todayPoint += row["Point"].TransInt32();
                        todayExforItemIds.Add(row["ItemId"].TransInt64());
                    }
                    if (todayExforItemIds.Count > 0)
                    {
                        // Reversals of those items made today, of types ExForCustomer,
                        // ReturnProductPoint or CancelRedeemPoint, are subtracted so reversed
                        // points free up allowance again.
                        var todayDt2 = GetList($@"CustomerId='{customerId}' AND CreateTime>'{DateTime.Now.Date}' AND ItemId IN ({string.Join(",", todayExforItemIds.Distinct())})
                            AND Type IN ({(int)EnumCenterPointType.ExForCustomer},{(int)EnumCenterPointType.ReturnProductPoint},{(int)EnumCenterPointType.CancelRedeemPoint})");
                        foreach (DataRow row in todayDt2.Rows)
                        {
                            todayPointExfor += row["Point"].TransInt32();
                        }
                    }
                    var todayPointUse = todayPoint - todayPointExfor;
                    // Example: cap 100, today's additions 80, reversals 20, so 60 is used and 40
                    // remains. A negative result is raised to 0.
                    point = pointRule.MaxPointPerDay - todayPointUse;
                    if (point < 0) point = 0;
                }
            }
            catch (Exception ex)
            {
                // On any error the customer is treated as having no allowance left today.
                ExceptionHandler.HandleException(ex);
                return 0;
            }
            return point;
        }
        /// <summary>
        /// 控制每天所获积分 对应赠送积分数
        /// </summary>
        public int GetAddPoint(Model.MemberPointRule pointRule, Guid customerId, int AddPoint)
        {
            // An award of 0 returns at once without querying today's logs.
            if (AddPoint == 0) return 0;
            var point = AddPoint;
            var todayPoint = CanGetPointToday(pointRule, customerId);
            // With a cap the award is trimmed, e.g. 50 requested with 40 left gives 40; with -1
            // the full amount is returned.
            if (todayPoint > -1)//有控制
            {
                point = Math.Min(AddPoint, todayPoint);
            }
            return point;
        }
        #endregion

        #region 积分日志

        /// <summary>
        ///获取会员积分列表
        /// </summary>
        public DataTable GetPointCustomerList(string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The "WHERE 1=1" base lets optional conditions be appended with AND.
                strSql.Append("select * from View_PointCustomer WHERE 1=1 ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    // Both the condition and the ordering text go through
                    // SQLHelper.whereSQLFilterKeyWord before being appended to the query.
                    strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                    strSql.Append(" and " + strWhere);
                }
                if (!string.IsNullOrEmpty(orderBy))
                {
                    orderBy = SQLHelper.whereSQLFilterKeyWord(orderBy);
                    strSql.Append(" ORDER BY " + orderBy);
                }
                // Returns the first result table, or null after reporting an error.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取会员积分列表 分页
        /// </summary>
        public DataTable GetPointCustomerList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The condition is filtered even when empty; ordering is filtered only when given.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                if (!string.IsNullOrEmpty(orderBy))
                {
                    orderBy = SQLHelper.whereSQLFilterKeyWord(orderBy);
                }
                // Paging and the total count are handled by GetListByPager on View_PointCustomer;
                // on failure Counts is 0 and the result null.
                return GetListByPager("View_PointCustomer", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 积分明细
        /// </summary>
        public DataTable GetPointLogList(string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from View_PointCustomerLog WHERE 1=1 ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                    strSql.Append(" and " + strWhere);
                }
                if (!string.IsNullOrEmpty(orderBy))
                {
                    orderBy = SQLHelper.whereSQLFilterKeyWord(orderBy);
                    strSql.Append(" ORDER BY " + orderBy);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        ///积分明细
        /// </summary>
        public DataTable GetPointLogList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                if (!string.IsNullOrEmpty(orderBy))
                {
                    orderBy = SQLHelper.whereSQLFilterKeyWord(orderBy);
                }
                return GetListByPager("View_PointCustomerLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取一段范围内可以的积分数
        /// </summary>
        public DataTable GetAddPointLast(Guid customerId, DateTime dateTime)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Counts only additions, Type below 200, summed per customer.
                strSql.Append(" SELECT CustomerId,SUM(Point) Point FROM MemberPointCustomerLog WHERE 1=1 AND Type<200");//增加积分统计
                // Guid.Empty means no customer filter, giving one row per customer.
                if (customerId != Guid.Empty)
                {
                    strSql.AppendFormat(" AND CustomerId='{0}' ", customerId);
                }
                // Only rows strictly after the given time are counted.
                strSql.AppendFormat(" AND CreateTime>'{0}' ", dateTime);
                strSql.Append("GROUP BY CustomerId");

                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取当前过期的积分
        /// </summary>
        public DataTable GetExpiredPoint(Guid customerId, DateTime dateTime)
        {
            try
            {
                // Numbers each customer's logs before the cutoff from newest to oldest, so RowNO 1
                // is the last entry before that time.
                var strSql1 = $"SELECT  ROW_NUMBER() OVER(PARTITION BY CustomerId ORDER BY CreateTime DESC) RowNO, * FROM MemberPointCustomerLog WHERE CreateTime<'{dateTime}'";
                // Sums the points of point orders created after the cutoff whose OrderState is not
                // 4, per customer.
                var strSql2 = $"SELECT CustomerId, SUM(OrderPoint) AS UsePoint FROM dbo.MemberPointOrderData WHERE (OrderState <> 4 AND CreateTime>'{dateTime}') GROUP BY CustomerId ";
                // LeftPoint is the CustomerPoint snapshot on that last log; UsePoint is 0 when the
                // customer has no later point orders.
                var strSql = @"SELECT t1.CustomerId,t1.CustomerPoint LeftPoint,CONVERT(INT,ISNULL(t2.UsePoint,0)) UsePoint FROM (" + strSql1 + @")t1 LEFT JOIN (" + strSql2 + @")t2 ON t1.CustomerId = t2.CustomerId WHERE RowNO = 1";

                if (customerId != Guid.Empty)
                {
                    // The customer filter extends the outer WHERE that already keeps RowNO 1.
                    strSql += $" AND t1.CustomerId='{customerId}' ";
                }
                return Query(strSql).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取月份统计结果
        /// </summary>
        public DataTable GetMonthSumPoint(Guid customerId, DateTime dateTime)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Style 112 formats as yyyymmdd, and VARCHAR(6) keeps yyyymm, so rows group by
                // month; additions and deductions are summed separately by the 200 Type boundary.
                strSql.Append(@" SELECT CustomerId,CONVERT(VARCHAR(6),CreateTime,112) LogMonth,SUM(CASE WHEN Type<200 THEN POINT ELSE 0 END) PointAddSum,SUM(CASE WHEN Type>=200 THEN POINT ELSE 0 END) PointReduceSum
                    FROM MemberPointCustomerLog WHERE 1=1");

                // Unlike GetAddPointLast, the customer filter is always applied here, even for
                // Guid.Empty.
                strSql.AppendFormat(" AND CustomerId='{0}' ", customerId);
                strSql.AppendFormat(" AND CreateTime>'{0}' ", dateTime);
                strSql.Append("GROUP BY CustomerId,CONVERT(VARCHAR(6),CreateTime,112)");

                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 统计积分
        /// </summary>
        public DataTable GetPointLogOneYearAgoStatistics(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select Sum(Point) from MemberPointCustomerLog ");
                // DATEDIFF in years counts year boundaries, so this keeps rows from the previous
                // calendar year, whatever day they fall on.
                strSql.Append(" where datediff(yy,CreateTime,GETDATE())=1 ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                    strSql.AppendFormat(" and {0} ", strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Returns true when the configured NonStandardPower list does not contain 130; otherwise
        /// the manufacturer's power numbers must include "130".
        /// </summary>
        private bool CheckPower(Guid manufacturersId)
        {
            bool isTrue = true;
            // Reads integer keys from the "utility" configuration section on every call.
            var powerArr = ConfigHelper.GetConfigKeysInt32("utility", "NonStandardPower");
            if (powerArr.Contains(130))
            {
                var powerNos = new AccountDal().GetManuPowerNos(manufacturersId);
                // The manufacturer's power numbers are strings, so 130 is compared as text.
                isTrue = powerNos.Contains(130.ToString());
            }

            return isTrue;
        }
    }
}
