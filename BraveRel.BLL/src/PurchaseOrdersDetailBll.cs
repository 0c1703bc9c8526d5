/*
 * Business layer for purchase-order detail lines and the in-transit quantities they drive. Plain
 * list, paging, export and audit calls delegate to PurchaseOrdersDetailDal. The batch methods
 * rewrite an order's lines through the base model's Add, Update, Delete and DeleteByWhere. The
 * quantity methods share one pattern: per product, read a recomputed in-transit figure through the
 * BLL PurchaseOrdersDataTotal, load the matching StockSetting, change PurchaseIntransitQty
 * according to a state or flag, raise SafeCalTime to the SQL minimum and save. UpdateProductQty
 * state 4 also reduces Stock at the bin found by GetStockInRoomId, and
 * UpdateProductPurchaseIntransitQty reuses StockInProductQty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data;
using BraveRel.Comm;
using System.Data.SqlClient;
 
namespace BraveRel.BLL
{
    public class PurchaseOrdersDetailBll : PurchaseOrdersDetail
    {
        /// <summary>
        /// Used only by the delegating query, export and audit methods; the row writes in the batch
        /// methods go through the inherited base model instead.
        /// </summary>
        private BraveRel.DAL.PurchaseOrdersDetailDal dal;
        public PurchaseOrdersDetailBll()
        {
            dal = new BraveRel.DAL.PurchaseOrdersDetailDal();
        }
        /// <summary>
        /// dbName goes to both the base model and the DAL. The helper objects created inside the
        /// quantity methods use their parameterless constructors and do not receive this dbName.
        /// </summary>
        public PurchaseOrdersDetailBll(string dbName)
            : base(dbName)
        {
            dal = new BraveRel.DAL.PurchaseOrdersDetailDal(dbName);
        }

        /// <summary>
        /// 得到一个对象实体一对多的详情表类型
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>返回一对多的Model</returns>
        public virtual List<View_PurchaseOrdersDetail> GetViewModelList(string strWhere)
        {
            // Returns the DAL's one-to-many view rows for the given condition; no filtering is
            // added here.
            return dal.GetViewModelList(strWhere);
        }

        /// <summary>
        /// 返回分页数据，采购的列表；
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序方式</param>
        /// <param name="pageSize">每页的数量</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="Counts">返回总数</param>
        /// <returns></returns>
        public virtual List<View_PurchaseOrdersDetail> GetListPage(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL with the total before paging.
            return dal.GetListPage(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 返回入库统计的信息
        /// </summary>
        /// <param name="PoId"></param>
        /// <param name="state">0返回未完成的，1返回完成的，-1返回次品</param>
        /// <returns></returns>
        public virtual List<PoProductStockInTotal> GetPoProductStockInTotal(long PoId, int state)
        {
            // The meaning of state is applied by the DAL; this method adds no check on its value.
            return dal.GetPoProductStockInTotal(PoId, state);
        }

        /// <summary>
        /// 采购工作台->采购单表格导出
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>采购单集合</returns>
        public virtual List<View_PurchaseOrdersDetail> PurchaseOrdersDataExport(string strWhere)
        {
            // Export rows come straight from the DAL for the given condition.
            return dal.PurchaseOrdersDataExport(strWhere);
        }

        /// <summary>
        /// 批量更新采购单产品列表
        /// </summary>
        /// <param name="PoId"></param>
        /// <param name="PoList"></param>
        /// <returns></returns>
        public virtual bool UpdateList(Guid PoId, List<BraveRel.Model.PurchaseOrdersDetail> PoList)
        {
            // Holds only the result of the last Delete, Update or Add, so an earlier failure
            // followed by a success still returns true.
            var resu = false;
            try
            {
                string strWhere = string.Format(" POId='{0}' ", PoId);
                // The order's currently stored lines are compared by Id with PoList to decide
                // which rows to delete, update or insert.
                List<BraveRel.Model.PurchaseOrdersDetail> listEntiy = base.GetModelList(strWhere);
                // A null or empty PoList changes nothing and returns false; stored lines are not
                // deleted in that case.
                if (PoList != null && PoList.Count > 0)
                {
                    // When the order has no stored lines yet, this branch is skipped and no item
                    // of PoList is added, so the method returns false.
                    if (listEntiy != null && listEntiy.Count > 0)
                    {
                        //删除
                        foreach (BraveRel.Model.PurchaseOrdersDetail item in listEntiy)
                        {
                            // A stored line whose Id is absent from PoList is deleted, e.g. stored
                            // ids {A,B,C} with PoList {A,C,D} deletes B.
                            List<BraveRel.Model.PurchaseOrdersDetail> listEn = PoList.Where(p => p.Id.Equals(item.Id)).ToList();
                            if (listEn == null || listEn.Count == 0)
                            {
                                resu = this.Delete(item.Id);
                            }
                        }
                        //更新和新增
                        foreach (BraveRel.Model.PurchaseOrdersDetail item in PoList)
                        {
                            // Continuing the example, A and C match stored lines and are updated,
                            // while D has no stored match and is added.
                            List<BraveRel.Model.PurchaseOrdersDetail> listEn = listEntiy.Where(p => p.Id.Equals(item.Id)).ToList();
                            if (listEn != null && listEn.Count > 0)
                            {
                                //更新
                                resu = this.Update(item);
                            }
                            else
                            {
                                //新增
                                resu = this.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining writes; rows already deleted, updated or added
                // stay changed, and the caller only sees false.
                resu = false;
            }

            return resu;
        }


        /// <summary>
        /// 批量更新采购单产品列表
        /// </summary>
        /// <param name="PoId"></param>
        /// <param name="PoList"></param>
        /// <returns></returns>
        public virtual bool UpdateListTwo(long PoId, List<BraveRel.Model.PurchaseOrdersDetail> PoList)
        {
            // As in UpdateList, only the last Add decides the returned value.
            var resu = false;
            try
            {
                if (PoList != null && PoList.Count > 0)
                {
                    string strWhere = string.Format(" POId='{0}' ", PoId);

                    // All stored lines of the order are removed first. If the delete count is
                    // zero, nothing is inserted and false is returned, so this method cannot fill
                    // an order that has no stored lines.
                    if (DeleteByWhere(strWhere) > 0)
                    {
                        resu = true;
                        // New lines are inserted sorted by OrderNo, not in the caller's list
                        // order.
                        PoList = PoList.OrderBy(p => p.OrderNo).ToList();
                        foreach (BraveRel.Model.PurchaseOrdersDetail item in PoList)
                        {
                            //新增
                            resu = this.Add(item);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // A failure partway leaves the old lines deleted and only some of the new lines
                // added.
                resu = false;
            }
            return resu;
        }

        /// <summary>
        /// 批量插入采购单产品列表
        /// </summary>
        /// <param name="PoList"></param>
        /// <returns></returns>
        public virtual bool AddList(List<BraveRel.Model.PurchaseOrdersDetail> PoList)
        {
            // Only the last Add decides the result; an earlier failed insert is not reported if a
            // later one succeeds.
            var resu = false;
            try
            {
                if (PoList != null && PoList.Count > 0)
                {
                    // Lines are inserted in OrderNo order.
                    PoList = PoList.OrderBy(p => p.OrderNo).ToList();
                    foreach (BraveRel.Model.PurchaseOrdersDetail item in PoList)
                    {
                        //新增
                        resu = this.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                resu = false;
            }
            return resu;
        }

/// <summary>
        /// 更改供应商的在途数量；
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="CustomerId"></param>
        /// <param name="poId"></param>
        /// <param name="state">1:add采购单；2：deletePO；3：update未审核；4：审核（修改和删除产品）</param>
        /// <returns></returns>
        public bool UpdateProductQty(Guid ManufacturersId, Guid CustomerId, long poId, int state, string billId = "")
        {
            // Helpers built with parameterless constructors; PurchaseOrdersDataTotal here resolves
            // to the BLL wrapper in this namespace, which forwards in-transit lookups to the DAL.
            PurchaseOrdersDetail podItem = new PurchaseOrdersDetail();
            PurchaseOrdersDataTotal podDalInstance = new PurchaseOrdersDataTotal();
            StockSetting ssI = new StockSetting();
            Stock stk = new Stock();
            // 重新获取新的专属数量
            bool isSuccess = false;
            // A poId of zero or less does nothing and returns false.
            if (poId > 0)
            {
                // Each detail line of the order is handled on its own, with quantities keyed by
                // manufacturer, customer and product.
                List<BraveRel.Model.PurchaseOrdersDetail> PoList = podItem.GetModelList(string.Format(" POId='{0}' ", poId));
                if (PoList != null && PoList.Count > 0)
                {
                    foreach (BraveRel.Model.PurchaseOrdersDetail poitem in PoList)
                    {

                        DataTable dtNumber = podDalInstance.GetPurchaseIntransitQty(ManufacturersId, CustomerId, poitem.ProductId);
                        // The recomputed in-transit quantity must exist and be zero or more. A
                        // missing or negative value skips the product, and a non-numeric value
                        // makes decimal.Parse throw out of this method, which has no catch.
                        if (dtNumber != null && dtNumber.Rows.Count > 0 && decimal.Parse(dtNumber.Rows[0]["PurchaseIntransitQty"].ToString()) >= 0)
                        {
                            // Unlike UpdateProductQty2, this lookup has no Release filter; only
                            // the first matching setting is changed.
                            List<BraveRel.Model.StockSetting> StockSettingList = ssI.GetModelList(string.Format(" ManufacturersId='{0}' AND CustomerId='{1}' AND productId='{2}' ", ManufacturersId, CustomerId, poitem.ProductId));
                            if (StockSettingList != null && StockSettingList.Count > 0)
                            {
                                BraveRel.Model.StockSetting SettingEntiy = StockSettingList.FirstOrDefault();
                                switch (state)
                                {
                                    // State 1 (order added): a positive stored value is replaced
                                    // by the recomputed total, a zero value is set to this line's
                                    // MinUnitQty, and a negative stored value is left unchanged.
                                    case 1:
                                        if (SettingEntiy.PurchaseIntransitQty > 0)
                                        {
                                            SettingEntiy.PurchaseIntransitQty = decimal.Parse(dtNumber.Rows[0]["PurchaseIntransitQty"].ToString());
                                        }
                                        else if (SettingEntiy.PurchaseIntransitQty == 0)
                                        {
                                            SettingEntiy.PurchaseIntransitQty = poitem.MinUnitQty;
                                        }
                                        break;
                                    // State 2 (order deleted): this line's Qty is subtracted only
                                    // when the stored value is larger. For example, 10 − 4 = 6,
                                    // but a stored 3 against Qty 4 stays 3 rather than going to
                                    // zero or below.
                                    case 2:
                                        if (SettingEntiy.PurchaseIntransitQty > poitem.Qty)
                                        {
                                            SettingEntiy.PurchaseIntransitQty = SettingEntiy.PurchaseIntransitQty - poitem.Qty;
                                        }

                                        break;
                                    // State 3 simply takes the recomputed total.
                                    case 3: //修改订购数量
                                        SettingEntiy.PurchaseIntransitQty = decimal.Parse(dtNumber.Rows[0]["PurchaseIntransitQty"].ToString());
                                        break;
                                    // State 4 (audited change) takes the recomputed total and also
                                    // takes back the stock posted by the matching stock-in line.
                                    case 4:
                                        SettingEntiy.PurchaseIntransitQty = decimal.Parse(dtNumber.Rows[0]["PurchaseIntransitQty"].ToString());
                                        //查找出对应的库位ID
                                        var stockinmodel = GetStockInRoomId(ManufacturersId, CustomerId, poId, poitem.ProductId, billId);
                                        // Only released Stock rows at the bin recorded on the
                                        // stock-in line are considered. If no stock-in line was
                                        // found, stockinmodel is a freshly constructed object, and
                                        // its RoomId and Qty are whatever that default holds.
                                        string strwhere = string.Format(" Release=1 AND ManufacturersId='{0}' AND CustomerId='{1}' AND ProductId='{2}' AND RoomId='{3}'  ",
                                            ManufacturersId, CustomerId, poitem.ProductId, stockinmodel.RoomId);
                                        List<BraveRel.Model.Stock> listStock = stk.GetModelList(strwhere).ToList();
                                        if (listStock != null && listStock.Count > 0)
                                        {
                                            var tmpstock = listStock.FirstOrDefault();
                                            // When StockQty and FactQty both equal the stock-in
                                            // Qty, the row would reach zero and is deleted.
                                            // Otherwise both are reduced: StockQty 10, FactQty 8
                                            // and Qty 8 give 2 and 0, and the row is kept.
                                            if (tmpstock.StockQty - stockinmodel.Qty == 0 && tmpstock.FactQty - stockinmodel.Qty == 0)
                                            {
                                                stk.Delete(tmpstock.Id);
                                            }
                                            else
                                            {
                                                tmpstock.StockQty = tmpstock.StockQty - stockinmodel.Qty;
                                                tmpstock.FactQty = tmpstock.FactQty - stockinmodel.Qty;

                                                tmpstock.UpdateTime = DateTime.Now;
                                                stk.Update(tmpstock);

                                            }
                                        }
                                        break;
                                }
                                // A SafeCalTime earlier than TimeHelper.SqlMinTime, such as a
                                // default DateTime, is raised to it before saving, so the value
                                // stays within the SQL date range.
                                if (SettingEntiy.SafeCalTime < TimeHelper.SqlMinTime)
                                {
                                    SettingEntiy.SafeCalTime = TimeHelper.SqlMinTime;
                                }
                                // isSuccess reflects only the last Update. The insert branch below
                                // never sets it, so an order whose products all get new settings
                                // returns false.
                                isSuccess = ssI.Update(SettingEntiy);
                            }
                            else if (state == 1)//如果没有查找到的话，插入新的值
                            {
                                // Only state 1 creates a missing setting, seeded with the line's
                                // MinUnitQty rather than the recomputed total; other states skip
                                // products that have no setting.
                                BraveRel.Model.StockSetting NewSettingEntiy = new BraveRel.Model.StockSetting();
                                NewSettingEntiy.Id = Guid.NewGuid();
                                NewSettingEntiy.ManufacturersId = ManufacturersId;
                                NewSettingEntiy.CustomerId = CustomerId;
                                NewSettingEntiy.ProductId = poitem.ProductId;
                                NewSettingEntiy.PurchaseIntransitQty = poitem.MinUnitQty;
                                NewSettingEntiy.CreateTime = DateTime.Now;
                                NewSettingEntiy.Creater = CustomerId.ToString();
                                NewSettingEntiy.UpdateTime = DateTime.Now;
                                NewSettingEntiy.Release = true;
                                // New settings start with SafeCalTime at the SQL minimum, the same
                                // floor applied to existing rows above.
                                NewSettingEntiy.SafeCalTime = TimeHelper.SqlMinTime;
                                ssI.Add(NewSettingEntiy);
                            }
                        }
                    }
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// 更改供应商的在途数量；传入的是产品ID和数量以及修改为add增加，minus减少
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="CustomerId"></param>
        /// <param name="ProductId"></param>
        /// <param name="qty"></param>
        /// <param name="updateFlag">add增加，minus减少，update按在途数量更新</param>
        /// <returns></returns>
        public bool UpdateProductQty2(Guid ManufacturersId, Guid CustomerId, long ProductId, decimal qty, string updateFlag)
        {

            bool isSuccess = false;
            try
            {
                // Helpers are created per call with parameterless constructors, like in
                // UpdateProductQty.
                PurchaseOrdersDataTotal podDalInstance = new PurchaseOrdersDataTotal();
                StockSetting ssI = new StockSetting();
                // The recomputed total is queried before the setting lookup; if no released
                // setting exists, the method returns false without using it.
                DataTable dtNumber = podDalInstance.GetPurchaseIntransitQty(ManufacturersId, CustomerId, ProductId);
                // Unlike UpdateProductQty, the setting must have Release=1.
                string strwhere = string.Format(" Release=1 AND ManufacturersId='{0}' AND CustomerId='{1}' AND productId='{2}' ", ManufacturersId, CustomerId, ProductId);
                List<BraveRel.Model.StockSetting> listKc = ssI.GetModelList(strwhere);
                if (listKc != null && listKc.Count > 0)
                {
                    BraveRel.Model.StockSetting st = listKc.FirstOrDefault();
                    if (dtNumber != null && dtNumber.Rows.Count > 0)
                    {
                        // Every flag starts from the recomputed total, not the stored value. With
                        // a total of 20 and qty 5, "add" saves 25, "minus" saves 15 and "update"
                        // saves 20. Any other flag leaves the stored value but still saves the
                        // row.
                        switch (updateFlag)
                        {
                            case "add":
                                st.PurchaseIntransitQty = decimal.Parse(dtNumber.Rows[0]["PurchaseIntransitQty"].ToString()) + qty;
                                break;
                            case "minus":
                                st.PurchaseIntransitQty =  decimal.Parse(dtNumber.Rows[0]["PurchaseIntransitQty"].ToString()) - qty;
                                break;
                            case "update":
                                st.PurchaseIntransitQty = decimal.Parse(dtNumber.Rows[0]["PurchaseIntransitQty"].ToString());
                                break;
                        }
                    }
                    else
                    {
                        // With no in-transit rows, the quantity is reset to zero whatever
                        // updateFlag says.
                        st.PurchaseIntransitQty =0;
                    }

                    if (st.SafeCalTime < TimeHelper.SqlMinTime)
                    {
                        st.SafeCalTime = TimeHelper.SqlMinTime;
                    }
                    isSuccess = ssI.Update(st);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the method returns false; an Update that already ran
                // is not undone.
                ExceptionHandler.HandleException(ex.ToString());
            }
            return isSuccess;
        }

        /// <summary>
        /// 删除其下的订单产品，并且需要对应库存变化；
        /// </summary>
        /// <param name="ManufacturersId">供应商</param>
        /// <param name="CustomerId">客户ID</param>
        /// <param name="poDetailList">订单产品明细</param>
        /// <returns></returns>
        public bool DeletOrder_UpdateProductQty(Guid ManufacturersId, Guid CustomerId, List<BraveRel.Model.PurchaseOrdersDetail> poDetailList)
        {
            bool isSuccess = false;
            PurchaseOrdersDataTotal podDalInstance = new PurchaseOrdersDataTotal();
            StockSetting ssI = new StockSetting();

            if (poDetailList != null && poDetailList.Count > 0)
            {
                // Each line's product setting is replaced by the recomputed total, not reduced by
                // item.Qty, so the result depends on what the DAL query counts at the time of the
                // call.
                foreach (BraveRel.Model.PurchaseOrdersDetail item in poDetailList)
                {
                    DataTable dtNumber = podDalInstance.GetPurchaseIntransitQty(ManufacturersId, CustomerId, item.ProductId);
                    string strwhere = string.Format(" Release=1 AND ManufacturersId='{0}' AND CustomerId='{1}' AND productId='{2}' ", ManufacturersId, CustomerId, item.ProductId);
                    List<BraveRel.Model.StockSetting> listKc = ssI.GetModelList(strwhere);
                    if (listKc != null && listKc.Count > 0)
                    {
                        BraveRel.Model.StockSetting st = listKc.FirstOrDefault();
                        if (dtNumber != null && dtNumber.Rows.Count > 0)
                        {
                            st.PurchaseIntransitQty = decimal.Parse(dtNumber.Rows[0]["PurchaseIntransitQty"].ToString());
                        }
                        else
                        {
                            // No in-transit rows means zero in transit.
                            st.PurchaseIntransitQty = 0;
                        }
                        if (st.SafeCalTime < TimeHelper.SqlMinTime)
                        {
                            st.SafeCalTime = TimeHelper.SqlMinTime;
                        }
                        // Returns only the last Update's result. This method has no exception
                        // handling, so a parse or database error reaches the caller.
                        isSuccess = ssI.Update(st);
                    }
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// 获取入库的产品库位信息
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="CustomerId"></param>
        /// <param name="poId"></param>
        /// <param name="ProductId"></param>
        /// <returns></returns>
        public BraveRel.Model.StockInDetail GetStockInRoomId(Guid ManufacturersId, Guid CustomerId, long poId, long ProductId, string billId)
        {
            StockIn sti = new StockIn();
            StockInDetail stid = new StockInDetail();
            // Returned when nothing matches, so callers always get a non-null object.
            BraveRel.Model.StockInDetail stidt = new BraveRel.Model.StockInDetail();
            // The stock-in header must match the manufacturer, the customer, OrderId equal to
            // poId, and the given billId text.
            var strwhere = string.Format(" ManufacturersId='{0}' AND CustomerId='{1}' AND OrderId='{2}' AND BillId='{3}' ", ManufacturersId, CustomerId, poId, billId);
            var istData = sti.GetModelList(strwhere);
            if (istData != null && istData.Count > 0)
            {
                var stiitem = istData.FirstOrDefault();
                // Detail lines point to the header through its Id stored in their BillId column;
                // only the first line for the product is used.
                var stidlist = stid.GetModelList(string.Format(" BillId='{0}' AND ProductId='{1}' ", stiitem.Id, ProductId)).ToList();
                if (stidlist != null && stidlist.Count > 0)
                {
                    stidt = stidlist.FirstOrDefault();
                }
            }
            return stidt;
        }
        /// <summary>
        /// 根据入库单ID查出对应库存表跟新
        /// </summary>
        /// <param name="ManufacturersId">供应商</param>
        /// <param name="CustomerId">客户ID</param>
        /// <param name="BillId">入库单ID</param>
        /// <param name="State">1取消已入库订单的操作；</param>
        /// <returns></returns>
        public bool StockInProductQty(Guid ManufacturersId, Guid CustomerId, Guid BillId, int State)
        {
            // 重新获取新的专属数量
            bool isSuccess = false;
            try
            {
                PurchaseOrdersDataTotal podDalInstance = new PurchaseOrdersDataTotal();
                StockInDetail stock = new StockInDetail();
                StockSetting ssI = new StockSetting();
                List<BraveRel.Model.StockInDetail> stocklist = new List<BraveRel.Model.StockInDetail>();
                // Loads every detail line of the stock-in bill; an empty bill leaves the method
                // returning false.
                stocklist = stock.GetModelList(string.Format(" BillId='{0}' ", BillId));
                if (stocklist != null && stocklist.Count > 0)
                {
                    foreach (var item in stocklist)
                    {
                        DataTable dtNumber = podDalInstance.GetPurchaseIntransitQty(ManufacturersId, CustomerId, item.ProductId);
                        // Same guard as in UpdateProductQty: the recomputed total must exist and
                        // be zero or more, otherwise the product is skipped.
                        if (dtNumber != null && dtNumber.Rows.Count > 0 && decimal.Parse(dtNumber.Rows[0]["PurchaseIntransitQty"].ToString()) >= 0)
                        {
                            List<BraveRel.Model.StockSetting> StockSettingList = ssI.GetModelList(string.Format(" ManufacturersId='{0}' AND CustomerId='{1}' AND productId='{2}' ", ManufacturersId, CustomerId, item.ProductId));
                            if (StockSettingList != null && StockSettingList.Count > 0)
                            {
                                BraveRel.Model.StockSetting SettingEntiy = StockSettingList.FirstOrDefault();

                                // States 1 and 3 take the recomputed total. State 2 subtracts the
                                // line's Qty only when the stored value is larger (12 − 5 = 7,
                                // while a stored 4 stays 4). Any other value only re-saves the
                                // setting with the adjusted date.
                                switch (State)
                                {
                                    case 1: SettingEntiy.PurchaseIntransitQty = decimal.Parse(dtNumber.Rows[0]["PurchaseIntransitQty"].ToString()); break;
                                    case 2:
                                        if (SettingEntiy.PurchaseIntransitQty > item.Qty)
                                        {
                                            SettingEntiy.PurchaseIntransitQty = SettingEntiy.PurchaseIntransitQty - item.Qty;
                                        }
                                        break;
                                    case 3:
                                        SettingEntiy.PurchaseIntransitQty = decimal.Parse(dtNumber.Rows[0]["PurchaseIntransitQty"].ToString());
                                        break;
                                }

                                if (SettingEntiy.SafeCalTime < TimeHelper.SqlMinTime)
                                {
                                    SettingEntiy.SafeCalTime = TimeHelper.SqlMinTime;
                                }
                                isSuccess = ssI.Update(SettingEntiy);
                            }
                            else if (State == 1)//如果没有查找到的话，插入新的值
                            {
                                // State 1 creates a missing setting seeded with this line's Qty,
                                // whereas UpdateProductQty seeds with MinUnitQty.
                                BraveRel.Model.StockSetting NewSettingEntiy = new BraveRel.Model.StockSetting();
                                NewSettingEntiy.Id = Guid.NewGuid();
                                NewSettingEntiy.ManufacturersId = ManufacturersId;
                                NewSettingEntiy.CustomerId = CustomerId;
                                NewSettingEntiy.ProductId = item.ProductId;
                                NewSettingEntiy.PurchaseIntransitQty = item.Qty;
                                NewSettingEntiy.CreateTime = DateTime.Now;
                                NewSettingEntiy.Creater = CustomerId.ToString();
                                NewSettingEntiy.UpdateTime = DateTime.Now;
                                NewSettingEntiy.Release = true;
                                NewSettingEntiy.SafeCalTime = TimeHelper.SqlMinTime;
                                ssI.Add(NewSettingEntiy);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors return false, but settings already updated or added stay saved.
                isSuccess = false;
            }
            return isSuccess;
        }

        /// <summary>
        /// 入库产品明细变化时更新在途数量
        /// </summary>
        /// <param name="ManufacturersId">供应商</param>
        /// <param name="CustomerId">客户ID</param>
        /// <param name="item">入库单</param>
        /// <param name="listDetail">入库单产品明细</param>
        public void UpdateProductPurchaseIntransitQty(Guid ManufacturersId, Guid CustomerId, BraveRel.Model.StockIn item, List<BraveRel.Model.StockInDetail> listDetail)
        {
            //判断产品明细是否变化了；如果变化了，修改是否已经入库的产品数量的操作
            StockInDetail stInDetail = new StockInDetail();
            // The stored lines are loaded by item.BillId and compared by ProductId with the new
            // listDetail.
            List<BraveRel.Model.StockInDetail> listEntiy = stInDetail.GetModelList(string.Format(" BillId='{0}' ", item.BillId));
            // Nothing happens if either list is empty, so clearing every line of a stock-in
            // triggers no adjustment here.
            if (listDetail != null && listDetail.Count > 0 && listEntiy != null && listEntiy.Count > 0)
            {
                foreach (BraveRel.Model.StockInDetail nd in listEntiy)
                {
                    // A stored product that no longer appears in listDetail counts as removed.
                    List<BraveRel.Model.StockInDetail> listEn = listDetail.Where(p => p.ProductId.Equals(nd.ProductId)).ToList();
                    //如果被删除了，被删的采购产品需要重新删除对应的入库数量
                    if (listEn == null || listEn.Count == 0)
                    {
                        // Calls StockInProductQty with state 2 for that line's BillId. That method
                        // reloads every line stored under the bill, so each removed product runs
                        // the state 2 subtraction for all products on the bill. The returned bool
                        // is ignored.
                        StockInProductQty(ManufacturersId, CustomerId, nd.BillId, 2);
 
                    }
 
                }
            }
 
        }

        /// <summary>
        /// 采购订单审核，入库单同时审核
        /// </summary>
        /// <param name="purchaseordersId"></param>
        /// <param name="stockinId"></param>
        /// <returns></returns>
        public bool StockInAndPurOrderAudit(long purchaseordersId, Guid stockinId)
        {
            // The DAL performs both audits; the returned bool is its result.
            return dal.StockInAndPurOrderAudit(purchaseordersId, stockinId);
        }
    }
}
