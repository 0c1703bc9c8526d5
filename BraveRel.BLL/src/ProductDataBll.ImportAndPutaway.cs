/*
 * Serves product business rules for import, shelving, flags, spec checks, order validation and a
 * share-page product list. Most methods hand their arguments straight to productDal. The rest
 * build SQL fragments and then call it. The shelving methods update ProductData rows first, and
 * only when that update succeeds do they push the same IsPutaway value to the related multi-level
 * distribution rows. The order checks turn the caller's products into a "0"-prefixed id list,
 * compare it with GetProductOrderPriceList, and return only the offending items.
 * GetMatchShareProductList reads a paged view, then loads units, cart rows and images in bulk to
 * fill display fields; helper objects are created on the shared _dbName just before use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类ProductDataBll 的摘要说明。
    /// </summary>
    public partial class ProductDataBll : ProductData
    {
        #region 导入
        /// <summary>
        /// 导入更新商品,(金额的都已经是目标币种上的)
        /// </summary>
        /// <returns></returns>
        public bool UpdateImport(Dictionary<long, BraveRel.Model.ProductData> dicPrductData, Dictionary<long, List<BraveRel.Model.ProductSpecData>> dicSpecList, Dictionary<long, List<BraveRel.Model.Product_level_mid>> dicLevelList
            , Dictionary<long, List<BraveRel.Model.ProductSpecName>> dicSpecNameList, Dictionary<long, List<BraveRel.Model.ProductSpecValue>> dicSpecValueList)
        {
            // No validation or conversion happens at this layer, so the return value is exactly
            // what the data layer reports for the whole batch.
            return productDal.UpdateImport(dicPrductData, dicSpecList, dicLevelList, dicSpecNameList, dicSpecValueList);
        }
     

        /// <summary>
        /// 多级分销商品更新采购价sql  
        /// </summary>
        public bool UpdateImportMarketPrice(Guid manufacturersId, Guid quarazoDataId, string userAccount, BraveRel.Model.ProductData productItem, BraveRel.Model.MultiLevelProduct multiproductItem, BraveRel.Model.MultiLevelProduct oldmultiProductpriceModel, BraveRel.Model.MultiLevelProduct newmultiProductpriceModel, List<BraveRel.Model.Product_level_mid> levelmidList, List<BraveRel.Model.Product_level_mid> levelmidList2, List<BraveRel.Model.Product_level_mid> levelmidoldList, BraveRel.Model.MultiLevelProductMarketCostOrderPrice oldmulpromcp, bool salePriceSetting, List<BraveRel.Model.LevelData> levelList)
        {
            // Pure pass-through; the old/new price models and the three level-mid lists go to the
            // data layer in the same positions, so a change to either signature must keep the
            // order aligned.
            return productDal.UpdateImportMarketPrice(manufacturersId, quarazoDataId, userAccount, productItem, multiproductItem, oldmultiProductpriceModel, newmultiProductpriceModel, levelmidList, levelmidList2, levelmidoldList, oldmulpromcp, salePriceSetting, levelList);
        }
       

        /// <summary>
        /// 图片导入
        /// </summary>
        public bool UpdateImportImg(List<BraveRel.Model.ProductData> prodList, List<BraveRel.Model.AttachmentData> attList, int productType)
        {
            // The product list, attachment list and productType are forwarded unchanged.
            return productDal.UpdateImportImg(prodList, attList, productType);
        }
        #endregion

        #region 查询

        /// <summary>
        ///  获取视图记录列表（包含分页）
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListFromViewTable(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // wheres and orderBy are raw SQL fragments given to the view query; Counts receives
            // the total row count from the data layer, not the size of the returned page.
            return productDal.GetListFromView(wheres, orderBy, pageSize, pageIndex, out Counts);
        }
        #endregion     

        #region 修改

        /// <summary>
        /// 将逗号分隔的Id串转换为只含数字的Id串
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string ToSafeIdList(string ids)
        {
            // Null or empty input is returned as it is, so the IN clause built by the callers then
            // has nothing between its brackets.
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            // Each comma-separated piece is turned into a long and the pieces are joined again, so
            // only numeric text reaches the SQL; e.g. "3,15" comes back as "3,15", and a piece
            // that is not a number is replaced by whatever TransInt64 returns for it.
            return string.Join(",", ids.Split(',').Select(i => BraveRel.Comm.Transform.TransInt64(i)));
        }

        /// <summary>
        /// 上新
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool OnSurpassSaleProduct(string ids)
        {
            // One UPDATE marks every listed id with IsSurpassSale=1.
            var result = productDal.Update("[IsSurpassSale]=1", string.Format("[Id] IN ({0})", ToSafeIdList(ids)));
            // The follow-up block only runs after a successful update.
            if (result)
            {
                try
                {
                    var idArr = ids.Split(',');
                    Int64 productId = 0; BraveRel.Model.ProductData productModel = null;
                    foreach (var id in idArr)
                    {
                        productId = BraveRel.Comm.Transform.TransInt64(id);
                        if (productId > 0 && productModel == null)
                        {
                            productModel = productDal.GetModel(productId);                            
                        }
                    }
                    
                }
                catch (Exception exr)
                {
                    // An exception thrown after the update is passed to ExceptionHandler and
                    // swallowed, so the method still returns the update result.
                    Comm.ExceptionHandler.HandleException(exr);
                }
            }
            return result;
        }

        /// <summary>
        /// 取消上新
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool OffSurpassSaleProduct(string ids)
        {
            // Same shape as OnSurpassSaleProduct, but IsSurpassSale is cleared to 0.
            var result = productDal.Update("[IsSurpassSale]=0", string.Format("[Id] IN ({0})", ToSafeIdList(ids)));
            if (result)
            {
                try
                {
                    var idArr = ids.Split(',');
                    Int64 productId = 0; BraveRel.Model.ProductData productModel = null;
                    foreach (var id in idArr)
                    {
                        productId = BraveRel.Comm.Transform.TransInt64(id);
                        if (productId > 0 && productModel == null)
                        {
                            productModel = productDal.GetModel(productId);
                        }
                    }
                }
                catch (Exception exr)
                {
                    // Exceptions here are handled and swallowed too; the update result is returned
                    // regardless.
                    Comm.ExceptionHandler.HandleException(exr);
                }
            }
            return result;
        }

        /// <summary>
        /// 限时秒杀
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool OnAutoSoldoutProduct(string ids)
        {
            // Sets IsAutoSoldout=1 on the listed ids; there is no follow-up work.
            return productDal.Update("[IsAutoSoldout]=1", string.Format("[Id] IN ({0})", ToSafeIdList(ids)));
        }

        /// <summary>
        /// 取消限时秒杀
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool OffAutoSoldoutProduct(string ids)
        {
            // Clears IsAutoSoldout on the listed ids.
            return productDal.Update("[IsAutoSoldout]=0", string.Format("[Id] IN ({0})", ToSafeIdList(ids)));
        }

        /// <summary>
        /// 批量上架供应商下非自营多级分销商品
        /// </summary>
        /// <returns></returns>
        public bool AllPutawayMulLevelProduct(Guid gManufacturersId, bool action, string strRemark)
        {
            // A non-empty remark gets a timestamp prefix, giving "  [yyyy-MM-dd HH:mm]：remark"
            // with the current time. The two leading spaces keep remarks apart when they are
            // appended to earlier ones.
            if (!string.IsNullOrEmpty(strRemark))
            {
                strRemark = string.Format("  [{0}]：{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm"), strRemark);
            }

            string strAuditState = string.Empty;
            // Taking products down (action false) also sets AuditState to 2. Putting them up
            // leaves AuditState as it is.
            if (!action)
            {
                strAuditState = string.Format(",AuditState={0}", 2);
            }

            // The remark is appended to any existing AuditRemark, with NULL treated as empty, and
            // single quotes are doubled so the text stays inside the SQL literal. The WHERE clause
            // picks this manufacturer's products whose CustomerId differs from the manufacturer.
            bool result = productDal.Update(string.Format("[IsPutaway]={0},AuditRemark=ISNULL(AuditRemark,'')+'{1}'{2}", action ? 1 : 0,
                     (strRemark ?? string.Empty).Replace("'", "''"), strAuditState), string.Format("ManufacturersId='{0}' AND CustomerId<>'{0}'",gManufacturersId));

            #region 处理多级分销商品上下架
            // The cascade runs only if the product update succeeded. It sets the same IsPutaway on
            // multi-level rows whose ManuProductId belongs to such a product with a non-empty
            // CustomerId. The cascade's own result is not checked, so the return value reflects
            // only the first update.
            if (result)
            {
                //处理多级分销商品上架
                new MultiLevelProductBll().Update(string.Format("[IsPutaway]={0}", action ? 1 : 0), string.Format("ManuProductId IN(SELECT Id FROM dbo.ProductData WHERE ManufacturersId='{0}' AND ISNULL(CustomerId,'00000000-0000-0000-0000-000000000000')<>'00000000-0000-0000-0000-000000000000' AND CustomerId<>'{0}')",gManufacturersId.ToString()));
            }
            #endregion

            return result;
        }

        /// <summary>
        /// 供应商艹单中单个非自营商品逐级上下架该商品的多级分销商品
        /// </summary>
        /// <returns></returns>
        public bool BathPutawayMulLevelProduct(Guid gManufacturersId, long id, bool action, string strRemark)
        {
            bool result = false;

            // A non-positive id returns false without touching the database.
            if (id <= 0)
            {
                return result;
            }
            if (!string.IsNullOrEmpty(strRemark))
            {
                // Same timestamp prefix as the bulk version, so remarks from both paths read alike
                // in AuditRemark.
                strRemark = string.Format("  [{0}]：{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm"), strRemark);
            }

            string strAuditState = string.Empty;
            if (!action)
            {
                strAuditState = string.Format(",AuditState={0}", 2);
            }

            // Updates the single product row: IsPutaway, the appended and quote-escaped remark,
            // and AuditState=2 when taking the product down.
            result = productDal.Update(string.Format("[IsPutaway]={0},AuditRemark=ISNULL(AuditRemark,'')+'{1}'{2}", action ? 1 : 0,
                     (strRemark ?? string.Empty).Replace("'", "''"), strAuditState), string.Format("[Id]={0}", id));

            #region 处理多级分销商品上下架
            if (result)
            {
                // The helper is created on the current _dbName and stored in the field before the
                // cascade uses it.
                mlProductNoPutawayBll = new MultiLevelProductNoPutawayBll(_dbName);
                string productIds = id.ToString();

                // The product is reloaded to get its CustomerId for the cascade. If it cannot be
                // found, the cascade is skipped but the method still returns true.
                BraveRel.Model.ProductData currentProductModel = GetModel(id);
                if (currentProductModel != null)
                {
                    mlProductNoPutawayBll.UpdateMultiLevelProductPutaway(gManufacturersId, currentProductModel.CustomerId, productIds, action, true);   
                }
            }
            #endregion

            return result;
        }

        #endregion

        #region 代理

        /// <summary>
        /// 根据Id，上下架代理商
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="isPutaway"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public bool AgencyUpdatePuaway(long productId, bool isPutaway, Guid customerId)
        {
            // Forwarded unchanged; the data layer decides how isPutaway applies to this customer's
            // product.
            return productDal.AgencyUpdatePuaway(productId, isPutaway, customerId);
        }

        /// <summary>
        /// 供应商代理该关系所有商品逐级上下架并处理所有商品延伸出来的多级分销商品的上下架
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool UpdateProductPutawayAllAgency(Guid manufacturersId, Guid quarazoDataId)
        {
            // The whole agency cascade for the manufacturer/distributor pair happens in the data
            // layer.
            return productDal.UpdateProductPutawayAllAgency(manufacturersId, quarazoDataId);
        }
        #endregion

        /// <summary>
        /// 检查SKU规格值与SPU是否重复。
        /// </summary>
        /// <param name="skuSpecList"></param>
        /// <param name="spuSpecList"></param>
        /// <returns></returns>
        public bool CheckSpecRepeat(List<BraveRel.Model.ProductSpecData> skuSpecList, List<BraveRel.Model.ProductSpecData> spuSpecList)
        {
            // Returns false when either list is null or empty. Callers get false both for this
            // case and for a found repeat; true means no other product has all the SKU's spec
            // pairs.
            if (skuSpecList == null || skuSpecList.Count <= 0 || spuSpecList == null || spuSpecList.Count <= 0)
                return false;
            bool result = true;

            // Specs of the product being checked are removed. The first SKU entry's ProductId is
            // used for the whole SKU list.
            var tempSpuSpec = spuSpecList.Where(ps => ps.ProductId != skuSpecList[0].ProductId).ToList();
            if (tempSpuSpec != null && tempSpuSpec.Count > 0)
            {
                // The remaining specs are grouped so that each other product is compared on its
                // own.
                var spuSpecProduct = tempSpuSpec.GroupBy(s => s.ProductId).Select(s => new { ProductId = s.Key });
                foreach (var specgroup in spuSpecProduct)
                {
                    var spuspecvalues = tempSpuSpec.Where(ss => ss.ProductId == specgroup.ProductId).ToList();
                    // Joining on (SpecNameId, SpecValueId) counts how many SKU pairs this product
                    // also has. For SKU {(1,10),(2,20)} and a product with (1,10),(2,20),(3,30),
                    // the count is 2, which equals the SKU count, so it is a repeat. A pair that
                    // the other product lists twice is counted twice.
                    if (skuSpecList.Join(spuspecvalues,
                                            skuspec => new { skuspec.SpecNameId, skuspec.SpecValueId },
                                            tskuspec => new { tskuspec.SpecNameId, tskuspec.SpecValueId },
                                            (skuspec, tskuspec) => new { ProductId = skuspec.ProductId }).Count() == skuSpecList.Count)
                    {
                        // The first product that matches every pair settles the answer, so the
                        // loop stops.
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The SQL text and its parameters go to productDal.Query unchanged.
        /// </summary>
        public DataTable GetSQLData(string sql, params object[] paras)
        {
            return productDal.Query(sql, paras);
        }

        public System.Data.DataSet GetProductByParams(string strProductCode, string strProductName, Guid QuarazoDataId)
        {
            return productDal.GetProductByParams(strProductCode, strProductName, QuarazoDataId);
        }

        public bool SaveData(DataSet ds)
        {
            return productDal.SaveData(ds);
        }

        public bool TableDBCCDBREINDEX(int type, string tablenames)
        {
            return productDal.TableDBCCDBREINDEX(type, tablenames);
        }

        #region 多级分销代码

        /// <summary>
        /// 查询供货价(规格) 多级分销版
        /// </summary>
        public IList<BraveRel.Model.ProductSpecData> GetSpecProductData(Guid QuarazoDataId, Guid CustomerId, string AffiliationId)
        {
            // The DataTable rows are mapped onto ProductSpecData objects by DataTableHelper.
            DataTable dt = productDal.GetSpecProductData(QuarazoDataId, CustomerId, AffiliationId);
            return Comm.DataTableHelper.DataTableToList<BraveRel.Model.ProductSpecData>(dt);
        }


        /// <summary>
        /// 查询供货价(规格)多级分销代码中 自己处于供应商的供货价
        /// </summary>
        public IList<BraveRel.Model.ProductSpecData> GetSpecProductData_MultiLevel(Guid QuarazoDataId, Guid CustomerId, string AffiliationId)
        {
            // Same mapping as GetSpecProductData, over the multi-level query where the caller is
            // the supplier.
            DataTable dt = productDal.GetSpecProductData_MultiLevel(QuarazoDataId, CustomerId, AffiliationId);
            return Comm.DataTableHelper.DataTableToList<BraveRel.Model.ProductSpecData>(dt);
        }

        #endregion

        /// <summary>
        /// 去掉固定成本等签未使用的操作
        /// </summary>
        public bool UpdateSupplyPrice_Old(List<long> productIdList, Guid manufacturersId, Guid quarazoDataId, string userAccount, bool isAgency, bool isBathPushAll)
        {
            // The customer helper is created on the current _dbName and kept in the field.
            customerBll = new CustomerDataBll(_dbName);
            var childList = customerBll.GetAgencyChild(quarazoDataId, manufacturersId);
            // Children whose ParentId is the manufacturer are flagged IsManuAccount; all others
            // are set to false.
            childList.ForEach(t => t.IsManuAccount = t.ParentId == manufacturersId ? true : false);
            // Sorted by ascending LevelNum, so the data layer gets the levels nearest the
            // manufacturer first.
            childList = childList.OrderBy(t => t.LevelNum).ToList();//根据关系级别排序
            return productDal.UpdateSupplyPrice_Old(productIdList, childList, manufacturersId, quarazoDataId, userAccount, isAgency, isBathPushAll);
        }

        /// <summary>
        /// 更新供应价子级遵循规则生成子级数据
        /// </summary>
        /// <param name="productIdList">商品Ids</param>
        /// <param name="customerData">客户</param>
        /// <param name="manufacturersId">供应商标识</param>
        /// <param name="quarazoDataId">经销商标识</param>
        /// <param name="userAccount">操作人</param>
        /// <param name="isAgency">自动代理商品</param>
        /// <param name="isBathPushAll">是否推所有商品</param> 
        /// <returns></returns>
        public bool UpdateSupplyPrice(List<long> productIdList, BraveRel.Model.CustomerData customerData, Guid manufacturersId, Guid quarazoDataId, string userAccount, bool isAgency, bool isBathPushAll)
        {
            // Unlike the _Old variant, no child list is built here; the customer model is passed
            // through as given.
            return productDal.UpdateSupplyPrice(productIdList, customerData, manufacturersId, quarazoDataId, userAccount, isAgency, isBathPushAll);
        }

        /// <summary>
        /// 获取订单中第一个商品名
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public string GetFirstOrderProductName(long orderId)
        {
            // The order-product DAL is created on the current _dbName and stored in the field.
            opmidDal = new BraveRel.DAL.Order_product_mid(_dbName);
            BraveRel.Model.ProductData product = null;
            // Fetches at most one row, the ProductId with the lowest orderIndex for this order.
            DataTable opmiddt = opmidDal.GetList(1, "ProductId", string.Format("orderId = '{0}'", orderId), "orderIndex");

            // An empty ProductId is treated the same as no rows: no lookup is done.
            if (opmiddt.Rows.Count > 0 && opmiddt.Rows[0]["ProductId"].ToString() != "")
            {
                long productId = Transform.TransInt64(opmiddt.Rows[0]["ProductId"].ToString());
                product = productDal.GetModel(productId);
            }

            // Both no rows and an unknown product id return an empty string instead of null.
            if (product == null)
            {
                return string.Empty;
            }
            else
            {
                return product.Name;
            }
        }

        /// <summary>
        /// 获取拆单前的原始订单中第一个商品名
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public string GetFirstSuppilerOrderProductName(long orderId)
        {
            // Reads the supplier order detail rows, that is, the order before it was split.
            BraveRel.DAL.SupplierOrderDetail bllsupplierOrderDetail = new BraveRel.DAL.SupplierOrderDetail(_dbName);
            BraveRel.Model.ProductData product = null;

            // Only the first detail by orderIndex is read, as in GetFirstOrderProductName.
            DataTable supplierOrddt = bllsupplierOrderDetail.GetList(1, "ProductId", string.Format("SupplierOrderId = '{0}'", orderId), "orderIndex");

            if (supplierOrddt.Rows.Count > 0 && supplierOrddt.Rows[0]["ProductId"].ToString() != "")
            {
                long productId = Transform.TransInt64(supplierOrddt.Rows[0]["ProductId"].ToString());
                product = productDal.GetModel(productId);
            }

            // An empty string covers both a missing detail row and a missing product.
            if (product == null)
            {
                return string.Empty;
            }
            else
            {
                return product.Name;
            }
        }

        /// <summary>
        /// 自动推广
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public bool AutoProductPush(Guid manufacturersId, Guid quarazoDataId, Guid customerId, string userAccount)
        {
            // Forwarded unchanged to the data layer's auto-push.
            return productDal.AutoProductPush(manufacturersId, quarazoDataId, customerId, userAccount);
        }

        /// <summary>
        /// 多成本价
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="userAccount"></param>
        /// <param name="isUpdateAll">是否更新所有成本价，为true时更新商品所有的成本价，为false时根据orderId更新特定的成本价</param>
        /// <param name="orderId">isUpdateAll为false时，此条件为必须的，更新特定的成本价</param>
        /// <returns></returns>
        public bool UpdateProductCostPrice(Guid manufacturersId, Guid quarazoDataId, Guid customerId, string userAccount, bool isUpdateAll, long orderId, string productIds)
        {
            // null is passed as the data layer's first argument. When isUpdateAll is false, the
            // orderId passed in here picks which cost prices to update.
            return productDal.UpdateProductCostPrice(null, manufacturersId, quarazoDataId, customerId, userAccount, isUpdateAll, orderId, productIds);
        }

        /// <summary>
        /// 逐级审核商品,同时更新同供应商下经销商货品
        /// </summary>
        /// <param name="iAuditState"></param>
        /// <param name="strUserAccount"></param>
        /// <param name="strSqlWhere"></param>
        /// <returns></returns>
        public bool AllAuditMulLevelProduct(int iAuditState, string strUserAccount, string strSqlWhere)
        {
            // strSqlWhere is a raw SQL fragment passed straight to the data layer.
            return productDal.AllAuditMulLevelProduct(iAuditState, strUserAccount, strSqlWhere);
        }

        /// <summary>
        /// 批量上下架多级分销商品,同时更新同供应商下经销商商品
        /// </summary>
        /// <param name="action"></param>
        /// <param name="strRemark"></param>
        /// <param name="strSqlWhere"></param>
        /// <returns></returns>
        public bool AllPutawayMulLevelProduct(bool action, string strRemark, string strSqlWhere)
        {
            // Only the timestamp prefix is added here; quote escaping and building the statement
            // are left to the data layer.
            if (!string.IsNullOrEmpty(strRemark))
            {
                strRemark = string.Format("  [{0}]：{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm"), strRemark);
            }
            return productDal.AllPutawayMulLevelProduct(action, strRemark, strSqlWhere);
        }

        /// <summary>
        /// 检查商品是否已上架
        /// 1.自营（供应商）
        /// 2.分销（经销商）
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="productList"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.ProductData> CheckProductIsPutaway(Guid manufacturersId, Guid quarazoDataId, IList<BraveRel.Model.ProductData> productList)
        {
            // Empty input returns a new empty list, never null. The list holds the products that
            // are not on the shelf.
            if (productList == null || productList.Count <= 0)
            {
                return new List<BraveRel.Model.ProductData>();
            }
            IList<BraveRel.Model.ProductData> checkList = new List<BraveRel.Model.ProductData>();
            // Starting with "0" keeps the IN list from being empty; ids 5 and 9 give "0,5,9".
            string productIds = "0";
            productList.ToList().ForEach(p => { productIds = productIds + "," + p.Id; });
            // For self-operated products (supplier and distributor are the same),
            // ProductData.IsPutaway is checked directly.
            if (manufacturersId == quarazoDataId)
            {
                checkList = GetListByWhere(string.Format(" [IsPutaway]=0 AND Id in({0})", productIds));
            }
            else
            {
                mlProductBll = new MultiLevelProductBll(_dbName);
                // For distribution, the distributor's own MultiLevelProduct rows are checked. A
                // product with no such row is not reported.
                IList<BraveRel.Model.MultiLevelProduct> model = mlProductBll.GetListByWhere(string.Format(" [CustomerId]='{0}' AND [IsPutaway]=0 and ManuProductId in({1})", quarazoDataId, productIds));
                if (model != null && model.Count > 0)
                {
                    foreach (BraveRel.Model.MultiLevelProduct m in model)
                    {
                        // Only Id is filled in, from ManuProductId; all other fields keep their
                        // defaults.
                        checkList.Add(new BraveRel.Model.ProductData { Id = m.ManuProductId });
                    }
                }
            }
            return checkList;
        }

        /// <summary>
        /// 检测是否订购为true的商品，
        /// 1.该客户是否在允许的级别范围内订购
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="productList"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.ProductData> CheckProductIsOrder(Guid manufacturersId, Guid quarazoDataId, Guid customerId, IList<BraveRel.Model.ProductData> productList)
        {
            if (productList == null || productList.Count <= 0)
            {
                return new List<BraveRel.Model.ProductData>();
            }
            IList<BraveRel.Model.ProductData> checkList = new List<BraveRel.Model.ProductData>();
            string productIds = "0";
            productList.ToList().ForEach(p => { productIds = productIds + "," + p.Id; });
            // Order prices are loaded for this customer in one call, using the "0"-prefixed id
            // list.
            var list = GetProductOrderPriceList(manufacturersId, quarazoDataId, customerId, productIds);
            if (list != null && list.Count > 0)
            {
                // Returns items that cannot be ordered (IsOrder false) or that carry
                // IsAllowPriceName. These are the price-list objects, not the caller's instances.
                return list.Where(pp => pp.IsOrder == false || pp.IsAllowPriceName).ToList();
            }
            return checkList;
        }

        /// <summary>
        /// 检测订购数量是否超过起订量、限订量
        /// 1.该客户是否在允许的级别范围内订购
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="productList"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.ProductData> CheckProductOrderCount(Guid manufacturersId, Guid quarazoDataId, Guid customerId, IList<BraveRel.Model.ProductData> productList)
        {
            if (productList == null || productList.Count <= 0)
            {
                return new List<BraveRel.Model.ProductData>();
            }
            IList<BraveRel.Model.ProductData> checkList = new List<BraveRel.Model.ProductData>();
            string productIds = "0";
            productList.ToList().ForEach(p => { productIds = productIds + "," + p.Id; });
            var list = GetProductOrderPriceList(manufacturersId, quarazoDataId, customerId, productIds);
            if (list != null && list.Count > 0)
            {
                BraveRel.Model.ProductData productData = null;
                foreach (var product in list)
                {
                    // Each price entry is matched back to the caller's item to read the requested
                    // Count.
                    productData = productList.Where(p => p.Id == product.Id).FirstOrDefault();
                    if (productData != null && productData.Id > 0)
                    {
                        // A limit of 0 means no limit. With MinOrderCount 10 and Count 6, the item
                        // is flagged; with MaxOrderCount 0, the upper bound is ignored.
                        if ((product.MinOrderCount > 0 && productData.Count < product.MinOrderCount) || (product.MaxOrderCount > 0 && productData.Count > product.MaxOrderCount))
                        {
                            // The limits are copied onto the caller's own object, which is then
                            // returned, so the input items are changed in place.
                            productData.MinOrderCount = product.MinOrderCount;
                            productData.MaxOrderCount = product.MaxOrderCount;
                            checkList.Add(productData);
                        }
                    }
                }
            }
            return checkList;
        }

        /// <summary>
        /// 获取含规格的商品信息(分享专场使用)
        /// </summary>
        /// <returns></returns>
        public IList<BraveRel.Model.ProductData> GetMatchShareProductList(Guid manufacturersId, Guid affidataId,
                                                           Guid customerId, string productIds, int pageSize, int pageIndex)
        {
            #region 获取产品列表
            int recordCount = 0;
            string orderBy = "[OrderIndex] DESC,[CreateTime] DESC";

            StringBuilder sbWheres = new StringBuilder();
            sbWheres.Append("[Release]=1");
            if (string.IsNullOrEmpty(productIds))
            {
                // With no ids, "1=0" makes the query return nothing rather than every released
                // product.
                sbWheres.Append(" and 1=0");
            }
            else
            {
                // GetProductSelectIdStr produces the text placed after "in", built from
                // productIds.
                sbWheres.AppendFormat("and Id in {0}", Utility.GetProductSelectIdStr(productIds));

                #region 分销专属商品
                // The extra visibility filter applies only when the AccountBll check with 332
                // passes for this manufacturer.
                if (new AccountBll().ManufacturerCheckPower(manufacturersId, 332L, null))
                {
                    // Products of the manufacturer's own customer id are kept only if a
                    // VisibleItemId or VisibleCategoryProId is set; products from other customers
                    // are always kept.
                    sbWheres.AppendFormat(" AND (((VisibleItemId IS NOT NULL OR VisibleCategoryProId IS NOT NULL) AND [ProductCustomerId]='{0}') OR [ProductCustomerId]<>'{0}')", manufacturersId);
                }
                #endregion
            }

            IList<BraveRel.Model.ProductData> modelList = new List<BraveRel.Model.ProductData>();

            #region 权限
            // Supplier equal to distributor means self-operated goods, read through the normal
            // view; otherwise the agency view is used and limited to affidataId's products.
            if (manufacturersId == affidataId)
            {//自营商品

                // recordCount receives the total across all pages; it is later copied onto every
                // returned item.
                modelList = GetListFromView(manufacturersId, customerId, "", false, "", "", "", true, Guid.Empty, sbWheres.ToString(), orderBy, pageSize, pageIndex, out recordCount, false);
            }
            else
            {//分销/专属商品
                sbWheres.AppendFormat(" and [ManufacturersId]='{0}'",affidataId);
               modelList = GetListFromViewForAgency(affidataId, customerId, true, "", false, "", "", "", Guid.Empty, sbWheres.ToString(), orderBy, pageSize, pageIndex, out recordCount, false);
            }
            #endregion

            #endregion

            // The helper objects share _dbName, so every lookup below reads the same database as
            // the main query.
            SystemSettingBll systemSetBll = new SystemSettingBll(_dbName);
            UnitData unitBll = new UnitData(_dbName);
            ShoppingCartDataBll shoppingCarBll = new ShoppingCartDataBll(_dbName);
            ProductSpecDataBll productSpecBll = new ProductSpecDataBll(_dbName);
            AttachmentDataBll attachmentBll = new AttachmentDataBll(_dbName);

            if (modelList != null && modelList.Count > 0)
            {
                string priceName = systemSetBll.PriceName(affidataId);
                string productIdStr = string.Empty;
                string unitIdStr = string.Empty;
                // Builds comma lists in one pass: every product id, and a presell unit id only for
                // presell items.
                for (int i = 0; i < modelList.Count; i++)
                {
                    productIdStr += modelList[i].IdStr + ",";

                    if (modelList[i].IsSalesPresell)
                    {
                        unitIdStr += modelList[i].PresellUnitId + ",";
                    }
                }

                BraveRel.Model.UnitData unitData = null; List<BraveRel.Model.AttachmentData> LImage = null; List<BraveRel.Model.UnitData> unitList = null;
                if (!string.IsNullOrEmpty(unitIdStr))
                {
                    // The trailing comma is removed: "12,15," becomes "12,15". unitList is loaded
                    // only when at least one item is presell.
                    unitIdStr = unitIdStr.Substring(0, unitIdStr.Length - 1);
                    unitList = unitBll.GetModelList(string.Format(" Id in ({0})", unitIdStr));
                }

                if (!string.IsNullOrEmpty(productIdStr))
                {
                    productIdStr = productIdStr.Substring(0, productIdStr.Length - 1);
                }

                BraveRel.Model.ShoppingCartData shoppingCart = null;
                // All of this customer's cart rows for the page are loaded in one query and
                // matched in memory below.
                IList<BraveRel.Model.ShoppingCartData> shoppingCars = shoppingCarBll.GetModelList(string.Format(" customerId='{0}' and productId in ({1})", customerId, productIdStr));

                IList<BraveRel.Model.ProductData> productList = GetModelList(string.Format(" Id in ({0})", productIdStr));

                // Only released, matching images (IsMatch = 1) of the manufacturer are considered
                // for the page's products.
                LImage = attachmentBll.GetModelList(string.Format(" [Release]=1 AND [ManufacturersId]='{0}' and [ItemId] in ({1}) and [IsMatch] = 1", manufacturersId, productIdStr));

                for (int i = 0; i < modelList.Count; i++)
                {
                    // An empty ProductCustomerId falls back to ManufacturersId, and CustomerId is
                    // then given the same resolved value.
                    modelList[i].ProductCustomerId = modelList[i].ProductCustomerId == Guid.Empty ? modelList[i].ManufacturersId : modelList[i].ProductCustomerId;
                    modelList[i].CustomerId = modelList[i].ProductCustomerId == Guid.Empty ? modelList[i].ManufacturersId : modelList[i].ProductCustomerId;

                    modelList[i].RecordCount = recordCount;
                    modelList[i].PriceName = priceName;
                    // The first matching image wins; with none, SaveName falls back to the
                    // product's own ImgName.
                    BraveRel.Model.AttachmentData LImageResult = LImage != null && LImage.Count > 0 ? LImage.Where(a => a.ItemId == modelList[i].Id).FirstOrDefault() : null;
                    if (LImageResult != null)
                    {
                        modelList[i].SaveName = LImageResult.SaveName;
                    }
                    else
                    {
                        modelList[i].SaveName = modelList[i].ImgName;
                    }

                    if (modelList[i].SpecCount <= 1)
                    {
                        if (shoppingCars != null && shoppingCars.Count > 0)
                        {
                            shoppingCart = shoppingCars.Where(a => a.ProductId == long.Parse(modelList[i].IdStr)).FirstOrDefault();
                            if (shoppingCart != null)
                            {
                                // CartCount takes UnitCount unless Count is 0: Count 3 with
                                // UnitCount 36 gives 36, and Count 0 gives 0.
                                modelList[i].CartCount = shoppingCart.Count == 0 ? shoppingCart.Count : shoppingCart.UnitCount;
                            }
                        }
                    }
                    else
                    {
                        if (shoppingCars != null && shoppingCars.Count > 0)
                        {
                            shoppingCart = shoppingCars.Where(a => a.ProductId == long.Parse(modelList[i].IdStr)).FirstOrDefault();
                        }

                        if (shoppingCart != null)
                        {
                            modelList[i].CartCount = shoppingCart.Count == 0 ? shoppingCart.Count : shoppingCart.UnitCount;
                        }
                    }

                    // unitData is reset for each item so a previous item's unit cannot leak into
                    // this one.
                    unitData = null;
                    if (modelList[i].IsSalesPresell)
                    {
                        // unitList was loaded because this item's PresellUnitId was added to
                        // unitIdStr above.
                        unitData = unitList.Where(s => s.Id == modelList[i].PresellUnitId).FirstOrDefault();

                        // A presell item shows PresellPrice as its old order price, turns off the
                        // price-name display and is labelled "预售" (presale).
                        modelList[i].OldOrderPrice = modelList[i].PresellPrice;
                        modelList[i].IsAllowPriceName = false;
                        modelList[i].UnitName = unitData != null ? unitData.Name : string.Empty;
                        modelList[i].PromotionName = "预售";
                    }
                }
            }

            // Returns the page with display fields filled in; an empty page skips all enrichment.
            return modelList;
        }
    }
}
