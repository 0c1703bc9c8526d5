/*
 * Business rules for whole-house customization plans, each step run against the tenant database
 * named when the object is built. GetModelInfo loads a plan and walks its products through
 * GetProductList, FilterProduct, SetWholeHouseUnit and SetWholeHouseProductPrice, then groups them
 * into areas and packages with package totals. GetWholeHouseDefaultPrice uses the same unit and
 * price helpers to give a plan's starting price. AddOrder checks a customer's chosen plan
 * products, prices them with GetWholeHouseProductPrice and saves an order with its shipping rows.
 * The helper BLL fields are shared between these methods; SetWholeHouseUnit and GetProductList
 * create unitbll and proBll themselves when they are still null.
 */
using BraveRel.BLL.OpenBLL;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BraveRel.BLL
{
    /// <summary>
    /// 整屋定制
    /// </summary>
    public class WholeHouseBll : WholeHouse
    {
        /// <summary>
        /// Tenant database name passed to every helper BLL this class creates; the parameterless
        /// constructor leaves it empty.
        /// </summary>
        private string _dbName;
        private WholeHouseDal wholeHouseDal;
        /// <summary>
        /// The helper fields below are replaced on each GetModelInfo call; only proBll and unitbll
        /// are also created on demand elsewhere, by GetProductList and SetWholeHouseUnit.
        /// </summary>
        private WholeHouseProductBll wholeHouseProductBll;
        private WholeHouseImage wholeHouseImageBll;
        private WholeHouseProductArea wholeHouseProductAreaBll;
        private WholeHousePackage wholeHousePackageBll;
        private ProductDataBll proBll;
        private UnitDataBll unitbll;
        private CustomerDataBll customerBll;

        public WholeHouseBll()
        {
            // Empty name, so helpers built later by the methods get an empty database name.
            _dbName = "";
            wholeHouseDal = new WholeHouseDal();
        }

        //_dbName参数传什么就会、进入那个数据库_租户的数据库
        public WholeHouseBll(string dbName)
            : base(dbName)
        {
            // Kept so each helper created later targets the same tenant database as the base class
            // and the DAL.
            _dbName = dbName;
            wholeHouseDal = new WholeHouseDal(dbName);
        }

        #region /// 查询操作
        /// <summary>
        /// 根据主键ID查询WholeHouse整屋定制
        /// 关联查询：wholeHouseImage WholeHouseImage整屋背景图
        ///           wholeHouseProduct 整屋选中的商品明细
        /// </summary>
        /// <param name="Id">Id</param>
        /// <param name="manuId">制造商Id</param>
        /// <param name="quarazoId">代理商Id</param>
        /// <param name="customerId">可为空</param>
        public BraveRel.Model.WholeHouse GetModelInfo(long Id, Guid manuId, Guid quarazoId, Guid customerId)
        {
            // Each call rebuilds all helpers with the current database name and overwrites any
            // made by an earlier call.
            wholeHouseProductBll = new WholeHouseProductBll(_dbName);
            wholeHouseImageBll = new WholeHouseImage(_dbName);
            wholeHousePackageBll = new WholeHousePackage(_dbName);
            wholeHouseProductAreaBll = new WholeHouseProductArea(_dbName);
            customerBll = new CustomerDataBll(_dbName);
            proBll = new ProductDataBll(_dbName);
            unitbll = new UnitDataBll(_dbName);
            SystemSettingBll syssetbll = new SystemSettingBll(_dbName);

            // When the plan is not found, item stays null, every step below is skipped and null is
            // returned.
            BraveRel.Model.WholeHouse item = GetModel(Id);
            List<long> proIds = new List<long>();
            Model.ProductSpecData pspeccurmodel = null;
            Model.ProductData pspeccurmodel1 = null;
            if (item != null)
            {
                //整屋图片背景
                item.WholeHouseImageList = wholeHouseImageBll.GetModelList(string.Format("WId={0}", Id)).OrderBy(t => t.OrderIndex).ToList();
                //整屋单品区
                item.WholeHouseProductList = wholeHouseProductBll.GetModelList(string.Format("WId={0}", Id)).OrderBy(t => t.OrderIndex).ToList();
                #region 商品相关处理
                // May hold the same product more than once; GetProductList removes duplicates
                // before querying.
                proIds = item.WholeHouseProductList.Select(t => t.ProductId).ToList();
                if (proIds.Count > 0)
                {
                    // With an unknown or empty customer id, customer is null and isClient is
                    // false: no level prices are read, OrderPrice and OldOrderPrice are not set by
                    // SetWholeHouseProductPrice, and spec text keeps its brackets.
                    BraveRel.Model.CustomerData customer = customerBll.GetModel(customerId);
                    bool isClient = customer != null;
                    // The product query adds permission filters only when customerId is not
                    // Guid.Empty.
                    item.ProductList = GetProductList(proIds, manuId, quarazoId, customerId);
                    if (customer != null)
                    {
                        // For a known customer, drops plan rows whose product did not come back
                        // from GetProductList, so the loops below only see products the customer
                        // may get.
                        FilterProduct(item);
                    }

                    // Both lists are built with a comma at each end, e.g. products 5 and 9 of
                    // affiliation 2 give pbox ",5,9," and flbox ",2,2,".
                    string pbox = ",";
                    string flbox = ",";
                    foreach (Model.ProductData pitem in item.ProductList)
                    {
                        pbox += pitem.Id.ToString() + ",";
                        flbox += pitem.AffiliationId + ",";
                    }
                    // Level prices are read only for a customer; others get an empty list, which
                    // SetWholeHouseProductPrice does not read when isClient is false.
                    IList<Model.Product_level_wholehouse_mid> plmList = isClient ? wholeHouseProductBll.GetWholeHouseSettingPrice(item.Id, customer.LevelId, string.Join(",", proIds.Distinct())) : new List<Model.Product_level_wholehouse_mid>();
                    // The dealer's alias shown in place of a price for price-negotiable products.
                    string priceName = syssetbll.PriceName(quarazoId);
                    IList<Model.ProductSpecData> pspecList = proBll.GetProductSpecNameValueList(pbox);
                    IList<Model.ProductData> pList = proBll.GetProductSpecCountList(flbox);
                    foreach (Model.WholeHouseProduct whPro in item.WholeHouseProductList)
                    {
                        //整屋单品
                        Model.ProductData pitem = item.ProductList.FirstOrDefault(x => x.Id == whPro.ProductId) ?? new Model.ProductData();
                        // When the plan product was not loaded, a blank ProductData stands in and
                        // this check leaves that row's fields unset.
                        if (pitem.Id > 0)
                        {
                            // Spec text is matched by product Id, spec count by AffiliationId; a
                            // missing match is replaced by a blank object so the reads below do
                            // not hit null.
                            pspeccurmodel = pspecList.Where(ps => ps.ProductId == pitem.Id).FirstOrDefault();
                            pspeccurmodel = pspeccurmodel == null ? new Model.ProductSpecData() : pspeccurmodel;
                            pspeccurmodel1 = pList.Where(ps => ps.AffiliationId == pitem.AffiliationId).FirstOrDefault();
                            pspeccurmodel1 = pspeccurmodel1 == null ? new Model.ProductData() : pspeccurmodel1;
                            // Runs on the spec row before its SpecNameValue is read below.
                            proBll.ConnectionProSpec(pspeccurmodel);
                            //规格值
                            whPro.SpecNameValue = isClient ? !string.IsNullOrEmpty(pspeccurmodel.SpecNameValue) ? pspeccurmodel.SpecNameValue.TrimStart('【').TrimEnd('】') : string.Empty : pspeccurmodel.SpecNameValue;
                            whPro.SpecCount = pspeccurmodel1.SpecCount;
                            //整屋商品单位转换
                            SetWholeHouseUnit(whPro, pitem);
                            //整屋商品时价处理
                            SetWholeHouseProductPrice(whPro, pitem, plmList, priceName, isClient);
                            // Default quantity for the single-item view; package copies below
                            // overwrite it with the package quantity.
                            whPro.OrderCount = 1;
                            whPro.ImgName = pitem.ImgName;
                            whPro.CustomerId = pitem.ProductCustomerId;
                            whPro.ModelNum = pitem.ModelNum;
                            whPro.ProductName = pitem.Name;
                            whPro.ProductCode = pitem.ProductCode;
                            whPro.SupplierId = pitem.SupplierId;
                            whPro.IsFromSupply = pitem.IsFromSupply;
                        }
                    }
                }
                #endregion
                //遍历所有整屋大货位
                foreach (BraveRel.Model.WholeHouseProductArea whea in wholeHouseProductAreaBll.GetModelList(string.Format("WId={0}", Id)).OrderBy(t => t.OrderIndex).ToList())
                {
                    // Packages with no usable product are left out, and an area is added to the
                    // plan only if it keeps at least one package.
                    List<BraveRel.Model.WholeHousePackage> whpKList = new List<BraveRel.Model.WholeHousePackage>();
                    //遍历大货位的每个套餐
                    foreach (BraveRel.Model.WholeHousePackage whp in wholeHousePackageBll.GetModelList(string.Format("ProductAreaId={0}", whea.Id)).OrderBy(t => t.OrderIndex).ToList())
                    {
                        // ProductStr holds "productId:count" pairs joined by commas, e.g.
                        // "12:2,15:1" means two of product 12 and one of 15.
                        string[] productStrList = whp.ProductStr.Split(',');
                        List<Model.WholeHouseProduct> prodcurmmList = new List<Model.WholeHouseProduct>();
                        Model.WholeHouseProduct whproduct = null;
                        //遍历套餐商品
                        foreach (string productStr in productStrList)
                        {
                            if (!string.IsNullOrEmpty(productStr))
                            {
                                string[] pKstring = productStr.Split(':');
                                // Matched as text against ProductIdStr; a pair whose product was
                                // filtered out or not loaded finds no row and is skipped.
                                Model.WholeHouseProduct prodcurmm = item.WholeHouseProductList.FirstOrDefault(x => x.ProductIdStr == pKstring[0]);

                                if (prodcurmm != null && prodcurmm.Id > 0)
                                {
                                    // A clone is used so setting this package's quantity does not
                                    // change the shared plan row that other packages also copy.
                                    whproduct = Utility.Clone<Model.WholeHouseProduct>(prodcurmm);
                                    whproduct.OrderCount = Transform.TransInt32(pKstring[1]);
                                    prodcurmmList.Add(whproduct);
                                }
                            }
                        }
                        //套餐
                        if (prodcurmmList.Count > 0)
                        {
                            // One unbuyable product flags the whole package, and totals count only
                            // buyable ones: product A at 100 × 2 plus an unbuyable B gives
                            // PackagePrice 200 with IsUnEnable true.
                            whp.IsUnEnable = prodcurmmList.Any(x => !x.IsCanBuy);
                            whp.OldPackagePrice = prodcurmmList.Where(x => x.IsCanBuy).Sum(x => x.OldOrderPrice * x.OrderCount);
                            whp.PackagePrice = prodcurmmList.Where(x => x.IsCanBuy).Sum(x => x.OrderPrice * x.OrderCount);
                            whp.WholeHouseProductList = prodcurmmList;
                            whpKList.Add(whp);
                        }
                    }
                    //套餐分区
                    if (whpKList.Count > 0)
                    {
                        // Areas are appended in OrderIndex order, each holding only its non-empty
                        // packages.
                        whea.WholeHousePackageList = whpKList;
                        item.WholeHouseProductAreaList.Add(whea);
                    }
                }
            }
            return item;
        }

        #endregion

        #region 将整屋方案中的商品生成客户订单
        /// <summary>
        /// 将整屋方案中的商品生成客户订单
        /// </summary>
        /// <param name="WId"></param>
        /// <param name="manuId"></param>
        /// <param name="quarazoId"></param>
        /// <param name="customerId"></param>
        /// <param name="orderItem"></param>
        /// <param name="productList"></param>
        /// <param name="controllersName"></param>
        /// <param name="actionName"></param>
        /// <param name="elvenexModel"></param>
        /// <returns></returns>
        public ReturnData AddOrder(long WId, Guid manuId, Guid quarazoId, Guid customerId, Model.OrderData orderItem, List<Model.Order_product_mid> productList, string controllersName, string actionName, Model.ChangeOrderExpand elvenexModel = null)
        {
            // Starts as failure so every early return below reports failure with just a Message
            // set.
            ReturnData returnpara = new ReturnData();
            returnpara.Result = false;
            wholeHouseProductBll = new WholeHouseProductBll(_dbName);
            OrderDataBll orderbll = new OrderDataBll(_dbName);
            CustomerData customerbll = new CustomerData(_dbName);
            ProductDataBll probll = new ProductDataBll(_dbName);
            StockBll stockbll = new StockBll(_dbName);
            ProductPermissionBll propermbll = new ProductPermissionBll(_dbName);
            MultiLevelProductNoPutawayBll multinoputbll = new MultiLevelProductNoPutawayBll(_dbName);

            // Order rows and shipping rows are only gathered in memory; nothing is saved until
            // UpdateOrderAll, so each early return leaves the database untouched by this method.
            List<Model.Order_product_mid> orderprolist = new List<Model.Order_product_mid>();
            List<Model.OutputData> outList = new List<Model.OutputData>();
            #region 检验
            //检验收货地址
            bool rcvResult = new ReceiveAddressDataBll(_dbName).Exists(string.Format(" CustomerId='{0}' and Id={1}", customerId, orderItem.ReceiveAddressId));
            // The address must belong to this customer, since the filter uses both the customer id
            // and the address id.
            if (!rcvResult)
            {
                returnpara.Message = "收货地址不存在,请重新设置收货地址";
                return returnpara;
            }

            //检验客户
            BraveRel.Model.CustomerData customer = customerbll.GetModel(customerId);
            if (customer == null)
            {
                returnpara.Message = "客户不存在";
                return returnpara;
            }

            // Two rows with the same ProductId, e.g. 7 and 7, reject the whole request.
            if (productList != null && productList.Count > 0)
            {
                //咨询单商品不能重复
                if (productList.GroupBy(op => op.ProductId).Select(gorderpro => new { Key = gorderpro.Key, Count = gorderpro.Count() }).Where(p => p.Count > 1).Count() > 0)
                {
                    returnpara.Message = "保存失败,商品重复";
                    return returnpara;
                }
            }

            //检验订单是否已经存在
            if (orderbll.Exists(orderItem.Id))
            {
                returnpara.Message = "订单已存在，请刷新重试";
                return returnpara;
            }
            #endregion
            // Ids joined as "7,8,9" feed the IN filters and price queries below.
            List<long> oldProductIds = productList.Select(x => x.ProductId).ToList();
            string procodes = string.Join(",", oldProductIds);
            //新增商品
            //由于之前的老数据例如待功能正式上线后，一部分商品已经变成一键铺货的模式所以重新获取一次
            List<Model.ProductData> pdatalist = probll.GetModelList("Id in (" + procodes + ")");
            //过滤总部设置的权限商品
            if (propermbll.GetPermissionProduct(quarazoId, customerId, pdatalist).Count > 0)
            {
                // Any product returned by the permission check rejects the whole order.
                returnpara.Message = "存在不在购买范围内的商品";
                return returnpara;
            }
            //过滤未上架商品
            foreach (Model.ProductData prodcur in pdatalist)
            {
                // The first product not put on sale for this dealer stops the order.
                if (!multinoputbll.IsPutaway(quarazoId, prodcur))
                {
                    returnpara.Message = "存在已下架的商品";
                    return returnpara;
                }
            }

            //****判定商品是否允许被下单
            IList<MultiLevelProductMarketCostOrderPrice> newproductidList = probll.GetProductMarketCostOrderPrice(manuId, quarazoId, customerId, procodes);
            foreach (MultiLevelProductMarketCostOrderPrice mprcp in newproductidList)
            {
                // A product that may not be ordered, or whose price is negotiable, rejects the
                // order.
                if (!mprcp.IsOrder)
                {
                    returnpara.Message = "存在不允许订购的商品";
                    return returnpara;
                }
                if (mprcp.IsAllowPriceName)
                {
                    returnpara.Message = "存在价格面议的商品";
                    return returnpara;
                }
            }

            //判定商品是否超限额
            ReturnData surpassResult = stockbll.CheckSaleQtySurpass(manuId, quarazoId, pdatalist);
            // The stock limit check's own message is passed back unchanged.
            if (!surpassResult.Result)
            {
                returnpara.Message = surpassResult.Message;
                return returnpara;
            }

            // The order fields are set only after every check passes. ManufacturersId receives the
            // dealer id (quarazoId), not manuId.
            orderItem.CreateTime = DateTime.Now;
            orderItem.OrderState = (int)OrderState.Order;
            orderItem.PaymentState = (int)PaymentState.Unpaid;
            orderItem.ManufacturersId = quarazoId;
            orderItem.Release = true;
            orderItem.IsWholeHouseOrder = true;

            // Order prices are looked up with orderItem.CustomerId, not the customerId argument.
            IList<Model.ProductData> orderproductbylist = probll.GetProductOrderPriceList(manuId, quarazoId, orderItem.CustomerId, procodes);
            // Only rows of this plan are loaded, so an ordered product outside the plan has no
            // whitem and is rejected in the loop.
            List<Model.WholeHouseProduct> whproduct = wholeHouseProductBll.GetModelList(string.Format("WId = {0} and ProductId in ({1})", WId, procodes));
            IList<Model.Product_level_wholehouse_mid> plwmItem = wholeHouseProductBll.GetWholeHouseSettingPrice(WId, customer.LevelId, procodes);
            Model.WholeHouseProduct whitem = null;
            Model.ProductData orderproduct = null;
            Model.ProductData productorderby = null;
            Model.Product_level_wholehouse_mid plwm = null;
            //物流
            AccountBll accBll = new AccountBll();
            // Decides whether each row keeps its per-unit loading fee or gets zero.
            bool isLoadingfeePower = accBll.IsLoadingFeePower(customer.ManufacturersId, customer.ParentId);
            //是否允许设置商品售价权限
            bool currentNonStandardCheckPower = accBll.NonStandardCheckPower(customer.ManufacturersId, (int)MenuAuthorized.CustomerEditOrder);
            //是否允许修改商品价格权限
            bool isEditPricePower = customer.IsMultiLevel && customer.ManufacturersId == customer.ParentId;
            // Builds one order row and one shipping row per requested product, in the request
            // order.
            for (int i = 0; i < productList.Count; i++)
            {
                long currentProductId = productList[i].ProductId;
                whitem = whproduct.Where(x => x.ProductId == currentProductId).FirstOrDefault();
                orderproduct = orderproductbylist.Where(x => x.Id == currentProductId).FirstOrDefault();
                productorderby = pdatalist.Where(x => x.Id == currentProductId).FirstOrDefault();
                plwm = plwmItem.Where(x => x.ProductId == currentProductId).FirstOrDefault();
                // A product missing from the plan or from the reloaded product data aborts the
                // whole order.
                if (whitem == null || productorderby == null)
                {
                    returnpara.Message = "存在不在整屋方案中的商品";
                    return returnpara;
                }
                // Quantity in the ordering unit, which is the plan row's unit or, when that is 0,
                // the product's base unit.
                decimal punitCount = productList[i].UnitCount;
                //订货商品的单位ID
                long punitId = whitem.UnitId == 0 ? productorderby.UnitId : whitem.UnitId;
                //订货商品单位转换率
                decimal punitconversion = 1;
                // 订单商品-物流费
                decimal curLoadingFee = productorderby.LoadingFee;
                // Unit, unit 1 and unit 2 are each tried when enabled; a later match overrides an
                // earlier one. Example: unit 1 is the ordering unit with Conversion1 12 and
                // UnitCount 3, so pcount is 36 and LoadingFee1 is used.
                if (productorderby.IsAllUnits)
                {
                    if (productorderby.IsUnit && productorderby.UnitId != 0 && productorderby.UnitId == punitId)
                    {
                        punitconversion = 1;
                        curLoadingFee = productorderby.LoadingFee;
                    }
                    if (productorderby.IsUnit1 && productorderby.Unit1Id != 0 && productorderby.Unit1Id == punitId)
                    {
                        punitconversion = productorderby.Conversion1;
                        curLoadingFee = productorderby.LoadingFee1;
                    }
                    if (productorderby.IsUnit2 && productorderby.Unit2Id != 0 && productorderby.Unit2Id == punitId)
                    {
                        punitconversion = productorderby.Conversion2;
                        curLoadingFee = productorderby.LoadingFee2;
                    }
                }
                //转换后数量
                decimal pcount = punitCount * punitconversion;
                decimal proprice = 0;
                decimal proOldprice = 0;
                // Without an order price for the product the old price stays 0; the sale price
                // then comes from the plan level setting through GetWholeHouseProductPrice.
                if (orderproduct != null && orderproduct.Id > 0)
                {
                    proOldprice = orderproduct.OrderPrice;
                }
                //历史价格需要记录
                proprice = GetWholeHouseProductPrice(plwm, proOldprice, whitem.IsOther);

                //订单商品
                Model.Order_product_mid pdetail = new Model.Order_product_mid()
                {
                    Id = GetRandomId.CreateModelId(),
                    OrderId = orderItem.Id,
                    ProductId = currentProductId,
                    SalesPresellId = 0,
                    WId = WId,
                    OrderCount = pcount,
                    UnitId = punitId,
                    UnitCount = punitCount,
                    Conversion = punitconversion,
                    Remark = string.Empty,
                    OrderIndex = productList[i].OrderIndex > 0 ? productList[i].OrderIndex : (i + 1),
                    Release = true,
                    Price = proprice,
                    OldPrice = proOldprice,
                    ActivityTpye = whitem.IsOther ? 0 : (int)ActivityTpye.PromotionProductSalesType,
                    CustomSpecs = string.Empty,
                    PromotionId = 0,
                    IsParticipatePromotion = false,
                    IsPromotionedChangePrice = false,
                    UnitLoadingFee = isLoadingfeePower ? curLoadingFee : 0, // 单位物流费
                    IsAcross = false,
                };
                // Plan products not marked IsOther are stored with the promotion sales activity
                // type; OrderIndex falls back to position + 1 when not given.
                orderprolist.Add(pdetail);

                //发货商品
                Model.OutputData outdata = new Model.OutputData()
                {
                    Id = GetRandomId.CreateModelId(),
                    OrderId = orderItem.Id,
                    ProductId = currentProductId,
                    OrderCount = pcount,
                    IsGift = false,
                    Release = true,
                    OrderIndex = productList[i].OrderIndex > 0 ? productList[i].OrderIndex : (i + 1),
                    CustomSpecs = string.Empty,
                };
                // Each shipping row mirrors its order row's product, converted count and index.
                outList.Add(outdata);
            }
            // Totals use the converted count: 36 pieces at old price 10 and new price 8 give 360,
            // 288 and a privilege of 72.
            orderItem.OldSumPrice = orderprolist.Sum(x => x.OldPrice * x.OrderCount);
            orderItem.NewSumPrice = orderprolist.Sum(x => x.Price * x.OrderCount);
            orderItem.PrivilegePrice = orderItem.OldSumPrice - orderItem.NewSumPrice;
            //以防数据过大
            if (orderItem.OldSumPrice > System.Data.SqlTypes.SqlMoney.MaxValue.ToDecimal() ||
                orderItem.NewSumPrice > System.Data.SqlTypes.SqlMoney.MaxValue.ToDecimal())
            {
                // Totals above the SqlMoney range are logged and rejected before anything is
                // saved.
                returnpara.Message = "订单金额过大";
                ExceptionHandler.HandleException("WholeHouseBll/AddOrder" + returnpara.Message);
                return returnpara;
            }

            // A zero or negative total is flagged as a zero order and stored as 0.01;
            // PrivilegePrice was already set from the unadjusted totals and is not recomputed.
            if (orderItem.NewSumPrice <= 0)//下单总额为零
            {
                orderItem.IsZeroOrder = true;
                orderItem.NewSumPrice = new decimal(.01);
            }
            else
                orderItem.IsZeroOrder = false;

            // The save result replaces returnpara, so its Result and Message are what the caller
            // sees; the steps below run only when it succeeds.
            returnpara = orderbll.UpdateOrderAll(orderItem, orderprolist, outList, true, new List<Model.Order_product_mid>());
            if (returnpara.Result)
            {
                // The extension record is saved only for a multi-level customer whose manufacturer
                // is its parent, with the non-standard check permission and a model supplied.
                if (isEditPricePower && currentNonStandardCheckPower && elvenexModel != null)
                {
                    elvenexModel.OrderId = orderItem.Id;
                    elvenexModel.CreateTime = DateTime.Now;
                    elvenexModel.UpdateTime = DateTime.Now;
                    elvenexModel.Creater = customer.Account;
                    elvenexModel.OrderCustomerId = customerId;
                    elvenexModel.OrderReceiveAddressId = orderItem.ReceiveAddressId;
                    new GartaLixBll().SaveELVENEXParentOrderInfo(elvenexModel);
                }

                //添加订单操作日志
                BillOperationLogBll billopbll = new BillOperationLogBll(_dbName);
                // The log note is the description of the order source enum value followed by the
                // creation text; href records the controller and action that placed the order.
                string note = EnumData.GetEnumDescription((OrderSource)orderItem.OrderSource) + "创建订单";
                string href = string.Format("/{0}/{1}", controllersName, actionName);

                billopbll.AddBillOperationLog(quarazoId, orderItem.CustomerId, orderItem.Id, BillType.Order, BraveRel.Model.Enum.BillOpType.Save, controllersName, orderItem.Creater, href, note);

                //短信和公告
                SMSBll smsbll = new SMSBll(_dbName);
                BillNoticeBll billnoticebll = new BillNoticeBll(_dbName);
                // The SMS, the notice and the staff WeChat message all use the same event key and
                // are sent after the log entry.
                smsbll.OrderSendSMS_C(manuId, quarazoId, "SMSToOneAfterCustomerOrder", orderItem, null);
                billnoticebll.OrderAddNotice_C(manuId, quarazoId, orderItem.CustomerId, "SMSToOneAfterCustomerOrder", orderItem, null);

                //订单微信模板消息
                WXTemplateBll wXTemplatebll = new WXTemplateBll();
                {
                    wXTemplatebll.OrderSendTemplateMsg_Staff(manuId, quarazoId,
                        orderItem, WXTemplateMsgType.ToStaffAfterCustomerOrder, null);
                }
            }
            return returnpara;
        }
        #endregion

        #region 除去非客户已选择的商品相关数据
        public void FilterProduct(BraveRel.Model.WholeHouse item)
        {
            // Keeps plan rows whose ProductId is among the loaded products, e.g. loaded 5 and 9
            // keep rows for 5 and 9 and drop 7; no loaded products clears the list.
            if (item.ProductList.Count > 0)
            {
                item.WholeHouseProductList = item.WholeHouseProductList.Where(t => item.ProductList.Count(p => p.Id == t.ProductId) > 0).ToList();
                return;
            }
            item.WholeHouseProductList = new List<Model.WholeHouseProduct>();
        }
        /// <summary>
        /// 过滤权限商品
        /// </summary>
        /// <param name="ProductList"></param>
        /// <param name="WholeHouseProductList"></param>
        public void FilterProduct(List<Model.ProductData> ProductList, List<Model.WholeHouseProduct> WholeHouseProductList)
        {
            if (ProductList.Count > 0)
            {
                WholeHouseProductList = WholeHouseProductList.Where(t => ProductList.Count(p => p.Id == t.ProductId) > 0).ToList();
                return;
            }
            WholeHouseProductList = new List<Model.WholeHouseProduct>();
        }
        #endregion

        #region 获取整屋定制列表默认价格
        /// <summary>
        /// 获取整屋定制列表默认价格
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="wId"></param>
        /// <returns></returns>
        public decimal GetWholeHouseDefaultPrice(Guid customerId, long wId)
        {
            CustomerDataBll customerbll = new CustomerDataBll(_dbName);
            ProductDataBll probll = new ProductDataBll(_dbName);
            WholeHouseProductBll wholeHouseProductBll = new WholeHouseProductBll(_dbName);
            UnitDataBll unitbll = new UnitDataBll(_dbName);
            MultiLevelProductNoPutawayBll noputway = new MultiLevelProductNoPutawayBll(_dbName);
            WholeHousePackage wholeHousePackageBll = new WholeHousePackage(_dbName);
            WholeHouseProductArea wholeHouseProductAreaBll = new WholeHouseProductArea(_dbName);
            ProductPermissionBll propermbll = new ProductPermissionBll(_dbName);

            // An unknown customer makes the method return 0.
            BraveRel.Model.CustomerData cusmodel = customerbll.GetModel(customerId);
            // Only plan rows not marked as other products take part in the default price.
            List<Model.WholeHouseProduct> whpList = wholeHouseProductBll.GetModelList($"WId={wId} and isOther= 0").OrderBy(t => t.OrderIndex).ToList();
            List<BraveRel.Model.WholeHouseProductArea> whpaltList = wholeHouseProductAreaBll.GetModelList($"WId={wId} ").OrderBy(t => t.OrderIndex).ToList();
            if (cusmodel != null && whpaltList != null)
            {
                List<long> proIds = whpList.Select(t => t.ProductId).ToList();
                // Products are loaded as seen by this customer, with its manufacturer and parent
                // as the manufacturer and dealer ids.
                List<Model.ProductData> proList = GetProductList(proIds, cusmodel.ManufacturersId, cusmodel.ParentId, cusmodel.Id);
                IList<Model.Product_level_wholehouse_mid> plmList = wholeHouseProductBll.GetWholeHouseSettingPrice(wId, cusmodel.LevelId, string.Join(",", proIds));
                decimal WholeHouseProductDefaultPrice = 0.0M;
                decimal WholeHousePackageDefaultPrice = 0.0M;
                Dictionary<long, decimal> WholeHouseDefaultPriceList = new Dictionary<long, decimal>();
                //遍历大货位
                foreach (BraveRel.Model.WholeHouseProductArea whold in whpaltList)
                {
                    // Each area starts from zero, so one area's total never carries into the next.
                    WholeHousePackageDefaultPrice = 0.0M;
                    WholeHouseProductDefaultPrice = 0.0M;
                    //遍历大货位的每个套餐
                    List<BraveRel.Model.WholeHousePackage> whpcurList = wholeHousePackageBll.GetModelList(0, "*", $" ProductAreaId = '{whold.Id}'", "OrderIndex");
                    foreach (BraveRel.Model.WholeHousePackage whp in whpcurList)
                    {
                        WholeHouseProductDefaultPrice = 0.0M;
                        string productStrList = whp.ProductStr;
                        // A package with empty ProductStr keeps a total of 0, so the next package
                        // is tried.
                        if (!string.IsNullOrEmpty(productStrList))
                        {
                            List<Model.WholeHouseProduct> prodcurmmList = new List<Model.WholeHouseProduct>();
                            string[] pKstringList = productStrList.Split(',');
                            Dictionary<long, int> pKstringDnc = new Dictionary<long, int>();
                            foreach (string pKstringStr in pKstringList)
                            {
                                if (!string.IsNullOrEmpty(pKstringStr))
                                {
                                    string[] pKstring = pKstringStr.Split(':');
                                    if (pKstring.Length == 2 && !string.IsNullOrEmpty(pKstring[0]) && !string.IsNullOrEmpty(pKstring[1]))
                                    {
                                        // Malformed pairs are skipped; a product id repeated
                                        // within one ProductStr makes Dictionary.Add throw.
                                        pKstringDnc.Add(Transform.TransInt64(pKstring[0]), Transform.TransInt32(pKstring[1]));
                                    }
                                }
                            }
                            if (pKstringDnc.Count > 0)
                            {
                                #region 将商品信息带入
                                List<long> prodcutIdList = pKstringDnc.Keys.Select(x => Transform.TransInt64(x)).ToList();
                                Model.ProductData proitemCur = null;
                                // The shared whpList rows are changed in place, not cloned, so a
                                // row's OrderCount ends as the quantity from the last package that
                                // used it.
                                foreach (Model.WholeHouseProduct whPro in whpList.Where(x => prodcutIdList.Contains(x.ProductId)).ToList())
                                {
                                    proitemCur = proList.FirstOrDefault(x => x.Id == whPro.ProductId);
                                    if (proitemCur != null)
                                    {
                                        //整屋商品单位转换
                                        SetWholeHouseUnit(whPro, proitemCur);
                                        //整屋商品时价处理
                                        SetWholeHouseProductPrice(whPro, proitemCur, plmList, string.Empty, true);
                                        whPro.OrderCount = pKstringDnc[whPro.ProductId];
                                        prodcurmmList.Add(whPro);
                                    }
                                }
                                #endregion
                            }

                            //计算套餐无销售价格
                            if (prodcurmmList.Count > 0 && prodcurmmList.All(x => x.IsCanBuy))//项目需求修改成若套餐中存在不可购买产品则该套餐不显示价格
                                WholeHouseProductDefaultPrice += prodcurmmList.Where(x => x.IsCanBuy).Sum(x => x.OrderPrice * x.OrderCount);
                        }

                        //仅统计首选套餐基价，因此如果首选套餐因为商品缺失，则默认货位报价为0
                        if (WholeHouseProductDefaultPrice > 0)
                            break;
                        else
                            continue;
                    }

                    // The area price is the first package, in OrderIndex order, with a positive
                    // total; when none has one the area is left out.
                    WholeHousePackageDefaultPrice = WholeHouseProductDefaultPrice;

                    if (WholeHousePackageDefaultPrice > 0)
                        WholeHouseDefaultPriceList.Add(whold.Id, WholeHousePackageDefaultPrice);
                }

                // Area prices are summed, e.g. areas at 500, 0 and 300 give 800.
                return WholeHouseDefaultPriceList.Select(x => x.Value).ToList().Sum();
            }
            return 0.0M;
        }
        #endregion

        #region 获取整屋商品时价显示
        /// <summary>
        /// 获取整屋商品时价显示
        /// </summary>
        /// <param name="plwm">级别+商品</param>
        /// <param name="price">商品原价</param>
        /// <param name="isOther">是否其他商品</param>
        /// <returns></returns>
        public decimal GetWholeHouseProductPrice(Model.Product_level_wholehouse_mid plwm, decimal price, bool isOther)
        {
            // Other products and products with no level setting (null or Id 0) keep the price
            // passed in.
            if ((plwm == null || plwm.Id == 0) || isOther)
            {
                return price;
            }
            else
            {
                // A fixed level price wins over the discount; otherwise the discount is a
                // percentage, e.g. price 200 at DiscountRatio 85 gives 170.00, rounded to two
                // places.
                if (plwm.OrderPrice > 0)
                {
                    return plwm.OrderPrice;
                }
                return Math.Round(price * plwm.DiscountRatio / 100, 2);
            }
        }
        #endregion

        #region 同时删除整装下关联的商品信息和图片信息
        /// <summary>
        /// 同时删除整装下关联的商品信息和图片信息
        /// </summary>
        /// <param name="wId"></param>
        /// <returns></returns>
        public bool DeleteWithSeries(long wId)
        {
            // The related deletes are done by the DAL in one call.
            return wholeHouseDal.DeleteWithSeries(wId);
        }
        #endregion

        #region 分页展示整装列表
        /// <summary>
        /// 分页展示整装列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<BraveRel.Model.WholeHouse> GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<BraveRel.Model.WholeHouse> dataList = new List<BraveRel.Model.WholeHouse>();
            // Counts is filled by the DAL; a null or empty table gives an empty list.
            DataTable ds = wholeHouseDal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (ds != null && ds.Rows.Count > 0)
            {
                dataList = DataTableHelper.DataTableToList<BraveRel.Model.WholeHouse>(ds).ToList();
            }
            return dataList;
        }
        #endregion

        #region 画册整屋定制单位处理
        /// <summary>
        /// 画册整屋定制单位处理
        /// </summary>
        /// <param name="whPro"></param>
        /// <param name="pitem"></param>
        public void SetWholeHouseUnit(Model.WholeHouseProduct whPro, Model.ProductData pitem)
        {
            // Created here when GetModelInfo has not already set it, so callers such as
            // GetWholeHouseDefaultPrice can use this method directly.
            if (unitbll == null)
            {
                unitbll = new UnitDataBll(_dbName);
            }
            // The plan row's own unit wins; 0 means it falls back to the product's base unit.
            whPro.UnitId = whPro.UnitId == 0 ? pitem.UnitId : whPro.UnitId;
            whPro.IsAllUnit = pitem.IsAllUnits;
            whPro.UnitName = unitbll.GetUnitName(whPro.UnitId);
            // Conversion defaults to 1 and is changed only when the product allows several units
            // and one of them matches, e.g. Unit2Id matching with Conversion2 6 gives 6; a later
            // match overrides an earlier one.
            whPro.Conversion = 1;
            if (pitem.IsAllUnits)
            {
                if (pitem.UnitId != 0 && pitem.UnitId == whPro.UnitId)
                {
                    whPro.Conversion = 1;
                }
                if (pitem.Unit1Id != 0 && pitem.Unit1Id == whPro.UnitId)
                {
                    whPro.Conversion = pitem.Conversion1;
                }
                if (pitem.Unit2Id != 0 && pitem.Unit2Id == whPro.UnitId)
                {
                    whPro.Conversion = pitem.Conversion2;
                }
            }
        }
        #endregion

        #region 画册整屋定制的商品时价的显示
        /// <summary>
        /// 画册整屋定制的商品时价的显示
        /// </summary>
        /// <param name="whPro">整屋商品</param>
        /// <param name="pitem">商品信息</param>
        /// <param name="plwmList">整装级别折扣</param>
        /// <param name="priceName">客户价格别名</param>
        /// <param name="isClient">是否客户</param>
        public void SetWholeHouseProductPrice(Model.WholeHouseProduct whPro, Model.ProductData pitem, IList<Model.Product_level_wholehouse_mid> plwmList, string priceName, bool isClient)
        {
            // Prices are set only for customers and multiplied by Conversion, so SetWholeHouseUnit
            // must run first: price 10, DiscountRatio 80 and Conversion 12 give OldOrderPrice 120
            // and OrderPrice 96.
            if (isClient)
            {
                // A product with no level row gets a blank one, which GetWholeHouseProductPrice
                // treats as no setting when its Id is 0.
                Model.Product_level_wholehouse_mid plwm = plwmList.FirstOrDefault(x => x.ProductId == whPro.ProductId) ?? new Model.Product_level_wholehouse_mid();
                decimal price = pitem.OldOrderPrice;
                decimal showprice = GetWholeHouseProductPrice(plwm, price, whPro.IsOther);
                whPro.OldOrderPrice = price * whPro.Conversion;
                whPro.OrderPrice = showprice * whPro.Conversion;
            }
            //市场价
            whPro.MarketPrice = pitem.MarketPrice;
            whPro.IsPutaway = pitem.IsPutaway;
            whPro.IsOrder = pitem.IsOrder;
            whPro.IsAllowPriceName = pitem.IsAllowPriceName;
            // The alias is shown only for price-negotiable products; all others get an empty
            // string.
            whPro.PriceName = pitem.IsAllowPriceName ? priceName : "";
            whPro.CustomType = pitem.CustomType;
            // Must follow the assignments above, since IsCanBuy reads the putaway, order and
            // negotiable flags from whPro.
            whPro.IsCanBuy = IsCanBuy(whPro, pitem);
        }
        #endregion

        #region 商品是否可被购买
        /// <summary>
        /// 商品是否可被购买
        /// </summary>
        /// <param name="whPro">整屋商品</param>
        /// <param name="pitem">商品信息</param>
        /// <returns></returns>
        public bool IsCanBuy(Model.WholeHouseProduct whPro, Model.ProductData pitem)
        {
            // Buyable only when on sale, orderable, not price-negotiable and with CustomType 0 on
            // the product itself.
            return (whPro.IsPutaway && whPro.IsOrder && !whPro.IsAllowPriceName && pitem.CustomType == 0);
        }
        #endregion

        #region 取出商品列表附带价格信息的
        /// <summary>
        /// 取出商品列表附带价格信息的
        /// </summary>
        /// <param name="proIds"></param>
        /// <param name="manuId"></param>
        /// <param name="quarazoId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetProductList(List<long> proIds, Guid manuId, Guid quarazoId, Guid customerId)
        {
            List<Model.ProductData> ProductList = new List<Model.ProductData>();

            // An empty id list returns an empty list without querying.
            if (proIds.Count > 0)
            {
                if (proBll == null)
                {
                    proBll = new ProductDataBll(_dbName);
                }
                // With an empty customer id the permission and order filters are not added.
                int isPermissin = customerId == Guid.Empty ? 0 : 1;
                List<ProcParamJSON> parameterFilterIn = new List<ProcParamJSON>();
                List<ProcParamJSON> parameterFilterOrderIn = new List<ProcParamJSON>();
                parameterFilterIn.Add(new ProcParamJSON() { FieldName = "InProductId", Value1 = string.Join(",", proIds.Distinct()) });
                parameterFilterIn.Add(new ProcParamJSON() { FieldName = "IsSalesPresell", Value1 = "0" });
                parameterFilterIn.Add(new ProcParamJSON() { FieldName = "IsPromotion", Value1 = "0" });
                if (isPermissin != 0)
                {
                    parameterFilterIn.Add(new ProcParamJSON() { FieldName = "IsPermission", Value1 = "1" });
                    parameterFilterIn.Add(new ProcParamJSON() { FieldName = "IsOrderWhere", Value1 = "1" });
                }
                // Results are ordered by CreateTime, newest first.
                parameterFilterOrderIn.Add(new ProcParamJSON() { FieldName = "CreateTime", Value1 = "desc", Value2 = "1" });
                int count = 0;
                // When the manufacturer and dealer differ, the multi-level query is used; both
                // calls ask for page 1 with a page size equal to the distinct id count, e.g. ids
                // 5, 5, 9 give filter "5,9" and size 2, so every match fits on one page.
                if (manuId != quarazoId)
                {
                    ProductList = proBll.GetProductInfoMultiList_SKUSPU(manuId, quarazoId, customerId, false, true, SQLHelper.ProcParamJsonToStr(parameterFilterIn), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(parameterFilterOrderIn)), 1, proIds.Distinct().Count(), out count);
                }
                else
                {
                    ProductList = proBll.GetProductInfoList_SKUSPU(manuId, quarazoId, customerId, false, true, SQLHelper.ProcParamJsonToStr(parameterFilterIn), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(parameterFilterOrderIn)), 1, proIds.Distinct().Count(), out count);
                }
            }
            return ProductList;
        }
        #endregion
    }
}
