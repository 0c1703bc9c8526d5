/*
 * Manages presale and flash-sale campaigns (SalesPresell records) on top of SalesPresellDal:
 * querying, batch saving, state changes and deletion, checks for overlapping campaigns on a
 * product, checks of a purchase quantity against a campaign's limits, and copying a campaign's
 * terms onto a ProductData for display. Most lookups first build a SQL WHERE fragment that scopes
 * campaigns to the viewing store or owner, then, for a customer, add a visibility test on level,
 * area, customer list and customer scope; the row found drives the quantity checks and the product
 * fields. The database key set by the constructor is passed to helper BLLs that are created inside
 * each method and kept in fields. The CustomerData overload of GetSalesPresellManufacturersSqlStr
 * reads the customerBll field, so a method that assigns customerBll must run before it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 预售设置
    /// </summary>
    public class SalesPresellBll : SalesPresell
    {
        /// <summary>
        /// Database key given to the base class, the DAL and every helper BLL built with a key; it
        /// stays empty when the parameterless constructor is used.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Data-access object created once per instance by the constructor; every DAL call in the
        /// class goes through it.
        /// </summary>
        private SalesPresellDal salesPresellDal;

        /// <summary>
        /// Helper BLLs are not built here; each method that needs one assigns a new instance at its
        /// start, so a field only holds whatever the last such method created.
        /// </summary>
        private SalesRecordBll salesRecordBll;
        private OrderDetailBll orderDetailBll;
        private ProductDataBll productBll;
        private CustomerDataBll customerBll;
        /// <summary>
        /// Separate from orderDetailBll; it is assigned only in SetSalesPresellProductInfo, and
        /// there it is built without the database key.
        /// </summary>
        private OrderDetailBll orderdetailBll;
        private UnitDataBll unitBll;
        private MemberPointRuleBll memberPointRuleBll;
        private CommBll commBll;

        public SalesPresellBll()
        {
            _dbName = "";
            salesPresellDal = new SalesPresellDal();
        }

        /// <summary>
        /// The key reaches the base class and the DAL here, and later methods pass _dbName to the
        /// helper BLLs they create.
        /// </summary>
        public SalesPresellBll(string dbKey)
            : base(dbKey)
        {
            _dbName = dbKey;
            salesPresellDal = new SalesPresellDal(_dbName);
        }

        /// <summary>
        /// 根据条件，查询预售信息
        /// </summary>
        public virtual List<Model.SalesPresell> GetModelList(string strWhere, string orderBy)
        {
            // Reads all columns ("*") of the rows matching strWhere in orderBy order, then maps
            // each row to a SalesPresell through the DataTableToList call below.
            DataTable dt = salesPresellDal.GetList(-1, "*", strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 预售批量执行
        /// </summary>
        public bool Save(List<Model.SalesPresell> list, bool isUpdate)
        {
            // The whole list goes to the DAL in a single call, and the DAL's flag is returned
            // unchanged.
            return salesPresellDal.Save(list, isUpdate);
        }

        /// <summary>
        /// 查看预售
        /// </summary>
        /// <param name="SalesPresellID">预售ID</param>
        /// <returns>返回预售</returns>
        public Model.SalesPresell GetViewPresell(Guid manufacturersId, Guid quarazoDataId, long salesPresellID)
        {
            // An empty SalesPresell is the fallback: when the DAL returns no rows, indexing [0]
            // throws, the handler below catches it, and the caller gets this blank object rather
            // than null.
            Model.SalesPresell salesPresell = new Model.SalesPresell();
            try
            {
                // Only the first mapped row is used; any further rows returned for the same ID are
                // ignored.
                salesPresell = DataTableHelper.DataTableToList<Model.SalesPresell>(salesPresellDal.GetViewPresell(manufacturersId, quarazoDataId, salesPresellID))[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return salesPresell;
        }

        /// <summary>
        /// 查看预售
        /// </summary>
        /// <param name="SalesPresellID">预售ID</param>
        /// <returns>返回预售</returns>
        public Model.SalesPresell GetPresell(long salesPresellID)
        {
            // Same fallback as GetViewPresell: a missing row or any exception yields a new, empty
            // SalesPresell.
            Model.SalesPresell salesPresell = new Model.SalesPresell();
            try
            {
                salesPresell = DataTableHelper.DataTableToList<Model.SalesPresell>(salesPresellDal.GetPresell(salesPresellID))[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return salesPresell;
        }

        /// <summary>
        /// 查询数据，并分页
        /// </summary>
        /// <param name="manufacturersId">供应商</param>
        /// <param name="quarazoDataId">门店</param>
        /// <param name="where">条件</param>
        /// <param name="orderby">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="count">总数</param>
        public IList<Model.SalesPresell> GetSalesPresellInfoPage(Guid manufacturersId, Guid quarazoDataId, long salespresellId, string where, string orderby, int pageSize, int pageIndex, out int count)
        {
            // count and lstPlans are set before the DAL call, so a failure caught below still
            // returns an empty list.
            count = 0;
            IList<Model.SalesPresell> lstPlans = new List<Model.SalesPresell>();
            try
            {
                lstPlans = DataTableHelper.DataTableToList<Model.SalesPresell>(salesPresellDal.GetSalesPresellInfoPage(manufacturersId, quarazoDataId, salespresellId, where, orderby, pageSize, pageIndex, out count));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return lstPlans;
        }


        /// <summary>
        /// 更新预售状态
        /// </summary>
        public ReturnData UpdateState(long salesPresellId, int State)
        {
            // Input codes are 0 pause, 1 resume and 2 void. On success reData.State reports the
            // new state as 3 paused, 0 not started, 1 in progress, 2 ended or 4 voided. Any
            // failure returns early with a message and Result left as constructed.
            ReturnData reData = new ReturnData();
            if (State == 0)//暂停
            {
                if (salesPresellDal.UpdateState(salesPresellId, SalesPresellStateEnum.PAUSE))//暂停
                {
                    reData.State = 3;
                }
                else
                {
                    reData.Message = "暂停失败";
                    return reData;
                }
            }
            else if (State == 1)//恢复
            {
                // Resuming recomputes the state from the campaign's time window rather than
                // restoring an earlier one. Example: StartTime tomorrow gives NOTSTART (0);
                // StartTime past and EndTime tomorrow gives IN (1); both past gives END (2).
                Model.SalesPresell salesPresell = salesPresellDal.GetModel(salesPresellId);
                // The checks run in order, so an EndTime test is reached only once StartTime is
                // already past; each test reads DateTime.Now afresh.
                if (salesPresell.StartTime > DateTime.Now)//未开始
                {
                    if (salesPresellDal.UpdateState(salesPresellId, SalesPresellStateEnum.NOTSTART))
                    {
                        reData.State = 0;
                    }
                    else
                    {
                        reData.Message = "恢复失败";
                        return reData;
                    }
                }
                else if (salesPresell.EndTime > DateTime.Now)//进行中
                {
                    if (salesPresellDal.UpdateState(salesPresellId, SalesPresellStateEnum.IN))
                    {
                        reData.State = 1;
                    }
                    else
                    {
                        reData.Message = "恢复失败";
                        return reData;
                    }

                }
                else//已结束
                {
                    if (salesPresellDal.UpdateState(salesPresellId, SalesPresellStateEnum.END))
                    {
                        reData.State = 2;
                    }
                    else
                    {
                        reData.Message = "恢复失败";
                        return reData;
                    }
                }
            }
            else if (State == 2)//作废
            {
                if (salesPresellDal.UpdateState(salesPresellId, SalesPresellStateEnum.VOID))
                {
                    reData.State = 4;
                }
                else
                {
                    reData.Message = "作废失败";
                    return reData;
                }
            }
            else
            {
                // An input code other than 0, 1 or 2 changes nothing and returns only this
                // message.
                reData.Message = "更新状态失败";
                return reData;
            }
            // Reached only when one of the DAL updates above returned true.
            reData.Result = true;
            return reData;
        }


        /// <summary>
        /// 预售彻底删除
        /// </summary>
        public ReturnData DeleteAll(long salesPresellId, long productId, Guid AffiliationId)
        {
            salesRecordBll = new SalesRecordBll(_dbName);
            ReturnData reData = new ReturnData();
            // The campaign row is removed through the DAL by its ID alone; a false from the DAL
            // becomes the failure message.
            if (!salesPresellDal.Delete(salesPresellId))
            {
                reData.Message = "删除失败";
                return reData;
            }
            reData.Result = true;
            return reData;
        }


        /// <summary>
        /// 获得数据
        /// </summary>
        /// <param name="pId">商品标识</param>
        /// <param name="manuId">供应商标识</param>
        /// <param name="datetime">时间</param>
        public Model.SalesPresell GetModel(long pId, Guid manuId, DateTime datetime)
        {
            // Finds the campaign for a product and manufacturer at the given moment; the matching
            // rule lives in the DAL.
            return salesPresellDal.GetModel(pId, manuId, datetime);
        }
        
        /// <summary>
        /// 设置商品预售数据
        /// </summary>
        public void SetProductPresellInfo(Guid manufacturersId, Guid affidataId, Model.ProductData product, long salesPresellId, long orderId, decimal unitCount, Guid customerId)
        {
            // product is changed only when salesPresellId is positive and the campaign lookup
            // returns a row; otherwise it is left as it was.
            orderDetailBll = new OrderDetailBll(_dbName);

            if (salesPresellId > 0)
            {
                var salesPresell = GetModel(salesPresellId);

                if (salesPresell != null)
                {
                    product.IsSalesPresell = true;
                    product.PresellMinOrderCount = salesPresell.MinOrderCount;
                    product.PresellMaxOrderCount = salesPresell.MaxOrderCount;
                    product.PresellTotalNumber = salesPresell.TotalNumber;
                    // The quantity on the current order is taken away from the campaign's sold
                    // total. Example: SoldQty 50 and unitCount 5 give PresellSoldQty 45.
                    product.PresellSoldQty = salesPresell.SoldQty - unitCount;
                    // The customer's purchases for this campaign, apart from orderId, are divided
                    // by Conversion to get campaign units. Example: 24 base units with Conversion
                    // 12 give 2. A Conversion of 0 makes the decimal division throw
                    // DivideByZeroException.
                    product.PresellCustomerSoldQty = orderDetailBll.GetSalespresellProductCount(manufacturersId, affidataId, orderId, salesPresellId, customerId) / salesPresell.Conversion;
                }
            }
        }
        
        /// <summary>
        /// 核实时间段、商品的预售设置
        /// </summary>
        /// <param name="quarazoDataId">供应商Id</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        public ReturnData CheckSalesPresell(long salesPresellId, Guid quarazoDataId, string productIds, DateTime startTime, DateTime endTime)
        {
            // Here Result = true means a conflict was found, and Message lists the products
            // involved. A call with no overlap returns the ReturnData as constructed.
            productBll = new ProductDataBll(_dbName);
            customerBll = new CustomerDataBll(_dbName);
            ReturnData reData = new ReturnData();
            Model.CustomerData customerData = customerBll.GetModel(quarazoDataId);

            // If quarazoDataId has no customer record, it is treated as the owner itself:
            // ManufacturersId equals quarazoDataId and the level is 0, which selects the owner branch
            // of the scope filter.
            Guid ManufacturersId = customerData != null ? customerData.ManufacturersId : quarazoDataId;
            int QuarazoLevelNum = customerData != null ? customerData.LevelNum : 0;
            string manufactursSql = GetSalesPresellManufacturersSqlStr(ManufacturersId, quarazoDataId, QuarazoLevelNum);

            // Two windows overlap when the new start or end falls inside an existing [StartTime,
            // EndTime], or the new window encloses it. Example: existing 1st–10th and new 5th–15th
            // match on the start. VOID and END campaigns are skipped, and ID!=salesPresellId
            // leaves out the campaign being edited. The dates are formatted into the SQL text, and
            // product IDs pass through FilterIdList.
            string strwhere = string.Format(
                " {0} and ProductId in ({1}) and (('{2}' between  StartTime and EndTime) or ('{3}' between  StartTime and EndTime) or ('{2}'<StartTime and '{3}'>EndTime)) and (State!={4} and State!={6}) and ID!={5}",
                manufactursSql, FilterIdList(productIds), startTime, endTime, (int)(SalesPresellStateEnum.VOID), salesPresellId, (int)(SalesPresellStateEnum.END)
                );
            List<Model.SalesPresell> modelList = GetModelList(strwhere);
            if (modelList.Count > 0)
            {
                // ids collects product IDs that already have a message; a product whose ID text
                // already appears in ids gets no second message.
                string ids = "";
                foreach (Model.SalesPresell model in modelList)
                {
                    if (!ids.Contains(model.ProductId.ToString()))
                    {
                        // Every message begins with a comma, so the messages chain as ",msg1,msg2"
                        // in reData.Message.
                        reData.Message += string.Format(",商品【编码：{0}】已经设定了其他的预售范围", productBll.GetModel(model.ProductId).ProductCode, model.StartTime, model.EndTime);
                    }
                    ids += "," + model.ProductId;
                }
                // Any overlapping row flags a conflict, even when the loop above added no message
                // for it.
                reData.Result = true;
                return reData;
            }

            return reData;
        }

        /// <summary>
        /// 核实时间段、商品的预售设置
        /// </summary>
        /// <param name="quarazoDataId">供应商Id</param>
        public List<Model.SalesPresell> CheckSalesPresell_New(Guid quarazoDataId, List<Model.SalesPresell> salespresellList)
        {
            // Returns the submitted items that clash with an existing campaign. Each item is
            // checked on its own, with the same scope fragment built once for all items.
            productBll = new ProductDataBll(_dbName);
            customerBll = new CustomerDataBll(_dbName);

            List<Model.SalesPresell> repeatSalesPresell = new List<Model.SalesPresell>();

            Model.CustomerData customerData = customerBll.GetModel(quarazoDataId);

            Guid ManufacturersId = customerData != null ? customerData.ManufacturersId : quarazoDataId;
            int QuarazoLevelNum = customerData != null ? customerData.LevelNum : 0;
            string manufactursSql = GetSalesPresellManufacturersSqlStr(ManufacturersId, quarazoDataId, QuarazoLevelNum);

            foreach (var item in salespresellList)
            {
                // Same overlap test as CheckSalesPresell, but for one product per item. Only VOID
                // campaigns are left out here, so ended campaigns in the window still count.
                string strwhere = string.Format(
                " {0} and ProductId ={1} and (('{2}' between  StartTime and EndTime) or ('{3}' between  StartTime and EndTime) or ('{2}'<StartTime and '{3}'>EndTime)) and State!={4} and ID!={5}",
                manufactursSql, item.ProductId, item.StartTime, item.EndTime, (int)(SalesPresellStateEnum.VOID), item.Id
                );

                List<Model.SalesPresell> modelList = GetModelList(strwhere);

                // An overlapping campaign clashes if any of three rules holds. The break stops
                // checking once the item is flagged, so one item is added at most once.
                foreach (var model in modelList)
                {
                    // A campaign with IsOpen false is not restricted to chosen customers, so
                    // sharing the window with any campaign on the product is a clash.
                    if (!model.IsOpen || !item.IsOpen)
                    {
                        repeatSalesPresell.Add(item);
                        break;
                    }

                    // Both customer lists are comma-separated ID strings and are compared as whole
                    // tokens.
                    List<string> list1 = item.CustomerIds.Split(',').ToList();
                    List<string> list2 = model.CustomerIds.Split(',').ToList();

                    // list1[0] != "" skips items with an empty CustomerIds, since splitting ""
                    // yields one empty token. Example: "a,b" and "b,c" share "b", so it is a
                    // clash.
                    if (list1.Count > 0 && list2.Count > 0 && list1[0] != "" && list1.Intersect(list2).Count() > 0)
                    {
                        repeatSalesPresell.Add(item);
                        break;
                    }

                    // Level and area lists are compared as whole strings, so a clash needs the
                    // existing campaign to have both lists set and the item to carry exactly the
                    // same text.
                    if (!string.IsNullOrWhiteSpace(model.LevelIds) && !string.IsNullOrWhiteSpace(model.AttributionAreaIds) && item.LevelIds == model.LevelIds && item.AttributionAreaIds == model.AttributionAreaIds)
                    {
                        repeatSalesPresell.Add(item);
                        break;
                    }
                }
            }

            return repeatSalesPresell;
        }

        /// <summary>
        /// 核实时间段、商品的预售设置
        /// </summary>
        /// <param name="quarazoDataId">供应商Id</param>
        public ReturnData CheckSalesPresell1s_New(Guid quarazoDataId, List<Model.SalesPresell> salespresellList)
        {
            productBll = new ProductDataBll(_dbName);
            ReturnData reData = new ReturnData();

            // Turns each clashing item from CheckSalesPresell_New into a comma-led message naming
            // its product code. Result becomes true if at least one item clashed.
            List<Model.SalesPresell> repeatSalesPresell = CheckSalesPresell_New(quarazoDataId, salespresellList);

            foreach (var model in repeatSalesPresell)
            {
                Model.ProductData product = productBll.GetModel(model.ProductId);
                reData.Message += string.Format(",商品【编码：{0}】已经设定了其他的预售范围", product.ProductCode, model.StartTime, model.EndTime);
                reData.Result = true;
            }

            return reData;
        }

        /// <summary>
        /// 检测预售数量
        /// </summary>
        public ReturnData CheckSalesPresellQty(Guid manufacturersId, Guid quarazoDataId, Guid CustomerId, IList<Model.Order_product_mid> proList)
        {
            // Passes null as the DAL's last argument; the quantity rules are applied inside the
            // DAL.
            return salesPresellDal.CheckSalesPresellQty(manufacturersId, quarazoDataId, CustomerId, proList, null);
        }

        /// <summary>
        /// 检测预售数量
        /// </summary>
        /// <param name="manufacturersId">供应商</param>
        /// <param name="quarazoDataId">门店标识</param>
        /// <param name="proList">商品集合</param>
        public ReturnData CheckSalesPresellQty(Guid manufacturersId, Guid quarazoDataId, Guid CustomerId, IList<Model.Order_product_mid> proList, bool isCheckState)
        {
            // oldCount receives the saved quantity, in campaign units, from the edit check when
            // isCheckState is set.
            decimal oldCount = 0;

            ReturnData reData = new ReturnData();

            if (isCheckState)
            {
                // Quantities are checked only if the edit check passes. A blocked edit returns its
                // message with the saved quantity in ReturnObj.
                reData = CheckSalesPresellOrderCanEdit(manufacturersId, quarazoDataId, proList, out oldCount);

                if (reData.Result)
                {
                    reData = CheckSalesPresellQty(manufacturersId, quarazoDataId, CustomerId, proList);
                }
                else
                {
                    reData.Result = false;
                    // Math.Round without a mode rounds half to even, so 2.5 gives 2 and 3.5 gives
                    // 4.
                    reData.ReturnObj = Math.Round(oldCount);
                }
            }
            else
            {
                reData = CheckSalesPresellQty(manufacturersId, quarazoDataId, CustomerId, proList);
            }

            return reData;
        }

        /// <summary>
        /// 判断预售订单是否可被编辑
        /// </summary>
        public ReturnData CheckSalesPresellOrderCanEdit(Guid manufacturersId, Guid quarazoDataId, IList<Model.Order_product_mid> proList, out decimal oldCount)
        {
            oldCount = 0;
            orderDetailBll = new OrderDetailBll(_dbName);
            productBll = new ProductDataBll(_dbName);
            ReturnData reData = new ReturnData();

            // Only lines tied to a campaign (SalesPresellId not 0) are checked. The campaign must
            // also be in PAUSE, END or VOID, and for such lines the saved order quantity may not
            // change.
            foreach (var pro in proList)
            {
                if (pro.SalesPresellId != 0)
                {
                    //订单不是当前预售的商品
                    var salesPresell = GetModel(string.Format("ID={0} and State in ({1},{2},{3})", pro.SalesPresellId, (int)SalesPresellStateEnum.PAUSE,
                        (int)SalesPresellStateEnum.END, (int)SalesPresellStateEnum.VOID));

                    if (salesPresell != null)
                    {
                        var orderPro = orderDetailBll.GetOrderProcductByView(manufacturersId, quarazoDataId, pro.OrderId, pro.ProductId);

                        // Saved quantity in campaign units, e.g. 24 / Conversion 12 = 2. It is
                        // overwritten by each matching line, so it holds the value of the last one
                        // examined.
                        oldCount = orderPro.OrderCount / pro.Conversion;

                        // Any change to the saved quantity is refused; the message names the state
                        // through its enum description.
                        if (orderPro.OrderCount != pro.OrderCount)
                        {
                            reData.Result = false;
                            reData.Message = string.Format("该预售活动已{0}，不能修改预售订单", Comm.EnumData.GetEnumDescription((SalesPresellStateEnum)salesPresell.State));

                            return reData;
                        }
                    }
                }
            }

            reData.Result = true;
            return reData;
        }

        /// <summary>
        /// 获得用于展示的预售限量
        /// </summary>
        public ReturnData ChechSalesPresellMaxOrMinCount(Guid CustomerId, long productId, decimal buyNum)
        {
            // Result starts true, so an absent campaign, a campaign not in progress, or a quantity
            // that passes every rule returns success.
            ReturnData reData = new ReturnData();
            reData.Result = true;

            orderDetailBll = new OrderDetailBll(_dbName);
            memberPointRuleBll = new MemberPointRuleBll(_dbName);

            Model.CustomerData customer = new CustomerData(_dbName).GetModel(CustomerId);
            // The customer's ParentId serves as the store, and the lookup accepts in-progress or
            // not-started Advance campaigns of Common or FlashSale type. It then returns early
            // unless the campaign is in progress.
            Model.SalesPresell itemmodel = GetStartSalesPresell(customer.ParentId, customer.Id, productId, new List<int>() { (int)(SalesPresellStateEnum.IN), (int)(SalesPresellStateEnum.NOTSTART) }, ApplyToEnum.Advance, new List<int>() { (int)TypeEnum.Common, (int)TypeEnum.FlashSale });

            if (itemmodel == null)
            {
                return reData;
            }

            if (itemmodel.State != (int)(SalesPresellStateEnum.IN))
            {
                return reData;
            }

            int thresholdNum = 0;

            //校验积分
            if (itemmodel.IsAcross)
            {
                // For cross-store campaigns the campaign's own PointThreshold applies, and a
                // threshold of 0 skips the points check. For other campaigns only FlashSale type
                // is checked, and the threshold comes from IsShowFlashSale.
                if (itemmodel.PointThreshold > 0)//判断有积分活动，就不判断积分商城的积分就秒杀
                {
                    thresholdNum = itemmodel.PointThreshold;
                    if (!memberPointRuleBll.IsSufficeFlashSaleThreshold(customer, thresholdNum))
                    {
                        reData.Message += string.Format("积分商城累计获得{0}积分以上才可购买秒杀商品", thresholdNum);
                        reData.ReturnObj = 0;
                        reData.Result = false;
                        return reData;
                    }
                }
            }
            else
            {
                if (itemmodel.Type == (int)TypeEnum.FlashSale)
                {
                    if (!memberPointRuleBll.IsShowFlashSale(customer.ManufacturersId, customer.ParentId, CustomerId, out thresholdNum))
                    {
                        reData.Message += string.Format("积分商城累计获得{0}积分以上才可购买秒杀商品", thresholdNum);
                        reData.ReturnObj = 0;
                        reData.Result = false;
                        return reData;
                    }
                }
            }

            // sumCount is what the customer has already bought in this campaign across all orders
            // (orderId 0), in campaign units. maxOrderCount is the remaining allowance. Example:
            // MaxOrderCount 10, 24 base units bought, Conversion 12 gives sumCount 2 and a
            // remaining allowance of 8.
            decimal sumCount = orderDetailBll.GetSalespresellProductCount(customer.ManufacturersId, customer.ParentId, 0, itemmodel.Id, CustomerId) / itemmodel.Conversion;
            //可卖数量
            decimal saleCount = itemmodel.SaleQty;
            //购买数量
            decimal buyCount = buyNum;
            //起订量
            decimal minOrderCount = itemmodel.MinOrderCount;
            //限定量
            decimal maxOrderCount = itemmodel.MaxOrderCount - sumCount;

            // A MaxOrderCount of 0 means no per-customer cap, so these cap tests apply only when
            // it is positive. A negative remaining allowance means the customer has already bought
            // more than the cap.
            if (itemmodel.MaxOrderCount > 0 && maxOrderCount < 0)
            {
                reData.Result = false;
                reData.Message = string.Format("商品可售卖数量：{0}", 0);
                reData.ReturnObj = 0;
                ExceptionHandler.HandleException("预售商品数量异常");
            }
            else if (saleCount == 0 || (itemmodel.MaxOrderCount > 0 && maxOrderCount == 0))
            {
                // Either nothing is left to sell, or a capped customer has used the whole
                // allowance.
                reData.Result = false;
                reData.Message = "商品限购数量为0，不能购买";
                reData.ReturnObj = 0;
                ExceptionHandler.HandleException("预售商品数量异常");
            }
            else if (minOrderCount > 0 && buyCount < minOrderCount)
            {
                // The quantity is below the minimum order. The reply depends on how the minimum
                // compares with the remaining cap and with SaleQty. Example: min 5, remaining 8,
                // sale 20, buy 3 asks for 5. With min 5 and sale 3 the only allowed amount is 3.
                if (itemmodel.MaxOrderCount > 0 && buyCount < maxOrderCount)
                {
                    if (minOrderCount < maxOrderCount)
                    {
                        if (minOrderCount <= saleCount)
                        {
                            reData.Result = false;
                            reData.Message = string.Format("购买数量不可低于起订量：{0}", minOrderCount);
                            reData.ReturnObj = minOrderCount;
                        }
                        else if (minOrderCount > saleCount)
                        {
                            if (buyCount != saleCount)
                            {
                                reData.Result = false;
                                reData.Message = string.Format("购买数量只能为：{0}", saleCount);
                                reData.ReturnObj = saleCount;
                            }
                        }
                    }
                    else if (maxOrderCount > saleCount)
                    {
                        if (buyCount != saleCount)
                        {
                            reData.Result = false;
                            reData.Message = string.Format("购买数量只能为：{0}", saleCount);
                            reData.ReturnObj = saleCount;
                        }
                    }
                    else
                    {
                        if (buyCount != maxOrderCount)
                        {
                            reData.Result = false;
                            reData.Message = string.Format("购买数量只能为：{0}", maxOrderCount);
                            reData.ReturnObj = maxOrderCount;
                        }
                    }
                }
                else if (itemmodel.MaxOrderCount > 0 && buyCount > maxOrderCount)
                {
                    // Can happen when the minimum exceeds the remaining cap. Example: min 10,
                    // remaining 4, sale 20, buy 6 reports the cap of 4; with sale 3 it reports 3
                    // instead.
                    if (maxOrderCount > saleCount)
                    {
                        reData.Result = false;
                        reData.Message = string.Format("商品的可售卖数量为：{0}", saleCount);
                        reData.ReturnObj = saleCount;
                    }
                    else
                    {
                        reData.Result = false;
                        reData.Message = string.Format("购买数量不能超过限购数量：{0}", maxOrderCount);
                        reData.ReturnObj = maxOrderCount;
                    }
                }
                else if (itemmodel.MaxOrderCount > 0 && buyCount == maxOrderCount)
                {
                    // Buying exactly the remaining cap is accepted unless it exceeds what is left
                    // to sell.
                    if (buyCount > saleCount)
                    {
                        reData.Result = false;
                        reData.Message = string.Format("商品的可售卖数量为：{0}", saleCount);
                        reData.ReturnObj = saleCount;
                    }
                }
                else
                {
                    // The three branches above cover every quantity when MaxOrderCount is
                    // positive, so this branch is reached only for uncapped campaigns. Example:
                    // min 5, sale 20, buy 2 asks for 5. Min 5, sale 3, buy 2 allows only 3.
                    if (buyCount <= saleCount)
                    {
                        if (minOrderCount < saleCount)
                        {
                            reData.Result = false;
                            reData.Message = string.Format("购买数量不可低于起订量：{0}", minOrderCount);
                            reData.ReturnObj = minOrderCount;
                        }
                        else
                        {
                            if (buyCount != saleCount)
                            {
                                reData.Result = false;
                                reData.Message = string.Format("购买数量只能为：{0}", saleCount);
                                reData.ReturnObj = saleCount;
                            }
                        }
                    }
                    else
                    {
                        reData.Result = false;
                        reData.Message = string.Format("商品的可售卖数量为：{0}", saleCount);
                        reData.ReturnObj = saleCount;
                    }
                }
            }
            else if (itemmodel.MaxOrderCount > 0 && buyCount > maxOrderCount)
            {
                // The quantity is at or above the minimum but exceeds the remaining cap. Example:
                // cap 10, 2 already bought, buy 9, sale 20: the message cites the cap of 10 and
                // ReturnObj carries the remaining 8.
                if (saleCount < buyCount && saleCount < maxOrderCount)
                {
                    reData.Result = false;
                    reData.Message = string.Format("商品的可售卖数量为：{0}", saleCount);
                    reData.ReturnObj = saleCount;
                }
                else
                {
                    reData.Result = false;
                    reData.Message = string.Format("购买数量累计不可高于限定量：{0}", itemmodel.MaxOrderCount);
                    reData.ReturnObj = maxOrderCount;
                }
            }
            else if (buyCount > saleCount)
            {
                // With no cap problem, the only remaining limit is SaleQty.
                reData.Result = false;
                reData.Message = string.Format("商品的可售卖数量为：{0}", saleCount);
                reData.ReturnObj = saleCount;
            }

            return reData;
        }

        /// <summary>
        /// 根据订单查询活动
        /// </summary>
        public Model.SalesPresell GetSalesPresellByOrderId(Guid manufacturersId, Guid affidataId, long orderId)
        {
            // This OrderDetailBll is built without the database key. Product ID 0 is passed, and
            // the campaign comes from the SalesPresellId of the order line returned.
            orderDetailBll = new OrderDetailBll();
            var orderproduct = orderDetailBll.GetOrderProcductByView(manufacturersId, affidataId, orderId, 0);

            if (orderproduct != null)
            {
                return salesPresellDal.GetModel(orderproduct.SalesPresellId);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得倒计时预售活动
        /// </summary>
        public Model.SalesPresell GetSalesPresellForCountDown(Guid manufacturersId, Guid affidataId, long orderId)
        {
            // A null list from GetModelList is replaced by an empty one, so the count below works
            // either way.
            List<Model.Order_product_mid> orderproducts = new Order_product_mid(_dbName).GetModelList(string.Format("OrderId={0}", orderId)) ?? new List<Model.Order_product_mid>();

            // A countdown campaign is returned only when the order has exactly one non-gift line,
            // taken from that line's SalesPresellId; otherwise null.
            if (orderproducts.Count(t => t.IsGift == false) == 1)
            {
                return GetModel(orderproducts.First(t => t.IsGift == false).SalesPresellId);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 更新预售状态
        /// </summary>
        public bool UpdateState()
        {
            // A bulk state refresh done entirely in the DAL, called with a null argument.
            return salesPresellDal.UpdateState(null);
        }

        /// <summary>
        /// 获取客户端预售商品列表
        /// </summary>
        public IList<Model.ProductData> GetCustomerSalesPresellProductList(bool isAgency, Guid quarazoDataId, Guid customerId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL applies isAgency, the store and the customer to the paging query; rows map
            // to ProductData and Counts comes back through the out parameter.
            return DataTableHelper.DataTableToList<Model.ProductData>(salesPresellDal.GetCustomerSalesPresellProductList(isAgency, quarazoDataId, customerId, wheres, orderBy, pageSize, pageIndex, out Counts));
        }

        /// <summary>
        /// 获取客户端预售商品数量
        /// </summary>
        public int GetCustomerSalesPresellProductCount(bool isAgency, Guid quarazoDataId, Guid customerId, string wheres)
        {
            return salesPresellDal.GetCustomerSalesPresellProductCount(isAgency, quarazoDataId, customerId, wheres);

        }

        /// <summary>
        /// 处理已抢顾客列表
        /// </summary>
        public DataTable GetSalePressCustomerList(Model.SalesPresell salesItem, out decimal saleCustomerCount)
        {
            // brushCount stays 0 unless the list is truncated, so small lists report 0 as
            // saleCustomerCount.
            decimal brushCount = 0;
            DataTable tableList = salesPresellDal.GetSalePressCustomerList(salesItem.Id);
            // Lists of 20 rows or more are cut to their first 20 rows for display.
            if (tableList != null && tableList.Rows.Count > 19)
            {

                if (salesItem != null)
                {
                    // The displayed count is half of BrushesQty, rounded down, plus the real row
                    // count, capped at TotalNumber. Example: BrushesQty 7 and 25 rows give 3 + 25
                    // = 28, which becomes 26 if TotalNumber is 26.
                    brushCount = Math.Floor(salesItem.BrushesQty / 2) + tableList.Rows.Count;

                    if (brushCount > salesItem.TotalNumber)
                    {
                        brushCount = salesItem.TotalNumber;
                    }
                }
                //处理抢购列表数据
                DataTable newSource = tableList.Clone();
                for (int i = 0; i < 20; i++)
                {
                    newSource.ImportRow(tableList.Rows[i]);

                }
                tableList = newSource;
            }
            saleCustomerCount = brushCount;
            return tableList;
        }

        /// <summary>
        /// 获取顾客可参加的预售计划,查询单个商品的预售活动 Affdataid供应商ID、CustomerID客户ID、Proid商品ID、ApplyTo 应用到Type 类型
        /// </summary>
        public Model.SalesPresell GetStartSalesPresell(Guid affidataid, Guid customerid, long proid, ApplyToEnum applyto, TypeEnum type, bool isSupplier = false)
        {
            // Convenience overload that accepts in-progress or not-started campaigns of a single
            // type.
            return GetStartSalesPresell(affidataid, customerid, proid, new List<int>() { (int)SalesPresellStateEnum.IN, (int)SalesPresellStateEnum.NOTSTART }, applyto, new List<int>() { (int)type }, isSupplier);
        }

        /// <summary>
        /// 获取顾客可参加的预售计划,查询单个商品的预售活动 Affdataid供应商ID、CustomerID客户ID、Proid商品ID、ApplyTo 应用到Type 类型
        /// </summary>
        public Model.SalesPresell GetStartSalesPresell(Guid affidataid, Guid customerid, long proid, SalesPresellStateEnum salespresellstate, ApplyToEnum applyto, TypeEnum type)
        {
            // Convenience overload for one state and one type, always looked up on the customer
            // path.
            return GetStartSalesPresell(affidataid, customerid, proid, new List<int>() { (int)salespresellstate }, applyto, new List<int>() { (int)type }, false);
        }


        /// <summary>
        ///  获取顾客可参加的预售计划,查询单个商品的预售活动 Affdataid供应商ID、CustomerID客户ID、Proid商品ID、ApplyTo 应用到Type类型
        /// </summary>
        public Model.SalesPresell GetStartSalesPresell(Guid affidataid, Guid customerid, long proid, List<int> salespresellstateList, ApplyToEnum applyto, List<int> typeList, bool isSupplier = false)
        {
            // Finds one campaign for a product. isSupplier scopes it by the store affidataid
            // alone. Otherwise the customer's record gives the scope plus a visibility filter, and
            // an unknown customer yields null. This method also assigns the customerBll field that
            // the CustomerData overload of GetSalesPresellManufacturersSqlStr reads.
            customerBll = new CustomerDataBll(_dbName);

            StringBuilder additionxml = new StringBuilder();
            Model.SalesPresell model = null;

            if (isSupplier)
            {
                Model.CustomerData cumodel = customerBll.GetModel(affidataid);
                Guid ManufacturersId = cumodel != null ? cumodel.ManufacturersId : affidataid;
                int QuarazoLevelNum = cumodel != null ? cumodel.LevelNum : 0;
                string manufactursSql = GetSalesPresellManufacturersSqlStr(ManufacturersId, affidataid, QuarazoLevelNum);

                additionxml.Append(manufactursSql);
                // Only arguments {1} to {4} appear in the format; the states and types are joined
                // into comma lists for the IN clauses.
                additionxml.AppendFormat(" and ProductId={1} and [State] in({2}) and ApplyTo={3} and Type in({4}) ", affidataid, proid, string.Join(",", salespresellstateList), (int)applyto, string.Join(",", typeList));

                model = GetLatestSalesPresellModel(additionxml.ToString());
            }
            else
            {
                Model.CustomerData cumodel = customerBll.GetModel(customerid);
                if (cumodel != null)
                {
                    string manufactursSql = GetSalesPresellManufacturersSqlStr(cumodel);

                    additionxml.Append(manufactursSql);
                    additionxml.AppendFormat(" and ProductId={1} and [State] in({2}) and ApplyTo={3} and Type in({4}) ", affidataid, proid, string.Join(",", salespresellstateList), (int)applyto, string.Join(",", typeList));

                    // A campaign is visible if IsOpen = 0, or if the customer's level and area
                    // both match ('all' or contained in the list), or if the customer's ID appears
                    // in CustomerIds. The matches use LIKE substring tests.
                    additionxml.AppendFormat(" and ( IsOpen = 0 or ( ((LevelIds = 'all' or LevelIds like '%{0}%') and(AttributionAreaIds = 'all' or AttributionAreaIds like '%{1}%')) OR [CustomerIds] like '%{2}%')) ", cumodel.LevelId, cumodel.AttributionAreaId, cumodel.Id);

                    // The row returned is the first one from the DAL's GetLatestSalesPresell, or
                    // null when there are none.
                    model = GetLatestSalesPresellModel(additionxml.ToString());
                }
            }

            return model;
        }

        /// <summary>
        /// List form of GetStartSalesPresell for a comma-separated product list. It returns an
        /// empty list when isSupplier is false and the customer is not found.
        /// </summary>
        public List<Model.SalesPresell> GetStartSalesPresellList(Guid affidataid, Guid customerid, string proids, List<int> salespresellstateList, ApplyToEnum applyto, List<int> typeList, bool isSupplier = false)
        {
            customerBll = new CustomerDataBll(_dbName);
            Model.CustomerData customer = customerBll.GetModel(customerid);
            StringBuilder strwhere = new StringBuilder();
            DataTable dt = new DataTable();
            List<Model.SalesPresell> list = new List<Model.SalesPresell>();

            if (isSupplier)
            {
                Model.CustomerData cumodel = customerBll.GetModel(affidataid);
                Guid ManufacturersId = cumodel != null ? cumodel.ManufacturersId : affidataid;
                int QuarazoLevelNum = cumodel != null ? cumodel.LevelNum : 0;
                string manufactursSql = GetSalesPresellManufacturersSqlStr(ManufacturersId, affidataid, QuarazoLevelNum);

                strwhere.Append(manufactursSql);
                // Leading and trailing commas are trimmed, then FilterIdList keeps only digits and
                // commas before the IDs go into the IN clause.
                strwhere.AppendFormat(" and ProductId IN ({1}) and [State] in({2}) and ApplyTo={3} and Type in({4}) ", affidataid, FilterIdList(proids.Trim(',')), string.Join(",", salespresellstateList), (int)applyto, string.Join(",", typeList));
                dt = GetList(strwhere.ToString());
            }
            else if (customer != null)
            {
                string manufactursSql = GetSalesPresellManufacturersSqlStr(customer);

                strwhere.Append(manufactursSql);
                strwhere.AppendFormat(" and ProductId IN ({1}) and [State] in({2}) and ApplyTo={3} and Type in({4}) ", affidataid, FilterIdList(proids.Trim(',')), string.Join(",", salespresellstateList), (int)applyto, string.Join(",", typeList));

                strwhere.AppendFormat(" and ( IsOpen = 0 or ( ((LevelIds = 'all' or LevelIds like '%{0}%') and(AttributionAreaIds = 'all' or AttributionAreaIds like '%{1}%')) OR [CustomerIds] like '%{2}%')) ", customer.LevelId, customer.AttributionAreaId, customer.Id);

                dt = GetList(strwhere.ToString());
            }

            if (dt != null && dt.Rows.Count > 0)
            {
                // The rows are mapped only when the query returned any; otherwise the empty list
                // made above is returned.
                list = DataTableHelper.DataTableToList<Model.SalesPresell>(dt).ToList();
            }

            return list;
        }

        /// <summary>
        /// 获取顾客可参加的活动预售
        /// </summary>
        public string GetSalesPresellManufacturersSqlStr(Guid ManufacturersId, Guid AffidataId, int QuarazoLevelNum)
        {
            // Builds the scope for a store or owner. When ManufacturersId equals AffidataId, it
            // covers that owner's own non-cross campaigns and its cross campaigns with
            // IsAgencyOpen 0. Otherwise it covers AffidataId's own non-cross campaigns, plus the
            // owner's cross campaigns where IsAgencyOpen is 0, equals the level number, or is 99
            // with AffidataId in AgencyIds.
            string Result = string.Empty;

            //门店查看
            if (ManufacturersId == AffidataId)
            {
                Result = string.Format(" ManufacturersId='{0}' and (ISNULL(IsAcross, 0) = 0 OR (ISNULL(IsAcross, 0) = 1 AND IsAgencyOpen = 0)) ", AffidataId);

            }
            else
            {
                Result = string.Format(" ((ISNULL(IsAcross, 0) = 0 AND ManufacturersId = '{0}') OR (ISNULL(IsAcross, 0) = 1 AND ManufacturersId='{1}' AND (IsAgencyOpen = 0 OR IsAgencyOpen = '{2}' OR (IsAgencyOpen = 99 AND AgencyIds like '%{0}%'))))", AffidataId, ManufacturersId, QuarazoLevelNum);
            }

            return Result;
        }

        public string GetSalesPresellManufacturersSqlStr(Model.CustomerData cuModel)
        {
            // The level is that of the customer's parent, falling back to 0 when the parent has no
            // record. This line uses the customerBll field, which must already have been assigned.
            int level = customerBll.GetModel(cuModel.ParentId)?.LevelNum ?? 0;
            Guid OwnerId = cuModel.ManufacturersId;
            Guid ParentId = cuModel.ParentId;
            string Result = string.Empty;

            // The customer-scope clause is appended only inside the cross-store conditions;
            // non-cross campaigns are not filtered by customer type.
            string customerScopeWhereSql = GetCustomerScopeWhereSql(cuModel);
            //门店查看
            if (OwnerId == ParentId)
            {
                // The customer's parent is the owner itself, so only the owner's campaigns are
                // considered.
                Result = string.Format(" ManufacturersId='{0}' and (ISNULL(IsAcross, 0) = 0 OR (ISNULL(IsAcross, 0) = 1 AND IsAgencyOpen = 0 {1})) ", ParentId, customerScopeWhereSql);
            }
            else
            {
                Result = string.Format(" ((ISNULL(IsAcross, 0) = 0 AND ManufacturersId = '{0}') OR (ISNULL(IsAcross, 0) = 1 AND ManufacturersId='{1}' AND (IsAgencyOpen = 0 OR IsAgencyOpen = '{2}' OR (IsAgencyOpen = 99 AND AgencyIds like '%{0}%')) {3} ))", ParentId, OwnerId, level, customerScopeWhereSql);
            }

            return Result;

        }

        public string GetCustomerScopeWhereSql(Model.CustomerData cuModel)
        {
            // The first matching rule wins. Distribution customers require digit '1' in
            // CustomerScope, AccountType 3 requires '3', and AccountType 1 or 2 requires '2'. A
            // scope of 'all' or NULL always passes, and other customers get no clause.
            LevelDataBll levelDataBll = new LevelDataBll(_dbName);

            if (levelDataBll.IsDistributionCustomer(cuModel.LevelId, cuModel.ParentId))
            {
                return " and (CustomerScope='all' or CustomerScope is null or CHARINDEX('1',CustomerScope)>0 ) ";
            }
            else if (cuModel.AccountType == 3)
            {
                return " and (CustomerScope='all' or CustomerScope is null or CHARINDEX('3',CustomerScope)>0 ) ";
            }
            else if (cuModel.AccountType == 1 || cuModel.AccountType == 2)
            {
                return " and (CustomerScope='all' or CustomerScope is null or CHARINDEX('2',CustomerScope)>0 ) ";
            }

            return "";
        }

        public Model.SalesPresell GetLatestSalesPresellModel(string strWhere)
        {
            List<Model.SalesPresell> modelList = new List<Model.SalesPresell>();
            DataTable tableList = new DataTable();

            // The DAL returns the matching rows, and only the first mapped row is used.
            tableList = salesPresellDal.GetLatestSalesPresell(strWhere);

            if (tableList != null && tableList.Rows.Count > 0)
            {
                modelList = DataTableHelper.DataTableToList<Model.SalesPresell>(tableList).ToList();
            }

            // No matching campaign yields null, which callers test before using the result.
            if (modelList.Count <= 0)
            {
                return null;
            }
            else
            {
                return modelList[0];
            }
        }

        /// <summary>
        /// 根据顾客设置商品预售或者秒杀条件
        /// </summary>
        public void SetSalesPresellProductInfo(Guid manufacturersId, Guid affidataid, Guid customerid, Model.ProductData promode, ApplyToEnum applyto, TypeEnum type)
        {
            // Looks up an in-progress or not-started campaign on the customer path, then applies
            // it through the main overload.
            Model.SalesPresell itemmodel = GetStartSalesPresell(affidataid, customerid, promode.Id, applyto, type, false);

            SetSalesPresellProductInfo(manufacturersId, affidataid, customerid, promode, itemmodel);
        }

        /// <summary>
        /// 根据顾客设置正在进行的商品预售或者秒杀条件
        /// </summary>
        public void SetStartSalesPresellProductInfo(Guid manufacturersId, Guid affidataid, Guid customerid, Model.ProductData promode, ApplyToEnum applyto, TypeEnum type)
        {
            // Same as SetSalesPresellProductInfo, but only an in-progress campaign is applied.
            Model.SalesPresell itemmodel = GetStartSalesPresell(affidataid, customerid, promode.Id, SalesPresellStateEnum.IN, applyto, type);

            SetSalesPresellProductInfo(manufacturersId, affidataid, customerid, promode, itemmodel);
        }

        /// <summary>
        /// 设置商品预售信息
        /// </summary>
        /// <param name="promode">商品</param>
        /// <param name="itemmodel">预售model</param>
        public void SetSalesPresellProductInfo(Guid manufacturersId, Guid affidataid, Guid customerid, Model.ProductData promode, Model.SalesPresell itemmodel)
        {
            // Nothing is changed unless both the product and a campaign with a positive Id are
            // present.
            if (promode != null && itemmodel != null && itemmodel.Id > 0)
            {
                orderdetailBll = new OrderDetailBll();
                unitBll = new UnitDataBll();

                promode.IsSalesPresell = true;
                promode.PresellType = itemmodel.Type;
                promode.PresellState = itemmodel.State;
                promode.PresellStartTime = itemmodel.StartTime;
                promode.PresellEndTime = itemmodel.EndTime;

                // The product can be ordered at the presale price while the campaign is in
                // progress, or when it has not started and is of Common type. A flash sale that
                // has not started shows its limits only.
                if (itemmodel.State == (int)(SalesPresellStateEnum.IN) || (itemmodel.State == (int)(SalesPresellStateEnum.NOTSTART) && itemmodel.Type == (int)(TypeEnum.Common)))
                {
                    //获得顾客购买量
                    decimal CustomerOrderNum = orderdetailBll.GetSalespresellProductCount(manufacturersId, affidataid, 0, itemmodel.Id, customerid);

                    promode.IsOrder = true;
                    promode.IsAllowPriceName = false;
                    promode.MarketPrice = itemmodel.PresellPrice;
                    promode.OldOrderPrice = itemmodel.PresellPrice;
                    // Negative minimum and maximum values are clamped to 0 on itemmodel itself, so
                    // the caller's object is also changed.
                    itemmodel.MinOrderCount = itemmodel.MinOrderCount <= 0 ? 0 : itemmodel.MinOrderCount;
                    promode.MinOrderCount = itemmodel.MinOrderCount;

                    itemmodel.MaxOrderCount = itemmodel.MaxOrderCount <= 0 ? 0 : itemmodel.MaxOrderCount;

                    if (itemmodel.MaxOrderCount > 0) //如果固定
                    {
                        // The cap shown is the remaining allowance. Example: cap 10, 24 base units
                        // bought, Conversion 12 gives 10 - 2 = 8. Without a cap, SaleQty is shown.
                        promode.MaxOrderCount = itemmodel.MaxOrderCount - (CustomerOrderNum / itemmodel.Conversion);
                    }
                    else
                    {
                        promode.MaxOrderCount = itemmodel.SaleQty;
                    }
                }
                else if (itemmodel.State == (int)(SalesPresellStateEnum.NOTSTART) && itemmodel.Type == (int)(TypeEnum.FlashSale))
                {
                    promode.MinOrderCount = itemmodel.MinOrderCount <= 0 ? 0 : itemmodel.MinOrderCount;
                    // A not-started flash sale shows its cap, or SaleQty when it has no cap.
                    promode.MaxOrderCount = itemmodel.MaxOrderCount <= 0 ? itemmodel.SaleQty : itemmodel.MaxOrderCount;
                }

                // All unit flags are cleared first so that exactly one of them is set below.
                promode.IsUnit = promode.IsUnit1 =promode.IsUnit2= false;

                if (itemmodel.Conversion <= 1) //可售数量显示基本单位
                {
                    promode.IsUnit = true;
                    promode.UnitId = itemmodel.UnitId;
                }
                else
                {
                    promode.IsUnit1 = true;
                    promode.Unit1Id = itemmodel.UnitId; //可售数量显示副单位
                    // When Conversion is above 1, the campaign unit is shown as the secondary
                    // unit. Its name comes from UnitDataBll and is empty when the unit is not
                    // found.
                    Model.UnitData unitmodel = unitBll.GetModel(itemmodel.UnitId);
                    promode.Unit1Name = unitmodel == null ? "" : unitmodel.Name;
                    promode.Conversion1 = itemmodel.Conversion;
                }
            }
        }

        /// <summary>
        /// 查询所有订单数据+已购数
        /// </summary>
        public IList<SalesPresellData> GetPresellTotalData(Guid manufacturersId, long SalesPresellId)
        {
            // Maps the DAL's per-campaign order totals for this manufacturer to SalesPresellData
            // rows.
            return DataTableHelper.DataTableToList<SalesPresellData>(salesPresellDal.GetPresellTotalData(manufacturersId, SalesPresellId));
        }

        /// <summary>
        /// 跨店查询所有订单数据+已购数
        /// </summary>
        public IList<SalesPresellData> GetAcrossPresellData(Guid manufacturersId, long SalesPresellId, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Paged form for cross-store campaigns; Counts returns the total row count from the
            // DAL.
            return DataTableHelper.DataTableToList<SalesPresellData>(salesPresellDal.GetAcrossPresellData(manufacturersId, SalesPresellId, orderBy, pageSize, pageIndex, out Counts));
        }

        /// <summary>
        /// 获取预售订单列表
        /// </summary>
        public IList<PresellOrderData> GetPresellOrderDataList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The filter strWhere, the order and the paging go to the DAL unchanged.
            return DataTableHelper.DataTableToList<PresellOrderData>(salesPresellDal.GetPresellOrderDataList(strWhere, orderBy, pageSize, pageIndex, out Counts));
        }

        /// <summary>
        /// 批量新增或修改跨店预售关店状态
        /// </summary>
        public bool SaveAcrossData(Guid manufacturersId, Guid quarazoDataId, List<Model.SalesPresell> list, bool isUpdate)
        {
            // The agency close step runs only after the DAL save succeeds, and its result becomes
            // the method's result; quarazoDataId is used only by that step.
            bool Result = salesPresellDal.SaveAcrossData(manufacturersId, list, isUpdate);

            if (Result)
            {
                commBll = new CommBll(_dbName);
                Result = commBll.CloseAgencySalespresell(manufacturersId, quarazoDataId, list);
            }

            return Result;
        }

        /// <summary>
        /// 只保留数字与逗号，用于拼接商品ID列表
        /// </summary>
        private static string FilterIdList(string ids)
        {
            // A null input returns null. Any other input keeps only digits and commas, so "12,
            // 3a,4" becomes "12,3,4".
            if (ids == null)
            {
                return null;
            }

            return new string(ids.Where(c => (c >= '0' && c <= '9') || c == ',').ToArray());
        }
    }
}
