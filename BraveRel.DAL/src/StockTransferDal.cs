/*
 * Manages a stock transfer between two stock rooms through its lifecycle: saving a new transfer,
 * editing it, approving it, reversing an approval, invalidating it and deleting it. Each of these
 * operations opens its own connection and transaction. It then calls private helpers that take
 * that same SqlTransaction, so quantity changes, stock records and the generated inbound or
 * outbound bills commit or roll back together. Saving moves quantity out of the source room's
 * FactQty into the destination room's InTransitQty and writes an outbound bill. Approval turns
 * that in-transit quantity into destination FactQty with an inbound bill, and invalidation or
 * reversal undo these steps. Most operations return integer codes, with 1 for success, -1 for an
 * exception and other values naming the step that failed.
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
    /// Inherits ConnectionString, GetList, Add, Update, Delete and ExecuteSqlTran from the
    /// StockTransfer base; the dbname constructor only hands its argument to that base.
    /// </summary>
    public class StockTransferDal : StockTransfer
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public StockTransferDal()
        {
        }

        /// <summary>
        /// 库存调拨单构造函数
        /// </summary>
        /// <param name="dbname"></param>
        public StockTransferDal(string dbname)
            : base(dbname)
        {
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
            // a'b becomes a''b; null stays null, and string.Format or concatenation then renders
            // it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 作废(有入库)日常调拨
        /// </summary>
        /// <param name="stockTransferModel"></param>
        /// <returns></returns>
        public int InvalidStockTransfer(Model.StockTransfer stockTransferModel)
        {
            // Invalidates a pending transfer (State 0). It removes each Qty from the destination
            // room's InTransitQty and credits it back to the source room's FactQty with a stock
            // record per line. It then sets the outbound bill to status 3 and moves the header to
            // State 2 with the caller's new inbound number. Codes: 1 success, 80 in-transit step
            // failed, 70 source room has no Stock row for a product, 60 outbound bill or header
            // update failed, -1 exception.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                // All writes below join this transaction; a return that skips Rollback is still
                // undone, because disposing an uncommitted SqlTransaction rolls it back.
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The stored header and details are reloaded by Id rather than taken from
                        // the caller; only Id, InStockNo, LastUpdate and LastUpdateTime come from
                        // stockTransferModel.
                        DataTable masterTable = GetList(1, "*", string.Format("Id='{0}'", stockTransferModel.Id), "CreateTime desc");
                        DataTable detailTable = new StockTransferDetailDal().GetList(string.Format("StockTransferId='{0}'", stockTransferModel.Id));
                        // When no header row matches, null is handed to DataRowToModel; a null
                        // model would make the in-transit step throw, ending in the catch with -1.
                        Model.StockTransfer masterModel = DataTableHelper.DataRowToModel<Model.StockTransfer>(masterTable != null && masterTable.Rows.Count > 0 ? masterTable.Rows[0] : null);
                        IList<Model.StockTransferDetail> listDetail = DataTableHelper.DataTableToList<Model.StockTransferDetail>(detailTable);
                        //减少在途库存
                        if (!InTransitQtyOperate(trans, masterModel, listDetail, 0))
                        {
                            // Reached when the destination room id is empty or a Stock update for
                            // a detail line changes no row.
                            return 80;
                        }

                        #region 记录库存
                        {
                            // Points the destination at the source room so the stock records below
                            // are logged against the room the goods return to. This must follow
                            // the in-transit step, which reads InStockRoomId and would otherwise
                            // decrement the wrong room.
                            masterModel.InStockRoomId = masterModel.OutStockRoomId;
                            masterModel.InStockNo = stockTransferModel.InStockNo; //注意：更新为新的入库单号
                            StockRecordDal stockRecordDal = new StockRecordDal();
                            // For each line a type 11 stock record is written, then Qty is added
                            // back to the source room's FactQty. Example: FactQty 20 and Qty 5
                            // give 25; a NULL FactQty counts as 0 through ISNULL.
                            foreach (Model.StockTransferDetail detail in listDetail)
                            {
                                Model.StockRecord record = new Model.StockRecord();
                                record.Id = GetRandomId.CreateModelId();
                                record.ManufacturersId = masterModel.CustomerId;
                                record.CustomerId = masterModel.CustomerId;
                                record.CreateTime = DateTime.Now;
                                record.ProductId = detail.ProductId;
                                record.StockRoomId = masterModel.InStockRoomId;
                                record.StockQty = detail.Qty;
                                // OldStockQty is recorded as zero rather than read from the Stock
                                // row.
                                record.OldStockQty = decimal.Zero;
                                record.Type = 11; //调拨单入库
                                record.Remark = "库存调拨单作废入库";
                                record.Source = 2; //操作源：PC端
                                record.Creater = masterModel.LastUpdate;
                                // A failed stock record insert is only logged; the loop continues
                                // and the transaction can still commit.
                                if (!stockRecordDal.InsertStockRecord(trans, record, "+"))
                                {
                                    ExceptionHandler.HandleException(string.Format("调拨单作废入库，记录库存失败。调拨单号：【{0}】，商品名称：【{1}】，入库数量：【{2}】", masterModel.StockTransferNo, detail.ProductName, record.StockQty));
                                }
                                SqlParameter[] parameters = {
                                    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier) { Value = masterModel.ManufacturersId },
                                    new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier) { Value = masterModel.CustomerId },
                                    new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier) { Value = masterModel.OutStockRoomId },
                                    new SqlParameter("@ProductId", SqlDbType.BigInt) { Value = detail.ProductId },
                                    new SqlParameter("@FactQty", SqlDbType.Decimal) { Value = detail.Qty },
                                    new SqlParameter("@UpdateTime", SqlDbType.DateTime) { Value = DateTime.Now }};
                                // This update has no lower bound and no insert branch, so it fails
                                // with 70 only when the source room has no Stock row for this
                                // manufacturer, customer and product.
                                if (ExecuteSqlTran(trans, "update Stock set FactQty = (ISNULL(FactQty,0))+(@FactQty), UpdateTime = @UpdateTime where ManufacturersId = @ManufacturersId and CustomerId = @CustomerId and RoomId = @RoomId and ProductId = @ProductId", parameters) < 1)
                                {
                                    trans.Rollback();
                                    return 70;
                                }
                            }
                        }
                        #endregion
                        // Sets every StockOut row whose BillNo equals the transfer's OutStockNo to
                        // status 3; when none matches, everything above is rolled back with 60.
                        if (!InvalidOutboundOrder(trans, masterModel))
                        {
                            trans.Rollback();
                            return 60;
                        }
                        // The [State]=0 condition keeps a transfer that is already approved (1) or
                        // invalidated (2) from being processed again; if Update reports false, all
                        // stock changes above are rolled back. LastUpdateTime is written as
                        // yyyy-MM-dd HH:mm:ss.
                        if (!Update(string.Format("State={0},LastUpdate='{1}',LastUpdateTime='{2}',InStockNo='" + EscapeSql(stockTransferModel.InStockNo) + "'", 2, EscapeSql(stockTransferModel.LastUpdate), stockTransferModel.LastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss")), string.Format("Id='{0}' and [State]={1}", stockTransferModel.Id, 0), trans))
                        {
                            trans.Rollback();
                            return 60;
                        }
                        trans.Commit();
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        // The error is logged before the rollback and reported as -1.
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
        /// 库存调拨审核
        /// </summary>
        /// <param name="stockTransferModel"></param>
        /// <returns></returns>
        public int StockTransferCheck(Model.StockTransfer stockTransferModel)
        {
            // Approves a pending transfer. It writes an inbound bill for the destination room,
            // adds each Qty to that room's FactQty and removes the same Qty from its InTransitQty.
            // It then moves the header from State 0 to 1 with the verifier and the caller's
            // inbound number. Codes: 1 success, 50 inbound bill failed, 70 stock credit failed, 80
            // in-transit step failed, 40 header update reported false, -1 exception.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                // The inbound bill, the quantity changes and the state change share this
                // transaction; the early return with 50 skips Rollback but is still undone when
                // the uncommitted transaction is disposed.
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        DataTable masterTable = GetList(1, "*", string.Format("Id='{0}'", stockTransferModel.Id), "CreateTime desc");
                        DataTable detailTable = new StockTransferDetailDal().GetList(string.Format("StockTransferId='{0}'", stockTransferModel.Id));
                        Model.StockTransfer masterModel = DataTableHelper.DataRowToModel<Model.StockTransfer>(masterTable != null && masterTable.Rows.Count > 0 ? masterTable.Rows[0] : null);
                        IList<Model.StockTransferDetail> listDetail = DataTableHelper.DataTableToList<Model.StockTransferDetail>(detailTable);

                        //增加库存入库单
                        masterModel.InStockNo = stockTransferModel.InStockNo;
                        // AddInboundOrder reads masterModel.InStockNo, so the caller's inbound
                        // number is copied onto the reloaded header first; if the lookup produced
                        // a null header, that copy throws and the catch returns -1.
                        if (!AddInboundOrder(trans, masterModel, listDetail))
                        {
                            return 50;
                        }
                        //增加库存数量及调拨记录
                        if (!AddStockQuantity(trans, masterModel, listDetail))
                        {
                            // Reached when a destination Stock row is missing, because
                            // AddStockQuantity only updates and never inserts; the row normally
                            // exists because saving ran InTransitQtyOperate with type 1, which
                            // inserts it when absent.
                            trans.Rollback();
                            return 70;
                        }
                        //减少在途库存
                        if (!InTransitQtyOperate(trans, masterModel, listDetail, 0))
                        {
                            // Type 0 cancels the in-transit amount added at save time; example:
                            // InTransitQty 5 with Qty 5 goes back to 0.
                            trans.Rollback();
                            return 80;
                        }
                        // The [State]=0 guard stops a second approval of the same transfer; a
                        // false result rolls back the inbound bill and every quantity change.
                        // VerifierDateTime is written as yyyy-MM-dd HH:mm:ss.
                        if (!Update(string.Format("State={0},Verifier='{1}',VerifierDateTime='{2}'" + ",InStockNo='" + EscapeSql(stockTransferModel.InStockNo) + "'", 1, EscapeSql(stockTransferModel.Verifier), stockTransferModel.VerifierDateTime.ToString("yyyy-MM-dd HH:mm:ss")), string.Format("Id='{0}' and [State]={1}", stockTransferModel.Id, 0), trans))
                        {
                            trans.Rollback();
                            return 40;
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
        /// 反审核
        /// </summary>
        /// <param name="id"></param>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public int StockTransferCheckCancel(long id, string userAccount)
        {
            // Reverses an approval. It marks the generated inbound bill BillStatusId 3, adds each
            // Qty back to the destination room's InTransitQty and deducts it from that room's
            // FactQty. It then returns the header from State 1 to 0 with userAccount as verifier.
            // Codes: 1 success, 50 inbound bill update false, 80 in-transit step failed, 70
            // destination stock short or missing, 40 header update false, -1 exception.
            StockInDal stockIn1Dal = new StockInDal();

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
                        DataTable masterTable = GetList(string.Format("Id='{0}'", id));
                        DataTable detailTable = new StockTransferDetailDal().GetList(string.Format("StockTransferId='{0}'", id));
                        Model.StockTransfer masterModel = DataTableHelper.DataRowToModel<Model.StockTransfer>(masterTable != null && masterTable.Rows.Count > 0 ? masterTable.Rows[0] : null);
                        IList<Model.StockTransferDetail> listDetail = DataTableHelper.DataTableToList<Model.StockTransferDetail>(detailTable);
                        //设置入库单已经作废
                        if (!stockIn1Dal.Update("BillStatusId=3", string.Format("BillNo='{0}' AND ManufacturersId='{1}' AND CustomerId='{2}'", masterModel.InStockNo, masterModel.ManufacturersId,masterModel.CustomerId), trans))
                        {
                            // The inbound bill is matched by InStockNo together with the
                            // manufacturer and customer; nothing has been changed yet when this
                            // fails.
                            trans.Rollback();
                            return 50;
                        }

                        //恢复在途库存
                        if (!InTransitQtyOperate(trans, masterModel, listDetail, 1))
                        {
                            trans.Rollback();
                            return 80;
                        }
                        //减少调入仓库的库存数量
                        masterModel.OutStockRoomId = masterModel.InStockRoomId;
                        // OutStockRoomId was reassigned to InStockRoomId just above because
                        // ReduceStockQuantity always deducts from OutStockRoomId. Its non-negative
                        // check then fails the reversal with 70 if the destination room no longer
                        // holds the full amount, e.g. FactQty 3 against Qty 5. ToList converts the
                        // IList into the List this helper takes.
                        if (!ReduceStockQuantity(trans, masterModel, listDetail.ToList()))
                        {
                            trans.Rollback();
                            return 70;
                        }
                        // [State]=1 limits the reversal to approved transfers; VerifierDateTime is
                        // taken from DateTime.Now in its default string form.
                        if (!Update(string.Format("State={0},Verifier='{1}',VerifierDateTime='{2}'", 0, EscapeSql(userAccount), DateTime.Now), string.Format("Id='{0}' and [State]={1}", id, 1), trans))
                        {
                            trans.Rollback();
                            return 40;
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
                }
            }
        }

        /// <summary>
        /// 保存新增的调拨单
        /// </summary>
        /// <param name="masterModel"></param>
        /// <param name="listDetail"></param>
        /// <returns></returns>
        public int SaveAddStockTransfer(Model.StockTransfer masterModel, List<Model.StockTransferDetail> listDetail)
        {
            // Creates a transfer and ships it at once. It inserts the header, adds each Qty to the
            // destination room's InTransitQty, deducts it from the source room's FactQty, writes
            // an outbound bill and finally inserts the detail rows. Codes: 1 success, 0 header
            // insert failed, 80 in-transit step failed (including an empty destination id), 10
            // source stock short or missing, 20 outbound bill failed, 30 detail insert failed, -1
            // exception.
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
                        if (!Add(masterModel, trans))
                        {
                            return 0;
                        }

                        //增加在途库存
                        if (!InTransitQtyOperate(trans, masterModel, listDetail, 1))
                        {
                            // Type 1 inserts a destination Stock row with InTransitQty equal to
                            // Qty when none exists; approval later updates that row.
                            trans.Rollback();
                            return 80;
                        }
                        //减少库存数量及调拨记录
                        if (!ReduceStockQuantity(trans, masterModel, listDetail))
                        {
                            trans.Rollback();
                            // ReduceStockQuantity will not take FactQty below zero: FactQty 4 and
                            // Qty 6 update no row, so everything, header included, is rolled back
                            // with 10.
                            return 10;
                        }
                        //增加库存出库单
                        if (!AddOutboundOrder(trans, masterModel, listDetail))
                        {
                            trans.Rollback();
                            return 20;
                        }
                        // Detail rows go in last, after every stock effect succeeded; each line
                        // uses a new StockTransferDetailDal joined to the same transaction, and a
                        // failure rolls back all earlier work with 30.
                        foreach (Model.StockTransferDetail detail in listDetail)
                        {
                            if (!new StockTransferDetailDal().Add(detail, trans))
                            {
                                trans.Rollback();
                                return 30;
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
        /// 保存修改的调拨单
        /// </summary> 
        /// <param name="masterModel">调拨单</param>
        /// <param name="listDetail">调拨单明细</param>
        /// <returns></returns>
        public bool SaveUpdateStockTransfer(Model.StockTransfer masterModel, List<Model.StockTransferDetail> listDetail)
        {
            // Edits a saved transfer. It rewrites OutDateTime, OutStockRoomId, InStockRoomId,
            // Operator and Description, then deletes all detail rows of the transfer and inserts
            // listDetail in their place. In-transit quantities, stock levels and the outbound bill
            // written at save time are not touched here. It returns false on the first failure;
            // with an empty listDetail it commits the header change and leaves no detail rows.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    bool result = false;
                    try
                    {
                        // No State condition is applied, so the header is rewritten whatever state
                        // the transfer is in.
                        result = Update(string.Format("OutDateTime='{0}',OutStockRoomId='{1}',InStockRoomId='{2}',Operator='{3}',Description='{4}'", masterModel.OutDateTime, masterModel.OutStockRoomId, masterModel.InStockRoomId, EscapeSql(masterModel.Operator), EscapeSql(masterModel.Description)), string.Format("Id={0}", masterModel.Id), trans);
                        if (!result)
                        {
                            // This return skips Rollback; disposing the uncommitted transaction
                            // undoes it.
                            return result;
                        }
                        //增减临时记录
                        StockTransferDetailDal detailDal = new StockTransferDetailDal();
                        // The delete result is not checked, so a transfer that had no detail rows
                        // is handled the same as one that had some.
                        detailDal.DeleteByWhere(string.Format("StockTransferId='{0}'", masterModel.Id), trans);

                        //循环增加调拨单明细
                        foreach (Model.StockTransferDetail detail in listDetail)
                        {
                            result = detailDal.Add(detail, trans);
                            if (!result)
                            {
                                trans.Rollback();
                                return result;
                            }
                        }
                        trans.Commit();
                        return result;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return false;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 出库时更新原仓库的数量
        /// </summary>
        /// <param name="trans">执行的事务</param>
        /// <param name="masterModel">调拨单主表的实体</param>
        /// <param name="listDetail">调拨单明细的表的实体</param>
        /// <returns></returns>
        private bool ReduceStockQuantity(SqlTransaction trans, Model.StockTransfer masterModel, List<Model.StockTransferDetail> listDetail)
        {
            // Deducts each Qty from OutStockRoomId's FactQty for the header's manufacturer and
            // customer. The WHERE clause blocks negative stock: FactQty 10 and Qty 12 give -2, so
            // no row matches and false is returned; a missing Stock row fails the same way. The
            // reversal path reassigns OutStockRoomId to pick the destination room. Exceptions are
            // rethrown so the caller's catch rolls back.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Stock set ");
            strSql.Append(" FactQty = (ISNULL(FactQty,0))-(@FactQty) , ");
            strSql.Append(" UpdateTime = @UpdateTime ");
            strSql.Append(" where ");
            strSql.Append(" ManufacturersId = @ManufacturersId and CustomerId = @CustomerId and RoomId = @RoomId and ProductId = @ProductId and ((ISNULL(FactQty,0))-(@FactQty))>=0");
            try
            {
                StockRecordDal stockRecordDal = new StockRecordDal();
                foreach (Model.StockTransferDetail model in listDetail)
                {
                    SqlParameter[] parameters = {
					            new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
					            new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier),
					            new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier),
					            new SqlParameter("@ProductId", SqlDbType.BigInt),
					            new SqlParameter("@FactQty", SqlDbType.Decimal),
                                new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
                    parameters[0].Value = masterModel.ManufacturersId;
                    parameters[1].Value = masterModel.CustomerId;
                    parameters[2].Value = masterModel.OutStockRoomId;
                    parameters[3].Value = model.ProductId;
                    parameters[4].Value = model.Qty;
                    parameters[5].Value = DateTime.Now;

                    #region 记录库存
                    {
                        // The type 12 stock record is written with trans before the quantity
                        // update, so a line that then fails leaves its record only inside the
                        // transaction the caller rolls back.
                        Model.StockRecord record = new Model.StockRecord();
                        record.Id = GetRandomId.CreateModelId();
                        record.ManufacturersId = masterModel.CustomerId;
                        record.CustomerId = masterModel.CustomerId;
                        record.CreateTime = DateTime.Now;
                        record.ProductId = model.ProductId;
                        record.StockRoomId = masterModel.OutStockRoomId;
                        record.StockQty = model.Qty;
                        record.OldStockQty = decimal.Zero;
                        record.Type = 12; //调拨单出库
                        record.Remark = "库存调拨单出库";
                        record.Source = 2; //操作源：PC端
                        record.Creater = "系统生成";
                        // An insert failure is only logged; the deduction still goes ahead.
                        if (!stockRecordDal.InsertStockRecord(trans, record, "-"))
                        {
                            ExceptionHandler.HandleException(string.Format("调拨单出库，记录库存失败。调拨单号：【{0}】，商品名称：【{1}】，出库数量：【{2}】", masterModel.StockTransferNo, model.ProductName, record.StockQty));
                        }
                    }
                    #endregion

                    // Fewer than one affected row means short or missing stock; the loop stops at
                    // the first such line, leaving earlier lines' updates to the caller's
                    // rollback.
                    if (ExecuteSqlTran(trans, strSql.ToString(), parameters) < 1)
                    {
                        return false;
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
        /// 入库时更新仓库的数量
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="masterModel"></param>
        /// <param name="listDetail"></param>
        /// <returns></returns>
        private bool AddStockQuantity(SqlTransaction trans, Model.StockTransfer masterModel, IList<Model.StockTransferDetail> listDetail)
        {

            // Adds each Qty to InStockRoomId's FactQty, writing a type 11 stock record per line
            // before the update. With no lower bound and no insert branch, it returns false only
            // when the destination room lacks a Stock row for the product; a NULL FactQty counts
            // as 0, so NULL plus 4 gives 4.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Stock set ");
            strSql.Append(" FactQty = (ISNULL(FactQty,0))+(@FactQty) , ");
            strSql.Append(" UpdateTime = @UpdateTime ");
            strSql.Append(" where ");
            strSql.Append(" ManufacturersId = @ManufacturersId and CustomerId = @CustomerId and RoomId = @RoomId and ProductId = @ProductId");
            try
            {
                StockRecordDal stockRecordDal = new StockRecordDal();
                foreach (Model.StockTransferDetail model in listDetail)
                {
                    SqlParameter[] parameters = {
					            new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
					            new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier),
					            new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier),
					            new SqlParameter("@ProductId", SqlDbType.BigInt),
					            new SqlParameter("@FactQty", SqlDbType.Decimal),
                                 new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
                    parameters[0].Value = masterModel.ManufacturersId;
                    parameters[1].Value = masterModel.CustomerId;
                    parameters[2].Value = masterModel.InStockRoomId;
                    parameters[3].Value = model.ProductId;
                    parameters[4].Value = model.Qty;
                    parameters[5].Value = DateTime.Now;

                    #region 记录库存
                    {
                        Model.StockRecord record = new Model.StockRecord();
                        record.Id = GetRandomId.CreateModelId();
                        record.ManufacturersId = masterModel.CustomerId;
                        record.CustomerId = masterModel.CustomerId;
                        record.CreateTime = DateTime.Now;
                        record.ProductId = model.ProductId;
                        record.StockRoomId = masterModel.InStockRoomId;
                        record.StockQty = model.Qty;
                        record.OldStockQty = decimal.Zero;
                        record.Type = 11; //调拨单入库
                        record.Remark = "库存调拨单入库";
                        record.Source = 2; //操作源：PC端
                        record.Creater = "系统生成";
                        if (!stockRecordDal.InsertStockRecord(trans, record, "+"))
                        {
                            ExceptionHandler.HandleException(string.Format("调拨单入库，记录库存失败。调拨单号：【{0}】，商品名称：【{1}】，入库数量：【{2}】", masterModel.StockTransferNo, model.ProductName, record.StockQty));
                        }
                    }
                    #endregion
                    // Stops at the first line whose Stock row is missing.
                    if (ExecuteSqlTran(trans, strSql.ToString(), parameters) < 1)
                    {
                        return false;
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
        /// 操作仓库的在途库存
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="masterModel"></param>
        /// <param name="listDetail"></param>
        /// <param name="type">0=减少在途，1=增加在途</param>
        private bool InTransitQtyOperate(SqlTransaction trans, Model.StockTransfer masterModel, IList<Model.StockTransferDetail> listDetail, int type)
        {
            // An empty destination id fails before any SQL runs; every caller reports this false
            // as code 80.
            if (masterModel.InStockRoomId == System.Guid.Empty)
            {
                return false;
            }
            // One batch per line: if a destination Stock row exists, its InTransitQty moves by Qty
            // (type 0 subtracts, type 1 adds, NULL counts as 0); otherwise a row is inserted with
            // InTransitQty equal to Qty, whatever the type. Example: type 0 on 8 with Qty 3 leaves
            // 5; type 0 with no row inserts 3. Any other type updates only UpdateTime.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" if exists(select 1 from Stock where ManufacturersId = @ManufacturersId and CustomerId = @CustomerId and RoomId = @RoomId and ProductId = @ProductId) ");
            strSql.Append(" begin ");
            strSql.Append(" update Stock set ");
            if (type == 0)
            {
                strSql.Append(" InTransitQty = (ISNULL(InTransitQty,0))-(@FactQty), ");
            }
            if (type == 1)
            {
                strSql.Append(" InTransitQty = (ISNULL(InTransitQty,0))+(@FactQty), ");
            }
            strSql.Append(" UpdateTime = @UpdateTime ");
            strSql.Append(" where ");
            strSql.Append(" ManufacturersId = @ManufacturersId and CustomerId = @CustomerId and RoomId = @RoomId and ProductId = @ProductId ");
            strSql.Append(" end ");
            strSql.Append(" else ");
            strSql.Append(" begin ");
            // The inserted row gets a NEWID() key, State 1, Release 1 and a fixed remark; FactQty
            // is left unset, which AddStockQuantity's ISNULL treats as 0.
            strSql.Append(" INSERT INTO Stock(Id, ManufacturersId, CustomerId, RoomId, ProductId, InTransitQty, State, Release,Remark) VALUES(NEWID(), @ManufacturersId, @CustomerId, @RoomId, @ProductId, @FactQty, 1, 1,'库存调拨单生成的库存仓库') ");
            strSql.Append(" end ");
            try
            {
                foreach (Model.StockTransferDetail model in listDetail)
                {
                    SqlParameter[] parameters = {
					            new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
					            new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier),
					            new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier),
					            new SqlParameter("@ProductId", SqlDbType.BigInt),
					            new SqlParameter("@FactQty", SqlDbType.Decimal),
                                new SqlParameter("@UpdateTime",SqlDbType.DateTime)};
                    parameters[0].Value = masterModel.ManufacturersId;
                    parameters[1].Value = masterModel.CustomerId;
                    parameters[2].Value = masterModel.InStockRoomId;
                    parameters[3].Value = model.ProductId;
                    parameters[4].Value = model.Qty;
                    parameters[5].Value = DateTime.Now;
                    // A count below one stops the loop with false.
                    if (ExecuteSqlTran(trans, strSql.ToString(), parameters) < 1)
                    {
                        return false;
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
        /// 增加出库单
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="masterModel"></param>
        /// <param name="listDetail"></param>
        /// <returns></returns>
        private bool AddOutboundOrder(SqlTransaction trans, Model.StockTransfer masterModel, List<Model.StockTransferDetail> listDetail)
        {
            // Writes an outbound bill header for the source room under the transfer's OutStockNo,
            // then one bill line per detail. The same new Guid is both the header's Id and BillId
            // and links the lines to it. It returns false at the first failed insert and true
            // otherwise, including an empty listDetail.
            try
            {
                StockOutDal stockoutDal = new StockOutDal();
                StockOutDetailDal stockoutDetailDal = new StockOutDetailDal();
                //新增单据
                Guid billId = System.Guid.NewGuid();
                bool result = stockoutDal.Add(new Model.StockOut()
                {
                    Id = billId,
                    ManufacturersId = masterModel.ManufacturersId,
                    CustomerId = masterModel.CustomerId,
                    BillId = billId,
                    BillDate = System.DateTime.Now,
                    BillNo = masterModel.OutStockNo,
                    BillStatusId = 2, //已签收
                    BillTypeId = 2, //单据类型为正常采购单
                    RoomId = masterModel.OutStockRoomId,
                    CreateMan = "系统生成",
                    CreateTime = System.DateTime.Now,
                    Remark = "库存调拨，系统自动生成的出库单！",
                    Release = true
                }, trans);
                if (!result)
                {
                    return result;
                }
                //新增明细
                foreach (Model.StockTransferDetail detail in listDetail)
                {
                    // RowNo is IndexOf plus one, so the third detail gets 3; IndexOf returns the
                    // first equal element, so a list holding the same detail twice gives both
                    // lines the same number.
                    result = stockoutDetailDal.Add(new Model.StockOutDetail()
                    {
                        Id = System.Guid.NewGuid(),
                        BillId = billId,
                        RowNo = listDetail.IndexOf(detail) + 1,
                        RoomId = masterModel.OutStockRoomId,
                        ProductId = detail.ProductId,
                        Qty = detail.Qty,
                        Remark = detail.Description
                    }, trans);
                    if (!result)
                    {
                        return result;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 增加入库单
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="masterModel"></param>
        /// <param name="listDetail"></param>
        /// <returns></returns>
        private bool AddInboundOrder(SqlTransaction trans, Model.StockTransfer masterModel, IList<Model.StockTransferDetail> listDetail)
        {
            // Mirrors the outbound bill writer for the destination room and InStockNo; a null
            // header or detail list returns false, which the approval path reports as 50.
            try
            {
                if (masterModel == null || listDetail == null)
                {
                    return false;
                }
                StockInDal stockInDal = new StockInDal();
                StockInDetailDal stockInDetailDal = new StockInDetailDal();
                //新增单据
                Guid billId = System.Guid.NewGuid();
                bool result = stockInDal.Add(new Model.StockIn()
                {
                    Id = billId,
                    ManufacturersId = masterModel.ManufacturersId,
                    CustomerId = masterModel.CustomerId,
                    BillId = billId,
                    BillDate = System.DateTime.Now,
                    BillNo = masterModel.InStockNo,
                    BillStatusId = 2, //已签收
                    BillTypeId = 2, //单据类型为正常采购单
                    RoomId = masterModel.InStockRoomId,
                    CreateMan = "系统生成",
                    CreateTime = System.DateTime.Now,
                    Remark = "库存调拨，系统自动生成的入库单！",
                    Release = true
                }, trans);
                if (!result)
                {
                    return result;
                }
                //新增明细
                foreach (Model.StockTransferDetail detail in listDetail)
                {
                    result = stockInDetailDal.Add(new Model.StockInDetail()
                    {
                        Id = System.Guid.NewGuid(),
                        BillId = billId,
                        RowNo = listDetail.IndexOf(detail) + 1,
                        RoomId = masterModel.InStockRoomId,
                        ProductId = detail.ProductId,
                        Qty = detail.Qty,
                        Remark = detail.Description
                    }, trans);
                    if (!result)
                    {
                        return result;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将出库单作废
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="masterModel"></param>
        /// <returns></returns>
        private bool InvalidOutboundOrder(SqlTransaction trans, Model.StockTransfer masterModel)
        {
            try
            {
                // Matches StockOut on BillNo alone, without manufacturer or customer, and sets
                // BillStatusId 3 on every match; true when at least one row changed. BillNo is
                // sent as VarChar(50).
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update StockOut set ");
                strSql.Append(" BillStatusId = @BillStatusId ");
                strSql.Append(" where ");
                strSql.Append(" BillNo = @BillNo ");
                SqlParameter[] parameters = {
					            new SqlParameter("@BillNo", SqlDbType.VarChar,50),
					            new SqlParameter("@BillStatusId", SqlDbType.Int,4)};
                parameters[0].Value = masterModel.OutStockNo;
                parameters[1].Value = 3;
                if (ExecuteSqlTran(trans, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the header by id, then its detail rows, in one transaction. Both deletes must
        /// affect rows or everything is rolled back and false returned, so a transfer without
        /// detail rows cannot be deleted. Exceptions are logged and reported as false.
        /// </summary>
        public bool DeleteStockTransfer(long id)
        {
            StockTransferDetail stockTransfetDetialDal = new StockTransferDetail();
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        //删除此条数据
                        if (!Delete(id, trans))
                        {
                            trans.Rollback();
                            return false;
                        }

                        // The details are deleted through a StockTransferDetail instance; a zero
                        // count also undoes the header delete.
                        if (stockTransfetDetialDal.DeleteByWhere(string.Format("StockTransferId={0}", id), trans) == 0)
                        {
                            trans.Rollback();
                            return false;
                        }
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }
    }
}
