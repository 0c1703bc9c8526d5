/*
 * Keeps the custom-spec stock-in record for each order line in step with the stock table and the
 * stock log. AddItem creates one pending record per order line. StockIn and StockInCancel move a
 * quantity into or out of a room's FactQty and log each move. DeleteItem and UpdateStock_Delete
 * take back any stocked quantity before deleting records, and UpdateStock_Edit adjusts a record
 * when an order line's count changes. Methods that open their own connection write in one
 * transaction and return false after rolling back; UpdateStock_Edit and UpdateStock_Delete join
 * the caller's transaction and rethrow, so the caller commits or rolls back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// Add, Update, Delete, ConnectionString and GetListByPager are inherited from
    /// StockInCustomSpec. The dbname constructor passes the database name to that base.
    /// </summary>
    public class StockInCustomSpecDal : StockInCustomSpec
    {
        /// <summary>
        /// Passed to every helper DAL built inside the methods, so stock and stock-log writes go to
        /// the same database as this instance.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Rebuilt at the start of each method that touches stock, so its value only matters within
        /// the current call.
        /// </summary>
        private StockDal stockDal;
        public StockInCustomSpecDal()
        {
            _dbName = "";
        }
        public StockInCustomSpecDal(string dbname)
            : base(dbname)
        {
            // Kept so the helper DALs created later can use the same database name given to the
            // base.
            _dbName = dbname;
        }

        #region 订单定制规格入库记录增加修改删除
        /// <summary>
        /// 生成定制商品记录
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="opmList"></param>
        /// <param name="manuId"></param>
        /// <returns></returns>
        public bool AddItem(Model.OrderData orderItem, List<Model.Order_product_mid> opmList, Guid manuId)
        {
            // Every record for the order is inserted in one transaction, so either every order
            // line gets a record or none does.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (Model.Order_product_mid item in opmList)
                        {
                            // A new record starts with StockInState 0, an empty RoomId and no
                            // stocked quantity. CustomerId comes from orderItem.ManufacturersId
                            // and ManufacturersId from the manuId argument. StockIn later fills in
                            // the room and quantity.
                            Model.StockInCustomSpec model = new Model.StockInCustomSpec()
                            {
                                Id = Guid.NewGuid(),
                                ManufacturersId = manuId,
                                CustomerId = orderItem.ManufacturersId,
                                OpmId = item.Id,
                                StockInState = 0,
                                RoomId = Guid.Empty,
                                Remark = "",
                                CreateTime = DateTime.Now,
                                Release = true
                            };
                            Add(model, trans);
                        }
                        // An empty opmList commits an empty transaction and still returns true.
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // A failure on any line undoes the inserts made for earlier lines. The
                        // caller only sees false, and the message goes to ExceptionHandler.
                        trans.Rollback();
                        ExceptionHandler.HandleException("增加定制商品入库记录" + ex.Message);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 删除定制商品入库记录
        /// </summary>
        /// <param name="orderItem">订单实体</param>
        /// <param name="opmList">订单明细列表</param>
        /// <param name="stockSpecList">入库记录列表</param>
        /// <param name="source">来源，0：审核出库， 1：订单作废出库</param>
        /// <param name="flag">0:审核出库， 1：订单作废出库</param>
        /// <returns></returns>
        public bool DeleteItem(Model.OrderData orderItem, List<Model.Order_product_mid> opmList, List<Model.StockInCustomSpec> stockSpecList, int source, int flag)
        {
            // Helpers for stock and stock logs are created per call with this instance's database
            // name.
            stockDal = new StockDal(_dbName);
            StockRecord srdal = new StockRecord(_dbName);
            StockRoom srmdal = new StockRoom(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Loops over the existing records, not over the order lines. opmList is
                        // only used to find each record's product through OpmId.
                        foreach (Model.StockInCustomSpec item in stockSpecList)
                        {
                            // Each record with a non-zero StockInState needs a matching order line
                            // in opmList. Otherwise reading model.ProductId throws and the whole
                            // delete rolls back.
                            Model.Order_product_mid model = opmList.FirstOrDefault(t => t.Id == item.OpmId);
                            // Only records that were stocked give quantity back. Records with
                            // state 0 are just deleted below.
                            if (item.StockInState != 0)
                            {
                                Guid roomid = item.RoomId;
                                // Finds the stock row for this customer, product and room. If no
                                // row matches, Rows[0] throws and the transaction rolls back.
                                DataTable stockdt = stockDal.GetList(string.Format("CustomerId='{0}' AND ProductId={1} AND RoomId='{2}'",
                                    item.CustomerId, model.ProductId, roomid));
                                string stockId = stockdt.Rows[0]["Id"].ToString();
                                // The old FactQty is read before the update so the log can hold
                                // both the before and after quantities.
                                decimal oldFactQty = Transform.TransDecimal(stockdt.Rows[0]["FactQty"].ToString());

                                // FactQty is reduced in SQL by the quantity recorded on the
                                // stock-in record, and RoomId is rewritten with the same room.
                                stockDal.Update(string.Format("FactQty=FactQty-({0}),RoomId='{1}'", item.StockInQty, roomid),
                                    string.Format("ID='{0}'", stockId), trans);
                                //增加库存记录
                                Model.StockRecord srModel = new Model.StockRecord();
                                srModel.Id = GetRandomId.CreateModelId();
                                srModel.ManufacturersId = item.ManufacturersId;
                                srModel.CustomerId = item.CustomerId;
                                srModel.CreateTime = DateTime.Now;
                                srModel.ProductId = model.ProductId;
                                srModel.StockRoomId = roomid;
                                // Example: FactQty 10 and StockInQty 3 give a logged StockQty of 7
                                // with OldStockQty 10.
                                srModel.StockQty = oldFactQty - item.StockInQty;
                                srModel.OldStockQty = oldFactQty;

                                // Type 1 marks a removal in this file's logs, and StockIn uses 2
                                // for an addition.
                                srModel.Type = 1;
                                // flag only chooses the remark text. The caller's source value is
                                // what is stored in the log's Source.
                                srModel.Remark = flag == 0 ? "定制规格商品取消财务审核出库" : "定制规格商品作废订单出库";
                                srModel.Source = source;
                                srModel.Creater = "系统生成";
                                srdal.Add(srModel, trans);
                            }
                            // Every record in the list is deleted, stocked or not, inside the same
                            // transaction as the stock changes.
                            Delete(item.Id, trans);
                        }
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        ExceptionHandler.HandleException("增加定制商品入库记录" + ex.Message);
                        return false;
                    }
                }
            }
        }
        #endregion

        #region 定制规格商品入库与入库取消
        /// <summary>
        /// 订单定制商品入库
        /// </summary>
        /// <param name="item"></param>
        /// <param name="manuId"></param>
        /// <param name="quarazoId"></param>
        /// <param name="productId"></param>
        /// <param name="qty"></param>
        /// <param name="state"></param>
        /// <param name="source">单据来源</param>
        /// <returns></returns>
        public bool StockIn(Model.StockInCustomSpec item, Guid manuId, Guid quarazoId, long productId, decimal qty, int state, int source = 0)
        {
            // Creates the stock helper and the stock-log helper for this call, using this
            // instance's database name.
            stockDal = new StockDal(_dbName);
            StockRecord srdal = new StockRecord(_dbName);
            StockRoom srmdal = new StockRoom(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Stays 0 when the room has no stock row yet, so the log then shows a move
                        // from 0 to qty.
                        decimal oldFactQty = 0;
                        Guid roomId = item.RoomId;
                        // The stock row is keyed by quarazoId as CustomerId, plus productId and
                        // the room already set on the record. The record must carry its room
                        // before this call.
                        DataTable stockdt = stockDal.GetList(string.Format("CustomerId='{0}' AND ProductId={1} AND RoomId='{2}'", quarazoId, productId, roomId));
                        // With no row for this room, a new stock row is created whose FactQty is
                        // qty and whose StockQty is 0.
                        if (stockdt.Rows.Count == 0)//此仓库还没有记录库存
                        {
                            Model.Stock m = new Model.Stock()
                            {
                                Id = System.Guid.NewGuid(),
                                ManufacturersId = manuId,
                                CustomerId = quarazoId,
                                RoomId = roomId,
                                ProductId = productId,
                                StockQty = 0,
                                FactQty = qty,
                                SafeQty = 0,
                                HighQty = 0,
                                LowQty = 0,
                                InTransitQty = 0,
                                State = 1,
                                Release = true,
                                Remark = "定制规格入库时创建",
                                CreateTime = DateTime.Now,
                                UpdateTime = DateTime.Now,
                            };
                            stockDal.Add(m, trans);
                        }
                        else
                        {
                            // With a row, its FactQty is read for the log, and the increment is
                            // done in SQL so it adds to the stored value.
                            string stockId = stockdt.Rows[0]["Id"].ToString();
                            oldFactQty = Transform.TransDecimal(stockdt.Rows[0]["FactQty"].ToString());
                            stockDal.Update(string.Format("FactQty=FactQty+({0}),RoomId='{1}'", qty, roomId), string.Format("Id='{0}'", stockId), trans);
                        }

                        // StockInQty accumulates across calls, while the state is replaced with
                        // the caller's value and the room is overwritten. Example: calls with qty
                        // 2 and then 3 leave StockInQty at 5.
                        Update(string.Format("stockinstate={0},stockinqty=stockinqty+{1},roomId='{2}'", state, qty, roomId),
                            string.Format("ID='{0}'", item.Id), trans);
                        //库存记录
                        Model.StockRecord srModel = new Model.StockRecord();
                        srModel.Id = GetRandomId.CreateModelId();
                        srModel.ManufacturersId = manuId;
                        srModel.CustomerId = quarazoId;
                        srModel.CreateTime = DateTime.Now;
                        srModel.ProductId = productId;
                        srModel.StockRoomId = roomId;
                        // Example: oldFactQty 4 and qty 5 log StockQty 9, OldStockQty 4 and Type
                        // 2.
                        srModel.StockQty = oldFactQty + qty;
                        srModel.OldStockQty = oldFactQty;

                        srModel.Type = 2;
                        srModel.Remark = "定制规格商品入库";
                        srModel.Source = source;
                        srModel.Creater = "系统生成";
                        srdal.Add(srModel, trans);

                        // The stock row, the record and the log commit together, or none of them
                        // is kept.
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        ExceptionHandler.HandleException("增加定制商品入库记录" + ex.Message);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 订单定制商品入库取消
        /// </summary>
        /// <param name="item"></param>
        /// <param name="manuId"></param>
        /// <param name="quarazoId"></param>
        /// <param name="productId"></param>
        /// <param name="qty"></param>
        /// <param name="source">单据来源</param>
        /// <returns></returns>
        public bool StockInCancel(Model.StockInCustomSpec item, Guid manuId, Guid quarazoId, long productId, decimal qty, int source = 0)
        {
            // Creates the stock, stock-log and room helpers for this call, using this instance's
            // database name.
            stockDal = new StockDal(_dbName);
            StockRecord srdal = new StockRecord(_dbName);
            StockRoom srmdal = new StockRoom(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        //规格入库明细记录，仓库信息
                        Guid roomId = item.RoomId;
                        // A record without a room falls back to the customer's room with
                        // IsDefault=1. If there is none, roomId stays Guid.Empty and the lookup
                        // below uses that.
                        if (roomId == Guid.Empty)
                        {
                            DataTable rdt = srmdal.GetList(string.Format("CustomerId='{0}' AND IsDefault=1", quarazoId));
                            if (rdt.Rows.Count > 0)
                            {
                                roomId = Transform.TransGuid(rdt.Rows[0]["Id"].ToString());
                            }
                        }

                        // If no stock row matches, Rows[0] throws and the method rolls back and
                        // returns false.
                        DataTable stockdt = stockDal.GetList(string.Format("CustomerId='{0}' AND ProductId={1} AND RoomId='{2}'", quarazoId, productId, roomId));
                        string stockId = stockdt.Rows[0]["Id"].ToString();
                        decimal oldFactQty = Transform.TransDecimal(stockdt.Rows[0]["FactQty"].ToString());

                        // The record is reset to state 0, StockInQty 0 and an empty room, so it
                        // looks like a newly created one. The stock below is reduced by the qty
                        // argument, not by the record's stored quantity, so the caller must pass
                        // the stocked amount to keep the two in step.
                        Update(string.Format("stockinstate={0},stockinqty=0,RoomId='{1}'", 0, Guid.Empty),
                            string.Format("ID='{0}'", item.Id), trans);
                        stockDal.Update(string.Format("FactQty=FactQty-({0}),RoomId='{1}'", qty, roomId), string.Format("Id='{0}'", stockId), trans);

                        //库存日志信息
                        Model.StockRecord srModel = new Model.StockRecord();
                        srModel.Id = GetRandomId.CreateModelId();
                        srModel.ManufacturersId = manuId;
                        srModel.CustomerId = quarazoId;
                        srModel.CreateTime = DateTime.Now;
                        srModel.ProductId = productId;
                        srModel.StockRoomId = roomId;
                        // Example: FactQty 9 and qty 5 log StockQty 4 with OldStockQty 9.
                        srModel.StockQty = oldFactQty - qty;
                        srModel.OldStockQty = oldFactQty;
                        //出库
                        srModel.Type = 1;
                        srModel.Remark = "定制规格商品取消入库";
                        srModel.Source = source;
                        srModel.Creater = "系统生成";
                        srdal.Add(srModel, trans);

                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        ExceptionHandler.HandleException("取消定制商品入库记录" + ex.Message);
                        return false;
                    }
                }
            }
        }

        #endregion

        #region 审核修改库存
        /// <summary>
        /// 审核出库的时候增加的库存
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="quarazoId"></param>
        /// <param name="oldmidmodel"></param>
        /// <param name="newmidmodel"></param>
        /// <param name="stockCustomList"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool UpdateStock_Edit(Guid manuId, Guid quarazoId, Model.Order_product_mid oldmidmodel,
            Model.Order_product_mid newmidmodel,List<Model.StockInCustomSpec> stockCustomList, SqlTransaction trans)
        {
            // Runs inside the caller's transaction and never commits. It compares the old and new
            // versions of one order line to update that line's custom-spec record and, when
            // needed, its stock.
            stockDal = new StockDal(_dbName);
            StockRecord srdal = new StockRecord(_dbName);
            StockRoom srmdal = new StockRoom(_dbName);
            try
            {
                //规格入库明细记录，仓库信息
                if (oldmidmodel == null)
                {
                    // A null oldmidmodel means the order line is new, so only a pending record is
                    // inserted and Add's result is returned.
                    Model.StockInCustomSpec model = new Model.StockInCustomSpec()
                    {
                        Id = Guid.NewGuid(),
                        ManufacturersId = manuId,
                        CustomerId = quarazoId,
                        OpmId = newmidmodel.Id,
                        StockInState = 0,
                        RoomId = Guid.Empty,
                        Remark = "",
                        CreateTime = DateTime.Now,
                        Release = true
                    };
                    return Add(model, trans);
                }
                else {
                    // Finds the record for the old line. With no record, nothing changes and the
                    // method returns true.
                    Model.StockInCustomSpec stockcustommodel = stockCustomList.FirstOrDefault(t => t.OpmId == oldmidmodel.Id);
                    if (oldmidmodel != null && stockcustommodel != null)
                    {
                        // The count went up. A record in state 1 is set to state 2, and any other
                        // state is left as it is.
                        if (oldmidmodel.OrderCount < newmidmodel.OrderCount)//数量变大，改变状态为部分入库
                        {
                            if (stockcustommodel.StockInState == 1)
                            {
                                return Update(string.Format("StockInState={0}", 2),
                                    string.Format("Id='{0}'", stockcustommodel.Id), trans);
                            }
                        }
                        else if (oldmidmodel.OrderCount > newmidmodel.OrderCount && stockcustommodel.StockInState != 0)
                        {
                            // The count went down on a stocked record. If the new count equals
                            // StockInQty, the state becomes 1. If it is smaller, stock is trimmed
                            // below. If it is larger, nothing changes.
                            if (newmidmodel.OrderCount == stockcustommodel.StockInQty)
                            {
                                return Update(string.Format("StockInState={0}", 1), 
                                    string.Format("Id='{0}'", stockcustommodel.Id), trans);
                            }
                            else if (newmidmodel.OrderCount < stockcustommodel.StockInQty)
                            {
                                //变动数量大于之前出库数量，则扣除库存
                                Guid roomId = stockcustommodel.RoomId;
                                // Reads the current FactQty of the record's room so the new value
                                // and the log can be computed from it.
                                DataTable stockdt = stockDal.GetList(string.Format("CustomerId='{0}' AND ProductId={1} AND RoomId='{2}'", quarazoId, oldmidmodel.ProductId, roomId));
                                string stockId = stockdt.Rows[0]["Id"].ToString();
                                decimal oldFactQty = Transform.TransDecimal(stockdt.Rows[0]["FactQty"].ToString());

                                // Update's result is not checked, and this branch always returns
                                // true after logging.
                                Update(string.Format("StockInState={0},StockInQty={1}", 1, newmidmodel.OrderCount),
                                string.Format("Id='{0}'", stockcustommodel.Id), trans);
                                // FactQty is written as an absolute value computed from the value
                                // read above. Example: StockInQty 5, new count 3 and FactQty 10
                                // store 8, and the record's StockInQty becomes 3.
                                stockDal.Update(string.Format("FactQty={0},RoomId='{1}'", oldFactQty - (stockcustommodel.StockInQty - newmidmodel.OrderCount), roomId),
                                    string.Format("Id='{0}'", stockId), trans);
                                Model.StockRecord srModel = new Model.StockRecord();
                                srModel.Id = GetRandomId.CreateModelId();
                                srModel.ManufacturersId = manuId;
                                srModel.CustomerId = quarazoId;
                                srModel.CreateTime = DateTime.Now;
                                srModel.ProductId = oldmidmodel.ProductId;
                                srModel.StockRoomId = roomId;
                                srModel.StockQty = oldFactQty - (stockcustommodel.StockInQty - newmidmodel.OrderCount);
                                srModel.OldStockQty = oldFactQty;

                                srModel.Type = 1;
                                srModel.Remark = "定制商品订单核准库存减少";
                                srModel.Source = 0;
                                srModel.Creater = "系统生成";
                                srdal.Add(srModel, trans);

                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go back to the caller, which owns the transaction and decides whether to
                // roll back.
                throw ex;
            }
            // Reached when no branch returned, for example when the count is unchanged.
            return true;
        }

        /// <summary>
        /// For each order line removed from an order, takes back any stocked quantity of its record
        /// and then deletes the record, all inside the caller's transaction. Lines without a record
        /// are skipped.
        /// </summary>
        public bool UpdateStock_Delete(Guid manuId, Guid quarazoId, List<Model.Order_product_mid> delOpmList, List<Model.StockInCustomSpec> stockSpecList, SqlTransaction trans)
        {
            stockDal = new StockDal(_dbName);
            StockRecord srdal = new StockRecord(_dbName);
            StockRoom srmdal = new StockRoom(_dbName);
            try
            {
                foreach (Model.Order_product_mid item in delOpmList)
                {
                    // Only the first record whose OpmId matches the order line is handled.
                    Model.StockInCustomSpec model = stockSpecList.FirstOrDefault(t => t.OpmId == item.Id);
                    if (model != null)
                    {
                        // Only stocked records, those with a non-zero state, change stock and get
                        // a log entry.
                        if (model.StockInState != 0)
                        {
                            Guid roomid = model.RoomId;
                            // Finds the stock row for this customer, product and record room. If
                            // no row matches, Rows[0] throws and the exception goes back to the
                            // caller.
                            DataTable stockdt = stockDal.GetList(string.Format("CustomerId='{0}' AND ProductId={1} AND RoomId='{2}'",
                                quarazoId, item.ProductId, roomid));
                            string stockId = stockdt.Rows[0]["Id"].ToString();
                            decimal oldFactQty = Transform.TransDecimal(stockdt.Rows[0]["FactQty"].ToString());
                            // FactQty is set to an absolute value from the read above. Example:
                            // FactQty 10 and StockInQty 3 store 7.
                            stockDal.Update(string.Format("FactQty={0},RoomId='{1}'", oldFactQty - model.StockInQty, roomid),
                                string.Format("ID='{0}'", stockId), trans);
                            Model.StockRecord srModel = new Model.StockRecord()
                            {
                                Id = GetRandomId.CreateModelId(),
                                ManufacturersId = manuId,
                                CustomerId = quarazoId,
                                CreateTime = DateTime.Now,
                                ProductId = item.ProductId,
                                StockRoomId = roomid,
                                StockQty = oldFactQty - model.StockInQty,
                                OldStockQty = oldFactQty,

                                Type = 1,
                                Remark = "定制商品订单核准减少库存",
                                Source = 0,
                                Creater  = "系统生成"
                            };
                            srdal.Add(srModel, trans);
                        }
                        // The record is deleted whatever its state once a match was found.
                        Delete(model.Id,trans);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Returns true even when no line matched. Exceptions reach the caller instead of being
            // turned into false.
            return true;
        }
        #endregion

        /// <summary>
        /// Hides the base member of the same signature. It pages over View_StockInCustomSpecList,
        /// and on an error it logs, sets Counts to 0 and returns null, so callers must check for
        /// null.
        /// </summary>
        public new DataTable GetListByView(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("View_StockInCustomSpecList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
    }
}
