/*
 * Manages a customer's shopping cart rows: saving and merging them, rebuilding display lines from
 * the cart table, from client items or from presale selections, and checking whether products can
 * be bought. GetCartList(string customerId, ...) is the main path. It picks a source (the cart
 * query or presale selections), copies each line into an order detail, applies live-broadcast and
 * presale pricing, and runs PromotionDataBll.OrderCalculate. It then maps the details back to cart
 * lines with gifts, coupon, distribution and order totals. AddShoppingCart normalises units,
 * validates through CheckProductBuyWhere, then merges into or inserts cart rows. Most methods
 * build their helper business objects per call from _dbName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// ShoppingCartDataBll
    /// </summary>
    public class ShoppingCartDataBll : ShoppingCartData
    {
        /// <summary>
        /// Database name handed to every helper business object created inside the methods, so they
        /// all target the same database as the inherited cart methods.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Data-access object for the cart table; Save also borrows its ConnectionString to open
        /// its own transaction.
        /// </summary>
        private ShoppingCartDataDal dal;
        /// <summary>
        /// Assigned only by AddShoppingCart; the other methods declare locals named proBll that
        /// hide this field.
        /// </summary>
        private ProductDataBll proBll;

        /// <summary>
        /// With no database name, _dbName is empty and every helper object built later is created
        /// with an empty name too.
        /// </summary>
        public ShoppingCartDataBll()
        {
            _dbName = "";
            dal = new ShoppingCartDataDal();
        }

        /// <summary>
        /// The same name goes to the base class and to the data-access object, so inherited
        /// GetModel/Add/Update and the dal calls hit one database.
        /// </summary>
        public ShoppingCartDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new ShoppingCartDataDal(dbName);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="list"></param>
        public void Save(List<Model.ShoppingCartData> list)
        {
            // All rows of the list are written on one connection and one transaction: either every
            // insert and update commits together or none does. An empty list opens and commits a
            // transaction with no writes.
            using (SqlConnection connection = new SqlConnection(dal.ConnectionString))
            {
                connection.Open();

                // 启动一个事务
                SqlTransaction sqlTran = connection.BeginTransaction();
                try
                {
                    foreach (Model.ShoppingCartData model in list)
                    {
                        // An Id of 0 marks a row that has never been stored, so it gets a
                        // generated id and is inserted; any other Id is treated as an existing row
                        // and updated.
                        if (model.Id == 0)
                        {
                            model.Id = GetRandomId.CreateModelId();
                            Add(model, sqlTran);
                        }
                        else
                        {
                            Update(model, sqlTran);
                        }
                    }

                    sqlTran.Commit();
                }
                catch (Exception ex)
                {
                    // Rolls back every row written so far in this call before the exception is
                    // rethrown to the caller.
                    sqlTran.Rollback();
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 加入购物车
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AddAndMerge(Model.ShoppingCartData item)
        {
            // Looks for an existing row for the same product and customer. At most one row per
            // product per customer is merged; if none is found the item is inserted as given,
            // keeping whatever Id the caller set.
            Model.ShoppingCartData cartItem = GetModel(string.Format("[ProductId]={0} AND [CustomerId]='{1}'", item.ProductId, item.CustomerId));
            if (cartItem != null)
            {
                //同一个商品单位不同(来源于商品选择列表页的单位选择)数量直接累加
                if (cartItem.UnitId != item.UnitId)
                {
                    // A different unit replaces the row's unit, conversion and both quantities
                    // instead of adding, because counts in different units cannot be summed.
                    // Example: a row of 2 boxes (Count 60) receiving 3 pieces becomes 3 pieces.
                    cartItem.UnitId = item.UnitId;
                    cartItem.Conversion = item.Conversion;
                    cartItem.Count = item.Count;
                    cartItem.UnitCount = item.UnitCount;

                }
                else
                {
                    // Same unit: both the unit quantity and the base-unit quantity are summed.
                    // Example: 2 boxes at conversion 30 (UnitCount 2, Count 60) plus 1 box (Count
                    // 30) gives UnitCount 3, Count 90.
                    cartItem.Count += item.Count;
                    cartItem.UnitCount += item.UnitCount;
                }
                // The merged row takes the new item's CreateTime, which moves it within the
                // createTime desc ordering used by the customer cart query.
                cartItem.CreateTime = item.CreateTime;
                return dal.Update(cartItem);
            }
            else
            {
                return dal.Add(item);
            }
        }


        /// <summary>
        /// 把购物车信息添加到服务端 并判断 如果已经存在 ，则合并为一条
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="cartlist"></param>
        /// <returns></returns>
        public bool AddAndMerge(Guid customerId, IList<Model.ShoppingCartData> cartlist)
        {
            // Bulk merge of client cart items for one customer, done entirely in the data layer.
            return dal.AddAndMerge(customerId, cartlist);
        }

        /// <summary>
        /// 批量删除 购物车数据
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public bool Delete(List<long> idList)
        {
            // Deletes all cart rows whose ids are in the list, in one data-layer call.
            return dal.Delete(idList);
        }

        /// <summary>
        /// 获取购物车中的商品列表
        /// </summary>
        /// <returns></returns>
        public List<Model.ShoppingCartData> GetCartList(string where)
        {
            // Converts each row of the cart query into a cart line and returns null rather than an
            // empty list when nothing matches, so callers must test for null.
            List<Model.ShoppingCartData> shoppingList = new List<Model.ShoppingCartData>();

            // The where text carries both the filter and, in the customer cart caller, a trailing
            // order by clause.
            DataTable dt = dal.GetCartList(where);

            // Used only to compose each line's image URL.
            ProductDataBll proBll = new ProductDataBll(_dbName);

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow item in dt.Rows)
                {
                    Model.ShoppingCartData model = new Model.ShoppingCartData();
                    // Values are parsed from ToString(), so a DBNull in ProductId, count,
                    // marketPrice, Release or CartId becomes "" and makes the Convert call throw
                    // FormatException.
                    model.ProductId = System.Convert.ToInt64(item["ProductId"].ToString());
                    model.BrandName = item["BrandName"].ToString();
                    model.Count = System.Convert.ToDecimal(item["count"].ToString());
                    model.LabelContent = item["LabelContent"].ToString();
                    model.MarkPrice = System.Convert.ToDecimal(item["marketPrice"].ToString());
                    model.PName = item["name"].ToString();
                    model.Release = System.Convert.ToBoolean(item["Release"].ToString());
                    model.Id = System.Convert.ToInt64(item["CartId"].ToString());
                    model.UnitName = item["UnitName"].ToString();
                    model.CustomSpecs = item["CustomSpecs"].ToString();

                    // ProductCustomerId is optional in the result set. When the column is absent
                    // the property keeps its default, and that default is what SetProductImgPath
                    // receives below.
                    if (dt.Columns.Contains("ProductCustomerId"))
                    {
                        model.ProductCustomerId = Transform.TransGuid(item["ProductCustomerId"].ToString());
                    }

                    // A DBNull UnitId reads as "" and is stored as 0; the minimum-unit test below
                    // also treats an empty UnitId as the base unit.
                    if (item["UnitId"].ToString() != "")
                    {
                        model.UnitId = Convert.ToInt64(item["UnitId"]);
                    }
                    else
                    {
                        model.UnitId = 0;
                    }
                    model.Description = "";
                    model.CustomerName = item["CustomerName"].ToString();
                    // Guid.Parse throws on an empty or malformed customerId, so every row must
                    // carry a valid customer GUID.
                    model.CustomerId = Guid.Parse(item["customerId"].ToString());
                    model.CreateTime = System.Convert.ToDateTime(item["createTime"].ToString());
                    model.SaveImgName = item["ImgName"].ToString();
                    // The image URL is built from the supply flag, manufacturer, product owner,
                    // supplier, product id and stored image name, in that argument order.
                    model.ImgNameUrl = proBll.SetProductImgPath(Transform.TransBool(item["IsFromSupply"].ToString()), Transform.TransGuid(item["ManufacturersId"].ToString()), model.ProductCustomerId, Transform.TransGuid(item["SupplierId"].ToString()), model.ProductId, model.SaveImgName);
                    model.OrderPromotion = null;

                    model.ModleNum = item["ModelNum"].ToString();
                    model.ProductCode = item["productCode"].ToString();
                    model.CategoryName = item["CategoryName"].ToString();
                    model.Remark = item["Remark"].ToString();
                    model.UnitCount = Convert.ToDecimal(item["UnitCount"].ToString());
                    model.Conversion = Convert.ToDecimal(item["Conversion"].ToString());
                    model.LiveId = Transform.TransInt64(item["LiveId"].ToString());
                    // minUnitId is converted before the empty-UnitId test, so it must be non-null
                    // on every row. Only base-unit lines get IsMinUnit and the base LoadingFee;
                    // other lines keep the default LoadingFee.
                    if (Convert.ToInt64(item["minUnitId"]) == model.UnitId || item["UnitId"].ToString() == "")
                    {
                        model.IsMinUnit = true;
                        model.LoadingFee = Transform.TransDecimal(item["LoadingFee"].ToString());
                    }

                    // Up to three unit choices are listed: the base unit (conversion 1, flagged as
                    // the minimum unit), then unit 1 and unit 2, each only when its enabled flag
                    // is set. When the line's UnitId matches a slot, UnitName is replaced with
                    // that slot's name; for example a UnitId equal to Unit1Id shows UnitName1.
                    List<Model.UnitData> unitList = new List<Model.UnitData>();
                    // The base unit name is captured before any replacement and used as
                    // MinUnitName on every entry, so the client can state quantities in base
                    // units.
                    string unitName = item["UnitName"].ToString();
                    if (Transform.TransBool(item["IsUnit"].ToString()))
                    {
                        if (model.UnitId == Transform.TransInt64(item["minUnitId"].ToString()))
                        {
                            model.UnitName = item["UnitName"].ToString();
                        }
                        unitList.Add(new Model.UnitData() { Id = Transform.TransInt64(item["minUnitId"].ToString()), IsMinUnitName = true, Name = item["UnitName"].ToString(), Conversion = 1, MinUnitName = unitName, LoadingFee = Transform.TransDecimal(item["LoadingFee"].ToString()) });
                    }

                    if (Transform.TransBool(item["IsUnit1"].ToString()))
                    {
                        if (model.UnitId == Transform.TransInt64(item["Unit1Id"].ToString()))
                        {
                            model.UnitName = item["UnitName1"].ToString();
                        }
                        unitList.Add(new Model.UnitData() { Id = Transform.TransInt64(item["Unit1Id"].ToString()), Name = item["UnitName1"].ToString(), Conversion = Transform.TransDecimal(item["Conversion1"].ToString()), MinUnitName = unitName, LoadingFee = Transform.TransDecimal(item["LoadingFee1"].ToString()) });
                    }

                    if (Transform.TransBool(item["IsUnit2"].ToString()))
                    {
                        if (model.UnitId == Transform.TransInt64(item["Unit2Id"].ToString()))
                        {
                            model.UnitName = item["UnitName2"].ToString();
                        }
                        unitList.Add(new Model.UnitData() { Id = Transform.TransInt64(item["Unit2Id"].ToString()), Name = item["UnitName2"].ToString(), Conversion = Transform.TransDecimal(item["Conversion2"].ToString()), MinUnitName = unitName, LoadingFee = Transform.TransDecimal(item["LoadingFee2"].ToString()) });
                    }
                    model.UnitList = unitList;
                    shoppingList.Add(model);
                }
            }

            // An empty result is reported as null, matching the null check in the customer cart
            // method.
            if (shoppingList != null && shoppingList.Count > 0)
            {
                return shoppingList;
            }

            return null;
        }


        /// <summary>
        /// 我的购物车
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<Model.ShoppingCartData> GetCartList(Guid affidataId, Guid customerId, List<shopcart> list)
        {
            // Builds cart lines straight from client-sent items without reading the cart table.
            // Each line gets a freshly generated Id, and items whose product no longer exists are
            // silently skipped.
            ProductDataBll proBll = new ProductDataBll(_dbName);
            ProductCategoryDataBll prcBll = new ProductCategoryDataBll(_dbName);
            UnitDataBll unitBll = new UnitDataBll(_dbName);
            BrandDataBll brandBll = new BrandDataBll(_dbName);
            ProductLabelDataBll labelBll = new ProductLabelDataBll(_dbName);
            SalesPresellBll salePreBll = new SalesPresellBll(_dbName);

            List<Model.ShoppingCartData> shoppingList = new List<Model.ShoppingCartData>();
            foreach (shopcart item in list)
            {
                // The pid string is converted to a long and the product loaded; a missing product
                // drops the item from the result.
                Model.ProductData model = proBll.GetModel(Transform.TransInt64(item.pid));
                if (model != null)
                {
                    Model.ShoppingCartData saveCartModel = new Model.ShoppingCartData();
                    saveCartModel.Id = GetRandomId.CreateModelId();
                    saveCartModel.ProductId = Transform.TransInt64(item.pid);
                    saveCartModel.CustomerId = customerId;
                    saveCartModel.UnitId = Transform.TransInt64(item.unitId);
                    // UnitCount and Count both start from buycount. Count is recomputed below as
                    // UnitCount times the conversion when the chosen unit matches an enabled slot.
                    saveCartModel.UnitCount = Transform.TransDecimal(item.buycount, 1);
                    saveCartModel.Count = Transform.TransDecimal(item.buycount, 1);
                    saveCartModel.Conversion = 1;
                    saveCartModel.CustomSpecs = item.customSpecs;

                    Model.BrandData brandModel = brandBll.GetModel(model.BrandId);
                    saveCartModel.BrandName = brandModel == null ? string.Empty : brandModel.Name;

                    Model.ProductLabelData labelModel = labelBll.GetModel(model.LabelId);
                    saveCartModel.LabelContent = labelModel == null ? string.Empty : labelModel.Name;

                    Model.ProductCategoryData categoryModel = prcBll.GetModel(model.CategoryId);
                    saveCartModel.CategoryName = categoryModel == null ? string.Empty : categoryModel.Name;

                    saveCartModel.PName = model.Name;
                    saveCartModel.SaveImgName = model.ImgName;
                    saveCartModel.MarkPrice = model.MarketPrice;

                    saveCartModel.ProductCode = model.ProductCode;
                    saveCartModel.ModleNum = model.ModelNum;
                    saveCartModel.OrderPromotion = null;

                    saveCartModel.Description = "";
                    saveCartModel.ProductCustomerId = model.ProductCustomerId;
                    saveCartModel.Release = model.Release;
                    // The product's base unit record supplies the default UnitName and the
                    // MinUnitName shown on every unit choice.
                    Model.UnitData unitModel = unitBll.GetModel(model.UnitId);
                    saveCartModel.UnitName = unitModel == null ? string.Empty : unitModel.Name;
                    // The line counts as the minimum unit when the chosen unit is the product's
                    // base unit.
                    if (model.UnitId == saveCartModel.UnitId || model.UnitId.ToString() == "")
                    {
                        saveCartModel.IsMinUnit = true;
                    }
                    List<Model.UnitData> unitList = new List<Model.UnitData>();
                    string unitName = unitModel == null ? string.Empty : unitModel.Name;
                    // For each enabled slot, a matching chosen unit sets Conversion and Count =
                    // UnitCount × conversion, and each choice gets Price = MarketPrice ×
                    // conversion. Example: Conversion1 12, buycount 2, MarketPrice 5 gives Count
                    // 24 and a unit-1 price of 60.
                    if (model.IsUnit)
                    {
                        if (saveCartModel.UnitId == model.UnitId)
                        {
                            saveCartModel.UnitName = unitModel.Name; ;
                            saveCartModel.Conversion = 1;
                            saveCartModel.Count = saveCartModel.UnitCount * 1;
                        }
                        unitList.Add(new Model.UnitData() { Id = model.UnitId, IsMinUnitName = true, Name = unitName, Conversion = 1, MinUnitName = unitName, Price = model.MarketPrice });
                    }

                    if (model.IsUnit1)
                    {
                        Model.UnitData unitModel1 = unitBll.GetModel(model.Unit1Id);
                        string unitName1 = unitModel1 == null ? string.Empty : unitModel1.Name;
                        if (saveCartModel.UnitId == model.Unit1Id)
                        {
                            saveCartModel.UnitName = unitName1;
                            saveCartModel.Conversion = model.Conversion1;
                            saveCartModel.Count = saveCartModel.UnitCount * model.Conversion1;
                        }
                        unitList.Add(new Model.UnitData() { Id = model.Unit1Id, Name = unitName1, Conversion = model.Conversion1, MinUnitName = unitName, Price = model.MarketPrice * model.Conversion1 });
                    }

                    if (model.IsUnit2)
                    {
                        Model.UnitData unitModel2 = unitBll.GetModel(model.Unit2Id);
                        string unitName2 = unitModel2 == null ? string.Empty : unitModel2.Name;
                        if (saveCartModel.UnitId == model.Unit2Id)
                        {
                            saveCartModel.UnitName = unitName2;
                            saveCartModel.Conversion = model.Conversion2;
                            saveCartModel.Count = saveCartModel.UnitCount * model.Conversion2;
                        }
                        unitList.Add(new Model.UnitData() { Id = model.Unit2Id, Name = unitName2, Conversion = model.Conversion2, MinUnitName = unitName, Price = model.MarketPrice * model.Conversion2 });
                    }

                    saveCartModel.UnitList = unitList;

                    // Looks up an active presale for this product in the cart context. The type
                    // list {1, 3} matches the two Type values given rule names below.
                    var salesPre = salePreBll.GetStartSalesPresell(affidataId, customerId, Transform.TransInt64(item.pid), new List<int> { 1 }, ApplyToEnum.ShoppingCart, new List<int> { 1, 3 });
                    if (salesPre != null)
                    {
                        // A presale line loses its unit choices and is pinned to the presale's
                        // unit with UnitCount 1; Count is not recomputed here.
                        saveCartModel.UnitList = new List<Model.UnitData>();
                        saveCartModel.IsSalesPresell = true;
                        saveCartModel.SalesPresellId = salesPre.Id;
                        // Both presale times are reported three seconds later than the stored
                        // values.
                        saveCartModel.PresellEndTime = salesPre.EndTime.AddSeconds(3);
                        saveCartModel.PresellStartTime = salesPre.StartTime.AddSeconds(3);
                        saveCartModel.PresellType = salesPre.Type;
                        saveCartModel.PresellState = salesPre.State;
                        saveCartModel.IsSoldOut = salesPre.isSoldOut;
                        saveCartModel.IsAcross = salesPre.IsAcross;

                        saveCartModel.UnitId = salesPre.UnitId;
                        saveCartModel.Conversion = salesPre.Conversion;
                        saveCartModel.UnitCount = 1;
                        var salesPreUnit = unitBll.GetModel(salesPre.UnitId);
                        saveCartModel.UnitName = salesPreUnit == null ? string.Empty : salesPreUnit.Name; ;

                        saveCartModel.SecondKillPointWarning = string.Empty;
                        if (salesPre.Type == 1)
                        {
                            saveCartModel.RuleName = "预售";
                        }

                        if (salesPre.Type == 3)
                        {
                            saveCartModel.RuleName = "秒杀";
                        }


                    }

                    shoppingList.Add(saveCartModel);
                }
            }
            return shoppingList;
        }

        /// <summary>
        /// 从客户端到服务器获取购物车商品数据（非订单数据）
        /// </summary>
        /// <param name="customerId">用户ID</param> 
        /// <param name="selectJsonData">赠品列表</param>
        /// <param name="bugNowJsonData">立即购买商品信息列表</param>
        /// <param name="conPonid">优惠券Id</param>
        /// <param name="IsSeachNoStartSalesPresell"></param>
        /// <param name="isMancOrder"></param>
        /// <returns></returns>
        public List<Model.ShoppingCartData> GetCartList(string customerId, string type, string selectJsonData, string bugNowJsonData, string conPonid, bool isMancOrder, bool IsSeachNoStartSalesPresell)
        {
            // Builds the priced cart or confirm-order view for one customer. Lines come either
            // from the cart table or, for SaleConfimorder, from presale selections in
            // bugNowJsonData. They are priced with live and presale rules, run through order
            // calculation, coupon and distribution, then returned with gifts and order totals
            // copied onto every line.
            ProductDataBll proBll = new ProductDataBll(_dbName);
            PromotionDataBll promBll = new PromotionDataBll(_dbName);

            List<Model.Order_product_mid> order_midList = new List<Model.Order_product_mid>();
            Model.OrderData orderModel = new Model.OrderData();
            List<GiftData> promotionGift = new List<GiftData>();
            SystemSettingBll systemBll = new SystemSettingBll(_dbName);
            LiveBroadcastBll liveBroadcastBll = new LiveBroadcastBll(_dbName);
            LiveProduct LiveProductBll = new LiveProduct(_dbName);
            SalesPresellBll saleBll = new SalesPresellBll(_dbName);
            MemberPointRuleBll memberPointRuleBll = new MemberPointRuleBll(_dbName);

            LoginData loginUser = new LoginData();
            List<Model.ShoppingCartData> cartModelList = new List<Model.ShoppingCartData>();
            // An empty customerId, an unknown customer or an empty line set all return null. A
            // malformed non-empty customerId makes Guid.Parse throw.
            if (string.IsNullOrEmpty(customerId))
            {
                return null;
            }
            bool isconfimorder = false;

            Model.CustomerData customerModel = new CustomerData(_dbName).GetModel(Guid.Parse(customerId));
            if (customerModel == null)
            {
                return null;
            }
            orderModel.CustomerId = customerModel.Id;
            orderModel.ManufacturersId = customerModel.ParentId;
            AccountBll account = new AccountBll();
            // These three permissions steer the result: custom-spec lines are kept only when both
            // the non-standard power and the custom-spec switch are on, and loading fees are only
            // shown with the loading-fee power.
            bool IsNonStandard = account.NonStandardCheckPower(customerModel.ManufacturersId, (long)PowerItemEnum.NonStandardProductSpec);
            bool Custom = ConfigHelper.IsOpenCustomSpec(customerModel.ManufacturersId);
            bool IsLoadingFeePower = account.IsLoadingFeePower(customerModel.ManufacturersId, customerModel.ParentId);

            List<Model.ShoppingCartData> list = null;
            // The default filter keeps the customer's rows that dbo.fun_isCanSee allows, ordered
            // by SortNumber then newest createTime. Confimorder replaces it with released rows
            // only and no visibility function.
            string where = "customerId='" + Guid.Parse(customerId) + "'   ";
            where += string.Format(" AND dbo.fun_isCanSee('{0}',[ProductId],'{1}')=1", customerModel.ManufacturersId, customerModel.Id);
            where += " order by SortNumber,createTime desc ";
            //确认订单
            if (type == "Confimorder")
            {
                isconfimorder = true;
                where = "customerId='" + Guid.Parse(customerId) + "' and release=1 order by SortNumber,createTime desc ";
            }

            // SaleConfimorder does not read the cart table. bugNowJsonData is deserialized as
            // presale selections and turned into lines by the SelectSales overload, and the
            // custom-spec filter below is skipped.
            if (type == "SaleConfimorder")
            {
                isconfimorder = true;
                List<SelectSales> salelist = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SelectSales>>(bugNowJsonData);
                list = GetCartList(customerModel.Id, salelist);
            }
            else
            {
                list = GetCartList(where);

                // If either permission is off, lines carrying CustomSpecs are dropped. Example:
                // IsNonStandard true but Custom false still removes them.
                if (!IsNonStandard || !Custom)
                {
                    //调价且关掉入口过滤已定制商品
                    if (list != null && list.Count > 0)
                    {
                        list = list.Where(x => string.IsNullOrEmpty(x.CustomSpecs)).ToList();
                    }
                }
            }

            if (list == null || list.Count == 0)
            {
                return null;
            }

            Model.ProductData proModel = null;

            #region 赋值
            // Identity handed to OrderCalculate; it is marked as a user-account login for this
            // customer.
            loginUser.ParentId = customerModel.ParentId;
            loginUser.ManufacturersId = customerModel.ManufacturersId;
            loginUser.Type = (int)LoginTypeEnum.useraccount;
            loginUser.Id = customerModel.Id;

            //计算订单金额
            if (list != null && list.Count > 0)
            {
                int promotionTypeSecondKill = 0;
                // Default flash-sale eligibility and its point threshold, read once through the
                // out parameter and used by the non-across flash-sale check below.
                bool IsShowFlashSale = memberPointRuleBll.IsShowFlashSale(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, out promotionTypeSecondKill);

                // Collects ids of products priced at a live-broadcast price. A non-empty list
                // switches the calculation type to LiveOrder and is also passed to the presale
                // pricing call.
                List<Int64> productIdList = new List<long>();
                for (int i = 0; i < list.Count; i++)
                {
                    // Each cart line is copied into an order detail. Price and OldPrice both start
                    // at the stored market price and may be changed by the live or presale pricing
                    // below and by OrderCalculate.
                    Model.Order_product_mid order_mid = new Model.Order_product_mid();
                    order_mid.Id = list[i].Id;
                    order_mid.ProductId = list[i].ProductId;
                    order_mid.Price = list[i].MarkPrice;
                    order_mid.OrderCount = list[i].Count;
                    order_mid.OldPrice = list[i].MarkPrice;
                    order_mid.PoromtionRuleName = string.Empty;
                    order_mid.Release = list[i].Release;
                    order_mid.PName = list[i].PName;
                    order_mid.ImgName = list[i].SaveImgName;
                    order_mid.ImgLink = list[i].ImgNameUrl;
                    order_mid.ProductCode = list[i].ProductCode;
                    order_mid.Createtime = list[i].CreateTime;
                    order_mid.CategoryName = list[i].CategoryName;
                    order_mid.ModelNum = list[i].ModleNum;
                    order_mid.UnitName = list[i].UnitName;
                    order_mid.UnitId = list[i].UnitId;
                    order_mid.UnitList = list[i].UnitList;
                    order_mid.IsMinUnit = list[i].IsMinUnit;
                    order_mid.UnitCount = list[i].UnitCount;
                    order_mid.Conversion = list[i].Conversion;
                    order_mid.SalesPresellId = list[i].SalesPresellId;
                    order_mid.Remark = list[i].Remark;
                    order_mid.IsUpdatePrice = false;
                    order_mid.IsParticipatePromotion = list[i].IsParticipatePromotion;
                    order_mid.ProductCustomerId = list[i].ProductCustomerId;
                    order_mid.CustomSpecs = list[i].CustomSpecs;
                    order_mid.LiveId = list[i].LiveId;

                    // Carries the line's loading fee, which the cart-table reader sets only for
                    // base-unit lines.
                    order_mid.UnitLoadingFee = list[i].LoadingFee;

                    // When isMancOrder is true, live and presale adjustments are skipped entirely
                    // and lines keep their stored prices.
                    if (!isMancOrder)
                    {
                        //商品参加直播修改价格
                        bool isAddLive = false;
                        // Live pricing applies only while the broadcast is Live or Replay and
                        // IsDiversionLive is set. A non-diversion broadcast leaves isAddLive false
                        // so the presale check still runs. Outside live state, LiveId is reset to
                        // 0 on both the cart line and the detail.
                        if (list[i].LiveId > 0)
                        {
                            var liveModel = liveBroadcastBll.GetModel(list[i].LiveId);
                            //正在直播中 才参加价格优惠
                            if (liveModel != null && (liveModel.State == (int)BroadcastStateEnum.Live || liveModel.State == (int)BroadcastStateEnum.Replay))
                            {
                                if (!liveModel.IsDiversionLive)
                                {
                                    // 非引流直播不能使用直播价
                                }
                                else
                                {
                                    isAddLive = true;
                                    productIdList.Add(list[i].ProductId);
                                    string strWhere = string.Format("LiveId = '{0}' and ProductId = '{1}'", list[i].LiveId, list[i].ProductId);
                                    var liveProductModel = LiveProductBll.GetModel(strWhere);
                                    proModel = proBll.GetModel(list[i].ProductId);
                                    //直播重新设置商品信息 单位价格
                                    proBll.SetMidProductLivePrice(order_mid, proModel, liveProductModel);

                                    //校验商品是否可购买的
                                    if (proBll.CheckLiveProductCountOver(liveProductModel, customerModel.ParentId))
                                    {
                                        order_mid.Release = list[i].Release = false;
                                        order_mid.IsUnEnable = list[i].IsUnEnable = true;
                                    }
                                }
                            }
                            else
                            {
                                // 非直播期不能使用直播价
                                list[i].LiveId = 0;
                                order_mid.LiveId = 0;
                            }
                        }

                        // Presale pricing is tried only for lines not priced by a live broadcast.
                        // IsSeachNoStartSalesPresell widens both filter lists from {1} to {1, 0}
                        // and {1} to {1, 3}.
                        if (!isAddLive)
                        {
                            Model.SalesPresell salePresellModel = null;
                            if (IsSeachNoStartSalesPresell)
                            {
                                salePresellModel = saleBll.GetStartSalesPresell(customerModel.ParentId, customerModel.Id, list[i].ProductId, new List<int> { 1, 0 }, ApplyToEnum.ShoppingCart, new List<int> { 1, 3 });
                            }
                            else
                            {
                                salePresellModel = saleBll.GetStartSalesPresell(customerModel.ParentId, customerModel.Id, list[i].ProductId, new List<int> { 1 }, ApplyToEnum.ShoppingCart, new List<int> { 1 });
                            }
                            // Called even when no presale was found, so the pricing helper must
                            // accept a null presale.
                            proBll.SetMidProductSalesPresellPrice(order_mid, salePresellModel, productIdList, false);
                            if (salePresellModel != null)
                            {
                                // Cross-day activities that are on-going with a point threshold
                                // take that threshold and re-evaluate eligibility. These
                                // assignments overwrite the loop-wide promotionTypeSecondKill and
                                // IsShowFlashSale, and the new values carry over to later lines.
                                if (salePresellModel.IsAcross)
                                {
                                    //提示涨积分
                                    if (salePresellModel.State == (int)SalesPresellStateEnum.OnGoingActive && salePresellModel.PointThreshold > 0)
                                    {
                                        promotionTypeSecondKill = salePresellModel.PointThreshold;
                                        IsShowFlashSale = memberPointRuleBll.IsSufficeFlashSaleThreshold(customerModel, promotionTypeSecondKill);
                                        if (!IsShowFlashSale && promotionTypeSecondKill != 0)
                                        {
                                            order_mid.SecondKillPointWarning = string.Format("未达到活动门槛(累计获取积分未＞{0})", promotionTypeSecondKill);
                                        }

                                        //未达到会员积分限制自动禁用
                                        if (!string.IsNullOrEmpty(order_mid.SecondKillPointWarning))
                                        {
                                            // Any warning text disables the line through the same
                                            // Release/IsUnEnable pair used for live limits.
                                            order_mid.Release = list[i].Release = false;
                                            order_mid.IsUnEnable = list[i].IsUnEnable = true;
                                        }
                                    }
                                }
                                else
                                {
                                    //不是跨天秒杀 没开启
                                    if (salePresellModel.Type == (int)SalesPresellTypeEnum.SecondKill && salePresellModel.State == (int)SalesPresellStateEnum.OnGoingActive)
                                    {
                                        if (!IsShowFlashSale && promotionTypeSecondKill != 0)
                                        {
                                            order_mid.SecondKillPointWarning = string.Format("未达到活动门槛(累计获取积分未＞{0})", promotionTypeSecondKill);
                                        }

                                        //未达到会员积分限制自动禁用
                                        if (!string.IsNullOrEmpty(order_mid.SecondKillPointWarning))
                                        {
                                            order_mid.Release = list[i].Release = false;
                                            order_mid.IsUnEnable = list[i].IsUnEnable = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    order_midList.Add(order_mid);
                }
                // OrderCalculate returns a new order object that replaces the earlier one and
                // fills promotionGift through the out parameter. The calculation type is LiveOrder
                // when any line took a live price, otherwise Cart.
                orderModel = promBll.OrderCalculate(loginUser, order_midList, out promotionGift, false, isconfimorder, false, productIdList.Count > 0 ? (int)CalcOrderType.LiveOrder : (int)CalcOrderType.Cart, productIdList);

                //订单总金额不为0才能考虑优惠券和店铺
                if (!string.IsNullOrEmpty(conPonid) && orderModel.NewSumPrice > 0)
                {
                    new CouponBll(_dbName).SetOrderCouponInfo2(Transform.TransInt64(conPonid), orderModel.ManufacturersId, orderModel, order_midList);
                }

                if (orderModel.NewSumPrice > 0)
                {
                    new DistributionOrderProductBll(_dbName).CalcDistributionOrderAdd(orderModel.ManufacturersId, orderModel, order_midList);
                }
            }
            #endregion

            #region 返回订单数据 给客户端

            //购物车加载商品促销信息
            string productStr = string.Empty;
            // Builds a product id list with a trailing comma, for example "101,102,", for the
            // promotion lookup.
            for (int i = 0; i < order_midList.Count; i++)
            {
                productStr += order_midList[i].ProductId + ",";
            }
            IList<Model.ProductData> proList = proBll.GetProductPromotionList(customerModel.ParentId, customerModel.Id, 1, 1, 3, productStr, false, false);

            Model.ProductData pmodel = null;

            List<promotionCheck> cks = new List<promotionCheck>();
            string oneMore = string.Empty;
            Model.UnitData unitMode = null;
            // Second pass: each calculated order detail becomes the cart line returned to the
            // client, in the same order as the details.
            for (int i = 0; i < order_midList.Count; i++)
            {
                Model.ShoppingCartData cartModel = new Model.ShoppingCartData();
                bool isMinUnit = order_midList[i].IsMinUnit;
                cartModel.ProductId = order_midList[i].ProductId;
                cartModel.IsParticipatePromotion = order_midList[i].IsParticipatePromotion;
                cartModel.ProductPromotionOrderPrice = order_midList[i].PromotionOrderPrice;
                cartModel.ProductCombinedPrice = order_midList[i].CombinedPrice;
                cartModel.IsPromotionedChangePrice = order_midList[i].IsPromotionedChangePrice;

                cartModel.LoadingFee = order_midList[i].UnitLoadingFee;

                List<Model.UnitData> itemUnitlist = order_midList[i].UnitList;
                // The first unit choice's MinUnitName serves as the base unit label, since every
                // builder gives all choices the same base unit name.
                string conversionStr = (order_midList[i].UnitList != null && order_midList[i].UnitList.Count > 0) ? order_midList[i].UnitList[0].MinUnitName : string.Empty;
                // The chosen unit's conversion scales per-base-unit prices back to the chosen
                // unit. A missing unit or a conversion of 0 falls back to 1.
                unitMode = itemUnitlist != null ? itemUnitlist.Where(a => a.Id == order_midList[i].UnitId).FirstOrDefault() : null;
                decimal conversion = 1;
                if (unitMode != null)
                {
                    conversion = unitMode.Conversion == 0 ? 1 : unitMode.Conversion;
                }
                // Without the loading-fee power the fee is zeroed. With it, confirm pages use the
                // chosen unit's fee while the plain cart keeps the detail's UnitLoadingFee.
                if (IsLoadingFeePower)
                {
                    if ((type == "Confimorder" || type == "SaleConfimorder") && unitMode != null)
                    {
                        cartModel.LoadingFee = unitMode.LoadingFee;
                    }
                }
                else
                {
                    cartModel.LoadingFee = 0;
                }
                cartModel.UnitName = order_midList[i].UnitName;
                cartModel.UnitId = order_midList[i].UnitId;
                cartModel.UnitList = order_midList[i].UnitList;
                // The detail price is per base unit, so it is multiplied back up. Example: Price
                // 2.5 with conversion 12 gives MarkPrice 30.
                cartModel.MarkPrice = order_midList[i].Price * conversion;
                cartModel.OldPrice = order_midList[i].OldPrice * conversion;
                cartModel.Remark = order_midList[i].Remark;
                cartModel.ProductCode = order_midList[i].ProductCode != null ? order_midList[i].ProductCode : string.Empty;
                // Base-unit lines show the base quantity (OrderCount); other lines show the
                // quantity in their own unit (UnitCount).
                cartModel.Count = isMinUnit ? order_midList[i].OrderCount : order_midList[i].UnitCount;
                cartModel.IsUnEnable = order_midList[i].IsUnEnable;
                cartModel.IsAcross = order_midList[i].IsAcross;

                // Presale lines get no unit choices and show their unit quantity, together with
                // the presale timing and state fields.
                if (order_midList[i].IsSalesPresell)
                {
                    cartModel.UnitList = new List<Model.UnitData>();
                    cartModel.Count = order_midList[i].UnitCount;
                    cartModel.SalesPresellId = order_midList[i].SalesPresellId;
                    cartModel.PresellEndTime = order_midList[i].PresellEndTime;
                    cartModel.PresellStartTime = order_midList[i].PresellStartTime;
                    cartModel.PresellType = order_midList[i].PresellType;
                    cartModel.PresellState = order_midList[i].PresellState;
                    cartModel.IsSoldOut = order_midList[i].IsSoldOut;
                    cartModel.IsSalesPresell = order_midList[i].IsSalesPresell;
                    cartModel.SecondKillPointWarning = order_midList[i].SecondKillPointWarning;
                }

                if (order_midList[i].IsNoStartSecondKill)
                {
                    cartModel.UnitList = new List<Model.UnitData>();
                }

                // For non-base units, shows the base-unit total. Example: conversion 12, Count 2,
                // base label "pcs" gives "(共24pcs)"; the "0.##" format drops trailing zeros.
                cartModel.MinUnitConvertValue = !isMinUnit && unitMode != null ? "(共" + (conversion * cartModel.Count).ToString("0.##") + conversionStr + ")" : string.Empty;
                // The rule name comes from the product's first promotion. A product missing from
                // proList gets "". A found product with a null PromotionList keeps the default.
                // Live and presale overrides below are applied after this and win.
                pmodel = proList.Where(p => p.Id == order_midList[i].ProductId).FirstOrDefault();
                if (pmodel != null && pmodel.Id > 0)
                {
                    if (pmodel.PromotionList != null)
                    {
                        cartModel.RuleName = Utility.GetPromotionRule(pmodel.PromotionList[0].PromotionRule);
                    }
                }
                else
                {
                    cartModel.RuleName = "";
                }

                if (order_midList[i].LiveId > 0 && order_midList[i].IsUpdatePrice)
                {
                    cartModel.RuleName = "直播";
                }
                if (order_midList[i].LiveId == 0 && order_midList[i].IsSalesPresell)
                {
                    if (order_midList[i].PresellType == (int)SalesPresellTypeEnum.Presell)
                    {
                        cartModel.RuleName = "预售";
                    }
                    else if (order_midList[i].PresellType == (int)SalesPresellTypeEnum.SecondKill)
                    {
                        cartModel.RuleName = "秒杀";
                    }
                }

                cartModel.CustomerId = Guid.Parse(customerId);
                cartModel.SaveImgName = order_midList[i].ImgName;
                cartModel.ImgNameUrl = order_midList[i].ImgLink;

                cartModel.Id = 0;//购物车ID
                cartModel.PName = order_midList[i].PName;
                cartModel.CategoryName = order_midList[i].CategoryName;
                cartModel.Description = "";

                //成分明细
                cartModel.SpeName = order_midList[i].SpeName;
                // The Id set to 0 above is overwritten here with the detail Id, which the first
                // pass copied from the cart row Id.
                cartModel.Id = order_midList[i].Id;
                cartModel.Release = order_midList[i].Release;
                cartModel.ModleNum = order_midList[i].ModelNum;
                cartModel.CreateTime = order_midList[i].Createtime;
                // Gift details never report IsOneMore, whatever the calculation set.
                cartModel.IsOneMore = order_midList[i].IsGift ? false : order_midList[i].IsOneMore;

                cartModel.PromotionRuleData = order_midList[i].PromotionRuleData;
                cartModel.ProductPromotionflag = order_midList[i].ProductPromotionflag;
                cartModel.ProductCustomerId = order_midList[i].ProductCustomerId;
                cartModel.CustomSpecs = order_midList[i].CustomSpecs;
                cartModel.LiveId = order_midList[i].LiveId;

                //添加专场数据
                cartModel.ShopAffidataId = order_midList[i].ShopAffidataId;
                cartModel.ShopName = order_midList[i].ShopName;


                // Records one promotionCheck entry per distinct promotion among IsOneMore lines.
                // oneMore skips a promotion repeated on consecutive lines, and the lookup in cks
                // prevents non-consecutive duplicates.
                if (order_midList[i].IsOneMore && order_midList[i].PromotionRuleData != null && order_midList[i].PromotionRuleData.PromotionId > 0 && oneMore != order_midList[i].PromotionRuleData.PromotionIdStr)
                {
                    //满减送活动是否是当前
                    oneMore = order_midList[i].PromotionRuleData.PromotionIdStr;

                    promotionCheck promcheck = null;
                    if (cks != null && cks.Count > 0)
                    {
                        promcheck = cks.Where(a => a.promotionId == order_midList[i].PromotionRuleData.PromotionIdStr).FirstOrDefault();
                    }
                    if (promcheck == null)
                    {
                        cks.Add(new promotionCheck() { promotionId = order_midList[i].PromotionRuleData.PromotionIdStr, PName = order_midList[i].PName });
                    }
                }

                // Queried once per line with the same argument, so every line carries the same
                // flag.
                cartModel.IsAllowReceiveTime = systemBll.IsAllowReceiveTime(customerModel.ParentId);

                cartModelList.Add(cartModel);
            }

            #region 赠品保存
            List<GiftData> promotionSelectGift = new List<GiftData>();
            // Gifts are only returned on confirm pages. selectJsonData is read as a gift list
            // unless it contains "salePressId", in which case the selected-gift list stays empty.
            if (type == "Confimorder" || type == "SaleConfimorder")
            {
                if (!string.IsNullOrEmpty(selectJsonData) && selectJsonData.IndexOf("salePressId") < 0)
                {
                    promotionSelectGift = Newtonsoft.Json.JsonConvert.DeserializeObject<List<GiftData>>(selectJsonData);
                    for (int i = 0; i < promotionSelectGift.Count; i++)
                    {
                        var data = proBll.GetModel(Transform.TransInt64(promotionSelectGift[i].Id));
                        if (data != null)
                        {
                            promotionSelectGift[i].ProductCustomerId = data.ProductCustomerId;
                        }

                        GiftData giftModel = new GiftData();
                        // Selected gifts are merged into the calculated gifts by Id with counts
                        // summed as decimals. Example: a calculated count "1" plus a selected "2"
                        // gives "3". Unmatched selected gifts are appended.
                        giftModel = promotionGift.Where(a => a.Id == promotionSelectGift[i].Id).FirstOrDefault();
                        if (giftModel != null)
                        {
                            decimal pCount = Transform.TransDecimal(giftModel.Count) + Transform.TransDecimal(promotionSelectGift[i].Count);
                            giftModel.Count = pCount.ToString();
                        }
                        else
                        {
                            promotionGift.Add(promotionSelectGift[i]);
                        }
                    }
                }
                // Each gift becomes a zero-priced line marked IsGift with Description "【赠品】".
                // long.Parse and Convert.ToDecimal throw if a gift carries a non-numeric Id or
                // Count.
                for (int i = 0; i < promotionGift.Count; i++)
                {
                    Model.ShoppingCartData cartModel = new Model.ShoppingCartData();

                    cartModel.ProductId = long.Parse(promotionGift[i].Id);
                    cartModel.MarkPrice = 0;
                    cartModel.OldPrice = 0;
                    cartModel.ProductCode = promotionGift[i].ProductCode;
                    cartModel.Count = Convert.ToDecimal(promotionGift[i].Count);
                    cartModel.RuleName = string.Empty;
                    cartModel.CustomerId = Guid.Parse(customerId);
                    cartModel.SaveImgName = promotionGift[i].Img;
                    cartModel.ImgNameUrl = promotionGift[i].ImgNameUrl;
                    cartModel.Id = 0;//购物车ID
                    cartModel.PName = promotionGift[i].Name;
                    cartModel.Description = "【赠品】";

                    //成分明细
                    cartModel.SpeName = promotionGift[i].Spec;

                    cartModel.UnitName = promotionGift[i].Unit == null ? string.Empty : promotionGift[i].Unit;
                    cartModel.ModleNum = promotionGift[i].ModelNum;
                    cartModel.MinUnitConvertValue = string.Empty;
                    cartModel.ProductCustomerId = promotionGift[i].ProductCustomerId;
                    cartModel.TotalDiscountPrice = 0;
                    cartModel.CombinedPrice = 0;

                    cartModel.IsGift = true;

                    cartModelList.Add(cartModel);
                }
            }
            #endregion

            // Order-level totals are copied onto every line, gifts included. TotalLoadingFee is
            // the same sum of LoadingFee × Count over all lines each time; gift lines add 0
            // because their LoadingFee is never set.
            for (int i = 0; i < cartModelList.Count; i++)
            {
                cartModelList[i].TotalDiscountPrice = orderModel.PrivilegePrice;
                cartModelList[i].CombinedPrice = orderModel.CombinedPrice;
                //购物车和订单表回传
                if (type == "Confimorder" || type == "SaleConfimorder")
                {
                    // An order-level IsOneMore promotion is attached only to the last line, which
                    // also adds an entry named "订单" to cks. A selected gift with the same
                    // promotion id marks that entry as selected.
                    if (orderModel.PromotionRuleData != null && orderModel.PromotionRuleData.Id > 0 && orderModel.IsOneMore && i == cartModelList.Count - 1)
                    {
                        cartModelList[i].OrderPromotionRuleData = orderModel.PromotionRuleData;
                        cks.Add(new promotionCheck() { promotionId = orderModel.PromotionRuleData.PromotionIdStr, PName ="订单"});
                        //满减送-选择订单赠品状态
                        for (int k = 0; k < promotionSelectGift.Count; k++)
                        {
                            Model.PromotionRuleData proItem = cartModelList[i].OrderPromotionRuleData;
                            if (proItem != null && proItem.PromotionId == Transform.TransInt64(promotionSelectGift[k].PromotionId))
                            {
                                if (cks.Where(a => a.promotionId == proItem.PromotionIdStr).FirstOrDefault() == null)
                                {
                                    break;
                                }
                                cks.Where(a => a.promotionId == proItem.PromotionIdStr).FirstOrDefault().isSelect = true;
                                break;
                            }
                        }
                    }

                    //满减送-选择赠品状态
                    bool IsOneMoreSelectState = false;
                    // A line is flagged IsSelectGift when any selected gift belongs to its
                    // promotion, and the matching cks entry is marked as selected.
                    if (cartModelList[i].PromotionRuleData != null)
                    {
                        //满减送-选择赠品状态
                        for (int k = 0; k < promotionSelectGift.Count; k++)
                        {
                            Model.PromotionRuleData proItem = cartModelList[i].PromotionRuleData;
                            if (proItem != null && proItem.PromotionId == Transform.TransInt64(promotionSelectGift[k].PromotionId))
                            {
                                IsOneMoreSelectState = true;
                                if (cks.Where(a => a.promotionId == proItem.PromotionIdStr).FirstOrDefault() == null)
                                {
                                    break;
                                }
                                cks.Where(a => a.promotionId == proItem.PromotionIdStr).ToList().FirstOrDefault().isSelect = true;
                                break;
                            }
                        }
                    }
                    cartModelList[i].IsSelectGift = IsOneMoreSelectState;
                    // Serializes cks as it stands at this iteration. Earlier lines do not see
                    // selections or the order entry added on later lines; only the last line's
                    // JSON holds the complete state.
                    cartModelList[i].PromotionCheck = Newtonsoft.Json.JsonConvert.SerializeObject(cks);

                }

                cartModelList[i].OldSumPrice = orderModel.OldSumPrice;
                cartModelList[i].NewSumPrice = orderModel.NewSumPrice;
                cartModelList[i].IsOrderParticipatePromotion = orderModel.IsParticipatePromotion;

                cartModelList[i].PromotionOrderPrice = orderModel.PromotionOrderPrice;
                cartModelList[i].ProductPrice = orderModel.ProductPrice;
                cartModelList[i].ProductPriceChangePrice = orderModel.ProductPriceChangePrice;
                cartModelList[i].DistributionPrice = orderModel.DistributionPrice;
                cartModelList[i].CouponPrice = orderModel.CouponPrice;


                cartModelList[i].TotalLoadingFee = cartModelList.Sum(x => x.LoadingFee * x.Count);
            }
            return cartModelList;
            #endregion
        }


        /// <summary>
        /// 把业务端传递过来的购物车数据，转换为购物车数据
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="salelist"></param>
        /// <returns></returns>
        public List<Model.ShoppingCartData> GetCartList(Guid customerId, List<SelectSales> salelist)
        {
            // Turns presale selections into cart lines. A selection whose presale or product is
            // missing is skipped, and a null list yields an empty list, not null.
            ProductDataBll proBll = new ProductDataBll(_dbName);
            UnitData unitBll = new UnitData(_dbName);
            List<Model.ShoppingCartData> shoppingList = new List<Model.ShoppingCartData>();
            if (salelist != null)
            {
                foreach (SelectSales item in salelist)
                {
                    var salesPresellItem = new SalesPresellBll(_dbName).GetModel(item.salePressId);
                    if (salesPresellItem != null)
                    {
                        Model.ProductData model = proBll.GetModel(salesPresellItem.ProductId);
                        if (model != null)
                        {
                            Model.ShoppingCartData cartItem = new Model.ShoppingCartData();
                            cartItem.Id = 0;
                            cartItem.SalesPresellId = salesPresellItem.Id;
                            cartItem.ProductId = salesPresellItem.ProductId;
                            cartItem.CustomerId = customerId;
                            cartItem.MarkPrice = salesPresellItem.PresellPrice;

                            // Multi-unit products list the ids of their enabled slots. These are
                            // loaded in one query and each record is annotated with the product's
                            // conversion and loading fee for its slot, with the base unit fixed at
                            // conversion 1.
                            List<long> list = new List<long>();
                            if (model.IsAllUnits)
                            {
                                if (model.IsUnit)
                                {
                                    list.Add(model.UnitId);
                                }
                                if (model.IsUnit1)
                                {
                                    list.Add(model.Unit1Id);
                                }
                                if (model.IsUnit2)
                                {
                                    list.Add(model.Unit2Id);
                                }
                            }

                            // Falls back to an empty unit record when the base unit cannot be
                            // loaded, so later .Name and .Id reads do not meet null.
                            var minUnitMode = unitBll.GetModel(model.UnitId) ?? new Model.UnitData();
                            List<Model.UnitData> unitList = new List<Model.UnitData>();
                            Model.UnitData unitMode = null;
                            if (list.Count > 0)
                            {
                                string strList = string.Join<long>(",", list);
                                unitList = unitBll.GetModelList(string.Format(" id in ({0})", strList));
                                foreach (var u in unitList)
                                {
                                    u.MinUnitName = minUnitMode.Name;
                                    if (u.Id == model.UnitId)
                                    {
                                        u.IsMinUnitName = true;
                                        u.LoadingFee = model.LoadingFee;
                                        u.Conversion = 1;
                                    }
                                    if (u.Id == model.Unit1Id)
                                    {
                                        u.LoadingFee = model.LoadingFee1;
                                        u.Conversion = model.Conversion1;
                                    }
                                    if (u.Id == model.Unit2Id)
                                    {
                                        u.LoadingFee = model.LoadingFee2;
                                        u.Conversion = model.Conversion2;
                                    }
                                }
                                // The displayed unit is the presale's unit when it is among the
                                // loaded choices, otherwise the base unit.
                                unitMode = unitList.Where(x => x.Id == salesPresellItem.UnitId).FirstOrDefault() ?? minUnitMode;
                            }
                            else
                            {
                                unitMode = minUnitMode;
                            }
                            // When the resolved unit is not the presale's unit, the in-memory
                            // presale conversion is reset to 1, so quantities are counted in base
                            // units.
                            if (unitMode.Id != salesPresellItem.UnitId)
                            {
                                salesPresellItem.Conversion = 1;
                            }
                            cartItem.UnitId = salesPresellItem.UnitId;
                            // Conversion is shown as at least 1, while Count multiplies by the
                            // presale conversion as it now stands. Example: saleCount 2 with
                            // conversion 6 gives UnitCount 2 and Count 12.
                            cartItem.Conversion = salesPresellItem.Conversion > 0 ? salesPresellItem.Conversion : 1;
                            cartItem.UnitCount = item.saleCount;
                            cartItem.Count = item.saleCount * salesPresellItem.Conversion;
                            cartItem.UnitName = unitMode == null ? string.Empty : unitMode.Name;
                            cartItem.UnitList = unitList;
                            if (model.UnitId == cartItem.UnitId)
                            {
                                cartItem.IsMinUnit = true;
                            }

                            cartItem.PName = model.Name;
                            cartItem.SaveImgName = model.ImgName;
                            cartItem.ImgNameUrl = proBll.SetProductImgPath(model.ManufacturersId, model);
                            cartItem.ProductCode = model.ProductCode;
                            cartItem.ModleNum = model.ModelNum;
                            cartItem.OrderPromotion = null;

                            cartItem.Description = "";
                            // The product owner id comes from the product's CustomerId field.
                            cartItem.ProductCustomerId = model.CustomerId;
                            cartItem.Release = model.Release;

                            cartItem.CreateTime = DateTime.Now;

                            shoppingList.Add(cartItem);
                        }
                    }
                }
            }
            return shoppingList;
        }



        /// <summary>
        /// 秒杀商品使用后购物车数据
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="cartItem"></param>
        /// <returns></returns>
        public Model.ShoppingCartData GetCartItem(Guid customerId, shopcart cartItem)
        {
            // Wraps a single client item as a presale selection and returns its line, or null when
            // the presale or product cannot be found.
            SelectSales item = new SelectSales()
            {
                saleCount = Transform.TransDecimal(cartItem.buycount),
                salePid = cartItem.pid,
                salePressId = Transform.TransInt64(cartItem.salesPresid)
            };

            var shoppingList = GetCartList(customerId, new List<SelectSales>() { item });
            if (shoppingList != null && shoppingList.Count > 0)
            {
                return shoppingList.FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// 购物车数据列表
        /// </summary>
        /// <returns></returns>
        public IList<Model.ShoppingCartData> GetListByWhere(string wheresql)
        {
            // Returns cart rows matching the raw where text from the data layer.
            return dal.GetListByWhere(wheresql);
        }

        /// <summary>
        /// 获取我的 购物车 产品信息
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public IList<Model.ProductData> GetShoppingCartProductList(Guid manufacturersId, Guid quarazoDataId, Guid customerId)
        {
            // Returns an empty list, never null, when the query yields no rows.
            IList<Model.ProductData> list = new List<Model.ProductData>();

            DataTable dt = dal.GetShoppingCartProductList(manufacturersId, quarazoDataId, customerId);

            if (dt != null && dt.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<Model.ProductData>(dt);
            }

            return list;
        }

        /// <summary>
        /// 计算购物车商品数量
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public int ReturnCartCount(string where)
        {
            // Counts cart rows matching the raw where text.
            return dal.ReturnCartCount(where);
        }



        /// <summary>
        /// 批量修改购物车状态
        /// </summary>
        /// <param name="customerid"></param>
        /// <returns></returns>
        public int updateCartState(string dbkey, string idstr, Guid customerid)
        {
            // Bulk state update on the listed cart ids for one customer, done in the data layer.
            return dal.updateCartState(dbkey, idstr, customerid);
        }

        /// <summary>
        ///  获取购物车数据List
        /// </summary>
        /// <returns></returns>
        public List<ShopSpecData> GetShoppingCartAffidList(string customerId, string affidstr, string pidstr)
        {
            // Returns shop-spec data for the customer's cart filtered by the given affiliation and
            // product id strings.
            return dal.GetShoppingCartAffidList(customerId, affidstr, pidstr);
        }

        /// <summary>
        /// 查询购物车关联商品数据List
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="affiliationId"></param>
        /// <returns></returns>
        public DataSet GetProductAffiontidList(string customerId, string affiliationId)
        {
            // Returns the raw data set of cart-related products for one customer and affiliation.
            return dal.GetProductAffiontidList(customerId, affiliationId);
        }


        /// <summary>
        /// 检查加入购物车的自定义商品是否一致，不允许不同自定义商品同时存在
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public ReturnData CheckCustomProduct(Model.ShoppingCartData item)
        {
            // Succeeds when the product is not yet in the cart or its stored specs match. Example:
            // a stored row without specs plus an item with specs counts as different and is
            // rejected with "只允许一种定制规格加入购物车".
            ReturnData rdata = new ReturnData { Result = true, Message = "加入成功" };
            Model.ShoppingCartData cartItem = GetModel(string.Format("[ProductId]={0} AND [CustomerId]='{1}'", item.ProductId, item.CustomerId));
            if (cartItem != null && IsVaryCustomSpec(cartItem.CustomSpecs, item.CustomSpecs))
            {
                rdata.Result = false;
                rdata.Message = "只允许一种定制规格加入购物车";
            }
            return rdata;
        }

        /// <summary>
        /// 判断定制款的自定义规格是否有发生变化
        /// </summary>
        /// <param name="oldCustomSpecs">原自定义规格</param>
        /// <param name="newCustomSpecs">新自定义规格</param>
        /// <returns></returns>
        public bool IsVaryCustomSpec(string oldCustomSpecs, string newCustomSpecs)
        {
            // Null specs are treated as "". Both sides are turned into dictionaries by the model's
            // DicCustomSpec, sorted by key and compared pair by pair, so key order in the strings
            // does not matter. Different entry counts or any exception count as changed.
            oldCustomSpecs = oldCustomSpecs ?? "";
            newCustomSpecs = newCustomSpecs ?? "";
            bool result = false;
            try
            {
                Dictionary<long, long> oldModelDicCustom = new Model.ShoppingCartData { CustomSpecs = oldCustomSpecs }.DicCustomSpec;
                // Sorting both sides by key lets equal specs line up by index. Example: {2→7, 1→5}
                // and {1→5, 2→7} both become [(1,5), (2,7)] and compare as unchanged.
                List<KeyValuePair<long, long>> oldDicSort = oldModelDicCustom.OrderBy(t => t.Key).ToList();

                Dictionary<long, long> newModelDicCustom = new Model.ShoppingCartData { CustomSpecs = newCustomSpecs }.DicCustomSpec;
                List<KeyValuePair<long, long>> newDicSort = newModelDicCustom.OrderBy(t => t.Key).ToList();
                if (oldDicSort.Count == newDicSort.Count)
                {
                    for (int i = 0; i < oldDicSort.Count; i++)
                    {
                        if (oldDicSort[i].Key != newDicSort[i].Key)
                        {
                            result = true;
                            break;
                        }

                        if (oldDicSort[i].Value != newDicSort[i].Value)
                        {
                            result = true;
                            break;
                        }
                    }
                }
                else
                    result = true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException("比较定制规出错：" + ex);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 判断再次订购的定制商品是否要提交到购物车
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="customerId">顾客Id</param>
        /// <returns>Result表示是否有定制规格的商品没有提交到购物车，ReturnObj订单明细数</returns>
        public ReturnData CheckOrderProduct(long orderId, Guid customerId)
        {
            ReturnData result = new ReturnData();
            // Loads the order's non-gift details and keeps the product ids of those with custom
            // specs. A detail whose CustomSpecs is null throws at .Length here.
            List<Model.Order_product_mid> orderDetListDb = new Order_product_mid(_dbName).GetModelList(string.Format("[OrderId]={0} AND [IsGift]=0", orderId));
            List<long> idListDb = orderDetListDb.Where(t => t.CustomSpecs.Length > 0).Select(t => t.ProductId).ToList();
            if (idListDb.Count > 0)
            {
                // Compares each matching cart row with the order detail for the same product and
                // stops at the first spec difference. ReturnObj always carries the count of
                // non-gift details.
                foreach (Model.ShoppingCartData item in GetModelList(string.Format("CustomerId='{0}' AND ProductId IN ({1})", customerId, String.Join(",", idListDb))))
                {
                    // If the order holds the same product more than once, only the first detail is
                    // compared.
                    Model.Order_product_mid orderDetDb = orderDetListDb.FirstOrDefault(t => t.ProductId == item.ProductId);
                    if (IsVaryCustomSpec(orderDetDb.CustomSpecs, item.CustomSpecs))
                    {
                        result.Result = true;
                        result.ReturnObj = orderDetListDb.Count;
                        //判断是否发生变化就中断
                        return result;
                    }
                }
            }
            result.Result = false;
            result.ReturnObj = orderDetListDb.Count;
            return result;
        }

        /// <summary>
        /// 判断再次订购的商品和已定制规格是否一致
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>Result表示是否可以再次订购，Message提示消息</returns>
        public ReturnData CheckOrderProductSpec(long orderId)
        {
            // Checks that every custom spec value used in the order still exists among the spec
            // names that allow custom values for those products. The first missing value fails
            // with a message.
            ReturnData result = new ReturnData();
            Order_product_mid orderMidBll = new Order_product_mid(_dbName);
            ProductSpecName specNameBll = new ProductSpecName(_dbName);
            List<Model.Order_product_mid> orderDetListDb = orderMidBll.GetModelList(string.Format("[OrderId]={0} AND [IsGift]=0", orderId));
            List<long> idListDb = orderDetListDb.Where(t => t.CustomSpecs.Length > 0).Select(t => t.ProductId).ToList();
            if (idListDb.Count > 0)
            {
                //先查出定制规格表中对应产品的数据
                List<Model.ProductSpecName> specNameListDb = specNameBll.GetModelList(string.Format("AffiliationId IN (SELECT AffiliationId FROM ProductData WHERE Id IN ({0})) AND IsAllowCustom=1", String.Join(",", idListDb)));
                //查询要重新下单的ID
                foreach (Model.Order_product_mid item in orderDetListDb.Where(t => !string.IsNullOrEmpty(t.CustomSpecs)))
                {
                    //获取之前定制的规格值ID
                    string[] arrSepc = item.CustomSpecs.Split(',');
                    // CustomSpecs is read as comma-separated "nameId:valueId" pairs. A pair
                    // without a colon throws IndexOutOfRangeException at arrOneSpec[1].
                    foreach (string spec in arrSepc)
                    {
                        string[] arrOneSpec = spec.Split(':');
                        long specNameId = Transform.TransInt64(arrOneSpec[0]);
                        string specId = arrOneSpec[1];
                        Model.ProductSpecName specNameDb = specNameListDb.FirstOrDefault(t => t.Id == specNameId) ?? new Model.ProductSpecName();
                        if (!specNameDb.CustomSpecId.Contains(specId))
                        {
                            result.Result = false;
                            result.Message = "定制商品的规格已删除，不能再次订购";
                            return result;
                        }
                    }

                }
            }
            result.Result = true;
            result.Message = "成功";
            return result;
        }

        /// <summary>
        /// 更新购物车商品数量和备注
        /// </summary>
        /// <param name="cartid"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public bool UpdateShoppingCartCountAndRemark(long cartid, decimal count, string remark)
        {
            try
            {
                // A missing cart row or product throws inside the try, so it is logged and the
                // method returns false.
                Model.ShoppingCartData cartItem = GetModel(cartid);
                //count大于0表示修改购物车数量
                if (count > 0)
                {
                    //修正单位数据不正确
                    Model.ProductData product = new ProductData(_dbName).GetModel(cartItem.ProductId);
                    // A count ≤ 0 leaves quantities untouched and only the remark can change. A
                    // positive count re-derives conversion from the product's unit slots, and a
                    // stored UnitId of 0 is first mapped to the base unit.
                    decimal conversion = 1;//原始换算比
                    if (cartItem.UnitId == product.UnitId || cartItem.UnitId == 0)
                    {
                        if (cartItem.UnitId == 0)
                        {
                            cartItem.UnitId = product.UnitId;
                        }
                    }
                    if (cartItem.UnitId == product.Unit1Id && product.Unit1Id > 0)
                    {
                        //原始换算比
                        conversion = product.Conversion1 == 0 ? 1 : product.Conversion1;
                    }

                    // The unit-2 test comes last, so it decides the conversion when the unit
                    // matches both slots.
                    if (cartItem.UnitId == product.Unit2Id && product.Unit2Id >= 0)
                    {
                        //原始换算比
                        conversion = product.Conversion2 == 0 ? 1 : product.Conversion2;
                    }
                    //此计算是用于统一计算单位数量和最小单位数量，不影响下订单环节的转换。
                    cartItem.UnitCount = count; //最小单位个数 1盒
                    // Example: unit 1 with Conversion1 30 and count 2 gives UnitCount 2, Count 60,
                    // Conversion 30. A conversion of 0 is stored as 1.
                    cartItem.Count = count * conversion; //(小单位数量*最小单位数),换算后的最小单位数量 30支
                    cartItem.Conversion = conversion;//换算比例 30之间的换算比例
                }

                // A blank remark or the literal "undefined" sent by a client leaves the stored
                // remark unchanged.
                if (!string.IsNullOrWhiteSpace(remark) && remark != "undefined")
                {
                    cartItem.Remark = remark;
                }
                return Update(cartItem);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return false;
        }


        /// <summary>
        /// 实现添加商品到购物车-支持 多条数据
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="opmList"></param>
        /// <returns></returns>
        public ReturnData AddShoppingCart(Guid manufacturersId, Guid quarazoDataId, Guid customerId, List<Model.Order_product_mid> opmList)
        {
            // An empty list returns at once with only a message. A null list throws inside the
            // try, so it is logged and the unchanged result returned.
            ReturnData rdata = new ReturnData();
            this.proBll = new ProductDataBll(_dbName);
            try
            {
                if (opmList.Count == 0)
                {
                    rdata.Message = "请设置购买数量";
                    return rdata;
                }

                var pIdList = opmList.Select(t => t.ProductId).ToList();
                List<Model.ProductData> proList = new List<Model.ProductData>();
                //获取商品信息
                if (pIdList.Count > 0)
                {
                    // All products are loaded in one query. Unknown ids later get an empty product
                    // record so the unit defaults below still run.
                    proList = proBll.GetModelList("Id IN (" + String.Join(",", pIdList) + ")");
                }

                //默认商品单位和换算比
                foreach (var item in opmList)
                {
                    Model.ProductData proMode = proList.FirstOrDefault(t => t.Id == item.ProductId) ?? new Model.ProductData();
                    // Units are normalised: 0 becomes the base unit. A multi-unit product keeps
                    // the requested unit when it matches an enabled slot, otherwise takes the
                    // first enabled slot in base, unit 1, unit 2 order. A single-unit product is
                    // forced to the base unit and the product's Conversion.
                    if (item.UnitId == 0)
                    {
                        item.UnitId = proMode.UnitId;
                    }
                    else if (proMode.IsAllUnits) //存在多单位切换
                    {
                        bool isEnable = false;
                        //保证单位是同一个的
                        if (!isEnable && proMode.IsUnit)
                        {
                            if (item.UnitId == proMode.UnitId)
                            {
                                isEnable = true;
                                item.UnitId = proMode.UnitId;
                            }
                        }
                        if (!isEnable && proMode.IsUnit1)
                        {
                            if (item.UnitId == proMode.Unit1Id)
                            {
                                isEnable = true;
                                item.UnitId = proMode.Unit1Id;
                            }
                        }
                        if (!isEnable && proMode.IsUnit2)
                        {
                            if (item.UnitId == proMode.Unit2Id)
                            {
                                isEnable = true;
                                item.UnitId = proMode.Unit2Id;
                            }
                        }

                        if (!isEnable)
                        {
                            if (!isEnable && proMode.IsUnit)
                            {
                                isEnable = true;
                                item.UnitId = proMode.UnitId;
                            }
                            if (!isEnable && proMode.IsUnit1)
                            {
                                isEnable = true;
                                item.UnitId = proMode.Unit1Id;
                            }
                            if (!isEnable && proMode.IsUnit2)
                            {
                                isEnable = true;
                                item.UnitId = proMode.Unit2Id;
                            }
                        }
                    }
                    else
                    {
                        item.UnitId = proMode.UnitId;
                        item.Conversion = proMode.Conversion;
                    }
                    // A missing conversion is taken from the chosen slot, with base or unmatched
                    // units using 1. Example: unit 1 with Conversion1 12 gives 12.
                    if (item.Conversion == 0)
                    {
                        if (item.UnitId == proMode.UnitId)
                        {
                            item.Conversion = 1;
                        }
                        else if (item.UnitId == proMode.Unit1Id)
                        {
                            item.Conversion = proMode.Conversion1;
                        }
                        else if (item.UnitId == proMode.Unit2Id)
                        {
                            item.Conversion = proMode.Conversion2;
                        }
                        else
                        {
                            item.Conversion = 1;
                        }
                    }
                    // A missing base quantity is derived: UnitCount 3 × Conversion 12 gives
                    // OrderCount 36.
                    if (item.OrderCount == 0)
                    {
                        item.OrderCount = item.UnitCount * item.Conversion;
                    }
                }
                // Validates without the stock check. Errors are checked per item inside the loop,
                // so the first error with a message returns after any earlier items have already
                // been written.
                var errProList = CheckProductBuyWhere(customerId, false, opmList, false);
                var cartList = GetModelList(string.Format("CustomerId='{0}' and productId in ({1})", customerId, string.Join(",", opmList.Select(t => t.ProductId))));
                for (int i = 0; i < opmList.Count; i++)
                {
                    if (errProList.Exists(t => t.Id == opmList[i].ProductId))
                    {
                        var message = errProList.FirstOrDefault(p => p.Id == opmList[i].ProductId).Description;
                        if (!string.IsNullOrEmpty(message))
                        {
                            rdata.Message = message;
                            return rdata;
                        }
                    }

                    // A product already in the cart is merged. The same unit adds the unit
                    // quantities and a different unit replaces them. Count is recomputed from the
                    // final unit and conversion, and the row is re-released with a fresh
                    // CreateTime. Example: 2 + 1 boxes at conversion 12 gives UnitCount 3, Count
                    // 36.
                    var cartItem = cartList.FirstOrDefault(a => a.ProductId == opmList[i].ProductId);
                    if (cartItem != null)
                    {
                        cartItem.Release = true;//加入购物车后立即被使用
                        cartItem.CreateTime = DateTime.Now;
                        if (cartItem.UnitId == opmList[i].UnitId)
                        {
                            cartItem.UnitCount = cartItem.UnitCount + opmList[i].UnitCount;
                        }
                        else
                        {
                            cartItem.UnitCount = opmList[i].UnitCount;
                        }
                        cartItem.UnitId = opmList[i].UnitId;
                        cartItem.Conversion = opmList[i].Conversion;
                        cartItem.Count = cartItem.UnitCount * (cartItem.Conversion > 0 ? cartItem.Conversion : 1);
                        Update(cartItem);
                    }
                    else
                    {
                        // New rows take the item's specs and quantities as normalised above, with
                        // Count taken from OrderCount.
                        cartItem = new Model.ShoppingCartData();
                        cartItem.Id = GetRandomId.CreateModelId();
                        cartItem.CustomerId = customerId;
                        cartItem.ProductId = opmList[i].ProductId;
                        cartItem.CustomSpecs = opmList[i].CustomSpecs;
                        cartItem.UnitId = opmList[i].UnitId;
                        //订单明细单位相关信息
                        cartItem.UnitCount = opmList[i].UnitCount; //最小单位个数 1盒
                        cartItem.Conversion = opmList[i].Conversion;//换算比例 30之间的换算比例
                        cartItem.Count = opmList[i].OrderCount; //(小单位数量*最小单位数),换算后的最小单位数量 30支
                        cartItem.CreateTime = DateTime.Now;
                        cartItem.IsGift = false;
                        cartItem.Release = true;

                        Add(cartItem);
                    }
                }
                // Result is true whenever the loop finishes; per-item Update/Add return values are
                // not checked.
                rdata.Result = opmList.Count > 0;
                rdata.Message = "成功";
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return rdata;
        }

        /// <summary>
        /// 验证商品可购买性
        /// </summary>
        /// <param name="customerId">客户Id</param>
        /// <param name="isCheckStock">是否要验证库存</param>
        /// <param name="order_productList">加入购物车产品信息</param>
        /// <returns></returns>
        public List<Model.ProductData> CheckProductBuyWhere(Guid customerId, bool isCheckStock, List<Model.Order_product_mid> order_productList, bool IsSeachNoStartSalesPresell, int flag = 0)
        {
            // Returns the products that cannot be bought, each with a message in Description and
            // sometimes a "productId,quantity" suggestion or "Refresh" in Remark. An empty result
            // means every item passed. Most failures break the loop, so usually at most one error
            // is returned.
            List<Model.ProductData> errList = new List<Model.ProductData>();
            //根据客户ID获取数据 查询购物车数据
            Model.CustomerData customerModel = new CustomerData(_dbName).GetModel(customerId);

            if (order_productList != null && order_productList.Count > 0)
            {
                ProductDataBll proBll = new ProductDataBll(_dbName);
                // productStr is wrapped in commas for the price and spec queries (",101,102,");
                // productStr2 is a plain list with its trailing comma removed ("101,102") for IN
                // clauses.
                string productStr = ",";
                string productStr2 = "";
                for (int i = 0; i < order_productList.Count; i++)
                {
                    productStr += order_productList[i].ProductId + ",";
                    productStr2 += order_productList[i].ProductId + ",";
                }

                Model.ProductData data = null;
                Model.ProductData pldata = null;
                Model.ProductSpecData productSpecData = null;

                ProductSpecName productSpecNameBll = new ProductSpecName(_dbName);
                StockBll stockBll = new StockBll(_dbName);

                LiveBroadcastBll liveBll = new LiveBroadcastBll(_dbName);
                LiveProduct liveProductBll = new LiveProduct(_dbName);
                MultiLevelProductNoPutawayBll multBll = new MultiLevelProductNoPutawayBll(_dbName);
                SalesPresellBll salesBll = new SalesPresellBll(_dbName);
                OrderDetailBll orBll = new OrderDetailBll(_dbName);
                MemberPointRuleBll memberPointRuleBll = new MemberPointRuleBll(_dbName);

                //根据客户ID 和单位ID 获取商品价格
                IList<Model.ProductData> productDataList = proBll.GetProductOrderPriceList(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, productStr);
                IList<Model.ProductSpecData> productSpecList = proBll.GetProductSpecNameValueList(productStr);


                //获取定制规格列表
                productStr2 = productStr2.Substring(0, productStr2.Length - 1);
                //后台维护的定制规格名列表
                List<Model.ProductSpecName> specNameList = productSpecNameBll.GetModelList(string.Format(
                    "AffiliationId IN (SELECT AffiliationId FROM ProductData WHERE Id IN ({0})) AND IsAllowCustom=1", productStr2));

                IList<Model.ProductData> prolist = proBll.GetModelList(string.Format("   Id in ({0})", productStr2));


                // POE customers are those whose ManufacturersId differs from ParentId, and their
                // putaway state is checked per parent below.
                bool isPOECustomer = customerModel.ManufacturersId != customerModel.ParentId;//判断是否POE客户
                List<Model.ProductData> noPutawayList = new List<Model.ProductData>();

                List<Model.ProductData> visibleList = new List<Model.ProductData>();
                bool IsVisible = new AccountBll().NonStandardCheckPower(customerModel.ManufacturersId, (int)PowerItemEnum.Productvisibility);

                IList<Model.ProductData> weiguadanproductDataList = proBll.GetModelList(string.Format(" [IsPutaway]=1  AND [Release]=1 AND dbo.fun_isCanSee('{0}',[Id],'{1}')=1 and Id in ({2})", customerModel.ManufacturersId, customerModel.Id, productStr2));
                noPutawayList = new ProductPermissionBll(_dbName).GetPermissionProduct(customerModel.ParentId, customerId, prolist.ToList());
                if (IsVisible)
                {
                    visibleList = new ProductVisibleBll(_dbName).GetVisibleProduct(customerModel.ManufacturersId, customerModel.Id, prolist.ToList());
                }

                bool IsNonStandard = new AccountBll().NonStandardCheckPower(customerModel.ManufacturersId, (long)PowerItemEnum.ProductCustomVolume);
                Model.UnitData unitMode = null;
                UnitData unitBll = new UnitData(_dbName);
                for (int i = 0; i < order_productList.Count; i++)
                {
                    //订购数量需要转换最小数量判断 大于0则说明该商品有切换单位
                    var orderCount = order_productList[i].OrderCount;
                    //当前商品的价格包含当前商品的单位 && 加入购物车传入商品ID跟当前价格ID是否相等
                    data = productDataList.Where(a => a.Id == long.Parse(order_productList[i].ProductId.ToString())).ToList().FirstOrDefault();
                    pldata = prolist.Where(a => a.Id == long.Parse(order_productList[i].ProductId.ToString())).ToList().FirstOrDefault();
                    productSpecData = productSpecList.Where(ps => ps.ProductId == long.Parse(order_productList[i].ProductId.ToString())).FirstOrDefault() ?? new Model.ProductSpecData();

                    // A conversion of 0 is treated as 1 when base quantities are divided back into
                    // unit quantities.
                    decimal conversion = order_productList[i].Conversion == 0 ? 1 : order_productList[i].Conversion;
                    // A product not found in prolist records "商品不存在" and stops validation.
                    if (pldata == null)
                    {
                        errList.Add(new Model.ProductData { Id = order_productList[i].ProductId, Description = $"商品不存在" });
                        //商品不存在
                        break;
                    }
                    pldata.Description = string.Empty;
                    unitMode = unitBll.GetModel(pldata.UnitId);
                    string spec = productSpecData == null || string.IsNullOrEmpty(productSpecData.SpecValue) ? string.Empty : "【" + productSpecData.SpecValue + "】";
                    string proName = pldata != null ? pldata.Name + spec : string.Empty;
                    string unitStr = unitMode != null ? unitMode.Name : string.Empty;
                    bool isEFlag = false;
                    if (data != null)
                    {
                        // For a diversion broadcast that is Live or Replay, the remaining base
                        // quantity is MaxCount × Conversion minus what was already bought.
                        // Example: MaxCount 10, Conversion 6, bought 48 gives 12 left. An order of
                        // 18 reports 12 / 6 = 2 units and puts "productId,2" in Remark.
                        if (order_productList[i].LiveId > 0)
                        {
                            var liveModel = liveBll.GetModel(order_productList[i].LiveId);
                            //正在直播中 才参加价格优惠
                            if (liveModel != null && (liveModel.State == (int)BroadcastStateEnum.Live || liveModel.State == (int)BroadcastStateEnum.Replay))
                            {
                                if (!liveModel.IsDiversionLive)
                                {
                                    // 非引流直播不能使用直播价
                                }
                                else
                                {
                                    string strWhere = string.Format("LiveId = '{0}' and ProductId = '{1}'", order_productList[i].LiveId, order_productList[i].ProductId);
                                    var liveProductModel = liveProductBll.GetModel(strWhere);

                                    //直播重新设置商品信息 单位价格
                                    liveBll.SetLiveProductUnits(liveProductModel, pldata);

                                    if (liveProductModel != null)
                                    {
                                        //标识直播商品
                                        isEFlag = true;
                                        if (liveProductModel.MaxCount > 0)
                                        {
                                            //获取当前商品购买该直播 购买数量
                                            decimal count = proBll.GetLiveProductOrderCount(liveProductModel, customerModel.ParentId, customerId);
                                            decimal balanceCount = liveProductModel.MaxCount * liveProductModel.Conversion - count;
                                            if (balanceCount <= 0)
                                            {
                                                pldata.Description = "直播商品" + proName + "当前剩余可购量为0，请重新选择";
                                                errList.Add(pldata);
                                                // Sold-out live items use continue rather than
                                                // break, so the remaining items are still validated.
                                                continue;
                                            }
                                            else if (balanceCount < orderCount)
                                            {
                                                var bc = Transform.DecimalRoundToString(balanceCount / conversion, 2);
                                                pldata.Description = "直播商品" + proName + "当前剩余可购量为" + bc + "，已修改数量为" + bc + "，请重新提交";
                                                pldata.Remark = order_productList[i].ProductIdStr + "," + bc;
                                                errList.Add(pldata);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                order_productList[i].LiveId = 0;
                            }
                        }

                        //有直播不能设置秒杀
                        if (isEFlag)
                        {
                            continue;
                        }

                        // Presale checks run only for non-live lines and when flag is 0.
                        if (order_productList[i].LiveId == 0 && flag == 0)//计算非购物车价格
                        {
                            //验证秒杀商品是否可以购买
                            Model.SalesPresell salePre = null;
                            //验证商品是否参与秒杀活动
                            if (IsSeachNoStartSalesPresell)
                            {
                                salePre = salesBll.GetStartSalesPresell(customerModel.ParentId, customerModel.Id, order_productList[i].ProductId, new List<int> { 1, 0 }, ApplyToEnum.ShoppingCart, new List<int> { 1, 3 });
                            }
                            else
                            {
                                salePre = salesBll.GetStartSalesPresell(customerModel.ParentId, customerModel.Id, order_productList[i].ProductId, new List<int> { 1 }, ApplyToEnum.ShoppingCart, new List<int> { 1 });
                            }
                            if (salePre != null)
                            {
                                if (salePre.Type == (int)SalesPresellTypeEnum.Presell && salePre.State == (int)SalesPresellStateEnum.NotStarted)
                                {
                                    pldata.Description = "商品" + proName + "未开始预售";
                                    errList.Add(pldata);
                                    break;
                                }

                                //未达到会员积分限制自动禁用
                                int promotionTypeSecondKill = 0;
                                bool IsShowFlashSale = false;
                                // Cross-day activities test the customer against their own point
                                // threshold. Same-day flash sales use the general eligibility
                                // check, whose out value supplies the threshold in the message.
                                if (salePre.IsAcross)
                                {
                                    //跨天秒杀必须有涨积分才提示
                                    if (salePre.PointThreshold > 0)
                                    {
                                        promotionTypeSecondKill = salePre.PointThreshold;
                                        IsShowFlashSale = memberPointRuleBll.IsSufficeFlashSaleThreshold(customerModel, promotionTypeSecondKill);
                                        if (!IsShowFlashSale)
                                        {
                                            pldata.Description = $" 商品{proName}需积分商城累计获得{promotionTypeSecondKill}积分以上可参与购买，请重新选择";
                                            pldata.Remark = "Refresh";
                                            errList.Add(pldata);
                                            break;
                                        }
                                    }

                                }
                                else
                                {
                                    //不是跨天秒杀 没开启
                                    if (salePre.Type == (int)SalesPresellTypeEnum.SecondKill && !memberPointRuleBll.IsShowFlashSale(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, out promotionTypeSecondKill))
                                    {
                                        pldata.Description = $" 商品{proName}需积分商城累计获得{promotionTypeSecondKill}积分以上可参与购买，请重新选择";
                                        pldata.Remark = "Refresh";
                                        errList.Add(pldata);
                                        break;
                                    }
                                }

                                // The presale id is written back onto the caller's detail, so
                                // AddShoppingCart and other callers see it after the check.
                                order_productList[i].SalesPresellId = salePre.Id;
                                // Bought, ordered and limit counts are all in units of this line.
                                // Example: MaxOrderCount 5 with 3 already bought leaves balance 2.
                                decimal count = orBll.GetSalespresellProductCount(customerModel.ManufacturersId, customerModel.ParentId, 0, salePre.Id, customerModel.Id) / conversion;//下单最小单位数量
                                decimal SaleQty = salePre.SaleQty;//活动商品销售数量
                                decimal order_ProductCount = order_productList[i].OrderCount / conversion;//加入购物车的商品数量换算成最小单位后的数量
                                decimal MinOrderCount = salePre.MinOrderCount;//起订量
                                decimal balance = salePre.MaxOrderCount - count;//剩余购买量 


                                //商品已卖完
                                if (SaleQty == 0)
                                {
                                    pldata.Description = "商品" + proName + "已售罄，请重新选择";
                                    pldata.Remark = "Refresh";
                                    errList.Add(pldata);
                                    break;
                                }
                                //限制购买数量小于等于零的时候，该活动终止
                                if (salePre.MaxOrderCount > 0 && balance <= 0)
                                {
                                    pldata.Description = "商品" + proName + "可售数量为0，不能购买";
                                    errList.Add(pldata);
                                    break;
                                }

                                // Below the minimum order, the suggested quantity depends on
                                // balance and stock. Example: MinOrderCount 3, ordered 1, balance
                                // 10, SaleQty 20 suggests 3. When the minimum exceeds SaleQty,
                                // only SaleQty is accepted.
                                if (MinOrderCount > 0 && order_ProductCount < MinOrderCount)
                                {
                                    //起订量小于购买数量时
                                    if (salePre.MaxOrderCount > 0 && order_ProductCount < balance)
                                    {
                                        if (MinOrderCount < balance)
                                        {
                                            if (MinOrderCount <= SaleQty)
                                            {
                                                pldata.Description = $"商品{proName}起订量为{MinOrderCount}，已修改数量为{MinOrderCount}，请重新提交";
                                                pldata.Remark = order_productList[i].ProductIdStr + "," + MinOrderCount;
                                                errList.Add(pldata);
                                                break;
                                            }
                                            else if (MinOrderCount > SaleQty)
                                            {
                                                if (order_ProductCount != SaleQty)
                                                {
                                                    pldata.Description = $"商品{proName}购买数量只能为{SaleQty}，已修改数量为{SaleQty}，请重新提交";
                                                    pldata.Remark = order_productList[i].ProductIdStr + "," + SaleQty;
                                                    errList.Add(pldata);
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (balance > SaleQty)
                                            {
                                                if (order_ProductCount != SaleQty)
                                                {
                                                    pldata.Description = $"商品{proName}购买数量只能为{SaleQty}，已修改数量为{SaleQty}，请重新提交";
                                                    pldata.Remark = order_productList[i].ProductIdStr + "," + SaleQty;
                                                    errList.Add(pldata);
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                if (balance <= SaleQty)
                                                {
                                                    if (order_ProductCount != balance)
                                                    {
                                                        pldata.Description = $"商品{proName}购买数量只能为{balance}，已修改数量为{balance}，请重新提交";
                                                        pldata.Remark = order_productList[i].ProductIdStr + "," + balance;
                                                        errList.Add(pldata);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (salePre.MaxOrderCount > 0 && order_ProductCount > balance)
                                    {
                                        //购买数量大于剩余数量
                                        if (balance > SaleQty)
                                        {
                                            pldata.Description = $"商品{proName}可售数量为{SaleQty}，已修改数量为{SaleQty}，请重新提交";
                                            pldata.Remark = order_productList[i].ProductIdStr + "," + SaleQty;
                                            errList.Add(pldata);
                                            break;
                                        }
                                        else
                                        {
                                            pldata.Description = $"商品{proName}限购数量为{balance}，已修改数量为{balance}，请重新提交";
                                            pldata.Remark = order_productList[i].ProductIdStr + "," + balance;
                                            errList.Add(pldata);
                                            break;
                                        }
                                    }
                                    else if (salePre.MaxOrderCount > 0 && order_ProductCount == balance)
                                    {
                                        if (order_ProductCount > SaleQty)
                                        {
                                            pldata.Description = $"商品{proName}可售数量为{SaleQty}，已修改数量为{SaleQty}，请重新提交";
                                            pldata.Remark = order_productList[i].ProductIdStr + "," + SaleQty;
                                            errList.Add(pldata);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (order_ProductCount <= SaleQty)
                                        {
                                            if (MinOrderCount < SaleQty)
                                            {
                                                pldata.Description = $"商品{proName}起订量为{MinOrderCount}，已修改数量为{MinOrderCount}，请重新提交";
                                                pldata.Remark = order_productList[i].ProductIdStr + "," + MinOrderCount;
                                                errList.Add(pldata);
                                                break;
                                            }
                                            else if (order_ProductCount != SaleQty)
                                            {
                                                pldata.Description = $"商品{proName}购买数量只能为{SaleQty}，已修改数量为{SaleQty}，请重新提交";
                                                pldata.Remark = order_productList[i].ProductIdStr + "," + SaleQty;
                                                errList.Add(pldata);
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            pldata.Description = $"商品{proName}可售数量为{SaleQty}，已修改数量为{SaleQty}，请重新提交";
                                            pldata.Remark = order_productList[i].ProductIdStr + "," + SaleQty;
                                            errList.Add(pldata);
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // At or above the minimum, an order above balance is cut to
                                    // SaleQty when stock is the tighter limit, otherwise to
                                    // balance. With no per-customer limit, only stock is checked.
                                    if (salePre.MaxOrderCount > 0 && order_ProductCount > balance)
                                    {
                                        if (SaleQty < order_ProductCount && SaleQty < balance)
                                        {
                                            pldata.Description = $"商品{proName}可售数量为{SaleQty}，已修改数量为{SaleQty}，请重新提交";
                                            pldata.Remark = order_productList[i].ProductIdStr + "," + SaleQty;
                                            errList.Add(pldata);
                                            break;
                                        }
                                        else
                                        {
                                            pldata.Description = $"商品{proName}限购数量为{balance}，已修改数量为{balance}，请重新提交";
                                            pldata.Remark = order_productList[i].ProductIdStr + "," + balance;
                                            errList.Add(pldata);
                                            break;
                                        }
                                    }
                                    else if (order_ProductCount > SaleQty)
                                    {
                                        pldata.Description = $"商品{proName}可售数量为{SaleQty}，已修改数量为{SaleQty}，请重新提交";
                                        pldata.Remark = order_productList[i].ProductIdStr + "," + SaleQty;
                                        errList.Add(pldata);
                                        break;
                                    }
                                }
                            }
                        }

                        //定制订单明细判断 --判断当前订购明细 拥有客户定制
                        if (!string.IsNullOrEmpty(order_productList[i].CustomSpecs))
                        {
                            //获取之前定制的规格值ID
                            string[] arrItem1 = order_productList[i].CustomSpecs.Split(',');
                            // Each "nameId:valueId" pair must still be offered by its spec name.
                            // The break here only leaves this inner loop, so the checks below
                            // still run after the error is recorded.
                            foreach (string item in arrItem1)
                            {
                                string[] arrItem2 = item.Split(':');
                                long specNameId = Transform.TransInt64(arrItem2[0]);
                                string specValueId = arrItem2[1];
                                var sl_specName = specNameList.Where(p => p.Id == specNameId).FirstOrDefault() ?? new Model.ProductSpecName();
                                if (!sl_specName.CustomSpecId.Contains(specValueId))
                                {
                                    pldata.Description = "定制商品" + proName + "的规格已被删除，不能订购";
                                    errList.Add(pldata);
                                    break;
                                }
                            }
                        }


                        //以下判断都不成立，说明不能下此单
                        //1.商品不可订购
                        if (!data.IsOrder)
                        {
                            pldata.Description = "商品" + proName + "不允许订购";
                            errList.Add(pldata);
                            break;
                        }

                        //2.商品是价格面议，不能订购
                        if (data.IsAllowPriceName)
                        {
                            pldata.Description = "商品" + proName + "是价格面议商品，不允许订购";
                            errList.Add(pldata);
                            break;
                        }

                        //3.订购的单位不存在
                        if (pldata.IsUnit || pldata.IsUnit1 || pldata.IsUnit2)
                        {
                            if (order_productList[i].UnitId == 0 ||
                                order_productList[i].UnitId != pldata.UnitId || !pldata.IsUnit)
                            {
                                if (order_productList[i].UnitId == 0 ||
                                    order_productList[i].UnitId != pldata.Unit1Id || !pldata.IsUnit1)
                                {
                                    if (order_productList[i].UnitId == 0 ||
                                        order_productList[i].UnitId != pldata.Unit2Id || !pldata.IsUnit2)
                                    {
                                        if (string.IsNullOrEmpty(pldata.ModelNum))
                                        {
                                            pldata.Description = "商品" + proName + "当前单位不允许订购";
                                        }
                                        else
                                        {
                                            pldata.Description = "商品型号：" + pldata.ModelNum + "的商品当前单位不允许订购";
                                        }
                                        errList.Add(pldata);
                                        break;
                                    }
                                }
                            }
                        }

                        //4.订购的数量不在商品的订购范围内
                        if (Convert.ToDecimal(orderCount) > Convert.ToDecimal(data.MaxOrderCount) && Convert.ToDecimal(data.MaxOrderCount) > 0)
                        {
                            pldata.Description = $"商品{proName}起订量不能大于限订量:{Math.Round(data.MaxOrderCount, 2)}{unitStr}";
                            errList.Add(pldata);
                            break;
                        }

                        if (Convert.ToDecimal(orderCount) < Convert.ToDecimal(data.MinOrderCount) && Convert.ToDecimal(data.MinOrderCount) > 0)
                        {
                            pldata.Description = $"商品{proName}起订量不能小于起订量:{Math.Round(data.MinOrderCount, 2)}{unitStr}";
                            errList.Add(pldata);
                            break;
                        }

                        //该判断是商品是否在分销上设置权限 订购人员拥有该商品权限
                        if (noPutawayList.Exists(t => t.Id == order_productList[i].ProductId))
                        {
                            pldata.Description = $"商品{proName}已下架";
                            errList.Add(pldata);
                            break;
                        }

                        //判断是 被隐藏商品 下单
                        if (IsVisible && (!visibleList.Exists(t => t.Id == order_productList[i].ProductId)))
                        {
                            pldata.Description = $"商品{proName}已下架";
                            errList.Add(pldata);
                            break;
                        }


                        if (isPOECustomer)
                        {
                            if (!multBll.IsPutaway(customerModel.ParentId, order_productList[i].ProductId))
                            {
                                //商品被下架
                                pldata.Description = $"商品{proName}已下架";
                                errList.Add(pldata);
                                break;
                            }
                        }
                        else
                        {
                            if (pldata == null || !pldata.IsPutaway)
                            {
                                //商品被下架
                                pldata.Description = $"商品{proName}已下架";
                                errList.Add(pldata);
                                break;
                            }
                        }


                        //库存判断
                        if (isCheckStock)
                        {
                            //非标库存验证 -- 订购数量不能超过最大值
                            if (IsNonStandard)
                            {
                                decimal syStock = pldata.DeliverStockQty - orderCount;
                                if (pldata.DeliverStockQty == 0)
                                {
                                    pldata.Description = $"商品{proName}的库存不足";
                                    errList.Add(pldata);
                                    break;
                                }
                                else if (syStock < 0)
                                {
                                    pldata.Description = $"商品{proName}的库存量为{pldata.DeliverStockQty}，请调整你需要购买的数量";
                                    errList.Add(pldata);
                                    break;
                                }
                            }
                            else
                            {
                                ReturnData returnData = new ReturnData();
                                pldata.StockQty = orderCount;
                                List<Model.ProductData> list = new List<Model.ProductData>();
                                list.Add(pldata);

                                returnData = stockBll.CheckSaleQtySurpass(customerModel.ManufacturersId, customerModel.ParentId, list);

                                if (!returnData.Result)
                                {
                                    pldata.Description = returnData.Message;
                                    errList.Add(pldata);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // No price entry for this customer means the product is treated as
                        // missing, and validation stops.
                        errList.Add(new Model.ProductData { Id = order_productList[i].ProductId, Description = $"商品不存在" });
                        //商品不存在
                        break;
                    }
                }
            }
            return errList;
        }
    }
}
