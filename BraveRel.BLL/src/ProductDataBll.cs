/*
 * Builds the core of the product business object. Both constructors bind a ProductDataDal to the
 * database name, and most methods pass their arguments straight to that object. The methods with
 * real logic do the following: list products that share an AffiliationId along one of three paths
 * chosen by customer and manufacturer ids; set a product's main image from its attachments; change
 * putaway state after supplier, audit and power checks; turn spec rows into display text; find the
 * product that matches chosen specs; and delete a product after usage checks. Helper objects are
 * created inside each call with the stored database name, which is the only state the methods
 * share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.Model.Enum;
using System.Data;
namespace BraveRel.BLL
{
    public partial class ProductDataBll : ProductData
    {
        /// <summary>
        /// Set by the constructors and passed to every helper object that the methods create, so
        /// all of them work against the same database.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Created in both constructors, so the forwarding methods can use it at once. The helper
        /// fields below start null, and the methods that use one assign a new instance just before
        /// using it.
        /// </summary>
        private BraveRel.DAL.ProductDataDal productDal;
        private ProductSpecDataBll productSpecBll;
        private AttachmentData attachmentBll;
        private Product_level_midBll product_LeveBll;
        private Product_customer_midBll Product_customerBll;
        private BraveRel.DAL.Order_product_mid opmidDal;
        private LevelData levelDataDal;
        private BraveRel.DAL.CustomerData customerDal;
        private CustomerDataBll customerBll;
        private MultiLevelProductNoPutawayBll mlProductNoPutawayBll;
        private MultiLevelProductBll mlProductBll;
        private PromotionDataBll promotionBll;
        private PromotionRuleData promotionRuleBll;
        private Product_level_midBll productLevelMidBll;
        private SystemSettingBll systemSettingBll;
        private LevelData levelBll;
        private AttributionAreaDataBll attributionareaBll;
        private SystemSettingBll sysbll;
        private ProductSpecName specNameBll;
        private ProductSpecCustomData specDataBll;
        private LiveBroadcastBll liveBroadcastBll;

        /// <summary>
        /// Uses the base class's parameterless constructor. The DAL is also built without a
        /// database name here.
        /// </summary>
        public ProductDataBll()
        {
            _dbName = "";
            productDal = new BraveRel.DAL.ProductDataDal();
        }

        /// <summary>
        /// Passes dbName both to the base class and to the DAL, so inherited and forwarded queries
        /// use the same database.
        /// </summary>
        public ProductDataBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            productDal = new BraveRel.DAL.ProductDataDal(dbName);
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, for example
        /// O'Neil becomes O''Neil. Convert.ToString turns a null object into an empty string.
        /// </summary>
        private static string SqlEscape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Keeps only the comma-separated parts that parse as long after trimming, and rejoins them
        /// with commas. For example, "12, x,,34" gives "12,34". If nothing parses, the result is
        /// empty, and a null input throws at Split.
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> result = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                {
                    result.Add(id.ToString());
                }
            }
            return string.Join(",", result);
        }

        /// <summary>
        /// 获取某经销商下的所有分类里的商品
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="QuarazoDataId"></param>
        /// <param name="CustomerId"></param>
        /// <param name="AffiliationId"></param>
        /// <returns></returns>
        public List<BraveRel.Model.ProductData> GetAffiliationProductList(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, string AffiliationId)
        {
            // isJx is true when a CustomerId is given, and isJm is true when ManufacturersId and
            // QuarazoDataId differ. Together they choose one of three query paths below.
            bool isJx = CustomerId != Guid.Empty;
            bool isJm = ManufacturersId != QuarazoDataId;
            List<BraveRel.Model.ProductData> result = new List<BraveRel.Model.ProductData>();
            // The power check with 332 runs once. Its result is reused as the IsVisible flag on
            // both customer paths and as the visibility filter on the no-customer path.
            bool isCheckVisiblePower = new AccountBll().NonStandardCheckPower(ManufacturersId, 332);
            if (isJx)
            {
                if (isJm)//增加可见性判断
                {
                    // This path is taken when a customer is given and the two ids differ. It asks
                    // the multi-level query for putaway, released, non-presale, non-promotion rows
                    // of this AffiliationId.
                    int rowCount = 0;
                    List<ProcParamJSON> parameters = new List<ProcParamJSON>();
                    parameters.Add(new ProcParamJSON() { FieldName = "IsPutaway", Value1 = "1" });
                    parameters.Add(new ProcParamJSON() { FieldName = "Release", Value1 = "1" });
                    parameters.Add(new ProcParamJSON() { FieldName = "IsPermission", Value1 = "1" });
                    parameters.Add(new ProcParamJSON() { FieldName = "IsVisible", Value1 = isCheckVisiblePower ? "1" : "0" });
                    parameters.Add(new ProcParamJSON() { FieldName = "IsOrderWhere", Value1 = "1" });
                    parameters.Add(new ProcParamJSON() { FieldName = "IsSalesPresell", Value1 = "0" });
                    parameters.Add(new ProcParamJSON() { FieldName = "IsPromotion", Value1 = "0" });
                    parameters.Add(new ProcParamJSON() { FieldName = "AffiliationId", Value1 = AffiliationId });
                    // Page 1 with size 10000 caps how many rows come back, and the empty string
                    // sends no sort order. GroupBy on Id keeps the first row of each Id, so a
                    // product returned more than once appears once.
                    result = GetProductInfoMultiList_SKUSPU(ManufacturersId, QuarazoDataId, CustomerId, false, true, SQLHelper.ProcParamJsonToStr(parameters), "", 1, 10000, out rowCount)
                                      .GroupBy(p => p.Id).Select(g => g.First()).ToList();
                }
                else
                {
                    // This path is taken when a customer is given and the two ids are equal. It
                    // uses a different filter set: IsPutawayOrPresell and IsOnlyProductId are set
                    // to 1, and IsOrderWhere is set to 0.
                    string parameterStr = SQLHelper.ProcParamJsonToStr(new List<ProcParamJSON>() { new ProcParamJSON() { FieldName = "IsPutaway", Value1 = "1" },
                                                                                                          new ProcParamJSON() { FieldName = "IsPermission", Value1 = "1" },
                                                                                                          new ProcParamJSON() { FieldName = "IsVisible", Value1 = isCheckVisiblePower ? "1" : "0" },
                                                                                                          new ProcParamJSON() { FieldName = "IsPutawayOrPresell", Value1 = "1" },
                                                                                                          new ProcParamJSON() { FieldName = "IsOrderWhere", Value1 = "0" },
                                                                                                          new ProcParamJSON() { FieldName = "IsOnlyProductId", Value1 = "1" },
                                                                                                          new ProcParamJSON() { FieldName = "AffiliationId", Value1 = AffiliationId }
                                                                                                        });


                    // Page index and page size are both passed as 0 and the sort as empty. The
                    // same GroupBy removes duplicate Ids.
                    result = GetProductOrderPriceSKUSimple(ManufacturersId, QuarazoDataId, CustomerId, parameterStr, "", 0, 0)
                                        .GroupBy(p => p.Id).Select(g => g.First()).ToList();
                }
            }
            else
            {
                // With no customer, the released products of this AffiliationId are read directly.
                // The id goes through SqlEscape because it is placed inside quotes.
                result = GetModelList(string.Format("AffiliationId='{0}' AND [Release]=1", SqlEscape(AffiliationId)));
                if (isJm)
                {
                    // The two lists filter in opposite senses. Products returned as permission
                    // products are removed, and then, only if the visibility power passed, only
                    // the products in the visible list are kept. For example, result {1,2,3} with
                    // permission list {2} becomes {1,3}, and with visible list {3} it becomes {3}.
                    List<BraveRel.Model.ProductData> permissionProductList = new ProductPermissionBll(_dbName).GetPermissionProduct(ManufacturersId, QuarazoDataId, result.ToList());
                    result = result.Where(p => !permissionProductList.Exists(t => t.Id == p.Id)).ToList();
                    if (isCheckVisiblePower)
                    {
                        List<BraveRel.Model.ProductData> visProList = new ProductVisibleBll(_dbName).GetVisibleProduct(ManufacturersId, QuarazoDataId, result.ToList());
                        result = result.Where(t => visProList.Exists(p => t.Id == p.Id)).ToList();
                    }
                }
            }
            return result;
        }

        public int GetOrderIndexMax(string wheres)
        {
           return productDal.GetOrderIndexMax(wheres);
        }

       /// <summary>
       /// 保存
       /// </summary>
       /// <param name="item"></param>
       /// <param name="specList"></param>
       /// <param name="stockmodel"></param>
       /// <returns></returns>
        public bool Save(BraveRel.Model.ProductData item, List<Model.ProductSpecData> specList, Model.Stock stockmodel)
        {
           return productDal.Save(item, specList, stockmodel);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="pList"></param>
        /// <param name="pnList"></param>
        /// <param name="pvList"></param>
        /// <param name="psList"></param>
        /// <param name="pciList"></param>
        /// <param name="pcmList"></param>
        /// <returns></returns>
        public ReturnData Save(List<BraveRel.Model.ProductData> pList,List<BraveRel.Model.ProductSpecName> pnList, List<Model.ProductSpecValue> pvList, List<Model.ProductSpecData> psList , List<Model.ProductCustomItemData> pciList, List<Model.Product_customer_mid> pcmList,List<Model.AttachmentDataTemp> attList)
        {
           return productDal.Save(pList,pnList,pvList,psList,pciList,pcmList, attList);
        }

        /// <summary>
        /// 新增商品
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="QuarazoDataId"></param>
        /// <param name="item"></param>
        /// <param name="customItemList"></param>
        /// <param name="specNameList"></param>
        /// <param name="specValueList"></param>
        /// <param name="productspeclist"></param>
        /// <param name="updateIsAllowPriceName"></param>
        /// <returns></returns>
        public string Insert(Guid manufacturersId, Guid QuarazoDataId, BraveRel.Model.ProductData item, List<Model.ProductCustomItemData> customItemList, Dictionary<string, BraveRel.Model.ProductSpecName> specNameList, Dictionary<string, Dictionary<string, Model.ProductSpecValue>> specValueList, IList<ProductSpec> productspeclist, bool addSearchImage=false, bool updateIsAllowPriceName=false)
        {
            return productDal.Insert(manufacturersId, QuarazoDataId, item, customItemList, specNameList, specValueList, productspeclist,addSearchImage, updateIsAllowPriceName);
        }

       
        /// <summary>
        /// 商品更新
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="userAccount"></param>
        /// <param name="item"></param>
        /// <param name="customItemList"></param>
        /// <param name="productspec"></param>
        /// <param name="updateIsAllowPriceName"></param>
        /// <returns></returns>
        public string Update(Guid manufacturersId,Guid quarazoDataId, string userAccount, BraveRel.Model.ProductData item, List<Model.ProductCustomItemData> customItemList, ProductSpec productspec, bool addSearchImage = false, bool updateIsAllowPriceName = false)
        {
            return productDal.Update(manufacturersId, quarazoDataId,userAccount, item, customItemList, productspec, addSearchImage, updateIsAllowPriceName);
        }

        /// <summary>
        /// 更新商品第一张图片
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public bool UpdateProductFristImg(long productId,string imghash="")
        {
            // The attachment helper is replaced on each call. The filter starts as attachments of
            // this product with Category 1.
            attachmentBll = new AttachmentData(_dbName);
            string where = string.Format("[ItemId]={0} AND [Category]={1} AND [Release]=1", productId, 1);
            // When the product exists, the filter also requires the attachment's ManufacturersId
            // to equal the product's CustomerId.
            BraveRel.Model.ProductData productModel = GetModel(productId);
            if (productModel != null)
            {
                where = string.Format("[ItemId]={0} AND [Category]={1} AND [ManufacturersId]='{2}' AND [Release]=1", productId, 1, productModel.CustomerId);
            }
            // The first image is the matching attachment with the lowest OrderIndex.
            BraveRel.Model.AttachmentData firstmodel = attachmentBll.GetModelList(where).OrderBy(a => a.OrderIndex).FirstOrDefault();
            if (firstmodel != null)
            {
                // A hash that is empty or only whitespace after Trim updates ImgName alone.
                // Otherwise ImgName and ImgHash are written in one update. A null imghash throws
                // at Trim.
                if (!string.IsNullOrEmpty(imghash.Trim()))
                {
                    return productDal.Update(string.Format("[ImgName]='{0}',ImgHash='{1}'", SqlEscape(firstmodel.SaveName), SqlEscape(imghash)), string.Format("[Id]={0}",productId));
                }
                return productDal.Update(string.Format("[ImgName]='{0}'", SqlEscape(firstmodel.SaveName)), string.Format("[Id]={0}", productId));
            }
            // When there is no matching attachment, nothing is written and true is still returned.
            return true;
        }

        /// <summary>
        /// 更新商品第一张图片
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public ReturnData UpdateProductFristImg(long productId)
        {
            // Because the other overload needs its optional imghash filled in, a call with only a
            // productId resolves to this overload and gets a ReturnData back.
            ReturnData result = new ReturnData();
            string where = string.Format("[ItemId]={0} AND [Category]={1} AND [Release]=1", productId, 1);
            BraveRel.Model.ProductData productModel = GetModel(productId);
            if (productModel != null)
            {
                where = string.Format("[ItemId]={0} AND [Category]={1} AND [ManufacturersId]='{2}' AND [Release]=1", productId, 1, productModel.CustomerId);
            }
            attachmentBll = new AttachmentData(_dbName);
            BraveRel.Model.AttachmentData firstmodel = attachmentBll.GetModelList(where).OrderBy(a => a.OrderIndex).FirstOrDefault();
            if (firstmodel != null)
            {
                // ReturnObj carries the chosen attachment. ReturnObj2 carries the product reloaded
                // through a new ProductDataBll by the attachment's ItemId, which the filter ties
                // to productId.
                result.Result = productDal.Update(string.Format("[ImgName]='{0}'", SqlEscape(firstmodel.SaveName)), string.Format("[Id]={0}", productId));
                result.ReturnObj = firstmodel;
                result.ReturnObj2 = (new ProductDataBll(_dbName).GetModel(firstmodel.ItemId));
            }
            // With no matching attachment, the ReturnData comes back with Result and the ReturnObj
            // fields never assigned.
            return result;
        }

        /// <summary>
        /// 上下架
        /// </summary>
        /// <param name="id"></param>
        /// <param name="action"></param>
        /// <param name="isAgency"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="agencyId"></param>
        /// <param name="deliverPower">分销商上架商品是否需要权限验证</param>
        /// <returns></returns>
        public bool UpdatePutaway(long id, bool action, bool isAgency, Guid manufacturersId, Guid agencyId, bool deliverPower, out string strMsg)
        {
            // The out message starts as this generic text. It is returned unchanged when the
            // product is missing, and also on success unless DeliverCheckPutaway replaced it, so
            // callers should read the return value first.
            strMsg = "修改上下架异常";
            bool result = false;
            BraveRel.Model.ProductData pmodel=productDal.GetModel(id);
            if(pmodel==null)
            {
                return result;
            }
            mlProductNoPutawayBll = new MultiLevelProductNoPutawayBll(_dbName);
            //查询是否来自供应商
            if (action && pmodel.IsFromSupply) 
            {
                if (pmodel.IsSupplyPutawayDown) 
                {
                    strMsg =isAgency ? "商品不允许上架，请联系厂家" : "供应商已下架该商品，不可再借卖";
                    return false;
                }
                else
                {
                    // A supplier product that has no MultipleCategoryId cannot be put up until it
                    // has been assigned to categories.
                    if (string.IsNullOrEmpty(pmodel.MultipleCategoryId))
                    {
                        strMsg = isAgency ? "商品不允许上架，请联系厂家" : "请先将商品进行类别管理";
                        return false;
                    }
                }
            }
            //验证分销商上架商品时权限
            if (deliverPower)
            {
                // When deliverPower is true, a false result from DeliverCheckPutaway stops the
                // change and leaves its message in strMsg.
                if (!DeliverCheckPutaway(pmodel, isAgency, out strMsg))
                {
                    return false;
                }
            }
            if (isAgency)//分销商商品上下架
            {
                // Putting up on the agency side needs AuditState to be DRAFT or ISPROVEN. Taking
                // down has no audit check.
                if (action && pmodel.AuditState != (int)AuditEnum.DRAFT && pmodel.AuditState != (int)AuditEnum.ISPROVEN)
                {
                    strMsg = "需要审核才能上架";
                    return false;
                }
                // The agency path changes the multi-level putaway records for this manufacturer
                // and agency pair, not the product row itself.
                result = mlProductNoPutawayBll.UpdateMultiLevelProductPutaway(manufacturersId, agencyId, id.ToString(), action, true);
            }
            else
            {
                // The manufacturer path updates the product row directly. Taking down a product
                // with IsToDropship also clears that flag in the same statement. For example,
                // action false gives "[IsPutaway]=0,IsToDropship=0".
                string where = string.Format("[IsPutaway]={0}",action?1:0);
                if (!action && pmodel.IsToDropship) {
                    where += ",IsToDropship=0";
                }
                result = productDal.Update(where,string.Format("[Id]={0}",id));
            }


            // The sync record is written only on the manufacturer path and only when power 14
            // passes for the product's ManufacturersId. It is written after the update, whatever
            // the update returned.
            if (!isAgency && new AccountBll().NonStandardCheckPower(pmodel.ManufacturersId, 14))//厂家端和同步上下架
            {
                SynDataUpdateBll syndata = new SynDataUpdateBll();
                syndata.ProductInsert(pmodel, action ? SynDataUpdateOperationTypeEnum.商品上架 : SynDataUpdateOperationTypeEnum.商品下架);
            }

            return result;
            
        }

        public bool UpdateHomeShow(long productId,bool isShow,int? homeorderindex)
        {
            // This builds the SET text for the update. HomeOrderIndex is included only when a
            // value is given. For example, true with 5 gives "[IsHomeShow]=1,[HomeOrderIndex]=5",
            // and true with null gives "[IsHomeShow]=1".
            string where = string.Format("[IsHomeShow]={0}", isShow ? 1 : 0);
            if (homeorderindex.HasValue)
            {
                where += string.Format(",[HomeOrderIndex]={0}",homeorderindex.Value);
            }
               return productDal.Update(where, string.Format("[Id]={0}", productId));
        }

       
        /// <summary>
        /// 首页商品重新排序
        /// 将商品放在列表最前面或最后面
        /// </summary>
        /// <param name="productId">准备改变排序的商品ID</param>
        public bool UpdateSortHomeShow(long productId)
        {
            return productDal.UpdateSortHomeShow(productId);
        }


        /// <summary>
        /// 获取分销商城商品销售排行
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="topCount"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetProductSale(string quarazoDataId, int topCount, string where)
        {
            return productDal.GetProductSale(quarazoDataId, topCount, where);
        }

        /// <summary>
        /// 获取商品影藏规格个数
        /// </summary>
        /// <param name="affiliationId"></param>
        /// <returns></returns>
        public int GetSpecCount( string affiliationId)
        {
            // GetListByProductIds calls this for every exported row. A count above 1 adds the
            // spec-count suffix to the product name.
            return productDal.GetSpecCount(affiliationId);
        }

        /// <summary>
        /// 获取商品影藏规格个数
        /// </summary>
        /// <param name="affiliationIdstr"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetSpecCountList(string affiliationIdstr)
        {
            return productDal.GetSpecCountList(affiliationIdstr);
        }

        /// <summary>
        /// 获取商品的规格(有规格值)
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public string GetSpec(long productId)
        {
            // Wraps non-empty spec text in 【】: "Color：Red" becomes "【Color：Red】". Empty text is
            // returned as string.Empty.
            string spec = GetSpecByService(productId);
            if (!string.IsNullOrEmpty(spec))
            {
                spec = string.Format("【{0}】", spec);
            }
            else {
                spec = string.Empty;
            }
            return spec;
        }
        /// <summary>
        /// 获取商品的规格(只有规格名称)
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public string GetSpecByService(long productId)
        {
            productSpecBll = new ProductSpecDataBll(_dbName);
            StringBuilder strSpe = new StringBuilder();
            // Reads all spec rows of one product, ordered by NameOrderIndex so the names appear in
            // their configured order.
            List<Model.ProductSpecData> dt = productSpecBll.GetListFromView(string.Format("[ProductId]={0}", productId)).OrderBy(a => a.NameOrderIndex).ToList<Model.ProductSpecData>();
            if (dt.Count() != 0)
            {
                for (int j = 0; j < dt.Count(); j++)
                {
                    // Rows without a SpecName are skipped. The comma is decided by the row's
                    // position in the whole list, so two named rows give "Color：Red,Size：L". This
                    // overload uses an ASCII comma, while the string-id overload and the list
                    // overload use "，".
                    if (!string.IsNullOrEmpty(dt[j].SpecName))
                    {
                        strSpe.AppendFormat("{0}：{1}", dt[j].SpecName, dt[j].SpecValue);
                        if (dt.Count() - 1 > j)
                        {
                            strSpe.Append(",");
                        }
                    }
                }
            }
            return strSpe.ToString();
        }

        /// <summary>
        /// 获取商品的规格(只有规格名称)
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetSpecByService(string productId)
        {
            Dictionary<string, string> specList = new Dictionary<string, string>();
            try
            {
                productSpecBll = new ProductSpecDataBll(_dbName);
                var strSpe = new StringBuilder();
                // The caller's comma-separated ids are reduced to numeric ones for the IN list. If
                // none remain, the query is skipped and the empty dictionary is returned.
                string idList = ToIdList(productId);
                List<Model.ProductSpecData> dt = string.IsNullOrEmpty(idList)
                    ? new List<Model.ProductSpecData>()
                    : productSpecBll.GetListFromView(string.Format("[ProductId] in ({0})", idList));

                // A single id gets a trailing comma, so Split yields the id plus an empty entry.
                // For example, "15" becomes "15," and then ["15",""].
                if (productId.IndexOf(',') == -1)
                {
                    productId = productId + ",";
                }
                string[] productIdArray =productId.Split(',');
                if (dt != null && dt.Count > 0 && productIdArray.Length != 0)
                {
                    for (int i = 0; i < productIdArray.Length; i++)
                    {
                        // The one StringBuilder is cleared for each id, so text from the previous
                        // product does not carry over.
                        strSpe.Remove(0, strSpe.Length);
                        string pids = productIdArray[i];
                        // Spec rows for this id are taken from the single batched query and sorted
                        // again by NameOrderIndex.
                        var proSpecList = dt.Where(a => a.ProductId == Transform.TransInt64(pids)).OrderBy(s=>s.NameOrderIndex).ToList();
                        if (proSpecList.Count() != 0)
                        {
                            for (int j = 0; j < proSpecList.Count(); j++)
                            {
                                if (!string.IsNullOrEmpty(proSpecList[j].SpecName))
                                {
                                    strSpe.AppendFormat("{0}：{1}", proSpecList[j].SpecName, proSpecList[j].SpecValue);
                                    if (proSpecList.Count() - 1 > j)
                                    {
                                        strSpe.Append("，");
                                    }
                                }
                            }

                            // Only ids that have spec rows get a key, and the key is the raw array
                            // entry, so "5, 7" stores " 7". A repeated id such as "5,5" makes Add
                            // throw. The catch then returns the entries added so far.
                            specList.Add(productIdArray[i].ToString(), strSpe.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is handed to ExceptionHandler, and the dictionary is returned as far
                // as it was filled, without rethrowing.
                ExceptionHandler.HandleException(ex);
            }
            return specList;
        }

        public IList<BraveRel.Model.ProductData> GetSpecByServiceList(IList<BraveRel.Model.ProductData> productList) {

            productSpecBll = new ProductSpecDataBll(_dbName);
            string ids = string.Empty;
            for (int i = 0; i < productList.Count; i++)
            {
                // Ids are longs, so they can be joined without any cleanup. The trailing comma is
                // cut off below.
                ids += productList[i].Id+",";
            }
            // An empty product list leaves ids empty, so no query runs and the list is returned
            // untouched.
            if(!string.IsNullOrEmpty(ids.Trim()))
            {
                ids = ids.Substring(0, ids.Length - 1);
                // One query loads the spec rows for all the products. Each product's rows are then
                // filtered out of this list and keep the NameOrderIndex order.
                var dt = productSpecBll.GetListFromView(string.Format("[ProductId] in ({0})", ids)).OrderBy(a=>a.NameOrderIndex).ToList(); ;
                if(productList!=null && productList.Count>0)
                {
                    for (int i = 0; i < productList.Count; i++)
                    {
                        StringBuilder strSpe = new StringBuilder();
                        string modelNum = string.Empty;
                        var proSpecList = dt.Where(a => a.ProductId == productList[i].Id).ToList();
                        for (int j = 0; j < proSpecList.Count(); j++)
                        {
                            // modelNum takes the ModelNum of the last spec row, whether or not
                            // that row has a SpecName.
                            modelNum = proSpecList[j].ModelNum;
                            if (!string.IsNullOrEmpty(proSpecList[j].SpecName))
                            {
                                strSpe.AppendFormat("{0}：{1}", proSpecList[j].SpecName, proSpecList[j].SpecValue);
                                if (proSpecList.Count() - 1 > j)
                                {
                                    strSpe.Append("，");
                                }
                            }
                        }
                        // SpeValue is always overwritten, with an empty string for products that
                        // have no spec rows. ModelNum is replaced only when the spec rows supplied
                        // one. The same list instance is changed in place and returned.
                        productList[i].SpeValue = strSpe.ToString();
                        productList[i].ModelNum = string.IsNullOrEmpty(modelNum) ? productList[i].ModelNum : modelNum;
                    }
                }

            }

            return productList;
        }
        /// <summary>
        /// 商品详情
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public DataTable GetProductDetailList(long productId)
        {
            return productDal.GetProductDetailList(productId);
        }
        /// <summary>
        /// 后台订单修改获取指定商品Id
        /// <param name="specList">选择规格</param>
        /// <param name="isAgency">是否分销商</param>
        /// <param name="whereBase">不带规格筛选条件</param>
        /// <returns></returns>

        public string GetProductIdBySpecApp(List<Model.ProductSpecData> specList, bool isAgency, string whereBase)
        {
            string productId = string.Empty;
            // A null spec list returns an empty id without querying. An empty list queries with
            // whereBase alone and a spec count of 0.
            if (specList == null) return productId;

            //开始完整语句
            System.Text.StringBuilder where = new System.Text.StringBuilder();
            where.Append(whereBase);
            // The chosen specs are matched by their name and value text, each escaped. Two specs
            // give whereBase + " AND (( SpecName='Color' AND SpecValue='Red')  OR (
            // SpecName='Size' AND SpecValue='L')  )".
            if (specList.Count > 0) where.Append(" AND (");
            for (int i = 0; i < specList.Count(); i++)
            {
                where.Append(string.Format("( SpecName='{0}' AND SpecValue='{1}') ", SqlEscape(specList[i].Name), SqlEscape(specList[i].Value)));
                if (i < specList.Count() - 1) where.Append(" OR ");//最后一个不加或
            }

            if (specList.Count > 0)
                where.Append(" )");

            // The number of chosen specs goes to GetSpecProductId together with the OR filter. The
            // ProductId of the first returned row is the result, or an empty string when no row is
            // returned.
            DataTable dt = GetSpecProductId(where.ToString(), specList.Count(), isAgency);
            if (dt != null && dt.Rows.Count > 0)
            {
                productId = dt.Rows[0]["ProductId"].ToString();
            }
            return productId;
        }

        public bool IsCanSeeByLevelId(Guid manufacturersId, long levelId, long productId)
        {
            return productDal.IsCanSeeByLevelId(manufacturersId,levelId,productId);
        }

        /// <summary>
        /// 后台订单修改获取指定商品Id
        /// <param name="specList">选择规格</param>
        /// <param name="isAgency">是否分销商</param>
        /// <param name="whereBase">不带规格筛选条件</param>
        /// <returns></returns>

        public string GetProductIdBySpec(List<Model.ProductSpecData> specList, bool isAgency, string whereBase)
        {
            string productId = string.Empty;
            // Works like GetProductIdBySpecApp, but matches by SpecNameId and SpecValueId pairs
            // instead of by name and value text.
            if (specList == null) return productId;

            //开始完整语句
            System.Text.StringBuilder where = new System.Text.StringBuilder();
            where.Append(whereBase);
            if (specList.Count > 0) where.Append(" AND (");
            for (int i = 0; i < specList.Count(); i++)
            {
                where.Append(string.Format("( specNameId='{0}' AND specValueId='{1}') ", specList[i].SpecNameId, specList[i].SpecValueId));
                if (i < specList.Count() - 1) where.Append(" OR ");//最后一个不加或
            }
        
            if(specList.Count>0)
                where.Append(" )");

            DataTable dt = GetSpecProductId(where.ToString(), specList.Count(), isAgency);
            if (dt != null && dt.Rows.Count > 0)
            {
                productId = dt.Rows[0]["ProductId"].ToString();
            }
            return productId;
        }

        /// <summary>
        /// 添加商品 获取商品Id
        /// </summary>
        /// <param name="where">where</param>
        /// <param name="Spencount">规格项</param>
        /// <returns></returns>
        public DataTable GetSpecProductId(string where, int Spencount, bool isAgency)
        {
            return productDal.GetSpecProductId(where, Spencount, isAgency);
        }
        /// <summary>
        /// 获取Ids的商品列表
        /// </summary>
        /// <param name="strsql"></param>
        /// <returns></returns>
        public DataTable GetSpecProductDt(string strsql) {
            return productDal.GetSpecProductDt(strsql);
        }

        /// <summary>
        /// 是否可以删除商品
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public bool CheckDelete(long productId)
        {
            opmidDal = new BraveRel.DAL.Order_product_mid(_dbName);
            // A product can be deleted only when no released order line references it.
            return !opmidDal.Exists(string.Format("[ProductId]={0} AND [Release]=1", productId));
        }

        /// <summary>
        /// 删除商品及所有相关
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public ReturnData CheckAndDelete(long productId, Guid manuId)
        {
            ReturnData result = new ReturnData();
            bool flag = false;
            //检查商品删除
            string msg = string.Empty;
            // CheckDeleteProduct gives both the verdict and the names of the features that use the
            // product. The message is built whenever that list of names is non-empty, even if the
            // verdict allows deletion.
            flag = productDal.CheckDeleteProduct(productId, out msg);
            if (!string.IsNullOrEmpty(msg))
            {
               result.Message= "存在功能："+ msg + " 正在使用该商品，不能删除";
            }
            result.Result = flag;

            if (result.Result)
            {
                // Deletion runs only after the check passes. A failed delete replaces the message
                // and sets Result to false.
                if (!productDal.DeleteWithSeries(productId, manuId))
                {
                    result.Message = "删除失败";
                    result.Result = false;
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取商品列表
        /// </summary>
        public IList<View_Product> GetProductList(Guid manufacturersId,Guid quarazoDataId,string where, string orderBy, int pageSize, int pageIndex, out int counts)
        {
            // Returns null, not an empty list, when the table is null or has no rows. The counts
            // value comes from the DAL.
            counts = 0;
            IList<View_Product> pm = null;
            DataTable dt =productDal.GetProductList(manufacturersId, quarazoDataId, where, orderBy, pageSize, pageIndex, out counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                pm = dt.ConvertTo<View_Product>();
            }
            return pm;
        }

        /// <summary>
        /// 多级经销商 分页，视图层
        /// </summary>
        /// <param name="customerId">分销商Id</param>
        /// <param name="where">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="counts">总数</param>
        /// <returns></returns>
        public IList<View_Product> GetProductMergeList(Guid customerId, string where, string orderBy, int pageSize, int pageIndex, out int counts)
        {
            counts = 0;
            IList<View_Product> pm = null;
            // As in GetProductList, no rows gives null and counts is set by the DAL.
            DataTable dt = productDal.GetProductMergeList(where, pageSize, pageIndex, "", orderBy, out counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                pm = dt.ConvertTo<View_Product>();
            }
            return pm;
        }

        /// <summary>
        /// 多级经销商 获取商品列表（返回datatable）
        /// </summary>
        /// <param name="customerId">分销商Id</param>
        /// <param name="where">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public DataTable GetProductDataTableList(Guid customerId, string where, string orderBy, int pageSize, int pageIndex)
        {
            int counts = 0;
            // The DAL's total count is read into a local and discarded. Only the page table is
            // returned.
            return productDal.GetProductDataTableList(where, pageSize, pageIndex, "", orderBy, out counts);
        }

        /// <summary>
        /// 促销商品列表查询
        /// </summary>
        /// <param name="customerId">客户Id</param>
        /// <param name="where">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="counts">总数</param>
        /// <returns></returns>
        public IList<View_Product> GetProducPormtionList(Guid customerId, string where, string orderBy, int pageSize, int pageIndex, out int counts)
        {
            counts = 0;
            IList<View_Product> pm = null;
            // Same rule: a null or empty table gives a null list.
            DataTable dt = productDal.GetProducPormtionListPage(where, pageSize, pageIndex, "", orderBy, out counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                pm = dt.ConvertTo<View_Product>();
            }
            return pm;
        }

        public Model.Product_level_mid GetProduct_LeveData(string customerId, string pid)
        {
            product_LeveBll = new Product_level_midBll(_dbName);
            levelDataDal = new LevelData(_dbName);
            customerDal = new BraveRel.DAL.CustomerData(_dbName);
            Model.Product_level_mid result = new Model.Product_level_mid();
            // Guid.Parse throws a FormatException on a malformed customerId, and long.Parse below
            // does the same for pid.
            BraveRel.Model.CustomerData customerModel = customerDal.GetModel(Guid.Parse(customerId));
            if (customerModel != null)//找到本人等级
            {
                BraveRel.Model.LevelData currentModel = levelDataDal.GetModel(customerModel.LevelId);
                if (currentModel != null)
                {
                    // The mapping row is found by product, the customer's level, and the
                    // customer's ParentId used as ManufacturersId. That row is returned as the
                    // lookup gives it.
                    result = product_LeveBll.GetModel(string.Format("productId='{0}' and levelId='{1}' and release=1 and ManufacturersId='{2}'", long.Parse(pid), currentModel.Id, customerModel.ParentId));
                    return result;
                }
            }

            // When either the customer or its level is missing, a new, unfilled Product_level_mid
            // is returned instead of null.
            return result;
        }

    }
}
