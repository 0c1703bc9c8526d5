using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.Model.Enum;

namespace BraveRel.DAL
{
    /// <summary>
    /// 退货单数据访问类
    /// </summary>
    public class ReturnBillDal : ReturnBill
    {

        /// <summary>
        /// Database name passed to the constructor, or empty when the parameterless one is used. It
        /// is forwarded to CustomerData, StockInDal, StockInDetailDal and ProductDataDal, while the
        /// ReturnBillDetailDal, StockOutDal and StockRecordDal instances created in this class get
        /// no name.
        /// </summary>
        private string _dbName;

        /// <summary>
        /// Reassigned on every SaveAddReturnBill call and used only there, to look up the
        /// customer's StaffId; no other method reads it.
        /// </summary>
        private CustomerData customerDal;

        /// <summary>
        /// 初始化退货单数据访问类
        /// </summary>
        public ReturnBillDal()
        {
            // The base's parameterless constructor runs implicitly here, and helper DALs later
            // built from _dbName receive an empty string.
            this._dbName = "";
        }

        /// <summary>
        /// 初始化退货单数据访问类
        /// </summary>
        /// <param name="dbname"></param>
        public ReturnBillDal(string dbname) : base(dbname)
        {
            // Keeps the same name the base constructor received, so helper DALs created with
            // _dbName are given the name this instance was built with.
            this._dbName = dbname;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">字符串值</param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. it's
            // becomes it''s. Null stays null, and string.Format renders a null argument as an
            // empty string, so a null field ends up as ''. Guid, numeric, enum and date arguments
            // in the callers are formatted directly and do not pass through here.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 作废退货单
        /// </summary>
        /// <param name="returnBillModel">退货单实体</param>
        /// <returns></returns>
        public int InvalidReturnBill(Model.ReturnBill returnBillModel, OrderSource recordSource)
        {
            // Invalidates one bill in a single transaction. Stock-in documents are voided,
            // stock-out documents and stock quantities are reversed, the log is written, and
            // FlowState is set to Invalid, in that order. A step that returns false ends the
            // method with a ReturnVal code and nothing is committed. An exception is reported
            // through ExceptionHandler and yields ReturnVal.Failed.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                // A newly constructed SqlConnection is Closed, so this check always opens it. The
                // same pattern opens every method below.
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                // Every write below is given this transaction, so the inherited Update, the log
                // insert and the stock helpers are committed or discarded together.
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // 退货单明细
                        ReturnBillDetailDal returnBillDetailDal = new ReturnBillDetailDal();
                        // The details are read through a new ReturnBillDetailDal, without the
                        // transaction and before any change is made. The InStockId and OutStockId
                        // values that the two invalidation helpers follow therefore come from the
                        // stored detail rows, not from the caller.
                        IList<Model.ReturnBillDetail> listDetail = DataTableHelper.DataTableToList<Model.ReturnBillDetail>(returnBillDetailDal.GetList(string.Format("ReturnBillId='{0}'", returnBillModel.Id)));

                        // 作废入库单
                        if (!InvalidInboundOrder(trans, listDetail))
                        {
                            // Returns without an explicit Rollback. The finally block closes the
                            // connection, and closing a connection with a pending transaction
                            // rolls that transaction back.
                            return (int)ReturnVal.NotData;
                        }

                        // 作废出库单, & 扣减库存
                        if (!InvalidOutboundOrder(trans, returnBillModel, listDetail, recordSource))
                        {
                            // Stock-in documents may already be marked invalid by this point; the
                            // rollback is what restores them when the outbound reversal fails.
                            trans.Rollback();
                            return (int)ReturnVal.NotData;
                        }

                        // 保存日志
                        if (!SaveOperateLog(returnBillModel.ReturnBillOperateLog, trans))
                        {
                            // A failed log insert maps to ReturnVal.Exis, which is distinct from
                            // the NotData returned for stock or status failures, so the two
                            // outcomes can be told apart.
                            trans.Rollback();
                            return (int)ReturnVal.Exis;
                        }

                        // 变更订单状态
                        if (!Update(String.Format("FlowState={0},LastUpdateId='{1}',LastUpdateDate='{2}',LastUpdateName='{3}'", 
                            (int)Model.ReturnBill.BillFlowState.Invalid, returnBillModel.LastUpdateId, returnBillModel.LastUpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(returnBillModel.LastUpdateName)), string.Format("Id='{0}' and FlowState!={1}", returnBillModel.Id, (int)Model.ReturnBill.BillFlowState.Invalid), trans))
                        {
                            // The WHERE clause excludes bills that are already Invalid, so a
                            // repeated invalidation matches no row. When Update reports false, the
                            // stock reversals made above are rolled back and NotData is returned.
                            trans.Rollback();
                            return (int)ReturnVal.NotData;
                        }
                        // Commit happens only after all four steps succeed; the stock reversal is
                        // never kept on its own.
                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        // The stock helpers rethrow their exceptions, so these also land here. The
                        // error is reported, the transaction is rolled back, and ReturnVal.Failed
                        // is returned instead of propagating the exception.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        // Runs on every path, including the early returns, before the using blocks
                        // dispose the transaction and connection.
                        conn.Close();
                    }
                }
            }

        }

        /// <summary>
        /// 作废退货单
        /// </summary>
        /// <param name="listModel">退货单实体集合</param>
        /// <returns></returns>
        public int InvalidReturnBill(List<Model.ReturnBill> listModel, List<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {
            // Batch form of the invalidation. The same four steps run for each bill inside one
            // shared transaction, so a failure on one bill also undoes the work already done for
            // earlier bills in the list. Details come from the caller's listDetail, filtered per
            // bill by ReturnBillId, instead of from a database read.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // An empty listModel skips the loop, commits an empty transaction and
                        // returns Success.
                        foreach (Model.ReturnBill returnBillModel in listModel)
                        {

                            // 作废入库单
                            if (!InvalidInboundOrder(trans, listDetail.Where(n => n.ReturnBillId == returnBillModel.Id).ToList()))
                            {
                                // As in the single form, this return relies on the connection
                                // close in finally to discard the work done for earlier bills.
                                return (int)ReturnVal.NotData;
                            }

                            // 作废出库单, & 扣减库存
                            if (!InvalidOutboundOrder(trans, returnBillModel, listDetail.Where(n => n.ReturnBillId == returnBillModel.Id).ToList(), recordSource))
                            {
                                // A bill with no matching entries in listDetail passes an empty
                                // list. InvalidOutboundOrder treats an empty list as success, so
                                // for that bill only the log and the status update are written.
                                trans.Rollback();
                                return (int)ReturnVal.NotData;
                            }

                            // 保存日志
                            if (!SaveOperateLog(returnBillModel.ReturnBillOperateLog, trans))
                            {
                                trans.Rollback();
                                return (int)ReturnVal.Exis;
                            }

                            // 变更订单状态
                            if (!Update(String.Format("FlowState={0},LastUpdateId='{1}',LastUpdateDate='{2}',LastUpdateName='{3}'",
                                (int)Model.ReturnBill.BillFlowState.Invalid, returnBillModel.LastUpdateId, returnBillModel.LastUpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(returnBillModel.LastUpdateName)), string.Format("Id='{0}' and FlowState!={1}", returnBillModel.Id, (int)Model.ReturnBill.BillFlowState.Invalid), trans))
                            {
                                // The FlowState guard applies per bill. If listModel holds a bill
                                // that is already invalid, or the same bill twice, that entry
                                // fails and the whole batch is rolled back.
                                trans.Rollback();
                                return (int)ReturnVal.NotData;
                            }
                        }
                        // Reached only when every bill passed all four steps.
                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }

        }

        /// <summary>
        /// 删除退货单
        /// </summary>
        /// <param name="returnBillModel">退货单模型</param>
        /// <returns></returns>
        public int DeleteReturnBill(Model.ReturnBill returnBillModel)
        {
            // Soft-deletes one bill by setting DataState to Delete. The WHERE clause only matches
            // bills whose FlowState is already Invalid, so a bill must be invalidated before it
            // can be deleted. No stock or detail rows are touched. Returns 1 on success, 7 when
            // the update fails, ReturnVal.Exis for a log failure and -1 on an exception.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {

                    try
                    {
                        // The SET and WHERE texts are built with string.Format and passed to the
                        // inherited Update together with the transaction. Only LastUpdateName
                        // passes through EscapeSql; the ids and enum values are formatted as they
                        // are.
                        if (!Update(String.Format("DataState={0},LastUpdateId='{1}',LastUpdateDate='{2}',LastUpdateName='{3}'",
                            (int)Model.ReturnBill.BillDataState.Delete, returnBillModel.LastUpdateId, returnBillModel.LastUpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(returnBillModel.LastUpdateName)),
                                                         String.Format("Id='{0}' and FlowState={1}", returnBillModel.Id, (int)Model.ReturnBill.BillFlowState.Invalid), trans))
                        {
                            // A bill that is missing or not Invalid returns 7 before the log is
                            // written. The connection close in finally discards the open
                            // transaction.
                            return 7;
                        }

                        // 保存日志
                        if (!SaveOperateLog(returnBillModel.ReturnBillOperateLog, trans))
                        {
                            trans.Rollback();
                            return (int)ReturnVal.Exis;
                        }
                        trans.Commit();
                        // Success is the literal 1 here; the catch below returns -1.
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return -1;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 删除退货单
        /// </summary>
        /// <param name="listModel">退货单模型集合</param>
        /// <returns></returns>
        public int DeleteReturnBill(List<Model.ReturnBill> listModel)
        {
            // Deletes each bill in listModel inside one transaction. Any bill that is missing or
            // not Invalid makes the loop return NotData, and the connection close then discards
            // the deletions already made for earlier bills.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {

                    try
                    {
                        foreach (Model.ReturnBill returnBillModel in listModel)
                        {
                            if (!Update(String.Format("DataState={0},LastUpdateId='{1}',LastUpdateDate='{2}',LastUpdateName='{3}'",
                                (int)Model.ReturnBill.BillDataState.Delete, returnBillModel.LastUpdateId, returnBillModel.LastUpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(returnBillModel.LastUpdateName)),
                                                             String.Format("Id='{0}' and FlowState={1}", returnBillModel.Id, (int)Model.ReturnBill.BillFlowState.Invalid), trans))
                            {
                                // This early return leaves the transaction uncommitted; closing
                                // the connection in finally rolls back the earlier bills'
                                // deletions and logs.
                                return (int)ReturnVal.NotData;
                            }

                            // 保存日志
                            if (!SaveOperateLog(returnBillModel.ReturnBillOperateLog, trans))
                            {
                                trans.Rollback();
                                return (int)ReturnVal.Exis;
                            }
                        }
                        trans.Commit();
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return -1;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 保存退货单信息，并执行【确认】操作
        /// </summary>
        /// <param name="masterModel">退货单模型</param>
        /// <param name="listDetail">退货单明细模型</param>
        /// <returns></returns>
        public int ReturnBillCheck(Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Saves the edited master and detail fields in one transaction. The new FlowState is
            // whatever the caller placed on masterModel, because it is written as given. The order
            // is master row, then log, then each detail row. Returns 70 when the master update
            // fails, Exis for the log, NotDetailData for a detail and Success otherwise.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The SET clause is a format string with fifteen placeholders, {0} to
                        // {14}. The arguments in the Update call below must stay in the same
                        // order: for example {11} is FlowState and {12} is LastUpdateDate.
                        StringBuilder sbMasterSql = new StringBuilder();
                        sbMasterSql.Append("ApprovedPriceTotal={0},InStockOperId='{1}',InStockOperName='{2}',ExternalNote='{3}',InternalNote='{4}',");
                        sbMasterSql.Append("SendCargoDate='{5}',LogisticsCompany='{6}',LogisticsNo='{7}',ReturnLinkman='{8}',ReturnPhone='{9}',ReturnAddress='{10}',FlowState={11},LastUpdateDate='{12}',");
                        // IsBack is appended by concatenation as 1 or 0 instead of through a
                        // placeholder, so it needs no matching argument in the string.Format call.
                        sbMasterSql.Append("LastUpdateId='{13}',LastUpdateName='{14}',IsBack=" + (masterModel.IsBack ? 1 : 0));
                        // 更新退货单主表
                        if (!this.Update(string.Format(sbMasterSql.ToString(), masterModel.ApprovedPriceTotal, masterModel.InStockOperId, EscapeSql(masterModel.InStockOperName), EscapeSql(masterModel.ExternalNote), EscapeSql(masterModel.InternalNote), masterModel.SendCargoDate, EscapeSql(masterModel.LogisticsCompany), EscapeSql(masterModel.LogisticsNo), EscapeSql(masterModel.ReturnLinkman), EscapeSql(masterModel.ReturnPhone), EscapeSql(masterModel.ReturnAddress), masterModel.FlowState,
                                    masterModel.LastUpdateDate, masterModel.LastUpdateId, EscapeSql(masterModel.LastUpdateName)), string.Format("Id={0}", masterModel.Id), trans))
                        {
                            // A failed master update returns 70 before the log or any detail is
                            // written in this transaction.
                            return 70;
                        }

                        // 保存日志
                        if (!SaveOperateLog(masterModel.ReturnBillOperateLog, trans))
                        {
                            trans.Rollback();
                            return (int)ReturnVal.Exis;
                        }

                        // 更新退货单明细表
                        foreach (Model.ReturnBillDetail mode in listDetail)
                        {
                            // Each detail is matched by its own Id, the owning bill's Id and
                            // DataState Exist. A detail from another bill, or one no longer in the
                            // Exist state, matches nothing, and the whole save, master included,
                            // rolls back with NotDetailData. A new ReturnBillDetailDal is created
                            // for each row, and InStockId is not part of this SET.
                            if (!new ReturnBillDetailDal().Update(string.Format("InStockRoomId='{0}',Qty={1},Conversion={2},BaseUnitId='{3}',BaseUnitName='{4}',ApprovedPrice={5},Description='{6}'",
                                            mode.InStockRoomId, mode.Qty, mode.Conversion, mode.BaseUnitId, EscapeSql(mode.BaseUnitName), mode.ApprovedPrice, EscapeSql(mode.Description)), string.Format("Id='{0}' and ReturnBillId={1} and DataState={2}", mode.Id, masterModel.Id, (int)Model.ReturnBillDetail.BillDataState.Exist), trans))
                            {
                                trans.Rollback();
                                return (int)ReturnVal.NotDetailData;
                            }
                        }

                        // An empty listDetail skips the loop, so only the master row and the log
                        // are committed.
                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 保存退货单信息，并执行【确认】操作
        /// </summary>
        /// <param name="listModel">退货单模型集合</param>
        /// <param name="listDetail">退货单明细模型</param>
        /// <returns></returns>
        public int ReturnBillCheck(List<Model.ReturnBill> listModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Applies the ReturnBillCheck steps to each bill in listModel inside one transaction.
            // Each bill's details are picked from the shared listDetail by ReturnBillId, so a
            // detail whose ReturnBillId matches no bill in listModel is never written.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (Model.ReturnBill masterModel in listModel)
                        {
                            // A new builder is made for each bill because IsBack differs from bill
                            // to bill and is fixed into the format string by concatenation.
                            StringBuilder sbMasterSql = new StringBuilder();
                            sbMasterSql.Append("ApprovedPriceTotal={0},InStockOperId='{1}',InStockOperName='{2}',ExternalNote='{3}',InternalNote='{4}',");
                            sbMasterSql.Append("SendCargoDate='{5}',LogisticsCompany='{6}',LogisticsNo='{7}',ReturnLinkman='{8}',ReturnPhone='{9}',ReturnAddress='{10}',FlowState={11},LastUpdateDate='{12}',");
                            sbMasterSql.Append("LastUpdateId='{13}',LastUpdateName='{14}',IsBack=" + (masterModel.IsBack ? 1 : 0));
                            // 更新退货单主表
                            if (!this.Update(string.Format(sbMasterSql.ToString(), masterModel.ApprovedPriceTotal, masterModel.InStockOperId, EscapeSql(masterModel.InStockOperName), EscapeSql(masterModel.ExternalNote), EscapeSql(masterModel.InternalNote), masterModel.SendCargoDate, EscapeSql(masterModel.LogisticsCompany), EscapeSql(masterModel.LogisticsNo), EscapeSql(masterModel.ReturnLinkman), EscapeSql(masterModel.ReturnPhone), EscapeSql(masterModel.ReturnAddress), masterModel.FlowState,
                                        masterModel.LastUpdateDate, masterModel.LastUpdateId, EscapeSql(masterModel.LastUpdateName)), string.Format("Id={0}", masterModel.Id), trans))
                            {
                                // A failed master update for any bill ends the batch, and earlier
                                // bills' changes are discarded when the connection closes.
                                return 70;
                            }

                            // 保存日志
                            if (!SaveOperateLog(masterModel.ReturnBillOperateLog, trans))
                            {
                                trans.Rollback();
                                return (int)ReturnVal.Exis;
                            }

                            // 更新退货单明细表
                            foreach (Model.ReturnBillDetail mode in listDetail.Where(n => n.ReturnBillId == masterModel.Id).ToList()) 
                            {
                                // The WHERE clause also requires ReturnBillId to equal the current
                                // bill, so it agrees with the in-memory filter above. A detail
                                // entry carrying a wrong ReturnBillId cannot update another bill's
                                // row.
                                if (!new ReturnBillDetailDal().Update(string.Format("InStockRoomId='{0}',Qty={1},Conversion={2},BaseUnitId='{3}',BaseUnitName='{4}',ApprovedPrice={5},Description='{6}'",
                                                mode.InStockRoomId, mode.Qty, mode.Conversion, mode.BaseUnitId, EscapeSql(mode.BaseUnitName), mode.ApprovedPrice, EscapeSql(mode.Description)), string.Format("Id='{0}' and ReturnBillId={1} and DataState={2}", mode.Id, masterModel.Id, (int)Model.ReturnBillDetail.BillDataState.Exist), trans))
                                {
                                    trans.Rollback();
                                    return (int)ReturnVal.NotDetailData;
                                }
                            }
                        }
                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 已退货物执行【发货】操作
        /// 发货操作需要生成厂家出库单
        /// </summary>
        /// <param name="masterModel">退货单模型</param>
        /// <param name="listDetail">退货单明细模型</param>
        /// <returns></returns>
        public int ReturnBillCargoSend(Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Performs the same master, log and detail writes as ReturnBillCheck, with FlowState
            // and the shipping fields taken from masterModel. It creates no stock-out documents
            // itself; C_ReturnBillCargoSend is the variant that calls AddOutboundOrder.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Same fifteen-placeholder layout as ReturnBillCheck. A change to the
                        // column list there has to be repeated in this copy and the other copies.
                        StringBuilder sbMasterSql = new StringBuilder();
                        sbMasterSql.Append("ApprovedPriceTotal={0},InStockOperId='{1}',InStockOperName='{2}',ExternalNote='{3}',InternalNote='{4}',");
                        sbMasterSql.Append("SendCargoDate='{5}',LogisticsCompany='{6}',LogisticsNo='{7}',ReturnLinkman='{8}',ReturnPhone='{9}',ReturnAddress='{10}',FlowState={11},LastUpdateDate='{12}',");
                        sbMasterSql.Append("LastUpdateId='{13}',LastUpdateName='{14}',IsBack=" + (masterModel.IsBack ? 1 : 0));
                        // 更新主表
                        if (!this.Update(string.Format(sbMasterSql.ToString(), masterModel.ApprovedPriceTotal, masterModel.InStockOperId, EscapeSql(masterModel.InStockOperName), EscapeSql(masterModel.ExternalNote), EscapeSql(masterModel.InternalNote), masterModel.SendCargoDate, EscapeSql(masterModel.LogisticsCompany), EscapeSql(masterModel.LogisticsNo), EscapeSql(masterModel.ReturnLinkman), EscapeSql(masterModel.ReturnPhone), EscapeSql(masterModel.ReturnAddress), masterModel.FlowState,
                                    masterModel.LastUpdateDate, masterModel.LastUpdateId, EscapeSql(masterModel.LastUpdateName)), string.Format("Id={0}", masterModel.Id), trans))
                        {
                            return 70;
                        }

                        // 保存日志
                        if (!SaveOperateLog(masterModel.ReturnBillOperateLog, trans))
                        {
                            trans.Rollback();
                            return (int)ReturnVal.Exis;
                        }

                        // 更新退货单明细表
                        foreach (Model.ReturnBillDetail mode in listDetail)
                        {
                            // Details are updated under the same Id, ReturnBillId and DataState
                            // guard as in ReturnBillCheck; one mismatch rolls back the whole send.
                            if (!new ReturnBillDetailDal().Update(string.Format("InStockRoomId='{0}',Qty={1},Conversion={2},BaseUnitId='{3}',BaseUnitName='{4}',ApprovedPrice={5},Description='{6}'",
                                            mode.InStockRoomId, mode.Qty, mode.Conversion, mode.BaseUnitId, EscapeSql(mode.BaseUnitName), mode.ApprovedPrice, EscapeSql(mode.Description)), string.Format("Id='{0}' and ReturnBillId={1} and DataState={2}", mode.Id, masterModel.Id, (int)Model.ReturnBillDetail.BillDataState.Exist), trans))
                            {
                                trans.Rollback();
                                return (int)ReturnVal.NotDetailData;
                            }
                        }

                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 已退货物执行【发货】操作
        /// 发货操作需要生成厂家出库单
        /// </summary>
        /// <param name="masterModel">退货单模型</param>
        /// <param name="listDetail">退货单明细模型</param>
        /// <returns></returns>
        public int C_ReturnBillCargoSend(Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {

            // Writes only the shipping fields, the update stamp and FlowState of the master row,
            // then logs. It then builds manufacturer stock-out documents and lowers stock through
            // AddOutboundOrder, using masterModel.ListStockOutObj. Detail rows are changed only
            // inside AddOutboundOrder, which sets OutStockRoomId and OutStockId on them. Returns
            // ReturnVal.Out when that helper fails.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Ten placeholders: {0} to {5} are the shipping fields, {6} to {8} the
                        // update stamp and {9} FlowState, matching the argument order below.
                        // ApprovedPriceTotal, the notes, the stock operator and IsBack keep their
                        // stored values.
                        StringBuilder sbMasterSql = new StringBuilder();
                        sbMasterSql.Append("SendCargoDate='{0}',LogisticsCompany='{1}',LogisticsNo='{2}',ReturnLinkman='{3}',ReturnPhone='{4}',ReturnAddress='{5}',LastUpdateDate='{6}',");
                        sbMasterSql.Append("LastUpdateId='{7}',LastUpdateName='{8}',FlowState={9}");
                        // 更新主表
                        if (!this.Update(string.Format(sbMasterSql.ToString(), masterModel.SendCargoDate, EscapeSql(masterModel.LogisticsCompany), EscapeSql(masterModel.LogisticsNo), EscapeSql(masterModel.ReturnLinkman), EscapeSql(masterModel.ReturnPhone), EscapeSql(masterModel.ReturnAddress),
                                    masterModel.LastUpdateDate, masterModel.LastUpdateId, EscapeSql(masterModel.LastUpdateName), masterModel.FlowState), string.Format("Id={0}", masterModel.Id), trans))
                        {
                            return 70;
                        }

                        // 保存日志
                        if (!SaveOperateLog(masterModel.ReturnBillOperateLog, trans))
                        {
                            trans.Rollback();
                            return (int)ReturnVal.Exis;
                        }

                        // 增加厂家出库单
                        if (!AddOutboundOrder(trans, masterModel.ListStockOutObj, masterModel, recordSource))
                        {
                            // AddOutboundOrder returns false in these cases: ListStockOutObj has
                            // fewer than two entries, the header list is empty, an insert or
                            // detail update fails, or a merged line has an empty out room. Any of
                            // these undoes the master update and the log. A null ListStockOutObj
                            // counts as success with no stock movement.
                            trans.Rollback();
                            return (int)ReturnVal.Out;
                        }

                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 已退货物执行【发货】操作
        /// 发货操作需要生成厂家出库单
        /// </summary>
        /// <param name="listModel">退货单模型集合</param>
        /// <param name="listDetail">退货单明细模型</param>
        /// <returns></returns>
        public int ReturnBillCargoSend(List<Model.ReturnBill> listModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Batch form of ReturnBillCargoSend. Master, log and filtered detail updates run for
            // each bill inside one transaction, and, as in the single form, no stock-out documents
            // are created.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (Model.ReturnBill masterModel in listModel)
                        {
                            StringBuilder sbMasterSql = new StringBuilder();
                            sbMasterSql.Append("ApprovedPriceTotal={0},InStockOperId='{1}',InStockOperName='{2}',ExternalNote='{3}',InternalNote='{4}',");
                            sbMasterSql.Append("SendCargoDate='{5}',LogisticsCompany='{6}',LogisticsNo='{7}',ReturnLinkman='{8}',ReturnPhone='{9}',ReturnAddress='{10}',FlowState={11},LastUpdateDate='{12}',");
                            sbMasterSql.Append("LastUpdateId='{13}',LastUpdateName='{14}',IsBack=" + (masterModel.IsBack ? 1 : 0));
                            // 更新主表
                            if (!this.Update(string.Format(sbMasterSql.ToString(), masterModel.ApprovedPriceTotal, masterModel.InStockOperId, EscapeSql(masterModel.InStockOperName), EscapeSql(masterModel.ExternalNote), EscapeSql(masterModel.InternalNote), masterModel.SendCargoDate, EscapeSql(masterModel.LogisticsCompany), EscapeSql(masterModel.LogisticsNo), EscapeSql(masterModel.ReturnLinkman), EscapeSql(masterModel.ReturnPhone), EscapeSql(masterModel.ReturnAddress), masterModel.FlowState,
                                        masterModel.LastUpdateDate, masterModel.LastUpdateId, EscapeSql(masterModel.LastUpdateName)), string.Format("Id={0}", masterModel.Id), trans))
                            {
                                // A failing bill discards the master and detail updates already
                                // made for the earlier bills in the list.
                                return 70;
                            }

                            // 保存日志
                            if (!SaveOperateLog(masterModel.ReturnBillOperateLog, trans))
                            {
                                trans.Rollback();
                                return (int)ReturnVal.Exis;
                            }

                            // 更新退货单明细表
                            foreach (Model.ReturnBillDetail mode in listDetail.Where(n => n.ReturnBillId == masterModel.Id).ToList())
                            {
                                if (!new ReturnBillDetailDal().Update(string.Format("InStockRoomId='{0}',Qty={1},Conversion={2},BaseUnitId='{3}',BaseUnitName='{4}',ApprovedPrice={5},Description='{6}'",
                                                mode.InStockRoomId, mode.Qty, mode.Conversion, mode.BaseUnitId, EscapeSql(mode.BaseUnitName), mode.ApprovedPrice, EscapeSql(mode.Description)), string.Format("Id='{0}' and ReturnBillId={1} and DataState={2}", mode.Id, masterModel.Id, (int)Model.ReturnBillDetail.BillDataState.Exist), trans))
                                {
                                    trans.Rollback();
                                    return (int)ReturnVal.NotDetailData;
                                }
                            }
                        }
                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 经销商执行【确认收货】操作
        /// 确认收货操作需要生成经销商入库单
        /// </summary>
        /// <param name="masterModel">退货单模型</param>
        /// <param name="listDetail">退货单明细模型</param>
        /// <returns></returns>
        public int ReturnBillCargoAffirm(Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {
            // Records receipt of returned goods inside one transaction, in this order: master
            // update, optional log, dealer stock-in documents, stock increase, then detail rows.
            // AddInboundOrder must run before the detail update because it assigns InStockId on
            // these same detail objects, and the detail update then stores that id. Failures
            // return 70, Exis, In, Cun or NotDetailData respectively.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        StringBuilder sbMasterSql = new StringBuilder();
                        sbMasterSql.Append("ApprovedPriceTotal={0},InStockOperId='{1}',InStockOperName='{2}',ExternalNote='{3}',InternalNote='{4}',");
                        sbMasterSql.Append("SendCargoDate='{5}',LogisticsCompany='{6}',LogisticsNo='{7}',ReturnLinkman='{8}',ReturnPhone='{9}',ReturnAddress='{10}',FlowState={11},LastUpdateDate='{12}',");
                        sbMasterSql.Append("LastUpdateId='{13}',LastUpdateName='{14}',IsBack=" + (masterModel.IsBack ? 1 : 0));
                        // 更新退货单主表
                        if (!this.Update(string.Format(sbMasterSql.ToString(), masterModel.ApprovedPriceTotal, masterModel.InStockOperId, EscapeSql(masterModel.InStockOperName), EscapeSql(masterModel.ExternalNote), EscapeSql(masterModel.InternalNote), masterModel.SendCargoDate, EscapeSql(masterModel.LogisticsCompany), EscapeSql(masterModel.LogisticsNo), EscapeSql(masterModel.ReturnLinkman), EscapeSql(masterModel.ReturnPhone), EscapeSql(masterModel.ReturnAddress), masterModel.FlowState,
                                    masterModel.LastUpdateDate, masterModel.LastUpdateId, EscapeSql(masterModel.LastUpdateName)), string.Format("Id={0}", masterModel.Id), trans))
                        {
                            return 70;
                        }

                        // 保存日志
                        if (masterModel.ReturnBillOperateLog != null && !SaveOperateLog(masterModel.ReturnBillOperateLog, trans))
                        {
                            // A null ReturnBillOperateLog skips logging here instead of being
                            // passed to SaveOperateLog.
                            trans.Rollback();
                            return (int)ReturnVal.Exis;
                        }

                        // 增加经销商入库单
                        if (!this.AddInboundOrder(trans, masterModel, listDetail))
                        {
                            // AddInboundOrder leaves custom products out of its documents by
                            // working on a local copy of the list. AddStockQuantity below still
                            // receives the full listDetail, so stock rises for those products as
                            // well. Null masterModel or listDetail makes AddInboundOrder return
                            // false.
                            trans.Rollback();
                            return (int)ReturnVal.In;
                        }

                        // 增加库存
                        if (!this.AddStockQuantity(trans, masterModel, listDetail, recordSource))
                        {
                            // Stock is raised per merged (ProductId, InStockRoomId) pair. A detail
                            // with an empty InStockRoomId makes AddStockQuantity return false,
                            // which ends here and rolls back the stock-in documents created above.
                            trans.Rollback();
                            return (int)ReturnVal.Cun;
                        }

                        // 更新退货单明细表
                        foreach (Model.ReturnBillDetail mode in listDetail)
                        {
                            // InStockId in this SET is the id AddInboundOrder just assigned from
                            // the detail's stock-in document. Custom-product details left out
                            // there keep whatever InStockId they arrived with.
                            if (!new ReturnBillDetailDal().Update(string.Format("InStockId='{0}',InStockRoomId='{1}',Qty={2},Conversion={3},BaseUnitId='{4}',BaseUnitName='{5}',ApprovedPrice={6},Description='{7}'",
                                            mode.InStockId,mode.InStockRoomId, mode.Qty, mode.Conversion, mode.BaseUnitId, EscapeSql(mode.BaseUnitName), mode.ApprovedPrice, EscapeSql(mode.Description)), string.Format("Id='{0}' and ReturnBillId={1} and DataState={2}", mode.Id, masterModel.Id, (int)Model.ReturnBillDetail.BillDataState.Exist), trans))
                            {
                                trans.Rollback();
                                return (int)ReturnVal.NotDetailData;
                            }
                        }

                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 经销商执行【确认收货】操作
        /// 确认收货操作需要生成经销商入库单
        /// </summary>
        /// <param name="masterModel">退货单模型</param>
        /// <param name="listDetail">退货单明细模型</param>
        /// <returns></returns>
        public int C_ReturnBillCargoAffirm(Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {
            // Same steps as ReturnBillCargoAffirm, except that the master update writes only the
            // shipping fields, the update stamp and FlowState. ApprovedPriceTotal, the stock
            // operator, the notes and IsBack keep their stored values.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        StringBuilder sbMasterSql = new StringBuilder();
                        sbMasterSql.Append("SendCargoDate='{0}',LogisticsCompany='{1}',LogisticsNo='{2}',ReturnLinkman='{3}',ReturnPhone='{4}',ReturnAddress='{5}',LastUpdateDate='{6}',");
                        // Ten placeholders in the same order as C_ReturnBillCargoSend, with
                        // FlowState last as {9}.
                        sbMasterSql.Append("LastUpdateId='{7}',LastUpdateName='{8}',FlowState={9}");
                        // 更新退货单主表
                        if (!this.Update(string.Format(sbMasterSql.ToString(), masterModel.SendCargoDate, EscapeSql(masterModel.LogisticsCompany), EscapeSql(masterModel.LogisticsNo), EscapeSql(masterModel.ReturnLinkman), EscapeSql(masterModel.ReturnPhone), EscapeSql(masterModel.ReturnAddress),
                                    masterModel.LastUpdateDate, masterModel.LastUpdateId, EscapeSql(masterModel.LastUpdateName), masterModel.FlowState), string.Format("Id={0}", masterModel.Id), trans))
                        {
                            return 70;
                        }

                        // 保存日志
                        if (masterModel.ReturnBillOperateLog != null && !SaveOperateLog(masterModel.ReturnBillOperateLog, trans))
                        {
                            trans.Rollback();
                            return (int)ReturnVal.Exis;
                        }

                        // 增加经销商入库单
                        if (!this.AddInboundOrder(trans, masterModel, listDetail))
                        {
                            trans.Rollback();
                            return (int)ReturnVal.In;
                        }

                        // 增加库存
                        if (!this.AddStockQuantity(trans, masterModel, listDetail,recordSource))
                        {
                            trans.Rollback();
                            return (int)ReturnVal.Cun;
                        }

                        // 更新退货单明细表
                        foreach (Model.ReturnBillDetail mode in listDetail)
                        {
                            // Runs after AddInboundOrder, so mode.InStockId already holds the new
                            // stock-in document id for every detail that received one.
                            if (!new ReturnBillDetailDal().Update(string.Format("InStockId='{0}',InStockRoomId='{1}',Qty={2},Conversion={3},BaseUnitId='{4}',BaseUnitName='{5}',ApprovedPrice={6},Description='{7}'",
                                            mode.InStockId, mode.InStockRoomId, mode.Qty, mode.Conversion, mode.BaseUnitId, EscapeSql(mode.BaseUnitName), mode.ApprovedPrice, EscapeSql(mode.Description)), string.Format("Id='{0}' and ReturnBillId={1} and DataState={2}", mode.Id, masterModel.Id, (int)Model.ReturnBillDetail.BillDataState.Exist), trans))
                            {
                                trans.Rollback();
                                return (int)ReturnVal.NotDetailData;
                            }
                        }

                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 经销商执行【确认收货】操作
        /// 确认收货操作需要生成经销商入库单
        /// </summary>
        /// <param name="listModel">退货单模型集合</param>
        /// <param name="listDetail">退货单明细模型</param>
        /// <returns></returns>
        public int ReturnBillCargoAffirm(List<Model.ReturnBill> listModel, List<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {
            // Runs the receipt steps for each bill inside one transaction. For each bill,
            // listDetail is filtered three times by ReturnBillId. Each filter yields a new list
            // over the same detail objects, so the InStockId set by AddInboundOrder is visible
            // when the third filter feeds the detail update.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // 更新退货单主表
                        foreach (Model.ReturnBill masterModel in listModel)
                        {
                            StringBuilder sbMasterSql = new StringBuilder();
                            sbMasterSql.Append("ApprovedPriceTotal={0},InStockOperId='{1}',InStockOperName='{2}',ExternalNote='{3}',InternalNote='{4}',");
                            sbMasterSql.Append("SendCargoDate='{5}',LogisticsCompany='{6}',LogisticsNo='{7}',ReturnLinkman='{8}',ReturnPhone='{9}',ReturnAddress='{10}',FlowState={11},LastUpdateDate='{12}',");
                            sbMasterSql.Append("LastUpdateId='{13}',LastUpdateName='{14}',IsBack=" + (masterModel.IsBack ? 1 : 0));
                            // 更新退货单主表
                            if (!this.Update(string.Format(sbMasterSql.ToString(), masterModel.ApprovedPriceTotal, masterModel.InStockOperId, EscapeSql(masterModel.InStockOperName), EscapeSql(masterModel.ExternalNote), EscapeSql(masterModel.InternalNote), masterModel.SendCargoDate, EscapeSql(masterModel.LogisticsCompany), EscapeSql(masterModel.LogisticsNo), EscapeSql(masterModel.ReturnLinkman), EscapeSql(masterModel.ReturnPhone), EscapeSql(masterModel.ReturnAddress), masterModel.FlowState,
                                        masterModel.LastUpdateDate, masterModel.LastUpdateId, EscapeSql(masterModel.LastUpdateName)), string.Format("Id={0}", masterModel.Id), trans))
                            {
                                return 70;
                            }

                            // 保存日志
                            if (masterModel.ReturnBillOperateLog != null && !SaveOperateLog(masterModel.ReturnBillOperateLog, trans))
                            {
                                trans.Rollback();
                                return (int)ReturnVal.Exis;
                            }

                            // 增加经销商入库单
                            if (!this.AddInboundOrder(trans, masterModel, listDetail.Where(n => n.ReturnBillId == masterModel.Id).ToList()))
                            {
                                // A failure on any bill rolls back the stock-in documents and
                                // stock increases already made for earlier bills.
                                trans.Rollback();
                                return (int)ReturnVal.In;
                            }

                            // 增加库存
                            if (!this.AddStockQuantity(trans, masterModel, listDetail.Where(n => n.ReturnBillId == masterModel.Id).ToList(), recordSource))
                            {
                                trans.Rollback();
                                return (int)ReturnVal.Cun;
                            }

                            // 更新退货单明细表
                            foreach (Model.ReturnBillDetail mode in listDetail.Where(n => n.ReturnBillId == masterModel.Id).ToList())
                            {
                                // Each detail is written under the Id, ReturnBillId and DataState
                                // guard; a mismatch on any bill's detail fails the whole batch.
                                if (!new ReturnBillDetailDal().Update(string.Format("InStockId='{0}',InStockRoomId='{1}',Qty={2},Conversion={3},BaseUnitId='{4}',BaseUnitName='{5}',ApprovedPrice={6},Description='{7}'",
                                                mode.InStockId, mode.InStockRoomId, mode.Qty, mode.Conversion, mode.BaseUnitId, EscapeSql(mode.BaseUnitName), mode.ApprovedPrice, EscapeSql(mode.Description)), string.Format("Id='{0}' and ReturnBillId={1} and DataState={2}", mode.Id, masterModel.Id, (int)Model.ReturnBillDetail.BillDataState.Exist), trans))
                                {
                                    trans.Rollback();
                                    return (int)ReturnVal.NotDetailData;
                                }
                            }
                        }

                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 厂家执行【确认退款】操作
        /// </summary>
        /// <param name="masterModel">退货单模型</param>
        /// <param name="listDetail">退货单明细模型</param>
        /// <returns></returns>
        public int ReturnBillRefundAffirm(Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Updates the master fields and FlowState and optionally writes the log. No detail,
            // stock or refund-record rows are written here. ApprovedPriceTotal is not part of this
            // SET clause, so the approved total keeps its stored value.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Fourteen placeholders, shifted down by one compared with ReturnBillCheck
                        // because ApprovedPriceTotal is absent: here {10} is FlowState and {11} is
                        // LastUpdateDate.
                        StringBuilder sbMasterSql = new StringBuilder();
                        sbMasterSql.Append("InStockOperId='{0}',InStockOperName='{1}',ExternalNote='{2}',InternalNote='{3}',");
                        sbMasterSql.Append("SendCargoDate='{4}',LogisticsCompany='{5}',LogisticsNo='{6}',ReturnLinkman='{7}',ReturnPhone='{8}',ReturnAddress='{9}',FlowState={10},LastUpdateDate='{11}',");
                        sbMasterSql.Append("LastUpdateId='{12}',LastUpdateName='{13}',IsBack=" + (masterModel.IsBack ? 1 : 0));
                        // 更新退货单主表
                        if (!this.Update(string.Format(sbMasterSql.ToString(), masterModel.InStockOperId, EscapeSql(masterModel.InStockOperName), EscapeSql(masterModel.ExternalNote), EscapeSql(masterModel.InternalNote), masterModel.SendCargoDate, EscapeSql(masterModel.LogisticsCompany), EscapeSql(masterModel.LogisticsNo), EscapeSql(masterModel.ReturnLinkman), EscapeSql(masterModel.ReturnPhone), EscapeSql(masterModel.ReturnAddress), masterModel.FlowState,
                                    masterModel.LastUpdateDate, masterModel.LastUpdateId, EscapeSql(masterModel.LastUpdateName)), string.Format("Id={0}", masterModel.Id), trans))
                        {
                            return 70;
                        }

                        // 保存日志
                        if (masterModel.ReturnBillOperateLog != null && !SaveOperateLog(masterModel.ReturnBillOperateLog, trans))
                        {
                            trans.Rollback();
                            return (int)ReturnVal.Exis;
                        }
                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 厂家执行【确认退款】操作
        /// </summary>
        /// <param name="listModel">退货单模型集合</param>
        /// <param name="listDetail">退货单明细模型</param>
        /// <returns></returns>
        public int ReturnBillRefundAffirm(List<Model.ReturnBill> listModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Batch form of ReturnBillRefundAffirm inside one transaction. It returns 70 as soon
            // as one bill's master update fails, which discards the updates and logs of the
            // earlier bills.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // 更新退货单主表
                        foreach (Model.ReturnBill masterModel in listModel)
                        {
                            StringBuilder sbMasterSql = new StringBuilder();
                            sbMasterSql.Append("InStockOperId='{0}',InStockOperName='{1}',ExternalNote='{2}',InternalNote='{3}',");
                            sbMasterSql.Append("SendCargoDate='{4}',LogisticsCompany='{5}',LogisticsNo='{6}',ReturnLinkman='{7}',ReturnPhone='{8}',ReturnAddress='{9}',FlowState={10},LastUpdateDate='{11}',");
                            sbMasterSql.Append("LastUpdateId='{12}',LastUpdateName='{13}',IsBack=" + (masterModel.IsBack ? 1 : 0));
                            // 更新退货单主表
                            if (!this.Update(string.Format(sbMasterSql.ToString(), masterModel.InStockOperId, EscapeSql(masterModel.InStockOperName), EscapeSql(masterModel.ExternalNote), EscapeSql(masterModel.InternalNote), masterModel.SendCargoDate, EscapeSql(masterModel.LogisticsCompany), EscapeSql(masterModel.LogisticsNo), EscapeSql(masterModel.ReturnLinkman), EscapeSql(masterModel.ReturnPhone), EscapeSql(masterModel.ReturnAddress), masterModel.FlowState,
                                        masterModel.LastUpdateDate, masterModel.LastUpdateId, EscapeSql(masterModel.LastUpdateName)), string.Format("Id={0}", masterModel.Id), trans))
                            {
                                return 70;
                            }

                            // 保存日志
                            if (masterModel.ReturnBillOperateLog != null && !SaveOperateLog(masterModel.ReturnBillOperateLog, trans))
                            {
                                trans.Rollback();
                                return (int)ReturnVal.Exis;
                            }
                        }

                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 退货单退回
        /// </summary>
        /// <param name="returnBillModel">退货单信息</param>
        /// <returns>1：退回 成功；其它：失败</returns>
        public int ReturnBillBackCheck(Model.ReturnBill returnBillModel)
        {
            // Moves a bill to FlowState Backed and stores IsBack from the model. The WHERE clause
            // matches on Id alone, so the update applies whatever the current FlowState is. It
            // returns 90 only when Update reports false, for example for an Id that matches no
            // row.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // IsBack is concatenated into the format text before string.Format runs,
                        // so its 1 or 0 follows the four indexed placeholders without an index of
                        // its own.
                        if (!Update(string.Format("FlowState={0},LastUpdateId='{1}',LastUpdateDate='{2}',LastUpdateName='{3}',IsBack=" + (returnBillModel.IsBack ? 1 : 0),
                            (int)Model.ReturnBill.BillFlowState.Backed, returnBillModel.LastUpdateId, returnBillModel.LastUpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(returnBillModel.LastUpdateName)), string.Format("Id='{0}'", returnBillModel.Id),trans))
                        {
                            return 90;
                        }

                        // 保存日志
                        if (!SaveOperateLog(returnBillModel.ReturnBillOperateLog, trans))
                        {
                            trans.Rollback();
                            return (int)ReturnVal.Exis;
                        }
                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 退货流程状态返回已发货后撤销出库单
        /// </summary>
        /// <param name="returnBillModel">退货单信息</param>
        /// <param name="listDetail">退货单明细模型</param>
        /// <returns>1：返回 成功；其它：失败</returns>
        public int ReturnBillBackCargoSend(Model.ReturnBill returnBillModel, List<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {
            // Moves a bill back to FlowState SendCargo and logs. For a bill with IsAgency set, it
            // also reverses stock-out documents and stock through InvalidOutboundOrder. A failed
            // status update and a failed reversal both return 100.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        if (!Update(string.Format("FlowState={0},LastUpdateId='{1}',LastUpdateDate='{2}',LastUpdateName='{3}',IsBack=" + (returnBillModel.IsBack ? 1 : 0),
                            (int)Model.ReturnBill.BillFlowState.SendCargo, returnBillModel.LastUpdateId, returnBillModel.LastUpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(returnBillModel.LastUpdateName)), string.Format("Id='{0}'", returnBillModel.Id), trans))
                        {
                            return 100;
                        }

                        // 保存日志
                        if (!SaveOperateLog(returnBillModel.ReturnBillOperateLog, trans))
                        {
                            trans.Rollback();
                            return (int)ReturnVal.Exis;
                        }

                        // 撤销厂家出库单
                        if (returnBillModel.IsAgency)
                        {
                            // InvalidOutboundOrder checks returnBillModel.FlowState, which is the
                            // caller's in-memory value, not the SendCargo just written. It
                            // reverses stock only when that value is ConfirmCargo, Done or Return,
                            // and otherwise returns true without writing anything.
                            if (!InvalidOutboundOrder(trans, returnBillModel, listDetail, recordSource))
                            {
                                trans.Rollback();
                                return 100;
                            }
                        }

                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 完成退货单
        /// </summary>
        /// <param name="masterModel">退货单主信息</param>
        /// <param name="listDetail">退货单明细</param>
        /// <param name="recordSource">库存记录来源</param>
        /// <returns>1：完成退货 成功;其它：失败</returns>
        public int SetReturnBillDone(Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {
            // Completes a bill by creating dealer stock-in documents, raising stock and saving
            // each detail's new InStockId. The master row, its FlowState and the log are not
            // written by this method.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // 增加经销商入库单
                        if (!this.AddInboundOrder(trans, masterModel, listDetail))
                        {
                            trans.Rollback();
                            return (int)ReturnVal.In;
                        }

                        // 增加库存
                        if (!this.AddStockQuantity(trans, masterModel, listDetail, recordSource))
                        {
                            trans.Rollback();
                            return (int)ReturnVal.Cun;
                        }

                        // 更新退货单明细表
                        foreach (Model.ReturnBillDetail model in listDetail)
                        {
                            // Only InStockId is written, matched by detail Id alone, without the
                            // ReturnBillId and DataState guard used by the other detail updates.
                            if (!new ReturnBillDetailDal().Update(string.Format("InStockId='{0}'", model.InStockId), string.Format("Id='{0}'", model.Id), trans))
                            {
                                trans.Rollback();
                                return (int)ReturnVal.NotDetailData;
                            }
                        }

                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }


        /// <summary>
        /// 保存退货单基本信息（只能保存以下字段：发货时间、物流公司、物流单号、退货联系人、联系电话、退货地址、最后更新时间、最后更新人标识、最后修改人姓名）
        /// </summary>
        /// <param name="masterModel">退货单主信息</param>
        /// <returns>1：保存成功;其它：保存失败</returns>
        public int SaveReturnBillInfo(Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Saves the editable master fields and the detail rows without changing FlowState or
            // IsBack and without writing a log. A failed master update returns Failed, the same
            // code used for exceptions.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Fourteen placeholders, with ApprovedPriceTotal moved to the end as {13};
                        // its argument is therefore last in the string.Format call below.
                        StringBuilder sbMasterSql = new StringBuilder();
                        sbMasterSql.Append("InStockOperId='{0}',InStockOperName='{1}',ExternalNote='{2}',InternalNote='{3}',");
                        sbMasterSql.Append("SendCargoDate='{4}',LogisticsCompany='{5}',LogisticsNo='{6}',ReturnLinkman='{7}',ReturnPhone='{8}',ReturnAddress='{9}',LastUpdateDate='{10}',");
                        sbMasterSql.Append("LastUpdateId='{11}',LastUpdateName='{12}',ApprovedPriceTotal={13}");
                        // The SET text is formatted into a variable first, then passed to Update
                        // together with the numeric Id condition and the transaction.
                        string strSql = string.Format(sbMasterSql.ToString(), masterModel.InStockOperId, EscapeSql(masterModel.InStockOperName), EscapeSql(masterModel.ExternalNote), EscapeSql(masterModel.InternalNote), masterModel.SendCargoDate, EscapeSql(masterModel.LogisticsCompany), EscapeSql(masterModel.LogisticsNo), EscapeSql(masterModel.ReturnLinkman), EscapeSql(masterModel.ReturnPhone), EscapeSql(masterModel.ReturnAddress), masterModel.LastUpdateDate, masterModel.LastUpdateId, EscapeSql(masterModel.LastUpdateName), masterModel.ApprovedPriceTotal);

                        // 更新单据主表
                        if (!Update(strSql, string.Format("Id={0}", masterModel.Id), trans))
                        {
                            return (int)ReturnVal.Failed;
                        }

                        // 更新退货单明细表
                        foreach (Model.ReturnBillDetail mode in listDetail)
                        {
                            // A detail that fails the Id, ReturnBillId and DataState match rolls
                            // back the master change made just above.
                            if (!new ReturnBillDetailDal().Update(string.Format("InStockRoomId='{0}',Qty={1},Conversion={2},BaseUnitId='{3}',BaseUnitName='{4}',ApprovedPrice={5},Description='{6}'",
                                            mode.InStockRoomId, mode.Qty, mode.Conversion, mode.BaseUnitId, EscapeSql(mode.BaseUnitName), mode.ApprovedPrice, EscapeSql(mode.Description)), string.Format("Id='{0}' and ReturnBillId={1} and DataState={2}", mode.Id, masterModel.Id, (int)Model.ReturnBillDetail.BillDataState.Exist), trans))
                            {
                                trans.Rollback();
                                return (int)ReturnVal.NotDetailData;
                            }
                        }

                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 保存退货单基本信息（只能保存以下字段：发货时间、物流公司、物流单号、退货联系人、联系电话、退货地址、最后更新时间、最后更新人标识、最后修改人姓名）
        /// </summary>
        /// <param name="masterModel">退货单主信息</param>
        /// <returns>1：保存成功;其它：保存失败</returns>
        public int C_SaveReturnBillInfo(Model.ReturnBill masterModel)
        {
            // Updates only the shipping fields and the update stamp through the Update overload
            // that takes no transaction. There is a single statement and no transaction is begun;
            // a false result and an exception both return Failed.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                try
                {
                    StringBuilder sbMasterSql = new StringBuilder();
                    sbMasterSql.Append("SendCargoDate='{0}',LogisticsCompany='{1}',LogisticsNo='{2}',ReturnLinkman='{3}',ReturnPhone='{4}',ReturnAddress='{5}',LastUpdateDate='{6}',");
                    sbMasterSql.Append("LastUpdateId='{7}',LastUpdateName='{8}'");
                    // Nine placeholders; the notes, the stock operator, ApprovedPriceTotal,
                    // FlowState and IsBack keep their stored values.
                    string strSql = string.Format(sbMasterSql.ToString(), masterModel.SendCargoDate, EscapeSql(masterModel.LogisticsCompany), EscapeSql(masterModel.LogisticsNo), EscapeSql(masterModel.ReturnLinkman), EscapeSql(masterModel.ReturnPhone), EscapeSql(masterModel.ReturnAddress), masterModel.LastUpdateDate, masterModel.LastUpdateId, EscapeSql(masterModel.LastUpdateName));

                    // 更新单据主表
                    if (!Update(strSql, string.Format("Id={0}", masterModel.Id)))
                    {
                        return (int)ReturnVal.Failed;
                    }

                    return (int)ReturnVal.Success;
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    return (int)ReturnVal.Failed;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// 保存新增退货单的主从表数据
        /// </summary>
        /// <param name="masterModel">退货单主信息</param>
        /// <param name="listDetail">退货单明细</param>
        /// <returns></returns>
        public int SaveAddReturnBill(Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail)
        {
            // customerDal is created with this instance's database name on every call, before the
            // connection is opened.
            customerDal = new CustomerData(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    
                    // Guid.Empty is the fallback StaffId when masterModel is null or no customer
                    // matches masterModel.CustomerId.
                    Guid customerStaffId = Guid.Empty;
                    if (masterModel != null)
                    {
                        // The customer lookup runs through customerDal, outside the transaction
                        // and before any write.
                        Model.CustomerData customer = customerDal.GetModel(masterModel.CustomerId);
                        customerStaffId = customer == null ? Guid.Empty : customer.StaffId;
                    }
                    try
                    {
                        // The customer's StaffId is copied onto the model so that the master
                        // insert stores it as CustomerStaffId.
                        masterModel.CustomerStaffId = customerStaffId;
                        //保存退货单主表
                        if (!this.Add(masterModel, trans))
                        {
                            // A failed master insert returns 0 without Rollback; nothing has been
                            // written in this transaction yet.
                            return 0;
                        }

                        // 保存日志
                        if (!SaveOperateLog(masterModel.ReturnBillOperateLog, trans))
                        {
                            trans.Rollback();
                            return (int)ReturnVal.Exis;
                        }

                        //保存退货单明细
                        foreach (Model.ReturnBillDetail mode in listDetail)
                        {
                            // 保存退货单明细
                            if (!new ReturnBillDetailDal().Add(mode, trans))
                            {
                                trans.Rollback();
                                // A failed detail insert returns 10 and rolls back the master row
                                // and the log, so this method does not leave a bill stored with
                                // only some of its details.
                                return 10;
                            }
                        }
                        trans.Commit();
                        return (int)ReturnVal.Success;
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.HandleException(e);
                        trans.Rollback();
                        return (int)ReturnVal.Failed;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 更改退货单退款状态：根据要退的款项和财务实际的退款金额 判断当前退货单退款状态
        /// </summary>
        /// <param name="Id">退货单id</param>
        /// <returns></returns>
        public bool UpdateRefundState(long Id, SqlTransaction trans)
        {
            // Recomputes RefundState in SQL from two totals. RefundTotal is ApprovedPriceTotal
            // when that is non-zero, otherwise the sum of Qty × ApprovedPrice over the bill's
            // existing details. RetiredTotal sums RefundPrice over the bill's refund records.
            // After rounding both to two decimals, RetiredTotal ≥ RefundTotal gives AllTo,
            // RetiredTotal ≤ 0 gives NotTo, and anything in between gives PartialTo. Example:
            // RefundTotal 100 with records of 30 and 20 gives 50, so PartialTo; with nothing owed
            // and nothing paid, 0 ≥ 0 gives AllTo.
            string strSql = @"UPDATE ReturnBill SET RefundState= ("
                            + "SELECT(CASE WHEN ROUND(RetiredTotal,2) >= ROUND(RefundTotal,2) THEN " + (int)Model.ReturnBill.RefundFlowState.AllTo + " WHEN ROUND(RetiredTotal,2) <= 0 THEN "
                            + (int)Model.ReturnBill.RefundFlowState.NotTo + " ELSE " + (int)Model.ReturnBill.RefundFlowState.PartialTo
                            + " end) RState FROM("
                            + " SELECT ISNULL((CASE WHEN rb.ApprovedPriceTotal != 0 THEN rb.ApprovedPriceTotal ELSE"
                            + "(SELECT SUM(rd.Qty * rd.ApprovedPrice) FROM dbo.ReturnBillDetail rd WHERE rd.ReturnBillId = rb.Id AND rd.DataState = " + (int)Model.ReturnBill.BillDataState.Exist + " AND rd.ReturnBillId = {0}) end), 0) AS RefundTotal,"
                            + " ISNULL((SELECT SUM(cord.RefundPrice) FROM dbo.ReturnBillRefundRecord cord WHERE cord.ReturnBillId = rb.Id AND cord.PaymentState != "
                            + (int)Model.ReturnBillRefundRecord.FlowState.NotPass + " AND cord.ReturnBillId = {0}), 0) AS " // 因为二审不通过后再修改退款单仍显示为已退款，所以不计入实际退款金额
                            + " RetiredTotal,"
                            + " rb.Id FROM  ReturnBill rb WHERE rb.DataState = " + (int)Model.ReturnBill.BillDataState.Exist + " AND rb.Id = {0}"
                            + " ) t) WHERE Id = {0}";

            // Id fills every {0} in the template, and a non-positive result from ExecuteSqlTran is
            // reported as false. If the bill's DataState is not Exist, the inner query yields no
            // row, so the SET subquery returns NULL and RefundState becomes NULL while the outer
            // WHERE still matches the row.
            if (ExecuteSqlTran(trans, string.Format(strSql, Id)) <= 0)
            {
                return false;
            }
            else { return true; }
        }

        /// <summary>
        /// 退货单操作记录
        /// </summary>
        /// <param name="returnBillOperateLog"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool SaveOperateLog(Model.ReturnBillOperateLog returnBillOperateLog, SqlTransaction trans)
        {
            // Inserts the log inside the caller's transaction, so a later failing step removes the
            // log entry too. Some callers skip this call when the log is null; the others pass it
            // as it is.
            return new ReturnBillOperateLog().Add(returnBillOperateLog, trans);
        }

        /// <summary>
        /// 经销商增加库存
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="masterModel"></param>
        /// <param name="listDetail"></param>
        /// <param name="recordSource"></param>
        /// <returns></returns>
        private bool AddStockQuantity(SqlTransaction trans, Model.ReturnBill masterModel, IList<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {
            // Raises dealer stock for returned goods. Details are first merged by (ProductId,
            // InStockRoomId). Each merged line then writes a stock record and runs an upsert that
            // adds Qty × Conversion to the existing Stock row for that customer, room and product,
            // or inserts a new row with that quantity. Returns false for an empty room or an
            // upsert that affects no row, and true otherwise, including for an empty list.
            StringBuilder strSql = new StringBuilder();
            // The existence check and the update both key on CustomerId, RoomId and ProductId;
            // ManufacturersId is used only when a new row is inserted.
            strSql.Append(" if exists(select 1 from Stock where CustomerId = @CustomerId and RoomId = @RoomId and ProductId = @ProductId) ");
            strSql.Append(" begin ");
            strSql.Append(" update Stock set ");
            strSql.Append(" FactQty = (ISNULL(FactQty,0))+(@FactQty) , ");
            strSql.Append(" UpdateTime = @UpdateTime ");
            strSql.Append(" where ");
            strSql.Append(" CustomerId = @CustomerId and RoomId = @RoomId and ProductId = @ProductId ");
            strSql.Append(" end ");
            strSql.Append(" else ");
            strSql.Append(" begin ");
            strSql.Append(" INSERT INTO Stock(Id, ManufacturersId, CustomerId, RoomId, ProductId, FactQty, State, Release,Remark) VALUES(NEWID(), @ManufacturersId, @CustomerId, @RoomId, @ProductId, @FactQty, 1, 1,'退货单生成的库存仓库') ");
            strSql.Append(" end ");
            try
            {
                StockRecordDal recordDal = new StockRecordDal();
                // 以(产品Id,入库仓库)分组合并入库产品
                List<Model.ReturnBillDetail> listDetailNew = new List<Model.ReturnBillDetail>();
                // Merging walks listDetail.Clone(). The first entry for each (ProductId,
                // InStockRoomId) pair is kept, and later entries add their Qty to it: product 7 in
                // room A with Qty 2 and Qty 3 becomes one entry of Qty 5. The kept entry's
                // Conversion applies to the merged total.
                foreach (Model.ReturnBillDetail itemDetail in listDetail.Clone())
                {
                    Model.ReturnBillDetail detail = listDetailNew.Where(n => n.ProductId == itemDetail.ProductId && n.InStockRoomId == itemDetail.InStockRoomId).FirstOrDefault();
                    if (detail != null)
                    {
                        detail.Qty += itemDetail.Qty;
                    }
                    else
                    {
                        listDetailNew.Add(itemDetail);
                    }
                }

                foreach (Model.ReturnBillDetail model in listDetailNew)
                {
                    // An empty room ends the whole helper with false, and the caller's rollback
                    // then removes the stock already raised for earlier merged lines.
                    if (model.InStockRoomId == Guid.Empty) return false;
                    SqlParameter[] parmk ={
                                          new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
                                          new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier),
                                          new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier),
                                          new SqlParameter("@ProductId", SqlDbType.BigInt),
                                          new SqlParameter("@FactQty", SqlDbType.Decimal),
                                          new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
                    parmk[0].Value = masterModel.ManufacturersId;
                    // @CustomerId is bound to masterModel.QuarazoDataId, so the credited Stock row
                    // is keyed by that value, while @ManufacturersId comes from
                    // masterModel.ManufacturersId.
                    parmk[1].Value = masterModel.QuarazoDataId;
                    parmk[2].Value = model.InStockRoomId;
                    parmk[3].Value = model.ProductId;
                    // The quantity in base units is Qty × Conversion: Qty 5 with Conversion 12
                    // adds 60.
                    parmk[4].Value = model.Qty * model.Conversion;
                    parmk[5].Value = DateTime.Now;

                    // One stock record is written per merged line, with type Add, OldStockQty 0
                    // and the same base-unit quantity as the upsert.
                    Model.StockRecord record = new Model.StockRecord();
                    record.Id = GetRandomId.CreateModelId();
                    record.ManufacturersId = masterModel.QuarazoDataId;
                    record.CustomerId = masterModel.QuarazoDataId;
                    record.CreateTime = DateTime.Now;
                    record.ProductId = model.ProductId;
                    record.StockRoomId = model.InStockRoomId;
                    record.StockQty = model.Qty * model.Conversion;
                    record.OldStockQty = 0;
                    record.Type = (int)Model.StockRecord.Types.Add;
                    record.Remark = "退货单入库";
                    record.Source = (int)recordSource;
                    record.Creater = "系统生成";

                    // A failed stock-record insert is only reported through ExceptionHandler; it
                    // neither stops the stock update nor makes the helper return false.
                    if (!recordDal.InsertStockRecord(trans, record, "+"))
                    {
                        ExceptionHandler.HandleException(string.Format("退货单入库，记录库存失败。退货单号：【{0}】，商品名称：【{1}】，入库数量：【{2}】", masterModel.ReturnNo, model.ProductName, record.StockQty));
                    }

                    // The upsert runs with this merged line's parameters; fewer than one affected
                    // row returns false.
                    if (ExecuteSqlTran(trans, strSql.ToString(), parmk) < 1)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Rethrowing sends the exception to the caller's catch block, which reports it and
                // rolls back.
                throw ex;
            }
        }

        /// <summary>
        /// 厂家出库
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="listObj"></param>
        /// <returns>true：成功;其它：失败</returns>
        private bool AddOutboundOrder(SqlTransaction trans, List<object> listObj, Model.ReturnBill masterModel, OrderSource recordSource)
        {
            // Creates manufacturer stock-out documents for returned goods and lowers stock.
            // listObj carries the stock-out headers at index 0 and the bill details at index 1.
            // For each header, the details are narrowed to the header's room when its RoomId is
            // set, and to entries whose CustomType is not 1; an empty selection skips the header.
            // Otherwise the header is inserted, each selected detail gets the room and the
            // header's BillId, and each line merged by (ProductId, OutStockRoomId) gets a stock
            // record, a stock-out detail row and a stock decrease.
            try
            {
                // A null list means there is nothing to ship out and counts as success. A list
                // with fewer than two entries lacks either the headers or the details and fails.
                if (listObj == null) return true;
                if (listObj.Count < 2) return false;

                // 厂家出库单
                List<Model.StockOut> listStockOut = listObj[0] as List<Model.StockOut>;
                // 退货单明细
                List<Model.ReturnBillDetail> listDetail = listObj[1] as List<Model.ReturnBillDetail>;
                // These DAL instances are shared across all headers in one call and are created
                // without a database name.
                StockOutDal stockOutDal = new StockOutDal();
                StockOutDetailDal stockOutDetailDal = new StockOutDetailDal();

                StringBuilder strSql = new StringBuilder();
                // Same upsert as AddStockQuantity, but subtracting: an existing row loses
                // @FactQty, and a missing row is inserted holding -@FactQty, so the stock row goes
                // negative instead of the step failing.
                strSql.Append(" if exists(select 1 from Stock where CustomerId = @CustomerId and RoomId = @RoomId and ProductId = @ProductId) ");
                strSql.Append(" begin ");
                strSql.Append("update Stock set ");
                strSql.Append(" FactQty = (ISNULL(FactQty,0))-(@FactQty) , ");
                strSql.Append(" UpdateTime = @UpdateTime ");
                strSql.Append(" where ");
                strSql.Append(" CustomerId = @CustomerId and RoomId = @RoomId and ProductId = @ProductId ");
                strSql.Append(" end ");
                strSql.Append(" else ");
                strSql.Append(" begin ");
                strSql.Append(" INSERT INTO Stock(Id, ManufacturersId, CustomerId, RoomId, ProductId, FactQty, State, Release,Remark) VALUES(NEWID(), @ManufacturersId, @CustomerId, @RoomId, @ProductId, -(@FactQty), 1, 1,'退货单生成的库存仓库') ");
                strSql.Append(" end ");

                // result starts false and is overwritten by each step. With an empty header list
                // the loop never runs and the method returns false.
                bool result = false;
                // 以(仓库，产品Id,代厂)分组合并出库产品

                StockRecordDal recordDal = new StockRecordDal();
                ReturnBillDetailDal returnBillDetailDal = new ReturnBillDetailDal();

                foreach (Model.StockOut stockOut in listStockOut)
                {
                    // A header with an empty RoomId uses every detail; a header with a room uses
                    // only details whose OutStockRoomId equals it.
                    List<Model.ReturnBillDetail> mergerDetail = listDetail;
                    // 代厂的退货明细
                    if (stockOut.RoomId != Guid.Empty)
                    {
                        mergerDetail = listDetail.Where(n => n.OutStockRoomId == stockOut.RoomId).ToList();
                        if (mergerDetail == null) return result = false;
                    }

                    // 厂家发货的不需要厂家出库
                    mergerDetail = mergerDetail.Where(t => t.CustomType != 1).ToList();
                    // When every selected detail has CustomType 1, the header is skipped without
                    // being inserted and result is set to true.
                    if (mergerDetail.Count == 0)
                    {
                        result = true;
                        continue;
                    }


                    // 生成厂家出库单
                    result = stockOutDal.Add(stockOut, trans);
                    // A failed header insert returns false immediately.
                    if (!result) return result;

                    // 以(产品Id,出库仓库)分组合并出库产品
                    List<Model.ReturnBillDetail> listDetailNew = new List<Model.ReturnBillDetail>();
                    foreach (Model.ReturnBillDetail itemDetail in mergerDetail.Clone())
                    {
                        // Each detail row is updated by Id with its OutStockRoomId and with the
                        // header's BillId as OutStockId. InvalidOutboundOrder later follows that
                        // OutStockId to find and void the stock-out.
                        result = returnBillDetailDal.Update(string.Format("OutStockRoomId='{0}',OutStockId='{1}'", itemDetail.OutStockRoomId,stockOut.BillId), string.Format("Id='{0}'", itemDetail.Id), trans);
                        if (!result) return result;
                        
                        // Same keep-first merge as AddStockQuantity, keyed here on OutStockRoomId:
                        // Qty 4 and Qty 6 of one product in one room become Qty 10.
                        Model.ReturnBillDetail detail = listDetailNew.Where(n => n.ProductId == itemDetail.ProductId && n.OutStockRoomId == itemDetail.OutStockRoomId).FirstOrDefault();
                        if (detail != null)
                        {
                            detail.Qty += itemDetail.Qty;
                        }
                        else
                        {
                            listDetailNew.Add(itemDetail);
                        }
                    }

                    // 扣减厂家库存
                    foreach (Model.ReturnBillDetail model in listDetailNew)
                    {
                        // An empty out room fails the helper. By then the header and the detail
                        // updates for this header are already written, and only the caller's
                        // rollback removes them.
                        if (model.OutStockRoomId == Guid.Empty) return false;
                        Model.StockRecord record = new Model.StockRecord();
                        record.Id = GetRandomId.CreateModelId();
                        // The stock record and the Stock row are both keyed on this header's
                        // CustomerId, and the header's CreateMan is recorded as the creator.
                        record.ManufacturersId = stockOut.CustomerId;
                        record.CustomerId = stockOut.CustomerId;
                        record.CreateTime = DateTime.Now;
                        record.ProductId = model.ProductId;
                        record.StockRoomId = model.OutStockRoomId;
                        record.StockQty = model.Qty * model.Conversion;
                        record.OldStockQty = 0;
                        record.Type = (int)Model.StockRecord.Types.Delete;
                        record.Remark = "经销商退货生成的出库单";
                        record.Source = (int)recordSource;
                        record.Creater = stockOut.CreateMan;

                        if (!recordDal.InsertStockRecord(trans, record, "-"))
                        {
                            ExceptionHandler.HandleException(string.Format("经销商退货生成的出库单，记录库存失败。退货单号：【{0}】，商品Id：【{1}】，出库数量：【{2}】", masterModel.ReturnNo, record.ProductId, record.StockQty));
                        }

                        // 增加出库单明细
                        result = stockOutDetailDal.Add(new Model.StockOutDetail()
                        {
                            Id = Guid.NewGuid(),
                            BillId = stockOut.BillId,
                            RowNo = mergerDetail.IndexOf(model) + 1,
                            ProductId = model.ProductId,
                            Qty = model.Qty * model.Conversion,
                            RoomId = model.OutStockRoomId
                        }, trans);
                        // A failed stock-out detail insert stops the helper with false.
                        if (!result) return result;

                        // 扣减出库仓库库存
                        SqlParameter[] parmk ={
                                          new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
                                          new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier),
                                          new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier),
                                          new SqlParameter("@ProductId", SqlDbType.BigInt),
                                          new SqlParameter("@FactQty", SqlDbType.Decimal),
                                          new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
                        parmk[0].Value = stockOut.ManufacturersId;
                        parmk[1].Value = stockOut.CustomerId;
                        parmk[2].Value = model.OutStockRoomId;
                        parmk[3].Value = model.ProductId;
                        // Stock falls by the merged line's Qty × Conversion, e.g. Qty 10 ×
                        // Conversion 6 lowers FactQty by 60.
                        parmk[4].Value = model.Qty * model.Conversion;
                        parmk[5].Value = DateTime.Now;

                        if (ExecuteSqlTran(trans, strSql.ToString(), parmk) < 1)
                        {
                            return false;
                        }
                    }
                }
                // result holds the outcome of the last step executed; it is true after a last
                // header that was fully processed or skipped.
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 经销商入库
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="masterModel"></param>
        /// <param name="listDetail"></param>
        /// <returns>Id</returns>
        private bool AddInboundOrder(SqlTransaction trans, Model.ReturnBill masterModel, IList<Model.ReturnBillDetail> listDetail)
        {
            // Creates completed dealer stock-in documents, one for each InStockRoomId, with one
            // detail row per return detail, and assigns each document's id to the InStockId of the
            // details in its group. Custom products are removed first. Returns true when nothing
            // remains after that filter, and false for null arguments, an empty room or a failed
            // insert.
            try
            {
                if (masterModel == null || listDetail == null) return false;
                // ToList yields a local list, so the Remove calls below leave the caller's list as
                // it was, while the detail objects stay shared and receive the InStockId
                // assignment.
                listDetail = listDetail.ToList();
                StockInDal inBoundOrderDal = new StockInDal(_dbName);
                StockInDetailDal inBoundOrderDetailDal = new StockInDetailDal(_dbName);
                ProductDataDal productDataDal = new ProductDataDal(_dbName);
                bool result = false;

                // 剔除定制产品
                IEnumerable<long> proids = listDetail.Select(t => t.ProductId).Distinct();
                if (proids.Count() > 0)
                {
                    // The distinct product ids are joined into one IN list for a single
                    // ProductData lookup: for ids 3, 3 and 8 the filter is Id IN (3,8).
                    DataTable dt = productDataDal.GetList("Id IN (" + string.Join(",", proids) + ")");
                    // Iterating backwards keeps the remaining indexes valid while entries are
                    // removed. A product that is missing from the lookup result is kept.
                    for (int i = listDetail.Count - 1; i >= 0; i--)
                    {
                        DataRow[] drs = dt.Select("Id=" + listDetail[i].ProductId);
                        if (drs.Length > 0)
                        {
                            // CustomType is compared as text against the numeric value of
                            // CustomProduct.Allow, and only the first matching row is checked.
                            if (drs[0]["CustomType"].ToString() == ((int)Model.ProductData.CustomProduct.Allow).ToString())
                            {
                                listDetail.Remove(listDetail[i]);
                            }
                        }
                    }
                }
                // If every detail was a custom product, no document is created and the step counts
                // as success.
                if (listDetail.Count == 0)
                {
                    return true;
                }


                // 以(入库仓库)分组合并入库产品
                foreach (IGrouping<Guid, Model.ReturnBillDetail> stkGroup in listDetail.GroupBy(a => a.InStockRoomId).ToList())
                {
                    // Groups are keyed by InStockRoomId, and an empty key fails the whole helper.
                    if (stkGroup.Key == Guid.Empty) return false;

                    Model.ReturnBillDetail model = stkGroup.FirstOrDefault();
                    if (model == null) return false;

                    // One new Guid serves as both the Id and the BillId of the stock-in; the bill
                    // number comes from the InStockNo of the group's first detail.
                    Guid guidInStockId = Guid.NewGuid();

                    // 增加经销商入库单
                    result = inBoundOrderDal.Add(new Model.StockIn()
                    {
                        Id = guidInStockId,
                        ManufacturersId = masterModel.ManufacturersId,
                        CustomerId = masterModel.QuarazoDataId,
                        BillId = guidInStockId,
                        BillDate = DateTime.Now,
                        BillNo = model.InStockNo,
                        BillStatusId = (int)Model.StockIn.BillStatus.Complete,
                        BillTypeId = (int)Model.StockIn.BillType.ReturnBillIn,
                        RoomId = model.InStockRoomId,
                        CreateMan = "系统生成",
                        CreateTime = DateTime.Now,
                        Remark = "系统自动生成的退货入库单！",
                        Release = true
                    }, trans);
                    if (!result) return result;

                    // RowNo restarts at 1 for each document and counts the group's details in
                    // order, so three details give rows 1, 2 and 3.
                    int i = 0;
                    foreach (Model.ReturnBillDetail itemDetail in stkGroup)
                    {
                        // Writing InStockId onto the shared detail object is how the new document
                        // id reaches the detail-table update in the calling method.
                        itemDetail.InStockId = guidInStockId;

                        // 增加经销商入库单明细
                        result = inBoundOrderDetailDal.Add(new Model.StockInDetail()
                        {
                            Id = Guid.NewGuid(),
                            BillId = guidInStockId,
                            RowNo = ++i,
                            RoomId = itemDetail.InStockRoomId,
                            ProductId = itemDetail.ProductId,
                            Qty = itemDetail.Qty * itemDetail.Conversion,
                            Remark = itemDetail.Description
                        }, trans);
                        if (!result) return result;
                    }
                }
                // When control reaches here at least one group has run, so result holds the
                // outcome of the last insert.
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据条件获取退货单列表
        /// </summary>
        /// <param name="fldName">需要返回的列</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序方式</param>
        /// <param name="pageSize">分页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总记录条数</param>
        /// <returns>DataTable</returns>
        public DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The where text passes through SQLHelper.whereSQLFilterKeyWord before paging over
                // View_ReturnBillList. On an exception, Counts is 0 and the result is null, so
                // callers must check for null.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return this.GetListByPager("View_ReturnBillList", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 得到退货单主信息
        /// </summary>
        /// <param name="fileNames">返回字段名</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMasterInfo(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // top ≤ 0 omits TOP and returns all matching rows; top 20 produces select top 20
                // followed by the field list.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  View_ReturnBillList ");
                // A null strWhere or orderBy makes Trim throw, and the catch reports it and
                // returns null. An empty or blank string simply leaves the clause out.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                if (orderBy.Trim() != "")
                {
                    strSql.Append(" order by " + orderBy);
                }
                // Query returns a DataSet, and its first table holds the selected rows.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取导出退货单列表
        /// </summary>
        /// <param name="top">返回记录数</param>
        /// <param name="fileNames">返回字段名(field1,field2,.....)</param>
        /// <param name="strWhere">查询条件(无查询条件，则传入空字符串)</param>
        /// <param name="orderBy">排序条件(field1 ASC,field2 DESC,.....)</param>
        /// <returns>DataTable</returns>
        public DataTable GetExportDataList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                // Builds the same TOP, WHERE and ORDER BY query as GetMasterInfo, but against
                // View_ReturnBillExport; fileNames, strWhere and orderBy are inserted as given.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  View_ReturnBillExport ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                if (orderBy.Trim() != "")
                {
                    strSql.Append(" order by " + orderBy);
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
        /// 根据销售记录ID集合获取销售记录信息
        /// </summary>
        /// <param name="strId">销售记录ID集合</param>
        /// <returns></returns>
        public DataTable GetAddVerifyDataById(string strId)
        {
            try
            {
                // strId is a comma-separated list placed inside IN(...). For each output row the
                // query returns the order data, the price from the mid table as NewOrderPrice, and
                // RetiredCount. RetiredCount is the total Qty × Conversion already placed on
                // return details that reference that output row, counting only details with
                // DataState != 0 on bills whose DataState and FlowState are both != 0. Example:
                // details of Qty 2 × Conversion 6 and Qty 1 × Conversion 6 give RetiredCount 18.
                string strSql = @"SELECT 
                                outp.Id OutPutId,
                                outp.orderId,
                                outp.IsGift,
                                ord.OrderNo,
                                ord.PaymentState,
                                NewOrderPrice = mid.price,
                                outp.orderCount,
                                outp.outputCount,
                                RetiredCount = (SELECT ISNULL(SUM(biDetail.Qty * biDetail.Conversion), 0) FROM dbo.ReturnBillDetail biDetail
                                                INNER JOIN dbo.ReturnBill bill ON bill.Id = biDetail.ReturnBillId AND bill.DataState != 0 AND bill.FlowState != 0
                                                WHERE biDetail.RelevanceOutPutId = outp.id AND biDetail.DataState != 0 )
                            FROM dbo.outputData outp
                                INNER JOIN Order_product_mid mid ON mid.orderId = outp.orderId AND mid.isGift = outp.IsGift AND mid.productId = outp.productId
                                INNER JOIN OrderData ord ON outp.orderId = ord.Id
                                WHERE outp.id IN(" + strId + ")";
                // An empty strId produces IN(), which SQL Server rejects; the catch then returns
                // null.
                return Query(strSql).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据单据Id、退货单明细表订单id集合获取编辑销售记录(已生成的销售记录)
        /// </summary>
        /// <param name="strId">要修改的销售记录ID</param>
        /// <returns></returns>
        public DataTable GetUpdateVerifyDataById(long ReturnBillId, string strId)
        {
            try
            {
                // Returns the detail-view rows of one bill, restricted to the given output ids;
                // ReturnBillId is a long and is appended without quotes.
                string strSql = @"SELECT * FROM [View_ReturnBillDetail] WHERE ReturnBillId=" + ReturnBillId + " and RelevanceOutPutId IN("+ strId + ")";
                return Query(strSql).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        ///  获取订单归集的产品信息
        /// </summary>
        /// <param name="dicParams">存储过程参数</param>
        /// <param name="Counts">总记录数</param>
        /// <returns>DataTable</returns>
        public DataTable GetOrderProductList(Dictionary<string, Object> dicParams, out int Counts)
        {
            try
            {
                // Counts is assigned before any dictionary lookup, so the out parameter has a
                // value on every path.
                Counts = 0;
                SqlParameter[] parameters = {
                                                new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier),
                                                new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                                new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier),
                                                new SqlParameter("@Where",SqlDbType.VarChar,1000000),
                                                new SqlParameter("@OrderByFld",SqlDbType.VarChar,255),
                                                new SqlParameter("@pageSize",SqlDbType.Int),
                                                new SqlParameter("@pageIndex",SqlDbType.Int),
                                                new SqlParameter("@Counts",SqlDbType.Int)
                                            };

                // dicParams must contain every key read here, spelled as used: @ManufacturersId,
                // @QuarazoDataId, @CustomerId, @Where, @OrderByFld, @PageSize and @PageIndex. A
                // missing key throws KeyNotFoundException, which the catch turns into a null
                // result.
                parameters[0].Value = dicParams["@ManufacturersId"];
                parameters[1].Value = dicParams["@QuarazoDataId"];
                parameters[2].Value = dicParams["@CustomerId"];
                // A null @Where value becomes an empty filter; any other value is passed through
                // SQLHelper.whereSQLFilterKeyWord first.
                string wheres = dicParams["@Where"] == null ? "" : SQLHelper.whereSQLFilterKeyWord(dicParams["@Where"].ToString());
                parameters[3].Value = wheres;
                parameters[4].Value = dicParams["@OrderByFld"];
                parameters[5].Value = dicParams["@PageSize"];
                parameters[6].Value = dicParams["@PageIndex"];
                // @Counts is marked as an output parameter, and RunProcedure is given the out
                // Counts alongside it.
                parameters[7].Direction = ParameterDirection.Output;
                string storeName = "Proc_ReturnBill_OrderProductList";
                IDataParameter[] procparm = parameters;

                return RunProcedure(storeName, procparm, "ds", out Counts).Tables[0];

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 经销商获取产品归集表
        /// </summary>
        /// <param name="Counts">总记录条数</param>
        /// <returns>DataTable</returns>
        public DataTable ReturnBillOrderProductSummary(Guid quarazoDataId, Guid customerId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The where text is filtered first. The ids and paging numbers are sent as varchar
                // values, e.g. pageSize 20 goes to the procedure as "20".
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                Counts = 0;
                SqlParameter[] parameters = {
                                            new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                                            new SqlParameter("@CustomerId",SqlDbType.VarChar,100),
                                            new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                                            new SqlParameter("@OrderByFld",SqlDbType.VarChar,1000000),
                                            new SqlParameter("@pageSize",SqlDbType.VarChar,50),
                                            new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
                                            new SqlParameter("@Counts",SqlDbType.Int)};

                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                parameters[2].Value = wheres;
                parameters[3].Value = orderBy;
                parameters[4].Value = pageSize;
                parameters[5].Value = pageIndex;
                parameters[6].Direction = ParameterDirection.Output;
                string storeName = "Proc_ReturnBill_OrderProductSummary";
                IDataParameter[] procparm = parameters;
                return RunProcedure(storeName, procparm, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 查询订单和退货单信息
        /// </summary>
        /// <param name="orderIdList">订单Id数组集合</param>
        /// <param name="isNoInvalid">是否过滤已作废的退货单</param>
        /// <param name="isNoDelete">是否过滤已删除的退货单</param>
        /// <returns>退货单</returns>
        public DataTable GetOrderReturnProductList(IList<long> orderIdList, bool isNoInvalid, bool isNoDelete)
        {
            try
            {
                // Returns one row per return detail whose output row belongs to one of the given
                // orders, limited to bills with IsRelevanceOrder = 1. The ids are joined with
                // commas and split again by func_splitid in SQL. The inner joins drop details that
                // have no matching output row or order.
                string strSql = string.Format(@"select ReturnBillId,ReturnBill.ReturnNo,ReturnBill.RefundState,ReturnBill.CreateDate,
       ReturnBill.FlowState,ReturnBill.ExternalNote,ReturnBill.ApprovedPriceTotal,
       OrderData.Id as OrderId,OrderData.OrderNo,
       ReturnBillDetail.Id as ReturnBillDetailId,
       ReturnBillDetail.ProductId,
       ReturnBillDetail.Qty,
       ReturnBillDetail.UnitPrice,
       ReturnBillDetail.ApprovedPrice,
       ReturnBillDetail.BaseUnitId,
       ReturnBillDetail.BaseUnitName
from ReturnBillDetail
left join ReturnBill on ReturnBill.Id = ReturnBillDetail.ReturnBillId
left join OutputData on OutputData.Id = ReturnBillDetail.RelevanceOutPutId
join OrderData on OrderData.Id = OutputData.OrderId
join [dbo].[func_splitid]('{0}', ',') torderid on OrderData.Id = torderid.id
where 1 = 1
      and ReturnBill.IsRelevanceOrder = 1", string.Join(",", orderIdList));
                // isNoInvalid drops bills whose FlowState is Invalid; isNoDelete keeps only bills
                // whose DataState is Exist.
                if (isNoInvalid)
                {
                    strSql += string.Format(" and ReturnBill.FlowState <> {0} ", (int)Model.ReturnBill.BillFlowState.Invalid);
                }
                // 过滤已删除的退货单
                if (isNoDelete)
                {
                    strSql += string.Format(" and ReturnBill.DataState = {0} ", (int)Model.ReturnBill.BillDataState.Exist);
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
        /// 订单对账弹出页退货单列表
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public DataTable GetSelectReturnBillList(IList<long> orderIdList)
        {
            try
            {
                // A null or empty orderIdList leaves the join out, so orders are not restricted.
                // Otherwise func_splitid limits OutputData.OrderId to the given ids.
                string wheres = "";
                if (orderIdList != null && orderIdList.Count > 0)
                {
                    wheres = string.Format(@"join [dbo].[func_splitid]('{0}', ',') torderid on OutputData.OrderId = torderid.id", string.Join(",", orderIdList));
                }

                // Details of SendCargo bills linked to orders are grouped per bill and order.
                // OrderProductCount counts details with a ProductId, OrderProductQty sums Qty, and
                // UnitPriceSum sums UnitPrice × Qty. Example: Qty 2 at 5 and Qty 1 at 10 give 2, 3
                // and 20.
                string strSql = string.Format(@"select ReturnBillId,ReturnNo,CreateDate,FlowState,OrderId,
          COUNT(ProductId) AS OrderProductCount, SUM(Qty) AS OrderProductQty,
          SUM(UnitPrice * Qty) AS UnitPriceSum
   from
   (
      select ReturnBill.Id AS ReturnBillId, ReturnBill.ReturnNo, ReturnBill.CreateDate, ReturnBill.FlowState,
             OutputData.orderId AS OrderId, ReturnBillDetail.ProductId,
             ReturnBillDetail.Qty, ReturnBillDetail.UnitPrice, ReturnBillDetail.ApprovedPrice
      from ReturnBillDetail
      left join ReturnBill on ReturnBill.Id = ReturnBillDetail.ReturnBillId
      left
      join OutputData on OutputData.Id = ReturnBillDetail.RelevanceOutPutId
      {0}
      where ReturnBill.IsRelevanceOrder = 1  and ReturnBill.FlowState={1}
  ) ReturnDetail
   group by ReturnBillId, ReturnNo, CreateDate, FlowState, OrderId",
                    wheres, (int)Model.ReturnBill.BillFlowState.SendCargo);
                return Query(strSql).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取未归集的产品信息
        /// </summary>
        /// <param name="Counts">总记录数</param>
        /// <returns>DataTable</returns>
        public DataTable GetNotOrderProductList(Guid quarazoDataId, Guid customerId, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // All values go to Proc_ReturnBill_NotOrderProductList as varchar. An empty roomId
                // is sent as an empty string rather than as the text of Guid.Empty.
                Counts = 0;
                SqlParameter[] parameters = {
                                                new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                                                new SqlParameter("@CustomerId",SqlDbType.VarChar,100),
                                                new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                                                new SqlParameter("@StockRoomId",SqlDbType.VarChar,100),
                                                new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
                                                new SqlParameter("@pageSize",SqlDbType.VarChar,50),
                                                new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
                                                new SqlParameter("@Counts",SqlDbType.Int)
                                            };

                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                parameters[2].Value = wheres;
                parameters[3].Value = Guid.Empty == roomId ? "" : roomId.ToString();
                parameters[4].Value = orderBy;
                parameters[5].Value = pageSize;
                parameters[6].Value = pageIndex;
                parameters[7].Direction = ParameterDirection.Output;
                string storeName = "Proc_ReturnBill_NotOrderProductList";
                IDataParameter[] procparm = parameters;

                return RunProcedure(storeName, procparm, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取未归集的产品信息(支持多级)
        /// </summary>
        /// <param name="Counts">总记录数</param>
        /// <returns>DataTable</returns>
        public DataTable GetNotOrderProductList_MultiLevel(Guid quarazoDataId, Guid customerId, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same parameter set and conversions as GetNotOrderProductList; only the stored
                // procedure name differs.
                Counts = 0;
                SqlParameter[] parameters = {
                                                new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                                                new SqlParameter("@CustomerId",SqlDbType.VarChar,100),
                                                new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                                                new SqlParameter("@StockRoomId",SqlDbType.VarChar,100),
                                                new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
                                                new SqlParameter("@pageSize",SqlDbType.VarChar,50),
                                                new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
                                                new SqlParameter("@Counts",SqlDbType.Int)
                                            };

                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                parameters[2].Value = wheres;
                parameters[3].Value = Guid.Empty == roomId ? "" : roomId.ToString();
                parameters[4].Value = orderBy;
                parameters[5].Value = pageSize;
                parameters[6].Value = pageIndex;
                parameters[7].Direction = ParameterDirection.Output;
                string storeName = "Proc_ReturnBill_NotOrderProductList_MultiLevel";
                IDataParameter[] procparm = parameters;

                return RunProcedure(storeName, procparm, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #region 取消

        /// <summary>
        /// 作废入库单
        /// </summary>
        /// <param name="trans"></param>
        /// <returns>true:成功;false:失败</returns>
        private bool InvalidInboundOrder(SqlTransaction trans, IList<Model.ReturnBillDetail> listDetail)
        {
            // Marks the stock-in document referenced by each detail's InStockId as Invalid.
            // Details with an empty InStockId are skipped, so an empty list, or a bill whose
            // details were never stocked in, returns true. A document shared by several details is
            // updated once per detail, and each update must affect at least one row.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update StockIn set ");
                strSql.Append(" BillStatusId = @BillStatusId ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id ");
                foreach (Model.ReturnBillDetail model in listDetail)
                {
                    if (model.InStockId != Guid.Empty)
                    {
                        // Fresh parameters are created for each detail because a SqlParameter can
                        // belong to only one command's collection at a time.
                        SqlParameter[] parmk ={
                                          new SqlParameter("@Id", SqlDbType.UniqueIdentifier),
                                          new SqlParameter("@BillStatusId", SqlDbType.Int,4)};
                        parmk[0].Value = model.InStockId;
                        parmk[1].Value = (int)Model.StockIn.BillStatus.Invalid;

                        // Zero affected rows, for example an InStockId that matches no StockIn
                        // row, ends the helper with false.
                        if (ExecuteSqlTran(trans, strSql.ToString(), parmk) < 1)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 作废出库单，还原出库仓库库存数量
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="returnBillModel"></param>
        /// <param name="listDetail"></param>
        /// <returns></returns>
        private bool InvalidOutboundOrder(SqlTransaction trans, Model.ReturnBill returnBillModel, IList<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {
            // Reverses the stock effects of a return bill, but only when returnBillModel.FlowState
            // is ConfirmCargo, Done or Return and listDetail is non-empty; otherwise it returns
            // true with no writes. For Done or Return, details with an InStockId take their
            // quantity back out of the dealer stock tied to that stock-in. For all three states,
            // details with an OutStockId return their quantity to the stock tied to that
            // stock-out, and the stock-out is marked Invalid.
            try
            {
                bool result = false;
                // 已发货(签收), 已确认, 已完成退货单，扣减库存
                if (returnBillModel.FlowState == (int)Model.ReturnBill.BillFlowState.ConfirmCargo || returnBillModel.FlowState == (int)Model.ReturnBill.BillFlowState.Done || returnBillModel.FlowState == (int)Model.ReturnBill.BillFlowState.Return)
                {
                    if (listDetail != null && listDetail.Count > 0)
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("update StockOut set ");
                        strSql.Append(" BillStatusId = @BillStatusId ");
                        strSql.Append(" where ");
                        strSql.Append(" Id = @Id ");

                        StockRecordDal recordDal = new StockRecordDal();
                        Model.StockRecord record = new Model.StockRecord();
                        if (listDetail != null && listDetail.Count > 0)
                        {
                            // 以(产品Id,入库仓库)分组合并产品
                            List<Model.ReturnBillDetail> listDetailNew = new List<Model.ReturnBillDetail>();
                            // The first merge is keyed on (ProductId, InStockRoomId) and is used
                            // only to write the dealer-side stock records.
                            foreach (Model.ReturnBillDetail itemDetail in listDetail.Clone())
                            {
                                Model.ReturnBillDetail detail = listDetailNew.Where(n => n.ProductId == itemDetail.ProductId && n.InStockRoomId == itemDetail.InStockRoomId).FirstOrDefault();
                                if (detail != null)
                                {
                                    detail.Qty += itemDetail.Qty;
                                }
                                else
                                {
                                    listDetailNew.Add(itemDetail);
                                }
                            }

                            // 经销商扣减库存
                            foreach (Model.ReturnBillDetail model in listDetailNew)
                            {
                                // 已确认退货单以上的流程扣除退回仓库经销商库存
                                if (returnBillModel.FlowState != (int)Model.ReturnBill.BillFlowState.ConfirmCargo&&model.InStockId!=Guid.Empty)
                                {
                                    // This record is written only when FlowState is not
                                    // ConfirmCargo and the line has an InStockId, the same
                                    // condition that guards the stock decrease in the final loop.
                                    record = new Model.StockRecord();
                                    record.Id = GetRandomId.CreateModelId();
                                    record.ManufacturersId = returnBillModel.ManufacturersId;
                                    record.CustomerId = returnBillModel.ManufacturersId;
                                    record.CreateTime = DateTime.Now;
                                    record.ProductId = model.ProductId;
                                    record.StockRoomId = model.InStockRoomId;
                                    record.StockQty = model.Qty * model.Conversion;
                                    record.OldStockQty = 0;
                                    record.Type = (int)Model.StockRecord.Types.Delete;
                                    record.Remark = "退货单厂家出库";
                                    record.Source = (int)recordSource;
                                    record.Creater = "系统生成";
                                    // As in AddStockQuantity, a failed record insert is only
                                    // reported and does not stop the reversal.
                                    if (!recordDal.InsertStockRecord(trans, record, "-"))
                                    {
                                        ExceptionHandler.HandleException(string.Format("退货单厂家出库，记录库存失败。退货单号：【{0}】，商品Id：【{1}】，出库数量：【{2}】", returnBillModel.ReturnNo, model.ProductId, record.StockQty));
                                    }
                                }
                            }

                            // 以(产品Id,出库仓库)分组合并出库产品
                            List<Model.ReturnBillDetail> listStockOut = new List<Model.ReturnBillDetail>();
                            // The second merge is keyed on (ProductId, OutStockRoomId) and drives
                            // the stock-out side: a stock record and a stock restoration per
                            // merged line.
                            foreach (Model.ReturnBillDetail itemDetail in listDetail.Clone())
                            {
                                Model.ReturnBillDetail detail = listStockOut.Where(n => n.ProductId == itemDetail.ProductId && n.OutStockRoomId == itemDetail.OutStockRoomId).FirstOrDefault();
                                if (detail != null)
                                {
                                    detail.Qty += itemDetail.Qty;
                                }
                                else
                                {
                                    listStockOut.Add(itemDetail);
                                }
                            }

                            // 厂家增加库存
                            foreach (Model.ReturnBillDetail model in listStockOut)
                            {
                                if (model.OutStockId != Guid.Empty)
                                {
                                    record = new Model.StockRecord();
                                    record.Id = GetRandomId.CreateModelId();
                                    record.ManufacturersId = returnBillModel.CustomerId;
                                    record.CustomerId = returnBillModel.CustomerId;
                                    record.CreateTime = DateTime.Now;
                                    record.ProductId = model.ProductId;
                                    record.StockRoomId = model.OutStockRoomId;
                                    record.StockQty = model.Qty * model.Conversion;
                                    record.OldStockQty = 0;
                                    record.Type = (int)Model.StockRecord.Types.Add;
                                    record.Remark = "退货单经销商入库";
                                    record.Source = (int)recordSource;
                                    record.Creater = "系统生成";
                                    if (!recordDal.InsertStockRecord(trans, record, "+"))
                                    {
                                        ExceptionHandler.HandleException(string.Format("退货单经销商入库，记录库存失败。退货单号：【{0}】，商品Id：【{1}】，入库数量：【{2}】", returnBillModel.ReturnNo, model.ProductId, record.StockQty));
                                    }

                                    // 还原厂家出库仓库库存
                                    string strSqlOut = "update Stock set FactQty=(ISNULL(FactQty, 0))+(@FactQty) WHERE Stock.Id = ("
                                                    + "SELECT sk.Id FROM Stock sk inner join StockOut so on sk.ManufacturersId=so.ManufacturersId AND sk.CustomerId=so.CustomerId "
                                                    + " WHERE so.Id=@OutStockId AND sk.ProductId=@ProductId AND sk.RoomId=@RoomId) ";
                                    SqlParameter[] parmOut ={
                                                      new SqlParameter("@FactQty", SqlDbType.Decimal),
                                                      new SqlParameter("@OutStockId", SqlDbType.UniqueIdentifier),
                                                      new SqlParameter("@ProductId", SqlDbType.BigInt),
                                                      new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier)};
                                    // The credited quantity is the merged Qty × Conversion, e.g.
                                    // Qty 3 × Conversion 4 returns 12.
                                    parmOut[0].Value = model.Qty * model.Conversion;
                                    parmOut[1].Value = model.OutStockId;
                                    parmOut[2].Value = model.ProductId;
                                    parmOut[3].Value = model.OutStockRoomId;
                                    // The Stock row is found by joining Stock to the StockOut row
                                    // on ManufacturersId and CustomerId, plus product and room.
                                    // The subquery has to resolve to one Stock row; when none is
                                    // found, no row updates and the helper returns false.
                                    if (ExecuteSqlTran(trans, strSqlOut, parmOut) < 1)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }

                        // This loop works on the original, unmerged details. Each applicable
                        // detail lowers dealer stock once and voids its stock-out once, so a
                        // stock-out shared by several details is set to Invalid repeatedly.
                        foreach (Model.ReturnBillDetail model in listDetail)
                        {
                            // 已确认退货单以上的流程扣除退回仓库经销商库存
                            if (returnBillModel.FlowState != (int)Model.ReturnBill.BillFlowState.ConfirmCargo&&model.InStockId!=Guid.Empty)
                            {
                                // The dealer Stock row is located through the StockIn document's
                                // ManufacturersId and CustomerId, together with the detail's
                                // product and InStockRoomId. The quantity and ids are formatted
                                // into the SQL text rather than passed as parameters.
                                string strSqk = string.Format("update Stock set FactQty=(ISNULL(FactQty, 0))-({0}) WHERE Stock.Id = (", model.Qty * model.Conversion)
                                                + "SELECT sk.Id FROM Stock sk inner join StockIn si on sk.ManufacturersId=si.ManufacturersId AND sk.CustomerId=si.CustomerId "
                                                + string.Format(" WHERE si.Id='{0}' AND sk.ProductId={1} AND sk.RoomId='{2}') ", model.InStockId, model.ProductId, model.InStockRoomId);
                                // Zero affected rows, for example when no Stock row matches, ends
                                // the helper with false.
                                result = ExecuteSqlTran(trans, strSqk) > 0;
                                if (!result)
                                {
                                    return result;
                                }
                            }


                            // 出库单为配销
                            if (model.OutStockId != Guid.Empty)
                            {
                                SqlParameter[] parmk ={
                                          new SqlParameter("@Id", SqlDbType.UniqueIdentifier),
                                          new SqlParameter("@BillStatusId", SqlDbType.Int)};
                                parmk[0].Value = model.OutStockId;
                                parmk[1].Value = (int)Model.StockOut.BillStatus.Invalid;

                                // strSql, built before the loops, sets the stock-out's
                                // BillStatusId to Invalid by its Id.
                                result = ExecuteSqlTran(trans, strSql.ToString(), parmk) > 0;
                                if (!result)
                                {
                                    return result;
                                }
                            }
                        }
                        return result = true;
                    }
                }
                // Bills outside the three states fall through to true without any write.
                return result = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable AgencyOrderReturnBillDetail(Model.ReturnBill returnbill, SqlTransaction tran)
        {
            // Returns the bill's detail rows plus OrderId, limited to details whose output row
            // belongs to an order with IsAgencyOrder = 1 on a bill with IsRelevanceOrder = 1. A
            // null bill returns null without querying.
            if (returnbill == null)
            {
                return null;
            }
            try
            {
                string strSql = string.Format(@"select ReturnBillDetail.*,OrderData.Id AS OrderId from ReturnBillDetail 
  join ReturnBill on ReturnBill.Id = ReturnBillDetail.ReturnBillId
  join outputData on outputData.id = ReturnBillDetail.RelevanceOutPutId
  join OrderData on OrderData.Id = outputData.OrderId
  where ReturnBill.IsRelevanceOrder = 1 and  ReturnBillId = {0} and OrderData.IsAgencyOrder = 1", returnbill.Id);
                // QueryTran is given the caller's transaction, so the query runs inside it.
                return QueryTran(strSql.ToString(), tran).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 退货单数量
        /// </summary>
        /// <param name="quarazoDataId">厂商Id</param>
        /// <param name="customerId">经销商Id</param>
        /// <returns>退货单数量</returns>
        public int AgencyOrderReturnBillCount(Guid quarazoDataId, Guid customerId)
        {
            try
            {
                // Counts one manufacturer-and-customer pair's bills that are neither Invalid nor
                // deleted. A Done bill counts only while its RefundState is NotTo or PartialTo.
                // Example: an open bill counts, a Done bill with PartialTo counts, and a Done bill
                // with AllTo does not.
                string strSql = string.Format(@"select Count(Id) ReturnBillCount from ReturnBill
                                                where 1=1
                                                and ManufacturersId='{0}' 
                                                and CustomerId='{1}'
                                                and FlowState<> {2}  and DataState={3}
                                                and (FlowState<>{4} or (FlowState={4} and (RefundState ={5} or RefundState ={6})))", quarazoDataId, customerId, (int)Model.ReturnBill.BillFlowState.Invalid, (int)Model.ReturnBill.BillDataState.Exist, (int)Model.ReturnBill.BillFlowState.Done, (int)Model.ReturnBill.RefundFlowState.NotTo, (int)Model.ReturnBill.RefundFlowState.PartialTo);
                // Transform.TransInt32 converts the scalar result; the catch returns 0.
                return Transform.TransInt32(GetSingle(strSql));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 有退货单的订单数量
        /// </summary>
        /// <param name="quarazoDataId">厂商Id</param>
        /// <param name="customerId">经销商Id</param>
        /// <returns>有退货单的订单数量</returns>
        public int AgencyOrderHasReturnBillCount(Guid quarazoDataId, Guid customerId)
        {
            try
            {
                // Counts orders of the given manufacturer and customer that have at least one
                // detail on a non-Invalid, order-linked return bill. Grouping by OrderId in the
                // inner query means an order with several such details is counted once.
                string strSql = string.Format(@"select Count(Id) from OrderData
                                                join
                                                (
	                                                select OutputData.OrderId
	                                                from ReturnBillDetail
	                                                left join ReturnBill on ReturnBill.Id = ReturnBillDetail.ReturnBillId
	                                                left join OutputData on OutputData.Id = ReturnBillDetail.RelevanceOutPutId 
	                                                where ReturnBill.FlowState <> {2} and ReturnBill.IsRelevanceOrder = 1
	                                                group by OutputData.OrderId
                                                ) ReturnBillInfo on OrderData.Id = ReturnBillInfo.OrderId
                                                where ManufacturersId='{0}' and CustomerId='{1}'", quarazoDataId, customerId, (int)Model.ReturnBill.BillFlowState.Invalid);
                // The catch returns 0, so a failed query cannot be told apart from having no such
                // orders.
                return Transform.TransInt32(GetSingle(strSql));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        #endregion
    }
}
