/*
 * Business layer for member point log records. The add and reduce methods forward directly to the
 * DAL, which performs the point grants and deductions for members, referrers, deposits, orders,
 * lotteries, return bills and expiry. The query methods turn DAL DataTables into model lists and
 * return an empty list, never null, when nothing is found. A few methods derive single point
 * values from the log: the last order deduction, a deposit grant, the expired balance and signed
 * yearly totals. The inherited GetModel and GetModelList are used for filtered lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 积分记录数据管理业务类。
    /// </summary>
    public class MemberPointCustomerLogBll:MemberPointCustomerLog
    {
        /// <summary>
        /// Database name supplied at construction; empty with the parameterless constructor.
        /// </summary>
        private string _dbName = "";
        /// <summary>
        /// DAL bound to the same database; every write and most reads in this class go through it.
        /// </summary>
        private MemberPointCustomerLogDal _dal;
        public MemberPointCustomerLogBll()
        {
            _dbName = "";
            _dal = new MemberPointCustomerLogDal();
        }
        public MemberPointCustomerLogBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new MemberPointCustomerLogDal(dbName);
        }

        #region "增删改"
        /// <summary>
        /// 赠送会员积分
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="quarazoId"></param>
        /// <param name="customerId"></param>
        /// <param name="customerName"></param>
        /// <param name="recommandId"></param>
        /// <returns></returns>
        public bool AddPointCustomer(Guid manuId, Guid quarazoId, Guid customerId, string customerName, Guid recommandId)
        {
            // Grant and reduce methods return the DAL's boolean result unchanged; no validation
            // happens at this layer.
            return _dal.AddPointCustomer(manuId, quarazoId, customerId, customerName, recommandId);
        }

        /// <summary>
        /// 赠送分销推荐人积分
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="quarazoId"></param>
        /// <param name="recommandId"></param>
        /// <param name="customerName"></param>
        /// <returns></returns>
        public bool AddPointDistributionRecommend(Guid manuId, Guid quarazoId, Guid recommandId, string customerName)
        {
            return _dal.AddPointDistributionRecommend(manuId, quarazoId, recommandId, customerName);
        }

        /// <summary>
        /// 赠送订金积分
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="quarazoId"></param>
        /// <param name="customerId"></param>
        /// <param name="proceedItem"></param>
        /// <returns></returns>
        public bool AddPointDeposit(Guid manuId, Guid quarazoId, Guid customerId, Model.ProceedsData proceedItem)
        {
            return _dal.AddPointDeposit(manuId, quarazoId, customerId, proceedItem);
        }

        /// <summary>
        /// 赠送下单积分
        /// </summary>
        /// <param name="quarazoId"></param>
        /// <param name="customerId"></param>
        /// <param name="amount"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public bool AddPointOrder(Guid quarazoId, Guid customerId, decimal amount, long orderId, string orderNo)
        {
            // Order points are granted from the order amount; the order id and number are passed
            // so the DAL can tie the log to the order.
            return _dal.AddPointOrder(quarazoId, customerId, amount, orderId, orderNo);
        }

        /// <summary>
        /// 取消还货，赠送积分
        /// </summary>
        /// <param name="returnBillItem"></param>
        /// <returns></returns>
        public bool AddPointCancelReturnBill(Model.ReturnBill returnBillItem)
        {
            return _dal.AddPointCancelReturnBill(returnBillItem);
        }

        /// <summary>
        /// 扣除订金的积分
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="quarazoId"></param>
        /// <param name="customerId"></param>
        /// <param name="proceedId"></param>
        /// <returns></returns>
        public bool ReducePointDeposit(Guid manuId, Guid quarazoId, Guid customerId, long proceedId)
        {
            return _dal.ReducePointDeposit(manuId, quarazoId, customerId, proceedId);
        }

        /// <summary>
        /// 扣除订单的积分
        /// </summary>
        /// <param name="quarazoId"></param>
        /// <param name="customerId"></param>
        /// <param name="orderId"></param>
        /// <param name="proceedNo"></param>
        /// <returns></returns>
        public bool ReducePointOrder(Guid quarazoId, Guid customerId, long orderId, string proceedNo)
        {
            return _dal.ReducePointOrder(quarazoId, customerId, orderId, proceedNo);
        }

        /// <summary>
        /// 扣除
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="quarazoId"></param>
        /// <param name="customerId"></param>
        /// <param name="lotteryOrderId"></param>
        /// <returns></returns>
        public bool ReducePointLottery(Guid manuId, Guid quarazoId, Guid customerId, long lotteryOrderId)
        {
            // The DAL overload takes a fifth argument that is always passed as null from here.
            return _dal.ReducePointLottery(manuId, quarazoId, customerId, lotteryOrderId, null);
        }

        /// <summary>
        /// 扣除售后单的积分
        /// </summary>
        /// <param name="returnBillItem"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public bool ReducePointReturnBill(Model.ReturnBill returnBillItem, List<Model.ReturnBillDetail> detailList)
        {
            // Return bill deductions receive the bill header and its detail lines together.
            return _dal.ReducePointReturnBill(returnBillItem, detailList);
        }

        /// <summary>
        /// 扣除过期积分
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="point"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public bool ReducePointExpired(Guid customerId, int point, DateTime dateTime)
        {
            // Expired points are deducted for one customer with an explicit point amount and
            // cutoff time, usually obtained from GetExpiredPoint.
            return _dal.ReducePointExpired(customerId, point, dateTime);
        }

        #endregion

        /// <summary>
        /// 获取积分会员统计
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public List<Model.CustomerData> GetPointCustomerList(string strWhere, string orderBy)
        {
            // Starting from an empty list means an empty or null table returns zero items instead
            // of null.
            List<Model.CustomerData> list = new List<Model.CustomerData>();
            DataTable dt = _dal.GetPointCustomerList(strWhere, orderBy);
            if (dt != null && dt.Rows.Count > 0)
                list = DataTableHelper.DataTableToList<Model.CustomerData>(dt).ToList();
            return list;
        }

        /// <summary>
        /// 获取积分会员统计
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.CustomerData> GetPointCustomerList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<Model.CustomerData> list = new List<Model.CustomerData>();
            // Counts is assigned by the DAL and passed straight to the caller; the list stays
            // empty when no rows come back.
            DataTable dt = _dal.GetPointCustomerList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dt != null && dt.Rows.Count > 0)
                list = DataTableHelper.DataTableToList<Model.CustomerData>(dt).ToList();
            return list;
        }

        /// <summary>
        /// 会员累计积分记录
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public List<Model.MemberPointCustomerLog> GetPointLogList(string strWhere, string orderBy)
        {
            List<Model.MemberPointCustomerLog> list = new List<Model.MemberPointCustomerLog>();
            // Same mapping as the customer list, but rows become MemberPointCustomerLog models.
            DataTable dt = _dal.GetPointLogList(strWhere, orderBy);
            if (dt != null && dt.Rows.Count > 0)
                list = DataTableHelper.DataTableToList<Model.MemberPointCustomerLog>(dt).ToList();
            return list;
        }

        /// <summary>
        /// 会员累计积分记录
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.MemberPointCustomerLog> GetPointLogList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<Model.MemberPointCustomerLog> list = new List<Model.MemberPointCustomerLog>();
            DataTable dt = _dal.GetPointLogList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dt != null && dt.Rows.Count > 0)
                list = DataTableHelper.DataTableToList<Model.MemberPointCustomerLog>(dt).ToList();
            return list;
        }

        /// <summary>
        /// 获取订单还不的积分
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public int GetOrderPointAfterProceed(long orderId)
        {
            // Returns 0 for order id 0 without querying, and also when the newest log for the
            // order is not an order deduction.
            int point = 0;
            if (orderId == 0)
                return point;
            // Asks for logs whose ItemId equals the order id, newest first, and looks only at the
            // first one returned.
            List<Model.MemberPointCustomerLog> listLog = GetModelList(1, "*", string.Format("ItemId={0}", orderId), "CreateTime DESC");
            if (listLog != null && listLog.Count > 0)
            {
                Model.MemberPointCustomerLog item = listLog[0];
                // The value is returned only when the newest log is an order deduction; any later
                // log of another type makes the result 0.
                if (item.Type == (int)Model.MemberPointCustomerLog.TypeEnum.DeductByOrder) //最后一笔是订单抵扣的积分
                    point = item.Point;
            }
            return point;
        }

        /// <summary>
        /// 获取订金赠送的积分
        /// </summary>
        /// <param name="proceedId"></param>
        /// <returns></returns>
        public int GetDepositPoint(long proceedId)
        {
            // Looks for a log whose ItemId is the proceed id and whose Type is below 200; if none
            // matches, the result is 0.
            Model.MemberPointCustomerLog pointItem = GetModel(string.Format("ItemId={0} AND Type<200", proceedId));
            if (pointItem != null)
                return pointItem.Point;
            return 0;
        }

        /// <summary>
        /// 获取最近赠送积分记录
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public List<Model.MemberPointCustomerLog> GetAddPointLast(Guid customerId, DateTime dateTime)
        {
            List<Model.MemberPointCustomerLog> list = new List<Model.MemberPointCustomerLog>();
            DataTable dt = _dal.GetAddPointLast(customerId, dateTime);
            if (dt != null && dt.Rows.Count > 0)
                list = DataTableHelper.DataTableToList<Model.MemberPointCustomerLog>(dt).ToList();
            return list;
        }

        /// <summary>
        /// 获取所有用户过期积分
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public DataTable GetExpiredPoint(DateTime dateTime)
        {
            // Guid.Empty is passed as the customer filter to request expired points for all
            // customers; the raw table is returned unchanged.
            return _dal.GetExpiredPoint(Guid.Empty, dateTime);
        }

        /// <summary>
        /// 获取用户过期积分
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public int GetExpiredPoint(Guid customerId, DateTime dateTime)
        {
            // Computed as LeftPoint minus UsePoint from the first row, clamped at zero. For
            // example, 50 left and 30 used gives 20, while 50 left and 60 used gives -10 and
            // returns 0.
            int expiredPoint = 0;
            DataTable dt = _dal.GetExpiredPoint(customerId, dateTime);
            if (dt != null && dt.Rows.Count > 0)
            {
                expiredPoint = Transform.TransInt32(dt.Rows[0]["LeftPoint"].ToString()) - Transform.TransInt32(dt.Rows[0]["UsePoint"].ToString());
                if (expiredPoint < 0)
                    expiredPoint = 0;
            }
            return expiredPoint;
        }

        /// <summary>
        /// 获取月初积分账务
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public DataTable GetMonthSumPoint(Guid customerId, DateTime datetime)
        {
            // Returns the DAL table for the given month as is; callers read its columns directly.
            return _dal.GetMonthSumPoint(customerId, datetime);
        }

        /// <summary>
        /// 获取一年内积分总和
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="isAdd"></param>
        /// <returns></returns>
        public int GetPointValueOneYearAgo(Guid customerId, bool isAdd)
        {
            // Sums released point changes for one customer over the span the DAL applies. isAdd
            // true counts only gains (Point > 0), false only losses (Point < 0), so the loss total
            // comes back negative.
            int num = 0;
            // The customer Guid is formatted into the filter as a quoted string.
            string strWhere = string.Format("Release = 1 and CustomerId = '{0}'", customerId);
            if (isAdd)
            {
                strWhere += " and Point>0";
            }
            else
            {
                strWhere += " and Point<0";
            }
            DataTable dt = _dal.GetPointLogOneYearAgoStatistics(strWhere);
            // An empty first cell, for example a sum over no rows, is treated as 0. Otherwise the
            // value is converted to an int, so gains of 10 and 15 give 25.
            if (dt != null && dt.Rows.Count > 0 && !string.IsNullOrEmpty(dt.Rows[0][0].ToString()))
            {
                num = Transform.TransInt32(dt.Rows[0][0].ToString());
            }
            return num;
        }
    }
}
