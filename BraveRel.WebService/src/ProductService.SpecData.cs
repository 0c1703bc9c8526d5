/*
 * Builds the specification selector data for one product: the spec names, the values offered under
 * each name, the chosen value per name, and whether each value can still be picked given the other
 * choices. The main overload reloads the product and gathers the products sharing its
 * AffiliationId through GetAffiliationProductList. It narrows the spec rows to those products with
 * GetProductSpecDataList and groups them with GetSpecNameList before writing the results onto the
 * passed ProductData. Which products and rows count depends on whether a customer id is given and
 * whether the querying and owning manufacturer ids differ. The second overload fills similar
 * properties from a raw view query through other members of this class called in a fixed order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using ProductData = BraveRel.Model.ProductData;
using ProductSpecData = BraveRel.Model.ProductSpecData;
using ProductSpecName = BraveRel.Model.ProductSpecName;
using ProductSpecValue = BraveRel.Model.ProductSpecValue;
namespace BraveRel.WebService
{
    public partial class ProductService : IProduct
    {
        #region Product
        /// <summary>
        /// 设置单个产品规格数据
        /// </summary>
        /// <param name="ManufacturersId">查询者厂家id</param>
        /// <param name="productModel">要设置的ProductData实体（单个产品）</param>
        /// <param name="isAjax">true：切换规格值之间调用 false：单一调用（）</param>
        /// <param name="SpecData">当前选中的规格值数据字符串</param>
        /// <param name="affiliationproList">传入指定产品隶属产品集合</param>
        /// <param name="CustomerId">客户ID</param>
        /// <param name="QuarazoDataId">隶属厂家id</param>
        public void SetProductSpecData(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, ProductData productModel, string SpecData, bool isAjax = false, List<ProductData> affiliationproList = null)
        {
            // A non-empty CustomerId marks a customer-side call; it decides which sibling products
            // and spec rows are visible and how strictly release is checked further down.
            long productId = productModel.Id;
            bool isClient = CustomerId != Guid.Empty;
            bool isQuarazo = ManufacturersId != QuarazoDataId;
            string db = new AccountBll().GetDbName(ManufacturersId);
            ProductDataBll productBll = new ProductDataBll(db);
            BraveRel.BLL.ProductSpecName ProductSpecNameBll = new BraveRel.BLL.ProductSpecName(db);
            BraveRel.BLL.ProductSpecValue ProductSpecValueBll = new BraveRel.BLL.ProductSpecValue(db);

            // The product is reloaded from the database, so only Id of the passed model is read
            // here; the reloaded AffiliationId groups the sibling products whose specs are
            // combined.
            ProductData currModel = productBll.GetModel(productId); //当前产品
            List<string> SpecValueArr = new List<string>();//解析当前选中规格值
            List<BraveRel.Model.Spec> list = new List<BraveRel.Model.Spec>(); //当前产品规格参数集
            List<object> obList = new List<object>(); //当前隶属规格参数下选项及值表集
            // A supplied sibling list is used as is; when null it is loaded with the caller's ids
            // and the same visibility rules.
            if (affiliationproList == null)
            {
                affiliationproList = GetAffiliationProductList(ManufacturersId, QuarazoDataId, CustomerId, currModel.AffiliationId);
            }
            // ProductSpec holds one row per product, name and value, restricted to the sibling
            // list; every later grouping and availability check works only on these rows.
            IList<ProductSpecData> ProductSpec = GetProductSpecDataList(ManufacturersId, currModel.AffiliationId, affiliationproList, isClient);

            //获取隶属产品指定规格参数
            IList<ProductSpecName> sepcNames = DataTableHelper.DataTableToList<ProductSpecName>(ProductSpecNameBll.GetList(string.Format("AffiliationId='{0}'", currModel.AffiliationId)));
            // Value records of the whole affiliation are used only to look up value text and
            // IsCustom by value id.
            IList<ProductSpecValue> specValueList = DataTableHelper.DataTableToList<ProductSpecValue>(ProductSpecValueBll.GetList(string.Format("AffiliationId='{0}'", currModel.AffiliationId)));
            ProductSpecValue specValue = null;

            #region JSON格式
            List<BraveRel.Model.Spec> SpecNameList;
            List<KeyValuePair<long, List<BraveRel.Model.Spec>>> SpecValueList;
            // With no selection on a direct call, the product's own spec rows become the
            // selection, e.g. rows (5,51) and (6,62) give "5-51,6-62".
            if (!isAjax && string.IsNullOrEmpty(SpecData))
            {
                List<ProductSpecData> specList = ProductSpec.Where(x => x.ProductId == productId).ToList();
                SpecData = string.Join(",", specList.Select(x => string.Format("{0}-{1}", x.SpecNameId, x.SpecValueId)).ToList());
            }
            SpecNameList = GetSpecNameList(ProductSpec, sepcNames);
            if (!string.IsNullOrEmpty(SpecData))
            {
                // Blank entries from stray commas are dropped; each remaining entry is expected as
                // "nameId-valueId".
                SpecValueArr = SpecData.Split(',').Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            }

            foreach (BraveRel.Model.Spec specName in SpecNameList)
            {
                bool isin = false;
                string valueid = string.Empty;
                // The loop does not stop at a match, so if a name id appears twice in the
                // selection the last pair wins.
                foreach (string item in SpecValueArr)
                {
                    string[] nv_arr = item.Split('-');
                    if (nv_arr[0] == specName.id)
                    {
                        isin = true;
                        valueid = nv_arr[1];

                    }
                }
                // A name without a matching selected row still gets an empty Spec, so list keeps
                // one entry per name in SpecNameList order.
                BraveRel.Model.Spec spec = new BraveRel.Model.Spec();
                if (isin)
                {
                    // The selected pair is matched by string ids; if no row has it, spec stays
                    // empty.
                    ProductSpecData psd = ProductSpec.Where(x => x.SpecNameIdStr == specName.id && x.SpecValueIdStr == valueid).FirstOrDefault();
                    if (psd != null)
                    {
                        specValue = (from sv in specValueList
                                     where sv.Id == psd.SpecValueId
                                     select sv).FirstOrDefault();
                        // A missing value record yields an empty model, leaving value text and
                        // IsCustom at their defaults instead of failing.
                        specValue = specValue ?? new ProductSpecValue();

                        spec.id = psd.SpecValueIdStr;
                        spec.value = specValue.Value;
                        spec.specnameId = psd.SpecNameIdStr;
                        spec.iscustom = specValue.IsCustom;
                        spec.isrelease = true;
                    }
                }
                list.Add(spec);
            }

            //生成规格名对应的规格值集
            SpecValueList = ProductSpec.GroupBy(x => x.SpecNameId).ToDictionary(x => x.Key, x => x.GroupBy(v => v.SpecValueId).Select(v => v.First()).Select(sd =>
            {
                // Each name id maps to its distinct value ids, keeping the first row of each in
                // ProductSpec order; every value starts released before the selection check below.
                ProductSpecValue valueModel = specValueList.Where(sv => sv.Id == sd.SpecValueId).FirstOrDefault() ?? new ProductSpecValue();
                return new BraveRel.Model.Spec()
                {
                    id = sd.SpecValueIdStr,
                    id_long = sd.SpecValueId,
                    value = valueModel.Value,
                    specnameId = sd.SpecNameIdStr,
                    iscustom = valueModel.IsCustom,
                    isrelease = true
                };
            }).ToList()).ToList();
            if (!string.IsNullOrEmpty(SpecData))
            {
                // Rows grouped by name id let each candidate value be matched against the products
                // that carry it.
                Dictionary<long, List<ProductSpecData>> specDataByNameId = ProductSpec.GroupBy(x => x.SpecNameId).ToDictionary(x => x.Key, x => x.ToList());  //生成Dictionary<SpecNameId,ProductSpecDataList>
                Dictionary<long, List<ProductSpecData>> selectedSpecDataByNameId = new Dictionary<long, List<ProductSpecData>>();  //存储当前选中规格数据集

                foreach (string value in SpecValueArr)    //查询传入的规格值数据(被选中了的)
                {
                    string[] arrNVId = value.Split('-');
                    List<ProductSpecData> valueList = null;
                    // Selected names absent from ProductSpec are ignored. Dictionary.Add throws on
                    // a repeated key, so each name id may appear only once in the selection.
                    if (specDataByNameId.TryGetValue(Transform.TransInt64(arrNVId[0]), out valueList))   //以规格名id查找规格数据
                    {
                        //获取以规格名开头的，规格值关联的产品列表
                        List<ProductSpecData> pspecDataList = valueList.Where(x => arrNVId[1] == x.SpecValueIdStr).ToList();
                        selectedSpecDataByNameId.Add(Transform.TransInt64(arrNVId[0]), pspecDataList);
                    }
                }
                List<KeyValuePair<long, List<ProductSpecData>>> dtList = specDataByNameId.ToList();
                foreach (KeyValuePair<long, List<BraveRel.Model.Spec>> item in SpecValueList)
                {
                    // Only the selections on other names count, so a name's own current choice
                    // never restricts its alternatives.
                    List<KeyValuePair<long, List<ProductSpecData>>> sameValue = selectedSpecDataByNameId.ToList().Where(x => x.Key != item.Key).ToList();
                    foreach (BraveRel.Model.Spec specItem in item.Value)
                    {
                        bool valueExists = true;
                        // With no selection on any other name, every value of this name stays
                        // released.
                        if (sameValue != null && sameValue.Count > 0)
                        {
                            // This name's rows exist here because SpecValueList and
                            // specDataByNameId are both grouped from ProductSpec, so currList[0]
                            // is present.
                            List<KeyValuePair<long, List<ProductSpecData>>> currList = dtList.Where(x => x.Key == item.Key).ToList();
                            valueExists = false;
                            int countNum = 0;
                            string currPId = "";
                            Dictionary<string, int> productIdDic = new Dictionary<string, int>();
                            // For each other selected name, countNum rises once if some product
                            // carrying that selected value also carries the candidate value;
                            // productIdDic counts, per product, how many such matches it took part
                            // in.
                            foreach (KeyValuePair<long, List<ProductSpecData>> item1 in sameValue)
                            {
                                bool nameExists = false;
                                foreach (ProductSpecData prodData in item1.Value)
                                {
                                    foreach (ProductSpecData psData in currList[0].Value)
                                    {
                                        if (specItem.id_long == psData.SpecValueId && prodData.ProductId == psData.ProductId)
                                        {
                                            nameExists = true;
                                            currPId = prodData.ProductIdStr;
                                            int count = 0;
                                            if (productIdDic.TryGetValue(currPId, out count))
                                            {
                                                productIdDic[currPId] = count + 1;
                                            }
                                            else
                                            {
                                                productIdDic.Add(currPId, 1);
                                            }
                                        }
                                    }
                                }
                                if (nameExists)
                                {
                                    countNum += 1;
                                }
                            }
                            // Every other selection must be matched by some product. Example:
                            // selection Color 10 and Size 20, candidate Size 21; products A and B
                            // have Color 10, A also has Size 21, so countNum is 1, equal to
                            // sameValue.Count, and A scores 1.
                            if (countNum == sameValue.Count)
                            {
                                // Customers also need one product matching all other selections
                                // together, found as a count equal to countNum, and that product
                                // must be in the sibling list; other callers accept matches spread
                                // over different products.
                                if (isClient)
                                {
                                    string matchedProductId = "";
                                    foreach (KeyValuePair<string, int> iditem in productIdDic.ToList())
                                    {
                                        if (iditem.Value == countNum)
                                        {
                                            matchedProductId = iditem.Key;
                                            valueExists = affiliationproList.Where(x => x.ProductIdStr == matchedProductId).FirstOrDefault() != null ? true : false;
                                            if (valueExists)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    valueExists = true;
                                }
                            }
                        }
                        // The result overwrites the true set when SpecValueList was built.
                        specItem.isrelease = valueExists;
                    }
                }
            }

            // Value lists are aligned to SpecNameList by comparing the long key as text with the
            // name id; with no match FirstOrDefault yields a default pair, so a null is added and
            // positions stay aligned.
            foreach (BraveRel.Model.Spec specName in SpecNameList)
            {
                KeyValuePair<long, List<BraveRel.Model.Spec>> areItems = SpecValueList.Where(x => x.Key.ToString() == specName.id).FirstOrDefault();
                obList.Add(areItems.Value);
            }
            #endregion
            // Only these four properties of the passed model are written.
            productModel.AffiliationId = currModel.AffiliationId;
            productModel.ProductSpecdateList = obList;
            productModel.ProductSpecValueList = list.Select(x => (object)x).ToList();
            productModel.SpecNameList = SpecNameList.Select(x => (object)x).ToList();
        }

        /// <summary>
        /// 获取隶属产品列表
        /// </summary>
        public List<ProductData> GetAffiliationProductList(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, string AffiliationId)
        {
            // Each call resolves the querying manufacturer's database; all three branches read
            // from it.
            string db = new AccountBll().GetDbName(ManufacturersId);
            ProductDataBll productBll = new ProductDataBll(db);
            bool isClient = CustomerId != Guid.Empty;
            bool isQuarazo = ManufacturersId != QuarazoDataId;
            List<ProductData> list = new List<ProductData>();
            StringBuilder sql = new StringBuilder();
            // This flag for the NonStandardPowerEnum member named here shapes every branch: an
            // extra visibility clause, the IsVisible parameter, or the visible-product filter.
            bool isnostpower = new AccountBll().NonStandardCheckPower(ManufacturersId, (long)NonStandardPowerEnum.商品可视);
            if (isClient)
            {
                if (isQuarazo)//客户用-不是厂家查询列表方式
                {
                    // Products must be put away, released and owned by QuarazoDataId;
                    // AffiliationId is quote-doubled because it is placed inside a literal.
                    sql.Append(" [IsPutaway]=1 ");
                    sql.Append(" AND [Release]=1");
                    sql.AppendFormat(" and [ManufacturersId]='{0}' and AffiliationId='{1}'", QuarazoDataId, EscapeSqlValue(AffiliationId));
                    if (isnostpower)
                    {
                        // With the flag set, rows whose ProductCustomerId equals the querying
                        // manufacturer need a visible item or category id; other rows pass
                        // unchanged.
                        sql.AppendFormat(" AND (((VisibleItemId IS NOT NULL OR VisibleCategoryProId IS NOT NULL) AND [ProductCustomerId]='{0}') OR [ProductCustomerId]<>'{0}')", ManufacturersId);
                    }
                    int totalCount = 0;
                    // One page of up to 50000 rows is requested; the view can return one product
                    // several times, so rows are reduced to the first per Id.
                    list = productBll.GetListFromViewForAgency(QuarazoDataId, CustomerId, true, "", false, "", "", "", Guid.Empty, sql.ToString(), "", 50000, 1, out totalCount, false)
                        .GroupBy(p => p.Id)
                        .Select(g => g.First())
                        .ToList();
                }
                else
                {
                    // The owner querying for a customer filters through named procedure parameters
                    // instead of a where string; IsVisible follows the flag as "1" or "0".
                    string where = SQLHelper.ProcParamJsonToStr(new List<ProcParamJSON>() {
                        new ProcParamJSON(){FieldName="IsPutaway",Value1="1"},
                        new ProcParamJSON(){FieldName="IsPermission",Value1="1"},
                        new ProcParamJSON(){FieldName="IsVisible",Value1=isnostpower?"1":"0"},
                        new ProcParamJSON(){FieldName="IsPutawayOrPresell",Value1="1"},
                        new ProcParamJSON(){FieldName="IsOrderWhere",Value1="0"},
                        new ProcParamJSON(){FieldName="IsOnlyProductId",Value1="1"},
                        new ProcParamJSON(){FieldName="AffiliationId",Value1=AffiliationId}
                    });
                    // Duplicate rows per product Id are reduced to the first, as in the other
                    // customer branch.
                    list = new ProductDataBll(db).GetProductOrderPriceSKUSimple(ManufacturersId, QuarazoDataId, CustomerId, where, "", 0, 0).GroupBy(p => p.Id).Select(g => g.First()).ToList();
                }
            }
            else
            {
                // Without a customer, all released products of the affiliation are read directly.
                list = productBll.GetModelList(string.Format("AffiliationId='{0}' AND [Release]=1", EscapeSqlValue(AffiliationId)));
                if (isQuarazo)
                {
                    // When another manufacturer queries, products returned by the permission check
                    // are removed from the list.
                    List<ProductData> permissionProductList = new ProductPermissionBll(db).GetPermissionProduct(ManufacturersId, QuarazoDataId, list.ToList());
                    list = list.Where(p => !permissionProductList.Exists(t => t.Id == p.Id)).ToList();
                    if (isnostpower)
                    {
                        // With the flag set, only products reported visible to the querying
                        // manufacturer are kept.
                        List<ProductData> visProList = new ProductVisibleBll(db).GetVisibleProduct(ManufacturersId, QuarazoDataId, list.ToList());
                        list = list.Where(t => visProList.Exists(p => t.Id == p.Id)).ToList();
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 获取指定隶属产品规格数据
        /// </summary>
        /// <param name="affiliationproList">产品列表(已过滤)</param>
        /// <param name="isClient">是否为客户用</param>
        public IList<ProductSpecData> GetProductSpecDataList(Guid ManufacturersId, string AffiliationId, List<ProductData> affiliationproList, bool isClient)
        {
            string db = new AccountBll().GetDbName(ManufacturersId);
            // Only released spec rows of the affiliation are read.
            string wherestr = string.Format("[AffiliationId]='{0}' AND [Release]=1", EscapeSqlValue(AffiliationId));
            bool isnscspower = new AccountBll().NonStandardCheckPower(ManufacturersId, (long)NonStandardPowerEnum.隐藏指定规格);
            bool isopen = ConfigHelper.IsOpenCustomSpec(ManufacturersId);
            if (isClient)
            {
                // Customers see custom spec rows only when both this flag and the custom-spec
                // setting are on; otherwise IsCustom=0 is added.
                if (!isnscspower || !isopen)
                {
                    wherestr += " AND IsCustom=0 ";
                }
            }
            // Rows come sorted by name order, then value order, which the later grouping keeps.
            IList<ProductSpecData> ProductSpecDatalist = new ProductSpecDataBll(db).GetListFromView(" ProductId,specNameId,NameOrderIndex,specValueId,ValueOrderIndex ", wherestr, "NameOrderIndex,ValueOrderIndex ASC");
            if (ProductSpecDatalist != null && ProductSpecDatalist.Count > 0)
            {
                // The left join followed by the null filter acts as an inner join: only rows whose
                // ProductId appears in affiliationproList remain. A null or empty query result is
                // returned unchanged.
                ProductSpecDatalist = (from spec in ProductSpecDatalist
                                       join product in affiliationproList
                                       on spec.ProductId equals product.Id
                                       into emptyproduct
                                       from product in emptyproduct.DefaultIfEmpty()
                                       where product != null
                                       select spec).ToList();
            }

            return ProductSpecDatalist;
        }
        /// <summary>
        /// Groups spec rows into name entries, each carrying its distinct values in items. Rows are
        /// grouped by name display text, not id, so two name ids with the same text merge under the
        /// first one seen, whose id and id_long are kept. OrderBy is stable, so rows with equal
        /// NameOrderIndex keep their incoming value order.
        /// </summary>
        public List<BraveRel.Model.Spec> GetSpecNameList(IList<ProductSpecData> specList, IList<ProductSpecName> specNameList)
        {
            List<BraveRel.Model.Spec> SpecNameList = new List<BraveRel.Model.Spec>();
            specNameList = specNameList ?? new List<ProductSpecName>();

            BraveRel.Model.Spec specItem, specName;
            specItem = null;
            specName = null;
            specList.OrderBy(x => x.NameOrderIndex).ToList().ForEach(sd =>
            {
                specItem = new BraveRel.Model.Spec();
                specName = new BraveRel.Model.Spec();
                specItem.id = sd.SpecValueIdStr;
                specItem.value = sd.SpecValue;
                specItem.specnameId = sd.SpecNameIdStr;
                specItem.iscustom = false;
                specItem.isrelease = true;
                specName.id = sd.SpecNameIdStr;
                specName.value = sd.SpecName;
                specName.iscustom = false;
                specName.isrelease = true;

                // The first row of a name creates its entry and sets id_long; later rows only add
                // values.
                if (!SpecNameList.Exists(x => x.value == specName.value))
                {
                    specName.id_long = sd.SpecNameId;
                    List<BraveRel.Model.Spec> specValueList = new List<BraveRel.Model.Spec>();
                    specValueList.Add(specItem);
                    specName.items = specValueList;
                    SpecNameList.Add(specName);
                }
                else
                {
                    // Later rows are attached to their name by display text. A value text already
                    // present under that name is not added twice.
                    BraveRel.Model.Spec specValue = SpecNameList.Where(x => x.value == specName.value).FirstOrDefault();
                    if (!specValue.items.Exists(x => x.value == specItem.value))
                    {
                        specValue.items.Add(specItem);
                    }
                }
            });
            return SpecNameList;
        }
        /// <summary>
        /// 设置产品规格数据
        /// </summary>
        /// <param name="ManufacturersId">查询者厂家id</param>
        /// <param name="QuarazoDataId">隶属厂家id</param>
        /// <param name="CustomerId">客户ID</param>
        public void SetProductSpecData(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, ProductData productModel, bool isC)
        {
            // Fills ProductSpecdateList, ProductSpecValueList and SpecNameList like the main
            // overload, but from a DataTable of View_ProductSpec rows.
            string db = new AccountBll().GetDbName(ManufacturersId);
            ProductDataBll productBll = new ProductDataBll(db);
            ProductData currModel = productBll.GetModel(productModel.Id);
            bool isClient = CustomerId != Guid.Empty;
            bool isQuarazo = ManufacturersId != QuarazoDataId;
            List<object> SpeNameList = new List<object>();
            // Rows are ordered by NameOrderIndex descending, the reverse of the main overload's
            // query.
            string sql = string.Format("select affiliationId,SpecName,SpecValue,ValueOrderIndex,NameOrderIndex,ProductId,specNameId,specValueId,IsAllowCustom from View_ProductSpec where affiliationId='{0}'  AND [Release]=1 order by NameOrderIndex  desc ", currModel.AffiliationId);

            bool isnscspower = new AccountBll().NonStandardCheckPower(ManufacturersId, (long)NonStandardPowerEnum.隐藏指定规格);
            bool isopen = ConfigHelper.IsOpenCustomSpec(ManufacturersId);
            // Same customer rule as GetProductSpecDataList: without both the flag and the
            // custom-spec setting the query is rebuilt with IsCustom=0.
            if (isClient)
            {
                if (!isnscspower || !isopen)
                {
                    sql = string.Format("select affiliationId,SpecName,SpecValue,ValueOrderIndex,NameOrderIndex,ProductId,specNameId,specValueId,IsAllowCustom from View_ProductSpec where affiliationId='{0}' and IsCustom=0  AND [Release]=1 order by NameOrderIndex  desc ", currModel.AffiliationId);
                }
            }
            DataTable dt = productBll.GetSpecProductDt(sql);
            SpeNameList = GetSpeNameList(dt, false, currModel.AffiliationId, isQuarazo, QuarazoDataId.ToString(), db);
            List<ProductData> affiliationproList = new List<ProductData>();
            // getSpeValueList2 yields the sibling product list through its out parameter, so it
            // must run before CheckIsReleaseSpeValue, which receives that list.
            productModel.ProductSpecdateList = getSpeValueList2(db, ManufacturersId.ToString(), QuarazoDataId.ToString(), CustomerId.ToString(), productModel.Id, SpeNameList, out affiliationproList);
            productModel.ProductSpecValueList = getPSpeValue(dt, SpeNameList, productModel.ProductIdStr);
            productModel.SpecNameList = SpeNameList;
            CheckIsReleaseSpeValue(dt, productModel, SpeNameList, affiliationproList);
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null, which string.Format writes as empty text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
