/*
 * Business-layer access to supplier purchase orders: most basic methods forward straight to one
 * SupplyOrderDal instance, with optional SqlTransaction overloads, and DataTableToList or
 * DataTableHelper turn the returned tables into SupplierOrder models. GetOrderDetail loads detail
 * rows, products, specs and units for a set of orders, and GetOrderBasicInfoListByIds builds
 * display views from those results. SavePurchaseShipment saves shipment data first and, only when
 * that succeeds, adjusts stock settings in the customer's own database. The statistics methods
 * fetch all matching rows in one query and then group, total, sort and page them in memory. Many
 * methods take raw SQL condition text that is concatenated into queries unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
   /// <summary>
   /// Every basic member is virtual, so a subclass can replace a single step such as
   /// DataTableToList while the other methods keep calling through it.
   /// </summary>
   public class SupplyOrderBll
    {
       /// <summary>
       /// Stays null until GetOrderDetail assigns a new instance, which it does on every call; no
       /// other method reads this field.
       /// </summary>
       private SupplyProductBll supplyProductBll = null;
       /// <summary>
       /// Database name passed to the UnitData and SupplierOrderDetail constructors inside
       /// GetOrderDetail.
       /// </summary>
       private string supplyDBName = "SupplyDB";
       /// <summary>
       /// One data-access object created with this instance and used by every call that reaches the
       /// data layer.
       /// </summary>
       private SupplyOrderDal dal = new SupplyOrderDal();

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// The condition is raw SQL text passed through unchanged, and this overload has no
        /// transaction parameter.
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加或修改一条数据
        /// </summary>
        public virtual bool Save(Model.SupplierOrder model)
        {
            // Forwards a null transaction, so the add-or-update decision is made without a caller
            // transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或修改一条数据
        /// </summary>
        public virtual bool Save(Model.SupplierOrder model, SqlTransaction tran)
        {
            // Upsert by Id: the existence check uses the same transaction as the write, then
            // Update runs for an existing Id and Add otherwise. For example, a model with Id 0 and
            // no row 0 goes to Add.
            if (Exists(model.Id, tran))
                return Update(model, tran);
            else
                return Add(model, tran);
        }
        
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.SupplierOrder model)
        {
            return dal.Add(model);
        }

        public virtual bool Add(Model.SupplierOrder model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.SupplierOrder model)
        {
            return dal.Update(model);
        }

        public virtual bool Update(Model.SupplierOrder model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// Both arguments are raw SQL fragments, a SET clause and a WHERE clause, passed unchanged
        /// to the data layer.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return dal.Delete(Id);
        }

        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 删除多条数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // The id string is handed to the data layer as it is; this method does not check or
            // split it.
            return dal.DeleteList(ids);
        }

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// Returns an int from the data layer, unlike Delete and DeleteList, which return bool.
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual Model.SupplierOrder GetModel(long Id)
        {
            return dal.GetModel(Id);
        }


        /// <summary>
        /// 按照条件取得实体对象
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual Model.SupplierOrder GetModel(string strWhere)
        {
            // Loads every matching row through GetModelList and keeps only the first; zero matches
            // give null, and with several matches the first row in the data layer's order wins.
            List<Model.SupplierOrder> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // top limits the row count, fileNames selects columns and orderBy sets the sort, all
            // passed unchanged.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.SupplierOrder> GetModelList()
        {
            // Passes an empty condition, the same call GetAllList makes, then maps the table
            // through DataTableToList.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.SupplierOrder> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<Model.SupplierOrder> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.SupplierOrder> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes from the data layer and is set even when the page itself is empty.
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 转换类型 DataTable To List<>
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<Model.SupplierOrder> DataTableToList(DataTable dt)
        {
            // Maps rows by column name into new models; an empty table gives an empty list, and a
            // table missing any named column throws.
            List<Model.SupplierOrder> modelList = new List<Model.SupplierOrder>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.SupplierOrder model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.SupplierOrder();
                    // A DBNull cell's ToString() is "", so this check leaves the model default in
                    // place for null columns. Non-empty text that doesn't parse throws from
                    // long.Parse, new Guid, decimal.Parse, int.Parse or DateTime.Parse.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }

                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
                    }

                    if (dt.Rows[n]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = new Guid(dt.Rows[n]["SupplierId"].ToString());
                    }
                    // String columns are copied without a check, so a null cell becomes an empty
                    // string.
                    model.OrderId = dt.Rows[n]["OrderId"].ToString();

                    if (dt.Rows[n]["ReceiveAddressId"].ToString() != "")
                    {
                        model.ReceiveAddressId = long.Parse(dt.Rows[n]["ReceiveAddressId"].ToString());
                    }
                    model.SupplierOrderNo = dt.Rows[n]["SupplierOrderNo"].ToString();

                    if (dt.Rows[n]["NewSumPrice"].ToString() != "")
                    {
                        model.NewSumPrice = decimal.Parse(dt.Rows[n]["NewSumPrice"].ToString());
                    }

                    if (dt.Rows[n]["PurchaseType"].ToString() != "")
                    {
                        model.PurchaseType = int.Parse(dt.Rows[n]["PurchaseType"].ToString());
                    }

                    if (dt.Rows[n]["FeedbackState"].ToString() != "")
                    {
                        model.FeedbackState = int.Parse(dt.Rows[n]["FeedbackState"].ToString());
                    }

                    if (dt.Rows[n]["EstimatedTime"].ToString() != "")
                    {
                        model.EstimatedTime = DateTime.Parse(dt.Rows[n]["EstimatedTime"].ToString());
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    // A non-empty Release becomes true only for "1" or any casing of "true", which
                    // covers a bit column whose ToString() is "True"; any other text, such as "0",
                    // gives false.
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();

                    if (dt.Rows[n]["OrderState"].ToString() != "")
                    {
                        model.OrderState = int.Parse(dt.Rows[n]["OrderState"].ToString());
                    }

                    if (dt.Rows[n]["PaymentState"].ToString() != "")
                    {
                        model.PaymentState = int.Parse(dt.Rows[n]["PaymentState"].ToString());
                    }

                    if (dt.Rows[n]["RoomId"].ToString() != "")
                    {
                        model.RoomId = new Guid(dt.Rows[n]["RoomId"].ToString());
                    }

                    // One model is added per row, so the list keeps the table's row order.
                    modelList.Add(model);
                }
            }
            return modelList;
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Same empty-condition call as GetModelList(), but returns the raw DataTable.
            return GetList("");
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Paged query; pageSize, pageIndex and orderBy are interpreted by the data layer,
            // which also fills Counts.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取指定列数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Like the paged GetList, but fldName chooses which columns the data layer returns.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }


        /// <summary>
        /// 返回分页数据
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页数</param>
        /// <returns></returns>
        public virtual PageData<Model.SupplierOrder> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Builds a page: Items receives only the mapped rows of the requested page, while
            // RecordCount holds the total reported by the data layer.
            PageData<Model.SupplierOrder> p = new PageData<Model.SupplierOrder>();

            int recordCount = 0;
            // recordCount is filled through the out parameter of the paged GetList before the rows
            // are mapped.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out recordCount);
            List<Model.SupplierOrder> modelList = DataTableToList(dt);
            foreach (var item in modelList)
            {
                p.Items.Add(item);
            }

            p.RecordCount = recordCount;
            return p;
        }


        #endregion  BasicMethod

        #region ExtensionMethod

        /// <summary>
        /// 根据订单id获取订单基本信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Model.SupplierOrder GetModelInfo(long orderId)
        {
            // Uses dal.GetOrderList rather than GetList and maps with the generic DataTableHelper
            // instead of DataTableToList. The condition is formatted from a long, so it is always
            // numeric; null is returned when no row comes back.
            Model.SupplierOrder modelinfo = null;
            DataTable dt = dal.GetOrderList(string.Format("Id={0}", orderId), "");
            if (null != dt && dt.Rows.Count > 0)
            {
                modelinfo = DataTableHelper.DataRowToModel<Model.SupplierOrder>(dt.Rows[0]);
            }
            return modelinfo;
        }

        /// <summary>
        /// 根据查询条件获取订单信息列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序方式</param>
        /// <returns></returns>
        public List<Model.SupplierOrder> GetOrderList(string strWhere, string orderBy)
        {
            // Starts as an empty list so a null table gives an empty result rather than null.
            List<Model.SupplierOrder> resultList = new List<Model.SupplierOrder>();
            DataTable dt = dal.GetOrderList(strWhere, orderBy);
            if (null != dt)
            {
                resultList = DataTableHelper.DataTableToList<Model.SupplierOrder>(dt).ToList();             
            }
            return resultList;
        }

        /// <summary>
        /// 根据查询条件获取订单信息列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序方式</param>
        /// <returns></returns>
        public List<Model.SupplierOrder> GetOrderList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the data layer whether or not a table comes back; a null table
            // still yields an empty list.
            List<Model.SupplierOrder> resultList = new List<Model.SupplierOrder>();
            DataTable dt = dal.GetOrderList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (null != dt)
            {
                resultList = DataTableHelper.DataTableToList<Model.SupplierOrder>(dt).ToList();
            }
            return resultList;
        }

       


        /// <summary>
        /// 根据已获取的Order集合获取订单详情
        /// </summary>
        /// <param name="orderList">已获取的订单List</param>
        /// <param name="detailList">订单详情 out返回</param>
        /// <param name="proList">产品信息 out返回</param>
        public void GetOrderDetail(List<Model.SupplierOrder> orderList, out List<Model.SupplierOrderDetail> detailList, out List<Model.ProductData> proList)
        {
            // Both out lists are assigned before the try, so callers get at least empty lists even
            // when the order list is empty or a query fails.
            detailList = new List<Model.SupplierOrderDetail>();
            proList = new List<Model.ProductData>();
            // A new product business object is stored in the shared field on each call.
            supplyProductBll = new SupplyProductBll();
            UnitData unitbll = new UnitData(supplyDBName);
            SupplierOrderDetail suppdetailbll = new SupplierOrderDetail(supplyDBName);
            try
            {
                //获取订单ID列表
                List<long> orderIdList = orderList.Select(t => t.Id).ToList();
                // With no orders, every query below is skipped and both out lists stay empty.
                if (orderIdList.Count > 0)
                {
                    //获取所有订单的产品详情
                    detailList = suppdetailbll.GetModelList("SupplierOrderId IN (" + string.Join(",", orderIdList) + ")");
                    //给newOrderCount赋值
                    detailList.ForEach(t =>
                    {
                        // NewOrderCount starts equal to the ordered quantity for every loaded
                        // detail.
                        t.NewOrderCount = t.OrderCount;
                    });
                    // Product-data object used below for spec lookup and for filling spec text.
                    ProductDataBll productBll = new ProductDataBll();
                    //获取产品ID列表
                    List<long> proIdList = detailList.Select(t => t.ProductId).ToList();
                    //获取产品单位ID
                    List<long> proUnitIdList = detailList.Select(t => t.UnitId).ToList();
                    // Defaults used when no product or unit query runs, so the lookups below work
                    // on empty lists.
                    List<Model.UnitData> unitList = new List<Model.UnitData>();
                    IList<Model.ProductSpecData> allSpecList = new List<Model.ProductSpecData>();
                    //获取产品详情
                    if (proIdList.Count > 0)
                    {
                        // Products and specs are queried only when there are detail rows. The spec
                        // call gets the ids wrapped in commas, so ids 5 and 8 become ",5,8,".
                        proList = supplyProductBll.GetModelList("Id IN (" + string.Join(",", proIdList) + ")");//查询产品表
                        //获取产品规格
                        allSpecList = productBll.GetProductSpecNameValueList("," + string.Join(",", proIdList) + ",");
                    }
                    //获取产品单位列表ID，并查询单位
                    proUnitIdList.AddRange(proList.Where(t => t.UnitId > 0).Select(t => t.UnitId));
                    // Unit ids are pooled from detail rows, unfiltered, and from each product's
                    // UnitId, Unit1Id and Unit2Id when positive; repeated ids stay in the IN list.
                    proUnitIdList.AddRange(proList.Where(t => t.Unit1Id > 0).Select(t => t.Unit1Id));
                    proUnitIdList.AddRange(proList.Where(t => t.Unit2Id > 0).Select(t => t.Unit2Id));
                    // Units are queried only when at least one id was collected.
                    if (proUnitIdList.Count > 0)
                    {
                        unitList = unitbll.GetModelList("Id IN (" + string.Join(",", proUnitIdList) + ")");
                    }
                    // Only each product's UnitId decides UnitName; a product with no matching unit
                    // gets the name of an empty UnitData.
                    foreach (var pro in proList)
                    {
                        //循环赋值产品单位信息
                        Model.UnitData unitDetail = unitList.FirstOrDefault(t => t.Id == pro.UnitId) ?? new Model.UnitData();
                        // A product with no spec row falls back to an empty ProductSpecData, and
                        // ConnectionProSpec runs on it before SpecNameValue is read.
                        Model.ProductSpecData spec = allSpecList.FirstOrDefault(ps => ps.ProductId == pro.Id) ?? new Model.ProductSpecData();//产品规格
                        productBll.ConnectionProSpec(spec);
                        pro.UnitName = unitDetail.Name;//产品单位
                        pro.SpecsName = spec.SpecNameValue;//产品规格
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are passed to ExceptionHandler and not rethrown, so the out lists keep
                // whatever was assigned before the failure; for example, if the unit query throws,
                // detailList and proList are filled but UnitName is unset.
                ExceptionHandler.HandleException(ex);
            }
        }


        /// <summary>
        /// APP获取预收款信息
        /// </summary>
        /// <param name="AffidataId"></param>
        /// <param name="orderIds"></param>
        /// <param name="resultList"></param>
        /// <returns></returns>
        public List<View_OrderBasicInfo> GetOrderBasicInfoListByIds(Guid AffidataId, string orderIds, out List<View_OrderProductDetail> resultList)
        {
            // Returns one view per order and fills resultList with per-product views across those
            // orders; the product view list comes back only through the out parameter.
            resultList = new List<View_OrderProductDetail>();
          
            // Limits the query to released orders of this supplier; the Guid is formatted into a
            // quoted literal.
            string strwhere = string.Format("Release=1 AND SupplierId='{0}'", AffidataId);

            if (!string.IsNullOrEmpty(orderIds))
            {
                // Keeps only comma-separated entries that parse as long after trimming, so " 12,
                // abc,7" becomes "12,7".
                string safeIds = string.Join(",", orderIds.Split(',').Select(s => s.Trim()).Where(s => { long id; return long.TryParse(s, out id); }));
                strwhere += string.Format(" AND Id IN ({0})", safeIds);
            }

            List<View_OrderBasicInfo> resuList = new List<View_OrderBasicInfo>();
            List<Model.SupplierOrderDetail> orderDetailList = new List<Model.SupplierOrderDetail>();//订单详情
            List<Model.ProductData> proList = new List<Model.ProductData>();//产品信息
            // Orders come back sorted by CreateTime, and the order views below keep that order.
            List<Model.SupplierOrder> suppOrderList = GetOrderList(strwhere, "CreateTime");//此处未进行软删除操作
            // Loads detail rows and product data for exactly these orders.
            GetOrderDetail(suppOrderList, out orderDetailList, out proList);

            foreach (var porder in suppOrderList)
            {
                View_OrderBasicInfo view_porder = new View_OrderBasicInfo();
                view_porder.OrderId = porder.Id;
                view_porder.OrderNo = porder.SupplierOrderNo;
                view_porder.CreateTime = porder.CreateTime.ToString();
                // F2 always gives two decimals, so 1234.5 becomes "1234.50"; the amount-in-words
                // text gets the value rounded to 2 places.
                view_porder.NewSumPrice = porder.NewSumPrice.ToString("F2");//处理后的总价
                view_porder.NewSumPriceToChinese = RMBUtil.Convert(Math.Round(porder.NewSumPrice,2));
                // The old price and its text are taken from NewSumPrice as well, so both price
                // pairs carry the same value.
                view_porder.OldSumPrice = porder.NewSumPrice.ToString("F2");//处理前的总价
                view_porder.OldSumPriceToChinese = view_porder.NewSumPriceToChinese;
                view_porder.OrderRemark = porder.Remark;
                view_porder.Creater = porder.Creater;
                view_porder.PrductTotalQty = porder.ProductCount.ToString();
                view_porder.SpecialDiscountPrice = "0";
                // PurchaseType is cast to the purchase-state enum, and its description attribute
                // supplies the label.
                view_porder.PurchaseTypeStr = EnumData.GetEnumDescription((Model.Enum.SupplierProductPurchaseState)porder.PurchaseType);

                //采购单中含有的预收款单号
                view_porder.OrderNOs = porder.OrderNos.Trim(',');

                // The Complete feedback state gets a fixed Chinese label; every other state uses
                // its enum description.
                if (porder.FeedbackState == (int)Model.Enum.SupplierProductFeedbackState.Complete)
                {
                    view_porder.OrderStateStr = "已完成";
                }
                else
                {
                    view_porder.OrderStateStr = EnumData.GetEnumDescription((Model.Enum.SupplierProductFeedbackState)porder.FeedbackState);
                }
                // Only the three listed payment states get labels; any other value becomes an
                // empty string.
                if (porder.PaymentState == (int)Model.Enum.SupplierProductPaymentState.WaitProceeds)
                {
                    view_porder.PaymentStateStr = "待收款";
                }
                else if (porder.PaymentState == (int)Model.Enum.SupplierProductPaymentState.PortionProcceds)
                {
                    view_porder.PaymentStateStr = "部分收款";
                }
                else if (porder.PaymentState == (int)Model.Enum.SupplierProductPaymentState.ProcceedsComplete)
                {
                    view_porder.PaymentStateStr = "已收款";
                }
                else
                {
                    view_porder.PaymentStateStr = "";
                }
                // An estimated time at or before TimeHelper.SqlMinTime is shown as "-" instead of
                // a date.
                if (porder.EstimatedTime <= TimeHelper.SqlMinTime)
                {
                    view_porder.EstimatedTime = "-";
                }
                else
                {
                    view_porder.EstimatedTime = Transform.TimeToString(porder.EstimatedTime, Model.Enum.TimeTransCategory.DefaultDate);
                }

                view_porder.ReceiveCustomerName = porder.CustomerName;
                view_porder.Consignee = porder.ReceiveConsignee;
                view_porder.ReceivePhone = porder.ReceivePhone;
                view_porder.ReceiveCompleteAddress = porder.ReceiveAddress;
                resuList.Add(view_porder);
            }
            // Detail rows with the same product and order are merged into one product view.
            foreach (var detail in orderDetailList)
            {
                View_OrderProductDetail view_detail = new View_OrderProductDetail();
                view_detail.OrderId = detail.SupplierOrderId;
                view_detail.ProductId = detail.ProductId;
                view_detail.UnitPrice = detail.Price.ToString("F2");
                view_detail.OrderCount = detail.OrderCount.ToString("F2");
                view_detail.SumPrice = (Math.Round(detail.Price * detail.OrderCount, 2)).ToString("F2");
                view_detail.ProductRemark = detail.Remark;
                //判断是否合并
                View_OrderProductDetail pNewDetail = resultList.FirstOrDefault(t => t.ProductId == view_detail.ProductId && t.OrderId == view_detail.OrderId);
                // Merging adds the counts and recomputes the total from the first row's unit
                // price: unit price "2.50", counts "3.00" and "2.00" give "5.00" and "12.50", and
                // the remarks are joined with a comma.
                if (pNewDetail != null)
                {
                    pNewDetail.OrderCount = (Transform.TransDecimal(pNewDetail.OrderCount) + Transform.TransDecimal(view_detail.OrderCount)).ToString();
                    pNewDetail.SumPrice = (Transform.TransDecimal(pNewDetail.UnitPrice) * Transform.TransDecimal(pNewDetail.OrderCount)).ToString("F2");
                    pNewDetail.ProductRemark = pNewDetail.ProductRemark + "," + view_detail.ProductRemark;
                }
                else
                {
                    // Product fields are copied only when a view is first created, and only if the
                    // product was loaded; otherwise the view keeps just its price, count and
                    // remark.
                    Model.ProductData product = proList.FirstOrDefault(t => t.Id == detail.ProductId);
                    if (product != null)
                    {
                        view_detail.ProductCode = product.ProductCode;
                        view_detail.ProductOnlyName = product.Name;
                        view_detail.ProductSpec = product.SpecsName;
                        view_detail.ProductName = product.Name + (product.SpecsName);
                        view_detail.ModelNum = product.ModelNum;
                        view_detail.UnitName = product.UnitName;
                        view_detail.Barcode = product.Barcode;
                        view_detail.ProductCategory = product.CategoryName;
                        view_detail.ProductBrand = product.BrandName;
                        view_detail.ProductLabel = product.LabelName;
                    }
                    resultList.Add(view_detail);
                }
            }
            // Sorts by OrderIndex, then numbers the sorted views from 1 upward.
            resultList = resultList.OrderBy(o => o.OrderIndex).ToList();//排序
            for (int i = 0; i < resultList.Count; i++)
            {
                resultList[i].Index = (1 + i);
            }
            // The method's return value is the order view list; the product views travel back
            // through resultList.
            return resuList;
        }

        /// <summary>
        /// 获取订单相关总额信息
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public Model.SupplierOrder GetOrderMoney(string strWhere)
        {
            // Totals are computed by the data layer from the raw condition string.
            return dal.GetOrderMoney(strWhere);
        }

        /// <summary>
        /// 保存采购到货信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool SavePurchaseShipment(List<Model.SupplierOrder> list, List<Model.SupplierOrderConnectInfo> connectInfoList)
        {
            // The shipment save runs first; stock is adjusted only when it returns true, and a
            // stock failure does not change the returned result.
            bool result = dal.SavePurchaseShipment(list, connectInfoList);
            if (result)
            {
                try
                {
                    // The first order's SupplierId is used as the customer for the whole list; an
                    // empty list throws here and is caught below.
                    Guid customerId = list[0].SupplierId;
                    AccountBll accountBll = new AccountBll();
                    // Stock changes go to the customer's own database, and are skipped entirely if
                    // no database name is found.
                    string customerDbName = accountBll.GetDbName(customerId);
                    if (!string.IsNullOrEmpty(customerDbName))
                    {
                        StockSettingBll stockBll = new StockSettingBll(customerDbName);//自己的库存
                        List<Model.SupplierOrderDetail> supDetailList = new List<Model.SupplierOrderDetail>();
                        List<Model.StockSetting> settingList = new List<Model.StockSetting>();
                        foreach(var supOrder in list)
                        {
                            // Gathers every order's detail rows; a null DetailList throws and
                            // lands in the catch below.
                            supDetailList.AddRange(supOrder.DetailList);
                        }
                        // Loads existing stock settings for these products, using the customer id
                        // as both ManufacturersId and CustomerId.
                        settingList = stockBll.GetModelList(string.Format("ManufacturersId='{0}' AND CustomerId='{1}' AND ProductId IN ({2})",customerId,customerId,
                            string.Join(",", supDetailList.Select(t=>t.ProductId).Distinct())));
                        // Quantities are summed per product: two details for one product with
                        // counts 3 and 4 raise an existing StockQty of 10 to 17.
                        foreach (var groupItem in supDetailList.GroupBy(t => t.ProductId))
                        {
                            Model.StockSetting setting = settingList.FirstOrDefault(t => t.ProductId==groupItem.Key);
                            if(setting!=null)
                            {
                                setting.StockQty += groupItem.Sum(t => t.OrderCount);
                            }
                            else
                            {
                                // A product with no setting gets a new one holding the summed
                                // quantity; its Id isn't set here, and the loop below treats
                                // Guid.Empty as new.
                                settingList.Add(new Model.StockSetting() {
                                    ManufacturersId = customerId,
                                    CustomerId = customerId,
                                    ProductId = groupItem.Key,
                                    StockQty = groupItem.Sum(t=>t.OrderCount),
                                    Type=1,
                                    Release=true,
                                    Remark="",
                                    SafeCalTime=DateTime.Now,
                                    Creater="自动生成",
                                    CreateTime=DateTime.Now,
                                    Modifier="",
                                    UpdateTime=DateTime.Now
                                });
                            }
                        }
                        // New settings get a fresh Guid and are inserted; existing ones update
                        // only StockQty, matched by Id.
                        foreach (var stockItem in settingList)
                        {
                            if (stockItem.Id == Guid.Empty)
                            {
                                stockItem.Id = Guid.NewGuid();
                                stockBll.Add(stockItem);
                            }
                            else
                            {
                                stockBll.Update(string.Format("StockQty={0}", stockItem.StockQty), string.Format("Id='{0}'",stockItem.Id));
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Only the exception message is logged with a fixed prefix, and the shipment
                    // result is still returned.
                    ExceptionHandler.HandleException("更新供应商角色的厂家的可售库存," + ex.Message);
                }
            }
            return result;
        }

      

        /// <summary>
        /// 保存收款记录
        /// </summary>
        /// <param name="proceedItem"></param>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        public bool UpdateOrderPaymentState(Model.ProceedsData proceedItem, Model.SupplierOrder orderItem)
        {
            // The receipt record and order update are both handled in the data layer.
            return dal.UpdateOrderPaymentState(proceedItem, orderItem);
        }

        #endregion

        #region 统计相关数据

        /// <summary>
        /// 获取产品数据统计列表
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="quarazoDataId">当前公司id</param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public ProductChartBase<ProductChartReturnData> GetProductData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, int pageIndex, int pageSize)
        {
            // Product totals across all matching rows; the percentages below are computed against
            // productPriceSum.
            decimal productCountSum = 0;//计算总数量
            decimal productPriceSum = 0;//计算总金额
            int dataSum = 0;//数据总个数
            List<ProductChartReturnData> returnList = new List<ProductChartReturnData>();//返回数据列表

            StringBuilder sbWhere = new StringBuilder();
            // Adds one day to endTime so the whole end day falls inside the inclusive BETWEEN when
            // times are at midnight. Rows whose FeedbackState equals the value of the enum member
            // named here are excluded, and rows without a joined product are dropped.
            sbWhere.AppendFormat(" ProductData.Id IS NOT NULL AND SupplierOrder.[SupplierId]='{0}' AND [FeedbackState] != {1} AND SupplierOrder.[CreateTime] BETWEEN '{2}' AND '{3}'", quarazoDataId, (int)Model.Enum.SupplierProductPurchaseState.PurchaseOrder, beginTime, endTime.AddDays(1));//公司id、采购已取消的订单、时间范围
            if (!string.IsNullOrEmpty(whereSql))//查询条件
            {
                // Extra caller conditions are appended with AND as raw SQL text.
                sbWhere.AppendFormat(" AND {0}", whereSql);
            }

            // All matching rows are fetched at once; paging happens in memory afterward.
            List<Model.Order_product_mid> order_product_mid = dal.GetProductChart(sbWhere.ToString());//获取全部数据
            // Each distinct product id becomes one output row, in first-seen order.
            List<long> productIdList = order_product_mid.Select(a => a.ProductId).Distinct().ToList();//计算产品种类个数

            for (int i = 0; i < productIdList.Count(); i++)
            {
                // Every group has at least one row because its id came from the rows themselves.
                List<Model.Order_product_mid> order_product_mid_grouplist = order_product_mid.Where(a => a.ProductId == productIdList[i]).ToList();//分组获取产品信息
                if (order_product_mid_grouplist.Count() != 0)
                {
                    decimal TOrderCount = 0;//计算数量
                    decimal TPrice = 0;//计算金额
                    for (int j = 0; j < order_product_mid_grouplist.Count(); j++)
                    {
                        // Count and amount per product: rows (price 2, count 3) and (price 5,
                        // count 1) give count 4 and amount 11.
                        TOrderCount += order_product_mid_grouplist[j].OrderCount;
                        TPrice += order_product_mid_grouplist[j].Price * order_product_mid_grouplist[j].OrderCount;
                    }
                    productCountSum += TOrderCount;
                    productPriceSum += TPrice;
                    // Name, code, model number, image and customer id come from the group's first
                    // row.
                    returnList.Add(new ProductChartReturnData()
                    {
                        ProductName = order_product_mid_grouplist[0].PName,
                        ProductCode = order_product_mid_grouplist[0].ProductCode,
                        ModelNum = order_product_mid_grouplist[0].ModelNum,
                        ProductCount = TOrderCount,
                        ProductPrice = Math.Round(TPrice, 2),
                        ProductImage = order_product_mid_grouplist[0].ImgName,
                        ProductId = order_product_mid_grouplist[0].ProductId,
                        ProductCustomerId = order_product_mid_grouplist[0].ProductCustomerId,
                    });//计算并添加返回数据
                }
            }

            // DataSum counts all products before paging.
            dataSum = returnList.Count;
            // Sorted by rounded amount, highest first; pageIndex starts at 1, so page 2 with size
            // 10 skips 10 rows.
            returnList = returnList.OrderByDescending(a => (a.ProductPrice)).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();//返回数据根据金额排序再根据页码和单页数量截取
            // PricePercent is a fraction of the grand total rounded to 2 places, so 11 of 44 gives
            // 0.25; it is set only for rows on the page and left unset when the total is zero.
            if (productPriceSum != 0)
            {
                for (int i = 0; i < returnList.Count(); i++)
                {
                    returnList[i].PricePercent = Math.Round(returnList[i].ProductPrice / productPriceSum, 2);
                }
            }

            ProductChartBase<ProductChartReturnData> returnBase = new ProductChartBase<ProductChartReturnData>()//返回对象
            {
                DataSum = dataSum,
                ProductCountSum = Transform.DecimalToString(productCountSum, "0"),
                ProductPriceSum = productPriceSum != 0 ? Math.Round(productPriceSum, 2).ToString() : "0.00",
                List = returnList
            };
            return returnBase;
        }

        /// <summary>
        /// 获取订单数据统计列表
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="isOrderByDesc">默认false正序</param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="isUsePage">默认false需要分页</param>
        /// <returns></returns>
        public OrderChartBase<OrderChartReturnData> GetOrderData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, bool isOrderByDesc, int pageIndex, int pageSize, bool isUsePage)
        {
            // Daily order chart: one entry per calendar day in the range, filled from a single
            // query.
            int dataSum = 0;
            decimal orderPriceSum = 0;

            StringBuilder sbWhere = new StringBuilder();
            // Same range rule as GetProductData, plus Release=1, without table prefixes on the
            // column names.
            sbWhere.AppendFormat("[Release]=1 AND [SupplierId]='{0}' AND [FeedbackState] != {1} AND [CreateTime] BETWEEN '{2}' AND '{3}'", quarazoDataId, (int)Model.Enum.SupplierProductPurchaseState.PurchaseOrder, beginTime, endTime.AddDays(1));//公司id、采购已取消的订单、时间范围
            if (!string.IsNullOrEmpty(whereSql))//查询条件
            {
                sbWhere.AppendFormat(" AND {0}", whereSql);
            }

            List<Model.SupplierOrder> return_supplierOrder = dal.GetOrderChart(sbWhere.ToString());//获取全部数据

            // With both times at midnight, a range from day 1 to day 3 gives 3 days, so the end
            // day gets its own entry.
            TimeSpan ts = endTime.AddDays(1).Subtract(beginTime);//查询时间差计算

            List<OrderChartReturnData> returnDataList = new List<OrderChartReturnData>();
            // Every day gets an entry, including days with no orders, which show count 0 and price
            // 0.
            for (int i = 0; i < ts.Days; i++)
            {
                decimal price = 0;
                DateTime dt = beginTime.AddDays(i), dt2 = beginTime.AddDays(i + 1);
                // Both bounds are strict, so an order whose CreateTime equals a day boundary
                // exactly is counted in no day.
                List<Model.SupplierOrder> return_supplierino_grouplist = return_supplierOrder.Where(a => a.CreateTime > dt && a.CreateTime < dt2).ToList();//分组获取指定范围内的数据
                for (int j = 0; j < return_supplierino_grouplist.Count(); j++)
                {
                    price += return_supplierino_grouplist[j].NewSumPrice;
                }
                orderPriceSum += price;
                // The day key is formatted yyyy-MM-dd, and the day's price is rounded to 2 places.
                returnDataList.Add(new OrderChartReturnData() { DateTime = dt.ToString("yyyy-MM-dd"), OrderCount = return_supplierino_grouplist.Count(), OrderPrice = Math.Round(price, 2) });//计算并添加返回数据
            }

            // DataSum is the number of days, not the number of orders.
            dataSum = returnDataList.Count;

            // Sorting the yyyy-MM-dd strings gives the same order as sorting the dates.
            if (isOrderByDesc)
            {
                returnDataList = returnDataList.OrderByDescending(a => a.DateTime).ToList();//按时间对返回结果列表进行排序
            }
            else
            {
                returnDataList = returnDataList.OrderBy(a => a.DateTime).ToList();//按时间对返回结果列表进行排序
            }

            // Stays empty unless paging is requested; the result then carries the full day list.
            List<OrderChartReturnData> returnList = new List<OrderChartReturnData>();
            if (isUsePage)
            {
                returnList = returnDataList.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();//根据页码和单页数量截取
            }

            // Totals always cover every day, whether or not paging is used; the price total adds
            // the already rounded daily prices.
            OrderChartBase<OrderChartReturnData> returnBase = new OrderChartBase<OrderChartReturnData>()//返回对象
            {
                DataSum = dataSum,
                OrderCountSum = returnDataList.Sum(s => s.OrderCount),
                OrderPriceSum = Math.Round(returnDataList.Sum(s => s.OrderPrice), 2).ToString(),
                List = isUsePage ? returnList : returnDataList,
            };
            return returnBase;
        }
      
        #endregion

        #region  ExtensionMethod
        /// <summary>
        /// 获取所有附件信息
        /// </summary>
        /// <param name="supOrder"></param>
        /// <returns></returns>
        public IList<Model.AttachmentData> GetSupplierOrderAttachmentList(Model.SupplierOrder supOrder)
        {
            // OrderId is a string; a positive PurchaseShipmentId is appended, so "15" with
            // shipment 42 becomes "15,42" and attachments for both are loaded.
            string orderId = supOrder.OrderId;
            if (supOrder.PurchaseShipmentId > 0)
            {
                orderId += "," + supOrder.PurchaseShipmentId;//获取订单以及采购到货单对于附件
            }
            return DataTableHelper.DataTableToList<Model.AttachmentData>(dal.GetSupplierOrderAttachment(orderId));
        }
        /// <summary>
        /// 转存订单相关附件
        /// </summary>
        /// <param name="OrderId"></param>
        /// <returns></returns>
        public bool SaveOrderAttachment(long OrderId)
        {
            // Copying the order's attachments is done entirely by the data layer.
            return dal.SaveOrderAttachment(OrderId);
        }

        /// <summary>
        /// 是否存在相关附件
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool AttachmentExists(long Id)
        {
            // The attachment check is done by the data layer for the given Id.
            return dal.AttachmentExists(Id);
        }
        #endregion
	}
}
