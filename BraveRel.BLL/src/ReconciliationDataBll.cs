/*
 * Handles reconciliation statements: it loads one statement with its detail rows and an
 * auto-confirm countdown, lists statements from a view (whole or paged) as models, inserts them,
 * and lets a customer confirm a pending one. _dbName is passed to the base class, the DAL and the
 * helper BLLs so all of them use the same database. GetModel and Update are inherited and read and
 * write the statement itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类ReconciliationData 的摘要说明。
    /// </summary>
    public class ReconciliationDataBll : ReconciliationData
    {
        private readonly DAL.ReconciliationDataDal _dal;
        /// <summary>
        /// Passed on to ReconciliationDetail and CustomerDataBll so the helper objects use the same
        /// database as this instance.
        /// </summary>
        private readonly string _dbName;

        /// <summary>
        /// Replaced on every GetModelInfo call; as an instance field it is shared by all calls made
        /// on the same object.
        /// </summary>
        private ReconciliationDetail recDetailBll;

        #region 构造函数

        public ReconciliationDataBll()
        {
            _dbName = "";
            _dal = new DAL.ReconciliationDataDal();
        }

        public ReconciliationDataBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            _dal = new DAL.ReconciliationDataDal(dbName);
        }

        #endregion

        /// <summary>
        /// 获取对账信息，包含订单列表
        /// </summary>
        /// <param name="reconciliationId"></param>
        /// <returns></returns>
        public Model.ReconciliationData GetModelInfo(long reconciliationId)
        {
            recDetailBll = new ReconciliationDetail(_dbName);
            Model.ReconciliationData result = null;
            try
            {
                result = GetModel(reconciliationId);
                if (result != null)
                {
                    // The filter is built from the numeric id, and detail rows are sorted by
                    // BillDate in ascending order.
                    var detailList = recDetailBll.GetModelList($"ReconciliationId={reconciliationId}")
                        .OrderBy(t => t.BillDate).ToList();
                    result.DetailList = detailList;

                    // Only statements in state 1 get countdown fields; other statements keep the
                    // model's default values.
                    if (result.State == 1)
                    {
                        // The auto-confirm window in days comes from config, with 7 given to the
                        // conversion as the fallback.
                        var value = Transform.TransInt32(
                            ConfigHelper.GetConfig("utility", "LongWangHen", "ReconciliationTime"), 7);
                        var sendTime = result.SendTime;
                        // Worked example: the statement was sent 2 days ago and the window is 7,
                        // so span is about 5 days, giving CountDownSecond ≈ 432000 and text such
                        // as 剩余5天00小时00分. Once the deadline has passed, neither countdown field is
                        // set.
                        if (sendTime.AddDays(value) > DateTime.Now)
                        {
                            sendTime = result.SendTime;
                            sendTime = sendTime.AddDays(value);
                            var span = sendTime.Subtract(DateTime.Now);
                            result.CountDownSecond = (int) span.TotalSeconds;
                            result.CountDownText = $"剩余{span.Days:0}天{span.Hours:00}小时{span.Minutes:00}分自动确认";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including in the detail query, returns null, the same result as a
                // missing statement.
                result = null;
                ExceptionHandler.HandleException(e);
            }
            return result;
        }

        /// <summary>
        /// 根据条件获取对账列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public List<Model.ReconciliationData> GetListByView(string strWhere, string orderBy)
        {
            var result = new List<Model.ReconciliationData>();
            var dt = _dal.GetListByView(strWhere, orderBy);
            // When there are no rows or the table is null, the method returns an empty list, never
            // null.
            if (dt != null && dt.Rows.Count > 0)
            {
                result = Comm.DataTableHelper.DataTableToList<Model.ReconciliationData>(dt).ToList();
            }
            return result;
        }

        /// <summary>
        /// 分页获取对账信息
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.ReconciliationData> GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            var result = new List<Model.ReconciliationData>();
            // Counts is set by the DAL, holds the total matching rows, and is used for paging.
            var dt = _dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                result = Comm.DataTableHelper.DataTableToList<Model.ReconciliationData>(dt).ToList();
            }
            return result;
        }

        /// <summary>
        /// Passes the item straight to the DAL without validation.
        /// </summary>
        public bool AddItem(Model.ReconciliationData item)
        {
            return _dal.AddItem(item);
        }

        /// <summary>
        /// 更改对账状态，客户确认
        /// </summary>
        /// <param name="id"></param>
        /// <param name="customerId"></param>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public Model.ReturnData ConfirmItem(long id, Guid customerId, string userAccount)
        {
            // Result keeps its default on every early return, so only Message tells callers why
            // the call failed.
            var result = new Model.ReturnData { Message = "操作失败" };
            var custBll = new CustomerDataBll(_dbName);
            try
            {
                var info = GetModel(id);
                if (info == null)
                {
                    result.Message = "对账单不存在";
                    return result;
                }
                // Stops a customer from confirming a statement that belongs to another customer.
                if (info.CustomerId != customerId)
                {
                    result.Message = "对账单所属错误";
                    return result;
                }
                // Only a statement waiting for confirmation can change, so a repeated or stale
                // confirm is rejected and not applied again.
                if (info.State != (int)Enums.ReconciliationState.WaitConfirm)
                {
                    result.Message = "对账单状态已改变，请刷新";
                    return result;
                }

                info.State = (int)Enums.ReconciliationState.Confirmed;
                info.Type = (int)Enums.ReconciliationConfirmType.Client;
                // When there is no web context, such as in background calls, the literal 无IP is
                // stored instead of the client address.
                info.IPAddress = WebBase.Context != null ? ServerVariables.TrueIP : "无IP";
                info.ConfirmMan = userAccount;
                info.ConfirmTime = DateTime.Now;
                result.Result = Update(info);
                result.Message = result.Result ? "更新成功" : "更新失败";
            }
            catch (Exception e)
            {
                // After an exception, the 操作失败 message and the default Result are returned.
                ExceptionHandler.HandleException(e);
            }
            return result;
        }
    }
}
