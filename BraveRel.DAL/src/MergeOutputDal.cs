/*
 * Carries out the merged outbound workflow, in which one merge header groups several orders and
 * each order gets its own logistics row, stock-out bill, output counts and stock changes. Insert
 * creates all of these; Shipments and Receive then move the selected logistics rows to the shipped
 * and signed-for states, with Receive also booking stock into a multi-level customer's room.
 * ReturnOutput undoes an outbound by reversing output counts, returning stock and deleting the
 * logistics rows, and it drops the merge header once none remain. Each ReturnData operation opens
 * its own connection and transaction, passes that transaction to its helper DAL writes, and sets
 * Result to true only after Commit. The remaining methods read lists, details, totals and print
 * data through stored procedures or raw queries, and ToIdList reduces comma-separated id strings
 * to numeric ids before they enter IN clauses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Model;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Comm;
using BraveRel.Model.Enum;

namespace BraveRel.DAL
{
    /// <summary>
    /// 合并出库数据访问类
    /// </summary>
    public class MergeOutputDal : MergeOutput
    {
        /// <summary>
        /// Database key handed to every helper DAL that the operations create; it is the same key
        /// passed to the base constructor when the keyed constructor is used.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// The helper DAL fields below are not set by the constructors. Each operation assigns the
        /// ones it needs from _dbName at its start, so a field holds whatever instance the most
        /// recent call created, and a helper must be assigned in a method before that method uses
        /// it.
        /// </summary>
        private BillNoFormulateDal billNoFormulateDal;
        private Order_product_mid orderpromidDal;
        private OutputDataDal outputDal;
        private StockDal stockDal;
        private LogisticsDataDal logisticsDal;
        private Product_logistics_mid logisticsmidDal;
        private OrderDataDal orderDal;
        private StockOut stockoutDal;
        private StockOutDetailDal stockoutdetailDal;
        private StockRecordDal stockrecordDal;
        private BillOperationLogDal billoperationDal;
        private CustomerDataDal customerDal;
        private StockRoom stockroomDal;
        private StockInDal stockinDal;
        private StockInDetailDal stockindetailDal;
        private ProductDataDal productdataDal;
        private MultiLevelProduct mulproductdataDal;
        private MergeOutputOperationLogDal mergeoutputlogDal;

        /// <summary>
        /// Leaves _dbName empty, so helper DALs built by the operations receive an empty key and
        /// the base class is constructed without one.
        /// </summary>
        public MergeOutputDal()
        {
            _dbName = "";
        }

        /// <summary>
        /// Gives dbkey both to the base class and to _dbName, so the header reads and writes done
        /// through the base class and the helper DALs built later use the same key.
        /// </summary>
        public MergeOutputDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 合并出库确认出库操作
        /// </summary>
        /// <param name="manufacturersId">当前（登录）厂商Id</param>
        /// <param name="mergeItem">合并出库信息</param>
        /// <param name="dicOrderRoomMergePro">所选择的订单信息对应的订单所有商品（合并商品后的数据。根据订单所选择的数据）</param>
        /// <param name="stockrecordSource">库存变化记录来源</param>
        /// <returns></returns>
        public ReturnData Insert(System.Guid manufacturersId, Model.MergeOutput mergeItem, Dictionary<Model.OrderData, IList<MergeOutputDetailProduct>> dicOrderRoomMergePro, OrderSource stockrecordSource)
        {
            // The result starts as a failure with a generic message. Each failure path overwrites
            // Message before returning, and Result becomes true only after Commit at the end, so
            // callers can rely on Result alone.
            ReturnData result = new ReturnData()
            {
                Result = false,
                Message = "合并出库失败"
            };
            // Rejects a missing header or an empty dictionary before any connection is opened. An
            // entry whose product list is empty or null gets past this check and is dealt with
            // inside the transaction.
            if (mergeItem == null || dicOrderRoomMergePro == null || dicOrderRoomMergePro.Count <= 0)
            {
                result.Message = "合并出库信息或商品不能为空";
                return result;
            }
            // Helpers are rebuilt on every call from _dbName and stored in the instance fields;
            // this method needs the twelve assigned here and nothing from earlier calls.
            billNoFormulateDal = new BillNoFormulateDal(_dbName);
            orderpromidDal = new Order_product_mid(_dbName);
            outputDal = new OutputDataDal(_dbName);
            stockDal = new StockDal(_dbName);
            logisticsDal = new LogisticsDataDal(_dbName);
            logisticsmidDal = new Product_logistics_mid(_dbName);
            orderDal = new OrderDataDal(_dbName);
            stockoutDal = new StockOut(_dbName);
            stockoutdetailDal = new StockOutDetailDal(_dbName);
            stockrecordDal = new StockRecordDal(_dbName);
            billoperationDal = new BillOperationLogDal(_dbName);
            mergeoutputlogDal = new MergeOutputOperationLogDal(_dbName);

            // The connection is opened and one transaction begun; every write below is given
            // sqlst, so the merge header, logistics rows, bills, output counts, stock rows and
            // logs are committed or rolled back together.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlst = conn.BeginTransaction())
                {
                    try
                    {
                        // The merge bill number is written onto mergeItem before Add stores it.
                        // Then one output number is requested per order, so three orders ask for
                        // three numbers, which the per-order loop consumes in dictionary order
                        // through outNum.
                        mergeItem.MergeOutputNo = billNoFormulateDal.GetBillNoAndUpdate(mergeItem.ManufacturersId, BillType.合并出库, sqlst);
                        IList<string> outputNos = billNoFormulateDal.GetBillNoAndUpdate(mergeItem.ManufacturersId, Model.Enum.BillType.出库, dicOrderRoomMergePro.Count, sqlst);
                        // A null list of numbers becomes an empty list, in which case every order
                        // later gets an empty output number instead of throwing.
                        outputNos = (outputNos != null) ? outputNos : new List<string>();
                        string orderIds = "";
                        string outPutIds = "";
                        IList<Model.Order_product_mid> orderpromidItems = new List<Model.Order_product_mid>();
                        Model.Order_product_mid orderpromidItem = null;
                        IList<Model.OutputData> outputItems = new List<Model.OutputData>();
                        Model.OutputData outputItem = null;

                        // Builds the comma lists for the two IN queries: the id of each order key
                        // and the OutputId of each selected product line. A null product list adds
                        // nothing here.
                        foreach (KeyValuePair<Model.OrderData, IList<MergeOutputDetailProduct>> entry in dicOrderRoomMergePro)
                        {
                            orderIds += (entry.Key != null) ? entry.Key.Id.ToString() + "," : "";
                            if (entry.Value != null)
                            {
                                foreach (var mpItem in entry.Value)
                                {
                                    outPutIds += mpItem.OutputId.ToString() + ",";
                                }
                            }
                        }

                        // Closes each list after its trailing comma by appending -1, so "5,7,"
                        // becomes "5,7,-1" and the IN clause has no dangling comma; an empty list
                        // stays empty.
                        orderIds += (!string.IsNullOrWhiteSpace(orderIds)) ? "-1" : "";
                        outPutIds += (!string.IsNullOrWhiteSpace(outPutIds)) ? "-1" : "";
                        //按订单获取商品明细
                        orderpromidItems = Comm.DataTableHelper.DataTableToList<Model.Order_product_mid>(orderpromidDal.GetList(string.Format(" OrderId in({0})", orderIds)));
                        // A null result becomes an empty list; lookups then find nothing and the
                        // row numbers fall back to orderIndexCountSign in the product loop.
                        orderpromidItems = (orderpromidItems != null) ? orderpromidItems : new List<Model.Order_product_mid>();
                        //获取订单出库记录
                        outputItems = Comm.DataTableHelper.DataTableToList<Model.OutputData>(outputDal.GetList(string.Format(" Id in({0})", outPutIds)));
                        outputItem = null;

                        // Inserts the merge header carrying the number assigned above. Its Id is
                        // written as MergeOutputId on each logistics row created below, which is
                        // how ReturnOutput, CheckDelete and the queries later find the rows of
                        // this merge.
                        if (!Add(mergeItem, sqlst))
                        {
                            sqlst.Rollback();
                            conn.Close();
                            result.Message = "生成合并出库单主表出错";
                            return result;
                        }

                        Model.OrderData orderItem = null;
                        IList<MergeOutputDetailProduct> mergeproductItems = null;
                        string outputNo = "";
                        int outNum = 0;
                        // Recomputed for each order in the loop below; it is either the single
                        // room shared by all of that order's lines or Guid.Empty.
                        System.Guid logisticsRoomId = System.Guid.Empty;//物流信息主表上的出库仓库
                        decimal logisticsVolume = 0;
                        string outNos = "";
                        //按商品、出库房间分组(扣库存跟库存变化)
                        mergeproductItems = new List<MergeOutputDetailProduct>();
                        foreach (var entry in dicOrderRoomMergePro)
                        {
                            // A null product list throws here; the exception is caught below, the
                            // transaction is rolled back and the generic failure message is
                            // returned.
                            foreach (var mpItem in entry.Value)
                            {
                                mergeproductItems.Add(mpItem);
                            }
                        }
                        if (mergeproductItems != null && mergeproductItems.Count > 0)
                        {
                            // Collapses all lines across orders by product and outbound room,
                            // summing CurOutputCount and joining the order numbers. For example,
                            // product 10 taken from room A by two orders with counts 3 and 2 gives
                            // one group with StockQty 5 and OrderNo holding both order numbers
                            // joined by a comma.
                            foreach (var kv in mergeproductItems.GroupBy(mergeproduct => new { mergeproduct.ProductId, mergeproduct.CurOutputRoomId }).Select(gpmergeproduct => new { gpmergeproduct.Key.ProductId, RoomId = gpmergeproduct.Key.CurOutputRoomId, OrderNo = String.Join<string>(",", gpmergeproduct.Select(t => t.OrderNo)), StockQty = gpmergeproduct.Sum(mp => mp.CurOutputCount) }))
                            {
                                //库存变化记录数据
                                Model.StockRecord srItem = new Model.StockRecord()
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    ManufacturersId = mergeItem.ManufacturersId,
                                    CustomerId = mergeItem.ManufacturersId,
                                    CreateTime = DateTime.Now,
                                    ProductId = kv.ProductId,
                                    StockRoomId = kv.RoomId,
                                    StockQty = kv.StockQty,
                                    OldStockQty = 0,
                                    Type = 9,
                                    Remark = "合并出库",
                                    Source = (int)stockrecordSource,
                                    Creater = mergeItem.Creater,
                                    OrderNo = kv.OrderNo
                                };
                                // One stock record is written per product and room group, passing
                                // "-", whereas ReturnOutput and Receive pass "+" to the same
                                // method when stock comes back in. A failure rolls back the header
                                // as well.
                                if (!stockrecordDal.InsertStockRecord(sqlst, srItem, "-"))
                                {
                                    sqlst.Rollback();
                                    conn.Close();
                                    result.Message = "生成库存变化记录出错";
                                    return result;
                                }
                            }
                        }

                        mergeproductItems = null;
                        // Second pass, one iteration per order: validate its lines, then create
                        // its logistics header, stock-out bill, per-line output updates, logistics
                        // details, stock-out details and missing stock rows, and finally update
                        // the order state, approve the bill and log it.
                        foreach (var entry in dicOrderRoomMergePro)
                        {
                            orderItem = entry.Key;
                            mergeproductItems = entry.Value;
                            // Any order with no lines, a line with ProductId 0 or less, or a line
                            // with CurOutputCount 0 or less aborts the whole merge, including the
                            // stock records already written for other orders.
                            if (orderItem == null || mergeproductItems == null || mergeproductItems.Count <= 0 || (mergeproductItems.Where(mp => mp.ProductId <= 0).Count() > 0 || mergeproductItems.Where(mp => mp.CurOutputCount <= 0).Count() > 0))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "合并出库订单信息或商品信息有误";
                                return result;
                            }

                            // Takes the first line's room as the candidate. With rooms A, A and B,
                            // only 2 of the 3 lines match, so the check below clears the header
                            // room to Guid.Empty, while each detail row keeps its own room.
                            logisticsRoomId = mergeproductItems[0].CurOutputRoomId;
                            //如果所有的订单商品的 出库房间都是一样的，那物流的出库房间就统一用这个出库房间了，如果 出库房间都不一样，那物流上的出库房间为空
                            if (mergeproductItems.Count != mergeproductItems.Where(l => l.CurOutputRoomId == logisticsRoomId).Count())
                            {
                                logisticsRoomId = System.Guid.Empty;
                            }

                            //通过订单获取物流体积
                            logisticsVolume = mergeproductItems.Sum(mp => mp.ProductVolume * mp.CurOutputCount);
                            // Takes the next number from the batch drawn earlier; if fewer numbers
                            // came back than there are orders, the remaining orders get an empty
                            // string.
                            outputNo = (outputNos.Count > outNum) ? outputNos[outNum] : "";
                            outNos += outputNo + ",";
                            outNum++;
                            //物流信息主表数据
                            Model.LogisticsData logisticsItem = new Model.LogisticsData()
                            {
                                Id = GetRandomId.CreateModelId(),
                                OrderId = orderItem.Id,
                                WarehouseId = 0,
                                OutputNo = outputNo,
                                State = (int)LogisticsState.已出库,
                                OutputTime = DateTime.Now,
                                ShipmentsTime = TimeHelper.SqlMinTime,
                                Release = true,
                                StockRoomId = logisticsRoomId,
                                Volume = logisticsVolume,
                                LogisticsCompany = mergeItem.LogisticsCompanyId,
                                LogisticsNo = "",
                                MergeOutputId = mergeItem.Id,
                                Remark = "",
                                ReceiveTime = TimeHelper.SqlMinTime
                            };
                            // The logistics row starts in the 已出库 state, with ShipmentsTime and
                            // ReceiveTime at TimeHelper.SqlMinTime. Shipments and Receive later
                            // select rows by that state and fill in those times, and ReturnOutput
                            // only cancels rows still in it.
                            if (!logisticsDal.Add(logisticsItem, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "生成物流信息主表出错";
                                return result;
                            }
                            #region 创建出库单数据
                            //创建出库单数据
                            Model.StockOut stockoutItem = new Model.StockOut
                            {
                                Id = System.Guid.NewGuid(),
                                ManufacturersId = manufacturersId,
                                CustomerId = mergeItem.ManufacturersId,
                                BillDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:00")),
                                BillNo = outputNo,
                                BillStatusId = 1,
                                BillTypeId = 1,
                                RoomId = logisticsRoomId,
                                OrderId = orderItem.Id,
                                LogisticsId = logisticsItem.Id,
                                CreateMan = "系统生成",
                                CreateTime = DateTime.Now,
                                Release = true
                            };
                            // The stock-out bill reuses the output number and the header room
                            // rule, truncates BillDate to the minute through the string round
                            // trip, and stores LogisticsId, which ReturnOutput uses to find the
                            // bill again. BillId is set to the bill's own Id before insert.
                            stockoutItem.BillId = stockoutItem.Id;
                            if (!stockoutDal.Add(stockoutItem, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "生成出库单主表信息出错";
                                return result;
                            }
                            #endregion
                            // Counts the lines of the current order from 1 and serves as the row
                            // number when no matching order product row is found, so the third
                            // line of an order without one gets 3.
                            int orderIndexCountSign = 0;
                            foreach (MergeOutputDetailProduct mergeproductItem in mergeproductItems)
                            {
                                //获取出库商品对象
                                orderpromidItem = orderpromidItems.Where(
                                    opm => opm.OrderId == orderItem.Id && opm.ProductId == mergeproductItem.ProductId && opm.IsGift == mergeproductItem.IsGift
                                    ).FirstOrDefault();
                                // The order product row is matched on order, product and gift
                                // flag, so a gift and a paid line of the same product are kept
                                // apart. Only its OrderIndex is used below.
                                orderIndexCountSign++;
                                #region 出库
                                // Finds the order's output record for this product and gift flag,
                                // considering released records only; this is the record whose
                                // OutputCount is raised below.
                                outputItem = outputItems.Where(
                                    op => op.OrderId == orderItem.Id && op.ProductId == mergeproductItem.ProductId && op.IsGift == mergeproductItem.IsGift && op.Release == true
                                    ).FirstOrDefault();
                                // These two checks return without calling Rollback; leaving the
                                // using blocks disposes the uncommitted transaction, which rolls
                                // it back, so nothing from this call is kept.
                                if (outputItem == null || outputItem.Id <= 0)
                                {
                                    result.Message = "订单出库记录数据有误";
                                    return result;
                                }
                                // The new count is compared only after adding. With OrderCount 10
                                // and OutputCount 7, a line of 4 gives 11 and aborts, while a line
                                // of 3 gives exactly 10 and marks the record as fully output.
                                outputItem.OutputCount += mergeproductItem.CurOutputCount;
                                if (outputItem.OrderCount < outputItem.OutputCount)
                                {
                                    result.Message = "出库数量超过总订购数";
                                    return result;
                                }
                                if (outputItem.OrderCount == outputItem.OutputCount)
                                {
                                    outputItem.IsAllOutput = true;
                                }
                                //更新订单出库数量
                                if (!outputDal.Update(outputItem, sqlst))
                                {
                                    sqlst.Rollback();
                                    conn.Close();
                                    result.Message = "更新订单出库记录出错";
                                    return result;
                                }
                                #endregion
                                //添加物流商品明细数据
                                Model.Product_logistics_mid logisticsmidItem = new Model.Product_logistics_mid()
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    ProductId = mergeproductItem.ProductId,
                                    LogisticsId = logisticsItem.Id,
                                    OutputCount = mergeproductItem.CurOutputCount,
                                    IsGift = mergeproductItem.IsGift,
                                    Release = true,
                                    OrderIndex = (orderpromidItem != null) ? orderpromidItem.OrderIndex : orderIndexCountSign,
                                    StockRoomId = mergeproductItem.CurOutputRoomId,
                                    ProductVolume = mergeproductItem.ProductVolume,
                                    CustomSpecs = outputItem.CustomSpecs
                                };
                                // The detail row keeps the line's own room even when the header
                                // room was cleared to Guid.Empty, copies CustomSpecs from the
                                // output record, and uses the order product's OrderIndex when it
                                // was found.
                                if (!logisticsmidDal.Add(logisticsmidItem, sqlst))
                                {
                                    sqlst.Rollback();
                                    conn.Close();
                                    result.Message = "生成物流信息明细表出错";
                                    return result;
                                }

                                #region 新增出库单明细数据
                                //新增出库单明细数据
                                Model.StockOutDetail stockoutdetailItem = new Model.StockOutDetail
                                {
                                    Id = System.Guid.NewGuid(),
                                    BillId = stockoutItem.Id,
                                    RowNo = (orderpromidItem != null) ? orderpromidItem.OrderIndex : orderIndexCountSign,
                                    RoomId = mergeproductItem.CurOutputRoomId,
                                    OrderId = orderItem.Id,
                                    ProductId = mergeproductItem.ProductId,
                                    Qty = mergeproductItem.CurOutputCount,
                                    Price = 0
                                };
                                // The stock-out detail uses the same row number as the logistics
                                // detail and carries a Price of zero.
                                if (!stockoutdetailDal.Add(stockoutdetailItem, sqlst))
                                {
                                    sqlst.Rollback();
                                    conn.Close();
                                    result.Message = "生成出库单明细表信息出错";
                                    return result;
                                }
                                #endregion
                                #region 生成库存记录

                                //检验库存中是否有该商品的库存记录
                                bool? hasProduct = stockDal.Exists(string.Format(" CustomerId='{0}' and RoomId='{1}' and  ProductId={2}"
                                                                           , mergeItem.ManufacturersId, mergeproductItem.CurOutputRoomId, mergeproductItem.ProductId), sqlst);
                                // Exists returns a nullable bool, where null is treated as a
                                // failed check and aborts; false means there is no stock row yet
                                // for this customer, room and product.
                                if (hasProduct == null)
                                {
                                    sqlst.Rollback();
                                    conn.Close();
                                    result.Message = "检验商品是否有库存记录出错";
                                    return result;
                                }
                                else if (hasProduct == false)
                                {
                                    // Creates the missing stock row with zero StockQty and FactQty
                                    // inside the same transaction, so it disappears again if a
                                    // later step fails.
                                    Model.Stock Stock = new Model.Stock()
                                    {
                                        Id = System.Guid.NewGuid(),
                                        ManufacturersId = manufacturersId,
                                        CustomerId = mergeItem.ManufacturersId,
                                        RoomId = mergeproductItem.CurOutputRoomId,
                                        ProductId = mergeproductItem.ProductId,
                                        StockQty = 0,
                                        FactQty = 0,
                                        CreateTime = DateTime.Now,
                                        UpdateTime = DateTime.Now,
                                        State = 1,
                                        Release = true,
                                        Remark = "合并出库创建"
                                    };
                                    if (!stockDal.Add(Stock, sqlst))
                                    {
                                        sqlst.Rollback();
                                        conn.Close();
                                        result.Message = "创建库存记录出错";
                                        return result;
                                    }
                                }
                                #endregion
                            }

                            //审核订单
                            if (!orderDal.CheckUpdateOrderState(orderItem.Id, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "更新订单状态出错";
                                return result;
                            }

                            //审核出库单
                            stockoutItem.BillStatusId = 2;
                            // The bill was inserted with status 1 and is moved to 2 only after all
                            // its lines and the order state update succeeded; the whole object is
                            // written back, so its other columns stay as inserted.
                            if (!stockoutDal.Update(stockoutItem, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "出库单审核出错";
                                return result;
                            }
                            //生成操作记录
                            Model.BillOperationLog opItem = new Model.BillOperationLog()
                            {
                                Id = System.Guid.NewGuid(),
                                ManufacturersId = manufacturersId,
                                CustomerId = mergeItem.ManufacturersId,
                                OrderId = orderItem.Id,
                                Position = Comm.Utility.GetPositionName(),
                                ActionName = Comm.Utility.GetActionName(),
                                ControllersName = Comm.Utility.GetControllersName(),
                                BillType = (int)BillType.合并出库,
                                OpType = (int)BillOpType.出库,
                                OpTypeName = BillOpTypeName.ToName(BillOpType.出库),
                                Message = string.Format("商品出库，出库单号:{0}", stockoutItem.BillNo),
                                CreateTime = DateTime.Now,
                                Creater = mergeItem.Creater
                            };
                            // One bill log entry per order, whose message carries that order's
                            // output number so the order history shows which bill shipped it.
                            if (!billoperationDal.Add(opItem, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "订单操作日志出错";
                                return result;
                            }
                        }

                        //生成操作记录
                        Model.MergeOutputOperationLog moopItem = new Model.MergeOutputOperationLog()
                        {
                            Id = System.Guid.NewGuid(),
                            ManufacturersId = manufacturersId,
                            CustomerId = mergeItem.ManufacturersId,
                            MergeOutputId = mergeItem.Id,
                            Position = Comm.Utility.GetPositionName(),
                            ActionName = Comm.Utility.GetActionName(),
                            ControllersName = Comm.Utility.GetControllersName(),
                            BillType = (int)BillType.合并出库,
                            OpType = (int)BillOpType.生成合并出库单,
                            OpTypeName = BillOpTypeName.ToName(BillOpType.生成合并出库单),
                            Message = string.Format("生成合并出库单，出库单号:{0}", outNos),
                            CreateTime = DateTime.Now,
                            Creater = mergeItem.Creater
                        };
                        // The merge log collects every output number drawn in the loop, separated
                        // by commas and ending with a trailing comma.
                        if (!mergeoutputlogDal.Add(moopItem, sqlst))
                        {
                            sqlst.Rollback();
                            conn.Close();
                            result.Message = "合并出库单操作日志出错";
                            return result;
                        }

                        // Reached only when every order passed; the transaction commits and Result
                        // turns true.
                        sqlst.Commit();
                        result.Result = true;
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including one from a null product list or a failed query,
                        // is reported through ExceptionHandler and rolled back; Message keeps its
                        // initial value since no failure path set it.
                        ExceptionHandler.HandleException(ex);
                        sqlst.Rollback();
                    }
                }
                // Closes the connection on the normal path and after the catch; early returns
                // close it themselves before leaving.
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 修改合并出库单
        /// </summary>
        /// <param name="manufacturersId">当前（登录）厂商Id</param>
        /// <param name="quarazoDataId">当前（登录）厂商对应的数据Id</param>
        /// /// <param name="userAccount">用户账户名</param>
        /// /// <param name="mergeItem">合并出库单对象</param>
        /// /// <returns></returns>
        public ReturnData UpdateMergeOutput(System.Guid manufacturersId, System.Guid quarazoDataId, string userAccount, Model.MergeOutput mergeItem)
        {
            // The same pattern as Insert: failure by default, and Result is set to true only after
            // Commit.
            ReturnData result = new ReturnData()
            {
                Result = false,
                Message = "修改成功失败"
            };
            // A null argument returns the failure result without opening a connection or writing a
            // log.
            if (mergeItem == null)
            {
                return result;
            }
            mergeoutputlogDal = new MergeOutputOperationLogDal(_dbName);

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlst = conn.BeginTransaction())
                {
                    try
                    {
                        // The stored header is loaded by Id and edited in place, so only the four
                        // fields compared below can change. An unknown Id aborts with its own
                        // message.
                        Model.MergeOutput mergeoutputItem = GetModel(mergeItem.Id);

                        if (mergeoutputItem == null || mergeoutputItem.Id == System.Guid.Empty)
                        {
                            sqlst.Rollback();
                            conn.Close();
                            result.Message = "合并出库单查询失败";
                            return result;
                        }

                        string logMsg = "";
                        // Both remarks are trimmed before comparing, so a change in surrounding
                        // whitespace alone is neither logged nor saved. For old "a" and new "b"
                        // the log reads 订单备注：[a]修改为[b];, while an empty old value leaves out the
                        // bracketed old part.
                        if (mergeoutputItem.Remark.Trim() != mergeItem.Remark.Trim())
                        {
                            logMsg += string.Format("订单备注：{0}修改为[{1}]", string.IsNullOrWhiteSpace(mergeoutputItem.Remark.Trim()) ? "" : "[" + mergeoutputItem.Remark.Trim() + "]", mergeItem.Remark.Trim()) + ";";
                            mergeoutputItem.Remark = mergeItem.Remark;
                        }

                        if (mergeoutputItem.Communication.Trim() != mergeItem.Communication.Trim())
                        {
                            logMsg += string.Format("内部沟通：{0}修改为[{1}]", string.IsNullOrWhiteSpace(mergeoutputItem.Communication.Trim()) ? "" : "[" + mergeoutputItem.Communication.Trim() + "]", mergeItem.Communication.Trim()) + ";";
                            mergeoutputItem.Communication = mergeItem.Communication;
                        }

                        // The address and the logistics company are compared by Id, and their log
                        // entries only say that a change happened, without the old or new values.
                        if (mergeoutputItem.ReceiveAddressId != mergeItem.ReceiveAddressId)
                        {

                            logMsg += "收货地址做了修改;";
                            mergeoutputItem.ReceiveAddressId = mergeItem.ReceiveAddressId;
                        }

                        if (mergeoutputItem.LogisticsCompanyId != mergeItem.LogisticsCompanyId)
                        {
                            logMsg += "物流公司做了修改;";
                            mergeoutputItem.LogisticsCompanyId = mergeItem.LogisticsCompanyId;
                        }

                        // The log row is written only when at least one field changed, and it is
                        // written before the header update in the same transaction.
                        if (!string.IsNullOrWhiteSpace(logMsg))
                        {
                            //生成操作记录
                            Model.MergeOutputOperationLog opItem = new Model.MergeOutputOperationLog()
                            {
                                Id = System.Guid.NewGuid(),
                                ManufacturersId = manufacturersId,
                                CustomerId = quarazoDataId,
                                MergeOutputId = mergeoutputItem.Id,
                                Position = Comm.Utility.GetPositionName(),
                                ActionName = Comm.Utility.GetActionName(),
                                ControllersName = Comm.Utility.GetControllersName(),
                                BillType = (int)BillType.合并出库,
                                OpType = (int)BillOpType.合并出库单更新,
                                OpTypeName = BillOpTypeName.ToName(BillOpType.合并出库单更新),
                                Message = logMsg,
                                CreateTime = DateTime.Now,
                                Creater = userAccount
                            };
                            if (!mergeoutputlogDal.Add(opItem, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "合并出库单更新操作日志出错";
                                return result;
                            }
                        }

                        // Update runs even when nothing changed, writing the loaded header back as
                        // it is.
                        if (!Update(mergeoutputItem, sqlst))
                        {
                            sqlst.Rollback();
                            conn.Close();
                            result.Message = "合并出库单更新失败";
                            return result;
                        }

                        sqlst.Commit();
                        result.Result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        sqlst.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 合并出库取消出库操作
        /// </summary>
        /// <param name="manufacturersId">当前（登录）厂商Id</param>
        /// <param name="quarazoDataId">当前（登录）厂商对应的数据Id</param>
        /// <param name="userId">用户id</param>
        /// <param name="userAccount">用户账户名</param>
        /// <param name="userType">用户帐户类型（0=厂商，1=代理商，2=客户）</param>
        /// <param name="mergeoutputId">合并出库单id</param>
        /// <param name="logisticsIds">物流信息id集合</param>
        /// <param name="stockrecordSource">库存变化记录来源</param>
        /// <returns></returns>
        public ReturnData ReturnOutput(System.Guid manufacturersId
            , System.Guid quarazoDataId, System.Guid userId, string userAccount, int userType, System.Guid mergeoutputId, string logisticsIds
            , OrderSource stockrecordSource)
        {
            // Undoes outbound logistics rows of a merge. This means reducing output counts,
            // returning stock, deleting the logistics rows and their details, updating order
            // state, marking the stock-out bills with status 3, logging, and deleting the merge
            // header once none of its logistics rows remain.
            ReturnData result = new ReturnData()
            {
                Result = false,
                Message = "取消出库失败"
            };

            logisticsDal = new LogisticsDataDal(_dbName);
            outputDal = new OutputDataDal(_dbName);
            logisticsmidDal = new Product_logistics_mid(_dbName);
            orderDal = new OrderDataDal(_dbName);
            stockrecordDal = new StockRecordDal(_dbName);
            stockoutDal = new StockOutDal(_dbName);
            billoperationDal = new BillOperationLogDal(_dbName);
            mergeoutputlogDal = new MergeOutputOperationLogDal(_dbName);

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlst = conn.BeginTransaction())
                {
                    try
                    {
                        // The raw id string is split and reduced to numeric ids, so an input of
                        // "12,'34',x" becomes "12,34" before it is placed into the IN clauses.
                        string oldlogisticsIds = ToIdList(Utility.ReplacesSplitString(logisticsIds, ',', ","));

                        // Only rows still in the 已出库 state are loaded, so rows already shipped or
                        // received are left out; if none qualify, nothing is cancelled.
                        IList<Model.LogisticsData> logisticsItems = Comm.DataTableHelper.DataTableToList<Model.LogisticsData>(logisticsDal.GetList(string.Format(" Id in({0}) and State={1} ", oldlogisticsIds, (int)LogisticsState.已出库)));
                        if (logisticsItems == null || logisticsItems.Count <= 0)
                        {
                            sqlst.Rollback();
                            conn.Close();
                            result.Message = "物流信息主表数据不能为空";
                            return result;
                        }
                        // Loads the output records of every order behind those logistics rows
                        // through a subquery with the same id and state filter; an empty result
                        // aborts.
                        IList<Model.OutputData> outputItems = Comm.DataTableHelper.DataTableToList<Model.OutputData>(outputDal.GetList(string.Format(" OrderId in(select OrderId from LogisticsData where Id in({0}) and State={1})", oldlogisticsIds, (int)LogisticsState.已出库)));
                        if (outputItems == null || outputItems.Count <= 0)
                        {
                            sqlst.Rollback();
                            conn.Close();
                            result.Message = "订单出库明细记录数据不能为空";
                            return result;
                        }
                        // Detail rows are loaded by logistics id without the state filter, so they
                        // may include rows of logistics records that were excluded above.
                        IList<Model.Product_logistics_mid> logisticsmidItems = Comm.DataTableHelper.DataTableToList<Model.Product_logistics_mid>(logisticsmidDal.GetList(string.Format(" LogisticsId in({0})", oldlogisticsIds)));
                        IList<Model.OrderData> orderItems = Comm.DataTableHelper.DataTableToList<Model.OrderData>(orderDal.GetList(string.Format(" Id in({0})", string.Join<long>(",", logisticsItems.Select(t => t.OrderId))))) ?? new List<Model.OrderData>();
                        // ModelNum of each detail row is overwritten with its order's number so
                        // the stock grouping below can join order numbers; a row with no matching
                        // header or order falls back to an empty model object.
                        foreach (Model.Product_logistics_mid plm in logisticsmidItems)
                        {
                            Model.LogisticsData logItem = logisticsItems.FirstOrDefault(t => t.Id == plm.LogisticsId) ?? new Model.LogisticsData();
                            Model.OrderData orderItem = orderItems.FirstOrDefault(t => t.Id == logItem.OrderId) ?? new Model.OrderData();
                            plm.ModelNum = orderItem.OrderNo;
                        }
                        //按订单及商品分组物流id，先还原订单对应的订单商品的订单出库记录
                        var productDatas = from logispro in logisticsmidItems
                                           group logispro by new { logispro.LogisticsId, logispro.ProductId, logispro.IsGift } into gplogispro
                                           select new
                                           {
                                               gplogispro.Key.LogisticsId,
                                               gplogispro.Key.ProductId,
                                               gplogispro.Key.IsGift,
                                               TotalOutputCount = gplogispro.Sum(lp => lp.OutputCount)
                                           };
                        Model.LogisticsData logisticsItem = null;
                        Model.OutputData outputItem = null;
                        // Each group sums OutputCount for one logistics row, product and gift
                        // flag. A detail row whose logistics row was excluded above finds no
                        // header here and aborts the whole cancel.
                        foreach (var logispro in productDatas)
                        {
                            logisticsItem = logisticsItems.Where(l => l.Id == logispro.LogisticsId).FirstOrDefault();
                            if (logisticsItem == null || logisticsItem.Id <= 0)
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "物流信息主表数据查询失败";
                                return result;
                            }
                            // The output record is matched on the logistics row's order, product
                            // and gift flag, mirroring the match Insert used when it raised the
                            // count.
                            outputItem = outputItems.Where(op => op.OrderId == logisticsItem.OrderId && op.ProductId == logispro.ProductId && op.IsGift == logispro.IsGift).FirstOrDefault();
                            if (outputItem == null || outputItem.Id <= 0)
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "订单出库明细表数据查询失败";
                                return result;
                            }
                            // Example: an output record at 7 with a group total of 5 drops to 2; a
                            // total of 8 would go negative and abort.
                            outputItem.OutputCount = outputItem.OutputCount - logispro.TotalOutputCount;
                            if (outputItem.OutputCount < 0)
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "订单出库明细表已出库数数据有误";
                                return result;
                            }
                            // The full-output flag is cleared whenever the counts now differ, and
                            // it is not set to true anywhere in this method.
                            if (outputItem.OrderCount != outputItem.OutputCount)
                            {
                                outputItem.IsAllOutput = false;
                            }
                            if (!outputDal.Update(outputItem, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "订单出库明细表更新有误";
                                return result;
                            }
                        }
                        //归还库存
                        var stockDatas = from pro in logisticsmidItems.Join(logisticsItems, logispro => logispro.LogisticsId, logis => logis.Id, (logispro, logis) => new { logispro, logis })
                                         group pro.logispro by new { pro.logispro.ProductId, pro.logispro.StockRoomId } into gplogispro
                                         select new
                                         {
                                             gplogispro.Key.ProductId,
                                             gplogispro.Key.StockRoomId,
                                             OrderNo = String.Join<string>(",", gplogispro.Select(t => t.ModelNum)),
                                             StockQty = gplogispro.Sum(mp => mp.OutputCount)
                                         };
                        // Stock to return is grouped by product and the room stored on each detail
                        // row, limited by the join to detail rows of loaded logistics rows.
                        // Product 10 returned from room A by two logistics rows with 2 and 3
                        // yields one record of 5 whose OrderNo joins both order numbers.
                        foreach (var sItem in stockDatas)
                        {
                            //库存变化记录数据
                            Model.StockRecord srItem = new Model.StockRecord()
                            {
                                Id = GetRandomId.CreateModelId(),
                                ManufacturersId = quarazoDataId,
                                CustomerId = quarazoDataId,
                                CreateTime = DateTime.Now,
                                ProductId = sItem.ProductId,
                                StockRoomId = sItem.StockRoomId,
                                StockQty = sItem.StockQty,
                                OldStockQty = 0,
                                Type = (int)StockRecordType.取消出库,
                                Remark = "合并出库取消出库",
                                Source = (int)stockrecordSource,
                                Creater = userAccount,
                                OrderNo = sItem.OrderNo
                            };
                            // Passes "+" where Insert passed "-", recording the returned quantity
                            // under quarazoDataId as both manufacturer and customer.
                            if (!stockrecordDal.InsertStockRecord(sqlst, srItem, "+"))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "生成库存变化记录出错";
                                return result;
                            }
                        }
                        //还原物流信息、删除订单出库流水信息、还原订单信息
                        string outputNos = "";
                        foreach (var logisticsModel in logisticsItems)
                        {
                            // For each cancelled logistics row, its output number is collected for
                            // the merge log, then the header and its details are deleted, the
                            // order state is recalculated, and the stock-out bill is marked.
                            outputNos += logisticsModel.OutputNo + ",";
                            //还原物流信息主表
                            if (!logisticsDal.Delete(logisticsModel.Id, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "物流信息主表删除失败";
                                return result;
                            }
                            //还原物流信息明细表
                            if (logisticsmidDal.DeleteByWhere(string.Format("[LogisticsId]={0}", logisticsModel.Id), sqlst) <= 0)
                            {
                                // A delete that removes no detail rows counts as a failure, so a
                                // logistics row without detail lines aborts the cancel.
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "物流信息明细表删除失败";
                                return result;
                            }
                            //还原订单信息
                            if (!orderDal.CheckUpdateOrderState(logisticsModel.OrderId, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "更新订单状态出错";
                                return result;
                            }
                            // The stock-out bill Insert created is found through its logisticsId
                            // and is given status 3 instead of being deleted.
                            if (!stockoutDal.Update("BillStatusId=3", string.Format("logisticsId={0} ", logisticsModel.Id), sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "出库单状态出错";
                                return result;
                            }

                            //生成操作记录
                            Model.BillOperationLog opItem = new Model.BillOperationLog()
                            {
                                Id = System.Guid.NewGuid(),
                                ManufacturersId = manufacturersId,
                                CustomerId = quarazoDataId,
                                OrderId = logisticsModel.OrderId,
                                Position = Comm.Utility.GetPositionName(),
                                ActionName = Comm.Utility.GetActionName(),
                                ControllersName = Comm.Utility.GetControllersName(),
                                BillType = (int)BillType.合并出库,
                                OpType = (int)BillOpType.取消出库,
                                OpTypeName = BillOpTypeName.ToName(BillOpType.取消出库),
                                Message = string.Format("取消出库，出库单号:{0}", logisticsModel.OutputNo),
                                CreateTime = DateTime.Now,
                                Creater = userAccount
                            };
                            if (!billoperationDal.Add(opItem, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "订单操作日志出错";
                                return result;
                            }
                        }

                        //生成操作记录
                        Model.MergeOutputOperationLog moopItem = new Model.MergeOutputOperationLog()
                        {
                            Id = System.Guid.NewGuid(),
                            ManufacturersId = manufacturersId,
                            CustomerId = quarazoDataId,
                            MergeOutputId = mergeoutputId,
                            Position = Comm.Utility.GetPositionName(),
                            ActionName = Comm.Utility.GetActionName(),
                            ControllersName = Comm.Utility.GetControllersName(),
                            BillType = (int)BillType.合并出库,
                            OpType = (int)BillOpType.取消出库,
                            OpTypeName = BillOpTypeName.ToName(BillOpType.取消出库),
                            Message = string.Format("取消出库，出库单号:{0}", outputNos),
                            CreateTime = DateTime.Now,
                            Creater = userAccount
                        };
                        // One merge-level log entry lists all cancelled output numbers, separated
                        // by commas with a trailing comma.
                        if (!mergeoutputlogDal.Add(moopItem, sqlst))
                        {
                            sqlst.Rollback();
                            conn.Close();
                            result.Message = "取消出库操作日志出错";
                            return result;
                        }

                        // Re-queries inside the transaction, so the deletions above are seen. A
                        // partial cancel keeps the header, and only when no logistics row of this
                        // merge is left is the merge header deleted.
                        logisticsItems = Comm.DataTableHelper.DataTableToList<Model.LogisticsData>(logisticsDal.GetList(string.Format(" MergeOutputId='{0}'", mergeoutputId), sqlst));
                        if (logisticsItems == null || logisticsItems.Count <= 0)
                        {
                            if (!Delete(mergeoutputId, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "删除合并出库单失败";
                                return result;
                            }
                        }

                        // Commit is reached only after all steps succeeded, including the optional
                        // header delete.
                        sqlst.Commit();
                        result.Result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        sqlst.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 合并出库操作发货
        /// </summary>
        /// <param name="manufacturersId">当前（登录）厂商Id</param>
        /// <param name="quarazoDataId">当前（登录）厂商对应的数据Id</param>
        /// <param name="userId">当前（登录的）用户Id</param>
        /// <param name="userAccount">当前（登录的）用户账户名</param>
        /// <param name="userType">用户帐户类型（0=厂商，1=代理商，2=客户）</param>
        /// <param name="mergeoutputId">合并出库单Id</param>
        /// <param name="logisticsItem">物流信息</param>
        /// <param name="logisticsIds">物流信息Id</param>
        /// <returns></returns>
        public ReturnData Shipments(System.Guid manufacturersId
            , System.Guid quarazoDataId, System.Guid userId, string userAccount, int userType, System.Guid mergeoutputId, Model.LogisticsData logisticsItem, string logisticsIds)
        {
            // Marks the selected logistics rows as shipped, using the carrier data from
            // logisticsItem, and logs per order and per merge; logisticsItem must not be null,
            // since its fields are read for every row.
            ReturnData result = new ReturnData()
            {
                Result = false,
                Message = "发货失败"
            };

            logisticsDal = new LogisticsDataDal(_dbName);
            orderDal = new OrderDataDal(_dbName);
            billoperationDal = new BillOperationLogDal(_dbName);
            mergeoutputlogDal = new MergeOutputOperationLogDal(_dbName);

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlst = conn.BeginTransaction())
                {
                    try
                    {
                        // Same id normalization as ReturnOutput, so non-numeric parts of
                        // logisticsIds are dropped before the query.
                        string oldlogisticsIds = ToIdList(Utility.ReplacesSplitString(logisticsIds, ',', ","));

                        // Only rows still in 已出库 can be shipped; rows already shipped are skipped
                        // rather than updated again, and if none qualify the call fails.
                        IList<Model.LogisticsData> logisticsItems = Comm.DataTableHelper.DataTableToList<Model.LogisticsData>(logisticsDal.GetList(string.Format(" Id in({0}) and State={1} ", oldlogisticsIds, (int)LogisticsState.已出库)));
                        if (logisticsItems == null || logisticsItems.Count <= 0)
                        {
                            sqlst.Rollback();
                            conn.Close();
                            result.Message = "物流信息主表数据不能为空";
                            return result;
                        }
                        // One batch id is generated per call and stamped on every row shipped
                        // together, alongside the same carrier, logistics number, package count,
                        // remark and shipment time.
                        long batchNumberId = GetRandomId.CreateModelId();
                        foreach (Model.LogisticsData logisticsModel in logisticsItems)
                        {
                            logisticsModel.State = (int)LogisticsState.已发货;
                            logisticsModel.LogisticsCompany = logisticsItem.LogisticsCompany;
                            logisticsModel.ShipmentsTime = logisticsItem.ShipmentsTime;
                            logisticsModel.LogisticsNo = logisticsItem.LogisticsNo;
                            logisticsModel.PackageCount = logisticsItem.PackageCount;
                            logisticsModel.Remark = logisticsItem.Remark;
                            logisticsModel.BatchNumberId = batchNumberId;

                            // The loaded row is written back with its new state and carrier
                            // fields; a failed update rolls back the rows already updated in this
                            // call.
                            if (!logisticsDal.Update(logisticsModel, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "物流信息更新失败";
                                return result;
                            }

                            // The order state is recalculated after its logistics row changed
                            // state, inside the same transaction.
                            if (!orderDal.CheckUpdateOrderState(logisticsModel.OrderId, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "更新订单状态出错";
                                return result;
                            }
                            //生成操作记录
                            Model.BillOperationLog opItem = new Model.BillOperationLog()
                            {
                                Id = System.Guid.NewGuid(),
                                ManufacturersId = manufacturersId,
                                CustomerId = quarazoDataId,
                                OrderId = logisticsModel.OrderId,
                                Position = Comm.Utility.GetPositionName(),
                                ActionName = Comm.Utility.GetActionName(),
                                ControllersName = Comm.Utility.GetControllersName(),
                                BillType = (int)BillType.合并出库,
                                OpType = (int)BillOpType.发货,
                                OpTypeName = BillOpTypeName.ToName(BillOpType.发货),
                                Message = string.Format("商品发货，物流单号:{0}", logisticsModel.LogisticsNo),
                                CreateTime = DateTime.Now,
                                Creater = userAccount
                            };
                            // After the copy above, the logistics number in this message is the
                            // one supplied in logisticsItem.
                            if (!billoperationDal.Add(opItem, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "订单操作日志出错";
                                return result;
                            }
                        }

                        //生成操作记录
                        Model.MergeOutputOperationLog moopItem = new Model.MergeOutputOperationLog()
                        {
                            Id = System.Guid.NewGuid(),
                            ManufacturersId = manufacturersId,
                            CustomerId = quarazoDataId,
                            MergeOutputId = mergeoutputId,
                            Position = Comm.Utility.GetPositionName(),
                            ActionName = Comm.Utility.GetActionName(),
                            ControllersName = Comm.Utility.GetControllersName(),
                            BillType = (int)BillType.合并出库,
                            OpType = (int)BillOpType.发货,
                            OpTypeName = BillOpTypeName.ToName(BillOpType.发货),
                            Message = string.Format("发货，物流单号:{0}", logisticsItem.LogisticsNo),
                            CreateTime = DateTime.Now,
                            Creater = userAccount
                        };
                        // The merge log records the single logistics number shared by this batch.
                        if (!mergeoutputlogDal.Add(moopItem, sqlst))
                        {
                            sqlst.Rollback();
                            conn.Close();
                            result.Message = "发货操作日志出错";
                            return result;
                        }

                        sqlst.Commit();
                        result.Result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        sqlst.Rollback();
                    }

                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 合并出库操作确认收货
        /// </summary>
        /// <param name="manufacturersId">当前（登录）厂商Id</param>
        /// <param name="quarazoDataId">当前（登录）厂商对应的数据Id</param>
        /// <param name="userId">当前（登录的）用户Id</param>
        /// <param name="userAccount">当前（登录的）用户账户名</param>
        /// <param name="isAgency">是否为代理商（用于判定 要直接给代理商自己库存还是给代理商的客户库存增加）</param>
        /// <param name="mergeoutputId">合并出库单Id</param>
        /// <param name="logisticsIds">物流信息Id</param>
        /// <param name="stockrecordSource">库存变化记录来源</param>
        /// <returns></returns>
        public ReturnData Receive(System.Guid manufacturersId
            , System.Guid quarazoDataId, System.Guid userId, string userAccount, bool isAgency, System.Guid mergeoutputId, string logisticsIds
            , OrderSource stockrecordSource)
        {
            // Marks shipped logistics rows as received. For a customer flagged as multi-level it
            // also creates an approved stock-in bill per logistics row and adds the received
            // quantities to that customer's stock.
            ReturnData result = new ReturnData()
            {
                Result = false,
                Message = "确认收货失败"
            };

            logisticsDal = new LogisticsDataDal(_dbName);
            orderDal = new OrderDataDal(_dbName);
            billoperationDal = new BillOperationLogDal(_dbName);
            customerDal = new CustomerDataDal(_dbName);
            stockroomDal = new StockRoom(_dbName);
            billNoFormulateDal = new BillNoFormulateDal(_dbName);
            stockinDal = new StockInDal(_dbName);
            stockindetailDal = new StockInDetailDal(_dbName);
            stockrecordDal = new StockRecordDal(_dbName);
            productdataDal = new ProductDataDal(_dbName);
            mulproductdataDal = new MultiLevelProduct(_dbName);
            logisticsmidDal = new Product_logistics_mid(_dbName);
            mergeoutputlogDal = new MergeOutputOperationLogDal(_dbName);

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlst = conn.BeginTransaction())
                {
                    try
                    {
                        // Same id normalization as the other operations.
                        string oldlogisticsIds = ToIdList(Utility.ReplacesSplitString(logisticsIds, ',', ","));
                        // A missing merge header or customer returns the failure with its default
                        // message and writes nothing.
                        Model.MergeOutput mergeoutputItem = GetModel(mergeoutputId);
                        if (mergeoutputItem == null || mergeoutputItem.Id == System.Guid.Empty)
                        {
                            sqlst.Rollback();
                            conn.Close();
                            return result;
                        }
                        //查询代理商对应的客户是否为多级仓库
                        Model.CustomerData customerModel = customerDal.GetModel(mergeoutputItem.CustomerId);
                        // The customer is taken from the merge header, not from the caller, so its
                        // multi-level flag decides whether stock is booked in.
                        if (customerModel == null || customerModel.Id == System.Guid.Empty)
                        {
                            sqlst.Rollback();
                            conn.Close();
                            return result;
                        }
                        // Stays Guid.Empty when the customer is not multi-level or has no rooms;
                        // in the latter case the stock-in bill and records are written with an
                        // empty room.
                        System.Guid inRoomId = System.Guid.Empty;
                        //物流上商品订单入库,如果是多级仓库，需生成商品入库记录
                        IList<Model.Product_logistics_mid> logisticsmidItems = new List<Model.Product_logistics_mid>();
                        if (customerModel.IsMultiLevel == true)
                        {
                            IList<Model.StockRoom> stockrooms = Comm.DataTableHelper.DataTableToList<Model.StockRoom>(stockroomDal.GetList(string.Format(" customerid='{0}'", customerModel.Id)));
                            if (stockrooms != null && stockrooms.Count > 0)
                            {
                                // Sorting by IsDefault in descending order puts a default room
                                // first; without one, the first room in the returned order is
                                // used.
                                stockrooms = stockrooms.OrderByDescending(sr => sr.IsDefault).ToList();
                                inRoomId = stockrooms[0].Id;
                            }
                            // Detail rows are loaded only for multi-level customers, as they are
                            // needed only for the stock-in lines.
                            logisticsmidItems = Comm.DataTableHelper.DataTableToList<Model.Product_logistics_mid>(logisticsmidDal.GetList(string.Format(" LogisticsId in({0})", oldlogisticsIds)));
                        }
                        // Only rows in the 已发货 state qualify, so rows that are still unshipped or
                        // already received are ignored; none qualifying aborts.
                        IList<Model.LogisticsData> logisticsItems = Comm.DataTableHelper.DataTableToList<Model.LogisticsData>(logisticsDal.GetList(string.Format(" Id in({0}) and State={1} ", oldlogisticsIds, (int)LogisticsState.已发货)));
                        if (logisticsItems == null || logisticsItems.Count <= 0)
                        {
                            sqlst.Rollback();
                            conn.Close();
                            result.Message = "物流信息主表数据不能为空";
                            return result;
                        }
                        // Collects each distinct non-blank logistics number once for the merge
                        // log, since a batch from Shipments carries the same number on many rows.
                        Dictionary<string, string> dics = new Dictionary<string, string>();
                        string logisticsNos = "";
                        // One receive timestamp is shared by all rows confirmed in this call.
                        DateTime recptDt = DateTime.Now;
                        foreach (Model.LogisticsData logisticsModel in logisticsItems)
                        {
                            if (!string.IsNullOrWhiteSpace(logisticsModel.LogisticsNo) && !dics.ContainsKey(logisticsModel.LogisticsNo))
                            {
                                dics.Add(logisticsModel.LogisticsNo, logisticsModel.LogisticsNo);
                                logisticsNos += logisticsModel.LogisticsNo + ",";
                            }
                            logisticsModel.State = (int)LogisticsState.已签收;
                            logisticsModel.ReceiveTime = recptDt;
                            if (!logisticsDal.Update(logisticsModel, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "物流信息更新失败";
                                return result;
                            }

                            if (!orderDal.CheckUpdateOrderState(logisticsModel.OrderId, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "更新订单状态出错";
                                return result;
                            }

                            if (customerModel.IsMultiLevel == true)
                            {
                                // A new stock-in bill is created for each logistics row, numbered
                                // from the 进货 sequence of quarazoDataId, dated to the day, and
                                // assigned to inRoomId.
                                System.Guid BillId = System.Guid.NewGuid();
                                //创建入库单数据
                                Model.StockIn stockinItem = new Model.StockIn
                                {
                                    Id = BillId,
                                    ManufacturersId = manufacturersId,
                                    CustomerId = customerModel.Id,
                                    BillId = BillId,
                                    BillDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")),
                                    BillNo = billNoFormulateDal.GetBillNoAndUpdate(quarazoDataId, BillType.进货, sqlst),
                                    BillStatusId = 1,
                                    BillTypeId = 1,
                                    RoomId = inRoomId,
                                    OrderId = logisticsModel.OrderId,
                                    CreateMan = "系统生成",
                                    CreateTime = DateTime.Now,
                                    Release = true
                                };
                                if (!stockinDal.Add(stockinItem, sqlst))
                                {
                                    sqlst.Rollback();
                                    conn.Close();
                                    result.Message = "生成入库单出错";
                                    return result;
                                }

                                // The detail rows of this logistics row are grouped by product
                                // alone, so a gift line and a paid line of the same product merge
                                // into one stock-in line; 2 paid and 1 gift give a quantity of 3.
                                var productDatas = from pro in logisticsmidItems
                                                   where pro.LogisticsId == logisticsModel.Id
                                                   group pro by new { pro.ProductId } into gplogispro
                                                   select new
                                                   {
                                                       gplogispro.Key.ProductId,
                                                       OutputCount = (gplogispro.Sum(p => p.OutputCount))
                                                   };

                                int count = 0;
                                foreach (var orpro in productDatas)
                                {
                                    //生成商品入库记录
                                    Model.StockRecord srItem = new Model.StockRecord()
                                    {
                                        Id = GetRandomId.CreateModelId(),
                                        ManufacturersId = stockinItem.CustomerId,
                                        CustomerId = stockinItem.CustomerId,
                                        CreateTime = DateTime.Now,
                                        ProductId = orpro.ProductId,
                                        StockRoomId = stockinItem.RoomId,
                                        StockQty = orpro.OutputCount,
                                        OldStockQty = 0,
                                        Type = (int)StockRecordType.订单入库,
                                        Remark = "订单入库",
                                        Source = (int)stockrecordSource,
                                        Creater = userAccount
                                    };
                                    // Passes "+" with the customer as both manufacturer and
                                    // customer, so the quantity goes into the customer's chosen
                                    // room.
                                    if (!stockrecordDal.InsertStockRecord(sqlst, srItem, "+"))
                                    {
                                        sqlst.Rollback();
                                        conn.Close();
                                        result.Message = "生成库存变化记录出错";
                                        return result;
                                    }

                                    // Rows are numbered 1, 2, 3 within each stock-in bill, in the
                                    // order of the product groups.
                                    count++;
                                    //创建入库明细数据
                                    Model.StockInDetail stockindetailItem = new Model.StockInDetail
                                    {
                                        Id = System.Guid.NewGuid(),
                                        BillId = stockinItem.Id,
                                        RowNo = count,
                                        RoomId = stockinItem.RoomId,
                                        OrderId = stockinItem.OrderId,
                                        ProductId = orpro.ProductId,
                                        Qty = orpro.OutputCount,
                                        Price = 0
                                    };
                                    if (!stockindetailDal.Add(stockindetailItem, sqlst))
                                    {
                                        sqlst.Rollback();
                                        conn.Close();
                                        result.Message = "生成入库明细记录出错";
                                        return result;
                                    }
                                }
                                //审核入库单
                                stockinItem.BillStatusId = 2;
                                // As with the stock-out bill in Insert, the stock-in bill moves
                                // from status 1 to 2 only after all its lines were written.
                                if (!stockinDal.Update(stockinItem, sqlst))
                                {
                                    sqlst.Rollback();
                                    conn.Close();
                                    result.Message = "审核入库单出错";
                                    return result;
                                }


                            }


                            //生成操作记录
                            Model.BillOperationLog opItem = new Model.BillOperationLog()
                            {
                                Id = System.Guid.NewGuid(),
                                ManufacturersId = manufacturersId,
                                CustomerId = quarazoDataId,
                                OrderId = logisticsModel.OrderId,
                                Position = Comm.Utility.GetPositionName(),
                                ActionName = Comm.Utility.GetActionName(),
                                ControllersName = Comm.Utility.GetControllersName(),
                                BillType = (int)BillType.合并出库,
                                OpType = (int)BillOpType.确认收货,
                                OpTypeName = BillOpTypeName.ToName(BillOpType.确认收货),
                                Message = string.Format("确认收货，物流单号:{0}", logisticsModel.LogisticsNo),
                                CreateTime = DateTime.Now,
                                Creater = userAccount
                            };
                            // Per-order log of the receipt, carrying the logistics number of that
                            // row.
                            if (!billoperationDal.Add(opItem, sqlst))
                            {
                                sqlst.Rollback();
                                conn.Close();
                                result.Message = "订单操作日志出错";
                                return result;
                            }
                        }

                        //生成操作记录
                        Model.MergeOutputOperationLog moopItem = new Model.MergeOutputOperationLog()
                        {
                            Id = System.Guid.NewGuid(),
                            ManufacturersId = manufacturersId,
                            CustomerId = quarazoDataId,
                            MergeOutputId = mergeoutputId,
                            Position = Comm.Utility.GetPositionName(),
                            ActionName = Comm.Utility.GetActionName(),
                            ControllersName = Comm.Utility.GetControllersName(),
                            BillType = (int)BillType.合并出库,
                            OpType = (int)BillOpType.确认收货,
                            OpTypeName = BillOpTypeName.ToName(BillOpType.确认收货),
                            Message = string.Format("确认收货，物流单号:{0}", logisticsNos),
                            CreateTime = DateTime.Now,
                            Creater = userAccount
                        };
                        // The merge log lists the distinct logistics numbers collected above,
                        // separated by commas with a trailing comma.
                        if (!mergeoutputlogDal.Add(moopItem, sqlst))
                        {
                            sqlst.Rollback();
                            conn.Close();
                            result.Message = "确认收货操作日志出错";
                            return result;
                        }


                        sqlst.Commit();
                        result.Result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        sqlst.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// Runs inside the caller's transaction after the caller has handled a logistics row. It
        /// returns false only for a null item or one whose Id is 0 or less; otherwise it returns
        /// true once the steps below have run.
        /// </summary>
        public bool CheckDelete(System.Guid manufacturersId, System.Guid quarazoDataId, string userAccount, Model.LogisticsData logisticsItem, SqlTransaction trans)
        {
            logisticsDal = new LogisticsDataDal(_dbName);
            mergeoutputlogDal = new MergeOutputOperationLogDal(_dbName);

            if (logisticsItem == null || logisticsItem.Id <= 0)
            {
                return false;
            }

            // Rows that belong to no merge (Guid.Empty) need no merge-side work, and the method
            // returns true straight away.
            if (logisticsItem.MergeOutputId != System.Guid.Empty)
            {
                // The query uses trans, so it sees deletions the caller already made in that
                // transaction; the header is deleted only when no logistics row of the merge
                // remains.
                IList<Model.LogisticsData> logisticsItems = Comm.DataTableHelper.DataTableToList<Model.LogisticsData>(logisticsDal.GetList(string.Format(" MergeOutputId='{0}'", logisticsItem.MergeOutputId), trans));
                if (logisticsItems == null || logisticsItems.Count <= 0)
                {
                    //如果该合并出库信息下的物流信息已全部删除，合并出库信息也删除掉
                    Delete(logisticsItem.MergeOutputId, trans);
                }
                //生成操作记录
                Model.MergeOutputOperationLog moopItem = new Model.MergeOutputOperationLog()
                {
                    Id = System.Guid.NewGuid(),
                    ManufacturersId = manufacturersId,
                    CustomerId = quarazoDataId,
                    MergeOutputId = logisticsItem.MergeOutputId,
                    Position = Comm.Utility.GetPositionName(),
                    ActionName = Comm.Utility.GetActionName(),
                    ControllersName = Comm.Utility.GetControllersName(),
                    BillType = (int)BillType.合并出库,
                    OpType = (int)BillOpType.取消出库,
                    OpTypeName = BillOpTypeName.ToName(BillOpType.取消出库),
                    Message = string.Format("取消出库，出库单号:{0}", logisticsItem.OutputNo),
                    CreateTime = DateTime.Now,
                    Creater = userAccount
                };
                // Logs the cancellation against the merge with this row's output number; the
                // return values of the header delete and this insert are not used for the result.
                mergeoutputlogDal.Add(moopItem, trans);
            }

            return true;
        }

        #region  批量操作
        /// <summary>
        /// 更新打印次数
        /// </summary>
        /// <param name="mergeoutputId">合并出库单Id</param>
        /// <returns></returns>
        public bool UpdataPrintCount(System.Guid mergeoutputId)
        {
            // The increment is done by the UPDATE itself on the stored value, without reading the
            // count first; this runs outside any transaction.
            return Update("PrintCount=PrintCount+1", string.Format("Id='{0}'", mergeoutputId));
        }

        /// <summary>
        /// 获取订单商品列表
        /// </summary>
        /// <param name="quarazoDataId">当前（登录）厂商对应的数据Id</param>
        /// <param name="customerId">当前（登录）客户Id</param>
        /// <param name="userId">用户Id</param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetProcMergeOutputProductList(System.Guid quarazoDataId, System.Guid customerId, System.Guid userId
            , string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The caller's filter text is passed through SQLHelper.whereSQLFilterKeyWord
                // before it is handed to the procedure as @strWhere.
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                Counts = 0;
                // Ids and paging values go in as strings, and @Counts is the only output
                // parameter; its value comes back through the out argument of RunProcedure.
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                    new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
                    new SqlParameter("@UserId", SqlDbType.VarChar, 100),
                    new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                    new SqlParameter("@OrderByFld", SqlDbType.VarChar,500),
                    new SqlParameter("@pageSize", SqlDbType.VarChar,50),
                    new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
                    new SqlParameter("@Counts", SqlDbType.Int) };

                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                parameters[2].Value = userId.ToString();
                parameters[3].Value = wheres;
                parameters[4].Value = orderBy;
                parameters[5].Value = pageSize;
                parameters[6].Value = pageIndex;
                parameters[7].Direction = ParameterDirection.Output;

                // Returns the first table of the result set; any exception returns null with
                // Counts set to 0.
                return RunProcedure("Proc_MergeOutput_Product", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取合并出库单列表
        /// </summary>
        /// <param name="manufacturersId">当前（登录）厂商Id</param>
        /// <param name="quarazoDataId">当前（登录）厂商对应的数据Id</param>
        /// <param name="customerId">当前（登录）客户Id</param>
        /// <param name="stockRoomId">当前（登录）客户的仓库Id</param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetMergeOutputList(System.Guid manufacturersId, System.Guid quarazoDataId, System.Guid customerId,System.Guid stockRoomId
            , string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                Counts = 0;
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
                    new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                    new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
                    new SqlParameter("@StockRoomId",SqlDbType.VarChar,100),
                    new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                    new SqlParameter("@OrderByFld", SqlDbType.VarChar,500),
                    new SqlParameter("@pageSize", SqlDbType.VarChar,50),
                    new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
                    new SqlParameter("@Counts", SqlDbType.Int) };

                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = customerId.ToString();
                // An empty stock room is sent as an empty string rather than the all-zero Guid
                // text, leaving the procedure to decide what an empty room means.
                parameters[3].Value = stockRoomId!=System.Guid.Empty?stockRoomId.ToString():"";
                parameters[4].Value = wheres;
                parameters[5].Value = orderBy;
                parameters[6].Value = pageSize;
                parameters[7].Value = pageIndex;
                parameters[8].Direction = ParameterDirection.Output;

                // Same paging pattern as the product list: the first table is returned, and Counts
                // comes from the procedure's output parameter.
                return RunProcedure("Proc_MergeOutputList", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取合并出库单详情
        /// </summary>
        /// <param name="manufacturersId">当前（登录）厂商Id</param>
        /// <param name="quarazoDataId">当前（登录）厂商对应的数据Id</param>
        /// <param name="customerId">当前（登录）客户Id</param>
        /// <param name="mergeOutputId">合并出库单Id</param>
        /// <returns></returns>
        public DataTable GetMergeOutput(System.Guid manufacturersId, System.Guid quarazoDataId, System.Guid customerId
            , System.Guid mergeOutputId)
        {
            try
            {
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
                    new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                    new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
                    new SqlParameter("@MergeOutputId",SqlDbType.VarChar,100)
                };

                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = customerId.ToString();
                parameters[3].Value = mergeOutputId.ToString();
                // No paging or output count here; only the first table of the procedure's result
                // is returned, or null on an exception.
                return RunProcedureOutDataSet("Proc_MergeOutput", parameters).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取合并出库单的商品总价
        /// </summary>
        /// <param name="mergeoutputId">合并出库单Id</param>
        /// <returns></returns>
        public decimal GetMergeOutputProductTotalSum(System.Guid mergeoutputId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Multiplies the order product's Price by the quantity on each logistics detail
                // row of the merge, sums the result and rounds it to two decimals. The order
                // product row is matched on order, product and gift flag, as in Insert.
                strSql.Append("select Round(SUM(Order_product_mid.Price*product_logistics_mid.OutputCount),2) AS ProductTotalSum\r\n                                from product_logistics_mid\r\n                                left join LogisticsData on product_logistics_mid.LogisticsId = LogisticsData.Id\r\n                                left\r\n                                join Order_product_mid on LogisticsData.OrderId = Order_product_mid.OrderId\r\n                                                        and product_logistics_mid.ProductId = Order_product_mid.ProductId\r\n                                                        and product_logistics_mid.IsGift = Order_product_mid.IsGift");
                strSql.AppendFormat(" where LogisticsData.MergeOutputId='{0}'",mergeoutputId);

                DataTable dt = Query(strSql.ToString()).Tables[0];
                if (dt != null && dt.Rows != null)
                {
                    // An aggregate query yields a single row, so the first cell is read and
                    // converted with Transform.TransDecimal; an exception gives 0.
                    return Transform.TransDecimal(dt.Rows[0][0]);
                }
                return 0;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 获取合并出库单的订单列表
        /// </summary>
        /// <param name="mergeoutputId">合并出库单Id</param>
        /// <returns></returns>
        public DataTable GetMergeOutputOrderList(System.Guid mergeoutputId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Returns one order row per logistics row of the merge, so an order with two
                // logistics rows in the merge appears twice.
                strSql.Append("select OrderData.* from LogisticsData\r\n                                left join OrderData on LogisticsData.OrderId = OrderData.Id\r\n                                left join MergeOutput on LogisticsData.MergeOutputId = MergeOutput.Id");
                strSql.AppendFormat(" where MergeOutput.Id='{0}'", mergeoutputId);

                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 合并出库单出库物流单号获取出库的订单列表
        /// </summary>
        /// <param name="logisticsIds">出库物流单号Ids</param>
        /// <returns></returns>
        public DataTable GetMergeOutputOrderList(string logisticsIds)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select OrderData.* from LogisticsData\r\n                                left join OrderData on LogisticsData.OrderId = OrderData.Id");
                // The ids go through ToIdList before they are placed in the IN clause, so only
                // numeric parts remain.
                strSql.AppendFormat(" where LogisticsData.Id in({0})", ToIdList(logisticsIds));
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取合并出库单导出及打印信息
        /// </summary>
        /// <param name="quarazoDataId">当前（登录）厂商对应的数据Id</param>
        /// <param name="mergeOutputId">合并出库单Id</param>
        /// <param name="roomId">合并出库单对应仓库Id</param>
        /// <returns>item1：合并出库单及订单信息 item2=合并出库单的商品信息</returns>
        public Tuple<DataTable, DataTable> GetMergeOutputPrintExport(System.Guid manufacturersId, System.Guid quarazoDataId, System.Guid mergeOutputId, System.Guid roomId)
        {
            try
            {
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
                    new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                    new SqlParameter("@MergeOutputId",SqlDbType.VarChar,100),
                    new SqlParameter("@roomId",SqlDbType.VarChar,100)
                };

                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = mergeOutputId.ToString();
                parameters[3].Value = roomId.ToString();

                // The procedure is expected to return the header and order data first and the
                // product lines second.
                DataSet ds= RunProcedureOutDataSet("Proc_MergeOutput_PrintExport", parameters);

                DataTable dt1 = null, dt2 = null;

                // With a single table, the second item is null; with none, both items are null; an
                // exception returns null instead of a tuple.
                if (ds.Tables != null && ds.Tables.Count > 0)
                {
                    dt1 = ds.Tables[0];
                    if (ds.Tables.Count > 1)
                    {
                        dt2 = ds.Tables[1];
                    }
                }

                return Tuple.Create(dt1, dt2);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 只保留可转换为数字的Id，按逗号拼接
        /// </summary>
        /// <param name="ids">逗号分隔的Id</param>
        /// <returns></returns>
        private static string ToIdList(string ids)
        {
            // Splits on commas, keeps only the parts that parse as long, and re-joins them. The
            // input " 12, '34',abc, 007 " becomes "12,34,7". Null or blank input yields an empty
            // string, and duplicates are kept.
            List<string> idList = new List<string>();
            if (!string.IsNullOrWhiteSpace(ids))
            {
                foreach (string part in ids.Split(','))
                {
                    long id;
                    // Surrounding spaces are trimmed, then single quotes, then spaces again, so
                    // quoted ids such as '34' still parse.
                    if (long.TryParse(part.Trim().Trim('\'').Trim(), out id))
                    {
                        idList.Add(id.ToString());
                    }
                }
            }
            // Re-emitting the parsed value rather than the original text means only digits and a
            // possible sign reach the SQL built from this list.
            return string.Join(",", idList);
        }
    }
}
