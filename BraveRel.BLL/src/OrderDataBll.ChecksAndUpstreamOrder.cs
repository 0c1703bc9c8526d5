/*
 * Provides the order-side business operations: thin pass-throughs to orderDal for querying,
 * checking and recalculating orders; batch helpers that split comma-separated id strings and merge
 * per-order outcomes into one ReturnData; and checks on what an upstream order may contain.
 * CheckProductList gathers, reason by reason, the products a customer cannot order. These reasons
 * are permission, visibility, presale, custom product, customer or level price rows, and stock.
 * CraterParentOrder turns a downstream order into a new order for the parent account by calling
 * CreateParentOrder and then OrderDataConfimSubmit. Helper business objects are assigned to fields
 * each call, bound to the same _dbName.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;
namespace BraveRel.BLL
{
    /// <summary>
    /// OrderData - 订单数据表
    /// </summary>
    public partial class OrderDataBll : OrderData
    {
        /// <summary>
        /// 获取订单的商品详情
        /// </summary>
        /// <param name="quarazoDataId">帐套ID</param>
        /// <param name="staffId">业务员ID</param>
        /// <param name="where">查询条件</param>
        /// <param name="ShipmentsTimeBegin"></param>
        /// <param name="ShipmentsTimeEnd"></param>
        /// <param name="roomId"></param>
        /// <param name="cusOrderBy">自定义排序</param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize">每页的大小</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="rowIds">ID集合</param>
        /// <param name="type">1、商品 2、订单</param>
        /// <returns></returns>
        public List<View_OrderDetail> GetOrderProductData(Guid quarazoDataId, Guid staffId, string where, DateTime ShipmentsTimeBegin, DateTime ShipmentsTimeEnd, string roomId, int cusOrderBy, string orderBy, int pageSize, int pageIndex, string rowIds, int type, out int counts, out OrderProductInfoSum sumItem)
        {
            // Pure delegation; the total row count and the summary row come back through the DAL's
            // out parameters.
            return orderDal.GetOrderProductData(quarazoDataId, staffId, where, ShipmentsTimeBegin, ShipmentsTimeEnd, roomId, cusOrderBy, orderBy, pageSize, pageIndex, rowIds, type, out counts, out sumItem);
        }

        /// <summary>
        /// 判断是否是首单
        /// </summary>
        /// <param name="AffidataId">源厂商ID</param>
        /// <param name="CustomerId">客户ID</param>
        /// <param name="OrderId">订单ID</param>
        /// <returns></returns>
        public bool IsFirstSingle(Guid AffidataId, Guid CustomerId, long OrderId)
        {
            // Delegates to the DAL with the source account, the customer and the order being
            // checked.
            return orderDal.IsFirstSingle(AffidataId, CustomerId, OrderId);
        }

        /// <summary>
        /// 订单审核
        /// </summary>
        /// <param name="orderid"></param>
        /// <param name="createrId"></param>
        /// <param name="createrName"></param>
        /// <param name="isUpdateProceeds">判断是否转预付款</param> 
        /// <param name="stockRecordSource"></param>
        /// <param name="unloadingChargeMoney"></param>
        /// <returns></returns>
        public bool OrderCheckCalc(Int64 orderid, out decimal unloadingChargeMoney, Guid createrId, string createrName, bool isUpdateProceeds, int stockRecordSource)
        {
            // The order record is read here so the DAL check gets both the id and the loaded
            // model; whatever GetModel returns, including null, is passed on unchanged.
            BraveRel.Model.OrderData orderItem = orderDal.GetModel(orderid);
            return orderDal.OrderCheckCalc(null, orderid, out unloadingChargeMoney, createrId, createrName, isUpdateProceeds, stockRecordSource, orderItem);
        }

        /// <summary>
        /// 修改订单时，计算成本和计算库存
        /// </summary>
        /// <param name="orderid">订单ID</param>
        /// <param name="createrId"></param>
        /// <param name="createrName"></param>
        /// <returns></returns>
        public bool OrderUpdateCalc(Int64 orderid, Guid createrId, string createrName, out decimal unloadingChargeMoney, bool isDeposit)
        {
            // Cost and stock recalculation is done entirely in the DAL; the transfer amount comes
            // back through unloadingChargeMoney.
            return orderDal.OrderUpdateCalc(null, orderid, createrId, createrName, out unloadingChargeMoney, isDeposit);
        }

        /// <summary>
        /// 批量修改订单转存到预收款
        /// </summary>
        /// <param name="orderIds">订单ID</param>
        /// <param name="createrId">操作人</param>
        /// <param name="createrName">操作姓名</param>
        /// <param name="unloadingChargeMoney">转存到预收款金额</param>
        /// <param name="isDeposit">bool</param>
        /// <returns></returns>
        public ReturnData OrderUpdateCalcs(string orderIds, Guid createrId, string createrName, out decimal unloadingChargeMoney, bool isDeposit = false)
        {
            // The out value is overwritten by each OrderUpdateCalc call, so after the loop it
            // holds the amount from the last order processed, not a total.
            unloadingChargeMoney = 0;
            string[] strItems = null;
            Int64 orderId = 0;
            string billNo = "";
            bool result = false;
            var results = new List<bool>();
            var resultsMeages = new List<string>();
            // Each entry is expected as "id:billNo", e.g. "101:SO001,102:SO002"; entries without a
            // colon are skipped.
            foreach (string str in orderIds.Split(','))
            {
                strItems = str.Split(':');
                if (strItems.Length > 1)
                {
                    orderId = Transform.TransInt64(strItems[0]);
                    billNo = strItems[1];
                    // Only ids that convert to a positive number are recalculated; the bill number
                    // is kept only to name the order in a failure message.
                    if (orderId > 0)
                    {
                        // Every order here is recalculated with isDeposit passed as true, whatever
                        // the method's own isDeposit argument is.
                        result = OrderUpdateCalc(Transform.TransInt64(orderId), createrId, createrName, out unloadingChargeMoney, true);
                        if (!result)
                        {
                            // Only failures are recorded, so results holds nothing but false
                            // values and its count is the number of failed orders.
                            results.Add(result);
                            resultsMeages.Add("单号【" + billNo + "】转存到预存款失败");
                        }
                    }
                }
            }
            ReturnData returnData = new ReturnData();

            // With any failure, Utility.BathAction builds the combined outcome from the failure
            // list. For example, if order 102 fails, results is [false] and the messages hold one
            // line naming SO002. With no failures the call reports success.
            if (results.Count > 0)
            {
                returnData = Utility.BathAction(results, resultsMeages, "批量订单审核");
            }
            else
            {
                returnData.Result = true;
                returnData.Message = "转存到预存款成功";
            }

            return returnData;
        }

        /// <summary>
        /// 验证库存
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <param name="checkProlist">需要验证库存的商品</param>
        /// <returns></returns>
        public IList<Model.ProductData> CheckSurpassProduct(Int64 orderId, IList<Model.ProductData> checkProlist)
        {
            // A new OrderDetailBll bound to the current database is stored in the shared field
            // before use.
            orderdetailbll = new OrderDetailBll(_dbName);
            IList<Model.ProductData> _surpassProlist = new List<Model.ProductData>();
            // Only non-gift, released detail lines of the order are compared against the requested
            // products.
            IList<BraveRel.Model.Order_product_mid> localOrderProductDetailList = orderdetailbll.GetOrderDetailList(" OrderId='" + orderId + "'  and IsGift=0 and Release=1");
              
            BraveRel.Model.Order_product_mid localOrderProductDetailModel = null;
            foreach (Model.ProductData promodel in checkProlist)
            {
                // When the order has no such lines, every requested product is returned for
                // checking.
                if (localOrderProductDetailList!=null&&localOrderProductDetailList.Count>0)
                {
                    localOrderProductDetailModel = localOrderProductDetailList.Where(op => op.ProductId == promodel.Id).FirstOrDefault();
                    if (localOrderProductDetailModel != null && localOrderProductDetailModel.ProductId > 0)//订单中已存在该商品
                    {
                        // A product already on the order is kept only when the requested StockQty
                        // exceeds its current OrderCount and the line has no presale link. Its
                        // OldStockQty is set to the line's base quantity, e.g. UnitCount 3 ×
                        // Conversion 12 = 36. Products whose requested quantity does not exceed
                        // the existing count are left out.
                        if (localOrderProductDetailModel.OrderCount < promodel.StockQty && localOrderProductDetailModel.SalesPresellId == 0)
                        {
                            promodel.OldStockQty = localOrderProductDetailModel.UnitCount * localOrderProductDetailModel.Conversion;
                            _surpassProlist.Add(promodel);
                        }
                    }
                    else
                    {
                        // Products not yet on the order are always kept.
                        _surpassProlist.Add(promodel);
                    }
                }else
                {
                    _surpassProlist.Add(promodel);
                }
            }
            // The returned list holds the caller's own ProductData objects, some with OldStockQty
            // now set.
            return _surpassProlist;
        }

        /// <summary>
        /// 是否要卸货费
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <param name="operation">2 单改单  7——保存修改</param>
        /// <returns></returns>
        public ReturnData IsUnloadingCharge(Int64 orderId,int operation, Guid affidataid)
        {
            // Both helper objects are rebuilt for the current database before the setting and
            // payment lookups.
            settingBll = new SystemSettingBll(_dbName);
            proceedsBll = new ProceedsDataBll(_dbName);
            bool result = false;
            int count = 0;
            decimal moneyCount = 0.00M; 
            // The check runs only when the AllowOrderPriceOverSave setting for this account is
            // exactly the string "True". Otherwise the result is Result false, State 0 and
            // ReturnObj 0.
            bool isretained = settingBll.GetModelByCode("AllowOrderPriceOverSave", affidataid) == "True";
            if (isretained)
            {
                // Payment records with State 1 for this order decide whether any payment exists;
                // their count is returned in State.
                IList<Model.ProceedsData> paylist = proceedsBll.GetModelList(" OrderId=" + orderId + " and State=" + 1);
                result = paylist != null && paylist.Count > 0;
                count = paylist == null ? 0 : paylist.Count;

                decimal paidMoney = proceedsBll.GetOrderPaidMoney(_dbName, orderId);
                // For a void-and-edit, the whole paid amount is returned. For an edit, the surplus
                // of paid money over the new total is returned, e.g. paid 500 with NewSumPrice 420
                // gives 80. Any other operation value leaves the amount at 0.
                if (operation == (int)WayOfAmendOrder.ByVoidupdate)//作废修改
                {
                    moneyCount = paidMoney;
                }
                else if (operation == (int)WayOfAmendOrder.ByUpdate)//单改单
                {
                    BraveRel.Model.OrderData model = GetModel(orderId);
                    moneyCount = paidMoney - model.NewSumPrice;
                }
            }
            // Result is true only when the amount is positive and payment records exist. With paid
            // 300 and a new total of 350, ReturnObj is -50 but Result is false. ReturnObj2 carries
            // the setting flag so callers know whether the check ran.
            return new ReturnData { Result = moneyCount <= 0 ? false : result, State = count, ReturnObj = moneyCount, ReturnObj2 = isretained };
        }


        /// <summary>
        /// 批量是否要卸货费
        /// </summary>
        /// <param name="orderIds">订单ID数组</param>
        /// <param name="operation">2 单改单  7——保存修改</param>
        /// <param name="affidataid"></param>
        /// <returns></returns>
        public ReturnData IsUnloadingCharges(string orderIds, int operation,Guid affidataid)
        {
            settingBll = new SystemSettingBll(_dbName);
            bool result = false;
            int count = 0;
            decimal moneyCount = 0.00M;
            // The setting is read once here to decide whether to loop; each IsUnloadingCharge call
            // reads it again for the same account.
            bool isretained = settingBll.GetModelByCode("AllowOrderPriceOverSave", affidataid) == "True";
            if (isretained)
            {
                ReturnData returnDate = new ReturnData();
                // Ids are comma-separated; blank or non-positive entries are skipped.
                foreach (string str in orderIds.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(str) && Transform.TransInt64(str) > 0)
                    {
                        returnDate = IsUnloadingCharge(Transform.TransInt64(str), operation, affidataid);
                        if (returnDate.Result)
                        {
                            // The batch Result is true if any single order needs the charge.
                            result = true;
                        }
                        count += returnDate.State;
                        // Counts and amounts are summed as returned, negatives included; amounts
                        // of +80 and -50 give a total of 30.
                        moneyCount += Transform.TransDecimal(returnDate.ReturnObj);
                    }
                }
            }
            return new ReturnData { Result = result, State = count, ReturnObj = moneyCount, ReturnObj2 = isretained };
        }

        /// <summary>
        /// 生成上游订单
        /// </summary>
        /// <param name="productIds">商品ID，多个“,”分割</param>
        /// <param name="customerId">客户ID（当前登录的客户ID）</param>
        /// <param name="affidataId">帐套ID（当前登录的客户的帐套ID）</param>
        /// <returns></returns>
        public IList<Model.ProductData> CheckProductList(string productIds, Guid customerId, Guid affidataId, Guid manufacturersId)
        {
            // Every helper business object is recreated for the current database before the
            // checks.
            permissionBll = new ProductPermissionBll(_dbName);
            productBll = new ProductDataBll(_dbName);
            pcmidBll = new Product_customer_midBll(_dbName);
            plmidBll = new Product_level_midBll(_dbName);
            mlProductBll = new MultiLevelProductBll(_dbName);
            settingBll = new SystemSettingBll(_dbName);
            stockBll = new StockBll(_dbName);
            ProductVisibleBll visibleBll = new ProductVisibleBll(_dbName);
            List<Model.ProductData> _noBuyList = new List<Model.ProductData>();
            bool isAllow = false;
            // Only digits, commas and hyphens are kept from the id list.
            productIds = new string((productIds ?? string.Empty).Where(ch => (ch >= '0' && ch <= '9') || ch == ',' || ch == '-').ToArray());
            // The list is framed with -1 on both sides; with input ",12,34," it becomes
            // "-1,12,34,-1".
            productIds = "-1" + productIds + "-1";
            string whereCondition = "";
            // The same id set is matched against three different columns: product Id, ProductId in
            // the customer and level tables, and ManuProductId in the multi-level table.
            string _whereCondition = string.Format(" [Id] In({0}) ", productIds);    //厂商商品
            string _condition2 = string.Format(" [ProductId] In({0}) ", productIds); //客户商品（金额、等级、权限）
            string _condition3 = string.Format("  [ManuProductId]  In({0}) ", productIds); //客户商品（金额、等级、权限）

            // This manufacturer product list is the base for the permission, visibility and
            // presale checks.
            List<Model.ProductData> productList = productBll.GetListByWhere(_whereCondition).ToList();   //厂商所有商品列表
            #region 该下单人的商品权限即可见的商品
            // Whatever GetPermissionProduct returns is added to the blocked list as returned,
            // before any other check.
            _noBuyList.AddRange(permissionBll.GetPermissionProduct(affidataId, customerId, productList));
            #endregion            
            #region 不限货
            // When the manufacturer passes NonStandardCheckPower for code 332, every product
            // missing from the visible list is blocked.
            if (new AccountBll().NonStandardCheckPower(manufacturersId, 332L))
            {
                var visibleProduct = visibleBll.GetVisibleProduct(manufacturersId, customerId, productList);
                foreach (var pro in productList)
                {
                    if (!visibleProduct.Exists(t => t.Id == pro.Id))
                    {
                        _noBuyList.Add(pro);   //不在商品可见里的商品
                    }
                }
            }            
            #endregion
            IList<Model.Product_customer_mid> pcmList;
            IList<Model.Product_level_mid> plmList;
            IList<Model.ProductData> eopList;
            IList<Model.ProductData> passList;

            {
                #region 预售商品
                IList<Model.MultiLevelProduct> salesModelList;
                // When the ordering account differs from the manufacturer, the presale test reads
                // the multi-level product rows for this account with IsPutaway 0. Otherwise it
                // uses the IsPutaway flag of the manufacturer's own products.
                if (manufacturersId != affidataId)//存在多级帐套时判断数量、金额是否满足  本级不需要判断
                {
                    //判断商品是否是预售商品
                    whereCondition = string.Format(" {0} AND [CustomerId]='{1}' AND [IsPutaway]=0", _condition3, affidataId);
                    salesModelList = mlProductBll.GetListByWhere(whereCondition);
                    if (salesModelList != null && salesModelList.Count > 0)
                    {
                        foreach (Model.MultiLevelProduct mlpromodel in salesModelList)
                        {
                            // Each section adds an id only if it is not already listed, keeping
                            // one entry per product; these entries carry only the Id.
                            if (_noBuyList.Where(p => p.Id == mlpromodel.ManuProductId).Count() == 0)
                            {
                                _noBuyList.Add(new Model.ProductData { Id = mlpromodel.ManuProductId }); //预售商品  
                            }
                        }
                    }
                }
                else
                {
                    //判断商品是预售商品
                    whereCondition = string.Format("[IsPutaway]=0 AND {0}", _whereCondition);
                    if (productList != null && productList.Count > 0)
                    {
                        foreach (Model.ProductData promodel in productList.Where(t => t.IsPutaway == false))
                        {
                            if (_noBuyList.Where(p => p.Id == promodel.Id).Count() == 0)
                            {
                                _noBuyList.Add(new Model.ProductData { Id = promodel.Id });   //预售商品  
                            }
                        }
                    }
                }
                #endregion
                #region 定制商品
                // Products whose CustomerId differs from their ManufacturersId are appended here
                // without the existing-entry check used by the other sections.
                if (manufacturersId == affidataId || SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting)
                {
                    IList<Model.ProductData> plist = productBll.GetListByWhere(_whereCondition);
                    if (plist != null && plist.Count > 0)
                    {
                        foreach (var pd in plist)
                        {
                            if (pd.CustomerId != pd.ManufacturersId)
                                _noBuyList.Add(new Model.ProductData { Id = pd.Id });
                        }
                    }
                }
                #endregion
                #region 金额
                // When AllowPriceName is "True", customer rows marked IsAllowPriceName also match,
                // in addition to rows with IsOrder 0. Any released matching row blocks its
                // product.
                isAllow = settingBll.GetModelByCode("AllowPriceName", manufacturersId, affidataId) == "True";
                if (isAllow)
                {
                    whereCondition = string.Format("[ManufacturersId]='{0}' AND {1} AND [CustomerId]='{2}' AND [Release]=1 AND ([IsOrder]=0 OR [IsAllowPriceName]=1)", affidataId, _condition2, customerId);
                }
                else
                {
                    whereCondition = string.Format("[ManufacturersId]='{0}' AND {1} AND [CustomerId]='{2}' AND [Release]=1 AND [IsOrder]=0", affidataId, _condition2, customerId);
                }
                pcmList = pcmidBll.GetListByWhere(whereCondition);
                if (pcmList != null && pcmList.Count > 0)
                {
                    foreach (Model.Product_customer_mid pcmmodel in pcmList)
                    {
                        if (_noBuyList.Where(p => p.Id == pcmmodel.ProductId).Count() == 0)
                        {
                            _noBuyList.Add(new Model.ProductData { Id = pcmmodel.ProductId });
                        }
                    }
                }
                #endregion
                #region 等级
                if (isAllow)
                {
                    // The level check uses the same rules, but matches rows by the customer's
                    // LevelId, read from CustomerData through a subquery.
                    whereCondition = string.Format("[ManufacturersId]='{0}' AND {1} AND [LevelId]=(SELECT [LevelId] FROM [CustomerData] WHERE [Id]='{2}') AND [Release]=1 AND ([IsOrder]=0 OR [IsAllowPriceName]=1)", affidataId, _condition2, customerId);
                }
                else
                {
                    whereCondition = string.Format("[ManufacturersId]='{0}' AND {1} AND [LevelId]=(SELECT [LevelId] FROM [CustomerData] WHERE [Id]='{2}') AND [Release]=1 AND [IsOrder]=0", affidataId, _condition2, customerId);
                }
                plmList = plmidBll.GetListByWhere(whereCondition);
                if (plmList != null && plmList.Count > 0)
                {
                    foreach (Model.Product_level_mid plmmodel in plmList)
                    {
                        if (_noBuyList.Where(p => p.Id == plmmodel.ProductId).Count() == 0)
                        {
                            _noBuyList.Add(new Model.ProductData { Id = plmmodel.ProductId });
                        }
                    }
                }
                #endregion
                // The product list is read again for the stock check.
                eopList = productBll.GetListByWhere(_whereCondition);
            }
            #region 库存检查,如果厂商有订单，订单数加预订单，已指定大于库存的商品不能下订单  
            // Products that CheckStockQtySurpass returns for this manufacturer and account are
            // blocked for stock.
            passList = stockBll.CheckStockQtySurpass(manufacturersId, affidataId, 1, eopList);
            if (passList != null && passList.Count > 0)
            {
                foreach (Model.ProductData passList1 in passList)
                {
                    if (_noBuyList.Where(p => p.Id == passList1.Id).Count() == 0)
                    {
                        _noBuyList.Add(new Model.ProductData { Id = passList1.Id });  //库存不足  
                    }
                }
            }
            #endregion
            // The list is only a set of blocked products; entries after the permission and
            // visibility sections carry nothing but an Id.
            return _noBuyList;
        }

        /// <summary>
        /// 向上生成上级订单
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <param name="creater">创建人</param>
        /// <param name="customerData">客户信息</param>
        /// <param name="orderReItem">订单数据</param>
        /// <returns></returns>
        public ReturnData CraterParentOrder(string orderId, string creater, int orderCreateSoure, out Model.CustomerData customerData, out BraveRel.Model.OrderData orderReItem, out List<BraveRel.Model.Order_product_mid> order_productmidList, out bool existNotBuyProductre)
        {
            // This failure message is the default for every early return and for the exception
            // path.
            ReturnData _resultItem = new ReturnData();
            _resultItem.Message = "生成上游订单失败";
            customerData = null;
            orderReItem = null;
            order_productmidList = null;
            existNotBuyProductre = false;
            try
            {
                BillNoFormulateBll bll = new BillNoFormulateBll(_dbName);
                // long.Parse throws on a non-numeric id; the catch below turns that into a failed
                // result.
                BraveRel.Model.OrderData orderModel = GetModel(long.Parse(orderId));   //下级帐套下单信息
                if (orderModel == null) { _resultItem.Message = "选择的订单不存在"; return _resultItem; }
                // The upstream account is the customer record whose Id equals the downstream
                // order's ManufacturersId.
                Model.CustomerData customerAccount = new CustomerDataBll(_dbName).GetModel(orderModel.ManufacturersId);//上级帐套服务信息          
                if (customerAccount == null) { _resultItem.Message = "上游客户信息不存在，请确认您是否在上级的客户列表中"; return _resultItem; }
                // Orders in state 7 are rejected; the message says they are voided.
                if (orderModel.OrderState == 7) { _resultItem.Message = "订单已作废，不能生成上游订单"; return _resultItem; }
                BraveRel.Model.StaffData staff = new StaffData(_dbName).GetModel(customerAccount.StaffId);
                // The new order belongs to the upstream account's ParentId as manufacturer, with
                // the downstream account as customer. Its number comes from the parent's order
                // numbering, and its prices start at zero because the lines are added later.
                BraveRel.Model.OrderData orderItem = new BraveRel.Model.OrderData()
                                          {
                                              Id = GetRandomId.CreateModelId(),
                                              ManufacturersId = customerAccount.ParentId,
                                              CustomerId = orderModel.ManufacturersId,
                                              CreateTime = DateTime.Now,
                                              OrderNo = bll.GetNoFunc(customerAccount.ParentId, BillType.OrderBillType),
                                              PaymentState = 1,
                                              PrivilegePrice = 0,
                                              ReceiveTime = orderModel.ReceiveTime,
                                              OrderState = 1,
                                              Release = true,
                                              OrderSource = orderCreateSoure,
                                              SalesId = customerAccount.StaffId,
                                              SalesName = staff != null ? staff.Name : string.Empty,
                                              Creater = creater,
                                              NewSumPrice = 0,
                                              SpecialPrice = 0,
                                              Remark = "下级创建上游订单"
                                          };
                // A LoginData with Type 2 is built for the upstream customer account so the submit
                // step runs as that account.
                LoginData login = new LoginData();
                login.ParentId = customerAccount.ParentId;
                login.ManufacturersId = customerAccount.ManufacturersId;
                login.Type = 2;
                login.Id = customerAccount.Id;
                List<BraveRel.Model.Order_product_mid> order_productmidList1 = new List<BraveRel.Model.Order_product_mid>();
                List<Model.OutputData> outModelList = new List<Model.OutputData>();
                List<Model.ProductData> proList = new List<Model.ProductData>();
                List<Model.ProductSpecData> specDataList = new List<Model.ProductSpecData>();
                bool existNotBuyProduct = false;
                //传的参数为 订单下级账套id
                List<Model.ProductData> canceProList = new List<Model.ProductData>();
                string sendMsg = string.Empty;
                long recid = 0;
                // CreateParentOrder fills the order lines and the receiving address id; that id is
                // copied onto the order immediately after.
                CreateParentOrder(orderItem, orderId, customerAccount.ManufacturersId, customerAccount.ParentId, customerAccount.Id, out order_productmidList1, out proList, out specDataList, out canceProList, out existNotBuyProduct, out sendMsg, out recid);  //生成订单
                orderItem.ReceiveAddressId = recid;
                #region 订单下级详情按订单中的先后顺序进行排序并保存订单的顺序
                int orderIndex = 0;
                // OrderIndex numbers the lines from 1 in list order, and each Id is taken from the
                // current time's ticks.
                foreach (var pm in order_productmidList1) //订单下级详情按订单中的先后顺序进行排序
                {
                    orderIndex++;
                    Model.OutputData outmodel = new Model.OutputData()
                    {
                        Id = TimeHelper.GetExactNow().Ticks,
                        OrderId = orderItem.Id,
                        ProductId = pm.ProductId,
                        OrderCount = pm.OrderCount,
                        IsGift = false,
                        Release = true,
                        OrderIndex = orderIndex
                    };
                    outModelList.Add(outmodel);
                }
                #endregion

                #region 确认提交
                BraveRel.Model.OrderData _orderData = null;
                // Submission happens only when lines exist; otherwise _orderData stays null and
                // the result is false.
                if (order_productmidList1 != null && order_productmidList1.Count > 0 && outModelList != null && outModelList.Count > 0 && orderItem != null)
                {
                    _orderData = OrderDataConfimSubmit(orderItem, order_productmidList1, outModelList, login, null, 0, false);
                }
                #endregion
                // The out values are filled whether or not submission happened, so callers can
                // inspect the built order and lines.
                customerData = customerAccount;
                order_productmidList = order_productmidList1;
                orderReItem = orderItem;
                existNotBuyProductre = existNotBuyProduct;
                // Only Result reflects success, taken from the submitted order's Release flag;
                // Message keeps the text set at the start.
                _resultItem.Result = _orderData != null ? _orderData.Release : false;
                return _resultItem;
            }
            catch (Exception ex)
            {
                // On an exception the out values are cleared again, and existNotBuyProductre keeps
                // the false set at entry.
                order_productmidList = null;
                customerData = null;
                orderReItem = null;
                ExceptionHandler.HandleException(ex);
                _resultItem.Result = false;
                return _resultItem;
            }
        }


        #region 定制校验
        /// <summary>
        /// 检测自定义规格订单是否定制规格相同
        /// </summary>
        /// <param name="orderIds">需要检测的订单ID</param>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <returns>true调用方法并提示，false不调用方法</returns>
        public ReturnData CheckCustomSpecOrder(string orderIds, Guid manufacturersId, Guid affidataId)
        {
            ReturnData returnDate = new ReturnData();
            returnDate.Result = true;
            returnDate.Message = "成功";
            // The helper objects are reassigned before the line query.
            opmidBll = new Order_product_mid(_dbName);
            orderproductdetailBll = new OrderProductDetailBll();
            string billNos = "";
            // Surrounding commas are trimmed, then only digits and commas are kept, e.g. "12,34,"
            // becomes "12,34".
            string safeOrderIds = new string(orderIds.Trim(',').Where(ch => (ch >= '0' && ch <= '9') || ch == ',').ToArray());
            // Only orders flagged IsCustomSpec take part; if none are flagged, the method returns
            // success unchanged.
            IList<BraveRel.Model.OrderData> orderDatas = GetModelList(string.Format("ID IN ({0}) AND IsCustomSpec=1", safeOrderIds));
            if (orderDatas.Count > 0)
            {
                var orderIdStr = string.Join(",", orderDatas.Select(t => t.Id));
                
                // Lines of the flagged orders are joined through dbo.Split on the id list. Lines
                // with an empty CustomSpecs are dropped, and the rest are grouped by product.
                var productOrders = orderproductdetailBll.GetModelListBySQL(@"select *  FROM Order_product_mid join [dbo].[Split]('" +orderIdStr+ "', ',') torder on Order_product_mid.OrderId = torder.items").Where(t=>!string.IsNullOrEmpty(t.CustomSpecs)).
                    GroupBy(x=>x.ProductId).ToDictionary(x=>x.Key,x=>x.ToList());
                
                foreach (var productOrder in productOrders)
                {
                    // A product whose lines carry more than one distinct CustomSpecs value fails
                    // the check. For example, product 5 with spec "红" in order A and "蓝" in order
                    // B names both A and B in the message.
                    if (productOrder.Value.Select(t=>t.CustomSpecs).Distinct().Count()>1)
                    {
                        foreach (var opm in productOrder.Value)
                        {
                            var orderdata = orderDatas.FirstOrDefault(t => t.Id == opm.OrderId);
                            billNos += string.Format("订单【{0}】与", orderdata.OrderNo);
                        }               
                        returnDate.Result = false;
                        // The trailing 与 left by the loop is trimmed off; only the first
                        // conflicting product is reported before returning.
                        returnDate.Message = string.Format("所选{0}存在相同定制规格，请分次转单", billNos.Trim('与'));
                        return returnDate;
                    }
                }                
            }
            // Reaching here means no flagged product had differing specs across the chosen orders.
            return returnDate;
        }
        #endregion
    }
}
