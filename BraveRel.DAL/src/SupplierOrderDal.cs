/*
 * Reads and writes supplier purchase orders on top of the inherited SupplierOrder data layer. List
 * queries go through stored procedures, views and the pager helper, while saving, deleting and
 * cancelling orders run their steps inside one SqlTransaction opened on ConnectionString. Each
 * write method builds its sibling data objects (order details, stock, stock-in, supplier
 * stock-out, stock records) from the same _dbName and passes them the shared transaction, so one
 * Commit or Rollback covers the order header, its detail rows and any stock changes.
 * Caller-supplied filter strings pass through SQLHelper.whereSQLFilterKeyWord before they are
 * placed in SQL. Query methods catch exceptions, hand them to ExceptionHandler and return null, an
 * empty table or an empty string instead of throwing, and write methods report success as a bool.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:SupplierOrder
    /// </summary>
    public class SupplierOrderDal : SupplierOrder
    {

        /// <summary>
        /// Database key handed to every sibling data object created in the write methods; it is
        /// empty when the object is built with the parameterless constructor.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Order-detail data object, recreated from _dbName at the start of each transactional
        /// method that uses it rather than once in the constructors.
        /// </summary>
        private SupplierOrderDetail supOrderDetail;


        public SupplierOrderDal()
        {
            _dbName = "";
        }

        public SupplierOrderDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        #region  ExtensionMethod

        #region 供应商订货单--供应商列表

        /// <summary>
        /// 查询供应商销售产品列表
        /// </summary>
        /// <param name="AffidataId">帮扶主体</param>
        /// <param name="SupplierId">供应商ID，传空是查询全部；否则查询某供应商</param>
        /// <param name="FeedbackState">反馈状态</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pageIndex">当前页面</param>
        /// <param name="Counts">总数</param>
        public DataSet GetSupplierPurchaseList(Guid AffidataId, Guid SupplierId, int FeedbackState,
            string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            // Counts is assigned before the try so the out parameter already has a value when an
            // exception sends control to the catch and null is returned.
            Counts = 0;
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Values are assigned by index below, so index 5 is @PageIndex and index 6 is
                // @PageSize, even though the method signature lists pageSize before pageIndex.
                SqlParameter[] _procPara ={   new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                                        new SqlParameter("@SupplierId",SqlDbType.VarChar,100),
                                        new SqlParameter("@FeedbackState",SqlDbType.Int),
                                        new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                                        new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
                                        new SqlParameter("@PageIndex",SqlDbType.Int),
                                        new SqlParameter("@PageSize",SqlDbType.Int),
                                        new SqlParameter("@Counts",SqlDbType.Int)};

                _procPara[0].Value = AffidataId.ToString();
                // Guid.Empty becomes an empty string rather than the zero-GUID text, so the
                // procedure receives the empty value that the SupplierId parameter note describes.
                _procPara[1].Value = SupplierId == Guid.Empty ? "" : SupplierId.ToString();
                _procPara[2].Value = FeedbackState;
                _procPara[3].Value = strWhere;
                _procPara[4].Value = orderBy;
                _procPara[5].Value = pageIndex;
                _procPara[6].Value = pageSize;
                // @Counts gets no input value; it is marked Output so the procedure can return the
                // total across all pages.
                _procPara[7].Direction = ParameterDirection.Output;

                string procName = "Proc_Supplier_OrderPurchase";

                return this.RunProcedure(procName, _procPara, "ds", out Counts);

            }
            catch (Exception ex)
            {
                // Errors are logged, and the caller gets a null DataSet with Counts still 0.
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        #endregion

        #region 发货与采购

        /// <summary>
        /// 保存采购订单
        /// </summary>
        /// <param name="list">供应商列表</param>
        public bool SavePurchaseShipment(List<Model.SupplierOrder> list)
        {
            // Detail rows are written through a new SupplierOrderDetail built from _dbName, on the
            // same transaction as the header.
            supOrderDetail = new SupplierOrderDetail(_dbName);
            StockSettingDal stock = new StockSettingDal(_dbName);
            bool isSuccess = false;
            // One connection and one transaction cover the whole list. If any order, detail or
            // stock update throws, the rollback also undoes every order written earlier in the
            // loop.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (Model.SupplierOrder supOrder in list)
                        {
                            // An order flagged IsToCancel is only updated from the model as passed
                            // in: no details are added and no StockSetting quantity changes.
                            if (supOrder.IsToCancel)  //取消订单
                            {
                                Update(supOrder, tran);
                            }
                            else
                            {

                                // For a new order the header is added first, then each detail row,
                                // and for each detail the stock line is raised by its OrderCount.
                                Add(supOrder, tran);
                                // The loop variable reuses the field's name, so the field has to
                                // be reached as this.supOrderDetail on the next line.
                                foreach (Model.SupplierOrderDetail supOrderDetail in supOrder.DetailList)
                                {
                                    // Both calls share tran. supOrder.SupplierId is passed as the
                                    // affidataId argument, so the StockSetting row is keyed by a
                                    // CustomerId equal to the supplier's id, and Guid.Empty goes
                                    // in as roomId.
                                    this.supOrderDetail.Add(supOrderDetail, tran);

                                    //供应商订货单
                                    UpdateStockOrder(supOrder.ManufacturersId,
                                        supOrder.SupplierId, supOrderDetail.ProductId,
                                        supOrderDetail.OrderCount, Guid.Empty, tran);
                                }

                            }


                        }
                        // The commit runs only after every order in the list went through, and
                        // isSuccess stays false on any exception.
                        tran.Commit();
                        isSuccess = true;

                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }


            }
            return isSuccess;
        }

        /// <summary>
        /// 供应商配货库存更新
        /// </summary>
        private bool UpdateStockOrder(Guid manufacturersId, Guid affidataId, long productId, decimal qty, Guid roomId, SqlTransaction tran)
        {
            // Builds a single T-SQL batch that either adds qty to the existing StockSetting row
            // for this customer and product or inserts a new one. One round trip on the caller's
            // transaction handles both cases.
            StringBuilder strSql = new StringBuilder();

            strSql.Append(string.Format("IF EXISTS(SELECT Id FROM StockSetting WHERE CustomerId='{0}' AND ProductId={1})",
                                        affidataId, productId));
            // ISNULL treats a missing StockQty as 0. A row with NULL stock that receives qty 5
            // ends at 5, and a row holding 12 ends at 17.
            strSql.Append(string.Format(" UPDATE StockSetting SET StockQty=ISNULL(StockQty,0)+{0} WHERE CustomerId='{1}' AND ProductId={2}",
                            qty, affidataId, productId));
            strSql.Append(" ELSE ");
            // A new row starts with StockQty equal to qty and with FactQty, Lower, Upper and safe
            // set to 0. Type and Release are both written as 1, and both timestamps come from
            // GETDATE().
            strSql.Append(string.Format(" INSERT INTO StockSetting(Id,ManufacturersId,CustomerId,ProductId,StockQty,FactQty,Lower,Upper,safe,CreateTime,UpdateTime,Type,Release) \r\n                       VALUES(NEWID(),'{0}','{1}',{2},{3},0,0,0,0,GETDATE(),GETDATE(),1,1) ", manufacturersId, affidataId, productId, qty));

            // Returns true when ExecuteSqlTran reports a count above zero for the batch.
            return ExecuteSqlTran(tran, strSql.ToString()) > 0;
        }

        #endregion

        #region 供应商订单查看

        #region 查询供应商订单

        /// <summary>
        /// 查询供应商订单列表
        /// </summary>
        /// <param name="AffidataId">帮扶主体</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pageIndex">当前页面</param>
        /// <param name="Counts">总数</param>
        public DataSet GetSupplierOrderList(Guid AffidataId,
            string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            Counts = 0;
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Same layout as the purchase-list call without the supplier and feedback filters.
                // Values are assigned by index, so @PageIndex is index 3 and @PageSize is index 4.
                SqlParameter[] _procPara ={   new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                                        new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                                        new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
                                        new SqlParameter("@PageIndex",SqlDbType.Int),
                                        new SqlParameter("@PageSize",SqlDbType.Int),
                                        new SqlParameter("@Counts",SqlDbType.Int)};

                _procPara[0].Value = AffidataId.ToString();
                _procPara[1].Value = strWhere;
                _procPara[2].Value = orderBy;
                _procPara[3].Value = pageIndex;
                _procPara[4].Value = pageSize;
                _procPara[5].Direction = ParameterDirection.Output;

                string procName = "Proc_Supplier_OrderList";

                // The total row count comes back through Counts, and on failure the catch below
                // returns null with Counts still 0.
                return this.RunProcedure(procName, _procPara, "ds", out Counts);

            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        #endregion

        #region 查询供应商订单列表

        /// <summary>
        /// 查询供应商订单列表(全部展示)
        /// </summary>
        public DataTable GetSupplierOrderList(string strWhere, string orderBy)
        {
            try
            {
                // Without a filter the whole view is read. strWhere is cleaned only when present
                // and is then appended after WHERE.
                string strSql = string.Format(@"select * from View_SupplierOrderList");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                    strSql += " WHERE " + strWhere;
                }
                if (!string.IsNullOrEmpty(orderBy))
                {
                    // orderBy is appended unchanged after ORDER BY and only when it is non-empty.
                    strSql += " ORDER BY " + orderBy;
                }
                return Query(strSql).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // On error this returns an empty DataTable instead of null, so callers can read
                // Rows directly; the paged overload below returns null instead.
                return new DataTable();
            }
        }

        /// <summary>
        /// 查询供应商订单列表(分页)
        /// </summary>
        public DataTable GetSupplierOrderList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Paging and the total count are handled by GetListByPager over the same view,
                // selecting all columns.
                return GetListByPager("View_SupplierOrderList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Counts must be assigned on this path for the out parameter. The result is null
                // here, unlike the unpaged overload.
                Counts = 0;
                return null;
            }

        }

        #endregion

        #region 应付账款列表

        public DataTable GetSupplierOrderPaymentSum(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Unlike the list methods, WHERE is always emitted here, so strWhere must be a
                // non-empty condition such as 1=1.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                //仅当前页有统计
                string subSql = @"SELECT ROW_NUMBER() OVER (ORDER BY SupplierId) RowNum,
                                SupplierId,ISNULL(SupplierName,'') SupplierName,ISNULL(SupplierLinkmanName,'') SupplierLinkmanName,
                                SUM(NewSumPrice) NewSumPrice,SUM(WaitCheckMoney) WaitCheckMoney,SUM(PayMoney) PayMoney
                                FROM View_SupplierOrderList
                                WHERE " + strWhere + @"
                                GROUP BY SupplierId,SupplierName,SupplierLinkmanName";
                // The grouped query becomes a derived table aliased temp, with one row per
                // supplier holding the summed NewSumPrice, WaitCheckMoney and PayMoney. RowNum,
                // from ROW_NUMBER over SupplierId, serves as the pager's sort key, and the outer
                // filter is 1=1 because filtering already happened inside. Example: three matching
                // orders for one supplier with NewSumPrice 100, 50 and 25 give a single row with
                // 175.
                return GetListByPager("(" + subSql + ")temp", "*", "1=1", "RowNum", pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取已验收的订单金额合计、待核对金额合计、已结算金额合计
        /// </summary>
        public Model.SupplierOrder GetSupplierOrderMoney(string strWhere)
        {
            Model.SupplierOrder moneyModel = null;
            try
            {
                // The three totals are summed over the whole filtered view with no grouping, so
                // the result describes all matching orders together.
                StringBuilder builder = new StringBuilder(@"SELECT SUM(NewSumPrice) NewSumPrice,SUM(WaitCheckMoney) WaitCheckMoney,SUM(PayMoney) PayMoney FROM [View_SupplierOrderList]");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                    builder.AppendFormat(" WHERE {0}", strWhere);
                }
                DataTable dt = Query(builder.ToString()).Tables[0];
                // An aggregate without GROUP BY returns one row even when no order matches, with
                // NULL in all three sums. This check therefore passes and the model is built from
                // that row.
                if (dt.Rows.Count > 0)
                {
                    moneyModel = DataTableHelper.DataRowToModel<Model.SupplierOrder>(dt.Rows[0]);
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // A query or mapping error yields null, the same value the method keeps if no row
                // is read.
                return null;
            }
            return moneyModel;
        }

        #endregion

        #endregion

        #region 订单详情列表

        /// <summary>
        /// 
        /// 订单详情列表
        /// </summary>
        /// <param name="strWhere">where条件</param>
        /// <param name="orderBy">排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetSupplierOrderDetailList(string strWhere, string orderBy)
        {
            try
            {
                // Same shape as the unpaged order list but over View_SupplierOrderDetail: the
                // filter is cleaned and added only when given, orderBy is appended unchanged, and
                // an empty DataTable is returned on error.
                string strSql = string.Format(@"select * from View_SupplierOrderDetail");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                    strSql += " WHERE " + strWhere;
                }
                if (!string.IsNullOrEmpty(orderBy))
                {
                    strSql += " ORDER BY " + orderBy;
                }
                return Query(strSql).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return new DataTable();
            }
        }

        #endregion

        #region 状态修改

        /// <summary>
        /// 局部状态
        /// </summary>
        /// <param name="orderState">4送达，8验收</param>
        public string GetPartName(long orderId, int orderState)
        {
            // The method returns this empty string when the function yields null or the query
            // throws, so callers never get an exception from this lookup.
            string name = "";
            try
            {
                StringBuilder builder = new StringBuilder();
                // The scalar function fun_CheckSupplierOrderStatePart receives the order id and
                // the state code as bare numbers. Both are integers, so they need no quoting.
                builder.AppendFormat(string.Format("select dbo.fun_CheckSupplierOrderStatePart({0},{1})", orderId, orderState), "");
                object obj = GetSingle(builder.ToString());
                if (obj != null)
                {
                    name = obj.ToString();
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
            }
            return name;
        }

        /// <summary>
        /// 删除订单（草稿）
        /// </summary>
        public bool DeleteOrder(List<long> idList)
        {
            supOrderDetail = new SupplierOrderDetail(_dbName);
            bool isSuccess = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // Each id removes its header and then every detail row whose
                        // SupplierOrderId matches, all on one transaction. A failure on any id
                        // also rolls back the deletes for earlier ids, and an empty list commits
                        // nothing and still returns true.
                        foreach (long id in idList)
                        {
                            //供应商订单
                            Delete(id, tran);
                            //供应商订单明细
                            supOrderDetail.DeleteByWhere(string.Format("SupplierOrderId={0}", id), tran);
                        }
                        tran.Commit();
                        isSuccess = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// 取消订单(已申请,不考虑入库/出库单)
        /// </summary>
        public bool CancelOrder(long orderId)
        {
            supOrderDetail = new SupplierOrderDetail(_dbName);
            bool isSuccess = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    // The header matched by Id gets FeedbackState set to FeedbackState.作废, and its
                    // details, matched by SupplierOrderId, get State set to
                    // SupplierOrderDetailState.作废. Both updates commit or roll back together, and
                    // no stock-in or stock-out bill is touched here.
                    try
                    {
                        //供应商订单
                        this.Update(string.Format("FeedbackState={0}", (int)EnumOrder.FeedbackState.作废),
                            string.Format("Id={0}", orderId), tran);
                        //供应商订单明细
                        supOrderDetail.Update(string.Format("State={0}", (int)EnumOrder.SupplierOrderDetailState.作废),
                            string.Format("SupplierOrderId={0}", orderId), tran);

                        tran.Commit();
                        isSuccess = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// 取消订单(取消已验收订单,已生成入库、出库单)
        /// </summary>
        public bool CancelOrder2(long orderId, List<Model.StockIn> stockInList, List<Model.StockInDetail> stockInDetailList, List<Model.SupplierStockOut> stockOutList, List<Model.SupplierStockOutDetail> stockOutDetailList)
        {
            supOrderDetail = new SupplierOrderDetail(_dbName);
            StockDal stockDal = new StockDal(_dbName);
            StockInDal stockInDal = new StockInDal(_dbName);
            StockRecordDal rdal = new StockRecordDal(_dbName);

            SupplierStockOutDal supStockOutDal = new SupplierStockOutDal(_dbName);
            SupplierStockRecordDal supStockRdal = new SupplierStockRecordDal(_dbName);

            // Every sibling data object above is built from the same _dbName and later receives
            // this method's shared tran.
            bool isSuccess = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    // Unlike CancelOrder, the header is matched by a quoted OrderId and the
                    // details by OrderId, so every row carrying this order number is voided before
                    // any bill is reversed. Because all steps share tran, a later rollback also
                    // undoes this voiding.
                    try
                    {
                        //供应商订单
                        this.Update(string.Format("FeedbackState={0}", (int)EnumOrder.FeedbackState.作废),
                            string.Format("OrderId='{0}'", orderId), tran);
                        //供应商订单明细
                        supOrderDetail.Update(string.Format("State={0}", (int)EnumOrder.SupplierOrderDetailState.作废),
                            string.Format("OrderId={0}", orderId), tran);

                        #region 门店入库单

                        // Every store stock-in bill in the list ends up cancelled, and only bills
                        // in the 已入库 status first get their stock reversed.
                        foreach (Model.StockIn sIn in stockInList)
                        {
                            //已入库的才冲减库存和记录，其余直接取消入库单
                            if (sIn.BillStatusId == (int)EnumStockIn.BillStatus.已入库)
                            {
                                // Details are picked from the flat stockInDetailList by BillId, so
                                // the caller can pass the details of several bills together.
                                List<Model.StockInDetail> newDetailList = stockInDetailList.Where(t => t.BillId == sIn.Id).ToList();
                                foreach (Model.StockInDetail detail in newDetailList)
                                {

                                    // Each detail produces a StockRecord of type 出库 carrying the
                                    // detail quantity, with a new id and OldStockQty 0. The record
                                    // is passed to InsertStockRecord with "-".
                                    Model.StockRecord model = new Model.StockRecord();
                                    model.Id = GetRandomId.CreateModelId();
                                    model.ManufacturersId = sIn.ManufacturersId;
                                    model.CustomerId = sIn.CustomerId;
                                    model.CreateTime = DateTime.Now;
                                    model.ProductId = detail.ProductId;
                                    model.StockRoomId = detail.RoomId;
                                    model.StockQty = detail.Qty;
                                    model.OldStockQty = decimal.Zero;
                                    model.Type = (int)EnumStockRecord.RecordType.出库;
                                    model.Remark = "订单作废出库";
                                    model.Source = (int)EnumStockRecord.RecordSource.手动操作;
                                    model.Creater = "系统生成";

                                    //插入库存记录
                                    if (!rdal.InsertStockRecord(tran, model, "-"))
                                    {
                                        // A false result from the record insert is only logged and
                                        // does not stop the loop; the stock update below decides
                                        // whether the cancellation goes on.
                                        ExceptionHandler.HandleException(string.Format("订单作废，记录库存失败。供应商订单：【{0}】，商品Id：【{1}】，出库数量：【{2}】", sIn.OrderId, model.ProductId, model.StockQty));
                                    }
                                    //修改库存
                                    if (!stockDal.Update(string.Format("FactQty=FactQty-{0}", model.StockQty),
                                        string.Format("CustomerId='{0}' AND ProductId={1} AND RoomId='{2}'", sIn.CustomerId, detail.ProductId, detail.RoomId),
                                        tran))
                                    {
                                        // FactQty for the customer, product and room drops by the
                                        // detail quantity; for example, Qty 4 on FactQty 10 leaves
                                        // 6. If that update reports failure, everything, including
                                        // the order voiding, is rolled back and false is returned,
                                        // and the using blocks still dispose the transaction and
                                        // connection on this early return.
                                        tran.Rollback();
                                        return false;
                                    }
                                }
                            }

                            //修改入库单
                            if (!stockInDal.Update("BillStatusId=3,Remark='作废订单，取消入库单'", string.Format("ID='{0}'", sIn.Id), tran))
                            {
                                // Every stock-in bill, whatever its status, gets BillStatusId=3
                                // and a remark. A failure here also rolls back the whole
                                // cancellation.
                                tran.Rollback();
                                return false;
                            }
                        }
                        #endregion

                        #region 供应商出库单

                        // Supplier stock-out bills follow the loop above in the opposite
                        // direction: a bill whose status equals EnumStockIn.BillStatus.已入库 gets a
                        // 入库 SupplierStockRecord per detail, passed with "+".
                        foreach (Model.SupplierStockOut sOut in stockOutList)
                        {
                            //已出库的才冲减库存和记录，其余直接取消出库单
                            if (sOut.BillStatusId == (int)EnumStockIn.BillStatus.已入库)
                            {
                                List<Model.SupplierStockOutDetail> newDetailList = stockOutDetailList.Where(t => t.BillId == sOut.Id).ToList();
                                foreach (Model.SupplierStockOutDetail detail in newDetailList)
                                {

                                    // No stock table is updated on this side. Only a supplier
                                    // stock record is written for each detail, and its result is
                                    // not checked, so only an exception stops this loop.
                                    Model.SupplierStockRecord model = new Model.SupplierStockRecord();
                                    model.Id = GetRandomId.CreateModelId();
                                    model.ManufacturersId = sOut.ManufacturersId;
                                    model.CustomerId = sOut.CustomerId;
                                    model.CreateTime = DateTime.Now;
                                    model.ProductId = detail.ProductId;
                                    model.StockRoomId = detail.RoomId;
                                    model.StockQty = detail.Qty;
                                    model.OldStockQty = decimal.Zero;
                                    model.Type = (int)EnumStockRecord.RecordType.入库;
                                    model.Remark = "订单作废入库";
                                    model.Source = (int)EnumStockRecord.RecordSource.手动操作;
                                    model.Creater = "系统生成";

                                    //插入供应商库存记录
                                    supStockRdal.InsertStockRecord(model, "+", tran);
                                }
                            }

                            //修改出库单
                            if (!supStockOutDal.Update("BillStatusId=3", string.Format("ID='{0}'", sOut.Id), tran))
                            {
                                // A failed status update on any stock-out bill rolls back every
                                // earlier step and returns false.
                                tran.Rollback();
                                return false;
                            }
                        }
                        #endregion

                        // This is reached only after all bills were processed, so the commit
                        // applies the voiding, the reversals and the bill status changes at once.
                        tran.Commit();
                        isSuccess = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
            }
            return isSuccess;
        }

        #endregion

        #region 附件

        public DataTable GetSupplierOrderAttachment(string OrderId)
        {
            try
            {
                // OrderId is a comma-separated list. Each piece is trimmed of spaces and single
                // quotes and kept only if it parses as a long; for example, "12, '34',abc" yields
                // 12 and 34, giving ItemId in (12,34).
                List<string> ids = new List<string>();
                if (!string.IsNullOrEmpty(OrderId))
                {
                    foreach (string part in OrderId.Split(','))
                    {
                        long id;
                        if (long.TryParse(part.Trim().Trim('\''), out id))
                        {
                            ids.Add(id.ToString());
                        }
                    }
                }
                // With nothing usable (null, empty or no numeric piece), an empty table is
                // returned without querying the database, which also keeps the IN list from being
                // empty.
                if (ids.Count == 0)
                {
                    return new DataTable();
                }

                // Rows are limited to the supplier-order attachment category and sorted by ItemId,
                // then OrderIndex, so each order's attachments come back together in OrderIndex
                // order.
                string strSql = string.Format(
                    @"select *
                    from AttachmentData
                    where Category = {1} and ItemId in ({0})
                    Order By ItemId, OrderIndex", string.Join(",", ids), (int)EnumCommon.I_AttachmentCategory.供应商订单);

                return Query(strSql).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return new DataTable();
            }
        }
        

        #endregion



        #endregion
    }
}
