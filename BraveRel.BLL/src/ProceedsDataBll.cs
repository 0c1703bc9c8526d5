/*
 * Records receipts and payments (proceeds rows) for customer orders, customer deposits, supplier
 * orders and commissions. It works out how much of an order is paid and sets the order's payment
 * state to NotPaid, PartPaid or Finished. Several write paths follow one order: the DAL call saves
 * the rows first, and only when it succeeds are member points adjusted through
 * MemberPointCustomerLogBll and PrintOrder called on YilianyunBll, with print exceptions logged
 * and swallowed. Paid-amount sums come from lists fetched with string-formatted where clauses, and
 * each sum counts a different set of State and ProceedsInfo values. Single-row work uses the base
 * ProceedsData members Add, Update, GetModelList and GetList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 服务:收付款
    /// </summary>
    public class ProceedsDataBll : ProceedsData
    {
        /// <summary>
        /// Database key handed to every collaborator created inside the methods. The parameterless
        /// constructor sets it to an empty string, so collaborators built there get that same key.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Of the fields, only proceedsDal is set by the constructors. The others stay null until a
        /// method assigns them.
        /// </summary>
        private ProceedsDataDal proceedsDal;
        /// <summary>
        /// Each method that uses customerDal, orderDal, memberPointCustomerLogBll, pointRuleBll or
        /// yilanyunBll creates a new instance right before use. A method therefore never relies on
        /// the value another call left behind.
        /// </summary>
        private CustomerDataDal customerDal;
        private OrderDataDal orderDal;
        private MemberPointCustomerLogBll memberPointCustomerLogBll;
        private MemberPointRuleBll pointRuleBll;
        private BraveRel.BLL.OpenBLL.YilianyunBll yilanyunBll;

        /// <summary>
        /// Uses the base default constructor and a ProceedsDataDal created without a key.
        /// </summary>
        public ProceedsDataBll()
        {
            _dbName = "";
            proceedsDal = new ProceedsDataDal();
        }
        /// <summary>
        /// Passes dbkey to the base ProceedsData constructor and to ProceedsDataDal, and keeps it
        /// for the collaborators created later.
        /// </summary>
        public ProceedsDataBll(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
            proceedsDal = new ProceedsDataDal(dbkey);
        }


        /// <summary>
        /// Two steps: GetMergeOrderProceedsList builds one receivable row per order, then the
        /// overload below saves them. The customer's ManufacturersId becomes the id passed to
        /// PrintOrder.
        /// </summary>
        public bool SaveMergeOrderPayment(List<Model.OrderData> orderList, Model.CustomerData cuModel, decimal money,
               int paymentType, string paymentNo, string Transaction_id, DateTime lodtime, string remark, long bankAccountId = 0)
        {
            var paymentList = GetMergeOrderProceedsList(orderList, cuModel, money, paymentType, paymentNo, Transaction_id, lodtime, remark, bankAccountId);
            return SaveMergeOrderPayment(paymentList, orderList, money, cuModel.ManufacturersId);
        }


        /// <summary>
        /// Builds the rows for a merged payment but does not save them. Each row's Money is that
        /// order's unpaid remainder, not a share of money. For example, an order with NewSumPrice
        /// 100 and released rows of 30 (OK) and 20 (NoCheck) gets a row of 50, because
        /// GetOrderPaidMoney(id, true) counts rows of every state. money only feeds the deposit
        /// Balance figure here.
        /// </summary>
        public List<Model.ProceedsData> GetMergeOrderProceedsList(List<Model.OrderData> orderList, Model.CustomerData cuModel, decimal money,
               int paymentType, string paymentNo, string Transaction_id, DateTime lodtime, string remark, long bankAccountId = 0)
        {
            var manufacturersId = cuModel.ManufacturersId;
            var customerID = cuModel.Id;
            var customerName = cuModel.Account;

            var CusData = new List<Model.ProceedsData>();
            // Deposit and quick payments are created already OK. Every other payment type starts
            // as NoCheck and counts toward OK-only sums only after a check step such as
            // CheckProceeds sets it to OK.
            var paymentState = paymentType == (int)PaymentType.deposit || paymentType == (int)PaymentType.quick ? (int)ProceedsState.OK : (int)ProceedsState.NoCheck;
            // Every row gets the same Balance. For a deposit payment it is the deposit minus the
            // whole merged money, e.g. deposit 500 and money 120 give 380 on each row. For any
            // other type it is the deposit unchanged.
            var DepositMoney = paymentType == (int)PaymentType.deposit ? cuModel.Deposit - money : cuModel.Deposit;

            // count makes the payment numbers distinct, in orderList order: paymentNo "P" becomes
            // "P-1", "P-2", and so on.
            int count = 0;
            foreach (var item in orderList)
            {
                count++;
                // Queries the released rows of each order separately, one query per order in the
                // list.
                decimal noPaidMoney = item.NewSumPrice - GetOrderPaidMoney(item.Id, true);
                // Writes the computed remainder to the ExceptionHandler log for every order.
                ExceptionHandler.HandleException("noPaidMoney：" + noPaidMoney);

                Model.ProceedsData info = new Model.ProceedsData
                {
                    Id = GetRandomId.CreateModelId(),
                    ManufacturersId = item.ManufacturersId,
                    OrderId = item.Id,
                    OrderNo = item.OrderNo,
                    CustomerId = item.CustomerId,
                    BankAccountId = bankAccountId,
                    PaymentNo = paymentNo + "-" + count.ToString(),
                    Money = noPaidMoney,
                    PaymentType = paymentType,
                    ProceedsType = (int)Model.Enum.ProceedsType.Receivable,
                    LogTime = lodtime,
                    CheckTime = DateTime.Now,
                    CreateTime = DateTime.Now,
                    State = paymentState,
                    ProceedsInfo = (int)ProceedsInfo.Mobile,
                    Remark = remark,
                    Balance = DepositMoney,
                    Release = true,
                    CreaterId = item.CustomerId,
                    CreaterName = customerName,
                    Transaction_id = Transaction_id
                };
                // A quick payment is created already OK, so the paying customer is also recorded
                // as its checker.
                if (paymentType == (int)PaymentType.quick)
                {
                    info.CheckerId = customerID;
                    info.CheckerName = customerName;
                }
                CusData.Add(info);
            }
            return CusData;
        }

        /// <summary>
        /// 合并付款提交
        /// </summary>
        /// <param name="paymentList"></param>
        /// <param name="orderList"></param>
        /// <param name="money"></param>
        /// <param name="ManuId"></param>
        /// <returns></returns>
        public bool SaveMergeOrderPayment(List<Model.ProceedsData> paymentList, List<Model.OrderData> orderList, decimal money, Guid ManuId)
        {
            // The DAL receives the rows, the orders and the total money, and does all persisting.
            // Points and printing follow only when it returns true and the list is not empty.
            bool result = proceedsDal.SaveMergeOrderPayment(paymentList, orderList, money);
            if (result && paymentList != null && paymentList.Count > 0)
            {
                this.memberPointCustomerLogBll = new MemberPointCustomerLogBll(_dbName);
                foreach (var item in paymentList)
                {
                    // Points are added per row from that row's Money, which is the order's
                    // remainder computed when the row was built.
                    this.memberPointCustomerLogBll.AddPointOrder(item.ManufacturersId, item.CustomerId, item.Money, item.OrderId, item.OrderNo);
                }
                // The try covers only printing. An exception stops printing for the remaining
                // orders but still returns the DAL result. The point calls above sit outside it,
                // so their exceptions reach the caller.
                try
                {
                    this.yilanyunBll = new BraveRel.BLL.OpenBLL.YilianyunBll(this._dbName);
                    // Distinct makes sure an order that appears in several rows is printed only
                    // once.
                    foreach (long orderId in paymentList.Select(x => x.OrderId).Distinct().ToList())
                    {
                        yilanyunBll.PrintOrder(orderId, ManuId);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// 获取订单已付款项,isState参数传true表示获取所有状态流水账的金额，否则仅支付金额
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public decimal GetOrderPaidMoney(long orderId, bool isState, bool isZuofei = false)
        {
            // An id of 0 returns 0 without running a query.
            if (orderId == 0)
            {
                return 0;
            }
            // Only rows with Release=1 are fetched, so rows kept unreleased (such as a split
            // parent row in DeliverSavePayment) add nothing in any mode.
            var ProList = GetMoneyData(string.Format(" Release=1 and orderId='{0}' ", orderId));

            decimal totalMoney = 0;
            if (ProList != null && ProList.Count > 0)
            {
                for (int i = 0; i < ProList.Count; i++)
                {
                    if (!isState)
                    {
                        if (!isZuofei)
                        {
                            if (ProList[i].State == (int)ProceedsState.OK)
                            {
                                totalMoney += ProList[i].Money;
                            }
                        }
                        else
                        {

                            if (ProList[i].State == (int)ProceedsState.OK || ProList[i].ProceedsInfo == (int)ProceedsInfo.Order || (ProList[i].ProceedsInfo == (int)ProceedsInfo.OrderCheck && ProList[i].State == (int)ProceedsState.Deleted))
                            {
                                totalMoney += ProList[i].Money;
                            }
                        }
                    }
                    else
                    {
                        totalMoney += ProList[i].Money;
                    }
                }
            }
            return totalMoney;
        }

        /// <summary>
        /// 获取订单已付款项，不判断流水账状态
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public decimal GetOrderPaidMoneyWithNoCheck(long orderId)
        {
            if (orderId == 0)
            {
                return 0;
            }
            var ProList = GetMoneyData(string.Format(" Release=1 and orderId='{0}' ", orderId));
            return GetOrderPaidMoneyWithNoCheck(ProList);
        }

        /// <summary>
        /// 获取订单已付款项，不判断流水账状态
        /// </summary>
        /// <param name="ProList"></param>
        /// <returns></returns>
        public decimal GetOrderPaidMoneyWithNoCheck(List<Model.ProceedsData> ProList)
        {
            if (ProList == null || ProList.Count == 0)
            {
                return 0;
            }
            decimal totalMoney = 0;
            if (ProList != null && ProList.Count > 0)
            {
                for (int i = 0; i < ProList.Count; i++)
                {
                    // Rows in any other state, such as Deleted, are left out. For example, rows of
                    // 40 (OK), 10 (NoCheck) and 5 (Deleted) give 50.
                    if (ProList[i].State == (int)ProceedsState.OK || ProList[i].State == (int)ProceedsState.NoCheck)
                    {
                        totalMoney += ProList[i].Money;
                    }
                }
            }
            return totalMoney;
        }


        /// <summary>
        /// 订单是否可以添加流水账
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="money">流水账金额</param>
        /// <returns></returns>
        public ReturnData CanPayOrderMoney(long orderId, string money)
        {
            ReturnData rst = new ReturnData() { Result = true };
            try
            {
                // A missing order becomes an empty OrderData, so the query below then runs for
                // order id 0.
                var orderModel = new OrderDataBll(_dbName).GetModel(orderId.TransInt64()) ?? new Model.OrderData();
                // A voided order sets the failure but does not return. The later checks still run
                // and may replace Message with their own text.
                if (orderModel.OrderState == (int)OrderState.Zuofei)
                {
                    rst.Message = "订单已作废";
                    rst.Result = false;
                }
                // Rows marked InvalidOrderPayment or 相抵 are excluded. Unlike GetOrderPaidMoney,
                // this query has no Release filter. The CreateTime ordering has no effect on the
                // sum.
                var ProList = GetModelList(string.Format("[OrderId]={0} and [ProceedsInfo]<>{1} AND [ProceedsInfo]<>{2}", orderModel.Id,
                    (int)ProceedsInfo.InvalidOrderPayment,
                    (int)ProceedsInfo.相抵)).OrderByDescending(a => a.CreateTime).ToList();
                // With no matching rows the amount is not checked at all, so any amount passes for
                // an order that is not voided.
                if (ProList != null && ProList.Count > 0)
                {
                    decimal totalMoney = 0;
                    decimal orderMoney = orderModel.NewSumPrice;
                    List<Model.ProceedsData> filterPro = ProList.Where(a => a.State == (int)ProceedsState.OK).ToList();
                    for (int i = 0; i < filterPro.Count(); i++)
                    {
                        totalMoney += filterPro[i].Money;
                    }
                    var noPaidMoney = orderMoney - totalMoney;
                    // Only an exact zero remainder counts as "already paid". A negative remainder
                    // (overpaid order) falls to the next branch, where any positive amount is
                    // rejected. Example: NewSumPrice 100 with 60 OK and money "5000" leaves 40,
                    // and 50.00 > 40 fails.
                    if (noPaidMoney == 0)
                    {
                        rst.Message = "订单已付过款了";
                        rst.Result = false;
                    }
                    else if (Math.Round(money.TransDecimal() / 100, 2) > noPaidMoney)
                    {
                        rst.Message = "付款金额大于订单未付款金额";
                        rst.Result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return rst;
        }

        /// <summary>
        /// 获取订单已付款项
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public decimal GetOrderPaidMoney(string dbkey, long orderId, bool isGetCompletMoney = true)
        {
            if (isGetCompletMoney)
            {
                return GetOrderCompleteMoney(dbkey, orderId);
            }
            else
            {
                return proceedsDal.GetOrderPaidMoney(dbkey, orderId);
            }
        }

        /// <summary>
        /// 获取订单已付款项
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public decimal GetOrderCompleteMoney(string dbkey, long orderId)
        {
            if (orderId == 0)
            {
                return 0;
            }
            var ProList = new ProceedsDataBll(dbkey).GetMoneyData(string.Format(" Release=1 and orderId='{0}' ", orderId));

            decimal totalMoney = 0;
            if (ProList != null && ProList.Count > 0)
            {
                for (int i = 0; i < ProList.Count; i++)
                {
                    if (ProList[i].State == (int)ProceedsState.OK)
                    {
                        totalMoney += ProList[i].Money;
                    }
                }
            }
            return totalMoney;

        }



        /// <summary>
        /// 更新订单信息
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="model"></param>
        /// <param name="OrderPaidMoney"></param>
        /// <param name="flag">判断是否生成付款单</param>
        /// <returns></returns>
        public bool UpdateOrderState(string dbName, Model.ProceedsData model, decimal OrderPaidMoney, string flag)
        {
            bool IsPaySubOrder = false;
            // A null list from GetModelList is replaced by an empty one, so an order without
            // children takes the single-order branch.
            List<Model.OrderData> addChildOrder = new OrderData(dbName).GetModelList(string.Format("ParentOrderId={0} AND IsDeliverOrder=1", model.OrderId)) ?? new List<Model.OrderData>();
            List<Model.ProceedsData> ChildproceedList = new List<Model.ProceedsData>();
            if (addChildOrder.Count > 0)
            {
                IsPaySubOrder = true;
                foreach (var item in addChildOrder)
                {
                    // Each child row starts from model through ObjectToObject. Then id, order,
                    // money (the child's NewSumPrice), an empty PaymentNo and both timestamps are
                    // overwritten, and the row is marked released.
                    Model.ProceedsData childInfo = model.ObjectToObject<Model.ProceedsData>();
                    childInfo.Id = GetRandomId.CreateModelId();
                    childInfo.OrderId = item.Id;
                    childInfo.OrderNo = item.OrderNo;
                    childInfo.Money = item.NewSumPrice;
                    childInfo.PaymentNo = "";
                    childInfo.CreateTime = DateTime.Now;
                    childInfo.CheckTime = DateTime.Now;
                    childInfo.Release = true;
                    ChildproceedList.Add(childInfo);
                }
            }
            var addProceedSuccess = IsPaySubOrder ? proceedsDal.UpdateOrderStateDeliver(model, ChildproceedList) : proceedsDal.UpdateOrderState(dbName, model, OrderPaidMoney, flag);
            if (addProceedSuccess)
            {
                try
                {
                    // The id passed to PrintOrder is looked up from dbName through
                    // AccountBll.GetMIdByDbname.
                    var AccountBll = new AccountBll();
                    var yilanyunBll = new BraveRel.BLL.OpenBLL.YilianyunBll(this._dbName);
                    yilanyunBll.PrintOrder(model.OrderId, AccountBll.GetMIdByDbname(dbName));
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
                // Point adding sits outside the print try, so it runs after a failed print too,
                // and its own exceptions reach the caller.
                this.memberPointCustomerLogBll = new MemberPointCustomerLogBll(this._dbName);
                this.memberPointCustomerLogBll.AddPointOrder(model.ManufacturersId, model.CustomerId, model.Money, model.OrderId, model.OrderNo);
            }
            return addProceedSuccess;
        }

        /// <summary>
        /// 更新商家/店面预存款
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool UpdateDeposit(Model.ProceedsData item)
        {
            bool isSuccess = proceedsDal.UpdateDeposit(item);
            if (isSuccess)
            {
                if (item.ProceedsType == (int)ProceedsType.Payment && (item.PaymentType == (int)PaymentType.cash || item.PaymentType == (int)PaymentType.quick))
                {
                    var cusModel = new CustomerDataBll(this._dbName).GetModel(item.CustomerId);
                    this.memberPointCustomerLogBll = new MemberPointCustomerLogBll(this._dbName);
                    this.memberPointCustomerLogBll.AddPointDeposit(cusModel.ManufacturersId, cusModel.ParentId, item.CustomerId, item);
                    // Returning here stops the deposit-receivable check below from running for
                    // this row.
                    return isSuccess;
                }
                if (item.PaymentType == (int)PaymentType.deposit && item.ProceedsInfo == 1 && item.ProceedsType == (int)ProceedsType.Receivable)
                {
                    var cusModel = new CustomerDataBll(this._dbName).GetModel(item.CustomerId);
                    this.memberPointCustomerLogBll = new MemberPointCustomerLogBll(this._dbName);
                    this.memberPointCustomerLogBll.AddPointDeposit(cusModel.ManufacturersId, cusModel.ParentId, item.CustomerId, item);
                }
            }
            return isSuccess;
        }


        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="item"></param>
        /// <param name="operaterId"></param>
        /// <param name="operaterName"></param>
        /// <returns></returns>
        public bool Cancel(Model.ProceedsData item, Guid operaterId, string operaterName)
        {
            bool isSuccess = proceedsDal.Cancel(item, operaterId, operaterName);
            if (isSuccess)
            {
                this.memberPointCustomerLogBll = new MemberPointCustomerLogBll(this._dbName);
                if (item.OrderId > 0)
                {
                    this.memberPointCustomerLogBll.ReducePointOrder(item.ManufacturersId, item.CustomerId, item.OrderId, item.PaymentNo);
                    return isSuccess;
                }
                this.customerDal = new CustomerDataDal(this._dbName);
                var cusModel = customerDal.GetModel(item.CustomerId);
                if (cusModel != null)
                {
                    this.memberPointCustomerLogBll.ReducePointDeposit(cusModel.ManufacturersId, item.ManufacturersId, item.CustomerId, item.Id);
                }
            }
            return isSuccess;
        }


        /// <summary>
        /// 审核流水账
        /// </summary>
        /// <param name="item"></param>
        /// <param name="customerId"></param>
        /// <param name="newDeposit"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool CheckProceeds(Model.ProceedsData item, Guid customerId, decimal newDeposit, PaymentType type)
        {
            return proceedsDal.CheckProceeds(item, customerId, newDeposit, type);
        }


        /// <summary>
        /// Checks one row against the customer's current deposit. A deposit Receivable is
        /// subtracted, and the call fails with a message if Money exceeds the balance: 200 and 150
        /// give 50, while 200 and 250 fail. A deposit Payment is added. Any other payment type
        /// keeps the balance. The row is then marked OK, saved, and the order's payment state is
        /// recomputed.
        /// </summary>
        public ReturnData CheckProceeds(Model.ProceedsData item)
        {

            this.customerDal = new CustomerDataDal(this._dbName);
            ReturnData rst = new ReturnData();

            decimal newDeposit = 0;
            decimal currentDeposit = 0;
            // GetDeposit returns a list. When it is empty (customer not found), the current
            // deposit is taken as 0.
            var depositList = customerDal.GetDeposit(string.Format("[Id]='{0}'", item.CustomerId));
            if (depositList.Count() > 0)
            {
                currentDeposit = depositList[0];
            }

            if (item.PaymentType == (int)PaymentType.deposit)
            {
                if (item.ProceedsType == (int)ProceedsType.Receivable)
                {
                    if (item.Money > currentDeposit)
                    {
                        // This early return leaves rst.Result at its default, and the row is not
                        // marked or saved.
                        rst.Message = "操作失败，预存款余额不足";
                        return rst;
                    }
                    newDeposit = currentDeposit - item.Money;
                }
                if (item.ProceedsType == (int)ProceedsType.Payment)
                {
                    newDeposit = currentDeposit + item.Money;
                }
            }
            else
            {
                newDeposit = currentDeposit;
            }

            // The passed object is changed before the DAL call, so the caller's instance shows OK
            // and the new CheckTime even if saving fails.
            item.State = (int)ProceedsState.OK;
            item.CheckTime = DateTime.Now;


            rst.Result = proceedsDal.CheckProceeds(item, item.CustomerId, newDeposit, (PaymentType)item.PaymentType);
            if (rst.Result)
            {
                // Recomputing runs only after a successful save, so PaymentState reflects the
                // newly checked row.
                this.CheckUpdatePaymentState(item.OrderId);
            }
            return rst;
        }


        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public bool CheckUpdatePaymentState(long orderId)
        {
            this.orderDal = new OrderDataDal(_dbName);
            this.memberPointCustomerLogBll = new MemberPointCustomerLogBll(this._dbName);
            var orderModel = orderDal.GetModel(orderId);
            bool success = false;
            if (orderModel != null)
            {
                var proList = GetModelList(string.Format("[OrderId]={0} AND [State]={1} AND [Release]=1", orderId, (int)ProceedsState.OK));
                decimal checkTotalMoney = 0;
                for (int j = 0; j < proList.Count(); j++)
                {
                    checkTotalMoney += proList[j].Money;
                }


                if (proList.Count() == 0)
                {
                    success = orderDal.Update(string.Format("[PaymentState]={0}", (int)PaymentState.NotPaid), string.Format("[Id]={0}", orderId));
                }
                else if (Math.Round(checkTotalMoney, 2) >= Math.Round(orderModel.NewSumPrice, 2))
                { //订单已付款
                    success = orderDal.Update(string.Format("[PaymentState]={0}", (int)PaymentState.Finished), string.Format("[Id]={0}", orderId));
                    // Printing and adding points happen only when the Finished write succeeded and
                    // the order is not voided. Points are added on the full NewSumPrice, not on
                    // the row sum.
                    if (success && orderModel.OrderState != (int)OrderState.Zuofei)
                    {
                        try
                        {
                            var AccountBll = new AccountBll();
                            var yilanyunBll = new BraveRel.BLL.OpenBLL.YilianyunBll(this._dbName);
                            yilanyunBll.PrintOrder(orderId, AccountBll.GetMIdByDbname(_dbName));
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);
                        }
                        // Point adding sits outside the print try, so a print failure does not
                        // stop it.
                        this.memberPointCustomerLogBll.AddPointOrder(orderModel.ManufacturersId, orderModel.CustomerId, orderModel.NewSumPrice, orderModel.Id, orderModel.OrderNo);
                    }
                }
                else
                {
                    success = orderDal.Update(string.Format("[PaymentState]={0}", (int)PaymentState.PartPaid), string.Format("[Id]={0}", orderId));
                }
            }
            return success;
        }


        /// <summary>
        /// 通过订单ID获取金额流水账
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public List<Model.ProceedsData> GetMoneyData(string wheres)
        {
            return proceedsDal.GetOrderPayMoneyData(wheres);
        }

        /// <summary>
        /// 查询付款记录
        /// </summary>
        /// <param name="out_trade_no"></param>
        /// <param name="trade_no"></param>
        /// <returns></returns>
        public int GetProCount(string out_trade_no, string trade_no)
        {
            return proceedsDal.GetProCount(out_trade_no, trade_no);
        }



        /// <summary>
        /// 根据视图取得实体列表
        /// st <这是便于快速查询所写的方法，视图中的字段请按以下格式
        /// 1、日期 如PaidTimeStart，PaidTimeEnd [datetime]
        /// 2、等于 如 PaymentType [int]
        /// 3、大于小于 如 PaidMoneyMin,PaidMoneyMax
        /// 4、模糊 如 CustomerName  [nvarchar]
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public virtual List<Model.ProceedsData> GetModelListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = this.proceedsDal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToForList(dt);
        }

        /// <summary>
        /// 表转Model
        /// </summary>
        public virtual List<Model.ProceedsData> DataTableToForList(DataTable dt)
        {
            List<Model.ProceedsData> returnList = new List<Model.ProceedsData>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.ProceedsData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.ProceedsData();
                    // A DBNull cell gives an empty string from ToString, so the field keeps its
                    // default. Any other text goes through Parse, which throws on text that is not
                    // a number, Guid or date.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["BankAccountId"].ToString() != "")
                    {
                        model.BankAccountId = long.Parse(dt.Rows[n]["BankAccountId"].ToString());
                    }
                    model.PaymentNo = dt.Rows[n]["PaymentNo"].ToString();
                    if (dt.Rows[n]["Money"].ToString() != "")
                    {
                        model.Money = decimal.Parse(dt.Rows[n]["Money"].ToString());
                    }
                    if (dt.Rows[n]["PaymentType"].ToString() != "")
                    {
                        model.PaymentType = int.Parse(dt.Rows[n]["PaymentType"].ToString());
                    }
                    if (dt.Rows[n]["ProceedsType"].ToString() != "")
                    {
                        model.ProceedsType = int.Parse(dt.Rows[n]["ProceedsType"].ToString());
                    }
                    if (dt.Rows[n]["LogTime"].ToString() != "")
                    {
                        // DateTime.Parse and decimal.Parse use the current culture, so the text
                        // format has to match it.
                        model.LogTime = DateTime.Parse(dt.Rows[n]["LogTime"].ToString());
                    }
                    if (dt.Rows[n]["CheckTime"].ToString() != "")
                    {
                        model.CheckTime = DateTime.Parse(dt.Rows[n]["CheckTime"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Rows[n]["ProceedsInfo"].ToString() != "")
                    {
                        model.ProceedsInfo = int.Parse(dt.Rows[n]["ProceedsInfo"].ToString());
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.CustomerName = dt.Rows[n]["CustomerName"].ToString();
                    // Columns[...] != null and Columns.Contains are used interchangeably below to
                    // test whether an optional column is present.
                    if (dt.Columns["LinkmanName"] != null)
                    {
                        model.LinkmanName = dt.Rows[n]["LinkmanName"].ToString();
                    }

                    if (dt.Rows[n]["Balance"].ToString() != "")
                    {
                        model.Balance = decimal.Parse(dt.Rows[n]["Balance"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Accepts "1", or "true" in any letter case, as released. Any other
                        // non-empty text gives false, and an empty cell keeps the default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    if (dt.Columns.Contains("SupplierName"))
                    {
                        model.SupplierName = dt.Rows[n]["SupplierName"].ToString();
                    }

                    if (dt.Columns.Contains("BankAccount"))
                    {
                        model.BankAccount = dt.Rows[n]["BankAccount"].ToString();
                    }
                    if (dt.Columns["CreaterId"] != null)
                    {
                        // An empty CreaterId cell becomes Guid.Empty instead of going to
                        // Guid.Parse. CheckerId below is handled the same way.
                        model.CreaterId = string.IsNullOrEmpty(dt.Rows[n]["CreaterId"].ToString()) ? Guid.Empty : Guid.Parse(dt.Rows[n]["CreaterId"].ToString());
                    }
                    if (dt.Columns["CreaterName"] != null)
                    {
                        model.CreaterName = dt.Rows[n]["CreaterName"].ToString();
                    }
                    if (dt.Columns["CheckerId"] != null)
                    {
                        model.CheckerId = string.IsNullOrEmpty(dt.Rows[n]["CheckerId"].ToString()) ? Guid.Empty : Guid.Parse(dt.Rows[n]["CheckerId"].ToString());
                    }
                    if (dt.Columns["CheckerName"] != null)
                    {
                        model.CheckerName = dt.Rows[n]["CheckerName"].ToString();
                    }
                    if (dt.Columns["CancelRemark"] != null)
                    {
                        model.CancelRemark = dt.Rows[n]["CancelRemark"].ToString();
                    }
                    returnList.Add(model);
                }
            }
            return returnList;
        }


        /// <summary>
        /// Runs base.GetList with COUNT(1) as the field list and reads the first cell through
        /// Transform.TransInt32. A null table or a table without rows returns 0.
        /// </summary>
        public int GetCount(string wheres)
        {
            DataTable dt = base.GetList(0, "COUNT(1)", wheres, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                return Transform.TransInt32(dt.Rows[0][0].ToString());
            }
            return 0;
        }

        /// <summary>
        /// 保存分销商付款的流水账记录
        /// </summary>
        /// <param name="proceedsDataList">付款集合</param>
        /// <param name="manufacturersId">当前登录账户ManufacturersId</param>
        /// <param name="checkerId">当前登录账户操作人Id</param>
        /// <param name="checkerName">当前登录账户操作人操作人名称</param>
        /// <returns></returns>
        public bool SavePayment(List<Model.ProceedsData> proceedsDataList, Guid manufacturersId, Guid checkerId, string checkerName)
        {
            pointRuleBll = new MemberPointRuleBll(_dbName);
            // RuleRange is 0 when the logged-in manufacturer owns the first row, and 1 otherwise.
            // Only the active rule (Release=1) is looked up.
            var pointRule = pointRuleBll.GetModel(string.Format("ManufacturersId='{0}' AND RuleRange={1} AND Release=1", manufacturersId, manufacturersId == proceedsDataList[0].ManufacturersId ? 0 : 1));
            if (pointRule != null && pointRule.IsShopping)
            {
                // With shopping points enabled, ShoppingPoint is stored as text in PointRule on
                // every row before the DAL saves them.
                proceedsDataList.ForEach(t =>
                {
                    t.PointRule = pointRule.ShoppingPoint.ToString();
                });
            }

            bool isSuccess = proceedsDal.SavePayment(proceedsDataList, checkerId, checkerName);
            if (isSuccess && proceedsDataList != null && proceedsDataList.Count > 0)
            {
                this.memberPointCustomerLogBll = new MemberPointCustomerLogBll(this._dbName);
                foreach (var item in proceedsDataList)
                {
                    // Points come from each row's own Money and order. This happens only after a
                    // successful save of a non-empty list.
                    this.memberPointCustomerLogBll.AddPointOrder(item.ManufacturersId, item.CustomerId, item.Money, item.OrderId, item.OrderNo);
                }
                // As in SaveMergeOrderPayment, a print exception stops the remaining prints but
                // does not change the returned result.
                try
                {
                    this.yilanyunBll = new BraveRel.BLL.OpenBLL.YilianyunBll(this._dbName);
                    foreach (long orderId in proceedsDataList.Select(x => x.OrderId).Distinct().ToList())
                    {
                        yilanyunBll.PrintOrder(orderId, manufacturersId);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// 订单下方式添加流水账
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public ReturnData OrderAddProceed(Guid manufacturersId, Model.ProceedsData item)
        {
            var result = new ReturnData();
            pointRuleBll = new MemberPointRuleBll(_dbName);
            var pointRule = pointRuleBll.GetModel(string.Format("ManufacturersId='{0}' AND RuleRange={1} AND Release=1", manufacturersId, manufacturersId == item.ManufacturersId ? 0 : 1));
            if (pointRule != null)
            {
                if (item.ProceedsType == (int)ProceedsType.Payment && pointRule.IsDeposit)
                {
                    item.PointRule = pointRule.DepositPoint.ToString();
                }
                else if (item.ProceedsType == (int)ProceedsType.Receivable && pointRule.IsDeposit)
                {
                    item.PointRule = pointRule.ShoppingPoint.ToString();
                }
            }
            result.Result = base.Add(item);
            return result;
        }

        /// <summary>
        /// 作废收款记录及对应的退货单（如果存在）
        /// </summary>
        /// <param name="ProceedsId"></param>
        /// <param name="gManufacturersId"></param>
        /// <param name="gQuarazoDataId"></param>
        /// <param name="gCustomerId"></param>
        /// <param name="gUserId"></param>
        /// <param name="strUserAccount"></param>
        /// <param name="strAccountName"></param>
        /// <returns></returns>
        public int InvalidProceedsToReturnBill(long ProceedsId, Guid gManufacturersId, Guid gQuarazoDataId, Guid gCustomerId, Guid gUserId, string strUserAccount, string strAccountName)
        {
            ReturnBillBll returnBillBll = new ReturnBillBll();
            ReturnBillRefundRecordBll returnBillRefundRecordBll = new ReturnBillRefundRecordBll();
            // Takes the first refund record for this proceeds row, if any, with its return number
            // pulled from the ReturnBill table.
            Model.ReturnBillRefundRecord model = returnBillRefundRecordBll.GetRefundRecordInfo(1, "*,ReturnNo=(SELECT TOP 1 ReturnNo FROM ReturnBill WHERE Id=ReturnBillRefundRecord.ReturnBillId)", string.Format("ProceedsId={0}", ProceedsId), string.Empty).FirstOrDefault();
            if (model == null)
            {
                // No refund record: only the proceeds row is voided, with the State and code that InvalidReturnBillRecord uses.
                return proceedsDal.Update(string.Format("[State]={0}", 4), string.Format("[Id]={0}", ProceedsId)) ? 1 : 150;
            }

            //获得操作记录信息
            model.CreateId = gUserId;
            // The refund record is stamped with the voiding user and time, and a successful
            // operate-log entry of category InvalidProceedsToReturnBill is attached to it.
            model.CreateName = strAccountName;
            model.InvalidDate = DateTime.Now;

            int category = (int)ReturnBillOpreationCategory.InvalidProceedsToReturnBill;
            Model.ReturnBillOperateLog OperateLog = new Model.ReturnBillOperateLog()
            {
                Id = Guid.NewGuid(),
                OperateId = gUserId,
                OperateName = strAccountName,
                OperateDate = DateTime.Now,
                Category = category,
                DataState = (int)ReturnBillOpreationState.Success
            };
            model.ReturnBillOperateLog = OperateLog;

            BillNoFormulateBll billNoFormulateBll = new BillNoFormulateBll();
            // Both objects stay blank unless the refund went to the deposit. For other refund
            // types, InvalidReturnBillRecord gets an empty returnProceed and a customer whose
            // Deposit and Id are defaults.
            Model.ProceedsData returnProceed = new Model.ProceedsData();
            Model.CustomerData custom = new Model.CustomerData();
            // A deposit refund is reversed with an OK Receivable row of kind ReturnInvalid for the
            // refunded amount. Its Balance is the deposit minus the refund, e.g. 300 − 80 = 220.
            if (model.RefundType == (int)PaymentType.deposit)
            {
                custom = new CustomerDataBll().GetModel(gCustomerId);
                //获得判断流水账信息
                returnProceed.OrderNo = string.Empty;
                returnProceed.Id = GetRandomId.CreateModelId();
                returnProceed.ManufacturersId = gManufacturersId;
                returnProceed.CustomerId = gCustomerId;
                // The number comes from GetNoFunc. UpdateSetting at the end then advances the RT
                // sequence, the same pairing AddSupplierProceed uses.
                returnProceed.PaymentNo = billNoFormulateBll.GetNoFunc(gQuarazoDataId, BillType.RT);
                returnProceed.ProceedsType = (int)ProceedsType.Receivable;
                returnProceed.ProceedsInfo = (int)ProceedsInfo.ReturnInvalid;
                returnProceed.LogTime = DateTime.Now;
                returnProceed.CreateTime = returnProceed.LogTime;
                returnProceed.CheckTime = returnProceed.LogTime;
                returnProceed.State = (int)ProceedsState.OK;
                returnProceed.PaymentType = model.RefundType;
                returnProceed.Money = model.RefundPrice;
                returnProceed.BankAccountId = -768;
                returnProceed.Release = true;
                returnProceed.CreaterId = gUserId;
                returnProceed.CreaterName = strUserAccount;
                // The row is created already OK, so the creating user is also written as its
                // checker.
                returnProceed.CheckerId = returnProceed.CreaterId;
                returnProceed.CheckerName = returnProceed.CreaterName;
                returnProceed.Remark = "退货单号：" + model.ReturnNo + " 作废退货单收款记录，扣减客户预存款！";
                returnProceed.Balance = custom.Deposit - model.RefundPrice;
            }


            // Runs for every refund type, including the ones that took no number above.
            billNoFormulateBll.UpdateSetting(gQuarazoDataId, BillType.RT);

            // The stub row carries the voided receipt's Id together with the customer's deposit
            // before the deduction, next to the record and the new reversal row.
            return returnBillBll.InvalidReturnBillRecord(model, new Model.ProceedsData() { Id = ProceedsId, Balance = custom.Deposit, CustomerId = custom.Id }, returnProceed);
        }

        /// <summary>
        /// 作废订单收款记录
        /// </summary>
        /// <param name="proceedItem"></param>
        /// <returns></returns>
        public bool CancelOrderProceed(Model.ProceedsData proceedItem)
        {
            bool isSuccess = proceedsDal.CancelOrderProceed(proceedItem);
            if (isSuccess)
            {
                this.memberPointCustomerLogBll = new MemberPointCustomerLogBll(this._dbName);
                this.memberPointCustomerLogBll.ReducePointOrder(proceedItem.ManufacturersId, proceedItem.CustomerId, proceedItem.OrderId, proceedItem.PaymentNo);
            }
            return isSuccess;
        }

        /// <summary>
        /// 充值款
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="payId"></param>
        /// <param name="out_trade_no"></param>
        /// <param name="money"></param>
        /// <param name="remark"></param>
        /// <param name="webserviceName"></param>
        /// <param name="RawUrl"></param>
        /// <returns></returns>
        public bool AddDepositProceeds(string dbkey, Guid customerId, long payId, string out_trade_no, string money, string remark, string webserviceName, string RawUrl)
        {
            Model.CustomerData customer = new CustomerDataBll(dbkey).GetModel(customerId);

            // money is used as a plain amount here, not in hundredths as in CanPayOrderMoney.
            decimal totalMoney = customer.Deposit + money.TransDecimal();
            var proceedsData = new Model.ProceedsData()
            {
                Id = payId,
                OrderNo = string.Empty,
                OrderId = 0,
                BankAccountId = 0,
                ManufacturersId = customer.ParentId,
                CustomerId = customer.Id,
                PaymentNo = out_trade_no,
                Money = money.TransDecimal(),
                PaymentType = (int)PaymentType.cash,
                ProceedsType = (int)ProceedsType.Payment,
                LogTime = DateTime.Now,
                CheckTime = DateTime.Now,
                CreateTime = DateTime.Now,
                State = (int)ProceedsState.OK,
                ProceedsInfo = (int)ProceedsInfo.NoOrder,
                CreaterId = customer.Id,
                CreaterName = customer.CustomerName,
                Remark = remark + "(预存款)",
                Balance = totalMoney,
                Release = true
            };
            // These assignments replace the initializer's CreaterName with the customer's Account
            // and record the customer as checker too.
            proceedsData.CreaterId = customer.Id;
            proceedsData.CreaterName = customer.Account;
            proceedsData.CheckerId = customer.Id;
            proceedsData.CheckerName = customer.Account;
            bool billSucess = UpdateDeposit(proceedsData);
            // Advances the RT sequence whether or not UpdateDeposit succeeded.
            new BillNoFormulateBll(dbkey).UpdateSetting(customer.ParentId, BillType.RT);

            // Notifications run only after a successful deposit update. Unlike the print blocks, a
            // failure here is logged and rethrown, so the caller gets an exception even though the
            // deposit change is already saved.
            if (billSucess)
            {
                try
                {//短信通知
                    SMSBll s = new SMSBll(dbkey);
                    BillNoticeBll b = new BillNoticeBll(dbkey);
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("PaymentNo", proceedsData.PaymentNo);
                    s.RechargeSendSMS(customer.ManufacturersId, customer.ParentId, proceedsData.CustomerId, dic);
                    b.RechargeAddNotice(customer.ManufacturersId, customer.ParentId, customer.Id, proceedsData.CustomerId, proceedsData.Id, dic);
                    // OrderSendSMS_C is given a stub OrderData with Id 0 and an empty order
                    // number, carrying only the customer and manufacturer ids.
                    var order = new Model.OrderData() { Id = 0, CustomerId = customer.Id, ManufacturersId = customer.ParentId, OrderNo = string.Empty };
                    s.OrderSendSMS_C(customer.ManufacturersId, customer.ParentId, SMSType.SMSToCustomerRechagreCheck.ToString(), order, dic);

                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    throw;
                }
            }
            return billSucess;
        }



        /// <summary>
        /// 新增供应商收付款记录
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AddSupplierProceed(Model.ProceedsData item)
        {
            bool isNoNo = string.IsNullOrEmpty(item.PaymentNo);
            BillNoFormulateBll noBll = new BillNoFormulateBll(this._dbName);
            if (isNoNo)
            {
                item.PaymentNo = noBll.GetNoFunc(item.ManufacturersId, BillType.RT);
            }
            var result = Add(item);
            if (result && isNoNo)
            {
                noBll.UpdateSetting(item.ManufacturersId, BillType.RT);
            }
            return result;
        }

        /// <summary>
        /// 审核收付款
        /// </summary>
        /// <param name="proceedItem"></param>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        public bool CheckSupplierProceed(Model.ProceedsData proceedItem, Model.SupplierOrder orderItem)
        {
            SupplierOrderBll orderBll = new SupplierOrderBll(this._dbName);
            proceedItem.State = (int)ProceedsState.OK;
            proceedItem.CheckTime = DateTime.Now;
            bool result = Update(proceedItem);
            if (result)
            {
                UpdateSupplierOrderPaymentState(orderItem);
            }
            return result;
        }

        /// <summary>
        /// 作废收付款记录
        /// </summary>
        /// <param name="proceedItem"></param>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        public bool CancelSupplierProceed(Model.ProceedsData proceedItem, Model.SupplierOrder orderItem)
        {
            // Cancelling only changes State to Deleted. CheckTime and other fields keep their
            // values before the same recompute.
            proceedItem.State = (int)ProceedsState.Deleted;
            bool result = Update(proceedItem);
            if (result)
            {
                UpdateSupplierOrderPaymentState(orderItem);
            }
            return result;
        }

        /// <summary>
        /// 更新订单支付状态
        /// </summary>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        public bool UpdateSupplierOrderPaymentState(Model.SupplierOrder orderItem)
        {
            SupplierOrderBll orderBll = new SupplierOrderBll(this._dbName);
            var sumMoney = GetModelList(string.Format("OrderId={0}", orderItem.Id)).Where(t => t.State == (int)ProceedsState.OK).Sum(t => t.Money);
            if (sumMoney == 0)
            {
                orderItem.PaymentState = (int)PaymentState.NotPaid;
                return orderBll.Update(string.Format("PaymentState={0}", (int)PaymentState.NotPaid), string.Format("Id={0}", orderItem.Id));
            }
            else if (sumMoney < orderItem.NewSumPrice)
            {
                orderItem.PaymentState = (int)PaymentState.PartPaid;
                return orderBll.Update(string.Format("PaymentState={0}", (int)PaymentState.PartPaid), string.Format("Id={0}", orderItem.Id));
            }
            else if (sumMoney >= orderItem.NewSumPrice)
            {
                orderItem.PaymentState = (int)PaymentState.Finished;
                return orderBll.Update(string.Format("PaymentState={0}", (int)PaymentState.Finished), string.Format("Id={0}", orderItem.Id));
            }
            return false;
        }

        /// <summary>
        /// 发货单支付
        /// </summary>
        /// <param name="proceedItem"></param>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        public bool DeliverSavePayment(Model.ProceedsData proceedItem, Model.OrderData orderItem, Guid manufacturersId, Guid checkerId, string checkerName)
        {
            bool suc = false;
            // proceedItem.Balance is taken as the balance after the whole payment, so the running
            // balance starts from the amount before it. Example: a Balance of 100 and a Money of
            // 300 start at 400. Deposit children of 120 and 180 then get 280 and 100, ending at
            // the parent's own Balance.
            decimal Balance = proceedItem.Balance + proceedItem.Money;
            var paymentList = new List<Model.ProceedsData>();
            var oBll = new OrderDataBll(_dbName);
            BillNoFormulateBll noBll = new BillNoFormulateBll(this._dbName);
            try
            {
                if (orderItem.Release)
                {
                    paymentList.Add(proceedItem);
                }
                else
                {
                    var childOrders = oBll.GetModelList(string.Format("ParentOrderId={0} ORDER BY CreateTime", orderItem.Id));
                    foreach (var item in childOrders)
                    {
                        Model.ProceedsData info = proceedItem.ObjectToObject<Model.ProceedsData>();
                        info.Id = GetRandomId.CreateModelId();
                        info.OrderId = item.Id;
                        info.OrderNo = item.OrderNo;
                        info.Money = item.NewSumPrice;
                        info.PaymentNo = noBll.GetNoFunc(proceedItem.ManufacturersId, BillType.RT);
                        // The sequence is advanced for each child as its number is taken, before
                        // the sum check and the save. Numbers are used up even if either fails.
                        noBll.UpdateSetting(proceedItem.ManufacturersId, BillType.RT);
                        if (proceedItem.PaymentType == (int)PaymentType.deposit)
                        {
                            Balance -= info.Money;
                            info.Balance = Balance;
                        }
                        info.CreateTime = DateTime.Now;
                        info.CheckTime = DateTime.Now;
                        info.Release = true;
                        paymentList.Add(info);
                    }
                    // A mismatch (e.g. children of 120 and 150 against 300) logs the parent id and
                    // returns false without saving anything.
                    if (paymentList.Sum(t => t.Money) != proceedItem.Money)
                    {
                        ExceptionHandler.HandleException(string.Format("总单（{0}）支付拆分明细记录失败，支付金额异常", orderItem.Id));
                        return false;
                    }
                    // The parent row is kept but marked unreleased, so the Release=1 sums in this
                    // class count only the child rows for this payment.
                    proceedItem.Release = false;
                    paymentList.Add(proceedItem);
                }
                suc = proceedsDal.SavePayment(paymentList, checkerId, checkerName);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return suc;
        }

        /// <summary>
        /// 提成结算
        /// </summary>
        /// <param name="item"></param>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        public bool AddProceedCommission(Model.ProceedsData item, Model.OrderData orderItem)
        {
            return proceedsDal.AddProceedCommission(item, orderItem);
        }

        /// <summary>
        /// 提成结算作废
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool CancelProceedCommission(Model.ProceedsData item)
        {
            var orderItem = new OrderDataBll(_dbName).GetModel(item.DeliverOrderId) ?? new Model.OrderData();
            var sum = GetModelList(string.Format("DeliverOrderId={0} AND ProceedsInfo={1} AND State={2}", item.DeliverOrderId, (int)ProceedsInfo.ProceedCommission, (int)ProceedsState.OK)).Where(t => t.Id != item.Id).Sum(t => t.Money);
            orderItem.DeliverPaymentState = sum > 0 ? (int)PaymentState.PartPaid : (int)PaymentState.NotPaid;
            return proceedsDal.CancelProceedCommission(item, orderItem);
        }

    }
}
