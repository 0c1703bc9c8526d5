/*
 * Stock business logic for one database. Most methods pass queries straight to StockDal. The rest
 * check order or outbound lines against sellable or actual stock and build error text, save safety
 * quantities in one transaction, and adjust a supplier's default-room actual stock when
 * distribution orders ship or are cancelled. _dbName chooses the database for every helper BLL
 * created on demand; those helper fields are rebuilt inside each method that uses them, so no
 * state carries between calls. CheckSaleQtySurpass relies on CheckStockQtySurpass with type 1, and
 * CheckFactQtySurpassOutput relies on CheckStockQtySurpassOutput with type 2.
 */
namespace BraveRel.BLL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using BraveRel.Comm;
    using BraveRel.DAL;
    using BraveRel.Model;
    using BraveRel.Model.Enum;

    /// <summary>
    /// 库存 业务逻辑类
    /// </summary>
    public class StockBll : Stock
    {
        /// <summary>
        /// Database name handed to every helper BLL and DAL built here; it is an empty string when
        /// the parameterless constructor is used.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// The only collaborator built once, in the constructor; every pass-through method goes
        /// through it.
        /// </summary>
        private BraveRel.DAL.StockDal dal;
        /// <summary>
        /// These helpers are assigned at the top of whichever method needs them and are not reused
        /// from an earlier call, so their values between calls carry no meaning.
        /// </summary>
        private SystemSettingBll systemSettingbll;
        private StockRoom stockroom;
        private ProductData productbll;
        private MultiLevelProductBll multilevelproductbll;
        private MultiLevelProductSurpassSaleBll mulproSurpasssaleBll;
        private UnitDataBll unitbll;

        /// <summary>
        /// 构造函数
        /// </summary>
        public StockBll()
        {
            _dbName = "";
            dal = new BraveRel.DAL.StockDal();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one also hands dbName to the Stock base, so
        /// inherited Add, Update and GetModelList work against the same database as dal.
        /// </summary>
        public StockBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            this.dal = new BraveRel.DAL.StockDal(dbName);
        }

        public DataTable GetListByView(string viewName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetListByView(viewName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public DataTable GetStockList(Guid manufacturersId, Guid afiDataId, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetStockList(manufacturersId, afiDataId, roomId, wheres, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 厂家帮代理商做订单，选择产品时的库存列表
        /// </summary>
        public DataTable GetListByPagerForAgency(Guid ManufacturersId, Guid QuarazoDataId, string strWhere, string strWhere2, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetListByPagerForAgency(ManufacturersId, QuarazoDataId, strWhere, strWhere2, pageSize, pageIndex, out Counts);
        }

        public string GetInventoryContent(Guid manufacturersId, Guid affidataId, long productId, Guid roomId)
        {
            return dal.GetInventoryContent(manufacturersId, affidataId, productId, roomId);
        }

        /// <summary>
        /// 获取某商品在指定仓库的实际库存
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="productId"></param>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public decimal GetInventoryCount(Guid manufacturersId, Guid affidataId, long productId, Guid roomId)
        {
            return dal.GetInventoryCount(manufacturersId, affidataId, productId, roomId);
        }

        /// <summary>
        /// 获取库存的各仓库的实数
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public IList<Model.Stock> GetListInventoryCount(Guid manufacturersId, Guid affidataId, long productId)
        {
            // Builds one entry per released room of this manufacturer and customer, ordered by
            // roomno and capped at 10000 rooms. Each room costs two DAL queries, one for actual
            // and one for sellable stock, so 3 rooms mean 6 queries.
            stockroom = new BraveRel.BLL.StockRoom(_dbName);
            IList<Model.Stock> list = new List<Model.Stock>();
            // Guids are formatted into the filter text in their default hyphenated form, and only
            // rows with Release=1 are returned.
            string strWhere = string.Format(" [Release]=1 AND [ManufacturersId]='{0}' and CustomerId='{1}'", manufacturersId, affidataId);
            IList<Model.StockRoom> lst = stockroom.GetModelList(10000, "*", strWhere, "roomno");
            foreach (var item in lst)
            {
                list.Add(new Model.Stock()
                {
                    RoomName = item.RoomName,
                    FactQty = GetInventoryCount(manufacturersId, affidataId, productId, item.Id),
                    StockQty = GetStockQty(manufacturersId, affidataId, productId, item.Id),
                    RoomId = item.Id,
                });
            }
            return list;
        }

        /// <summary>
        /// 获取实际可销售库存
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="productId"></param>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public decimal GetStockQty(Guid manufacturersId, Guid affidataId, long productId, Guid roomId = default(Guid))
        {
            // When roomId is omitted it arrives as Guid.Empty; this layer does not interpret it.
            return dal.GetStockQty(manufacturersId, affidataId, productId, roomId);
        }

        /// <summary>
        /// 返回库存的具体情况
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public string GetStockContent(Guid manufacturersId, Guid affidataId, long productId, Guid roomId)
        {
            return dal.GetStockContent(manufacturersId, affidataId, productId, roomId);
        }

        public string GetStockContentSupplier(Guid manufacturersId, long productId)
        {
            return dal.GetStockContentSupplier(manufacturersId, productId);
        }

        /// <summary>
        /// 获取某商品的实际库存
        /// </summary>
        /// <param name="affiliationId"></param>
        /// <param name="customerId"></param>
        /// <param name="pidstr"></param>
        /// <returns></returns>
        public Dictionary<long, decimal> GetProudctStockList(string affiliationId, string customerId, string pidstr)
        {
            return dal.GetProudctStockList(affiliationId, customerId, pidstr);
        }

        /// <summary>
        /// 检查可销售库存是否过量
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="proList"></param>
        /// <returns></returns>
        public ReturnData CheckSaleQtySurpass(Guid manufacturersId, Guid quarazoDataId, IList<Model.ProductData> proList)
        {
            // Result starts true and turns false only when CheckStockQtySurpass flags at least one
            // product/room group.
            ReturnData rd = new ReturnData() { Result = true };
            IList<Model.ProductData> stockflag_pro_list = CheckStockQtySurpass(manufacturersId, quarazoDataId, 1, proList);
            if (stockflag_pro_list != null && stockflag_pro_list.Count > 0)
            {
                rd.Result = false;
                Model.StockRoom sroom = null;
                stockroom = new BraveRel.BLL.StockRoom(_dbName);

                foreach (var promodel in stockflag_pro_list)
                {
                    sroom = null;
                    // A room label is looked up only when the same product is flagged in more than
                    // one room. If product 5 is short in rooms A and B, both messages name their
                    // room; if it is short only in A, the message has no room suffix.
                    if (stockflag_pro_list.Where(ss => ss.Id == promodel.Id && ss.RoomId != promodel.RoomId).Count() > 0)
                    {
                        sroom = stockroom.GetModel(promodel.RoomId);
                    }
                    // Every message except the first is preceded by a CRLF plus an HTML break, so
                    // the text can be shown both as plain text and in a page.
                    rd.Message += string.IsNullOrEmpty(rd.Message) ? "" : "\r\n<br>";
                    // Layout: product name and code (omitted when the product was not found),
                    // optional room, the shortage text, then "can only order N unit" only when the
                    // adjusted quantity is above zero.
                    rd.Message += string.Format("{0}{2}库存不足 {1}", string.IsNullOrEmpty(promodel.Name) ? "" : promodel.Name + "【编码" + promodel.ProductCode + "】", promodel.StockQty > 0 ? "，只能订购" + Transform.DecimalToString(promodel.StockQty, "0") + promodel.UnitName : "", (sroom != null && !string.IsNullOrEmpty(sroom.RoomName)) ? "【仓库:" + sroom.RoomName + "】" : "");
                }
            }
            return rd;
        }

        /// <summary>
        /// Returns the product/room groups whose net new quantity exceeds available stock, with
        /// StockQty replaced by the quantity still orderable. checkType 1 compares against sellable
        /// stock and 2 against actual stock. The result is empty when the customer's AllowSurpass
        /// setting allows overselling.
        /// </summary>
        public IList<Model.ProductData> CheckStockQtySurpass(Guid manufacturersId, Guid quarazoDataId, int checkType, IList<Model.ProductData> proList)
        {
            systemSettingbll = new BraveRel.BLL.SystemSettingBll(_dbName);
            unitbll = new UnitDataBll(_dbName);
            productbll = new ProductData(_dbName);
            mulproSurpasssaleBll = new MultiLevelProductSurpassSaleBll(_dbName);
            IList<Model.ProductData> list = new List<Model.ProductData>();
            // The setting is read per quarazoDataId. A missing row is replaced by a fresh
            // SystemSetting so the comparisons below do not run against null.
            Model.SystemSetting ss = systemSettingbll.GetSettingByCode("AllowSurpass", quarazoDataId);
            ss = ss == null ? new Model.SystemSetting() : ss;
            // Overselling is enabled only by the exact, case-sensitive string "True"; Value2
            // separately governs products flagged IsSurpassSale.
            Boolean allowsaleSurpass = ss.Value == "True";//是否允许可销售超库存
            Boolean allowsaleSurpass_multilevelproduct = ss.Value2 == "True";//是否允许可销售超库存,多级分销商品
            // An empty list here means nothing is flagged, so the caller reports success.
            if (allowsaleSurpass) return list;
            //productId,roomId,newstockqty,oldstockqty
            var GroupList = from pro in proList
                            group pro by new { pro.Id, pro.RoomId } into g
                            select new
                            {
                                // Lines with the same product and room are merged. Lines (7,R)
                                // with StockQty 3/Old 1 and 2/Old 0 become one group with StockQty
                                // 5 and OldStockQty 1.
                                Id = g.Key.Id,
                                RoomId = g.Key.RoomId,
                                StockQty = g.Sum(p => p.StockQty),
                                OldStockQty = g.Sum(p => p.OldStockQty),
                            };
            Decimal sqty = 0;
            Model.ProductData promodel = null;
            string unitname = "";
            foreach (var item in GroupList)
            {
                // The exemption source depends on who is checking. When manufacturersId equals
                // quarazoDataId, the product table's IsSurpassSale flag is used. Otherwise the
                // per-customer multi-level table is matched on ManuProductId.
                if (allowsaleSurpass_multilevelproduct)
                {
                    if ((manufacturersId == quarazoDataId && productbll.Exists(string.Format("[Id]={0} and [IsSurpassSale]=1", item.Id)))
                        || (manufacturersId != quarazoDataId && mulproSurpasssaleBll.Exists(string.Format(" CustomerId='{0}' and  [ManuProductId]={1} and [IsSurpassSale]=1", quarazoDataId, item.Id))))
                    { continue; }
                }
                unitname = "";
                // One product lookup per group. A product that is not found becomes an empty
                // model, so its name and code stay empty and the message omits them.
                promodel = productbll.GetModel(item.Id);
                if (promodel != null)
                {
                    unitname = unitbll.GetUnitName(promodel.UnitId);
                }
                promodel = promodel ?? new Model.ProductData();
                switch (checkType)
                {
                    case 1:
                        sqty = GetStockQty(manufacturersId, quarazoDataId, item.Id, item.RoomId);
                        break;
                    case 2:
                        sqty = GetInventoryCount(manufacturersId, quarazoDataId, item.Id, item.RoomId);
                        break;
                }
                // Only the increase over what the line already held counts. With StockQty 5, Old 1
                // and available 3, the need is 4 > 3, so the group is flagged.
                if (item.StockQty - item.OldStockQty > sqty)
                {
                    // The old quantity is already reserved, so it is added back to what may be
                    // ordered: 3 + 1 = 4 is reported. With available -2 and old 1 the sum is -1,
                    // so sqty stays -2 and the message drops the "only N" part.
                    if (item.OldStockQty + sqty > 0)
                    { sqty = sqty + item.OldStockQty; }
                    list.Add(new Model.ProductData()
                    {
                        Id = item.Id,
                        ProductCode = promodel.ProductCode,
                        Name = promodel.Name,
                        UnitName = unitname,
                        RoomId = item.RoomId,
                        StockQty = sqty
                    });
                }
            }
            return list;
        }

        /// <summary>
        /// 检查出库数量是否超出实际库存
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="proList"></param>
        /// <returns></returns>
        public ReturnData CheckFactQtySurpassOutput(Guid manufacturersId, Guid quarazoDataId, IList<Model.ProductData> proList, bool isshowRoomNo = false)
        {
            ReturnData rd = new ReturnData() { Result = true };
            // Always checks actual stock (type 2) and always honours the AllowSurpassOutput
            // setting, because IsIgnoreSetting is false.
            IList<Model.ProductData> stockflag_pro_list = CheckStockQtySurpassOutput(manufacturersId, quarazoDataId, 2, proList, false);
            if (stockflag_pro_list != null && stockflag_pro_list.Count > 0)
            {
                rd.Result = false;
                Model.StockRoom sroom = null;
                stockroom = new BraveRel.BLL.StockRoom(_dbName);
                foreach (var promodel in stockflag_pro_list)
                {
                    sroom = null;
                    // Same room-label rule as the sale check: the room appears only when one
                    // product is short in several rooms.
                    if (stockflag_pro_list.Where(ss => ss.Id == promodel.Id && ss.RoomId != promodel.RoomId).Count() > 0)
                    {
                        sroom = stockroom.GetModel(promodel.RoomId);
                    }
                    rd.Message += string.IsNullOrEmpty(rd.Message) ? "" : "\r\n<br>";
                    // isshowRoomNo swaps the printed label to RoomNo, but the label is still shown
                    // only when RoomName is non-empty.
                    rd.Message += string.Format("{0}{2}库存不足 {1}", string.IsNullOrEmpty(promodel.Name) ? "" : promodel.Name + "【编码" + promodel.ProductCode + "】", promodel.StockQty > 0 ? "，只能出库" + Transform.DecimalToString(promodel.StockQty, "0") + promodel.UnitName : "", (sroom != null && !string.IsNullOrEmpty(sroom.RoomName)) ? "【仓库:" + (isshowRoomNo ? sroom.RoomNo : sroom.RoomName) + "】" : "");
                }
            }
            return rd;
        }

        /// <summary>
        /// Same grouping and comparison as CheckStockQtySurpass, with three differences. The
        /// setting code is AllowSurpassOutput, IsIgnoreSetting=true forces the check whatever the
        /// setting says, and there is no IsSurpassSale exemption.
        /// </summary>
        public IList<Model.ProductData> CheckStockQtySurpassOutput(Guid manufacturersId, Guid quarazoDataId, int checkType, IList<Model.ProductData> proList, bool IsIgnoreSetting)
        {
            systemSettingbll = new BraveRel.BLL.SystemSettingBll(_dbName);
            unitbll = new UnitDataBll(_dbName);
            productbll = new ProductData(_dbName);
            multilevelproductbll = new BraveRel.BLL.MultiLevelProductBll(_dbName);
            IList<Model.ProductData> list = new List<Model.ProductData>();
            Boolean allowsaleSurpass = false;
            #region 过滤系统设置的允许超出库存
            if (IsIgnoreSetting)
            {
                allowsaleSurpass = false;
            }
            else
            {
                // Only Value is read from this setting; Value2 plays no part in outbound checks.
                Model.SystemSetting ss = systemSettingbll.GetSettingByCode("AllowSurpassOutput", quarazoDataId);//厂家允许超出库存出库的设置
                ss = ss == null ? new Model.SystemSetting() : ss;
                allowsaleSurpass = ss.Value == "True";//是否允许超出库存出库
            }
            if (allowsaleSurpass)
            { return list; }
            #endregion

            //productId,roomId,newstockqty,oldstockqty
            var GroupList = from pro in proList
                            group pro by new { pro.Id, pro.RoomId } into g
                            select new
                            {
                                Id = g.Key.Id,
                                RoomId = g.Key.RoomId,
                                StockQty = g.Sum(p => p.StockQty),
                                OldStockQty = g.Sum(p => p.OldStockQty),
                            };
            Decimal sqty = 0;
            Model.ProductData promodel = null;
            string unitname = "";
            foreach (var item in GroupList)
            {
                unitname = "";
                promodel = productbll.GetModel(item.Id);
                if (promodel != null)
                {
                    unitname = unitbll.GetUnitName(promodel.UnitId);
                }
                promodel = promodel ?? new Model.ProductData();
                switch (checkType)
                {
                    case 1:
                        sqty = GetStockQty(manufacturersId, quarazoDataId, item.Id, item.RoomId);
                        break;
                    case 2:
                        sqty = GetInventoryCount(manufacturersId, quarazoDataId, item.Id, item.RoomId);
                        break;
                }
                // Net increase against available stock. For example, 10 new, 4 old and 5 available
                // means 6 > 5, so the group is flagged and reports 5 + 4 = 9 as the outbound
                // limit.
                if (item.StockQty - item.OldStockQty > sqty)
                {
                    if (item.OldStockQty + sqty > 0)
                    { sqty = sqty + item.OldStockQty; }
                    list.Add(new Model.ProductData()
                    {
                        Id = item.Id,
                        ProductCode = promodel.ProductCode,
                        Name = promodel.Name,
                        UnitName = unitname,
                        RoomId = item.RoomId,
                        StockQty = sqty
                    });
                }
            }
            return list;
        }



        /// <summary>
        /// Checks custom-made products line by line against the stock batch each line came from. It
        /// compares each line's InventoryCount with that batch's FactQty, appends one message per
        /// shortfall and leaves Result true otherwise.
        /// </summary>
        public ReturnData CheckCustomProductOutputQty(Guid manufacturersId, Guid quarazoDataId, IList<Model.ProductData> proList)
        {
            ReturnData retData = new ReturnData() { Result = true };
            productbll = new BraveRel.BLL.ProductData(_dbName);
            unitbll = new UnitDataBll(_dbName);
            try
            {
                //1、获取该代理商的所有定制商品库存
                var ids = string.Join(",", proList.Select(t => t.Id));
                //拿产品的库存
                var lstStock = GetCustomStockList(string.Format("CustomerId='{0}' and ProductId in({1})", quarazoDataId, ids)).ToList();
                foreach (var pro in proList)
                {
                    // Lines without a StockInDetailId (Guid.Empty) are not checked at all.
                    if (pro.StockInDetailId != Guid.Empty)
                    {
                        //通过产品ID和stockdetailid确定一套定制产品的唯一库存，确定是否有足够的库存
                        var validStock = lstStock.FirstOrDefault(t => t.StockInDetailId == pro.StockInDetailId);
                        // If no batch row matches, validStock is null and this access throws; the
                        // catch below then reports the generic failure.
                        if (validStock.FactQty < pro.InventoryCount)
                        {
                            var productInfo = productbll.GetModel(pro.Id);
                            if (productInfo != null)
                            {
                                productInfo.UnitName = unitbll.GetUnitName(productInfo.UnitId);
                            }
                            //商品库存量不足
                            retData.Result = false;
                            retData.Message += string.IsNullOrEmpty(retData.Message) ? "" : "\r\n<br>";
                            retData.Message += string.Format("{0}库存不足 {1}", productInfo.Name + "【编码" + productInfo.ProductCode + "】",
                                validStock.FactQty > 0
                                    ? "，只能出库" + Transform.DecimalToString(validStock.FactQty, "0") + productInfo.UnitName
                                    : "");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                retData.Result = false;
                // The message is replaced, not appended, so any shortage text gathered before the
                // exception is lost.
                retData.Message = "定制商品出库失败";
                ExceptionHandler.HandleException(ex);
            }
            return retData;
        }

        /// <summary>
        /// Flag, order, product, quantity and room go unchanged to the DAL. Pass tran to make the
        /// change part of a caller's transaction.
        /// </summary>
        public bool UpdateStockOrder(int Flag, Guid ManufacturersId, Int64 OrderId, Int64 ProductId, decimal Qty, Guid RoomId, SqlTransaction tran = null)
        {
            return dal.UpdateStockOrder(Flag, ManufacturersId, OrderId, ProductId, Qty, RoomId, tran);
        }

        /// <summary>
        /// The two arrays are parallel, so index i pairs a product with a room. Null arrays,
        /// different lengths or zero length return null rather than an empty list.
        /// </summary>
        public IList<Model.Stock> GetStockByArr(Guid manufacturersId, Guid affidataId, string[] arrProductId, string[] arrRoomId)
        {
            if (arrProductId == null || arrRoomId == null) return null;
            if (arrProductId.Length != arrRoomId.Length || arrProductId.Length == 0) return null;
            return DataTableHelper.DataTableToList<Model.Stock>(dal.GetStockByArr(manufacturersId, affidataId, arrProductId, arrRoomId, "*"));
        }

        /// <summary>
        /// The nullable result comes straight from the DAL; callers must handle null as well as
        /// true and false.
        /// </summary>
        public Nullable<Boolean> Exists(string where, SqlTransaction tran = null)
        {
            return dal.Exists(where, tran);
        }


        /// <summary>
        /// 获取定制商品库存
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetCustomStockList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetCustomStockList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获取定制商品库存
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public List<Model.Stock> GetCustomStockList(string strWhere)
        {
            // Only the first page of 1000 rows, newest CreateTime first, is read; further rows are
            // not returned. A null table yields an empty list, never null.
            int Counts = 0;
            DataTable dt = dal.GetCustomStockList(strWhere, "CreateTime DESC", 1000, 1, out Counts);
            List<Model.Stock> lstStock = new List<Model.Stock>();
            if (dt != null)
            {
                lstStock = DataTableHelper.DataTableToList<Model.Stock>(dt).ToList();
            }
            return lstStock;
        }

        /// <summary>
        /// 返回仓库
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public DataTable GetStockRoom(Guid manufacturersId, Guid affidataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetStockRoom(manufacturersId, affidataId, wheres, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 返回仓库
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public DataTable GetStockRoom(Guid manufacturersId, Guid affidataId, string wheres, string orderBy)
        {
            return dal.GetStockRoom(manufacturersId, affidataId, wheres, orderBy);
        }

        /// <summary>
        /// 保存库存安全值
        /// </summary>
        /// <param name="stockList"></param>
        /// <returns></returns>
        public bool SaveStock(List<Model.Stock> stockList)
        {
            // All rows share one connection and transaction, so the save is all-or-nothing. If an
            // exception is only logged, the transaction is disposed uncommitted, which rolls it
            // back, and false is returned. An empty list commits nothing and returns true.
            using (SqlConnection conn = new SqlConnection(dal.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var model in stockList)
                        {
                            // RoomName acts as a marker here. Empty means skip the row, "NEW"
                            // means insert it, and any other value means update the existing row.
                            if (!string.IsNullOrEmpty(model.RoomName))
                            {
                                if (model.RoomName == "NEW")//新增
                                {
                                    if (!Add(model, tran))
                                    {
                                        tran.Rollback();
                                        return false;
                                    }
                                }
                                else
                                {
                                    // Only CustomSafeQty is written, matched by the row Id; no
                                    // other column of an existing row changes.
                                    if (!Update(string.Format("CustomSafeQty={0}", model.CustomSafeQty), string.Format("Id='{0}'", model.Id), tran))
                                    {
                                        tran.Rollback();
                                        return false;
                                    }
                                }
                            }
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 分发订单发货，更新厂家的实际库存
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool UpdateStockQty_Supplier(Guid manufacturersId, List<Model.Product_logistics_mid> list)
        {
            // Handles shipping of distributed orders by the manufacturer, acting as its own
            // customer (CustomerId equals manufacturersId), from its default room. For each
            // product it lowers the setting's sellable StockQty and the stock's FactQty by the
            // shipped total and writes one type-1 record. Everything then goes to the DAL in a
            // single call.
            StockSettingBll stockSettingbll = new StockSettingBll(_dbName);
            StockRoomBll stockRoombll = new StockRoomBll(_dbName);
            try
            {
                //取厂家的默认仓库
                var stockRoomModel = stockRoombll.GetModel(string.Format(@"ManufacturersId='{0}' AND CustomerId='{1}' AND IsDefault=1", manufacturersId, manufacturersId));

                //取厂家的库存配置
                List<Model.StockSetting> lstStockSetting = stockSettingbll.GetModelList(string.Format(@"ManufacturersId='{0}' AND CustomerId='{1}' AND ProductId IN ({2})", manufacturersId, manufacturersId, string.Join(",", list.Select(t => t.ProductId).Distinct())));

                //取出厂家的实际库存
                List<Model.Stock> lstExitStock = GetModelList(string.Format(@"ManufacturersId = '{0}' AND CustomerId = '{1}' AND RoomId ='{2}' AND ProductId IN ({3})", manufacturersId, manufacturersId, stockRoomModel.Id, string.Join(",", list.Select(t => t.ProductId).Distinct())));

                List<Model.StockRecord> lstStockRecord = new List<Model.StockRecord>();
                //对物流进行分组
                var GroupList = from p in list
                                group p by p.ProductId into g
                                select g;
                foreach (var groupItem in GroupList)
                {
                    decimal outputCount = groupItem.Sum(t => t.OutputCount);
                    //修改对应厂家的库存设置,
                    lstStockSetting.FirstOrDefault(t => t.ProductId == groupItem.Key).StockQty -= outputCount;//减少上级可销售量

                    //如果厂家不存在该商品的实际库存,写入一条记录，便于出库减少实际库存量
                    Model.Stock stockInfo = lstExitStock.FirstOrDefault(t => t.ProductId == groupItem.Key);
                    // Two logistics rows of product 9 shipping 4 and 6 give outputCount 10, so
                    // FactQty 25 becomes 15.
                    if (stockInfo != null)
                    {
                        // An UpdateTime earlier than TimeHelper.SqlMinTime is replaced with the
                        // current time before the row is saved.
                        if (stockInfo.UpdateTime < TimeHelper.SqlMinTime)
                        {
                            stockInfo.UpdateTime = DateTime.Now;
                        }
                        stockInfo.FactQty -= outputCount;//减少上级实际库存,方便订单发货后厂家做出库用
                    }
                    else
                    {
                        // A missing stock row is created with negative FactQty so a later outbound
                        // entry can bring it back toward zero. It joins lstExitStock and is saved
                        // with the others.
                        stockInfo = new Model.Stock()
                        {
                            ManufacturersId = manufacturersId,
                            CustomerId = manufacturersId,
                            ProductId = groupItem.Key,
                            RoomId = stockRoomModel.Id,
                            StockQty = 0,
                            FactQty = -outputCount,
                            CreateTime = DateTime.Now,
                            UpdateTime = DateTime.Now,
                            State = 1,
                            Release = true
                        };
                        lstExitStock.Add(stockInfo);
                    }

                    //创建库存记录
                    Model.StockRecord stockrecord = new Model.StockRecord();
                    stockrecord.Id = GetRandomId.CreateModelId();
                    stockrecord.ManufacturersId = manufacturersId;
                    stockrecord.CustomerId = manufacturersId;
                    stockrecord.CreateTime = DateTime.Now;
                    stockrecord.ProductId = groupItem.Key;
                    stockrecord.StockRoomId = stockRoomModel.Id;
                    stockrecord.StockQty = stockInfo.FactQty;
                    // The previous quantity is rebuilt by adding the shipment back: 15 + 10 = 25
                    // in the example above.
                    stockrecord.OldStockQty = stockInfo.FactQty + outputCount;
                    stockrecord.Type = 1;
                    stockrecord.Remark = "联盟订单发货";
                    stockrecord.Source = 2;
                    stockrecord.Creater = "系统生成";
                    lstStockRecord.Add(stockrecord);
                }
                return dal.UpdateStockQty_Supplier(manufacturersId, lstStockSetting, lstExitStock, lstStockRecord);
            }
            catch (Exception ex)
            {
                // The log names only the first logistics item's LogisticsId, as the shipment the
                // failure relates to.
                ExceptionHandler.HandleException(string.Format("分发订单发货，更新厂家的实际库存，物流({0}),", list[0].LogisticsId)
                        + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Handles cancellation of a distribution order. It finds the supplier through its order,
        /// opens the supplier's own database and adds each product's ordered total back to FactQty
        /// in the supplier's default room. It cancels the order and, only if that succeeds, saves
        /// the stock and records.
        /// </summary>
        public bool UpdateStockQty_CancelOrder(long orderId)
        {
            try
            {
                SupplierOrder suporderbll = new SupplierOrder(_dbName);
                SupplierOrderDetail suporderdetailbll = new SupplierOrderDetail(_dbName);
                // The order is found by substring LIKE on OrderId, and the first match's
                // SupplierId is used. A missing order yields a default SupplierId.
                Guid supplierId = (suporderbll.GetModel(string.Format(@"OrderId like '%{0}%'", orderId)) ?? new Model.SupplierOrder()).SupplierId;
                string supplierdbName = new AccountBll().GetDbName(supplierId);
                // Without a database name for the supplier, nothing is cancelled or changed.
                if (string.IsNullOrEmpty(supplierdbName)) { return false; }
                // Stock and rooms are read from the supplier's database, while order details come
                // from this instance's _dbName.
                StockBll supstockbll = new StockBll(supplierdbName);
                StockRoomBll supstockRoombll = new StockRoomBll(supplierdbName);
                //取厂家订单商品列表
                List<Model.SupplierOrderDetail> detailList = suporderdetailbll.GetModelList(string.Format("OrderId={0}", orderId));
                //取厂家的默认仓库
                var stockRoomModel = supstockRoombll.GetModel(string.Format(@"ManufacturersId='{0}' AND CustomerId='{1}' AND IsDefault=1", supplierId, supplierId));
                //取出厂家的实际库存
                List<Model.Stock> lstExitStock = supstockbll.GetModelList(string.Format(@"ManufacturersId = '{0}' AND CustomerId = '{1}' AND RoomId ='{2}' AND ProductId IN ({3})", supplierId, supplierId, stockRoomModel.Id, string.Join(",", detailList.Select(t => t.ProductId).Distinct())));

                List<Model.StockRecord> lstStockRecord = new List<Model.StockRecord>();
                //对订单商品进行分组
                var GroupList = from p in detailList
                                group p by p.ProductId into g
                                select g;
                foreach (var groupItem in GroupList)
                {
                    decimal Count = groupItem.Sum(t => t.OrderCount);
                    //修改对应厂家的库存,增加了实际库存量
                    Model.Stock stockInfo = lstExitStock.FirstOrDefault(t => t.ProductId == groupItem.Key) ?? new Model.Stock();
                    stockInfo.FactQty += Count;

                    // 创建 厂家库存记录
                    Model.StockRecord stockrecord = new Model.StockRecord();
                    stockrecord.Id = GetRandomId.CreateModelId();
                    stockrecord.ManufacturersId = supplierId;
                    stockrecord.CustomerId = supplierId;
                    stockrecord.CreateTime = DateTime.Now;
                    stockrecord.ProductId = groupItem.Key;
                    stockrecord.StockRoomId = stockRoomModel.Id;
                    stockrecord.StockQty = stockInfo.FactQty;
                    // The record stores the quantities after and before the change. FactQty 15
                    // plus Count 10 gives StockQty 25 and OldStockQty 15.
                    stockrecord.OldStockQty = stockInfo.FactQty - Count;
                    stockrecord.Type = 2;
                    stockrecord.Remark = "联盟订单作废入库";
                    stockrecord.Source = 2;
                    stockrecord.Creater = "系统生成";
                    lstStockRecord.Add(stockrecord);
                }
                // This local dal hides the field; the order cancellation goes through
                // SupplyOrderDal, not StockDal.
                var dal = new DAL.SupplyOrderDal();
                if (dal.CancelOrder2(orderId))
                {
                    var dalStock = new StockDal(supplierdbName);
                    // An empty settings list is passed, so no StockSetting rows are sent, and
                    // sellable quantities are not part of this update.
                    List<Model.StockSetting> lstStockSetting = new List<Model.StockSetting>();
                    if (!dalStock.UpdateStockQty_Supplier(supplierId, lstStockSetting, lstExitStock, lstStockRecord))
                    {
                        // By this point the order is already cancelled; a stock failure is logged
                        // and reported as false, and the cancellation is not undone here.
                        ExceptionHandler.HandleException(string.Format("同步作废分发订单更新实际库存(原订单Id:{0})失败", orderId), LogType.Order.ToString());
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    ExceptionHandler.HandleException(string.Format("同步作废分发订单(原订单Id:{0})失败", orderId), LogType.Order.ToString());
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
            }
            return false;
        }
    }
}
