/*
 * Business layer for stock-out bills. Most members hand their arguments straight to StockOutDal.
 * The two AddStockOutBill overloads work differently: they build a bill header and detail lines
 * from an order, write stock records for those lines, save the bill with AddBill and then set its
 * status to 2 through Update. The helper business objects these overloads need are created inside
 * each call from the stored database name and kept in instance fields. Failures are logged through
 * ExceptionHandler and returned as false rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
	/// <summary>
	/// StockOut
	/// </summary>
	public class StockOutBll:StockOut
	{
        /// <summary>
        /// Database name handed to every helper created in AddStockOutBill. It stays "" with the
        /// parameterless constructor, so the helpers then get an empty name.
        /// </summary>
        private string _dbName = "";
        private readonly BraveRel.DAL.StockOutDal dal;
        /// <summary>
        /// The fields from here down are assigned inside the AddStockOutBill overloads on each
        /// call, not in a constructor. They hold whatever the latest call created and are null
        /// before the first call. billnoFo fetches the bill number, and billNoFormulateBll is a
        /// second instance used only for UpdateSetting.
        /// </summary>
        private BillNoFormulateBll billnoFo;
        private StockBll stockbll;
        private Order_product_mid order_product_mid;
        private LogisticsDataBll logisticsBll;
        private StockRecordBll stockRecordBll;
        private BillNoFormulateBll billNoFormulateBll;
        public StockOutBll()
		{
            dal = new BraveRel.DAL.StockOutDal();
		}

        public StockOutBll(string dbName)
            : base(dbName)
        {
            // The name is kept alongside the DAL so the helpers built later read the same
            // database.
            this._dbName = dbName;
            dal = new BraveRel.DAL.StockOutDal(dbName);
        }

        #region 扩展方法

        /// <summary>
        /// 自定义视图获得分页数据集
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">满足条件的总行数</param>
        /// <returns>数据集</returns>
        public System.Data.DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 添加一条单据
        /// </summary>
        /// <param name="item">实体</param>
        /// <param name="mList">单据明细列表</param>
        /// <returns></returns>
        public bool AddBill(BraveRel.Model.StockOut item, List<BraveRel.Model.StockOutDetail> mList, bool autoAudit = false)
        {
            return dal.AddBill(item, mList, autoAudit);
        }

        /// <summary>
        /// 修改一条单据
        /// </summary>
        /// <param name="item">实体</param>
        /// <param name="mList">单据明细列表</param>
        /// <returns></returns>
        public bool UpdateBill(BraveRel.Model.StockOut item, List<BraveRel.Model.StockOutDetail> mList)
        {
            return dal.UpdateBill(item, mList);
        }

        /// <summary>
        /// 删除一条单据
        /// </summary>
        /// <param name="id">单据Id</param>
        /// <returns></returns>
        public bool DeleteBill(Guid id)
        {
           return dal.DeleteBill(id);
        }

        /// <summary>
        /// 获取导出数据
        /// </summary>
        /// <param name="top"></param>
        /// <param name="fileNames"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.StockOutExportModel> GetExportDataList(int top, string fileNames, string strWhere, string orderBy)
        {
            var result = dal.GetExportDataList(top, fileNames, strWhere, orderBy);
            // Returns an empty list, never null, when the DAL gives null or no rows, so callers
            // can iterate without a check.
            if (result != null && result.Rows.Count > 0)
            {
                return DataTableHelper.DataTableToList<BraveRel.Model.StockOutExportModel>(result);
            }
            return new List<BraveRel.Model.StockOutExportModel>();
        }

        /// <summary>
        /// 生成库存出库单
        /// </summary>
        /// <returns></returns>
        public bool AddStockOutBill(string roomId, BraveRel.Model.OrderData Orderitem, Guid ManufacturersId, Guid CustomerId, long LogisticsId, string[] ids, string[] qtys,string erpOutOrderNO,bool isOpenCall=false)
        {
            // Builds a bill from parallel arrays: ids[i] is the product and qtys[i] its quantity
            // for detail row i + 1. qtys must have at least as many entries as ids. A shorter
            // array, a roomId that Guid.Parse rejects or a quantity Convert.ToDecimal rejects
            // throws inside the try, and the method returns false.
            billnoFo = new BillNoFormulateBll(_dbName);
            order_product_mid = new Order_product_mid(_dbName);
            stockbll = new StockBll(_dbName);
            billNoFormulateBll = new BillNoFormulateBll(_dbName);
            BraveRel.Model.StockOut item = new BraveRel.Model.StockOut();
            List<BraveRel.Model.StockOutDetail> mList = new List<BraveRel.Model.StockOutDetail>();
            try
            {
                item.Id = System.Guid.NewGuid();
                item.ManufacturersId = ManufacturersId;
                item.CustomerId = CustomerId;
                item.BillId = item.Id;
                // Rounds the time down to the minute by formatting with zero seconds and parsing
                // back, so 14:37:52 becomes 14:37:00.
                item.BillDate = Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:00"));
                // The bill number is taken from the number setting for this manufacturer and the
                // stock-out bill type before anything is saved.
                item.BillNo = billnoFo.GetNoFunc(ManufacturersId, BillType.StockOut);
                // New bills start at status 1 and are moved to status 2 only after AddBill,
                // further down.
                item.BillStatusId = 1;
                item.BillTypeId =1;
                item.RoomId = Guid.Parse(roomId);
                item.OrderId = Orderitem.Id;
                item.LogisticsId = LogisticsId;
                item.CreateMan = "系统生成";
                item.CreateTime = System.DateTime.Now;
                item.Release = true;
                item.ErpOutOrderNo = erpOutOrderNO;

                for (int i = 0; i < ids.Length; i++)
                {
                    var stockDetailModel = new BraveRel.Model.StockOutDetail();
                    stockDetailModel.Id = System.Guid.NewGuid();
                    stockDetailModel.BillId = item.Id;
                    stockDetailModel.RowNo = i + 1;
                    stockDetailModel.RoomId = item.RoomId;
                    stockDetailModel.OrderId = item.OrderId;
                    stockDetailModel.ProductId = Transform.TransInt64(ids[i]);
                    stockDetailModel.Qty = Convert.ToDecimal(qtys[i]);
                    stockDetailModel.Price = 0;
                    mList.Add(stockDetailModel);
                }

                // Stock records are written before the bill itself is saved, one per detail line
                // with no merging, all with source FromSetmeal and the symbol "-" passed to the
                // DAL. A failed insert is only logged; the loop goes on and the bill is still
                // saved.
                if (mList != null && mList.Count > 0)
                {
                    stockRecordBll = new StockRecordBll(this._dbName);
                    foreach (var itemDetail in mList)
                    {
                        Model.StockRecord record = new Model.StockRecord();
                        record.Id = GetRandomId.CreateModelId();//库存记录表主键Id
                        record.ManufacturersId = item.CustomerId;//厂商Id
                        record.CustomerId = item.CustomerId;//客户Id
                        record.CreateTime = System.DateTime.Now;//库存记录创建时间
                        record.ProductId = itemDetail.ProductId;//商品Id
                        record.StockRoomId = item.RoomId;//库存仓库Id
                        record.StockQty = itemDetail.Qty;//操作库存数量
                        record.OldStockQty = 0;//原有库存数量
                        record.Type = (int)EnumStockRecordType.StockOut;//单据类型
                        record.Remark = "订单出库";//备注
                        record.Source = (int)Model.Enum.OrderSource.FromSetmeal;//来源
                        record.Creater = "系统生成";
                        if (!stockRecordBll.InsertStockRecord(record, "-"))
                        {
                            ExceptionHandler.HandleException(string.Format("订单出库，记录库存失败。订单出库单号：【{0}】，商品Id：【{1}】，订单出库数量：【{2}】", item.BillNo, itemDetail.ProductIdStr, record.StockQty));
                        }
                    }
                }

                // UpdateSetting on the number setting runs only when AddBill reports success.
                if (AddBill(item, mList))
                {
                    billNoFormulateBll.UpdateSetting(ManufacturersId, BillType.StockOut);
                }
                // Status 2 is written through Update whatever AddBill returned, and the method's
                // result is that of Update alone.
                item.BillStatusId = 2;
                return Update(item);
            }
            catch (Exception ex)
            {
                // Any exception in the steps above is logged and reported as false.
                ExceptionHandler.HandleException(ex);
                return false;
            }            
        }

        /// <summary>
        /// 生成库存出库单
        /// </summary>
        /// <returns></returns>
        public bool AddStockOutBill(BraveRel.Model.OrderData orderitem, BraveRel.Model.LogisticsData logisitem, BraveRel.Model.CustomerData customerItem, OrderSource RecordSource, string erpOutOrderNO = "", bool isOpenCall = false)
        {
            // Returns false before any database call when the order or the logistics record is
            // null, or the logistics record has no product lines.
            if (orderitem == null || logisitem == null || logisitem.Product_logistics_midList == null || logisitem.Product_logistics_midList.Count <= 0)
            {
                return false;
            }
            logisticsBll = new LogisticsDataBll(_dbName);
            
            stockbll = new StockBll(_dbName);
            order_product_mid = new Order_product_mid(_dbName);
            Guid stockRoomId = Guid.Empty;
            // The header room is set only when every logistics line uses the same StockRoomId:
            // rooms A, A give A, while A, B leave Guid.Empty. Each detail line still keeps its own
            // room.
            if (logisitem.Product_logistics_midList.GroupBy(plm => plm.StockRoomId).Count() == 1)
            {
                stockRoomId = logisitem.Product_logistics_midList[0].StockRoomId;
            }
            BraveRel.Model.StockOut item = new BraveRel.Model.StockOut();
            List<BraveRel.Model.StockOutDetail> mList = new List<BraveRel.Model.StockOutDetail>();
            // Reloads the logistics record by Id to use its OutputNo as the bill number. This call
            // sits before the try, so its exceptions are not caught here.
            BraveRel.Model.LogisticsData logisticsItem = logisticsBll.GetModel(logisitem.Id);
            try
            {
                item.Id = System.Guid.NewGuid();
                item.ManufacturersId = customerItem.ManufacturersId; 
                // The header customer is the customer record's ParentId, not the record's own Id.
                item.CustomerId = customerItem.ParentId;
                item.BillId = item.Id;
                item.BillDate = Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:00"));
                item.BillNo = logisticsItem.OutputNo;
                item.BillStatusId = 1;
                item.BillTypeId = 1;
                item.RoomId = stockRoomId;
                item.OrderId = orderitem.Id;
                item.LogisticsId = logisitem.Id;
                item.CreateMan = "系统生成";
                item.CreateTime = System.DateTime.Now;
                item.Release = true;
                item.ErpOutOrderNo = erpOutOrderNO;
                // erpOutOrderNO must not be null, since Trim on null throws and the method then
                // returns false. A non-blank ERP number marks the remark as generated by an ERP
                // call.
                item.Remark = string.IsNullOrEmpty(erpOutOrderNO.Trim()) ? string.Empty : "erp调用生成";
                // Order product lines are loaded once so each logistics line can look up its order
                // row number by ProductId. A null result is replaced with an empty list.
                List<BraveRel.Model.Order_product_mid> orderProMidList = order_product_mid.GetModelList(string.Format(" OrderId={0}", orderitem.Id));
                if (orderProMidList == null) { orderProMidList = new List<BraveRel.Model.Order_product_mid>(); }
                BraveRel.Model.Order_product_mid opmodel = null;
                int row = 0;
                foreach (var logpro in logisitem.Product_logistics_midList)
                {
                    opmodel = orderProMidList.Where(opm => opm.ProductId == logpro.ProductId).FirstOrDefault();

                    var stockDetailModel = new BraveRel.Model.StockOutDetail();
                    stockDetailModel.Id = System.Guid.NewGuid();
                    stockDetailModel.BillId = item.Id;
                    // RowNo takes the OrderIndex of the first order line with the same product.
                    // Otherwise it is row + 1, where row counts every logistics line already
                    // processed, so an unmatched third line gets 3.
                    stockDetailModel.RowNo = opmodel == null ? row + 1 : opmodel.OrderIndex;
                    stockDetailModel.RoomId = logpro.StockRoomId;
                    stockDetailModel.OrderId = item.OrderId;
                    stockDetailModel.ProductId = logpro.ProductId;
                    stockDetailModel.Qty = logpro.OutputCount;
                    stockDetailModel.Price = 0;
                    mList.Add(stockDetailModel);

                    row++;
                }

                //单据保存并生成库存记录
                if (mList != null && mList.Count > 0)
                {
                    // With this inner try, a failure while writing stock records is logged and the
                    // bill is still saved below.
                    try
                    {
                        stockRecordBll = new StockRecordBll(this._dbName);

                        #region 合并历史记录
                        //合并历史记录
                        List<BraveRel.Model.StockOutDetail> newMList = new List<BraveRel.Model.StockOutDetail>();//合并后的新记录
                        // Lines with the same product and room are merged so one stock record is
                        // written per pair. Product 5 with 3 and 2 in room A plus 4 in room B
                        // becomes A 5 and B 4. The merge loops over the result of Utility.Clone,
                        // while AddBill below is given mList.
                        var ccMList = Utility.Clone(mList);
                        foreach (var itemDetail in ccMList)
                        {
                            var strCmp = newMList.Where(n => n.ProductId == itemDetail.ProductId && n.RoomId == itemDetail.RoomId).FirstOrDefault();
                            if (strCmp != null)
                            {
                                //同商品同仓库时
                                strCmp.Qty += itemDetail.Qty;
                            }
                            else
                            {
                                //同商品不同仓库时
                                newMList.Add(itemDetail);
                            }
                        }
                        #endregion

                        foreach (var itemDetail in newMList)
                        {
                            Model.StockRecord record = new Model.StockRecord();
                            record.Id = GetRandomId.CreateModelId();//库存记录表主键Id
                            record.ManufacturersId = item.CustomerId;//厂商Id
                            record.CustomerId = item.CustomerId;//客户Id
                            record.CreateTime = System.DateTime.Now;//库存记录创建时间
                            record.ProductId = itemDetail.ProductId;//商品Id
                            // Unlike the other overload, the room comes from each merged line and
                            // Source comes from the caller's RecordSource.
                            record.StockRoomId = itemDetail.RoomId;//库存仓库Id
                            record.StockQty = itemDetail.Qty;//操作库存数量
                            record.OldStockQty = 0;//原有库存数量
                            record.Type = (int)EnumStockRecordType.StockOut;//单据类型
                            record.Remark = string.IsNullOrEmpty(erpOutOrderNO.Trim()) ? "订单出库" : "erp调用生成订单出库";//备注
                            record.Source = (int)RecordSource;//来源
                            record.Creater = "系统生成";
                            // A failed insert is logged with the bill number, product and
                            // quantity, and the loop continues with the next pair.
                            if (!stockRecordBll.InsertStockRecord(record, "-"))
                            {
                                if (string.IsNullOrEmpty(erpOutOrderNO))
                                {
                                    ExceptionHandler.HandleException(string.Format("订单出库，记录库存失败。订单出库单号：【{0}】，商品Id：【{1}】，订单出库数量：【{2}】", item.BillNo, itemDetail.ProductIdStr, record.StockQty));
                                }
                                else
                                {
                                    ExceptionHandler.HandleException(string.Format("订单出库，记录库存失败。订单出库单号：【{0}】，商品Id：【{1}】，订单出库数量：【{2}】", item.BillNo, itemDetail.ProductIdStr, record.StockQty));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                }

                // AddBill's result is overwritten by Update's, so the method reports only whether
                // the change to status 2 was saved.
                bool issuc = AddBill(item, mList);
                item.BillStatusId = 2;
                issuc = Update(item);
                // Unless isOpenCall is true, each order product line of this order is passed to
                // stockbll.UpdateStockOrder with its OrderCount, after the bill is saved.
                if (!isOpenCall)
                {
                    var modelOpmList = order_product_mid.GetModelList(string.Format("orderid={0}", orderitem.Id));
                    for (int i = 0; i < modelOpmList.Count; i++)
                    {
                        stockbll.UpdateStockOrder(1, orderitem.ManufacturersId, orderitem.Id,
                            modelOpmList[i].ProductId, modelOpmList[i].OrderCount, Guid.Empty);
                    }
                }
                return issuc;
            }
            catch (Exception ex)
            {
                // Any exception outside the inner try is logged and reported as false.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        #endregion

    }
}
