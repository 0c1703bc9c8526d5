/*
 * Business-layer wrapper around the stock-in DAL. Most methods pass bill queries and add, update
 * and void calls straight to the DAL, while two methods build a stock-in bill from a logistics
 * shipment. Both builders look up the store's default warehouse and sum the released
 * logistics-product rows by product into detail lines. They insert the bill with status 1 through
 * a fresh StockInBll on the same database name, then raise it to status 2 and update the
 * bill-number setting. Exceptions inside their try blocks are reported to ExceptionHandler and
 * turned into false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
namespace BraveRel.BLL
{
	/// <summary> 
	/// StockInBll
	/// </summary> 
    public class StockInBll : StockIn 
	{
        /// <summary>
        /// Kept so that helper BLLs created inside the bill builders point at the same database as
        /// this instance. It is empty when the parameterless constructor is used.
        /// </summary>
        private string _dbName;
		private readonly BraveRel.DAL.
StockInDal dal;
        /// <summary>
        /// These helper fields are reassigned on every call to a builder method. They hold the
        /// instances from the most recent call rather than long-lived shared state.
        /// </summary>
        StockInBll stockInBll;
        Product_logistics_mid logistmid;
        BillNoFormulateBll billNoFormulatebll;
        ProductDataBll productDatabll;
        StockRecordBll stockRecordBll;
        StockRoomBll stockroomBll;
		public StockInBll()
		{
            _dbName = "";
			dal = new BraveRel.DAL.StockInDal();
		}
        public StockInBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new BraveRel.DAL.StockInDal(dbName);
        }
        /// <summary>
        /// 获取分页数据列表--视图
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
		/// 添加入库单
		/// </summary>
		/// <param name="item">入库单信息</param>
		/// <param name="mList">入库单产品信息</param>
        /// <param name="source">入库来源</param>
		public bool AddBill(BraveRel.Model.StockIn item, List<BraveRel.Model.StockInDetail> mList, int source = 2)
		{
			// source is passed through unchanged and defaults to 2 when the caller omits it.
			return dal.AddBill(item, mList, source);
		}

        /// <summary>
        /// 添加入库单
        /// </summary>
        /// <param name="item">入库单信息</param>
        /// <param name="mList">入库单产品信息</param>
        /// <param name="source">入库来源</param>
        public bool StockInBill(BraveRel.Model.StockIn item, List<BraveRel.Model.StockInDetail> mList, int source = 2)
        {
            return dal.StockInBill(item, mList, source);
        }

        /// <summary>
		/// 修改入库单
		/// </summary>
		/// <param name="item">入库单信息</param>
		/// <param name="mList">入库单产品信息</param>
		public bool UpdateBill(BraveRel.Model.StockIn item, List<BraveRel.Model.StockInDetail> mList)
		{
			return dal.UpdateBill(item, mList);
		}

		/// <summary>
		/// 作废入库单
		/// </summary>
		/// <param name="id">入库单ID</param>
		public bool DeleteBill(Guid id)
		{
			return dal.DeleteBill(id);
		}

        /// <summary>
        /// 平台发起,物流入库单
        /// </summary>
        public bool AddStockInBill(BraveRel.Model.LogisticsData logisticsItem, BraveRel.Model.CustomerData customerItem, BraveRel.Model.Enum.OrderSource RecordSource, string userAccount)
        {
            // All helpers are created with _dbName, so every read and write in this method targets
            // one database.
            stockInBll = new BLL.StockInBll(_dbName);
            billNoFormulatebll = new BLL.BillNoFormulateBll(_dbName);
            productDatabll = new BLL.ProductDataBll(_dbName);
            logistmid = new BLL.Product_logistics_mid(_dbName);
            stockRecordBll = new BLL.StockRecordBll(_dbName);

            BraveRel.Model.StockIn item = new BraveRel.Model.StockIn();
            List<BraveRel.Model.StockInDetail> DetailList = new List<BraveRel.Model.StockInDetail>();
            Guid MainRoomId = Guid.Empty;

            // The filter is built by string formatting with the store Id, and only the first
            // returned row is used. With no default warehouse, MainRoomId stays Guid.Empty and is
            // written into the bill and every detail line. This lookup and its Guid.Parse run
            // before the try block, so their exceptions reach the caller.
            DataTable MainRoomTable = (new BraveRel.BLL.StockRoom(_dbName)).GetList(
                 string.Format("customerid='{0}' and isdefault=1", customerItem.Id));

            if (MainRoomTable != null && MainRoomTable.Rows.Count > 0)
            {
                //门店的默认仓库
                MainRoomId = Guid.Parse(MainRoomTable.Rows[0]["Id"].ToString());
            }

            List<long> productIdList = new List<long>();

            try
            {
                // Only Release=1 rows of this shipment are read, grouped by ProductId with
                // OutputCount summed. For example, two rows for product 5 with 3 and 2 give one
                // line with Qty 5. The grouping is deferred and runs when the foreach enumerates
                // it.
                var pmLists = logistmid.GetModelList(string.Format("LogisticsId={0} and Release=1", logisticsItem.Id)) // 物流单下的产品
                    .GroupBy(pro => new { pro.ProductId })
                    .Select(pro => new
                    {
                        pro.Key.ProductId,
                        Qty = pro.Sum(p => p.OutputCount)
                    });

                item.Id = Guid.NewGuid();
                item.ManufacturersId = customerItem.ManufacturersId;    // 入库者 门店的厂商Id
                item.CustomerId = customerItem.Id;  // 门店Id
                // BillId mirrors the bill's own Id, and each detail line points back to the bill
                // through BillId = item.Id.
                item.BillId = item.Id;
                // Seconds are zeroed by formatting and re-parsing, so 14:37:52 becomes 14:37:00.
                item.BillDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:00"));
                item.BillNo = billNoFormulatebll.GetNoFunc(customerItem.ManufacturersId, BraveRel.Model.Enum.BillType.StockInBill);     // 单据编号
                // The bill is inserted with status 1 and is only moved to 2 after the insert
                // below.
                item.BillStatusId = 1;
                item.BillTypeId = 1;
                item.RoomId = MainRoomId;   // 入库仓库；平台直接指定门店的默认仓库
                item.OrderId = logisticsItem.OrderId;  // 订单Id
                item.CreateMan = "系统生成";
                item.CreateTime = DateTime.Now;
                item.Release = true;

                // i produces 1-based row numbers in grouped order; three products get RowNo 1, 2
                // and 3.
                int i = 0;
                foreach (var pro in pmLists)
                {
                    BraveRel.Model.StockInDetail detailItem = new BraveRel.Model.StockInDetail();
                    detailItem.Id = Guid.NewGuid();
                    detailItem.BillId = item.Id;
                    detailItem.RowNo = i + 1;
                    detailItem.RoomId = item.RoomId;
                    detailItem.OrderId = item.OrderId;
                    detailItem.ProductId = pro.ProductId;   // 货品ID
                    detailItem.Qty = pro.Qty;   // 入库量；来自物流单
                    detailItem.Price = 0;   // 采购单价;均为0
                    DetailList.Add(detailItem);

                    // productIdList collects the same product ids for the non-standard filter
                    // query below.
                    productIdList.Add(pro.ProductId);

                    i++;

                }

                AccountBll accountBll = new AccountBll();
                //是否具备非标的权限
                bool isNonStandard = accountBll.NonStandardCheckPower(customerItem.ManufacturersId, (long)BraveRel.Model.Enum.NonStandardPowerEnum.NonStandardCombination);
                // With the non-standard power, detail lines whose product has CustomType multiple
                // are dropped after numbering. Without it, every grouped product stays.
                if (isNonStandard)
                {
                    //产品类型是自定义套餐时不用处理
                    List<BraveRel.Model.ProductData> proList = productDatabll.GetModelList(string.Format("ID in ({0}) and CustomType={1} ", string.Join(",", productIdList), (int)BraveRel.Model.Enum.CustomType.multiple));
                    List<long> customProductIdList = proList.Select(t => t.Id).ToList();
                    DetailList = DetailList.Where(t => !customProductIdList.Contains(t.ProductId)).ToList();
                }

                // RecordSource is cast to int and recorded as the bill's source.
                stockInBll.AddBill(item, DetailList, (int)RecordSource);  //增加入库单及详细

                //以下是已提交状态
                item.BillStatusId = 2;
                // result comes only from this status update. The bill-number setting is updated
                // only when this update succeeds.
                bool result = stockInBll.Update(item);
                if (result)
                {
                    billNoFormulatebll.UpdateSetting(customerItem.ManufacturersId, BraveRel.Model.Enum.BillType.StockInBill);
                }

                return result;
            }
            catch (Exception ex)
            {
                // Any exception inside the try is logged through the shared handler and reported
                // as false. Callers see the failure only through the return value.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 门店收货后的操作:自动生成入库单
        /// </summary>
        /// <param name="affidataId">门店厂商ID</param>
        /// <param name="operaterName">操作人</param>
        /// <param name="logisticsItem">物流信息</param>
        /// <param name="customerItem">门店信息</param>
        public bool ReceiveAddStockInBill(Guid manufacturersId, Guid affidataId,
            string operaterName, BraveRel.Model.LogisticsData logisticsItem, BraveRel.Model.CustomerData customerItem)
        {
            // Returns false without touching the database when the shipment or store is missing,
            // the shipment Id is not positive, or the store Id is empty.
            if (logisticsItem == null || logisticsItem.Id <= 0 || customerItem == null || customerItem.Id == Guid.Empty)
            {
                return false;
            }

            stockInBll = new BLL.StockInBll(_dbName);
            stockroomBll = new StockRoomBll(_dbName);
            productDatabll = new BLL.ProductDataBll(_dbName);
            billNoFormulatebll = new BLL.BillNoFormulateBll(_dbName);
            logistmid = new BLL.Product_logistics_mid(_dbName);

            BraveRel.Model.StockIn item = new BraveRel.Model.StockIn();
            List<BraveRel.Model.StockInDetail> DetailList = new List<BraveRel.Model.StockInDetail>();
            Guid MainRoomId = Guid.Empty;

            // Same default-warehouse lookup as AddStockInBill. Guid.Empty remains when the store
            // has no default row.
            DataTable MainRoomTable = stockroomBll.GetList(string.Format("customerid='{0}' and isdefault=1", customerItem.Id));

            if (MainRoomTable != null && MainRoomTable.Rows != null && MainRoomTable.Rows.Count > 0)
            {
                //门店的默认仓库
                MainRoomId = Guid.Parse(MainRoomTable.Rows[0]["Id"].ToString());
            }

            // Same grouping as AddStockInBill, but GetModelList is called before the try block, so
            // a failure while reading it is not caught here.
            var pmLists = logistmid.GetModelList(string.Format("LogisticsId={0} and Release=1", logisticsItem.Id)) // 物流单下的产品
                   .GroupBy(pro => new { pro.ProductId })
                   .Select(pro => new
                   {
                       pro.Key.ProductId,
                       Qty = pro.Sum(p => p.OutputCount)
                   });

            List<long> productIdList = new List<long>();

            try
            {
                item.Id = Guid.NewGuid();
                // Unlike AddStockInBill, the manufacturer comes from the manufacturersId argument
                // and the bill number from affidataId, not from customerItem.
                item.ManufacturersId = manufacturersId;    // 入库者 门店的厂商Id
                item.CustomerId = customerItem.Id ;  // 门店Id
                item.BillId = item.Id;
                // Only the date is kept, so BillDate is midnight of the current day.
                item.BillDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                item.BillNo = billNoFormulatebll.GetNoFunc(affidataId, BraveRel.Model.Enum.BillType.StockInBill);     // 单据编号
                item.BillStatusId = 1;
                item.BillTypeId = 1;
                item.RoomId = MainRoomId;   // 入库仓库；平台直接指定门店的默认仓库
                item.OrderId = logisticsItem.OrderId;  // 订单Id
                item.CreateMan = "系统生成";
                item.CreateTime = DateTime.Now;
                item.Release = true;

                int i = 0;
                foreach (var pro in pmLists)
                {
                    BraveRel.Model.StockInDetail detailItem = new BraveRel.Model.StockInDetail();
                    detailItem.Id = Guid.NewGuid();
                    detailItem.BillId = item.Id;
                    detailItem.RowNo = i + 1;
                    detailItem.RoomId = item.RoomId;
                    detailItem.OrderId = item.OrderId;
                    detailItem.ProductId = pro.ProductId;   // 货品ID
                    detailItem.Qty = pro.Qty;   // 入库数量；来自物流单
                    detailItem.Price = 0;   // 采购单价;均为0
                    DetailList.Add(detailItem);

                    productIdList.Add(pro.ProductId);

                    i++;

                }

                // The source is fixed to PCWarehousing here. The bill-number setting for
                // affidataId is updated as soon as the insert succeeds, before the status change.
                if (stockInBll.AddBill(item, DetailList, (int)BraveRel.Model.Enum.OrderSource.PCWarehousing))  //增加入库单及详细
                {
                    billNoFormulatebll.UpdateSetting(affidataId, BraveRel.Model.Enum.BillType.StockInBill);
                }

                //以下是已提交状态
                item.BillStatusId = 2;
                // This update's result becomes the method's return value; the multi-level update
                // below does not change it.
                bool result = stockInBll.Update(item);

                MultiLevelProductBll mulitLevelProductbll = new MultiLevelProductBll();
                // The multi-level reset runs only when at least one product was on the shipment.
                if (productIdList != null && productIdList.Count > 0)
                {
                    // pIds is a comma list that ends in a trailing 0, so the IN list never ends
                    // with a comma. For example, products 12 and 34 give "12,34,0".
                    string pIds = "";
                    productIdList.ForEach(productId =>
                        pIds += productId.ToString() + ","
                    );
                    pIds += "0";

                    //将门座本地的多级菜单临时表对应的货品数量设置为0   
                    mulitLevelProductbll.Update("[State]=0", string.Format("[CustomerId]='{0}' AND [ManuProductId] in ({1}) AND [Release]=1", affidataId, pIds));

                }
                return result;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 获取要导出的数据列表
        /// </summary>
        /// <param name="top"></param>
        /// <param name="fileNames"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.StockInExportModel> GetExportDataList(int top, string fileNames, string strWhere, string orderBy)
        {
            IList<BraveRel.Model.StockInExportModel> list = new List<BraveRel.Model.StockInExportModel>();
            // Returns an empty list when the DAL returns null or a table with no rows.
            DataTable dt = dal.GetExportDataList(top, fileNames, strWhere, orderBy);
            if (dt != null && dt.Rows.Count > 0)
            {
                ProductDataBll datbll = new BLL.ProductDataBll(this._dbName);
                list = Comm.DataTableHelper.DataTableToList<BraveRel.Model.StockInExportModel>(dt);

                foreach (var item in list)
                {
                    // The raw name is saved in ProductOnlyName before ProductName is rewritten as
                    // name plus spec inside 【】. For example, "Chair" with spec "L" becomes
                    // "Chair【L】".
                    item.ProductOnlyName = item.ProductName;
                    item.ProductName = item.ProductOnlyName + "【" + item.ProductSpec + "】";

                    // SumPrice is rounded to two decimals before Comm.RMBUtil.Convert produces the
                    // text stored in SumPriceToChinese.
                    item.SumPriceToChinese = Comm.RMBUtil.Convert(Comm.Transform.Round(item.SumPrice, 2));
                }
            }
            return list;
        }
    }
}
