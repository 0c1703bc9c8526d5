/*
 * Records package counts for orders and moves packages and their orders through stock-in,
 * stock-out and signing, writing an order-package log entry along most paths. Each public method
 * opens its own connection from ConnectionString and does all its writes in one SqlTransaction.
 * Package rows go through the inherited Add, Update, Delete and DeleteByWhere calls, and order
 * rows through OrderDataDal or SupplierOrderDal; each call is given the same transaction, so the
 * order, package and log changes commit or roll back together. The reads that choose a branch
 * (GetModel, Exists, GetList) run before BeginTransaction and outside it. Results come back as a
 * bool, and exceptions are passed to ExceptionHandler.HandleException and turned into false.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Data;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Collections.Generic;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:OrderPackageDal
    /// </summary>
    public class OrderPackageDal : OrderPackage
    {
        /// <summary>
        /// Helper for order-table rows; each method that uses it assigns a new OrderDataDal built
        /// with _dbName at its start, so the value only serves that call.
        /// </summary>
        OrderDataDal orderDal;
        /// <summary>
        /// Helper for supplier-order rows; it is assigned only in the methods that write a supplier
        /// order (the purchaser edits, EditPackageQty, UpdateLogisticState and
        /// ManuStockInSupplier).
        /// </summary>
        SupplierOrderDal supOrderDal;
        /// <summary>
        /// Writes the order-package log rows; every Add call on it passes the caller's open
        /// transaction, so a log entry commits only with the change it records.
        /// </summary>
        OrderPackageLog packageLogDal;
        OrderConnectData orderConnectDal;

        /// <summary>
        /// Database key handed to every helper DAL, so the helpers are built for the same database
        /// as this object.
        /// </summary>
        private string _dbName = string.Empty;

        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        public OrderPackageDal()
            : base()
        {
            // Helpers created later receive this empty key unchanged.
            _dbName = "";
        }

        /// <summary>
        /// 带入某个数据库的构造方法
        /// </summary>
        public OrderPackageDal(string dbkey)
            : base(dbkey)
        {
            // Kept so that each method can build OrderDataDal, SupplierOrderDal and
            // OrderPackageLog with the same key that was given to the base constructor.
            this._dbName = dbkey;
        }
        #endregion

        /// <summary>
        /// 采购商提交包裹数量信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="qty"></param>
        /// <returns></returns>
        public bool SaveShipmentSup(Int64 orderId, int qty, List<Model.OrderPackage> list, string accountName)
        {
            // Helpers are rebuilt on every call. Because they are handed tran below, their updates
            // join this method's transaction and do not run on their own.
            supOrderDal = new SupplierOrderDal(_dbName);
            orderDal = new OrderDataDal(_dbName);
            packageLogDal = new OrderPackageLog(_dbName);
            // A new connection is opened for each call. The using blocks close it and dispose the
            // transaction on every return path, including the early false returns.
            using (SqlConnection coon = new SqlConnection(ConnectionString))
            {
                coon.Open();
                // One transaction covers the supplier-order update, the updates to linked orders,
                // every package insert and the log insert.
                using (SqlTransaction tran = coon.BeginTransaction())
                {
                    try
                    {
                        // The supplier order is reset to FeedbackState.NotProvide so feedback
                        // restarts from the new package count; a false return here leaves without
                        // an explicit rollback, so the transaction is only discarded when the
                        // using block disposes it.
                        if (!supOrderDal.Update(string.Format("DeliverPackageQty={0},[FeedbackState]={1}", qty, (int)FeedbackState.NotProvide), string.Format("Id={0}", orderId), tran))
                        {
                            return false;
                        }
                        // Packages whose OrderId differs from orderId belong to other linked
                        // orders; each of those orders gets the same DeliverPackageQty, so every
                        // order in the list shows the same total count.
                        var parList = list.Where(t => t.OrderId != orderId);
                        // Enumerable.Where never returns null, so the null test is always true.
                        // The Count() call runs the filter over list and checks for at least one
                        // package of another order. A null list makes Where throw; the catch then
                        // rolls back and the method returns false.
                        if (parList != null && parList.Count() > 0)
                        {
                            // Grouping by OrderId updates each linked order once, however many
                            // packages it has in the list.
                            var gpList = parList.GroupBy(t => t.OrderId);
                            // The SET fragment is built once and reused for each group. Example:
                            // qty 3 with linked orders 11 and 12 gives two updates of
                            // "DeliverPackageQty=3", one with "Id=11" and one with "Id=12".
                            string updateOrderSql = string.Format("DeliverPackageQty={0}", qty);
                            foreach (var g in gpList)
                            {
                                // Linked orders are written through orderDal (the order table),
                                // even though the row for orderId itself was updated through
                                // supOrderDal.
                                if (!orderDal.Update(updateOrderSql, string.Format("Id={0}", g.Key), tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                        }
                        // Packages are inserted only after all order rows are updated; a failed
                        // insert rolls back those updates as well.
                        foreach (var item in list)
                        {
                            // Add is the inherited insert that takes the transaction. It runs for
                            // every item, including those whose OrderId equals orderId, and the
                            // first false stops the loop.
                            if (!Add(item, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }

                        // The log entry is written last and inside the same transaction, so a
                        // logged count always matches a committed change.
                        Model.OrderPackageLog packageItem = new Model.OrderPackageLog
                        {
                            Id = GetRandomId.CreateModelId(),
                            OrderId = orderId,
                            ConnectOrderId = 0,
                            BillType = 1,
                            OpType = (int)OrderLogType.AddPackage,
                            OpTypeName = "新增包裹",
                            Message = string.Format("标记包裹数量为{0}个", qty),
                            Creater = accountName,
                            CreaterType = (int)AffiliationType.Purchaser,
                            CreateTime = DateTime.Now
                        };
                        // The entry is tied only to orderId, with ConnectOrderId 0, even when
                        // linked orders were also updated.
                        if (!packageLogDal.Add(packageItem, tran))
                        {
                            tran.Rollback();
                            return false;
                        }

                        // The changes become durable only here; every earlier return leaves the
                        // transaction uncommitted.
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Any exception rolls back every step so far and the method falls through
                        // to return false.
                        tran.Rollback();
                        // If Rollback itself throws, that exception leaves the catch before
                        // HandleException runs.
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            // Reached only after an exception, since every normal path returns inside the try.
            return false;
        }

        /// <summary>
        /// 采购商修改货物数量
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="qty"></param>
        /// <param name="oldPackKey"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool EditPackageQtySup(Int64 orderId, int qty, long oldPackKey, List<Model.OrderPackage> list, string accountName)
        {
            // All three helpers are needed because the supplier order, the linked orders and the
            // log are all written.
            orderDal = new OrderDataDal(_dbName);
            supOrderDal = new SupplierOrderDal(_dbName);
            packageLogDal = new OrderPackageLog(_dbName);
            using (SqlConnection coon = new SqlConnection(ConnectionString))
            {
                coon.Open();
                using (SqlTransaction tran = coon.BeginTransaction())
                {
                    try
                    {
                        // Unlike SaveShipmentSup, FeedbackState is left as it is here; only the
                        // count changes.
                        if (!supOrderDal.Update(string.Format("DeliverPackageQty={0}", qty), string.Format("Id={0}", orderId), tran))
                        {
                            return false;
                        }
                        // Linked orders come from the new list only, so an order whose packages
                        // sat only in the old set keeps its previous DeliverPackageQty.
                        var parList = list.Where(t => t.OrderId != orderId);
                        if (parList != null && parList.Count() > 0)
                        {
                            var gpList = parList.GroupBy(t => t.OrderId);
                            string updateOrderSql = string.Format("DeliverPackageQty={0}", qty);
                            foreach (var g in gpList)
                            {
                                if (!orderDal.Update(updateOrderSql, string.Format("Id={0}", g.Key), tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                        }
                        // All packages under the old package key are removed before the new list
                        // is inserted, so editing replaces the whole set rather than merging; its
                        // return value is not checked.
                        DeleteByWhere(string.Format("PackageKey={0}", oldPackKey), tran);
                        // New packages are inserted with whatever PackageKey their items carry;
                        // nothing here ties them to oldPackKey.
                        foreach (var item in list)
                        {
                            if (!Add(item, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }

                        // Logged as EditPackage rather than AddPackage, and the creator type stays
                        // Purchaser, as in SaveShipmentSup.
                        Model.OrderPackageLog packageItem = new Model.OrderPackageLog
                        {
                            Id = GetRandomId.CreateModelId(),
                            OrderId = orderId,
                            ConnectOrderId = 0,
                            BillType = 1,
                            OpType = (int)OrderLogType.EditPackage,
                            OpTypeName = "修改包裹",
                            Message = string.Format("修改包裹数量为{0}个", qty),
                            Creater = accountName,
                            CreaterType = (int)AffiliationType.Purchaser,
                            CreateTime = DateTime.Now
                        };
                        if (!packageLogDal.Add(packageItem, tran))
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
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 添加货物数量（机构或采购商）
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="qty"></param>
        /// <returns></returns>
        public bool AddPackageQty(long orderId, int qty, bool isAgency, List<Model.OrderPackage> list, string accountName)
        {
            // No SupplierOrderDal is built, because this path writes only order rows, packages and
            // the log.
            orderDal = new OrderDataDal(_dbName);
            packageLogDal = new OrderPackageLog(_dbName);
            using (SqlConnection coon = new SqlConnection(ConnectionString))
            {
                coon.Open();
                using (SqlTransaction tran = coon.BeginTransaction())
                {
                    try
                    {
                        // Marking packages also moves the order to InProcess and InStock in one
                        // update.
                        if (!orderDal.Update(string.Format("DeliverPackageQty={0},[OrderState]={1},[DeliverLogisticState]={2}", qty, (int)OrderState.InProcess, (int)LogisticState.InStock), string.Format("Id={0}", orderId), tran))
                        {
                            // This variant rolls back explicitly when the first update fails,
                            // unlike the purchaser methods.
                            tran.Rollback();
                            return false;
                        }
                        // Other orders in the list receive only the count; their OrderState and
                        // DeliverLogisticState stay as they were.
                        var parList = list.Where(t => t.OrderId != orderId);
                        if (parList != null && parList.Count() > 0)
                        {
                            var gpList = parList.GroupBy(t => t.OrderId);
                            string updateOrderSql = string.Format("DeliverPackageQty={0}", qty);
                            foreach (var g in gpList)
                            {
                                if (!orderDal.Update(updateOrderSql, string.Format("Id={0}", g.Key), tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                        }
                        foreach (var item in list)
                        {
                            if (!Add(item, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }

                        // isAgency only picks the creator type, Agency or Supplier; it does not
                        // change which tables are written.
                        Model.OrderPackageLog packageItem = new Model.OrderPackageLog
                        {
                            Id = GetRandomId.CreateModelId(),
                            OrderId = orderId,
                            ConnectOrderId = 0,
                            BillType = 1,
                            OpType = (int)OrderLogType.AddPackage,
                            OpTypeName = "新增包裹",
                            Message = string.Format("标记包裹数量为{0}个", qty),
                            Creater = accountName,
                            CreaterType = isAgency ? (int)AffiliationType.Agency : (int)AffiliationType.Supplier,
                            CreateTime = DateTime.Now
                        };
                        if (!packageLogDal.Add(packageItem, tran))
                        {
                            tran.Rollback();
                            return false;
                        }

                        // On commit the order's count and states, all package inserts and the log
                        // entry become visible together.
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 修改货物数量（机构或采购商）
        /// </summary>
        /// <param name="item"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool EditPackageQty(long orderId, int qty, long parentOrderId, bool isAgency, List<Model.OrderPackage> addList, List<Model.OrderPackage> updateList, List<Model.OrderPackage> deleteList, string accountName)
        {
            // The supplier-order helper is built even when no parent is touched, because the
            // parent branch may need it.
            orderDal = new OrderDataDal(_dbName);
            supOrderDal = new SupplierOrderDal(_dbName);
            packageLogDal = new OrderPackageLog(_dbName);
            // This is worked out before the transaction from the caller's updateList; only when a
            // parent order's package is among the updates are the parent order's states changed
            // later.
            bool isParentPkUpdate = (parentOrderId > 0) && updateList.Exists(t => t.OrderId == parentOrderId);//如果存在父订单包裹信息改变，则需要修改父订单的状态及物流状态

            // The parent check above runs before the try. When parentOrderId is positive and
            // updateList is null, Exists throws straight to the caller instead of returning false.
            // When parentOrderId is 0 or less, updateList is not read at all.
            using (SqlConnection coon = new SqlConnection(ConnectionString))
            {
                coon.Open();
                using (SqlTransaction tran = coon.BeginTransaction())
                {
                    try
                    {
                        // Adds, updates and deletes run in that order within one transaction; any
                        // failure rolls back all three.
                        foreach (var item in addList)
                        {
                            // Adds go first, so an added package and an update to another package
                            // can succeed or fail together.
                            if (!Add(item, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        foreach (var item in updateList)
                        {
                            // Update(item, tran) saves the whole package row. The first false
                            // aborts the remaining updates and deletes.
                            if (!Update(item, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        foreach (var item in deleteList)
                        {
                            // Only item.Id is used, so the other fields of deleteList entries have
                            // no effect.
                            if (!Delete(item.Id, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }

                        // The edited order is set to InStock and InProcess, along with the new
                        // count, whatever states it had before.
                        if (!orderDal.Update(string.Format("DeliverPackageQty={0},DeliverLogisticState={1},OrderState={2}", qty, (int)LogisticState.InStock, (int)OrderState.InProcess), string.Format("Id={0}", orderId), tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        // Only newly added packages that belong to other orders spread the count
                        // to those orders; updated or deleted packages do not.
                        var parList = addList.Where(t => t.OrderId != orderId);
                        // The count is spread only after the package changes, so a failure here
                        // also undoes the adds, updates and deletes.
                        if (parList != null && parList.Count() > 0)
                        {
                            var gpList = parList.GroupBy(t => t.OrderId);
                            string updateOrderSql = string.Format("DeliverPackageQty={0}", qty);
                            foreach (var g in gpList)
                            {
                                if (!orderDal.Update(updateOrderSql, string.Format("Id={0}", g.Key), tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                        }

                        // Example: with parentOrderId 50 and an updated package whose OrderId is
                        // 50, this block runs. If the only packages of order 50 are in addList, it
                        // does not.
                        if (isParentPkUpdate)
                        {
                            // An agency parent lives in the order table and is marked complete
                            // with the new count; otherwise the parent is a supplier order and
                            // gets CompleteOutbound and FeedbackState.Complete without a count.
                            if (isAgency)
                            {
                                // The parent receives the same qty as the edited order, together
                                // with its completed states.
                                if (!orderDal.Update(string.Format("DeliverPackageQty={0},DeliverLogisticState={1},OrderState={2}", qty, (int)LogisticState.CompleteOutbound, (int)OrderState.Complete), string.Format("Id={0}", parentOrderId), tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                            else if (!supOrderDal.Update(string.Format("DeliverLogisticState={0},FeedbackState={1}", (int)LogisticState.CompleteOutbound, (int)FeedbackState.Complete), string.Format("Id={0}", parentOrderId), tran))
                            {
                                // The supplier parent keeps its own DeliverPackageQty, because its
                                // update sets no count.
                                tran.Rollback();
                                return false;
                            }
                        }

                        // ConnectOrderId carries the parent id only when the parent's states were
                        // changed above; otherwise it is 0.
                        Model.OrderPackageLog packageItem = new Model.OrderPackageLog
                        {
                            Id = GetRandomId.CreateModelId(),
                            OrderId = orderId,
                            ConnectOrderId = isParentPkUpdate ? parentOrderId : 0,
                            BillType = 1,
                            OpType = (int)OrderLogType.EditPackage,
                            OpTypeName = "修改包裹",
                            Message = string.Format("修改包裹数量为{0}个", qty),
                            Creater = accountName,
                            CreaterType = isAgency ? (int)AffiliationType.Agency : (int)AffiliationType.Supplier,
                            CreateTime = DateTime.Now
                        };
                        if (!packageLogDal.Add(packageItem, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        // Each added package already in InStock gets its own stock-in log entry,
                        // keyed to its own OrderId, with its index in the message.
                        foreach (var item in addList)
                        {
                            // Only added packages are checked. A package moved into InStock
                            // through updateList gets no stock-in entry.
                            if (item.State == (int)PackageState.InStock)
                            {
                                // The packageItem variable is reused. Each entry gets a new Id,
                                // and its OrderId is the package's own order, which may differ
                                // from orderId.
                                packageItem = new Model.OrderPackageLog
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    OrderId = item.OrderId,
                                    ConnectOrderId = 0,
                                    BillType = 1,
                                    OpType = (int)OrderLogType.StockIn,
                                    OpTypeName = "入库",
                                    Message = string.Format("{0}号包裹手动入库", item.OrderIndex),
                                    Creater = accountName,
                                    CreaterType = isAgency ? (int)AffiliationType.Agency : (int)AffiliationType.Supplier,
                                    CreateTime = DateTime.Now
                                };
                                if (!packageLogDal.Add(packageItem, tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                        }
                        // All package changes, order updates and every log entry commit together.
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 修改物流状态（入库，出库，签收）
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="logisticState"></param>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public bool UpdateLogisticState(Model.OrderData orderItem, int logisticState, Guid roomId, long parentOrderId, long sonOrderId, bool isAgency, string accountName)
        {
            // The supplier-order helper is needed only when a non-agency parent is closed at
            // stock-in.
            orderDal = new OrderDataDal(_dbName);
            supOrderDal = new SupplierOrderDal(_dbName);
            packageLogDal = new OrderPackageLog(_dbName);
            int orderState = 0;
            int packageState = 0;
            // orderId and the current DeliverLogisticState both come from the caller's orderItem;
            // the order row is not read again here.
            long orderId = orderItem.Id;

            //物流状态1：未出库；3：拆柜入库；5：出口发运；7：采购签收
            //包裹状态1：未出库；2：已入库；3：已出库；4：已签收
            if (logisticState == (int)LogisticState.InStock)
            {
                // packageState is the state the order's packages move to; orderState is the
                // order's new state.
                packageState = (int)PackageState.InStock;
                orderState = (int)OrderState.InProcess;
            }
            else if (logisticState == (int)LogisticState.HaveOutbound)
            {
                // Stock-out moves packages to OutStock and the order to OrderState.OutStock.
                packageState = (int)PackageState.OutStock;
                orderState = (int)OrderState.OutStock;
            }
            else
            {
                // Any logisticState other than InStock or HaveOutbound is treated as signing here.
                // That choice sets the GetList filter and the log type below, while the package
                // update below names CompleteOutbound explicitly.
                packageState = (int)PackageState.Signed;
                orderState = (int)OrderState.Complete;
            }

            // Read before the transaction and outside it: lists released packages of this order
            // not yet in the target package state, in creation order, and one log entry is later
            // written per row.
            string whereSql = string.Format("OrderId={0} AND State!={1} AND Release=1 Order by CreateTime ", orderId, packageState);
            // dt reflects the rows as they were before this method's updates. Example: for a
            // stock-in target with packages in NotOutStock, OutStock and InStock, dt holds the
            // first two rows, although the update below moves only the NotOutStock one.
            DataTable dt = GetList(whereSql);

            using (SqlConnection coon = new SqlConnection(ConnectionString))
            {
                coon.Open();
                using (SqlTransaction tran = coon.BeginTransaction())
                {
                    try
                    {
                        // isDelegate selects the room-only path; both conditions together mean the
                        // stored state is InStock and the request is InStock again.
                        bool isDelegate = false;
                        // Repeating stock-in on an order already in stock only moves its packages
                        // to the new room; no states change and no log entry is written.
                        if ((orderItem.DeliverLogisticState == (int)LogisticState.InStock) && (orderItem.DeliverLogisticState == logisticState))//已经是入库状态的情况来更改仓库所在地
                        {
                            isDelegate = true;
                        }
                        if (isDelegate)
                        {
                            // This changes RoomId on every package of the order, released or not
                            // and in any state, because the filter is OrderId alone.
                            if (!Update(string.Format("RoomId='{0}'", roomId), string.Format("OrderId={0}", orderId), tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        else
                        {
                            // The order row takes the requested logisticState and the orderState
                            // mapped from it above.
                            if (!orderDal.Update(string.Format("DeliverLogisticState={0},OrderState={1}", logisticState, orderState), string.Format("Id={0}", orderId), tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                            // Single quotes in the account name are doubled because it is inserted
                            // straight into the SQL text.
                            string initSql = string.Format("Updater='{0}',UpdateTime='{1}'", (accountName ?? string.Empty).Replace("'", "''"), DateTime.Now);
                            // whereSql1 limits the package update to released packages of this
                            // order; each branch below narrows it further by state.
                            string whereSql1 = string.Format("OrderId={0} AND Release=1", orderId);
                            if (logisticState == (int)LogisticState.InStock)//入库
                            {
                                // Example: stock-in by account "ab" gives the SET
                                // "Updater='ab',UpdateTime='<now>',State=<InStock>,RoomId='<roomId>'".
                                // DateTime.Now is formatted with the current culture's default
                                // format.
                                initSql += string.Format(",State={0},RoomId='{1}'", (int)PackageState.InStock, roomId);
                                // Each branch moves only packages that are in the state just
                                // before the target, for example NotOutStock to InStock, so
                                // packages already further along are left unchanged.
                                whereSql1 += string.Format(" AND State={0} ", (int)PackageState.NotOutStock);
                            }
                            else if (logisticState == (int)LogisticState.HaveOutbound)//出库
                            {
                                initSql += string.Format(",State={0}", (int)PackageState.OutStock);
                                // Only packages in InStock move to OutStock.
                                whereSql1 += string.Format(" AND State={0} ", (int)PackageState.InStock);
                            }
                            else if (logisticState == (int)LogisticState.CompleteOutbound)//完成出口
                            {
                                initSql += string.Format(",State={0}", (int)PackageState.Signed);
                                // Only packages in OutStock move to Signed.
                                whereSql1 += string.Format(" AND State={0} ", (int)PackageState.OutStock);
                            }

                            // If logisticState matches none of the three branches, this updates
                            // only Updater and UpdateTime on every released package of the order.
                            if (!Update(initSql, whereSql1, tran))
                            {
                                // The result is only checked for false, so a filter that matches
                                // no packages still leads on to the order and log writes, as far
                                // as Update returns true for it.
                                tran.Rollback();
                                return false;
                            }

                            // At stock-in the parent order is closed and all its released packages
                            // not yet signed are set to Signed.
                            if (parentOrderId > 0 && logisticState == (int)LogisticState.InStock)//需要修改父订单
                            {
                                // isAgency decides which table holds the parent: the order table,
                                // which has OrderState, or the supplier-order table, which has
                                // FeedbackState.
                                if (isAgency)
                                {
                                    if (!orderDal.Update(string.Format("DeliverLogisticState={0},OrderState={1}", (int)LogisticState.CompleteOutbound, (int)OrderState.Complete), string.Format("Id={0}", parentOrderId), tran))
                                    {
                                        tran.Rollback();
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (!supOrderDal.Update(string.Format("DeliverLogisticState={0},FeedbackState={1}", (int)LogisticState.CompleteOutbound, (int)FeedbackState.Complete), string.Format("Id={0}", parentOrderId), tran))
                                    {
                                        tran.Rollback();
                                        return false;
                                    }
                                }
                                // This runs for both kinds of parent and sets UpdateTime but not
                                // Updater on the parent's packages.
                                if (!Update(string.Format("State={0},UpdateTime='{1}'", (int)PackageState.Signed, DateTime.Now), string.Format("OrderId={0} AND State!={1} AND Release=1", parentOrderId, (int)PackageState.Signed), tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }

                            // At stock-out the child order is flagged through
                            // DeliverSeniorOrderState.
                            if (sonOrderId > 0 && logisticState == (int)LogisticState.HaveOutbound)//需要修改子订单
                            {
                                // The child order is flagged only on stock-out and only when
                                // sonOrderId is positive.
                                if (!orderDal.Update("DeliverSeniorOrderState=1", string.Format("Id={0}", sonOrderId), tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }

                            // These are reassigned on each row. Because logisticState does not
                            // change inside the loop, every entry gets the same type and name, and
                            // only the package index differs.
                            int opType = 0;
                            string opTypeName = string.Empty;
                            string message = string.Empty;
                            // With an empty dt no log entry is written, yet the state changes
                            // above still commit.
                            foreach (DataRow dr in dt.Rows)
                            {
                                if (logisticState == (int)LogisticState.InStock)
                                {
                                    opType = (int)OrderLogType.StockIn;
                                    opTypeName = "入库";
                                    // A DBNull OrderIndex formats as an empty string, giving a
                                    // message with no number.
                                    message = string.Format("{0}号包裹手动入库", dr["OrderIndex"]);
                                }
                                else if (logisticState == (int)LogisticState.HaveOutbound)
                                {
                                    // The stock-out entry reuses the StockIn op type and differs
                                    // only by name and message.
                                    opType = (int)OrderLogType.StockIn;
                                    opTypeName = "出库";
                                    message = string.Format("{0}号包裹手动出库", dr["OrderIndex"]);
                                }
                                else
                                {
                                    opType = (int)OrderLogType.Sign;
                                    opTypeName = "签收";
                                    message = string.Format("{0}号包裹已签收", dr["OrderIndex"]);
                                }

                                // ConnectOrderId links to the parent only on stock-in with a
                                // positive parentOrderId, matching the branch that closed the
                                // parent.
                                Model.OrderPackageLog packageItem = new Model.OrderPackageLog
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    OrderId = orderId,
                                    ConnectOrderId = (logisticState == (int)LogisticState.InStock && parentOrderId > 0) ? parentOrderId : 0,
                                    BillType = 1,
                                    OpType = opType,
                                    OpTypeName = opTypeName,
                                    Message = message,
                                    Creater = accountName,
                                    CreaterType = isAgency ? (int)AffiliationType.Agency : (int)AffiliationType.Supplier,
                                    CreateTime = DateTime.Now
                                };
                                if (!packageLogDal.Add(packageItem, tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                        }

                        // On the room-only path this commit saves just the RoomId change.
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // The exception is reported after the rollback, and control reaches the
                        // final return false.
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 货物手动添加采购商入库
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool ManuStockInSupplier(Model.OrderPackage item, Model.OrderPackage supItem, int opType, string accountName)
        {
            // All three helpers are needed: the order package, the supplier order and the log are
            // each written.
            supOrderDal = new SupplierOrderDal(_dbName);
            orderDal = new OrderDataDal(_dbName);
            packageLogDal = new OrderPackageLog(_dbName);
            // The old row is read outside the transaction to tell a room-only edit from a state
            // change.
            Model.OrderPackage oldItem = GetModel(item.Id);

            // True when every other released package of the order is already in stock, so this
            // package completes the order; the check runs before the update and so ignores this
            // package's own new state.
            bool isParMatch = !Exists(string.Format("OrderId={0} AND Id!={1} AND State!={2} AND Release=1", item.OrderId, item.Id, (int)PackageState.InStock));
            // If oldItem is null, reading its State inside the try throws, and the catch returns
            // false. The parent Exists check above also ran before the transaction, so both
            // readings are from before this call's writes.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                // Example: an order has released packages A, B and C, B and C are in stock, and A
                // is being stocked in. Exists finds no other row outside InStock, so isParMatch is
                // true.
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // A package that was and still is in stock only has its row saved; the
                        // order states and the log are left untouched.
                        if (oldItem.State == (int)PackageState.InStock && (oldItem.State == item.State))//状态不变
                        {
                            // In this branch only the package is written; supItem is not saved and
                            // no log entry follows.
                            if (!Update(item, trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                            trans.Commit();
                            return true;
                        }
                        else//状态改变
                        {
                            //这里如果将包裹暂时变为未入库状态，则需要修改父订单的状态
                            if (!Update(item, trans))
                            {
                                // The package is saved before the order states, so a failed order
                                // update below also undoes this save.
                                trans.Rollback();
                                return false;
                            }
                            string parLogSql = string.Empty;
                            string supLogSql = string.Empty;
                            // When all packages are in, the order becomes InStock and the supplier
                            // order is completed; otherwise both get partial states.
                            if (isParMatch)//母订单物流状态变为入库
                            {
                                parLogSql = string.Format("DeliverLogisticState={0},OrderState={1}", (int)LogisticState.InStock, (int)OrderState.InProcess);
                                // The supplier order is completed (CompleteOutbound with
                                // FeedbackState.Complete) when the last package reaches stock.
                                supLogSql = string.Format("DeliverLogisticState={0},FeedbackState={1}", (int)LogisticState.CompleteOutbound, (int)FeedbackState.Complete);
                            }
                            else
                            {
                                // In the partial case the order gets PartInStock and the supplier
                                // order gets PartSigned; neither OrderState nor FeedbackState
                                // changes.
                                parLogSql = string.Format("DeliverLogisticState={0}", (int)LogisticState.PartInStock);
                                supLogSql = string.Format("DeliverLogisticState={0}", (int)LogisticState.PartSigned);
                            }
                            // The two orders updated are taken from item.OrderId and
                            // supItem.OrderId respectively.
                            if (!orderDal.Update(parLogSql, string.Format("Id={0}", item.OrderId), trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                            // The matching supplier package row is saved in the same transaction
                            // as the order package.
                            if (!Update(supItem, trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                            if (!supOrderDal.Update(supLogSql, string.Format("Id={0}", supItem.OrderId), trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                        }
                        // Only the state-change path reaches this entry; it links both orders
                        // through ConnectOrderId, and an opType of 0 chooses the first wording
                        // while any other value chooses the second.
                        Model.OrderPackageLog logItem = new Model.OrderPackageLog()
                        {
                            Id = GetRandomId.CreateModelId(),
                            OrderId = item.OrderId,
                            ConnectOrderId = supItem.OrderId,
                            BillType = 1,
                            OpType = (int)OrderLogType.StockIn,
                            OpTypeName = "入库",
                            Message = string.Format("{0}号包裹{1}入库", item.OrderIndex, opType == 0 ? "手动" : "扫码"),
                            Creater = accountName,
                            CreaterType = (int)AffiliationType.Supplier,
                            CreateTime = DateTime.Now
                        };
                        if (!packageLogDal.Add(logItem, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        // Both the packages and the orders on each side commit together with the
                        // log entry.
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // The catch does not roll back explicitly; disposing the uncommitted
                        // transaction discards the changes.
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 针对机构手动入库的操作
        /// </summary>
        /// <param name="item"></param>
        /// <param name="parItem"></param>
        /// <returns></returns>
        public bool AgencyStockInManu(Model.OrderPackage item, Model.OrderPackage parItem, int opType, string accountName)
        {
            // No SupplierOrderDal is built, because in the agency flow both the child and the
            // parent are order-table rows.
            orderDal = new OrderDataDal(_dbName);
            packageLogDal = new OrderPackageLog(_dbName);
            // The previous package state is read outside the transaction and decides between the
            // room-only save and the full state change.
            Model.OrderPackage oldItem = GetModel(item.Id);

            // The check covers this order's other released packages and ignores this package's new
            // state, exactly as in ManuStockInSupplier.
            bool isParMatch = !Exists(string.Format("OrderId={0} AND Id!={1} AND State!={2} AND Release=1", item.OrderId, item.Id, (int)PackageState.InStock));
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // A package that stays in stock only has its row saved, and the method
                        // returns before the log entry.
                        if (oldItem.State == (int)PackageState.InStock && (oldItem.State == item.State))//状态不变
                        {
                            if (!Update(item, trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                            trans.Commit();
                            return true;
                        }
                        else//状态改变
                        {
                            //这里如果将包裹暂时变为未入库状态，则需要修改父订单的状态
                            if (!Update(item, trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                            string parLogSql = string.Empty;
                            string supLogSql = string.Empty;
                            if (isParMatch)//母订单物流状态变为入库
                            {
                                parLogSql = string.Format("DeliverLogisticState={0},OrderState={1}", (int)LogisticState.InStock, (int)OrderState.InProcess);
                                // Here the parent is an order row, so OrderState is set instead of
                                // the supplier's FeedbackState.
                                supLogSql = string.Format("DeliverLogisticState={0},OrderState={1}", (int)LogisticState.CompleteOutbound, (int)OrderState.Complete);
                            }
                            else
                            {
                                parLogSql = string.Format("DeliverLogisticState={0}", (int)LogisticState.PartInStock);
                                // The partial states match the supplier variant: PartInStock for
                                // this order and PartSigned for parItem's order.
                                supLogSql = string.Format("DeliverLogisticState={0}", (int)LogisticState.PartSigned);
                            }
                            if (!orderDal.Update(parLogSql, string.Format("Id={0}", item.OrderId), trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                            // parItem's row is saved next; its OrderId names the second order
                            // updated below.
                            if (!Update(parItem, trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                            // The second order also goes through orderDal, since it lives in the
                            // order table.
                            if (!orderDal.Update(supLogSql, string.Format("Id={0}", parItem.OrderId), trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                        }
                        // ConnectOrderId stays 0 here even though parItem's order was updated, and
                        // the creator type is always Agency.
                        Model.OrderPackageLog logItem = new Model.OrderPackageLog()
                        {
                            Id = GetRandomId.CreateModelId(),
                            OrderId = item.OrderId,
                            ConnectOrderId = 0,
                            BillType = 1,
                            OpType = (int)OrderLogType.StockIn,
                            OpTypeName = "入库",
                            Message = string.Format("{0}号包裹{1}入库", item.OrderIndex, opType == 0 ? "手动" : "扫码"),
                            Creater = accountName,
                            CreaterType = (int)AffiliationType.Agency,
                            CreateTime = DateTime.Now
                        };
                        if (!packageLogDal.Add(logItem, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        // Both orders, both packages and the log entry commit as one unit.
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // No explicit rollback is done; the disposed, uncommitted transaction
                        // discards the changes.
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 货物入库操作
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool StockIn(Model.OrderPackage item, int opType, int quarazoType, string accountName)
        {
            // Only the order helper and the log helper are needed, because a single order is
            // touched.
            orderDal = new OrderDataDal(_dbName);
            packageLogDal = new OrderPackageLog(_dbName);
            // The old state is read first to tell a re-save of a package already in stock from a
            // real stock-in.
            Model.OrderPackage oldItem = GetModel(item.Id);

            // Example: released packages A and B, with B in stock and A arriving, give no other
            // non-InStock row, so isParMatch is true and the order moves to InStock.
            bool isParMatch = !Exists(string.Format("OrderId={0} AND Id!={1} AND State!={2} AND Release=1", item.OrderId, item.Id, (int)PackageState.InStock));
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // An in-stock package that stays in stock only has its row saved, and no
                        // log entry is written.
                        if (oldItem.State == (int)PackageState.InStock && (oldItem.State == item.State))//状态不变
                        {
                            if (!Update(item, trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                            trans.Commit();
                            return true;
                        }
                        else
                        {
                            //这里如果将包裹暂时变为未入库状态，则需要修改父订单的状态
                            if (!Update(item, trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                            string parLogSql = string.Empty;
                            // This variant has no supplier or parent side; only the package's own
                            // order is updated.
                            if (isParMatch)//母订单物流状态变为入库,此状态下不会存在子订单
                            {
                                parLogSql = string.Format("DeliverLogisticState={0},OrderState={1}", (int)LogisticState.InStock, (int)OrderState.InProcess);
                            }
                            else
                            {
                                parLogSql = string.Format("DeliverLogisticState={0}", (int)LogisticState.PartInStock);
                            }
                            // The order is updated after the package, so both are undone together
                            // on failure.
                            if (!orderDal.Update(parLogSql, string.Format("Id={0}", item.OrderId), trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                        }
                        // The creator type is taken as given from quarazoType, so the caller
                        // decides who is recorded.
                        Model.OrderPackageLog logItem = new Model.OrderPackageLog()
                        {
                            Id = GetRandomId.CreateModelId(),
                            OrderId = item.OrderId,
                            ConnectOrderId = 0,
                            BillType = 1,
                            OpType = (int)OrderLogType.StockIn,
                            OpTypeName = "入库",
                            Message = string.Format("{0}号包裹{1}入库", item.OrderIndex, opType == 0 ? "手动" : "扫码"),
                            Creater = accountName,
                            CreaterType = quarazoType,
                            CreateTime = DateTime.Now
                        };
                        if (!packageLogDal.Add(logItem, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        // The package, the order state and the log entry commit together.
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // The exception is reported, and the uncommitted transaction is discarded
                        // when it is disposed.
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 货物出库操作
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sonOrderId"></param>
        /// <returns></returns>
        public bool StockOut(Model.OrderPackage item, long sonOrderId, int opType, int quarazoType, string accountName)
        {
            // There is no old-state read here, so the package is saved and the order updated even
            // if the package was already out.
            packageLogDal = new OrderPackageLog(_dbName);
            orderDal = new OrderDataDal(_dbName);
            // True when every other released package of the order has left stock, so this package
            // completes the shipment.
            bool isParMatch = !Exists(string.Format("OrderId={0} AND Id!={1} AND State!={2} AND Release=1", item.OrderId, item.Id, (int)PackageState.OutStock));//除了当前所属于当前母订单的子包裹没出库，其他的子包裹是否已经出库
            // Example: if every other released package is OutStock, isParMatch is true and the
            // order moves to HaveOutbound and OrderState.OutStock; otherwise it only gets
            // PartOutbound.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The package row is saved first with the state the caller set on item.
                        if (!Update(item, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        string parLogSql1 = string.Empty;
                        if (isParMatch)//母订单物流状态变为发货
                        {
                            parLogSql1 = string.Format("DeliverLogisticState={0},OrderState={1}", (int)LogisticState.HaveOutbound, (int)OrderState.OutStock);
                        }
                        else
                        {
                            parLogSql1 = string.Format("DeliverLogisticState={0}", (int)LogisticState.PartOutbound);
                        }
                        // The order update always runs, with either the full or the partial state.
                        if (!orderDal.Update(parLogSql1, string.Format("Id={0}", item.OrderId), trans))
                        {
                            trans.Rollback();
                            return false;
                        }

                        //副订单的物流状态变为发货
                        if (isParMatch && sonOrderId > 0)
                        {
                            // The child order is flagged only when this package completes the
                            // shipment and sonOrderId is positive.
                            if (!orderDal.Update("DeliverSeniorOrderState=1", string.Format("Id={0}", sonOrderId), trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                        }
                        // Uses the StockIn op type with the stock-out name, as UpdateLogisticState
                        // does for stock-out.
                        Model.OrderPackageLog logItem = new Model.OrderPackageLog()
                        {
                            Id = GetRandomId.CreateModelId(),
                            OrderId = item.OrderId,
                            ConnectOrderId = 0,
                            BillType = 1,
                            OpType = (int)OrderLogType.StockIn,
                            OpTypeName = "出库",
                            Message = string.Format("{0}号包裹{1}出库", item.OrderIndex, opType == 0 ? "手动" : "扫码"),
                            Creater = accountName,
                            CreaterType = quarazoType,
                            CreateTime = DateTime.Now
                        };
                        if (!packageLogDal.Add(logItem, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        // The package, the order, any child flag and the log entry commit
                        // together.
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 货物签收操作
        /// </summary>
        /// <param name="item"></param>
        /// <param name="parItem"></param>
        /// <returns></returns>
        public bool Sign(Model.OrderPackage item, int opType, int quarazoType, string accountName)
        {
            // Only the order helper and the log helper are needed; signing touches one order and
            // writes no parent or supplier rows.
            orderDal = new OrderDataDal(_dbName);
            packageLogDal = new OrderPackageLog(_dbName);
            // True when every other released package is signed, so this receipt completes the
            // order.
            bool isParMatch = !Exists(string.Format("OrderId={0} AND Id!={1} AND State!={2} AND Release=1", item.OrderId, item.Id, (int)PackageState.Signed));//除了该包裹，其他的包裹都签收了，则母订单状态为签收
            // Like StockOut, this does not read the old state, so a repeated sign still writes the
            // package, the order and a new log entry.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The caller's item, with its state as set by the caller, is saved before
                        // the order is judged complete.
                        if (!Update(item, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        string parLogSql = string.Empty;
                        if (isParMatch)//需要修改母订单的状态，完成订单
                        {
                            // The last signed package completes the order: CompleteOutbound and
                            // OrderState.Complete.
                            parLogSql = string.Format("DeliverLogisticState={0},OrderState={1}", (int)LogisticState.CompleteOutbound, (int)OrderState.Complete);
                        }
                        else
                        {
                            // Otherwise only the logistic state moves to PartSigned, and
                            // OrderState is left as it is.
                            parLogSql = string.Format("DeliverLogisticState={0}", (int)LogisticState.PartSigned);
                        }
                        if (!orderDal.Update(parLogSql, string.Format("Id={0}", item.OrderId), trans))
                        {
                            trans.Rollback();
                            return false;
                        }

                        // The log entry uses the Sign op type, and the creator type comes from
                        // quarazoType.
                        Model.OrderPackageLog logItem = new Model.OrderPackageLog()
                        {
                            Id = GetRandomId.CreateModelId(),
                            OrderId = item.OrderId,
                            ConnectOrderId = 0,
                            BillType = 1,
                            OpType = (int)OrderLogType.Sign,
                            OpTypeName = "签收",
                            Message = string.Format("{0}号包裹已签收", item.OrderIndex),
                            Creater = accountName,
                            CreaterType = quarazoType,
                            CreateTime = DateTime.Now
                        };
                        if (!packageLogDal.Add(logItem, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        // The package, the order and the log entry commit together.
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // No explicit rollback; the uncommitted transaction is discarded when the
                        // using block disposes it.
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }

    }
}
