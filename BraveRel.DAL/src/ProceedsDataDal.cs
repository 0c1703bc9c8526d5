/*
 * Writes payment and receipt records (the base ProceedsData rows) and keeps the linked order
 * payment states, customer deposit balances and distribution commission records in step with them.
 * Each write method builds its helper DALs from the stored database key, opens a connection on the
 * base class's ConnectionString and begins one SqlTransaction, which it passes to the base
 * Add/Update calls and to the helpers. A checked step that reports false makes the method roll
 * back and return false; an exception also rolls back and, in every method except CheckProceeds,
 * is logged through Comm.ExceptionHandler. Commission updates run only when config
 * utility/DistributionSetting/AllowDistribution equals "1". Read methods build where clauses as
 * SQL text and run them through the base query and paging helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace BraveRel.DAL
{
    /// <summary>
    /// 收支款基础数据类
    /// </summary>
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    using Model;

    public class ProceedsDataDal : ProceedsData
    {
        /// <summary>
        /// Key handed to every helper DAL built inside the methods; the parameterless constructor
        /// leaves it as an empty string.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Starts as a CustomerData built with no key. UpdateDeposit, Cancel and
        /// SaveMergeOrderPayment replace it, while CheckProceeds and SavePayment use whatever
        /// instance it holds when they are called.
        /// </summary>
        private CustomerData customerDal = new CustomerData();
        /// <summary>
        /// These helper fields are reassigned at the start of the methods that use them, so they
        /// hold the instances from the most recent call on this object rather than per-call state.
        /// </summary>
        private OrderData orderDal;
        private OrderDataDal orderdataDal;
        private BillNoFormulateDal bllNoFormulateDal;
        private BillOperationLogDal billoperationlogDal;
        private DistributionCommissionGrantDal commissionGrantDal;
        private MemberPointRuleDal pointRuleDal;


        /// <summary>
        ///构造函数
        /// </summary>
        public ProceedsDataDal()
        {
            _dbName = "";
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbkey"></param>
        public ProceedsDataDal(string dbkey)
            : base(dbkey)
        {
            // The base constructor receives the same key and uses it to pick the connection; it is
            // kept here so that helpers built later point at the same database.
            _dbName = dbkey;
        }


        /// <summary>
        /// 订单结算状态更新 - 原先
        /// </summary>
        /// <param name="proceedsModel"></param>
        /// <returns></returns>
        public bool UpdateOrderState(string dbName, Model.ProceedsData model, decimal OrderPaidMoney, string flag)
        {
            // Helpers here are built from the dbName argument, not _dbName, but the transaction
            // below comes from this instance's ConnectionString and is passed to them, so their
            // writes run on that connection.
            OrderData tempOrderDal = new OrderData(dbName);
            this.commissionGrantDal = new DistributionCommissionGrantDal(dbName);
            //更新订单模型
            Model.OrderData OrderModel = tempOrderDal.GetModel(model.OrderId);
            if (OrderModel == null)
            {
                return false;
            }

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();

                SqlTransaction tran = conn.BeginTransaction();

                try
                {
                    //创建收支记录
                    ProceedsData proceedsDal = new ProceedsData(dbName);

                    //新增处理 20160521
                    if (proceedsDal.Exists(String.Format(" PaymentNo='{0}' and OrderNo='{1}' ", (model.PaymentNo ?? "").Replace("'", "''"), (model.OrderNo ?? "").Replace("'", "''"))))
                    {
                        // Nothing has been written yet at this point, so the rollback only ends
                        // the empty transaction before returning false.
                        tran.Rollback();

                        conn.Close();

                        return false;
                    }

                    proceedsDal.Add(model, tran);


                    // Example: NewSumPrice 100, OrderPaidMoney 20 and Money 30 give paidMoney 50
                    // and balance 50, so the order becomes HalfPay. With Money 80, balance is 0
                    // and the order becomes AlreadyPaid. If OrderPaidMoney already equals the
                    // total, balance is forced to 0 whatever the new amount is, and an overpayment
                    // gives a negative balance, which also counts as paid.
                    decimal sumPrice = OrderModel.NewSumPrice;

                    decimal paidMoney = OrderPaidMoney + model.Money;
                    decimal balance = sumPrice == OrderPaidMoney ? 0 : sumPrice - paidMoney;

                    if (balance <= 0)
                    {
                        OrderModel.PaymentState = (int)Model.Enum.PaymentState.AlreadyPaid; //--已全额付款
                    }
                    else
                    {
                        OrderModel.PaymentState = (int)Model.Enum.PaymentState.HalfPay; //--已部分付款
                    }

                    // A CompleteTime earlier than Comm.TimeHelper.SqlMinTime, such as an unset
                    // DateTime, is raised to that value before the whole order model is written
                    // back.
                    if (OrderModel.CompleteTime < Comm.TimeHelper.SqlMinTime)
                    {
                        OrderModel.CompleteTime = Comm.TimeHelper.SqlMinTime;
                    }
                    tempOrderDal.Update(OrderModel, tran);

                    // The commission records are updated inside the same transaction, so a false
                    // result here undoes the new payment record and the order update too.
                    if (Comm.ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                    {
                        //未建立分销佣金需要生成分销佣金记录
                        bool flag1 =  this.commissionGrantDal.UpdateDistributionOrderData(OrderModel, model, tran);
                        if (flag1 == false)
                        {
                            tran.Rollback();
                            return false;
                        }
                    }

                    tran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // The exception is logged and rolled back, then control falls through to the
                    // final return false.
                    Comm.ExceptionHandler.HandleException(ex);
                    tran.Rollback();
                }
            }

            return false;
        }




        /// <summary>
        /// 首批配送付款
        /// </summary>
        /// <param name="model"></param>
        /// <param name="proceedList"></param>
        /// <returns></returns>
        public bool UpdateOrderStateDeliver(Model.ProceedsData model,List<Model.ProceedsData> proceedList)
        {
            // This method uses the instance's own _dbName and its own Exists and Add, unlike
            // UpdateOrderState, which takes dbName as an argument.
            this.orderDal = new OrderData(this._dbName);

            BillNoFormulateDal noDal = new BillNoFormulateDal(this._dbName);

            // The duplicate check on PaymentNo and OrderNo runs before the connection opens, so it
            // is not part of the transaction.
            if (this.Exists(String.Format(" PaymentNo='{0}' and OrderNo='{1}' ", (model.PaymentNo ?? "").Replace("'", "''"), (model.OrderNo ?? "").Replace("'", "''"))))
            {
                return false;
            }

            using (SqlConnection conn = new SqlConnection(base.ConnectionString))
            {
                conn.Open();

                SqlTransaction tran = conn.BeginTransaction();

                try
                {
                    // The first-batch record is stored with Release false; the records in
                    // proceedList keep whatever Release value the caller set.
                    model.Release = false;
                    if (this.Add(model, tran) == false)
                    {
                        tran.Rollback();
                        return false;
                    }
                    // The main order is marked AlreadyPaid outright, without comparing amounts; a
                    // false update undoes the record just added.
                    if (orderDal.Update(string.Format("PaymentState={0}", (int)Model.Enum.PaymentState.AlreadyPaid), string.Format("Id={0}", model.OrderId), tran)==false) 
                    {
                        tran.Rollback();
                        return false; 
                    }
                    //配送记录单正式配单
                    IList<string> paymentNoList = noDal.GetBillNoAndUpdate(model.ManufacturersId, Model.Enum.BillType.Receipt, proceedList.Count, tran)?? new List<string>();
                    // Each entry is inserted and its own order is marked AlreadyPaid. A false
                    // result from either step undoes the whole batch, including the first-batch
                    // record added above.
                    for (int i = 0; i < proceedList.Count; i++)
                    {
                        if(string.IsNullOrEmpty(proceedList[i].PaymentNo))
                        {
                               proceedList[i].PaymentNo = paymentNoList[i];
                        }
                        if (this.Add(proceedList[i], tran) == false)
                        {
                            tran.Rollback();
                            return false;
                        }
                        if (orderDal.Update(string.Format("PaymentState={0}", (int)Model.Enum.PaymentState.AlreadyPaid), string.Format("Id={0}", proceedList[i].OrderId), tran) == false)
                        {
                            tran.Rollback();
                            return false;
                        }
                    }


                    tran.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    // Unlike most methods here, this one rolls back before logging the exception.
                    tran.Rollback();
                    Comm.ExceptionHandler.HandleException(ex);
                }
            }

            return false;
        }



        /// <summary>
        /// 预存款新增   复合型预存款需要发送消息
        /// 如果是收入付款新增, 还需要计算积分
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool UpdateDeposit(Model.ProceedsData item)
        {
            // Both helpers are rebuilt from _dbName, which replaces the keyless CustomerData set
            // up by the field initializer.
            this.pointRuleDal = new MemberPointRuleDal(_dbName);
            this.customerDal = new CustomerData(this._dbName);
           
            bool flag = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();

                SqlTransaction tran = conn.BeginTransaction();

                try
                {
                   // PointRule ends up as an empty string unless a matching deposit point rule is
                   // found below.
                   string pointValue = "";
                   // Points are only looked up for money-type payments that are recorded as
                   // customer deposits.
                   if (item.PaymentType == (int)Model.Enum.PaymentType.Money && item.ProceedsInfo == (int)Model.Enum.ProceedsInfoType.CustomerDeposits)
                        {
                            //使用新增预存款会员账户金额  region按顾客积分规则产生积分
                            Model.CustomerData customerModel = this.customerDal.GetModel(item.CustomerId);
                            if (customerModel != null)
                            {
                                // RuleRange is 0 when the customer's ManufacturersId equals its
                                // ParentId and 1 otherwise. Only released rules of the same
                                // manufacturer match.
                                DataTable pointRule = this.pointRuleDal.GetList(string.Format("ManufacturersId='{0}' AND RuleRange={1} AND Release=1", customerModel.ManufacturersId, customerModel.ManufacturersId == customerModel.ParentId ? 0 : 1));//是经销商推广的顾客还是自购的顾客0自购、1是顾客推广
                                //count>0是需要计算预存款赠送积分  
                                if (pointRule != null && pointRule.Rows.Count > 0 && Comm.Transform.TransBool(pointRule.Rows[0]["IsDeposit"].ToString()))
                                {
                                    pointValue = pointRule.Rows[0]["DepositPoint"].ToString();
                                }
                            }
                        }
                    // This is assigned on every call, so any PointRule the caller set is
                    // overwritten, with an empty string when no rule applies.
                    item.PointRule = pointValue;

                    base.Add(item, tran);

                    // Deposit is set to item.Balance as an absolute value, not incremented, so the
                    // caller must supply the total after the deposit. Example: existing deposit
                    // 200 and Money 50 require Balance 250.
                    customerDal.Update(string.Format("[Deposit]={0}", item.Balance), string.Format("[Id]='{0}'", item.CustomerId), tran);

                    tran.Commit();
                    // flag turns true only after the commit succeeds, so an exception at any step
                    // returns false.
                    flag = true;
                }
                catch (Exception ex)
                {
                    Comm.ExceptionHandler.HandleException(ex);
                    tran.Rollback();
                }
                conn.Close();
            }
            return flag;
        }




        /// <summary>
        /// 订单付款记录取消或作废
        /// </summary>
        /// <param name="proceedsModel">付款记录对象模型</param>
        /// <param name="operaterId">操作人id</param>
        /// <param name="operaterName">操作人姓名</param>
        /// <returns>返回操作结果</returns>
        public bool Cancel(Model.ProceedsData proceedsModel, Guid operaterId, string operaterName)
        {
            // A null record returns false before any helper is built or any database call is made.
            if (proceedsModel == null)
            {
                return false;
            }
            this.orderDal = new OrderData(this._dbName);
            this.bllNoFormulateDal = new BillNoFormulateDal(this._dbName);
            this.billoperationlogDal = new BillOperationLogDal(this._dbName);
            this.customerDal = new CustomerDataDal(this._dbName);
            this.commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
            // The customer is read before the transaction; its in-memory Deposit is adjusted below
            // to fill the Balance of the reversal record.
            Model.CustomerData customerModel = this.customerDal.GetModel(proceedsModel.CustomerId);
            if (customerModel == null)
            {
                return false;
            }

            bool flag = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();

                SqlTransaction tran = conn.BeginTransaction();

                try
                {
                    long orderId = proceedsModel.OrderId;
                    Model.OrderData order = this.orderDal.GetModel(orderId);
                    // A missing order is replaced by a blank model so later field reads do not hit
                    // null; the order.Id > 0 tests decide whether order-specific remarks and the
                    // operation log are written.
                    order = order == null ? new Model.OrderData() : order;
                    
                    Guid customerId = proceedsModel.CustomerId;
                    // Signed amount of the reversal record: negative when an expense is cancelled,
                    // positive when a receipt is cancelled, and 0 when ProceedsType is neither.
                    decimal balance = 0;

                    string remak = "";

                    //1支付2退款
                    if (proceedsModel.ProceedsType == (int)Model.Enum.FundType.Expenses)
                    {
                        // The where clause only matches when the deposit covers the amount.
                        // Example: deposit 80 and Money 100 match no row; a false result rolls
                        // back and returns false.
                        flag = customerDal.Update(string.Format("[Deposit]=[Deposit]-({0})", proceedsModel.Money), string.Format("[Id]='{0}' and [Deposit]>={1}", customerId, proceedsModel.Money), tran);
                        if (flag == false)
                        {
                            tran.Rollback();
                            conn.Close();
                            return flag;
                        }

                        // This keeps the in-memory deposit equal to what the update wrote.
                        // Example: 180 minus 100 gives 80, which becomes the Balance of the
                        // reversal record.
                        customerModel.Deposit = customerModel.Deposit - proceedsModel.Money;

                        balance = proceedsModel.Money * (-1);

                        if (order.Id > 0)
                        {
                            remak = "订单【" + order.OrderNo + "】付款记录取消或作废金额从预存款扣减";
                        }
                        else
                        {
                            remak = "收支款【" + proceedsModel.PaymentNo + "】记录取消或作废金额从预存款扣减";
                        }
                    }

                    if (proceedsModel.ProceedsType == (int)Model.Enum.FundType.Receipts)
                    {
                        // Cancelling a receipt adds the money back with no lower bound. Example:
                        // deposit 80 and Money 20 give 100, and balance becomes +20.
                        flag = customerDal.Update(string.Format("[Deposit]=[Deposit]+({0})", proceedsModel.Money), string.Format("[Id]='{0}'", customerId), tran);
                        if (flag == false)
                        {
                            tran.Rollback();
                            conn.Close();
                            return flag;
                        }

                        customerModel.Deposit = customerModel.Deposit + proceedsModel.Money;
                        
                        balance = proceedsModel.Money;
                        if (order.Id > 0)
                        {
                            remak = "订单【" + order.OrderNo + "】付款记录取消或作废支付金额退回预存款";
                        }
                        else
                        {
                            remak = "收支款【" + proceedsModel.PaymentNo + "】记录取消或作废金额退回预存款";
                        }
                    }

                    // The original record is marked FailureOrInvalid. CancelRemark is stored with
                    // its single quotes doubled, and a null remark is stored as empty.
                    flag = Update(string.Format("[State]={0},CancelRemark='{1}'",(int)Model.Enum.ProceedsState.FailureOrInvalid,(proceedsModel.CancelRemark ?? "").Replace("'", "''")), string.Format("[Id]={0}", proceedsModel.Id), tran);
                    if (flag == false)
                    {
                        tran.Rollback();
                        conn.Close();
                        return flag;
                    }

                    //添加取消或作废产生的预存款收支退回系统记录
                    flag = Add(new Model.ProceedsData()
                    {
                        Id = Comm.GetRandomId.CreateModelId(),
                        ManufacturersId = proceedsModel.ManufacturersId,
                        OrderId = 0,
                        OrderNo = (order.OrderNo == null ? "" : order.OrderNo),
                        CustomerId = customerId,
                        BankAccountId = 0,
                        PaymentNo = bllNoFormulateDal.GetNoFunc(proceedsModel.ManufacturersId, Model.Enum.BillType.Payment),
                        Money = balance,
                        PaymentType = (int)Model.Enum.PaymentType.Money,
                        ProceedsType = proceedsModel.ProceedsType,//1支付2退款
                        LogTime = DateTime.Now,
                        CheckTime = DateTime.Now,
                        CreateTime = DateTime.Now,
                        State = (int)Model.Enum.ProceedsState.Completed,
                        ProceedsInfo = (int)Model.Enum.ProceedsInfoType.NoProceedsInfo,
                        Remark = remak,
                        Balance = customerModel.Deposit,
                        Release = true,
                        CreaterId = operaterId,
                        CreaterName = operaterName,
                        CheckerId = operaterId,
                        CheckerName = operaterName
                    }, tran);
                    if (flag == false)
                    {
                        tran.Rollback();
                        conn.Close();
                        return flag;
                    }
                    // Advances the manufacturer's Payment numbering setting after the number above
                    // was used; this call is given no transaction argument.
                    bllNoFormulateDal.UpdateSetting(proceedsModel.ManufacturersId, Model.Enum.BillType.Payment);

                    // The operation log is written only when a real order was found.
                    if (order.Id > 0)
                    {
                        //添加操作记录
                        flag = billoperationlogDal.Add(new Model.BillOperationLog()
                        {
                            Id = System.Guid.NewGuid(),
                            ManufacturersId = proceedsModel.ManufacturersId,
                            CustomerId = proceedsModel.ManufacturersId,
                            OrderId = order.Id,
                            Position = "/Proceeds/CancelFunc",
                            ActionName = "",
                            ControllersName = "Proceeds",
                            BillType = 1,
                            OpType = (int)Model.Enum.OpType.MoneyModifications,
                            OpTypeName = "订单付款记录取消或作废",
                            Message = "订单付款记录取消或作废支付金额退回预存款,金额为：" + proceedsModel.Money.ToString(),
                            CreateTime = DateTime.Now,
                            Creater = operaterName
                        }, tran);
                        if (flag == false)
                        {
                            tran.Rollback();
                            conn.Close();
                            return flag;
                        }
                    }

                    //更新对应的订单分销佣金流水
                    if (Comm.ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                    {
                        // Money is negated on the caller's own model, so the commission records
                        // get the reversed amount (50 becomes -50) and the caller sees the negated
                        // value after the method returns.
                        proceedsModel.Money = (-1) * proceedsModel.Money;
                        flag = commissionGrantDal.UpdateDistributionOrderData(order, proceedsModel, tran);
                    }
                    // With distribution disabled, flag still holds the true from the previous
                    // checked step, so the commit goes ahead.
                    if (flag == false)
                    {
                        tran.Rollback();
                        return flag;
                    }
                    tran.Commit();
                    flag = true;
                }
                catch (Exception ex)
                {
                    Comm.ExceptionHandler.HandleException(ex);
                    tran.Rollback();
                }
                conn.Close();
            }
            return flag;
        }


        /// <summary>
        /// 审核收支款单据
        /// </summary>
        /// <param name="item">审核的收支款单据</param>
        /// <param name="customerId">如果是预存款收支,客户ID</param>
        /// <param name="newDeposit">如果是预存款收支,更新的预存款金额</param>
        /// <param name="type">检款单据单据类型(预存款或付款)</param>
        /// <returns>操作是否成功</returns>
        public bool CheckProceeds(Model.ProceedsData item, Guid customerId, decimal newDeposit, BraveRel.Model.Enum.PaymentType type)
        {
            orderDal = new OrderData(this._dbName);
            this.commissionGrantDal = new DistributionCommissionGrantDal(this._dbName);
            bool flag = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();

                SqlTransaction tran = conn.BeginTransaction();
                try
                {
                    // The record is written first; for money-type payments, the customer's deposit
                    // and this record's Balance are then both set to the same absolute newDeposit.
                    Update(item, tran);
                    if (type == Model.Enum.PaymentType.Money)
                    {
                        //更新预存款余额
                        customerDal.Update(string.Format("[Deposit]={0}", newDeposit), string.Format("[Id]='{0}'", customerId), tran);                     
                        Update(string.Format("[Balance]={0}", newDeposit), string.Format("[Id]='{0}'", item.Id), tran);
                    }

                    if (Comm.ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                    {
                        //获取业务单据对应的订单模型而来
                        Model.OrderData order = orderDal.GetModel(item.OrderId);
                        if (order != null && !commissionGrantDal.UpdateDistributionOrderData(order, item, tran))
                        {
                            tran.Rollback();
                            return false;
                        }

                    }

                    tran.Commit();
                    flag = true;
                }
                catch
                {
                    tran.Rollback();
                }

                conn.Close();
            }

            return flag;
        }

        /// <summary>
        /// 获取收支款金额信息
        /// </summary>
        /// <param name="where">页面输入的条件参数</param>
        /// <returns>返回查询的符合条件的数据集合</returns>
        public List<Model.ProceedsData> GetMoneyData(string wheres)
        {
            List<Model.ProceedsData> data = new List<Model.ProceedsData>();

            // Only State and Money are selected from View_Proceeds_Customer; wheres is appended as
            // raw SQL text, and null or empty returns every row.
            StringBuilder sql = new StringBuilder("SELECT [State],[Money] FROM [View_Proceeds_Customer]");
            if (!string.IsNullOrEmpty(wheres))
            {
                sql.AppendFormat(" WHERE {0}", wheres);
            }

            DataTable dt = base.Query(sql.ToString()).Tables[0];
            int count = dt.Rows.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    Model.ProceedsData m = new Model.ProceedsData();
                    // Empty cells, including DBNull, which gives an empty string, are skipped, so
                    // the model keeps its default State or Money.
                    if (dt.Rows[i]["State"].ToString() != "")
                    {
                        m.State = int.Parse(dt.Rows[i]["State"].ToString());
                    }
                    if (dt.Rows[i]["Money"].ToString() != "")
                    {
                        m.Money = decimal.Parse(dt.Rows[i]["Money"].ToString());
                    }
                    data.Add(m);
                }
            }
            return data;
        }


        /// <summary>
        /// Sums Money over the order's released records in the Completed or WaitingForAudit states,
        /// through a new DAL instance rather than this one. Example: records of 30 and 20 give 50;
        /// no rows give 0.
        /// </summary>
        public decimal GetOrderPaidMoney(string dbkey, long orderId)
        {
            ProceedsDataDal proceedsDataDal = new ProceedsDataDal(dbkey);

            // An empty key replaces the instance built just above with a parameterless one.
            if (string.IsNullOrEmpty(dbkey))
            {
                proceedsDataDal = new ProceedsDataDal();
            }

            List<Model.ProceedsData> list = proceedsDataDal.GetOrderPayMoneyData(String.Format(" Release=1 and orderId='{0}'", orderId));

            decimal ddMoney = 0;

            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    ddMoney = ddMoney + list[i].Money;
                }
            }

            return ddMoney;
        }


        /// <summary>
        /// 根据条件获取订单收支款金额信息
        /// </summary>
        /// <param name="wheres">页面输入的条件参数</param>
        /// <returns>返回符合条件的订单收支款金额信息</returns>
        public List<Model.ProceedsData> GetOrderPayMoneyData(string wheres)
        {
            // The state filter is appended with a leading AND, so wheres must already hold a
            // condition. Example: " Release=1 and orderId='5'" gains " AND ([STATE]=Completed OR
            // [STATE]=WaitingForAudit)", written with those states' integer values.
            wheres = wheres + string.Format(" AND ([STATE]={0} OR [STATE]={1})", (int)Model.Enum.ProceedsState.Completed, (int)Model.Enum.ProceedsState.WaitingForAudit);
           
            //过滤关键字
            wheres = Comm.SQLHelper.whereSQLFilterKeyWord(wheres);
            return GetMoneyData(wheres);
        }

        /// <summary>
        /// 查询视图带分页
        /// </summary>
        /// <param name="strWhere">条件限制</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">分页大小</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="Counts">总数量</param>
        /// <returns>查询结果集</returns>
        public virtual DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // On any exception the error is logged, Counts is set to 0 and null is returned, so
            // callers must handle a null table.
            try
            {
               //过滤关键字
                strWhere = Comm.SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("View_Proceeds_Customer", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception msg)
            {
                Comm.ExceptionHandler.HandleException(msg);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 验证支付宝付款记录是否重复
        /// </summary>
        /// <param name="out_trade_no"></param>
        /// <param name="trade_no"></param>
        /// <returns></returns>
        public int GetProCount(string out_trade_no,string trade_no) {
            try
            {
                // Counts records joined to AlipayLog through ProceedsId that match both trade
                // numbers; a null number is compared as an empty string, and quotes are doubled.
                string sql = string.Format(
                    "select count(0) as [Count] from  [dbo].[ProceedsData] inner join alipayLog on ProceedsData.id=AlipayLog.ProceedsId WHERE [Out_trade_no]='{0}' AND [Trade_no]='{1}'", (out_trade_no ?? "").Replace("'", "''"), (trade_no ?? "").Replace("'", "''"));
                DataSet ds = base.Query(sql);

                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The cast expects the count column to arrive as an int, which is what SQL
                    // Server's count returns.
                    return (int)ds.Tables[0].Rows[0]["Count"];
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception msg)
            {
                // An exception also gives 0, the same result as finding no matching records.
                Comm.ExceptionHandler.HandleException(msg);
                return 0;
            }
        }


        /// <summary>
        /// 保存收款的款项
        /// 当付款是记录的是预存款收支时，需要同时更改预存款余额
        /// </summary>
        /// <param name="proceedsDataList">要收款的款项列表</param>
        /// <param name="checkerId">审核人id</param>
        /// <param name="checkerName">审核人姓名</param>
        /// <returns>更改是否成功</returns>
        public bool SavePayment(List<Model.ProceedsData> proceedsDataList, Guid checkerId, string checkerName)
        {
            // A null or empty list returns false before any connection is opened.
            if (proceedsDataList == null || proceedsDataList.Count <= 0)
            {
                return false;
            }
            this.orderDal = new OrderData(this._dbName);
            this.orderdataDal = new OrderDataDal(this._dbName);
            this.commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
            bool flag = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                try
                {
                    // These hold the values of the item being processed and are overwritten on
                    // each pass of the loop.
                    long orderId = 0;
                    Guid customerId = Guid.Empty;
                    
                    foreach (Model.ProceedsData item in proceedsDataList)
                    {
                        orderId = item.OrderId;
                        this.orderdataDal.GetModel(string.Format("Id={0}", orderId), tran);
                        customerId = item.CustomerId;
                        // Every item is inserted first; the deposit, check and commission steps
                        // below only run for items whose PaymentType equals FundType.Payment.
                        flag = Add(item, tran);
                        if (flag == false)
                        {
                            tran.Rollback();
                            conn.Close();
                            return flag;
                        }

                        if (item.PaymentType == (int)Model.Enum.FundType.Payment)
                        {
                            // A released receipt takes its money from the deposit, but only if the
                            // deposit covers it. Example: deposit 100 and Money 120 match no row,
                            // and the whole list is rolled back.
                            if (item.Release == true && item.ProceedsType == (int)Model.Enum.FundType.Receipts)
                            {
                                //减少预存款余额
                                flag = customerDal.Update(string.Format("[Deposit]=[Deposit]-({0})", item.Money), string.Format("[Id]='{0}' and [Deposit]>={1}", customerId, item.Money), tran);
                                if (flag == false)
                                {
                                    tran.Rollback();
                                    conn.Close();
                                    return flag;
                                }
                            }
                            // A released expense adds its money to the deposit with no lower
                            // bound.
                            if (item.Release == true && item.ProceedsType == (int)Model.Enum.FundType.Expenses)
                            {
                                //增加预存款余额
                                flag = customerDal.Update(string.Format("[Deposit]=[Deposit]+{0}", item.Money), string.Format("[Id]='{0}'", customerId), tran);
                                if (flag == false)
                                {
                                    tran.Rollback();
                                    conn.Close();
                                    return flag;
                                }
                            }

                            // The checker, check time and Completed state are set on the caller's
                            // item and then written, so this item counts in the payment-state sums
                            // below.
                            item.CheckerId = checkerId;
                            item.CheckerName = checkerName;
                            item.CheckTime = DateTime.Now;
                            item.State = (int)Model.Enum.ProceedsState.Completed;

                            flag = Update(item, tran);
                            if (flag == false)
                            {
                                tran.Rollback();
                                conn.Close();
                                return flag;
                            }

                            //跟新客户的预存款金额
                            flag = Update(string.Format("[Balance]=(select top 1 [Deposit] from customerData where [Id]='{0}')", customerId), string.Format("[Id]='{0}'", item.Id), tran);
                            if (flag == false)
                            {
                                tran.Rollback();
                                conn.Close();
                                return flag;
                            }

                            //更新受益人订单消费历史记录
                            if (Comm.ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                            {
                                // The order is read without the transaction and passed straight to
                                // the commission update.
                                Model.OrderData order = orderDal.GetModel(orderId);
                                if (!commissionGrantDal.UpdateDistributionOrderData(order, item, tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }

                        }

                       
                        //更新订单付款状态
                        flag = orderDal.Update(string.Format("[PaymentState]=(CASE WHEN ((select count(Id) from ProceedsData where  [OrderId]={0} AND [State]={1} AND [Release]=1)=0) \r\n                                                                THEN {2} ELSE (\r\n                                                                CASE WHEN ((select sum(Money) from ProceedsData where  [OrderId]={0} AND [State]={1} AND [Release]=1)>=ROUND(NewSumPrice,2)) \r\n                                                                THEN {3} ELSE {4} END) END)"
                        , orderId, (int)Model.Enum.ProceedsState.Completed, (int)Model.Enum.PaymentState.WaitingPayment, (int)Model.Enum.PaymentState.AlreadyPaid, (int)Model.Enum.PaymentState.HalfPay), string.Format("[Id]={0}", orderId), tran);
                        if (flag == false)
                        {
                            tran.Rollback();
                            conn.Close();
                            return flag;
                        }
                    }

                    tran.Commit();
                    flag = true;
                }
                catch (Exception ex)
                {
                    Comm.ExceptionHandler.HandleException(ex);
                    tran.Rollback();
                }
                conn.Close();
            }
            return flag;
        }


        /// <summary>
        /// 合并付款
        /// </summary>
        /// <param name="proceedsDataList"></param>
        /// <param name="money"></param>
        /// <returns></returns>
        public bool SaveMergeOrderPayment(List<Model.ProceedsData> proceedsDataList, List<Model.OrderData> orderList, decimal money)
        {
            if (proceedsDataList == null || proceedsDataList.Count <= 0)
            {
                return false;
            }
            this.customerDal = new CustomerDataDal(this._dbName);
            this.orderDal = new OrderData(this._dbName);

            commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
            bool flag = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                try
                {
                    // The payment type and customer come from the first item only, so the list is
                    // expected to share them.
                    int payType = proceedsDataList[0].PaymentType;
                    Guid customerId = proceedsDataList[0].CustomerId;
                    Model.OrderData order = null;

                    // Each order's PaymentState is recomputed right after its record is added,
                    // with the same CASE rule as in SavePayment; only records already stored as
                    // Completed and released add to the sum.
                    foreach (Model.ProceedsData proceedsModel in proceedsDataList)
                    {
                        flag = Add(proceedsModel, tran);
                        if (flag == false)
                        {
                            tran.Rollback();
                            conn.Close();
                            return flag;
                        }

                        //更新订单付款状态
                        flag = orderDal.Update(string.Format("[PaymentState]=(CASE WHEN ((select count(Id) from ProceedsData where  [OrderId]={0} AND [State]={1} AND [Release]=1)=0) \r\n                                                                THEN {2} ELSE (\r\n                                                                CASE WHEN ((select sum(Money) from ProceedsData where  [OrderId]={0} AND [State]={1} AND [Release]=1)>=ROUND(NewSumPrice,2)) \r\n                                                                THEN {3} ELSE {4} END) END)"
                            , proceedsModel.OrderId, (int)Model.Enum.ProceedsState.Completed, (int)Model.Enum.PaymentState.WaitingPayment, (int)Model.Enum.PaymentState.AlreadyPaid, (int)Model.Enum.PaymentState.HalfPay), string.Format("[Id]={0}", proceedsModel.OrderId), tran);

                        if (flag == false)
                        {
                            tran.Rollback();
                            conn.Close();
                            return flag;
                        }


                        //更改积分订单金额流水表，根据产生方受益人id
                        if (proceedsModel.PaymentType == (int)Model.Enum.FundType.Payment || proceedsModel.PaymentType == (int)Model.Enum.FundType.Integral)
                        {                      
                            //更新受益人订单消费历史记录
                            if (Comm.ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                            {
                                //获取业务单据对应的订单模型而来
                                order = orderList.Where(x => x.Id == proceedsModel.OrderId).FirstOrDefault();
                                if (!commissionGrantDal.UpdateDistributionOrderData(order, proceedsModel, tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }

                            }
                        }
                           
                        
                    }

                    // The deposit is reduced once by the combined money after all records are
                    // added, only when the first item is a Payment, and only if the deposit covers
                    // it. Example: 20, 30 and 50 with money 100 and deposit 90 match no row, so
                    // the whole merge is rolled back.
                    if (payType == (int)Model.Enum.FundType.Payment)
                    {
                        //减少预存款余额
                        flag = customerDal.Update(string.Format("[Deposit]=[Deposit]-({0})", money), string.Format("[Id]='{0}' and [Deposit]>={1}", customerId, money), tran);
                        if (flag == false)
                        {
                            tran.Rollback();
                            conn.Close();
                            return flag;
                        }
                    }

                    tran.Commit();
                    flag = true;
                }
                catch (Exception ex)
                {
                    Comm.ExceptionHandler.HandleException(ex);
                    tran.Rollback();
                }
                conn.Close();
            }
            return flag;
        }


        /// <summary>
        /// 获取收支付款记录列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public IList<Model.ProceedsData> GetModelList(string strWhere)
        {
            // Maps the DataTable from the base GetList onto ProceedsData models with
            // Comm.DataTableHelper.
            return Comm.DataTableHelper.DataTableToList<Model.ProceedsData>(GetList(strWhere));
        }






        /// <summary>
        /// 订单收款记录插入（合并订单使用这个接口）
        /// </summary>
        /// <param name="proceedsData">收款实体类</param>
        /// <returns>true or false</returns>
        public bool _OrderAddProceed(Model.ProceedsData proceedsData)
        {
            orderDal = new OrderData(this._dbName);
            this.commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
            // The order must exist; it is read outside the transaction, and a missing order
            // returns false before any connection is opened.
            Model.OrderData order = orderDal.GetModel(proceedsData.OrderId);
            if (order == null)
            {
                return false;
            }

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();

                SqlTransaction tran = conn.BeginTransaction();

                try
                {

                    if (Add(proceedsData, tran) == false)
                    {
                        tran.Rollback();
                        return false;
                    }


                    //付款才处理分销佣金(退款操作不需要处理分销佣金)  如果是合并订单的退款操作下这步不需要处理了
                    if (proceedsData.PaymentType == (int)Model.Enum.FundType.Payment && Comm.ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                    {
                        //未建立分销佣金需要生成分销佣金记录
                        bool flag = this.commissionGrantDal.UpdateDistributionOrderData(order, proceedsData, tran);
                        if (flag == false)
                        {
                            tran.Rollback();
                            return false;
                        }
                    }
                    

                    tran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    Comm.ExceptionHandler.HandleException(ex);
                    tran.Rollback();
                }
            }

            return false;
        }


        #region 订单作废后，修改分销佣金流水以及付款记录的状态，都为取消

        /// <summary>
        /// Marks one payment record FailureOrInvalid and, with distribution on, sends its negated
        /// amount to the commission records. Unlike Cancel, it changes no deposit and writes no
        /// reversal record, and the order must exist.
        /// </summary>
        public bool CancelOrderProceed(Model.ProceedsData proceedsData) 
        {
            this.commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
            orderDal = new OrderData(this._dbName);
            Model.OrderData order = orderDal.GetModel(proceedsData.OrderId);
            if (order == null)
            {
                return false;
            }

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();

                SqlTransaction tran = conn.BeginTransaction();

                try
                {

                    //更改付款单状态
                    if (Update(string.Format("[State]={0},CancelRemark='{1}'", (int)Model.Enum.ProceedsState.FailureOrInvalid, (proceedsData.CancelRemark ?? "").Replace("'", "''")), string.Format("[Id]={0}", proceedsData.Id),tran) == false)
                    {
                        tran.Rollback();
                        return false;
                    }

                    //权益流水非产生方金额正负号取反，增加订单权益流水记录
                    if (Comm.ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                    {
                        // The caller's model is changed in place. Example: Money 40 becomes -40
                        // before the commission update, and it stays negated after the method
                        // returns.
                        proceedsData.Money = -1 * proceedsData.Money;

                        if (!commissionGrantDal.UpdateDistributionOrderData(order, proceedsData, tran))
                        {
                            tran.Rollback();
                            return false;
                        }

                    }


                    tran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    Comm.ExceptionHandler.HandleException(ex);
                    tran.Rollback();
                }
            }

            return false;
            }

        #endregion


        #region 预付款抵用产生分销佣金及审核付款流水

        #region 增加收结款记录并生成分销佣金记录
        /// <summary>
        /// 配送费付款   20160523
        /// </summary>
        /// <param name="item">收支款记录</param>
        /// <param name="orderItem">订单记录</param>
        /// <returns></returns>
        public bool AddProceedCommission(Model.ProceedsData item, Model.OrderData orderItem)
        {
            this.orderDal = new OrderData(_dbName);
            bllNoFormulateDal = new BillNoFormulateDal(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();

                SqlTransaction tran = conn.BeginTransaction();

                try
                {

                    //收款单号规则

                    if (string.IsNullOrEmpty(item.PaymentNo))
                    {
                        // A bill number is generated inside the transaction only when the caller
                        // left PaymentNo blank.
                        item.PaymentNo = bllNoFormulateDal.GetBillNoAndUpdate(item.ManufacturersId, Model.Enum.BillType.Payment,tran);
            
                    }

                    //增加收结款记录
                    if (Add(item, tran) == false)
                    {
                        tran.Rollback();
                        return false;
                    }


                    //跟新配送费付款状态
                    if (this.orderDal.Update(string.Format("DeliverPaymentState={0}", orderItem.DeliverPaymentState), string.Format("Id={0}", orderItem.Id), tran) == false)
                    {
                        tran.Rollback();
                        return false;
                    }




                    tran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    Comm.ExceptionHandler.HandleException(ex);
                }
            }

            return false;
        }


        /// <summary>
        /// 取消配送付款记录
        /// </summary>
        /// <param name="item"></param>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        public bool CancelProceedCommission(Model.ProceedsData item, Model.OrderData orderItem) 
        {
            this.orderDal = new OrderData(_dbName);
           
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();

                SqlTransaction tran = conn.BeginTransaction();

                try
                {
                    //修改支付记录的状态
                     if (Update(string.Format("[State]={0},CancelRemark='{1}'", (int)Model.Enum.ProceedsState.FailureOrInvalid, (item.CancelRemark ?? "").Replace("'", "''")), string.Format("[Id]={0}", item.Id),tran) == false)
                    {
                        tran.Rollback();
                        return false;
                    }

                    //取消配送付款单跟新配送费付款状态
                    if (this.orderDal.Update(string.Format("DeliverPaymentState={0}", orderItem.DeliverPaymentState), string.Format("Id={0}", orderItem.Id), tran) == false)
                    {
                        tran.Rollback();
                        return false;
                    }



                    tran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    Comm.ExceptionHandler.HandleException(ex);
                }
            }

            return false;
        }
        #endregion


        #endregion
    }
}
