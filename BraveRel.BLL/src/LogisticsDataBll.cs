/*
 * Manages outbound shipment records: creating them from order lines, reversing them, confirming
 * receipt, building print and view models from data tables, querying a courier tracking API, and
 * shipping and receiving supplier orders. The grouped Output splits order lines into one group per
 * source warehouse, or one merged group, and turns each group into parallel string arrays. It then
 * calls the array Output, which validates each line, adds to the matching OutputData counters and
 * passes one LogisticsData with its lines to the DAL in a single call. The bulk Receive checks
 * records in State 3, sets them to State 4 and calls the per-record Receive, which adds
 * multi-level inventory, then writes logs and sends notices. Collaborating BLL fields are created
 * inside the methods that read them, built from the same database name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Web;
using BraveRel.Comm;
using System.Linq;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Text;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类LogisticsDataBll 的摘要说明
    /// </summary>
    public class LogisticsDataBll : LogisticsData
    {
        #region

        /// <summary>
        /// Database name set by the constructors and passed to every BLL and DAL object built
        /// inside the methods, so all reads and writes in one call target the same database.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Data-access object for outbound records; every save and most view queries in this class
        /// go through it.
        /// </summary>
        private DAL.LogisticsDataDal dal;
        /// <summary>
        /// The collaborator fields below are not set by the constructors; each method that reads
        /// one assigns a new instance with _dbName first, so no method depends on an instance left
        /// by an earlier call.
        /// </summary>
        private OutputData outputBll;
        private Product_logistics_mid plmidBll;
        private MultiLevelProductBll multiLevelBll;
        private ProductDataBll productBll;
        private BillNoFormulateBll billNoFormulateBll;
        private StockBll stockBll;
        private SystemSettingBll settingBll;
        private OrderDataBll orderBll;
        private CustomerDataBll customerBll;
        private StockInBll stockinBll;
        private BillOperationLogBll operationlogBll;
        private MergeOutputOperationLogBll mergeoutputLogBll;
        private SMSBll smsbll;
        private BillNoticeBll billnoticebll;
        /// <summary>
        /// Sent as the User-Agent header of the tracking HTTP request in GetLogisticsTrack.
        /// </summary>
        private readonly string DefaultUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

        /// <summary>
        /// Parameterless form: the DAL is created without a database name and _dbName is set to an
        /// empty string, which is what every collaborator created later receives.
        /// </summary>
        public LogisticsDataBll()
        {
            _dbName = "";
            dal = new DAL.LogisticsDataDal();
        }

        /// <summary>
        /// Passes dbName to the base LogisticsData so that inherited reads such as GetModel,
        /// GetList and GetModelList hit the same database as the DAL created here.
        /// </summary>
        public LogisticsDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new DAL.LogisticsDataDal(dbName);
        }

        #endregion

        #region 出库

        /// <summary>
        /// 出库
        /// </summary>
        /// <param name="manufacturersId">制造商Id</param>
        /// <param name="quarazoDataId">制造商Id（为了运行角色权限判断）</param>
        /// <param name="isAgency">是否代理（订单制造商是否与当前商户一致）</param>
        /// <param name="orderId">订单Id</param>
        /// <param name="logproList">出库订单商品列表</param>
        /// <param name="stockoutLogisList">出库物流列表（以出库源仓库分组）</param>
        /// <param name="isOpenCall">是否开启视频电话</param>
        /// <param name="LogisticsNo">物流单号</param>
        /// <param name="LogisticsCompanyName">物流公司名称</param>
        /// <param name="Remark">备注</param>
        /// <returns></returns>
        public ReturnData Output(Guid manufacturersId, Guid quarazoDataId,
                                 bool isAgency, long orderId,
                                 List<Model.Product_logistics_mid> logproList,
                                 out IList<Model.LogisticsData> stockoutLogisList,
                                 bool isOpenCall = false,
                                 string LogisticsNo = "", string LogisticsCompanyName = "", string Remark = "")
        {
            // Starts as success and is replaced only by the result of a failed group, so a caller
            // sees the failure of the last group that failed, even if other groups were saved.
            ReturnData returnData = new ReturnData { Result = true };
            // The settings object is read for the AllowMergeOutput flag, which decides whether
            // lines are grouped by source warehouse.
            settingBll = new SystemSettingBll(_dbName);
            orderBll = new OrderDataBll(_dbName);

            // Assigned before the empty check so that the out parameter is an empty list, not
            // null, even on the early return.
            stockoutLogisList = new List<Model.LogisticsData>();
            // An empty or null line list returns Result false with no Message and creates no
            // shipment.
            if (logproList == null || logproList.Count == 0)
            {
                returnData.Result = false;
                return returnData;
            }

            #region 为商品按照源仓库分组

            /**** 是否合并出库 ****/
            string allowMergeOutput = settingBll.GetModelByCode("AllowMergeOutput", quarazoDataId);
            // A missing or empty setting counts as merge enabled; otherwise only the exact text
            // "True" enables it, so for example "true" or "False" split the lines by warehouse.
            bool mergeOutput = string.IsNullOrEmpty(allowMergeOutput) || allowMergeOutput == "True";

            // These buffers are reassigned for each group inside the loop; they are declared here
            // only so the loop can reuse the names.
            long logisticsId = 0;
            decimal logisticsVolume = 0;
            Guid stockRoomId = Guid.Empty;
            string[] productIdList = null;
            string[] stockRoomIdList = null;
            string[] outputCountList = null;
            string[] productVolumeList = null;
            string[] isGiftList = null;
            string[] stockinDetailIdList = null;

            //以源仓库为key分组
            Dictionary<Guid, List<Model.Product_logistics_mid>> groupXLogisProdList = new Dictionary<Guid, List<Model.Product_logistics_mid>>();
            // Merged mode puts the whole list under the single key Guid.Empty, so all lines become
            // one shipment record even when they come from different warehouses.
            if (mergeOutput)
            {
                groupXLogisProdList.Add(Guid.Empty, logproList);
            }
            else
            {
                // Split mode builds one list per StockRoomId, so each group, and therefore each
                // shipment record, holds lines from one warehouse only.
                foreach (var proMid in logproList)
                {
                    if (!groupXLogisProdList.ContainsKey(proMid.StockRoomId))
                    {
                        groupXLogisProdList.Add(proMid.StockRoomId, new List<Model.Product_logistics_mid>());
                    }
                    groupXLogisProdList[proMid.StockRoomId].Add(proMid);
                }
            }

            ReturnData oItem = new ReturnData();

            // Each group yields its own call to the array overload and its own shipment record; a
            // failed group does not stop the loop, and stockoutLogisList lists only the groups
            // that succeeded.
            foreach (var groupItem in groupXLogisProdList)
            {
                List<Model.Product_logistics_mid> kvp = groupItem.Value;

                int cnt = kvp.Count;
                // The record's warehouse is the first line's warehouse when every line in the
                // group shares it, and Guid.Empty otherwise; for example a merged group with rooms
                // A, A, B has cnt 3 but only 2 matches, so the record gets Guid.Empty. Every group
                // has at least one line, so kvp[0] exists.
                stockRoomId = kvp[0].StockRoomId;
                if (cnt != kvp.Where(l => l.StockRoomId == stockRoomId).Count())
                {
                    stockRoomId = Guid.Empty;
                }

                // Reset per group so each record's volume counts only its own lines.
                logisticsVolume = 0;
                productIdList = new string[cnt];
                stockRoomIdList = new string[cnt];
                outputCountList = new string[cnt];
                productVolumeList = new string[cnt];
                isGiftList = new string[cnt];
                stockinDetailIdList = new string[cnt];

                // Flattens each line into parallel arrays at the same index i; the overload parses
                // these strings back, so index alignment across all six arrays must be kept.
                for (int i = 0; i < kvp.Count; i++)
                {
                    productIdList[i] = kvp[i].ProductId.ToString();
                    stockRoomIdList[i] = kvp[i].StockRoomId.ToString();
                    outputCountList[i] = kvp[i].OutputCount.ToString();
                    productVolumeList[i] = kvp[i].ProductVolume.ToString();
                    isGiftList[i] = kvp[i].IsGift.ToString();
                    // Volume is the sum of unit volume times quantity; for lines (0.5 × 4) and
                    // (1.2 × 10) the total is 2 + 12 = 14.
                    logisticsVolume += kvp[i].ProductVolume * kvp[i].OutputCount;
                    stockinDetailIdList[i] = kvp[i].StockInDetailId.ToString();
                }

                // quarazoDataId is passed as the overload's customerId, so stock existence checks
                // and the DAL output run under that id, while manufacturersId becomes manuId on
                // any new Stock row.
                oItem = Output(orderId, productIdList, outputCountList, isGiftList, isAgency,
                               manufacturersId, quarazoDataId, stockRoomId.ToString(),
                               out logisticsId, logisticsVolume, productVolumeList,
                               isOpenCall, stockRoomIdList,
                               LogisticsNo: LogisticsNo, LogisticsCompanyName: LogisticsCompanyName, Remark: Remark,
                               stockinDetailIdList: stockinDetailIdList);

                if (oItem.Result)
                {
                    // The new entry reuses the group's own list, so callers see the same line
                    // objects that were sent to the overload, with the record Id that the overload
                    // returned.
                    stockoutLogisList.Add(new Model.LogisticsData { Id = logisticsId, Product_logistics_midList = kvp });
                }
                else
                {
                    returnData = oItem;
                }
            }

            #endregion
            return returnData;
        }

        /// <summary>
        ///　出库
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="productIdList">产品Id数组</param>
        /// <param name="outputCountList">出库数据量数组</param>
        /// <param name="isGiftList">是否赠品数组</param>
        /// <param name="isAgencyManu">是否分销存出库</param>
        /// <param name="manuId">销售订单对应的制备商</param>
        /// <param name="customerId">客户Id（供应商发货出库，传制造商Id）</param>
        /// <param name="roomId"></param>
        /// <param name="LogisticsId">物流Id(出参)</param>
        /// <param name="volume">出库体积</param>
        /// <param name="isOpenCall">是否开启视频电话</param>
        /// <param name="roomIdList">仓库Id列表</param>
        /// <param name="LogisticsNo">物流单号</param>
        /// <param name="LogisticsCompanyName">物流公司名称</param>
        /// <param name="Remark">备注</param>
        public ReturnData Output(long orderId, string[] productIdList, string[] outputCountList,
                                 string[] isGiftList, bool isAgencyManu, Guid manuId,
                                 Guid customerId, string roomId, out long LogisticsId,
                                 decimal volume = 0, string[] productVolumeList = null,
            bool isOpenCall = false, string[] roomIdList = null,
            string LogisticsNo = "", string LogisticsCompanyName = "", string Remark = "", string[] stockinDetailIdList = null)
        {
            // Collaborators are created for this call only; billNoFormulateBll is assigned
            // alongside the others.
            stockBll = new StockBll(_dbName);
            outputBll = new OutputData(_dbName);
            Order_product_mid orderproBll = new Order_product_mid(_dbName);
            billNoFormulateBll = new BillNoFormulateBll(_dbName);
            // The failure text is the starting message, and each failure below appends a comma and
            // a reason, so a caller sees text such as "操作失败，数据查询失败"; Result becomes true only
            // after the DAL save succeeds.
            ReturnData returnData = new ReturnData
            {
                Message = "操作失败"
            };

            List<Model.Product_logistics_mid> productLogisList = new List<Model.Product_logistics_mid>();
            List<Model.OutputData> outputList = new List<Model.OutputData>();
            // An unparseable or empty roomId falls back to Guid.Empty for the record's
            // StockRoomId.
            Guid roomGuid = Transform.TransGuid(roomId, Guid.Empty);

            long logisticsExpId = 0;
            // The company name is looked up with single quotes doubled inside the filter; when no
            // company matches, LogisticsCompany stays 0 but the typed name is still stored on the
            // record.
            if (!string.IsNullOrWhiteSpace(LogisticsCompanyName))
            {
                Model.LogisticsCompanyData logisCom = new LogisticsCompanyData(_dbName).GetModel(string.Format("Name='{0}'", LogisticsCompanyName.Replace("'", "''")));
                if (logisCom != null)
                {
                    logisticsExpId = logisCom.Id;
                }
            }

            // The record is in State 2 at creation; ShipmentsTime and ReceiveTime hold
            // TimeHelper.SqlMinTime, which the view builders below compare against to show an
            // empty string instead of a date.
            Model.LogisticsData logisitc = new Model.LogisticsData
            {
                Id = TimeHelper.GetExactNow().Ticks,
                OrderId = orderId,
                WarehouseId = 0,
                State = 2,
                OutputTime = DateTime.Now,
                ShipmentsTime = TimeHelper.SqlMinTime,
                Release = true,
                StockRoomId = roomGuid,
                Volume = volume,
                LogisticsNo = LogisticsNo,
                LogisticsCompanyName = LogisticsCompanyName,
                LogisticsCompany = logisticsExpId,
                Remark = Remark,
                ReceiveTime = TimeHelper.SqlMinTime
            };
            // The out id is set before any validation, so it is filled even when the method
            // returns a failure; the grouped Output reads it only when Result is true.
            LogisticsId = logisitc.Id;

            // All product lines of the order are read once and searched in memory for each
            // product; a null result is replaced by an empty list so the search below needs no
            // null check.
            List<Model.Order_product_mid> orderPrdMidItemList = orderproBll.GetModelList(string.Format(" OrderId={0}", orderId));
            orderPrdMidItemList = orderPrdMidItemList == null ? new List<Model.Order_product_mid>() : orderPrdMidItemList;
            Model.Order_product_mid tempOpmItem = null;

            // Index i is read from productIdList, outputCountList and isGiftList alike, so those
            // three must be at least as long as productIdList. The stock-in detail ids are used
            // only when that array has exactly the same length; otherwise every line gets
            // Guid.Empty.
            for (int i = 0; i < productIdList.Length; i++)
            {
                #region 验证数据

                long productId = Transform.TransInt64(productIdList[i]);
                decimal outputCount = Transform.TransDecimal(outputCountList[i]);
                bool isGift = Transform.TransBool(isGiftList[i]);
                Guid stockInDetailId = stockinDetailIdList != null && stockinDetailIdList.Length == productIdList.Length ? Transform.TransGuid(stockinDetailIdList[i]) : Guid.Empty;

                // A per-line warehouse comes from roomIdList when it has an entry at this index,
                // else from the shared roomId, else Guid.Empty.
                Guid roomGuid2 = (roomIdList != null && roomIdList.Length > i) ? Transform.TransGuid(roomIdList[i], Guid.Empty) : Transform.TransGuid(roomId, Guid.Empty);

                // Validation failures return before dal.Output, so no record, line or counter
                // change from this call is saved; Stock rows already added by stockBll.Add for
                // earlier lines are separate from that save.
                if (productId == 0)
                {
                    returnData.Message += "，需要出库的商品数据错误";
                    return returnData;
                }
                // Zero and negative quantities are rejected; a fractional positive count passes,
                // since quantities are decimal.
                if (outputCount <= 0)
                {
                    returnData.Message += "，需要出库的商品数量有误";
                    return returnData;
                }
                // OrderIndex copies the order line's index for the same product so printed
                // shipments follow order line order; without a matching order line it falls back
                // to the 1-based position, e.g. i = 2 gives 3.
                tempOpmItem = orderPrdMidItemList.Where(opm => opm.ProductId == productId).FirstOrDefault();

                Model.Product_logistics_mid productLogis = new Model.Product_logistics_mid
                {
                    Id = TimeHelper.GetExactNow().Ticks,
                    ProductId = productId,
                    LogisticsId = logisitc.Id,
                    OutputCount = outputCount,
                    IsGift = isGift,
                    Release = true,
                    OrderIndex = tempOpmItem != null ? tempOpmItem.OrderIndex : i + 1,
                    StockRoomId = roomGuid2,
                    StockInDetailId = stockInDetailId
                };

                // Unit volume is set only when a volume array is given and its entry at this index
                // is non-null; otherwise the line keeps the model's default.
                if (productVolumeList != null && productVolumeList.Length > 0 && productVolumeList[i] != null)
                {
                    productLogis.ProductVolume = Transform.TransDecimal(productVolumeList[i]);
                }
                productLogisList.Add(productLogis);

                #region 创建Stock信息?

                // Looks for a Stock row for this customer, raw room id text and product. Exists
                // can return null, in which case it is asked once more; if it is still null, no
                // row is created, because HasValue is false.
                string strWhere = string.Format("CustomerId='{0}' and RoomId='{1}' and  ProductId={2}", customerId, (roomId ?? string.Empty).Replace("'", "''"), productId);
                var exists = stockBll.Exists(strWhere);
                if (exists == null)
                {
                    exists = stockBll.Exists(strWhere);
                }
                // When no row exists, one is added with zero StockQty and FactQty, so that a Stock
                // row for this customer, room and product exists before dal.Output runs.
                if (exists.HasValue && !exists.Value)
                {
                    Model.Stock stock = new Model.Stock
                    {
                        Id = Guid.NewGuid(),
                        ManufacturersId = manuId,
                        CustomerId = customerId,
                        RoomId = Transform.TransGuid(roomId),
                        ProductId = productId,
                        StockQty = 0,
                        FactQty = 0,
                        CreateTime = DateTime.Now,
                        UpdateTime = DateTime.Now,
                        State = 1,
                        Release = true,
                        Remark = "出库创建(LogisticsDataBll.Output)"
                    };
                    stockBll.Add(stock);
                }
                #endregion

                // The in-memory list is searched first so that two lines of the same product and
                // gift flag add to one OutputData object. For example, OrderCount 10, OutputCount
                // already 2, lines of 3 and 4 give 5 and then 9; a further line of 2 would give 11
                // and fail. Only released rows of this order are read from the database.
                Model.OutputData outputItem = outputList.FirstOrDefault(o => o.ProductId == productId && o.IsGift == isGift)
                    ?? outputBll.GetModel(string.Format("[Release]=1 AND [ProductId]={0} AND [OrderId]={1} AND [IsGift]={2}", productId, orderId, isGift ? "1" : "0"));
                if (outputItem == null)
                {
                    returnData.Message += "，数据查询失败";
                    return returnData;
                }
                // The line takes the custom specification recorded on the order's output row,
                // which the product views later combine into the product name.
                productLogis.CustomSpecs = outputItem.CustomSpecs;
                outputItem.OutputCount += outputCount;
                // Exceeding the ordered total fails the whole call; reaching it exactly marks the
                // row fully output. A lower total leaves IsAllOutput as it was loaded.
                if (outputItem.OrderCount < outputItem.OutputCount)
                {
                    returnData.Message += "，出库数量超过总订购数";
                    return returnData;
                }
                else if (outputItem.OrderCount == outputItem.OutputCount)
                {
                    outputItem.IsAllOutput = true;
                }

                // The stock-in detail id copied to the counter row is taken from the first
                // collected line with this product, regardless of gift flag.
                Model.Product_logistics_mid pItem = productLogisList.FirstOrDefault(t => t.ProductId == outputItem.ProductId);
                outputItem.StockInDetailId = pItem.StockInDetailId;
                // Each counter row enters outputList once, so the DAL receives each touched
                // OutputData object a single time with its accumulated count.
                if (!outputList.Contains(outputItem))
                {
                    outputList.Add(outputItem);
                }

                #endregion
            }

            // Record, lines and counter rows go to the DAL in one call along with the customer id
            // and video-call flag; Result is set to true only when it reports success.
            if (!dal.Output(customerId, logisitc, productLogisList, outputList, isOpenCall))
            {
                returnData.Message += "，数据保存失败";
                return returnData;
            }
            returnData.Result = true;
            return returnData;
        }

        /// <summary>
        /// 取消出库
        /// </summary>
        /// <param name="logisticsId">物流Id</param>
        /// <param name="orderId">订单Id</param>
        /// <param name="isAgencyManu">是否分销存出库</param>
        /// <param name="manuId">销售订单对应的制备商</param>
        /// <returns></returns>
        public ReturnData ReturnOutput(Guid manufacturersId, Guid quarazoDataId, Guid userId, string userAccount,
            long logisticsId, long orderId, bool isAgencyManu, Guid manuId, bool isOpenCall = false)
        {
            // Collaborators are created for this call; the reversal reads the shipment's lines and
            // rewinds the order's OutputData counters.
            plmidBll = new Product_logistics_mid(_dbName);
            outputBll = new OutputData(_dbName);
            multiLevelBll = new MultiLevelProductBll(_dbName);
            ReturnData returnData = new ReturnData
            {
                Message = "操作失败"
            };
            // Only released lines of the given shipment are reversed; with none, the loop does
            // nothing and the DAL is still called with an empty counter list.
            List<Model.Product_logistics_mid> productLogisList = plmidBll.GetModelList(string.Format("[LogisticsId]={0} AND [Release]=1", logisticsId));
            List<Model.OutputData> outputList = new List<Model.OutputData>();

            for (int i = 0; i < productLogisList.Count; i++)
            {
                // Uses the same accumulate-in-memory pattern as Output, so several lines of one
                // product and gift flag subtract from one counter object before saving.
                Model.OutputData outputItem = outputList.FirstOrDefault(o => o.ProductId == productLogisList[i].ProductId && o.IsGift == productLogisList[i].IsGift)
                    ?? outputBll.GetModel(string.Format("[Release]=1 AND [ProductId]={0} AND [OrderId]={1} AND [IsGift]={2}", productLogisList[i].ProductId, orderId, productLogisList[i].IsGift ? "1" : "0"));
                if (outputItem == null)
                {
                    returnData.Message += "，数据查询失败";
                    return returnData;
                }
                // Subtracting below zero means the recorded counts disagree with the shipment, and
                // the call fails before anything is saved.
                outputItem.OutputCount -= productLogisList[i].OutputCount;
                if (outputItem.OutputCount < 0)
                {
                    returnData.Message += "，已出库数数据有误";
                    return returnData;
                }
                // Any count short of the ordered total clears the fully-output flag; for example
                // OrderCount 10 and OutputCount 10 minus a line of 4 leaves 6, and IsAllOutput
                // becomes false.
                if (outputItem.OrderCount != outputItem.OutputCount)
                {
                    outputItem.IsAllOutput = false;
                }
                if (!outputList.Contains(outputItem))
                {
                    outputList.Add(outputItem);
                }
            }

            // Both DAL paths receive the same arguments; the agency flag only chooses which DAL
            // reversal runs.
            if (isAgencyManu)
            {
                if (!dal.ReturnOutputAgency(manufacturersId, quarazoDataId, userId, userAccount,
                    logisticsId, outputList, isOpenCall))
                {
                    returnData.Message += "，数据保存失败";
                    return returnData;
                }
            }
            else
            {
                if (!dal.ReturnOutput(manufacturersId, quarazoDataId, userId, userAccount,
                    logisticsId, outputList, isOpenCall))
                {
                    returnData.Message += "，数据保存失败";
                    return returnData;
                }
            }
            returnData.Result = true;
            return returnData;
        }

        /// <summary>
        /// For agency customers, each released line adds its OutputCount to the customer's
        /// MultiLevelProduct row for that product, e.g. inventory 20 plus 5 shipped gives 25; lines
        /// with no such row are skipped. The DAL then saves the record and these rows together.
        /// </summary>
        public bool Receive(Model.LogisticsData item, Guid customerId, long logisticsId, bool isAgency)
        {
            multiLevelBll = new MultiLevelProductBll(_dbName);
            List<Model.MultiLevelProduct> multiLevelList = new List<Model.MultiLevelProduct>();
            if (isAgency)
            {
                #region
                plmidBll = new Product_logistics_mid(_dbName);
                List<Model.Product_logistics_mid> productLogisList = plmidBll.GetModelList(string.Format("[LogisticsId]={0} AND [Release]=1", logisticsId));
                for (int i = 0; i < productLogisList.Count; i++)
                {
                    Model.MultiLevelProduct multiLevel = multiLevelBll.GetModel(string.Format("[ManuProductId]={0} AND [CustomerId]='{1}' AND [Release]=1", productLogisList[i].ProductId, customerId));
                    if (multiLevel != null)
                    {
                        multiLevel.InventoryCount = multiLevel.InventoryCount + productLogisList[i].OutputCount;
                        multiLevelList.Add(multiLevel);
                    }
                }
                #endregion
            }
            // The record passed in carries the state set by the caller; the bulk Receive sets it
            // to 4 before calling here.
            bool res = dal.Receive(item, multiLevelList, isAgency);
            //供应商订单状态
            if (res && item.SupplierOrderId > 0 && new SupplierOrderBll(_dbName).CheckUpdateOrderState(item.SupplierOrderId))
            {
                // A missing supplier order falls back to a new object so reading IsSupplyOrder
                // does not fail on null. A failed sync is only logged; the returned value is still
                // the DAL result.
                Model.SupplierOrder supplierOrder = new SupplierOrderBll(_dbName).GetModel(item.SupplierOrderId) ?? new Model.SupplierOrder();
                if (supplierOrder.IsSupplyOrder && !new SupplyLogisticBll().Receive(item, supplierOrder.FeedbackState))
                {
                    ExceptionHandler.HandleException(string.Format("同步订单确认收货（代发至客户）失败，物流单{0}", item.Id), LogType.异常日志.ToString());
                }
            }
            return res;
        }

        #endregion

        #region 确认收货

        /// <summary>
        /// 结单确认收货:1.修改物流状态_已收货 2.订单状态_已完结
        /// </summary>
        /// <param name="manufacturersId">制造商Id</param>
        /// <param name="affidataId">账套Id</param>
        /// <param name="customerId">客户Id（销售单写供应商，采购单写分销商）</param>
        /// <param name="orderId">订单Id</param>
        ///<param name="orderlogisticsId">物流Id</param>
        /// <param name="operaterId">操作人员Id</param>
        /// <param name="operaterName">操作人员名</param>
        /// <param name="dataSource">数据来源:1=浏览器操作（调用视频），2=客户端</param>
        /// <param name="controllersName">Controller名称</param>
        /// <param name="actionName">Action名称</param>
        /// <param name="isCustomerOperate">是否企业客户操作</param>
        public ReturnData Receive(Guid manufacturersId, Guid affidataId, Guid customerId, long orderId, long orderlogisticsId, Guid operaterId, string operaterName, bool isCustomerOperate, int dataSource, string controllersName, string actionName)
        {
            // Defaults to failure, so the path where no record ids are found returns Result false
            // with this message.
            ReturnData returnData = new ReturnData { Result = false, Message = "确认收货失败" };
            orderBll = new OrderDataBll(_dbName);
            customerBll = new CustomerDataBll(_dbName);
            stockinBll = new StockInBll(_dbName);
            Model.LogisticsData logisticsItem = null;
            Model.OrderData orderItem = null;
            Model.CustomerData cusData = null;
            List<long> lstLogid = new List<long>();
            // An order id with no record id selects every record of that order in State 3; if none
            // exist, the loop is skipped and the default failure is returned.
            if (orderId > 0 && orderlogisticsId <= 0)//根据订单获取物流列表（微信）
            {
                IList<Model.LogisticsData> logisticsItemList = DataTableHelper.DataTableToList<Model.LogisticsData>(this.GetList(string.Format(" OrderId={0} and State={1} ", orderId, 3)));
                if (logisticsItemList != null && logisticsItemList.Count > 0)
                {
                    foreach (Model.LogisticsData data in logisticsItemList)
                    {
                        lstLogid.Add(data.Id);
                    }
                }
            }
            else if (orderlogisticsId > 0)
            {
                lstLogid.Add(orderlogisticsId);
            }
            else
            {
                return returnData;
            }
            // Records are handled one by one; a failed check returns immediately, while records
            // received earlier in the loop keep their new state. State 1, 2 or 3 in the result
            // tells which check failed.
            foreach (long lid in lstLogid)
            {
                logisticsItem = this.GetModel(lid);
                // Only records in State 3 can be received; this method moves them to State 4.
                if (logisticsItem == null || logisticsItem.Id <= 0 || logisticsItem.State != 3)
                {
                    returnData.Message = "物流信息不存在或不能收货";
                    returnData.State = 1;
                    return returnData;
                }
                orderItem = orderBll.GetModel(logisticsItem.OrderId);
                if (orderItem == null || orderItem.Id <= 0 || orderItem.BusinessClose == 1)
                {
                    returnData.Message = "订单信息不存在或已关闭";
                    returnData.State = 2;
                    return returnData;
                }
                // The customer is loaded before the ownership check so IsMultiLevel can be read
                // later; a missing customer becomes an empty model rather than null.
                cusData = customerBll.GetModel(orderItem.CustomerId) ?? new Model.CustomerData();
                if (orderItem.CustomerId != customerId)
                {
                    returnData.Message = "客户信息有误";
                    returnData.State = 3;
                    return returnData;
                }
                logisticsItem.State = 4;
                // The order state update runs only when the record's receive succeeds, due to
                // short-circuit &&. Result is overwritten on each pass, so it reflects the last
                // record, and a failed record skips logging and notices but does not stop the
                // loop.
                returnData.Result = Receive(logisticsItem, orderItem.CustomerId, logisticsItem.Id, cusData.IsMultiLevel) && orderBll.CheckUpdateOrderState(orderItem.Id);
                if (returnData.Result)
                {
                    if (cusData.IsMultiLevel)// 多级分销客户单据
                    {
                        // Multi-level customers also get a stock-in bill created from the received
                        // record.
                        stockinBll.ReceiveAddStockInBill(manufacturersId, affidataId, operaterName, logisticsItem, cusData);
                    }
                    //记录操作订单日志
                    operationlogBll = new BillOperationLogBll(_dbName);
                    // The operation log entry records the courier number and the controller/action
                    // path that triggered the receipt.
                    string content = string.Format("确认收货，物流单号:{0}", logisticsItem.LogisticsNo);
                    string operatePath = string.Format("/{0}/{1}", controllersName, actionName);
                    operationlogBll.AddBillOperationLog(affidataId, orderItem.CustomerId, orderItem.Id, BillType.Billing, BillOpType.BillAction_Received, controllersName, orderItem.Creater, operatePath, content);

                    //记录操作合并出库日志
                    if (logisticsItem.MergeOutputId != Guid.Empty)
                    {
                        mergeoutputLogBll = new MergeOutputOperationLogBll(_dbName);
                        mergeoutputLogBll.InsertLog(manufacturersId, affidataId, operaterName, logisticsItem.MergeOutputId, BillOpType.BillAction_Received, logisticsItem.LogisticsNo);
                    }

                    //获取物流单商品
                    plmidBll = new Product_logistics_mid(_dbName);
                    WXTemplateBll templateBll = new WXTemplateBll(_dbName);
                    List<Model.Product_logistics_mid> plmidItemList = plmidBll.GetModelList(string.Format("LogisticsId={0}", logisticsItem.Id));
                    //代客下单到员工 微信消息推送
                    if (isCustomerOperate)
                    {
                        templateBll.OrderSendTemplateMsg_Staff(manufacturersId, affidataId, orderItem, WXTemplateMsgType.OrderConfirmRece_To_Staff, null);
                    }
                    else
                    {
                        templateBll.OrderSendTemplateMsg_Cu(manufacturersId, affidataId, orderItem, WXTemplateMsgType.OrderConfirmReceive, null);
                    }
                    //代客下单发送短信&应用内消息（通知）
                    smsbll = new SMSBll(_dbName);
                    billnoticebll = new BillNoticeBll(_dbName);
                    Dictionary<string, string> dicParam = new Dictionary<string, string>();
                    // LogisticsCompany is passed as its numeric id text, not the company name,
                    // together with the courier number.
                    dicParam.Add("LogisticsCompany", logisticsItem.LogisticsCompany.ToString());
                    dicParam.Add("LogisticsNo", logisticsItem.LogisticsNo);

                    // The SMS and in-app notice use the same template code, which differs by who
                    // operated, matching the template choice above.
                    if (isCustomerOperate)
                    {
                        smsbll.OrderSendSMS_C(manufacturersId, affidataId, "SMSToOneReceiveOrder", orderItem, dicParam);
                        billnoticebll.OrderAddNotice_C(manufacturersId, affidataId, operaterId, "SMSToOneReceiveOrder", orderItem, dicParam);
                    }
                    else
                    {
                        smsbll.OrderSendSMS(manufacturersId, affidataId, "SMSToCustomerReceiveCheck", orderItem, dicParam);
                        billnoticebll.OrderAddNotice(manufacturersId, affidataId, operaterId, "SMSToCustomerReceiveCheck", orderItem, dicParam);
                    }
                }
            }

            return returnData;
        }

        #endregion

        #region//根据条件获取列表

        /// <summary>
        /// 根据条件获取出库信息列表
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Paged list passthrough; Counts receives the total row count from the DAL.
            return this.dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 出库商品单信息
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <param name="logisticsIds">物流ID，逗号隔开</param>
        /// <param name="strWhere">查询条件，参考：" and p.State>-1"</param>
        /// <returns></returns>
        public List<View_LogisticsOrder> GetLogisticsListByOrderId(Guid manufacturersId, Guid quarazoDataId, long orderId, string logisticsIds, string strWhere)
        {
            // The order and customer BLLs are created once and shared across all rows instead of
            // once per row.
            OrderDataBll orderBll = new OrderDataBll(_dbName);
            CustomerDataBll customerBll = new CustomerDataBll(_dbName);
            List<View_LogisticsOrder> modelList = new List<View_LogisticsOrder>();
            // Each row of the view becomes one View_LogisticsOrder, filled by
            // SetViewLogisticsOrder.
            DataTable dt = this.dal.GetLogisticsOrderView(manufacturersId, quarazoDataId, orderId, logisticsIds, strWhere);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow iRow in dt.Rows)
                {
                    View_LogisticsOrder iModel = new View_LogisticsOrder();
                    this.SetViewLogisticsOrder(iModel, iRow, orderBll, customerBll);
                    modelList.Add(iModel);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 设置出库商品单模型
        /// </summary>
        /// <param name="model">数据模型</param>
        /// <param name="row">数据行</param>
        /// <param name="orderDataBll"></param>
        /// <param name="customerDataBll"></param>
        private void SetViewLogisticsOrder(View_LogisticsOrder model, DataRow row, OrderDataBll orderDataBll, CustomerDataBll customerDataBll)
        {
            // Numeric fields use long.Parse and int.Parse, so the view must return non-empty
            // values for id, OrderId, state, PaymentState and OrderState or the mapping throws.
            model.Id = long.Parse(row["id"].ToString());
            model.OrderId = long.Parse(row["OrderId"].ToString());
            model.OutputNo = row["OutputNo"].ToString();
            model.LogisticsCompanyName = row["LogisticsCompanyName"].ToString();
            model.LogisticsCompanyLinkphone = row["LogisticsCompanyLinkphone"].ToString();
            model.LogisticsNo = row["logisticsNo"].ToString();
            model.LogisticsRemark = row["remark"].ToString();
            model.LogisticsState = Utility.LogisticsDeliverGoodsState(int.Parse(row["state"].ToString()));
            // Date columns equal to TimeHelper.SqlMinTime mean "not set" and are shown as an empty
            // string.
            model.OutputTime = row["outputTime"].Equals(TimeHelper.SqlMinTime) ? string.Empty : row["outputTime"].ToString();
            model.ShipmentsTime = row["shipmentsTime"].Equals(TimeHelper.SqlMinTime) ? string.Empty : row["shipmentsTime"].ToString();
            model.RoomName = row["RoomName"].ToString();
            model.StockRoomId = Transform.TransGuid(row["StockRoomId"].ToString());
            // Amounts are rounded to two decimals as strings by Round, and the volume column is
            // converted by RoundVolume from cubic centimetres to cubic metres with four decimals.
            model.OutPutProductTotalQty = this.Round(row["OutPutProductTotalQty"]);
            model.OutPutTotalSumPrice = Round(row["OutPutTotalSumPrice"]);
            // The rounded total is parsed back to decimal and passed to RMBUtil.Convert to fill
            // the amount-in-text field of printed documents.
            model.OutPutTotalSumPriceToChinese = RMBUtil.Convert(Transform.TransDecimal(model.OutPutTotalSumPrice));
            model.OutPutTotalSumVolume = this.RoundVolume(row["Volume"]);
            model.OutPutTotalSumMarketPrice = this.Round(row["OutPutTotalSumMarketPrice"]);
            model.ManuName = row["ManuName"].ToString();
            model.ManuAddress = Utility.GetCompleteAddress(row["ManuProvince"].ToString(), row["ManuCity"].ToString(), row["ManuArea"].ToString(), row["ManuAddress"].ToString());
            model.ManuServerPhone = row["ManuServerPhone"].ToString();
            model.ManuZipCode = row["ManuZipCode"].ToString();
            model.ManuFax = row["ManuFax"].ToString();
            model.ManuLinkMan = row["ManuLinkMan"].ToString();
            model.ManuLinkPhone = row["ManuLinkPhone"].ToString();
            model.ManuQQ = row["ManuQQ"].ToString();
            model.ManuEmail = row["ManuEmail"].ToString();
            model.ManuCompanyWebsite = row["ManuCompanyWebsite"].ToString();
            model.ManuInvoiceTitle = row["ManuInvoiceTitle"].ToString();
            model.ManuTaxpayerCode = row["ManuTaxpayerCode"].ToString();
            model.OrderNo = row["OrderNo"].ToString();
            model.CreateTime = row["CreateTime"].Equals(TimeHelper.SqlMinTime) ? string.Empty : row["CreateTime"].ToString();
            model.ReceiveTime = row["ReceiveTime"].Equals(TimeHelper.SqlMinTime) ? string.Empty : row["ReceiveTime"].ToString();
            model.PaymentStateStr = Utility.GetPaymentState(int.Parse(row["PaymentState"].ToString()));
            model.OrderStateStr = Utility.GetState(int.Parse(row["OrderState"].ToString()));
            // CheckPart decides whether the order state is partial, in which case "（部分）" is
            // appended to the state text.
            if (orderDataBll.CheckPart(model.OrderId, Transform.TransInt32(row["OrderState"].ToString())))
            {
                model.OrderStateStr += "（部分）";
            }
            model.OldSumPrice = this.Round(row["OldSumPrice"]);
            model.PrivilegePrice = this.Round(row["PrivilegePrice"]);
            model.CouponPrice = this.Round(row["CouponPrice"]);
            model.NewSumPrice = this.Round(row["NewSumPrice"]);
            model.OrderRemark = row["OrderRemark"].ToString();
            model.Communication = row["Communication"].ToString();
            model.Creater = row["Creater"].ToString();
            model.SalesName = row["SalesName"].ToString();
            var tempOrderResource = row["OrderSource"].ToString();
            model.OrderSource = string.IsNullOrEmpty(tempOrderResource) ? string.Empty : Utility.GetOrderSource(int.Parse(tempOrderResource));
            model.PrductTotalQty = this.Round(row["PrductTotalQty"]);
            model.PaidMoney = this.Round(row["PaidMoney"]);
            // Unpaid is computed from the rounded strings, e.g. NewSumPrice "100.5" minus
            // PaidMoney "30" gives 70.5, then rounded again.
            model.UnPaidMoney = this.Round(decimal.Parse(model.NewSumPrice) - decimal.Parse(model.PaidMoney));
            //获取客户物流公司
            List<Model.LogisticsCompanyData> customerLogisticsComList = customerDataBll.GetCusLogisticsCom(Transform.TransGuid(row["CustomerId"].ToString())).OrderByDescending(lc => lc.IsDefault).ToList();
            if (customerLogisticsComList.Count > 0)
            {
                var i = customerLogisticsComList[0];
                model.OrderLogisticsCompanyName = i.Name;
                model.OrderLogisticsCompanyLinkman = i.Linkman;
                model.OrderLogisticsCompanyLinkphone = i.Linkphone;
                model.OrderLogisticsCompanyAddress = i.Address;
            }
            else
            {
                model.OrderLogisticsCompanyName = string.Empty;
                model.OrderLogisticsCompanyLinkman = string.Empty;
                model.OrderLogisticsCompanyLinkphone = string.Empty;
                model.OrderLogisticsCompanyAddress = string.Empty;
            }
            // The special-price flag becomes the label "特批价" or an empty string.
            var isSpecial = Transform.TransBool(row["IsSpecial"].ToString());
            model.IsSpecial = isSpecial ? "特批价" : string.Empty;
            model.SpecialDiscountPrice = this.Round(row["SpecialPrice"]);
            model.SpecialCause = row["SpecialCause"].ToString();
            model.ReceiveCustomerName = row["ReceiveCustomerName"].ToString();
            model.Consignee = row["Consignee"].ToString();
            model.ReceivePhone = row["ReceivePhone"].ToString();
            // Province, city and area are shown as names resolved by ConfigHelper, while the
            // complete address is built by Utility.GetCompleteAddress from the raw column values.
            model.ReceiveProvince = BraveRel.Comm.ConfigHelper.GetRegionName("province", row["ReceiveProvince"].ToString());
            model.ReceiveCity = BraveRel.Comm.ConfigHelper.GetRegionName("city", row["ReceiveCity"].ToString());
            model.ReceiveArea = BraveRel.Comm.ConfigHelper.GetRegionName("area", row["ReceiveArea"].ToString());
            model.ReceiveAddress = row["ReceiveAddress"].ToString();
            model.ReceiveCompleteAddress = Utility.GetCompleteAddress(row["ReceiveProvince"].ToString(), row["ReceiveCity"].ToString(), row["ReceiveArea"].ToString(), row["ReceiveAddress"].ToString());
            model.AreaName = row["AreaName"].ToString();
            model.CustomerName = row["CustomerName"].ToString();
            model.CustomerCode = row["CustomeCode"].ToString();
            model.LinkmanName = row["LinkmanName"].ToString();
            model.LinkmanPhone = row["LinkmanPhone"].ToString();
            model.CustomerAddress = Utility.GetCompleteAddress(row["CustomerProvince"].ToString(), row["CustomerCity"].ToString(), row["CustomerArea"].ToString(), row["CustomerAddress"].ToString());
            model.CustomerFax = row["Fax"].ToString();
            model.CustomerQQ = row["CustomerQQ"].ToString();
            model.CustomerEmail = row["CustomerEmail"].ToString();
            model.CustomerCompanyPhone = row["CustomerCompanyPhone"].ToString();
            model.CustomerLevel = row["CustomerLevel"].ToString();
            model.CustomerStaff = row["CustomerStaff"].ToString();
            model.CustomerStaffPhone = row["CustomerStaffPhone"].ToString();
            model.CustomerStaffCommissioner = row["CustomerStaffCommissioner"].ToString();
            model.CustomerStaffCommissionerPhone = row["CustomerStaffCommissionerPhone"].ToString();
            model.CustomerSignedBeginTime = row["CustomerSignedBeginTime"].Equals(TimeHelper.SqlMinTime) ? string.Empty : row["CustomerSignedBeginTime"].ToString();
            model.CustomerSignedEndTime = row["CustomerSignedEndTime"].Equals(TimeHelper.SqlMinTime) ? string.Empty : row["CustomerSignedEndTime"].ToString();
            model.PayMethod = row["PayMethodName"].ToString();
            model.CustomerBankAccountName = row["BankAccountName"].ToString();
            model.CustomerBankName = row["BankName"].ToString();
            model.CustomerBankAccount = row["BankAccount"].ToString();
            model.CustomerInvoiceTitle = row["InvoiceTitle"].ToString();
            model.CustomerTaxpayerCode = row["TaxpayerCode"].ToString();
        }

        /// <summary>
        /// 出库商品单明细
        /// </summary>
        /// <param name="logisticsId">出库单Id</param>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public List<View_LogisticsProduct> GetLogisticsProductView(Guid manufacturersId, Guid quarazoDataId, long logisticsId, string strWhere, string orderBy)
        {
            // Builds the printable product lines of one shipment, adding spec text and unit
            // conversions to each row.
            productBll = new ProductDataBll(_dbName);
            List<View_LogisticsProduct> modelList = new List<View_LogisticsProduct>();
            DataTable dt = this.dal.GetLogisticsProductView(manufacturersId, quarazoDataId, logisticsId, strWhere, orderBy);
            // The product ids are collected from the table before the null check below, and
            // Field<long> needs the productId column to be typed long.
            var productIds = string.Join(",", dt.AsEnumerable().Select(t => t.Field<long>("productId")));
            // The spec lookup takes ids wrapped in commas, e.g. ",12,15,", with any stray edge
            // commas trimmed first.
            var productSpecList = productBll.GetProductSpecNameValueList("," + productIds.Trim(',') + ",");
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow iRow in dt.Rows)
                {
                    View_LogisticsProduct iModel = new View_LogisticsProduct();

                    iModel.ProductId = long.Parse(iRow["ProductId"].ToString());
                    // The gift flag appears three ways: a "赠品" label, a suffix on the displayed
                    // name, and unchanged in ProductOnlyName.
                    var isGift = bool.Parse(iRow["IsGift"].ToString());
                    iModel.IsGift = isGift ? "赠品" : string.Empty;
                    iModel.ProductCode = iRow["ProductCode"].ToString();
                    iModel.ProductOnlyName = iRow["ProductName"].ToString();
                    string productName = iRow["ProductName"].ToString();
                    if (isGift)
                    {
                        productName += "（赠品）";
                    }
                    // A product without spec data gets an empty spec object so that
                    // ConnectionProSpec and SpecNameValue still work; ConnectionProSpec merges the
                    // line's custom specs into it.
                    var productSpec = productSpecList.FirstOrDefault(t => t.ProductId == iModel.ProductId) ?? new Model.ProductSpecData();
                    productBll.ConnectionProSpec(productSpec, iRow["CustomSpecs"].ToString());
                    iModel.ProductName = string.Format("{0}{1}", productName, productSpec.SpecNameValue);
                    // The full name keeps the spec in its 【】 brackets, while ProductSpec strips
                    // them, e.g. "【X】" becomes "X".
                    iModel.ProductSpec = productSpec.SpecNameValue.TrimStart('【').TrimEnd('】');
                    iModel.ModelNum = iRow["ModelNum"].ToString();
                    iModel.BasicUnitName = iRow["UnitName"].ToString(); //基础单位名称
                    iModel.OrderIndex = int.Parse(iRow["OrderIndex"].ToString());
                    iModel.MarketPrice = this.Round(iRow["MarketPrice"]);
                    iModel.CostPrice = this.Round(iRow["CostPrice"]);
                    iModel.Barcode = iRow["Barcode"].ToString();
                    iModel.BasicOutputCount = this.Round(iRow["OutputCount"]);
                    iModel.ProductCategory = iRow["ProductCategory"].ToString();
                    iModel.ProductBrand = iRow["ProductBrand"].ToString();
                    iModel.ProductLabel = iRow["ProductLabel"].ToString();
                    iModel.UnitVolume = RoundVolume(iRow["UnitVolume"]);
                    iModel.SumVolume = RoundVolume(iRow["SumVolume"]);

                    // StockRoomId and RoomName are filled only when the view returns those
                    // columns.
                    if (dt.Columns["StockRoomId"] != null)
                    {
                        iModel.StockRoomId = iRow["StockRoomId"] == null ? Guid.Empty : Transform.TransGuid(iRow["StockRoomId"].ToString());
                    }
                    if (dt.Columns["RoomName"] != null)
                    {
                        iModel.RoomName = iRow["RoomName"] == null ? "" : iRow["RoomName"].ToString();
                    }
                    iModel.ImgName = iRow["ImgName"].ToString();
                    iModel.ProductCustomerId = Transform.TransGuid(iRow["ProductCustomerId"].ToString());
                    iModel.UnitPrice = this.Round(iRow["UnitPrice"]);
                    iModel.BasicUnitPrice = this.Round(iRow["UnitPrice"]);
                    iModel.OrderUnitPrice = this.Round(iRow["OrderUnitPrice"]);
                    iModel.OrderCount = this.Round(iRow["OrderCount"]);
                    // The rounded order count gets the basic unit name appended, e.g. "5" becomes
                    // "5" followed by the unit.
                    iModel.OrderCount = string.Format("{0}{1}", iModel.OrderCount, iModel.BasicUnitName);
                    iModel.SumPrice = this.Round(iRow["SumPrice"]);
                    iModel.SumMarketPrice = this.Round(iRow["SumMarketPrice"]);
                    iModel.ProductRemark = iRow["ProductRemark"].ToString();
                    iModel.OldPrice = this.Round(iRow["OldPrice"]);
                    iModel.Conversion1 = iRow["Conversion1"].ToString();//主单位换算比例
                    iModel.UnitNameM = iRow["UnitNameM"].ToString(); // 库存计量单位名称

                    #region 关联主单位换算
                    // OutputCountM is the shipped quantity in the main unit, rounded up: 25 with
                    // Conversion1 12 gives ceiling(2.08) = 3. A zero ratio uses the count itself.
                    // Any exception is logged and the row keeps going without this value.
                    try
                    {
                        decimal outputCount = Transform.TransDecimal(iRow["OutputCount"].ToString());
                        decimal conversion = Transform.TransDecimal(iRow["Conversion1"].ToString());
                        if (conversion != 0)
                        {
                            iModel.OutputCountM = Round(Math.Ceiling(outputCount / conversion));
                        }
                        else
                        {
                            iModel.OutputCountM = this.Round(Math.Ceiling(Transform.TransDecimal(iRow["OutputCount"].ToString())));
                        }
                    }
                    catch(Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                    
                    #endregion

                    #region 换算
                    // Conversion 0 is treated as 1 so the division and remainder below are
                    // defined; the split is used only when the row has a measuring unit name.
                    string mUnitName = iRow["M_UnitName"].ToString();
                    decimal conv = Transform.TransDecimal(iRow["Conversion"].ToString()); // 计量单位换算
                    if (conv == 0)
                    {
                        conv = 1;
                    }
                    if (!string.IsNullOrEmpty(mUnitName))
                    {
                        iModel.Conversion = this.Round(conv.ToString()); // 计量单位换算
                        // The ratio is compared as its rounded string, so a ratio that rounds to
                        // "1" shows the count unchanged in both units.
                        if (iModel.Conversion == "1")
                        {
                            iModel.M_UnitName = mUnitName; // 计量单位
                            iModel.M_OutputCount = this.Round(iRow["OutputCount"]); // 计量出库量
                            iModel.UnitName = iModel.BasicUnitName;
                            iModel.OutputCount = iModel.BasicOutputCount;
                        }
                        else
                        {
                            iModel.M_UnitName = mUnitName; // 计量单位
                            decimal basicOutputCount = Transform.TransDecimal(iRow["OutputCount"].ToString());
                            decimal m = 0, nValue = 0;
                            string msgText = string.Empty;
                            if (conv != 0)
                            {
                                // Splits the basic count into whole measuring units and a
                                // remainder: count 25 with ratio 12 gives m = 2 and n = 1, shown
                                // as "2box+1pc" for unit names box and pc; 24 gives "2box"; 5
                                // gives m = 0 and n = 5, shown as "5pc".
                                m = Math.Floor(basicOutputCount / conv);
                                nValue = basicOutputCount % conv;
                            }
                            //m
                            if (m != 0)
                            {
                                msgText = string.Format("{0}{1}", this.Round(m), mUnitName);
                            }
                            //n
                            if (nValue != 0)
                            {
                                msgText = string.IsNullOrEmpty(msgText) ? string.Format("{0}{1}", this.Round(nValue), iModel.BasicUnitName) : string.Format("{0}+{1}{2}", msgText, this.Round(nValue), iModel.BasicUnitName);
                            }
                            else
                            {
                                msgText = string.Format("{0}{1}", this.Round(m), mUnitName);
                            }
                            iModel.M_OutputCount = msgText;
                            // The unit label carries the ratio, e.g. "box(1box=12pc)", and
                            // OutputCount becomes the basic count followed by the split in
                            // brackets, e.g. "25(2box+1pc)".
                            iModel.UnitName = string.Format("{0}(1{0}={1}{2})", iModel.M_UnitName, this.Round(conv), iModel.BasicUnitName);
                            iModel.OutputCount = string.Format("{0}({1})", iModel.BasicOutputCount, iModel.M_OutputCount);
                        }
                    }
                    else
                    {
                        iModel.UnitName = iModel.BasicUnitName;
                        iModel.OutputCount = iModel.BasicOutputCount;
                    }
                    #endregion
                    //供应商名称
                    if (dt.Columns.Contains("SupplierName"))
                    {
                        iModel.SupplierName = iRow["SupplierName"].ToString();
                    }
                    //是否来源供应商
                    if (dt.Columns.Contains("IsFromSupply"))
                    {
                        iModel.IsFromSupply = Transform.TransBool(iRow["IsFromSupply"].ToString());
                    }
                    //供应商Id
                    if (dt.Columns.Contains("SupplierId"))
                    {
                        iModel.SupplierId = Transform.TransGuid(iRow["SupplierId"].ToString());
                    }

                    modelList.Add(iModel);
                }
                // Rows are sorted by OrderIndex and then numbered from 1, so Index follows order
                // line order rather than the view's row order.
                modelList = modelList.OrderBy(o => o.OrderIndex).ToList();
                for (int i = 0; i < modelList.Count; i++)
                {
                    modelList[i].Index = i + 1;
                }
            }
            return modelList;
        }

        /// <summary>
        /// Parses the value, rounds it to dic decimals (two by default), and returns the string as
        /// formatted by FormatDecimalDigit; every view amount goes through here.
        /// </summary>
        private string Round(object val, int dic = 2)
        {
            return ObjectExtensions.FormatDecimalDigit(Transform.TransDecimalRound(val.ToString(), dic).ToString());
        }

        /// <summary>
        /// Converts a cubic-centimetre value to cubic metres and rounds to four decimals, e.g.
        /// 1,500,000 becomes 1.5.
        /// </summary>
        private string RoundVolume(object val)
        {
            return Transform.DecimalRoundToString(Transform.CubicCMToCubicM(Transform.TransDecimal(val.ToString())), 4);
        }

        /// <summary>
        /// 确认打印
        /// </summary>
        /// <param name="logisticsId"></param>
        /// <returns></returns>
        public bool UpdataPrintCount(long logisticsId)
        {
            // Passthrough to the DAL update of the print count for one record.
            return this.dal.UpdataPrintCount(logisticsId);
        }

        /// <summary>
        /// 发货单列表
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public List<View_LogisticsOrder> GetLogisticsDetailList(string where)
        {
            OrderDataBll orderBll = new OrderDataBll();
            List<View_LogisticsOrder> modelList = new List<View_LogisticsOrder>();
            // Builds one list row per shipment from the DAL's shipment detail table.
            DataTable dt = dal.GetShipmentDetailList(where);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow iRow in dt.Rows)
                {
                    View_LogisticsOrder iModel = new View_LogisticsOrder();

                    iModel.OutputNo = iRow["outputNo"].ToString();
                    iModel.CustomerName = iRow["CustomerName"].ToString();
                    iModel.AreaName = iRow["AttributionAreaName"].ToString();
                    iModel.RoomName = iRow["RoomName"].ToString();
                    iModel.OrderNo = iRow["OrderNo"].ToString();
                    iModel.PrintCount = iRow["PrintCount"].ToString();
                    iModel.LogisticsState = Utility.LogisticsDeliverGoodsState(Transform.TransInt32(iRow["state"].ToString()));
                    // Dates are compared with SqlMinTime as text; unset dates become empty, others
                    // are shown as "yyyy-MM-dd HH:mm".
                    iModel.OutputTime = iRow["outputTime"].ToString() == TimeHelper.SqlMinTime.ToString() ? string.Empty : Transform.TransDateTime(iRow["outputTime"].ToString()).ToString("yyyy-MM-dd HH:mm");
                    iModel.ShipmentsTime = iRow["shipmentsTime"].ToString() == TimeHelper.SqlMinTime.ToString() ? string.Empty : Transform.TransDateTime(iRow["shipmentsTime"].ToString()).ToString("yyyy-MM-dd HH:mm");
                    // "0.##" drops trailing zeros, e.g. 12.50 becomes "12.5", and the result is
                    // then passed to RMBUtil.Convert.
                    iModel.OutPutTotalSumPrice = System.Convert.ToDecimal(iRow["OutputPriceSum"].ToString()).ToString("0.##");
                    iModel.OutPutTotalSumPriceToChinese = BraveRel.Comm.RMBUtil.Convert(Transform.TransDecimal(iModel.OutPutTotalSumPrice));
                    iModel.LogisticsRemark = iRow["Remark"].ToString();

                    modelList.Add(iModel);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 发货单商品列表
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="logisticsIds"></param>
        /// <param name="where"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public List<View_LogisticsOrder> GetLogisticsProductDetailList(Guid manufacturersId, Guid quarazoDataId, string logisticsIds, string where, string orderby)
        {
            OrderDataBll orderBll = new OrderDataBll();
            productBll = new ProductDataBll(_dbName);
            List<View_LogisticsOrder> modelList = new List<View_LogisticsOrder>();
            DataTable dt = dal.GetShipmentProductList(manufacturersId, quarazoDataId, logisticsIds, where, orderby);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Every row's product id is joined into one comma-wrapped list, e.g. ",3,8,3,", so
                // specs for the whole table are fetched in a single query.
                StringBuilder prdIdSb = new StringBuilder();
                prdIdSb.Append(",");
                foreach (DataRow iRow in dt.Rows)
                {
                    prdIdSb.Append(iRow["ProductId"].ToString() + ",");
                }
                var prdSpecList = productBll.GetProductSpecNameValueList(prdIdSb.ToString());
                Model.ProductSpecData prdSpec = null;
                foreach (DataRow iRow in dt.Rows)
                {
                    View_LogisticsOrder iModel = new View_LogisticsOrder();
                    iModel.OutputNo = iRow["outputNo"].ToString();

                    // Company name and phone are read only when the table has those columns.
                    if (dt.Columns["LogisticsCompanyName"] != null)
                    {
                        iModel.LogisticsCompanyName = iRow["LogisticsCompanyName"].ToString();
                    }
                    if (dt.Columns["LogisticsCompanyLinkphone"] != null)
                    {
                        iModel.LogisticsCompanyLinkphone = iRow["LogisticsCompanyLinkphone"].ToString();
                    }

                    iModel.LogisticsNo = iRow["logisticsNo"].ToString();
                    iModel.LogisticsRemark = iRow["remark"].ToString();
                    iModel.LogisticsState = Utility.LogisticsDeliverGoodsState(Transform.TransInt32(iRow["state"].ToString()));
                    //订单
                    iModel.ReceiveCustomerName = iRow["ReceiveName"].ToString();
                    iModel.Consignee = iRow["Consignee"].ToString();
                    iModel.ReceivePhone = iRow["ReceivePhone"].ToString();
                    iModel.ReceiveCompleteAddress = Utility.GetCompleteAddress(iRow["ReceiveProvince"].ToString(), iRow["ReceiveCity"].ToString(),
                                                                                iRow["ReceiveArea"].ToString(), iRow["ReceiveAddress"].ToString());
                    iModel.CustomerName = iRow["CustomerName"].ToString();
                    iModel.AreaName = iRow["AttributionAreaName"].ToString();
                    iModel.RoomName = iRow["RoomName"].ToString();
                    iModel.OrderNo = iRow["OrderNo"].ToString();
                    iModel.PrintCount = iRow["PrintCount"].ToString();
                    iModel.OutputTime = iRow["outputTime"].ToString() == TimeHelper.SqlMinTime.ToString() ? string.Empty : Transform.TransDateTime(iRow["outputTime"].ToString()).ToString("yyyy-MM-dd HH:mm");
                    iModel.ShipmentsTime = iRow["shipmentsTime"].ToString() == TimeHelper.SqlMinTime.ToString() ? string.Empty : Transform.TransDateTime(iRow["shipmentsTime"].ToString()).ToString("yyyy-MM-dd HH:mm");
                    iModel.OrderRemark = iRow["OrderRemark"].ToString();

                    iModel.ProductCode = iRow["ProductCode"].ToString();
                    iModel.ProductName = iRow["ProductName"].ToString();
                    iModel.CustomSpecs = iRow["CustomSpecs"].ToString();
                    // The spec for each row is matched by product id; a product without spec data
                    // gets an empty spec before the row's custom specs are merged in.
                    prdSpec = prdSpecList.Where(ps => ps.ProductId == Transform.TransInt64(iRow["ProductId"].ToString())).FirstOrDefault();
                    prdSpec = prdSpec == null ? new Model.ProductSpecData() : prdSpec;
                    productBll.ConnectionProSpec(prdSpec, iModel.CustomSpecs);

                    iModel.ProductSpec = prdSpec.SpecNameValue;
                    iModel.ModelNum = iRow["ModelNum"].ToString();

                    if (dt.Columns["CategoryName"] != null)
                    {
                        iModel.CategoryName = iRow["CategoryName"].ToString();
                    }
                    if (dt.Columns["BrandName"] != null)
                    {
                        iModel.BrandName = iRow["BrandName"].ToString();
                    }
                    if (dt.Columns["ProductLabel"] != null)
                    {
                        iModel.ProductLabel = iRow["ProductLabel"].ToString();
                    }
                    iModel.MarketPrice = Transform.TransDecimal(iRow["MarketPrice"].ToString());
                    iModel.CostPrice = Transform.TransDecimal(iRow["CostPrice"].ToString());
                    iModel.UnitPrice = Transform.TransDecimal(iRow["UnitPrice"].ToString());
                    iModel.OutputCount = Transform.TransDecimal(iRow["OutputCount"].ToString());
                    iModel.UnitName = iRow["UnitName"].ToString();
                    // The subtotal is OutputCount times UnitPrice without rounding, e.g. 3 × 12.5
                    // = 37.5; the amounts here stay decimals rather than formatted strings.
                    iModel.SubtotalPrice = iModel.OutputCount * iModel.UnitPrice;
                    iModel.ProductRemark = iRow["ProductRemark"].ToString();
                    iModel.CustomerStaff = iRow["StaffName"].ToString();//客户联系人
                    //供应商名称
                    if (dt.Columns.Contains("SupplierName"))
                    {
                        iModel.SupplierName = iRow["SupplierName"].ToString();
                    }

                    modelList.Add(iModel);
                }
            }
            return modelList;
        }

        #endregion

        #region 物流跟踪

        /// <summary>
        /// 获取物流动态
        /// </summary>
        /// <param name="apiUrl">api请求url</param>
        /// <param name="apiCustomerId">api id</param>
        /// <param name="apiKey">api 秘钥</param>
        /// <param name="userId">当前用户Id</param>
        /// <param name="logisticsId">物流单id</param>
        /// <returns></returns>
        public ExpressStack<Data> GetLogisticsTrack(string apiUrl, string apiCustomerId, string apiKey, Guid userId, long logisticsId)
        {
            // Any early exit or exception returns the empty stack created here, so callers get an
            // empty result rather than null.
            ExpressStack<Data> lstStack = new ExpressStack<Data>();
            try
            {
                Model.LogisticsData lItem = this.GetModel(logisticsId);
                if (lItem == null || lItem.Id <= 0)
                {
                    return lstStack;
                }
                // Tracking needs the record's logistics company to exist and to have a Code, which
                // is sent as the courier code.
                Model.LogisticsCompanyData lcData = new LogisticsCompanyData(_dbName).GetModel(lItem.LogisticsCompany);
                if (lcData == null || lcData.Id <= 0 || string.IsNullOrWhiteSpace(lcData.Code))
                {
                    return lstStack;
                }
                // The request body is a JSON string built by concatenation: courier code, courier
                // number, empty from, to and phone, and resultv2 "1".
                var param = "{\"com\":\"" + lcData.Code + "\",\"num\":\"" + lItem.LogisticsNo + "\"" + ",\"from\":\"\"" + ",\"to\":\"\"" + ",\"phone\":\"" + "" + "\"" + ",\"resultv2\":\"" + "1"
                    + "\"" + "}";

                // The signature is the MD5 of the UTF-8 bytes of param + apiKey + apiCustomerId,
                // written as two lowercase hex digits per byte and then uppercased, giving 32
                // characters.
                System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] t = md5.ComputeHash(System.Text.Encoding.GetEncoding("UTF-8").GetBytes(param + apiKey + apiCustomerId));
                String sTemp = "";
                for (int i = 0; i < t.Length; i++)
                {
                    sTemp += t[i].ToString("x2");
                }
                String sign = sTemp.ToUpper();

                // The service receives three form fields: the JSON param, the customer id and the
                // signature.
                IDictionary<string, string> requestData = new Dictionary<string, string>();
                requestData.Add("param", param);
                requestData.Add("customer", apiCustomerId);
                requestData.Add("sign", sign);

                HttpWebRequest request = null;
                Encoding encoding = System.Text.Encoding.GetEncoding("utf-8");
                // ServicePointManager.ServerCertificateValidationCallback is process-wide, so this
                // assignment applies to later HTTPS requests in the process too, not only this
                // one.
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                request = WebRequest.Create(apiUrl) as HttpWebRequest;
                // The request is sent as HTTP/1.0 with a form-encoded POST body.
                request.ProtocolVersion = HttpVersion.Version10;
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                request.UserAgent = DefaultUserAgent;

                if (requestData != null && requestData.Count > 0)
                {
                    StringBuilder buffer = new StringBuilder();
                    int i = 0;
                    // The first pair is written without a leading "&" and every later pair with
                    // one, giving param=...&customer=...&sign=....
                    foreach (string key in requestData.Keys)
                    {
                        if (i > 0)
                        {
                            buffer.AppendFormat("&{0}={1}", key, requestData[key]);
                        }
                        else
                        {
                            buffer.AppendFormat("{0}={1}", key, requestData[key]);
                        }
                        i++;
                    }
                    byte[] data = encoding.GetBytes(buffer.ToString());
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                // 发送请求
                HttpWebResponse httpWebResponse = (HttpWebResponse)request.GetResponse();
                StreamReader sr = new StreamReader(httpWebResponse.GetResponseStream());
                string jsonResult = sr.ReadToEnd();
                lstStack = Newtonsoft.Json.JsonConvert.DeserializeObject<ExpressStack<Data>>(jsonResult);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException("物流跟踪", logisticsId.ToString(), userId, "获取物流跟踪信息异常：" + ex.Message + ex.Source);
                return lstStack;
            }
            return lstStack;
        }

        /// <summary>
        /// Accepts the server certificate only when the platform reports no SSL policy errors.
        /// </summary>
        private bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// 获取物流动态状态描述
        /// </summary>
        /// <param name="state">状态码</param>
        /// <returns></returns>
        public string GetLogisticsTrackStateName(int state)
        {
            string stateName = string.Empty;
            // Maps the tracking service's numeric state codes 0 to 6 to display labels; any other
            // code yields an empty string.
            switch (state)
            {
                case 0:
                    stateName = "在途";
                    break;
                case 1:
                    stateName = "揽收";
                    break;
                case 2:
                    stateName = "疑难";
                    break;
                case 3:
                    stateName = "签收";
                    break;
                case 4:
                    stateName = "退签";
                    break;
                case 5:
                    stateName = "派件";
                    break;
                case 6:
                    stateName = "退回";
                    break;
            }
            return stateName;
        }
        #endregion

        #region Check
        /// <summary>
        /// 检验订单商品明细是否与出库明细(OutputData)是否一至
        /// </summary>
        /// <param name="orderId"></param>
        public ReturnData CheckDelOrAddOutput(long orderId)
        {
            // The DAL compares the order's product lines with its OutputData rows; a failed check
            // is logged with its message and still returned to the caller.
            var chkRes = dal.CheckDelOrAddOutput(orderId);
            if (!chkRes.Result)
            {
                ExceptionHandler.HandleException("检验订单商品明细是否与出库明细(OutputData)是否一至:" + chkRes.Message);
            }
            return chkRes;
        }
        #endregion

        #region 供应商订单

        /// <summary>
        /// 获取用户出库列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public List<Model.Product_logistics_mid> GetLogisticsCustomView(string strWhere)
        {
            // A null table gives an empty list; otherwise rows are mapped to Product_logistics_mid
            // by column name.
            DataTable dt = dal.GetLogisticsCustomView(strWhere);
            List<Model.Product_logistics_mid> modelList = new List<Model.Product_logistics_mid>();
            if (dt != null)
            {
                modelList = DataTableHelper.DataTableToList<Model.Product_logistics_mid>(dt).ToList();
            }
            return modelList;
        }
        #endregion

        #region 列物流列表

        /// <summary>
        /// 获取物流单列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="counts"></param>
        /// <returns></returns>
        public DataTable GetLogisticsListLWH(string strWhere, string orderBy, int pageIndex, int pageSize, out int counts)
        {
            // Paged passthrough to the DAL; counts receives the total row count.
            return dal.GetLogisticsListLWH(strWhere, orderBy, pageIndex, pageSize, out counts);
        }

        /// <summary>
        /// 获取物流单商品列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetLogisticsDetailListLWH(string strWhere)
        {
            // Passthrough returning the product rows of the records matching strWhere.
            return dal.GetLogisticsDetailListLWH(strWhere);
        }
        #endregion

        #region 供应商订单
        /// <summary>
        /// 供应商订单发货
        /// </summary>
        /// <param name="supOrderItem">供应商订单</param>
        /// <param name="logItem">发货日期、物流公司、物流单号、备注</param>
        /// <param name="plmList"></param>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public ReturnData SupplierShipment(Model.SupplierOrder supOrderItem, Model.LogisticsData logItem, List<Model.Product_logistics_mid> plmList, string userAccount, HttpPostedFileBase ShipmentVoucherImgFile)
        {
            // Returns failure with "失败" unless the final DAL save succeeds; every exception is
            // logged and returned as that failure.
            ReturnData rd = new ReturnData() { Message = "失败" };
            orderBll = new OrderDataBll(_dbName);
            outputBll = new OutputData(_dbName);
            SupplierOrderDetail sodBll = new SupplierOrderDetail(_dbName);
            try
            {
                List<Model.OutputData> osList = new List<Model.OutputData>();
                List<Model.LogisticsData> logisticsList = new List<Model.LogisticsData>();
                List<Model.OutputData> logOusList = new List<Model.OutputData>();//支持多级分销物流出库商品
                List<Model.StockIn> stockInList = new List<Model.StockIn>();
                List<Model.StockInDetail> stockInDetList = new List<Model.StockInDetail>();

                List<Model.StockSetting> stockSettingList = new List<Model.StockSetting>();
                // Loads the supplier order's detail rows and the OutputData counters of every
                // sales order they reference.
                List<Model.SupplierOrderDetail> odList = sodBll.GetModelList(string.Format("SupplierOrderId={0}", supOrderItem.Id));
                osList = outputBll.GetModelList(string.Format("OrderId IN ({0})", string.Join(",", odList.Select(t => t.OrderId))));
                // One shipment record is built per referenced sales order, in State 3; its OrderId
                // is the supplier order id for PurchaseType 1 and the sales order id otherwise.
                foreach (var od in odList.GroupBy(t => t.OrderId))
                {
                    int mIndex = 0;
                    List<Model.Product_logistics_mid> plms = new List<Model.Product_logistics_mid>();
                    Model.LogisticsData logisItem = new Model.LogisticsData()
                    {
                        Id = GetRandomId.CreateModelId(),
                        OrderId = supOrderItem.PurchaseType == 1 ? supOrderItem.Id : od.Key,
                        SupplierOrderId = supOrderItem.Id,
                        WarehouseId = 0,
                        OutputNo = "",
                        State = 3,
                        OutputTime = DateTime.Now,
                        ShipmentsTime = logItem.ShipmentsTime,
                        StockRoomId = Guid.Empty,
                        Volume = 0,
                        LogisticsNo = logItem.LogisticsNo,
                        LogisticsCompany = logItem.LogisticsCompany,
                        Remark = logItem.Remark,
                        ReceiveTime = TimeHelper.SqlMinTime,
                        Release = true
                    };

                    // Non-gift rows and not-fully-output gift rows are eligible, and ordering by
                    // !IsGift puts gift rows first, so the submitted quantity covers gifts before
                    // regular rows.
                    foreach (var output in osList.Where(t => t.OrderId == od.Key).Where(t => !t.IsGift || !t.IsAllOutput).OrderBy(t => !t.IsGift))
                    {
                        // The submitted quantity for a product is shared across rows and orders:
                        // each row takes min(OrderCount, remaining) and the remainder is reduced
                        // below. For example, 15 submitted, a gift row of 2 and a regular row of
                        // 10 take 2 and 10, leaving 3 for the next order.
                        var mItem = plmList.FirstOrDefault(t => t.ProductId == output.ProductId);
                        if (mItem != null && mItem.OutputCount > 0)
                        {
                            // The submitted line is copied so that its shared remaining quantity
                            // can keep shrinking while each copy keeps its own count, id and
                            // record link.
                            Model.Product_logistics_mid plmItem = Utility.ObjectToObject<Model.Product_logistics_mid>(mItem);
                            plmItem.Id = GetRandomId.CreateModelId();
                            plmItem.LogisticsId = logisItem.Id;
                            plmItem.OutputCount = Math.Min(output.OrderCount, mItem.OutputCount);
                            plmItem.IsGift = output.IsGift;
                            // Line order within each record starts at 0 and follows the gift-first
                            // order above.
                            plmItem.OrderIndex = mIndex++;
                            plmItem.Release = true;
                            plms.Add(plmItem);

                            // Only distribution orders (type 2) advance the OutputData counter
                            // here and pass it to the DAL.
                            if (supOrderItem.PurchaseType == 2)
                            {
                                output.OutputCount += plmItem.OutputCount;
                            }
                            //为0或超出下单数量时，清除该条记录
                            if (plmItem.OutputCount == 0 || output.OutputCount > output.OrderCount)
                            {
                                if (osList.Exists(t => t.Id != output.Id && !t.IsAllOutput && t.ProductId == output.ProductId))//多条商品相同，且不为零
                                {
                                    plms.Remove(plmItem);
                                    continue;
                                }
                                else
                                {
                                    rd.Message = "发货数量超出下单数量";
                                    return rd;
                                }
                            }
                            output.IsAllOutput = output.OrderCount == output.OutputCount;
                            if (supOrderItem.PurchaseType == 2)
                            {
                                logOusList.Add(output);
                            }
                            mItem.OutputCount = mItem.OutputCount - plmItem.OutputCount;
                        }
                    }
                    // Orders that received no lines produce no record; the volume is the sum of
                    // quantity times unit volume.
                    if (plms.Count > 0)
                    {
                        logisItem.Volume = plms.Sum(p => p.OutputCount * p.ProductVolume);
                        logisItem.Product_logistics_midList = plms;
                        logisticsList.Add(logisItem);
                    }
                }
                // Purchase orders get one stock-in bill per record, whose BillId equals its Id and
                // whose SupplierLogisticId links it back to the record; ReceiveSupplier finds it
                // by that link.
                if (supOrderItem.PurchaseType == 1)//采购订单
                {
                    foreach (var log in logisticsList)
                    {
                        Model.StockIn stockInItem = new Model.StockIn
                        {
                            Id = Guid.NewGuid(),
                            ManufacturersId = supOrderItem.ManufacturersId,
                            CustomerId = supOrderItem.ManufacturersId,
                            BillNo = "",
                            BillDate = DateTime.Now,
                            BillStatusId = 1,
                            BillTypeId = 1,
                            RoomId = supOrderItem.RoomId,
                            SupplierId = supOrderItem.SupplierId,
                            OrderId = log.OrderId,
                            Remark = "供应商订单",
                            CreateMan = "系统生成",
                            CreateTime = DateTime.Now,
                            IsSupplierOrder = true,
                            SupplierLogisticId = log.Id,
                            Release = true,
                        };
                        stockInItem.BillId = stockInItem.Id;
                        stockInList.Add(stockInItem);
                        foreach (var mItem in log.Product_logistics_midList)
                        {
                            // The price comes from the first supplier order detail with the same
                            // product; a product with no detail gets the values of a new
                            // SupplierOrderDetail.
                            Model.SupplierOrderDetail sodTemp = odList.FirstOrDefault(t => t.ProductId == mItem.ProductId) ?? new Model.SupplierOrderDetail();
                            Model.StockInDetail stockInDetailItem = new Model.StockInDetail
                            {
                                Id = Guid.NewGuid(),
                                BillId = stockInItem.Id,
                                RowNo = mItem.OrderIndex,
                                RoomId = supOrderItem.RoomId,
                                ProductId = mItem.ProductId,
                                Qty = mItem.OutputCount,
                                Price = sodTemp.Price,
                                Remark = "",
                            };
                            stockInDetList.Add(stockInDetailItem);
                        }
                    }
                }
                else if (supOrderItem.PurchaseType == 2)//分销订单
                {
                    List<Model.Product_logistics_mid> plmTemp = new List<Model.Product_logistics_mid>();
                    foreach (var log in logisticsList)
                    {
                        plmTemp.AddRange(log.Product_logistics_midList);
                    }
                    foreach (var stock in plmTemp.GroupBy(t => t.ProductId))
                    {
                        stockSettingList.Add(new Model.StockSetting() { CustomerId = supOrderItem.ManufacturersId, ProductId = stock.Key, StockQty = stock.Sum(t => t.OutputCount) });
                    }
                }
                //保存发货凭证
                this.SaveShipmentVoucherImg(ShipmentVoucherImgFile, supOrderItem, logisticsList);
                // All records, counters, stock-ins, details and stock settings go to the DAL in
                // one call; on success the records are returned in ReturnObj.
                rd.Result = dal.SupplierShipment(supOrderItem, logisticsList, logOusList, stockInList, stockInDetList, stockSettingList);
                if (rd.Result)
                {
                    rd.Message = "成功";
                    rd.ReturnObj = logisticsList;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return rd;
        }
        /// <summary>
        /// 获取制造商供应商物流表信息(PC端接口)
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="orderId"></param>
        /// <param name="logisticsId"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public List<View_LogisticsOrder> GetSupplierLogisticsList(Guid manufacturersId, Guid quarazoDataId, long orderId, long logisticsId, string where)
        {
            List<View_LogisticsOrder> modelList = new List<View_LogisticsOrder>();
            try
            {
                // The filter selects the released record with this id; rows already mapped before
                // an exception are still returned.
                StringBuilder strWhere = new StringBuilder();
                strWhere.AppendFormat("Release=1 AND Id={0}", logisticsId);
                DataTable dt = this.dal.GetSupplierLogisticsList(strWhere.ToString());
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow iRow in dt.Rows)
                    {
                        View_LogisticsOrder iModel = new View_LogisticsOrder();
                        iModel.Id = Transform.TransInt64(iRow["id"].ToString());
                        iModel.OrderId = Transform.TransInt64(iRow["OrderId"].ToString());
                        iModel.OutputNo = iRow["OutputNo"].ToString();
                        iModel.LogisticsCompanyName = iRow["LogisticsCompanyName"].ToString();
                        iModel.LogisticsNo = iRow["logisticsNo"].ToString();
                        iModel.LogisticsRemark = iRow["remark"].ToString();
                        iModel.LogisticsState = Utility.LogisticsDeliverGoodsState(int.Parse(iRow["state"].ToString()));
                        iModel.OutputTime = iRow["outputTime"].Equals(TimeHelper.SqlMinTime) ? string.Empty : iRow["outputTime"].ToString();
                        // An unset shipment date becomes empty; otherwise it is shown in the
                        // date-only dashed format chosen by TimeTransCategory.
                        iModel.ShipmentsTime = iRow["shipmentsTime"].Equals(TimeHelper.SqlMinTime) ? string.Empty : Transform.TimeToString(Transform.TransDateTime(iRow["shipmentsTime"].ToString()), TimeTransCategory.yyyyMMdd_横线);
                        iModel.RoomName = iRow["RoomName"].ToString();
                        iModel.OrderNo = iRow["SupplierOrderNo"].ToString();
                        iModel.CustomerName = iRow["CustomerName"].ToString();
                        iModel.LinkmanName = iRow["ReceiveConsignee"].ToString();
                        iModel.LinkmanPhone = iRow["ReceivePhone"].ToString();
                        iModel.ReceiveProvince = BraveRel.Comm.ConfigHelper.GetRegionName("province", iRow["ReceiveProvince"].ToString());
                        iModel.ReceiveCity = BraveRel.Comm.ConfigHelper.GetRegionName("city", iRow["ReceiveCity"].ToString());
                        iModel.ReceiveArea = BraveRel.Comm.ConfigHelper.GetRegionName("area", iRow["ReceiveArea"].ToString());
                        iModel.ReceiveAddress = iRow["ReceiveAddress"].ToString();
                        // The complete address is the resolved province, city and area names
                        // joined with the street text, with no separator.
                        iModel.ReceiveCompleteAddress = iModel.ReceiveProvince + iModel.ReceiveCity + iModel.ReceiveArea + iModel.ReceiveAddress;

                        modelList.Add(iModel);
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
            }
            return modelList;
        }
        /// <summary>
        /// 获取供应商物流商品表信息(PC端接口)
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="logisticsId"></param>
        /// <param name="where"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public List<View_LogisticsProduct> GetSupplierLogisticsProduct(Guid manufacturersId, Guid quarazoDataId, long logisticsId, string where, string orderBy)
        {
            List<View_LogisticsProduct> modelList = new List<View_LogisticsProduct>();
            try
            {
                StringBuilder strWhere = new StringBuilder();
                // Lines are selected by record id and numbered from 1 in the DAL's row order;
                // numbering runs after the catch, so a partial list is numbered too.
                strWhere.AppendFormat("LogisticsId={0}", logisticsId);
                DataTable dt = this.dal.GetSupplierLogisticsProduct(strWhere.ToString(), orderBy);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow iRow in dt.Rows)
                    {
                        View_LogisticsProduct iModel = new View_LogisticsProduct();

                        iModel.ProductId = Transform.TransInt64(iRow["ProductId"].ToString());
                        iModel.ProductCode = iRow["ProductCode"].ToString();
                        iModel.ProductOnlyName = iRow["ProductName"].ToString();
                        string productName = iRow["ProductName"].ToString();
                        iModel.ProductName = productName;
                        iModel.ModelNum = iRow["ModelNum"].ToString();
                        iModel.UnitName = iRow["UnitName"].ToString(); //基础单位名称
                        iModel.OrderIndex = Transform.TransInt32(iRow["OrderIndex"].ToString());
                        iModel.OutputCount = this.Round(iRow["OutputCount"]);
                        iModel.UnitPrice = this.Round(iRow["UnitPrice"]);

                        modelList.Add(iModel);
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
            }
            for (int i = 0; i < modelList.Count; i++)
            {
                modelList[i].Index = i + 1;
            }
            return modelList;
        }
        /// <summary>
        /// 确认收货（供应商）
        /// </summary>
        /// <param name="item">物流</param>
        /// <returns></returns>
        public bool ReceiveSupplier(Model.LogisticsData item)
        {
            StockInBll siBll = new StockInBll(_dbName);
            StockInDetailBll sidBll = new StockInDetailBll(_dbName);
            // Finds the stock-in bill created at shipment through SupplierLogisticId; a missing
            // bill becomes a new StockIn, and its details are loaded by that bill's Id.
            Model.StockIn siItem = siBll.GetModel(string.Format("SupplierLogisticId={0}", item.Id)) ?? new Model.StockIn();
            List<Model.StockInDetail> sidList = sidBll.GetModelList(string.Format("BillId='{0}'", siItem.Id)) ?? new List<Model.StockInDetail>();
            return dal.ReceiveSupplier(item, siItem, sidList);
        }

        /// <summary>
        /// 供应商订单确认收货
        /// </summary>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        public bool ReceiveSupplier(Model.SupplierOrder orderItem)
        {
            StockInBll siBll = new StockInBll(_dbName);
            StockInDetailBll sidBll = new StockInDetailBll(_dbName);
            // Only shipped records (State 3) of the supplier order are received; with no such
            // records, or no stock-in bills for them, the method returns false without saving.
            List<Model.LogisticsData> logItem = GetModelList(string.Format("SupplierOrderId={0} AND State={1}", orderItem.Id, 3)) ?? new List<Model.LogisticsData>();
            if (logItem.Count == 0)
            {
                return false;
            }
            List<Model.StockIn> siList = siBll.GetModelList("SupplierLogisticId IN (" + string.Join(",", logItem.Select(t => t.Id)) + ")") ?? new List<Model.StockIn>();
            if (siList.Count == 0)
            {
                return false;
            }
            var SupplierLogisticIds = "";
            // Bill ids are quoted and comma-joined, e.g. "'a','b'", for the IN filter on detail
            // rows.
            foreach (var tempSi in siList)
            {
                SupplierLogisticIds += string.Format("'{0}',", tempSi.Id);
            }
            List<Model.StockInDetail> sidList = sidBll.GetModelList("BillId IN (" + SupplierLogisticIds.Trim(',') + ")") ?? new List<Model.StockInDetail>();
            bool r = dal.ReceiveSupplier(orderItem.Id, logItem, siList, sidList);
            // After a successful save, supply orders are synced through SupplyLogisticBll; a sync
            // failure is only logged and does not change the returned result.
            if (r && orderItem.IsSupplyOrder && !new SupplyLogisticBll().Receive(logItem, orderItem.Id))
            {
                ExceptionHandler.HandleException(string.Format("同步确认收货失败，订单{0}", orderItem.Id), LogType.异常日志.ToString());
            }
            return r;
        }

        /// <summary>
        /// 保持发货凭证
        /// </summary>
        /// <param name="ShipmentVoucherImgFile"></param>
        /// <param name="orderItem"></param>
        /// <param name="logisticList"></param>
        public void SaveShipmentVoucherImg(HttpPostedFileBase ShipmentVoucherImgFile, Model.SupplierOrder orderItem, List<Model.LogisticsData> logisticList)
        {
            // Nothing is saved without records or without an uploaded file; each record gets its
            // own folder under Upload/manufacturer/supplier/category/record id.
            if (logisticList != null && logisticList.Count > 0)
            {
                string physicalPath = SystemPath.PhysicalUploadFilePath;
                string fileDir = string.Format("{0}Upload/{1}/{2}/{3}/", physicalPath, orderItem.ManufacturersId, orderItem.SupplierId, AttachmentCategory.供应商发货凭证);
                foreach (var i in logisticList)
                {
                    var uploadFileDire = fileDir + i.Id;
                    if (ShipmentVoucherImgFile != null)
                    {
                        // The same upload is written once per record under a random name; ".jpg"
                        // in the name becomes ".png" while the file content is written unchanged.
                        string value = FileHelper.GetRandomFileName(ShipmentVoucherImgFile.FileName);
                        try
                        {
                            value = value.Replace(".jpg", ".png");

                            if (!System.IO.Directory.Exists(uploadFileDire))
                            {
                                System.IO.Directory.CreateDirectory(uploadFileDire);
                            }
                            string fn = System.IO.Path.Combine(uploadFileDire, value);
                            // An existing file with the same name is deleted first, and only the
                            // file name, not the path, is stored on the record.
                            if (System.IO.File.Exists(fn))
                            {
                                System.IO.File.Delete(fn);
                            }
                            ShipmentVoucherImgFile.SaveAs(fn);
                            i.ShipmentVoucherImg = value;
                        }
                        catch (Exception ex)
                        {
                            // A failure for one record is logged, and the loop continues with the
                            // remaining records.
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
