/*
 * Business logic for supplier products. It reads lists and spec data, checks product codes, saves
 * and edits products, and audits them. It changes put-away, label, category, brand and weight
 * fields in bulk, and checks whether supplier products may be converted to the manufacturer side.
 * Most methods forward to SupplierProductDal or to the base SupplierProduct members; the others
 * build SQL condition or SET strings, passing free text through EscapeSqlLiteral and
 * comma-separated id lists through JoinIds first. _dbName is set by the constructor and handed to
 * every helper BLL or DAL created inside the methods, so they all use one connection identifier.
 * AuditProduct reads product cost prices before the audit call and later hands them to
 * AddAuditPriceRecord for comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using System.Data;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Data.SqlClient;
using System.Collections;
using BraveRel.DAL;
using System.Transactions;

namespace BraveRel.BLL
{
    /// <summary>
    /// 厂家管理相关逻辑
    /// </summary>
    public class SupplierProductBll : SupplierProduct
    {
        /// <summary>
        /// 数据库，用于区分是否缓存，用数据库名作主键区分缓存key
        /// </summary>
        string _dbName;
        /// <summary>
        /// 厂家商品
        /// </summary>
        BraveRel.DAL.SupplierProductDal supProductDal;
        /// <summary>
        /// 商品处理逻辑
        /// </summary>
        ProductDataBll productBll;
        /// <summary>
        /// 商品规格名称定义
        /// </summary>
        ProductSpecDataBll specDataBll;
        /// <summary>
        /// 附件处理逻辑
        /// </summary>
        AttachmentDataBll attachmentBll;
        /// <summary>
        /// 初始新建对象用
        /// </summary>
        public SupplierProductBll()
        {
            // The parameterless constructor keeps _dbName empty and builds the DAL with its own
            // parameterless constructor; helper objects created later in the methods receive this
            // same _dbName.
            _dbName = "";
            supProductDal = new DAL.SupplierProductDal();
        }
        /// <summary>
        /// 转销实例化
        /// </summary>
        /// <param name="dbName">数据库连接标识</param>
        public SupplierProductBll(string dbName)
            : base(dbName)
        {
            // The base class and the DAL both get the same dbName, and _dbName keeps it for the
            // helper BLL and DAL objects that the methods create on demand.
            _dbName = dbName;
            supProductDal = new DAL.SupplierProductDal(dbName);
        }

        /// <summary>
        /// 得到商品列表（分页）
        /// </summary>
        public IList<Model.SupplierProduct> GetProductList(Guid quarazoDataId, Guid supplierId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            // Starts as an empty list so callers get an empty list, not null, when the DAL returns
            // no table.
            IList<Model.SupplierProduct> list = new List<Model.SupplierProduct>();

            // Counts is whatever the DAL writes to its out parameter; this method does not change
            // it.
            DataTable dt = supProductDal.GetProductList(quarazoDataId, supplierId, wheres, orderBy, pageSize, pageIndex, out Counts);

            if (dt != null)
            {
                list = dt.DataTableToList<Model.SupplierProduct>();
            }

            return list;

        }

        /// <summary>
        /// affidataIds reaches the DAL as given, and a null or row-less table yields an empty list.
        /// </summary>
        public IList<Model.SupplierProduct> GetProductSpecCountList(string affidataIds)
        {
            IList<Model.SupplierProduct> list = new List<Model.SupplierProduct>();

            DataTable dt = supProductDal.GetProductSpecCountList(affidataIds);

            if (dt != null && dt.Rows.Count > 0)
            {
                list = dt.DataTableToList<Model.SupplierProduct>();
            }

            return list;
        }

        /// <summary>
        /// 检查一个合作伙伴下，商品重复度,true为ok，false为重复
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="productId"></param>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public bool CheckProductCode(Guid manuId, long productId, string productCode)
        {
            // The product-data logic is created per call with the same connection identifier and
            // is used only for the second half of the check below.
            productBll = new ProductDataBll(_dbName);
            
            // Matches released supplier products with the same code under this manufacturer; the
            // code is quote-escaped and the Guid is written in its standard text form.
            string wheres = string.Format("[ProductCode]='{0}' AND [ManufacturersId]='{1}' AND [Release]=1", EscapeSqlLiteral(productCode), manuId);

            // For an existing product (id above zero) its own row is excluded, so re-saving a
            // product under its unchanged code is not a duplicate; for a new product (id 0) every
            // row counts.
            if (productId > 0)
            {
                wheres += string.Format(" and [Id]<>{0}", productId);
            }

            // A clash in the supplier product table returns false at once; only when that table is
            // clear is the product-data table checked, so true means the code is free in both.
            if (supProductDal.Exists(wheres))
            {
                return false;
            }

            if (!productBll.CheckProductCode(manuId, productId, productCode))
            {
                return false;
            }

            return true;
        }

        //保存厂家商品
        public string Insert(Guid manufacturersId, Guid QuarazoDataId, Model.SupplierProduct item, List<Model.SupplierProductCustomItemData> customItemList, Dictionary<string, Model.ProductSpecName> specNameList, Dictionary<string, Dictionary<string, Model.ProductSpecValue>> specValueList, IList<ProductSpec> productspeclist, bool addSearchImage = false)
        {
            // Insert, Update and Save pass their arguments straight to SupplierProductDal and
            // return its result unchanged.
            return supProductDal.Insert(manufacturersId, QuarazoDataId, item, customItemList, specNameList, specValueList, productspeclist, addSearchImage);
        }

        /// <summary>
        /// 编辑厂家商品信息。失败返回失败原因
        /// </summary>
        public string Update(Guid manufacturersId, Guid quarazoDataId, string userAccount, Model.SupplierProduct item, List<Model.SupplierProductCustomItemData> customItemList, ProductSpec productspec, bool addSearchImage = false)
        {
            return supProductDal.Update(manufacturersId, quarazoDataId, userAccount, item, customItemList, productspec, addSearchImage);
        }

        /// <summary>
        /// 保存编辑厂家商品时的商品规格
        /// </summary>
        /// <param name="item"></param>
        /// <param name="specList"></param>
        /// <returns></returns>
        public bool Save(Model.SupplierProduct item, List<Model.ProductSpecData> specList)
        {
            return supProductDal.Save(item, specList);
        }
        
        
        /// <summary>
        /// 厂家商品删除验证及删除
        /// </summary>
        /// <param name="productId">商品Id</param>
        /// <param name="manuId">供应商Id</param>
        /// <returns></returns>
        public ReturnData CheckAndDelete(long productId, Guid manuId)
        {
            // Filled by CheckDeleteProduct through its out parameter; any non-empty value means
            // the product is referenced and deletion is refused before anything is removed.
            string order_pro_mid_ids = "";
            ProductDataDal productDataDal = new ProductDataDal(_dbName);
            Order_product_mid order_Product = new Order_product_mid(_dbName);
            ReturnData data = new ReturnData();

            productDataDal.CheckDeleteProduct(productId, out order_pro_mid_ids);

            if (!string.IsNullOrEmpty(order_pro_mid_ids))
            {
                data.Message = "厂家正在使用该商品，不可删除";
                return data;
            }

            // Reached only when no reference was found; Result comes from DeleteWithSeries, and a
            // false result also gets a failure message.
            data.Result = supProductDal.DeleteWithSeries(productId, manuId);
            if (!data.Result)
            {
                data.Message = "删除失败";
                return data;
            }

            return data;
        }

        /// <summary>
        /// 通知厂家审核商品，修改发布状态为已发布,添加通知消息
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool NotifyManuToCheck(string ids, string account, Guid supplierId, Guid affidataId, Guid targetId, int notifyType = 0, bool isAddNotice = true)
        {
            SupplierBll supBll = new SupplierBll(_dbName);
            BillNoticeBll billNoticeBll = new BillNoticeBll(_dbName);

            // ids is normalised to a plain numeric comma list before it is used both in the DAL
            // call and in the IN condition below.
            ids = JoinIds(ids);
            bool result = supProductDal.NotifyManuToCheck(ids, account, affidataId, notifyType);

            // The notice is added only when the DAL update succeeded and isAddNotice is true, and
            // only if the supplier record is found; either way the method returns the DAL result.
            if (result && isAddNotice)//添加消息
            {
                Model.Supplier m_Supplier = supBll.GetModel(supplierId);
                if (m_Supplier != null)
                {
                    string jsonContent = "";
                    string sms = string.Format("{0}供应商提交了商品审核，快去处理吧~", m_Supplier.SupplierName);

                    // jsonContent carries the number of the given products still at IsPutAway=0,
                    // e.g. ids 5,7,9 with two of them not put away give "2"; with none it stays
                    // empty.
                    List<Model.SupplierProduct> m_Products = GetModelList(string.Format("Id IN ({0}) AND IsPutAway=0", ids));
                    if (m_Products != null && m_Products.Count > 0)
                    {
                        jsonContent = m_Products.Count.ToString();
                    }

                    // The same sms text is passed for both message arguments, together with the
                    // SMSToManufacturersCheckProduct key and the product count.
                    billNoticeBll.AddNotice(affidataId, supplierId, targetId, 0, false, "SMSToManufacturersCheckProduct", sms, sms, jsonContent);
                }
            }
            return result;
        }

        /// <summary>
        /// 修改供应商商品上下架
        /// </summary>
        /// <returns></returns>
        public bool UpdatePutaway(Guid manufacturersId, Guid QuarazoDataId, string ids, bool action)
        {
            // Leading and trailing commas are trimmed and the list is normalised by JoinIds, e.g.
            // ",3, 4," becomes "3,4".
            string wheres = string.Format("Id IN ({0})", JoinIds(ids.Trim(new char[] { ',' })));

            // Every put-away change also marks the rows as published and audited; action true
            // writes 1 and false writes 0, and the write goes through the base class Update(set,
            // where).
            string updateinfo = string.Format("NotifyState='{0}',AuditState='{1}',IsPutaway='{2}'", (int)NotifyState.已发布, (int)BraveRel.Model.Supplier.ReviewState.已审核, action ? 1 : 0);

            return Update(updateinfo, wheres);
        }
        /// <summary>
        /// 获取厂家商品规格数据
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public List<Model.ProductSpecData> GetListFromView(string wheres, string orderby = "")
        {
            // wheres and orderby reach the DAL unchanged, and every view row is mapped to
            // ProductSpecData.
            DataTable dataTable = supProductDal.GetListFromView(wheres, orderby);

            return dataTable.DataTableToList<Model.ProductSpecData>().ToList();
        }

        /// <summary>
        /// 验证规格新增是否可行
        /// </summary>
        /// <param name="groupList"></param>
        /// <returns></returns>
        public bool CheckSpecForAddSpec(List<NameValueGroup> groupList, string affiliationId)
        {
            // Each group is looked up in the spec data of one affiliation, and the loop stops at
            // the first name/value pair that is not found.
            specDataBll = new ProductSpecDataBll(_dbName);
            string where = "[AffiliationId]='" + EscapeSqlLiteral(affiliationId) + "'";
            for (int i = 0; i < groupList.Count(); i++)
            {
                // The group name is converted with TransInt64 and written unquoted as specNameId,
                // while the value is quote-escaped; e.g. name "12" and value "Red" look for
                // specNameId 12 with Value 'Red'.
                if (!specDataBll.Exists(where + "AND ([specNameId]=" + groupList[i].Name.ToString().TransInt64() + " AND [Value]='" + EscapeSqlLiteral(Convert.ToString(groupList[i].Value)) + "')"))
                {
                    return false;
                }
            }

            // Reached only when every pair exists, which includes an empty group list.
            return true;
        }

        /// <summary>
        /// 获取新增规格的SpecValueId
        /// </summary>
        /// <param name="specNameId"></param>
        /// <param name="specValue"></param>
        /// <returns></returns>
        public long GetValueIdForAddSpec(string specNameId, string specValue)
        {
            // The spec name id is converted with TransInt64 and the value quote-escaped before
            // both are placed in the query.
            string sql = string.Format("SELECT [specValueId] FROM ProductSpecData WHERE [specNameId]={0} AND [Value]='{1}'", specNameId.TransInt64(), EscapeSqlLiteral(specValue));
            DataSet ds = supProductDal.Query(sql);


            // With a match the first row's specValueId is returned; with no row the result is 0,
            // which signals that nothing matched.
            if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["specValueId"].ToString().TransInt64();
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// 修改厂家商品首图字段
        /// </summary>
        /// <returns></returns>
        public bool UpdateProductFristImg(long productId, string imghash = "")
        {
            attachmentBll = new AttachmentDataBll(_dbName);

            // Takes the released product-image attachment with the smallest OrderIndex as the
            // first image.
            Model.AttachmentData m_Attachment = attachmentBll.GetModelList(string.Format("[ItemId]={0} AND [Category]={1} AND [Release]=1", productId, (int)AttachmentCategory.ProductImage)).OrderBy(a => a.OrderIndex).FirstOrDefault();
            if (m_Attachment != null)
            {
                // A non-blank imghash is stored together with the file name; a blank one leaves
                // ImgHash untouched and updates ImgName only.
                if (!string.IsNullOrEmpty(imghash.Trim()))
                {
                    return supProductDal.Update(string.Format("[ImgName]='{0}',ImgHash='{1}'", EscapeSqlLiteral(m_Attachment.SaveName), EscapeSqlLiteral(imghash)), string.Format("[Id]={0}", productId));
                }
                else
                {
                    return supProductDal.Update(string.Format("[ImgName]='{0}'", EscapeSqlLiteral(m_Attachment.SaveName)), string.Format("[Id]={0}", productId));
                }
            }

            // No image attachment means nothing to update, and the method still reports success.
            return true;
        }

        /// <summary>
        /// 审核商品
        /// </summary>
        /// <param name="productIdList"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="userAccount"></param>
        /// <param name="auditRemark"></param>
        /// <param name="isPutaway"></param>
        /// <param name="isBathPushAll"></param>
        /// <param name="isAuto"></param>
        /// <returns></returns>
        public bool AuditProduct(List<long> productIdList, Guid manufacturersId, Guid quarazoDataId, string userAccount, string auditRemark, bool isPutaway, bool isBathPushAll, bool isAuto = false)
        {
            productBll = new ProductDataBll(_dbName);
            // Cost prices are read before the audit runs, so proList holds the values from before
            // supProductDal.AuditProduct; these are the old prices compared in
            // AddAuditPriceRecord.
            IList<Model.ProductData> proList = productBll.GetList(productIdList.Count, "Id,CostPrice", "Id IN (" + string.Join(",", productIdList) + ")", "Id").DataTableToList<Model.ProductData>();

            bool _result = supProductDal.AuditProduct(productIdList, manufacturersId, quarazoDataId, userAccount, auditRemark, isPutaway, isBathPushAll);

            //商品上架成功，并没有被“驳回”、“自动拒接”处理时产生的价格记录。
            if (_result && isPutaway && proList.Count > 0)
            {
                // The return value of AddAuditPriceRecord is not checked, so a failure there does
                // not change _result.
                AddAuditPriceRecord(proList, manufacturersId, quarazoDataId, userAccount);
            }

            //发送审核模板消息
            if (_result && !isAuto)
            {
                // Automatic audits send no template message; a manual audit sends one after
                // success, with the put-away flag and the remark.
                new WXTemplateBll(_dbName).AuditProductSendTemplateMsg_Supplier(manufacturersId, quarazoDataId, productIdList, isPutaway, auditRemark);
            }

            return _result;
        }

        /// <summary>
        /// 审核商品，添加价格记录
        /// </summary>
        /// <param name="proList"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public bool AddAuditPriceRecord(IList<Model.ProductData> proList, Guid manufacturersId, Guid quarazoDataId, string userAccount)
        {
            // Starts true, so an empty supplier product list leaves the result true with no
            // records written.
            bool _result = true;
            SupplierBll supBll = new SupplierBll(_dbName);
            ProductPriceRecordDal priceRecordDal = new ProductPriceRecordDal(_dbName);

            try
            {
                // Loads Id, CustomerId, CostPrice and NotifyTime of the supplier products with the
                // same ids as proList through the base GetList.
                IList<Model.SupplierProduct> supList = GetList(proList.Count, "Id,CustomerId,CostPrice,NotifyTime", "Id IN (" + string.Join(",", proList.Select(t => t.Id)) + ")", "Id").DataTableToList<Model.SupplierProduct>();
                if (proList != null && supList != null && supList.Count > 0)
                {
                    // All suppliers referenced by those products are fetched in one query, with
                    // each CustomerId quoted in the IN list.
                    List<Model.Supplier> m_SupList = supBll.GetModelList("Id IN ('" + string.Join("','", supList.Select(t => t.CustomerId)) + "')");
                    IList<Model.ProductPriceRecord> priceRecordList = new List<Model.ProductPriceRecord>();
                    Model.ProductPriceRecord priceRecord = null;

                    foreach (var supPro in supList)
                    {
                        Model.Supplier m_Supplier = m_SupList.FirstOrDefault(t => t.Id == supPro.CustomerId);
                        if (m_Supplier != null)
                        {
                            // userAccount is overwritten with the supplier name and not reset per
                            // item, so an item whose supplier is not found keeps the previous
                            // item's name as creator.
                            userAccount = m_Supplier.SupplierName;
                        }
                        Model.ProductData proData = proList.FirstOrDefault(t => t.Id == supPro.Id);
                        // A record is made only when prices differ: product cost 8.00 and supplier
                        // cost 9.50 give OldPrice 8.00 and NewPrice 9.50, while equal prices add
                        // nothing.
                        if (proData != null && proData.CostPrice != supPro.CostPrice)
                        {
                            priceRecord = new Model.ProductPriceRecord();
                            priceRecord.Id = Guid.NewGuid();
                            priceRecord.ManufacturersId = manufacturersId;
                            priceRecord.CustomerId = quarazoDataId;
                            priceRecord.ProductId = proData.Id;
                            priceRecord.Type = (int)ProductPriceQueryType.厂商;
                            priceRecord.OperationType = (int)ProductPriceOperationType.厂商商品转厂家健;
                            priceRecord.UpdateType = (int)ProductPriceUpdateType.修改;
                            priceRecord.OldPrice = proData.CostPrice;
                            priceRecord.NewPrice = supPro.CostPrice;
                            // The creation time is taken from the supplier product's NotifyTime,
                            // while EffectTime is now and the record starts in the
                            // not-yet-effective state.
                            priceRecord.CreateTime = supPro.NotifyTime;
                            priceRecord.Creater = userAccount;
                            priceRecord.EffectTime = DateTime.Now;
                            priceRecord.EffectState = (int)ProductPriceEffectState.未生效;
                            priceRecordList.Add(priceRecord);
                        }
                    }
                    // All records share CustomerId quarazoDataId, so the sort orders them by
                    // ProductId in practice.
                    _result = priceRecordDal.Add(priceRecordList.OrderBy(l => l.CustomerId).ThenBy(l => l.ProductId).ToList(), null);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged through ExceptionHandler and turned into false instead
                // of reaching the caller.
                _result = false;
                ExceptionHandler.HandleException(ex);
            }
            return _result;
        }

        /// <summary>
        /// 批量供应商转厂家
        /// </summary>
        /// <param name="productIdList"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="supplierId"></param>
        /// <param name="userAccount"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public bool BatchConvertSupplier(List<long> productIdList, Guid manufacturersId, Guid supplierId, string userAccount, long productId = 0)
        {
            // Forwards the optional productId, which defaults to 0.
            return supProductDal.BatchConvertSupplier(productIdList, manufacturersId, supplierId, userAccount, productId);
        }
        /// <summary>
        /// A call with exactly four arguments binds to this overload, not the one above, because C#
        /// prefers a candidate that needs no default parameter values.
        /// </summary>
        public bool BatchConvertSupplier(List<long> proIdList, Guid manufacturersId, Guid supplierId, string userAccount)
        {
            return supProductDal.BatchConvertSupplier(proIdList, manufacturersId, supplierId, userAccount);
        }

        /// <summary>
        /// 同步供应商商品价格
        /// </summary>
        /// <param name="times"></param>
        /// <returns></returns>
        public bool UpdateSystemSetitngMarketprice(decimal times)
        {
            // Sets Marketprice to CostPrice times the factor, rounded to two decimals, on every
            // row, since 1=1 matches all; e.g. factor 1.5 and CostPrice 10.00 give 15.00.
            return supProductDal.Update(string.Format("Marketprice=Round(CostPrice*{0},2)", times), "1=1");
        }

        /// <summary>
        /// 供应商商品转厂家商品
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public string SaveToProductData(Guid manufacturersId, Guid quarazoDataId, string userAccount, Model.ProductData item, List<Model.ProductCustomItemData> customItemList, ProductSpec productspec, bool addSearchImage = false)
        {
            return supProductDal.SaveToProductData(manufacturersId, quarazoDataId, userAccount, item, customItemList, productspec, addSearchImage);
        }

        /// <summary>
        /// 供应商批量更新商品指定信息
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="isPutaway"></param>
        /// <param name="labelId"></param>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public bool UpdateSupplierProductInfo(string ids, int isPutaway, long labelId, string categoryId)
        {
            // An empty ids string returns false without any update.
            if (ids.Length > 0)
            {
                string wheres = string.Format("Id IN ({0})", JoinIds(ids));

                string updateinfo = "";
                // Only one field changes per call, chosen in this order: a non-negative isPutaway,
                // then a labelId above zero, then a non-empty categoryId; with none of them the
                // method returns false.
                if (isPutaway >= 0)
                {
                    updateinfo = string.Format("isPutaway={0} ", isPutaway, 0);
                }
                else if (labelId > 0)
                {
                    updateinfo = "labelId=" + labelId;
                }
                else if (categoryId.Length > 0)
                {
                    // The full category list goes to MultipleCategoryId and its first entry to
                    // CategoryId, e.g. "12,30" stores '12,30' and 12.
                    updateinfo = string.Format("MultipleCategoryId='{0}',CategoryId={1}", EscapeSqlLiteral(categoryId), categoryId.Split(',')[0].TransInt64());
                }
                else
                {
                    return false;
                }

                return Update(updateinfo, wheres);
            }
            return false;
        }

        /// <summary>
        /// 修改供应商商品-所属品牌
        /// </summary>
        /// <param name="ids">更新的商品Id</param>
        /// <param name="brandId">更新的品牌Id</param>
        /// <returns></returns>
        public bool UpdateSupplierProductBrandId(string ids, long brandId)
        {
            // Both a non-empty id list and a positive brand id are required; otherwise nothing is
            // written and false is returned.
            if (ids.Length > 0 && brandId > 0)
            {
                string wheres = string.Format("Id IN ({0})", JoinIds(ids));

                string updateinfo = "[BrandId]=" + brandId;

                return Update(updateinfo, wheres);
            }
            return false;
        }

        /// <summary>
        /// 修改供应商商品权重
        /// </summary>
        /// <param name="ids">更新的商品Id(如“1,2,3,4,5”)</param>
        /// <param name="OrderIndex">权重值</param>
        /// <returns></returns>
        public bool UpdateSupplierProductOrderIndex(string ids, int OrderIndex)
        {
            if (ids.Length > 0)
            {
                string wheres = string.Format("Id IN ({0})", JoinIds(ids));

                // OrderIndex is written as given, so zero and negative weights are stored as well.
                string updateinfo = string.Format("[OrderIndex] = {0}", OrderIndex);

                return Update(updateinfo, wheres);
            }
            return false;
        }

        /// <summary>
        /// 转换商品-从供应商到厂家
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public bool ConvertSupplierToManu(Model.ProductData product)
        {
            return supProductDal.ConvertSupplierToManu(product);
        }

        /// <summary>
        /// 查询已上架的厂家商品总数
        /// </summary>
        /// <returns></returns>
        public int GetPutawayProductCount()
        {
            return supProductDal.GetPutawayProductCount();
        }

        /// <summary>
        /// 获取供应商商品
        /// </summary>
        /// <param name="quarazoDataId">分销商Id</param>
        /// <param name="brandids">品牌Id集合</param>
        /// <param name="labelids">标签Id集合</param>
        /// <param name="categoryIds">类目Id集合</param>
        /// <param name="isPutaway">是否上架</param>
        /// <param name="orderBy">排序方式</param>
        /// <returns></returns>
        public DataTable GetProductOutputDataTable(Guid quarazoDataId, string brandids, string labelids, string categoryIds, int isPutaway, string orderBy)
        {
            return supProductDal.GetProductOutputDataTable(quarazoDataId, brandids, labelids, categoryIds, isPutaway, orderBy);
        }

        /// <summary>
        /// 根据条件获取商品编码
        /// </summary>
        /// <returns></returns>
        public List<Model.SupplierProduct> GetProductCode()
        {
            return supProductDal.GetProductCode();
        }

        /// <summary>
        /// 根据条件获取商品信息
        /// </summary>
        /// <param name="QuarazoDataId">操作用户ID</param>
        /// <param name="productCode">商品编码</param>
        /// <param name="productName">商品名称</param>
        /// <returns></returns>
        public DataSet GetProductByParams(string productCode, string productName, Guid QuarazoDataId)
        {
            return supProductDal.GetProductByParams(productCode, productName, QuarazoDataId);
        }

        /// <summary>
        /// 保存供应商商品-根据导入保存
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool SaveData(DataSet ds)
        {
            return supProductDal.SaveData(ds);
        }

        /// <summary>
        /// 检查转厂家
        /// </summary>
        /// <param name="productIdList"></param>
        /// <returns></returns>
        public ReturnData CheckConvertSupplier(List<long> productIdList)
        {
            // Starts as success and turns to failure only when an open order is found or an
            // exception occurs.
            ReturnData rd = new ReturnData { Result = true, Message = "成功" };
            SupplierOrderBll supomBll = new SupplierOrderBll(_dbName);
            SupplierOrderDetail supomdBll = new SupplierOrderDetail(this._dbName);
            try
            {

                // Widens the given ids to every supplier product that shares an AffiliationId with
                // one of them, so all related products are checked together.
                List<Model.SupplierProduct> model = this.GetModelList(" AffiliationId IN (SELECT AffiliationId FROM SupplierProduct WHERE Id IN (" + string.Join(",", productIdList) + "))");
                if (model != null && model.Count > 0)
                {

                    string wheres = " ProductId IN (" + string.Join(",", model.Select(t => t.Id)) + ") ";
                    // An order detail blocks the change when its order is not a delivery order and
                    // its FeedbackState is neither 已录入 nor 订单取消.
                    wheres += string.Format(" AND EXISTS (SELECT 1 FROM SupplierOrder WHERE IsDeliverOrder=0 AND Id=SupplierOrderId AND (FeedbackState!={0} AND FeedbackState!={1}))", (int)BraveRel.Model.Supplier.FeedbackState.已录入, (int)BraveRel.Model.Supplier.FeedbackState.订单取消);
                    string m_msg = "";
                    List<Model.SupplierOrderDetail> supOrderDetail = supomdBll.GetModelList(wheres);
                    if (supOrderDetail != null && supOrderDetail.Count > 0)
                    {
                        // Each blocked product is named once by its code, e.g. codes A01 and B02
                        // give "【A01】，【B02】，" followed by the fixed message.
                        foreach (var groupItem in supOrderDetail.GroupBy(t => t.ProductId))
                        {
                            Model.SupplierProduct m_Product = model.FirstOrDefault(t => t.Id == groupItem.Key);
                            if (m_Product != null)
                            {
                                m_msg += "【" + m_Product.ProductCode + "】，";
                            }
                        }
                        m_msg += "有尚未处理完成的订单，不能更改所属的供应商";
                        rd.Result = false;
                        rd.Message = m_msg;

                    }
                }
                // The widened product list is returned in ReturnObj whether or not the check
                // passed; an exception thrown earlier leaves it unset here.
                rd.ReturnObj = model;

            }
            catch (Exception ex)
            {
                // Any exception yields Result false with the message 失败, after logging.
                rd.Result = false;
                rd.Message = "失败";
                ExceptionHandler.HandleException(ex);
            }
            return rd;
        }

        /// <summary>
        /// 转厂家时 初始化其他关联资料库存
        /// </summary>
        /// <param name="productIdList"></param>
        public void InitStockAfterConvertSupplier(List<long> productIdList)
        {
            SupplierStockBll supstockBll = new SupplierStockBll(this._dbName);
            try
            {
                ProductDataBll productBll = new ProductDataBll(this._dbName);
                // Expands the ids to every product data row that shares an AffiliationId with one
                // of them.
                List<Model.ProductData> model = productBll.GetModelList(" AffiliationId IN (SELECT AffiliationId FROM ProductData WHERE Id IN (" + string.Join(",", productIdList) + "))");
                foreach (var productItem in model)
                {
                    // For each product, FactQty is set to zero on stock rows of every customer
                    // other than the product's own SupplierId; the supplier's own row is left as
                    // it is.
                    supstockBll.Update("FactQty=0", string.Format("ProductId={0} AND CustomerId!='{1}'", productItem.Id, productItem.SupplierId));
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, this method does not undo updates already
                // made for earlier products, and callers get no failure signal.
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 文本值转为SQL字符串字面量内容（单引号加倍）
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the text can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 逗号分隔的Id列表规范为数值列表
        /// </summary>
        private static string JoinIds(string ids)
        {
            // A null id list returns an empty string.
            if (ids == null)
            {
                return "";
            }
            // Splits on commas, drops empty entries, trims each piece and converts it with
            // TransInt64 before rejoining, e.g. "1, 2,,3" becomes "1,2,3".
            return string.Join(",", ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim().TransInt64()));
        }
    }
}
