/*
 * Reads and writes supplier SKUs in SupplierProduct along with their spec names, spec values,
 * per-SKU spec links, custom attributes and attachment ordering. It also copies SKUs into, or
 * detaches them from, the manufacturer's ProductData side with its category, level-price and
 * customer-price rows. Multi-row writes open their own connection and transaction, create helper
 * DAL objects from the stored database name, pass the transaction into each write, and roll back
 * as soon as a step reports failure or throws. Listing, auditing, export and batch conversion are
 * handed to stored procedures. GetProductByParams loads a four-table DataSet that SaveData later
 * writes back in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model.Enum;
using BraveRel.Model;
using BraveRel.DAL;

namespace BraveRel.DAL
{
    /// <summary>
    /// 供应商-商品(SKU)(SPU)
    /// 摘要:数据访问类:SupplierProduct，参考系统中ProductDataDal;
    /// </summary>
    public class SupplierProductDal : SupplierProduct
    {
        #region 构造器
        /// <summary>
        /// Database name handed to every helper DAL this class constructs, so they work against the
        /// same database as the base class; the parameterless constructor leaves it empty.
        /// </summary>
        private string _dbName = "";
        /// <summary>
        /// Each method that uses one of these helper fields assigns it a fresh instance at its
        /// start, so their values carry nothing between calls; because they are instance state,
        /// overlapping calls on one object reassign the same fields.
        /// </summary>
        private AttachmentDataDal attachmentdal;
        private SupplierProductCustomItemDataDal pCustomItemDal;
        private ProductSpecData productSpecDal;
        private ProductSpecName specNameDal;
        private ProductSpecValue specValueDal;
        private ProductSpecDataDal specDataDal;
        private ProductPriceRecordDal propriceRecordDal;
        private ProductDataDal productDal;
        private SystemSettingDal systemDal;
        private Product_level_midDal plmidDal;
        private SupplierProductRecord supProductRecordDal;
        private MultiLevelProductNoPutawayDal multilproductputawayDal;

        /// <summary>
        /// 构造器
        /// </summary>
        public SupplierProductDal() { _dbName = ""; }

        /// <summary>
        /// 构造器带参数
        /// </summary>
        public SupplierProductDal(string dbname)
            : base(dbname)
        {
            _dbName = dbname;
        }
        #endregion

        #region 根据条件获取列表
        /// <summary>
        /// 根据条件获取列表
        /// </summary>
        /// <param name="quarazoDataId">厂家组织Id</param>
        /// <param name="supplierId">供应商Id</param>
        /// <param name="wheres">wheres</param>
        /// <param name="orderBy">orderBy</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="Counts">Counts</param>
        public DataTable GetProductList(Guid quarazoDataId, Guid supplierId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Runs Proc_Supplier_Product, which receives filter, sort and paging values as strings
            // and reports the total row count through the @Counts output parameter; the first
            // table of the result is the requested page. On any exception the error goes to
            // ExceptionHandler, Counts is 0 and null is returned, so callers must check for null
            // before reading rows.
            try
            {
                // Only the where text goes through SQLHelper.whereSQLFilterKeyWord here; orderBy
                // reaches the procedure as given.
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                Counts = 0;
                SqlParameter[] Para = 
                 { 
                         new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                         new SqlParameter("@SupplierId", SqlDbType.VarChar,100),
                         new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                         new SqlParameter("@OrderByFld",SqlDbType.VarChar,1000000),
                         new SqlParameter("@pageSize", SqlDbType.VarChar,50),                         
                         new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
                        new SqlParameter("@Counts", SqlDbType.Int)
                 };
                // An empty organisation Guid is sent as an empty string, while the supplier Guid
                // is always sent in its text form, even when empty.
                Para[0].Value = (System.Guid.Empty == quarazoDataId ? "" : quarazoDataId.ToString());
                Para[1].Value = supplierId.ToString();
                Para[2].Value = wheres;
                Para[3].Value = orderBy;
                // pageSize and pageIndex are ints but the parameters are declared VarChar, so
                // ADO.NET sends their text form, for example 20 and 3.
                Para[4].Value = pageSize;
                Para[5].Value = pageIndex;
                // Only @Counts is marked as output; RunProcedure's out argument is what fills
                // Counts for the caller.
                Para[6].Direction = ParameterDirection.Output;
                return RunProcedure("Proc_Supplier_Product", Para, "ds", out Counts).Tables[0];

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion

        #region 获取商品(SKU/SPU)规格(数量统计)
        /// <summary>
        /// 获取商品(SKU/SPU)规格(数量统计)
        /// </summary>
        /// <param name="affidataIds">多个厂家商品属性集Id(逗号隔开的Id，结果是顺序生成的)</param>
        /// <returns>商品(SKU/SPU)规格列表</returns>
        public DataTable GetProductSpecCountList(string affidataIds)
        {
            // Counts SupplierProduct rows per AffiliationId for the given ids, giving one row per
            // id that has at least one SKU; ids with no SKU rows simply do not appear in the
            // result.
            try
            {
                // Each single quote in the id text is doubled before the ids are spliced into the
                // statement, so a quote inside an id stays part of its literal; a null argument
                // stays null.
                string safeIds = affidataIds == null ? null : affidataIds.Replace("'", "''");
                // The split-and-replace result is wrapped in outer quotes to form the quoted IN
                // list; if each comma becomes quote-comma-quote, the text a,b turns into 'a','b'.
                string _innerids = "'" + Utility.ReplacesSplitString(safeIds, ',', "','") + "'";
                string strSql = "select AffiliationId,count(*) as SpecCount from SupplierProduct where AffiliationId in(" + _innerids + ") group by AffiliationId ";
                return Query(strSql).Tables[0];
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as null, not as an empty table.
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

        #region 保存商品(数据迁移专用)
        /// <summary>
        /// 保存商品(数据迁移专用)
        /// </summary>
        /// <param name="model">商品(SKU/SPU)</param>
        /// <returns>true:成功，false:失败</returns>
        public bool Save(BraveRel.Model.SupplierProduct model, SqlTransaction trans)
        {
            // Migration upsert: Exists(model.Id) chooses between Update and Add, both run on the
            // caller's transaction, and the bool of whichever ran is returned. Commit or rollback
            // is left to the caller, and nothing here catches exceptions, so they reach the
            // caller.
            if (Exists(model.Id))
            {
                return Update(model, trans);
            }
            return Add(model, trans);
        }
        #endregion

        #region 保存商品
        /// <summary>
        /// 插入供应商商品
        /// </summary>
        /// <param name="manufacturersId">厂家Id(主要用于附件复制)</param>
        /// <param name="QuarazoDataId">供应商组织Id</param>  
        /// <param name="item">厂家商品(SKU)列表</param>
        /// <param name="customItemList">厂家商品(SKU)自定义属性列表</param>
        /// <param name="specNameList">规格名列表</param>
        /// <param name="specValueList">规格值列表</param>
        /// <param name="productspeclist">厂家商品型号(规格)列表</param>
        /// <param name="addSearchImage">是否保存搜索图（保存索引时）</param>
        /// <returns>为空时 表示，保存成功；不为空 保存失败</returns> 
        public string Insert(Guid manufacturersId, Guid QuarazoDataId, BraveRel.Model.SupplierProduct item, List<Model.SupplierProductCustomItemData> customItemList, Dictionary<string, BraveRel.Model.ProductSpecName> specNameList, Dictionary<string, Dictionary<string, BraveRel.Model.ProductSpecValue>> specValueList, IList<ProductSpec> productspeclist, bool addSearchImage = false)
        {
            // The whole insert runs in one transaction: spec names, then spec values, then for
            // each SKU its row, spec links, photo ordering and custom attributes. Returns an empty
            // string on success, a fixed message when a helper reports failure, or the exception
            // message after a rollback.
            attachmentdal = new AttachmentDataDal(_dbName);
            pCustomItemDal = new SupplierProductCustomItemDataDal(_dbName);
            productSpecDal = new ProductSpecData(_dbName);
            specNameDal = new ProductSpecName(_dbName);
            specValueDal = new ProductSpecValue(_dbName);
            using (SqlConnection Conn = new SqlConnection(ConnectionString))
            {
                Conn.Open();
                using (var trans = Conn.BeginTransaction())
                {
                    try
                    {
                        // Spec names are written once for the whole group, each tagged with the
                        // shared item.AffiliationId and marked released; the dictionary key itself
                        // is not stored, only the fields of its value.
                        foreach (var specitem in specNameList)
                        {
                            if (!specNameDal.Add(new BraveRel.Model.ProductSpecName()
                                {
                                    Id = specitem.Value.Id,
                                    AffiliationId = item.AffiliationId,
                                    Name = specitem.Value.Name,
                                    OrderIndex = specitem.Value.OrderIndex,
                                    Release = true
                                }, trans))
                            {
                                // Close is called explicitly here, though leaving the using blocks
                                // would also dispose the transaction and the connection.
                                trans.Rollback();
                                Conn.Close();
                                return "保存规格错误！";
                            }
                        }

                        // Spec values arrive grouped under an outer key; every inner value is
                        // inserted with the group's AffiliationId, and the outer key is not
                        // written into the row.
                        foreach (var specValueItem in specValueList)
                        {
                            foreach (var specItem in specValueItem.Value)
                            {
                                if (!specValueDal.Add(new BraveRel.Model.ProductSpecValue()
                                {
                                    Id = specItem.Value.Id,
                                    AffiliationId = item.AffiliationId,
                                    Value = specItem.Value.Value,
                                    OrderIndex = specItem.Value.OrderIndex,
                                    Release = true
                                }, trans))
                                {
                                    trans.Rollback();
                                    Conn.Close();
                                    return "保存规格值错误！";
                                }
                            }
                        }
                        // One SKU row per entry: the same item object is overwritten and re-added
                        // on each pass, taking its Id from the entry, so after the loop the
                        // caller's item holds the last entry's values. Fields not assigned here,
                        // such as AffiliationId, are shared by every SKU of the group.
                        foreach (var productitem in productspeclist)
                        {
                            #region 保存商品(SKU)
                            item.Id = productitem.id;
                            item.CustomerId = QuarazoDataId;
                            item.ModelNum = productitem.modelNum;
                            item.ProductCode = productitem.productCode;
                            item.Barcode = productitem.productBarCode;
                            // Both stock quantities start equal to the supplier stock; notify and
                            // audit states start as not notified and not audited, with their times
                            // set to TimeHelper.SqlMinTime.
                            item.StockQty = productitem.supplierStockQty;
                            item.DeliverStockQty = productitem.supplierStockQty;
                            item.CostPrice = productitem.costPrice;
                            item.MarketPrice = productitem.markPrice;
                            item.PackingId = productitem.PackingId;
                            item.Description = productitem.Description;
                            item.NotifyState = (Int16)ProductNotifyStateEnum.NotifyNot;
                            item.NotifyTime = TimeHelper.SqlMinTime;
                            item.AuditState = (Int16)ProductAuditStateEnum.NoAudit;
                            item.AuditTime = TimeHelper.SqlMinTime;
                            item.CreateTime = DateTime.Now;
                            // IsMatch is true when any photo of this SKU is flagged as a scene
                            // match; an empty photo list gives false.
                            item.IsMatch = productitem.productSpecPhotoList.Any(prophoto => prophoto.isMatch);
                            // The default image is the lowest-seq photo whose Type is not 2.
                            // Example: photos (seq 3, Type 1), (seq 1, Type 2) and (seq 2, Type 1)
                            // yield the seq 2 photo; if every photo is Type 2, or there are none,
                            // ImgName becomes an empty string.
                            var m_pmurl = productitem.productSpecPhotoList.Where(psp => psp.Type != 2).OrderBy(psp => psp.seq).FirstOrDefault();
                            item.ImgName = m_pmurl == null ? "" : m_pmurl.photoName;//默认首图

                            if (!Add(item, trans))
                            {
                                trans.Rollback();
                                Conn.Close();
                                return "保存商品(SKU)错误！";
                            }
                            #endregion

                            #region 保存商品(SKU)关联的规格与规格值

                            // Each spec pairing of this SKU gets a fresh Id from
                            // GetRandomId.CreateModelId and stores both the ids and the display
                            // texts of its name and value, taken from the caller's list.
                            foreach (var specinfo in productitem.productSpecInfoList)
                            {
                                if (!productSpecDal.Add(new BraveRel.Model.ProductSpecData()
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    ProductId = productitem.id,
                                    AffiliationId = item.AffiliationId,
                                    SpecNameId = specinfo.specNameId,
                                    Name = specinfo.specName,
                                    SpecValueId = specinfo.specValueId,
                                    Value = specinfo.specValue
                                }, trans))
                                {
                                    trans.Rollback();
                                    Conn.Close();
                                    return "保存商品(SKU)关联的规格与规格值错误！";
                                }
                            }
                            #endregion
                            #region 保存图片是否场景图
                            // Only photos with a non-blank id2 are updated: the attachment's
                            // OrderIndex becomes the photo's seq and IsMatch becomes 1 or 0. id2
                            // goes through TransInt64, so the WHERE clause holds a number; photos
                            // without id2 are skipped.
                            foreach (var photo in productitem.productSpecPhotoList)
                            {
                                if (!string.IsNullOrEmpty(photo.id2) && !string.IsNullOrWhiteSpace(photo.id2))
                                {
                                    if (!attachmentdal.Update(string.Format("[OrderIndex]={0},[IsMatch]={1}", photo.seq, photo.isMatch ? 1 : 0), string.Format("[Id]={0}", photo.id2.TransInt64()), trans))
                                    {
                                        trans.Rollback();
                                        Conn.Close();
                                        return "更新图片(是否场景图)错误！";
                                    }
                                }
                            }

                            #endregion

                            #region 保存商品(SKU/SPU)自定义属性
                            // The same custom attribute list is copied onto every SKU, each copy
                            // with a new Id, so n SKUs and m attributes produce n times m rows.
                            foreach (var customItem in customItemList)
                            {
                                if (!pCustomItemDal.Add(new Model.SupplierProductCustomItemData()
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    ProductId = productitem.id,
                                    Name = customItem.Name,
                                    Value = customItem.Value,
                                    OrderIndex = customItem.OrderIndex,
                                    Release = true
                                }, trans))
                                {
                                    trans.Rollback();
                                    Conn.Close();
                                    return "保存商品(SKU)自定义属性错误！";
                                }
                            }
                            #endregion
                        }
                        // Commit is reached only after every SKU has passed all its steps; any
                        // earlier failure has already rolled back the whole group, including the
                        // spec names and values.
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // An exception rolls back and returns its message, so callers get a
                        // non-empty string both for fixed-message failures and for exceptions.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return ex.Message;
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// 更新供应商商品
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param> 
        /// <param name="quarazoDataId">供应商组织Id</param>
        /// <param name="userAccount">用户账户</param>
        /// <param name="item">商品</param> 
        /// <param name="customItemList">商品自定属性列表</param>
        /// <param name="productspec">商品(SKU)</param>
        /// <param name="addSearchImage">保存时是否生成首选图片</param>
        /// <returns></returns>
        public string Update(Guid manufacturersId, Guid quarazoDataId, string userAccount, BraveRel.Model.SupplierProduct item, List<Model.SupplierProductCustomItemData> customItemList, ProductSpec productspec, bool addSearchImage = false)
        {
            // Updates one SKU and its dependents in one transaction: audit reset on an image
            // change, custom attribute replacement, spec value updates and attachment ordering.
            // The return convention matches Insert: an empty string on success, a message
            // otherwise.
            attachmentdal = new AttachmentDataDal(_dbName);
            pCustomItemDal = new SupplierProductCustomItemDataDal(_dbName);
            specNameDal = new ProductSpecName(_dbName);
            specValueDal = new ProductSpecValue(_dbName);
            specDataDal = new ProductSpecDataDal(_dbName);
            propriceRecordDal = new ProductPriceRecordDal(_dbName);
            multilproductputawayDal = new MultiLevelProductNoPutawayDal(_dbName);
            using (SqlConnection Conn = new SqlConnection(ConnectionString))
            {
                Conn.Open();
                using (var trans = Conn.BeginTransaction())
                {
                    try
                    {
                        // The stored row is read through GetModel without the transaction. A
                        // missing row or a non-positive Id returns a message, and leaving the
                        // using block then disposes the uncommitted transaction, which rolls it
                        // back.
                        var oldproducttem = GetModel(item.Id);
                        if (oldproducttem == null || oldproducttem.Id <= 0)
                            return "商品(SKU)信息不存在！";
                        var isnewimg = false;//默认无新图
                        //安装顺序存放图片ID
                        List<long> imageids = new List<long>();
                        //实际从数据库读取
                        List<Model.AttachmentData> imgList = new List<Model.AttachmentData>();
                        // Attachment ids are collected in photo order from entries with a
                        // non-blank id2, each converted with TransInt64.
                        foreach (var item2 in productspec.productSpecPhotoList)
                        {
                            if (!string.IsNullOrEmpty(item2.id2) && !string.IsNullOrWhiteSpace(item2.id2))
                            {
                                imageids.Add(item2.id2.TransInt64());
                            }
                        }
                        if (imageids.Count > 0)
                        {
                            // isnewimg becomes true when any referenced photo has no stored
                            // attachment with the same IdStr and an OrderIndex equal to its seq.
                            // Example: photo id2 88 with seq 1, while attachment 88 has OrderIndex
                            // 2, sets the flag, so a pure reorder also counts. With no ids, no
                            // query runs and the flag stays false.
                            imgList = attachmentdal.GetList("Id IN (" + string.Join(",", imageids) + ")").DataTableToList<Model.AttachmentData>().ToList();
                            foreach (var prophoto in productspec.productSpecPhotoList)
                            {
                                if (!string.IsNullOrEmpty(prophoto.id2) && !string.IsNullOrWhiteSpace(prophoto.id2))
                                {
                                    if (!imgList.Exists(t => t.IdStr == prophoto.id2 && t.OrderIndex == prophoto.seq))
                                    {
                                        isnewimg = true;
                                        break;
                                    }
                                }
                            }
                        }



                        #region 更新商品(SKU)
                        item.ModelNum = productspec.modelNum;
                        item.ProductCode = productspec.productCode;
                        item.Barcode = productspec.productBarCode;
                        item.StockQty = productspec.supplierStockQty;
                        item.DeliverStockQty = productspec.supplierStockQty;

                        // IsMatch and ImgName are recomputed from the incoming photos in the same
                        // way as in Insert, and ImgHash is cleared on every update.
                        item.IsMatch = productspec.productSpecPhotoList.Any(prophoto => prophoto.isMatch);
                        var m_pmurl = productspec.productSpecPhotoList.Where(psp => psp.Type != 2).OrderBy(psp => psp.seq).FirstOrDefault();
                        // oldImgName is taken from the incoming item, not from oldproducttem, so
                        // the comparison below is against whatever ImgName the caller sent.
                        var oldImgName = item.ImgName;
                        item.ImgName = m_pmurl == null ? "" : m_pmurl.photoName;
                        item.ImgHash = "";

                        // The single | evaluates both plain bools; either a different default
                        // image name or a changed image set sends the SKU back to not audited.
                        // Otherwise AuditState keeps the value the caller put on item.
                        if (oldImgName != item.ImgName | isnewimg) //修改图片，状态修改  reset 
                            item.AuditState = (Int16)ProductAuditStateEnum.NoAudit;

                        if (!Update(item, trans))
                        {
                            trans.Rollback();
                            Conn.Close();
                            return "保存商品(SKU)错误！";
                        }
                        #endregion

                        #region 保存商品(SKU)自定义属性
                        // Custom attributes are replaced wholesale: all rows for the product are
                        // deleted inside the transaction, then the incoming list is inserted with
                        // new Ids, so an empty list leaves the product with none.
                        pCustomItemDal.DeleteByWhere(string.Format("[ProductId]={0}", item.Id), trans);
                        foreach (var customItem in customItemList)
                        {
                            if (!pCustomItemDal.Add(new Model.SupplierProductCustomItemData()
                            {
                                Id = GetRandomId.CreateModelId(),
                                ProductId = item.Id,
                                Name = customItem.Name,
                                Value = customItem.Value,
                                OrderIndex = customItem.OrderIndex,
                                Release = true
                            }, trans))
                            {
                                trans.Rollback();
                                Conn.Close();
                                return "保存商品(SKU)自定义属性错误！";
                            }
                        }

                        // Existing spec links for this SKU and all spec values of its
                        // AffiliationId are loaded once, without the transaction, and matched in
                        // memory below.
                        var productspecdatalist = specDataDal.GetList(string.Format(" AffiliationId='{0}' and ProductId={1} ", item.AffiliationId, item.Id)).DataTableToList<BraveRel.Model.ProductSpecData>();
                        var productspecvaluelist = specValueDal.GetList(string.Format("AffiliationId='{0}'", item.AffiliationId)).DataTableToList<BraveRel.Model.ProductSpecValue>();
                        foreach (var prospec in productspec.productSpecInfoList)
                        {
                            // First match: an existing link with both the same spec name id and
                            // spec value id, parsed from specNameId2 and specValueId2. When found,
                            // the new text goes both to this SKU's link and to the group's spec
                            // value row, which other SKUs pointing at that value id share.
                            var specdatas = productspecdatalist.Where(ps => ps.SpecNameId == prospec.specNameId2.TransInt64() && ps.SpecValueId == prospec.specValueId2.TransInt64()).ToList();
                            var specdatainfo = specdatas == null || specdatas.Count <= 0 ? null : specdatas[0];
                            if (specdatainfo != null && specdatainfo.Id > 0)
                            {
                                specdatainfo.Value = prospec.specValue;
                                var valueinfo = productspecvaluelist.Where(sv => sv.Id == prospec.specValueId2.TransInt64()).FirstOrDefault();
                                // If the value row is not in the loaded list, a blank
                                // ProductSpecValue carrying only the new text is passed to Update
                                // in its place.
                                valueinfo = valueinfo == null ? new BraveRel.Model.ProductSpecValue() : valueinfo;
                                valueinfo.Value = prospec.specValue;
                                //更新规格值
                                if (specValueDal.Update(valueinfo, trans) && specDataDal.Update(specdatainfo, trans))
                                {
                                    continue;
                                }
                                else
                                {
                                    trans.Rollback();
                                    Conn.Close();
                                    return "保存规格值错误！";
                                }
                            }
                            else
                            {
                                // Fallback when no link has that name and value pair: the first
                                // link with the same spec name is repointed to the incoming value
                                // id and text. If none exists either, a blank ProductSpecData is
                                // passed to Update.
                                specdatas = productspecdatalist.Where(ps => ps.SpecNameId == prospec.specNameId2.TransInt64()).ToList();
                                specdatainfo = specdatas == null || specdatas.Count <= 0 ? new BraveRel.Model.ProductSpecData() : specdatas[0];

                                specdatainfo.Value = prospec.specValue;
                                specdatainfo.SpecValueId = prospec.specValueId2.TransInt64();

                                //更新规格值
                                if (!specDataDal.Update(specdatainfo, trans))
                                {
                                    trans.Rollback();
                                    Conn.Close();
                                    return "保存规格值错误！";
                                }
                            }
                        }
                        #endregion
                        #region 保存图片是否场景图,排序

                        // Attachment ordering has its own try: an exception here is only logged
                        // and the flow continues to Commit, whereas a false result from Update
                        // still rolls back and returns a message.
                        try
                        {
                            foreach (var photo in productspec.productSpecPhotoList)
                            {
                                if (!string.IsNullOrEmpty(photo.id2) && !string.IsNullOrWhiteSpace(photo.id2))
                                {
                                    if (!attachmentdal.Update(string.Format("[OrderIndex]={0},[IsMatch]={1}", photo.seq, photo.isMatch ? 1 : 0), string.Format("[Id]={0}", photo.id2.TransInt64()), trans))
                                    {
                                        trans.Rollback();
                                        Conn.Close();
                                        return "更新图片(是否场景图)或排序错误！";
                                    }
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);

                        }
                        #endregion
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return ex.Message;
                    }
                }
            }
            return "";
        }
        #endregion

        #region 供应商商品-商品新增修改
        /// <summary>
        /// 保存商品(SKU)(批量修改)
        /// </summary>
        /// <param name="item">商品(SKU)</param>
        /// <param name="specList">规格列表</param>
        /// <returns>true:成功，false:失败</returns>
        public bool Save(BraveRel.Model.SupplierProduct item, List<BraveRel.Model.ProductSpecData> specList)
        {
            // Upserts the SKU and each given spec link in one transaction, choosing Update or Add
            // per row through Exists. Only an exception leads to rollback and false; a null
            // specList saves the SKU alone.
            productSpecDal = new ProductSpecData(_dbName);
            bool isSus = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        if (Exists(item.Id))
                        {
                            Update(item, trans);
                        }
                        else
                        {
                            Add(item, trans);
                        }

                        if (specList != null)
                        {
                            for (int i = 0; i < specList.Count(); i++)
                            {
                                if (productSpecDal.Exists(specList[i].Id))
                                {
                                    productSpecDal.Update(specList[i], trans);
                                }
                                else
                                {
                                    productSpecDal.Add(specList[i], trans);
                                }
                            }
                        }
                        trans.Commit();
                        isSus = true;
                    }
                    catch
                    {
                        trans.Rollback();
                    }
                }
            }
            return isSus;
        }
        #endregion

        #region 删除供应商商品
        /// <summary>
        /// 删除供应商商品(含：ProductSpecData，SupplierProduct，SupplierProductCustomItemData，以及关联的ProductSpecName，ProductSpecValue)
        /// </summary>
        /// <param name="productId">供应商商品Id</param>
        /// <param name="manuId">厂家id</param>
        /// <returns></returns>
        public bool DeleteWithSeries(long productId, Guid manuId)
        {
            // Deletes one SKU and the rows tied to its Id in a transaction, then, after
            // committing, removes the group's spec names and values if no spec link of that
            // AffiliationId remains. isSus is set as soon as the commit succeeds.
            pCustomItemDal = new SupplierProductCustomItemDataDal(_dbName);
            productSpecDal = new ProductSpecData(_dbName);
            specNameDal = new ProductSpecName(_dbName);
            specValueDal = new ProductSpecValue(_dbName);
            bool isSus = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // AffiliationId must be read before Delete runs, since the cleanup after
                        // the commit needs it and the row is gone afterwards; if the product is
                        // not found it stays an empty string.
                        string affiliationId = string.Empty;
                        BraveRel.Model.SupplierProduct itemModel = GetModel(productId);
                        if (itemModel != null)
                        {
                            affiliationId = itemModel.AffiliationId;
                        }
                        //删除商品
                        Delete(productId, trans);

                        //删除商品自定义属性
                        pCustomItemDal.DeleteByWhere(string.Format("[ProductId]={0}", productId), trans);

                        //删除商品属性组合
                        productSpecDal.DeleteByWhere(string.Format("[ProductId]={0}", productId), trans);
                        trans.Commit();
                        isSus = true;
                        // These run after Commit and take no transaction, so they are separate
                        // from the committed deletes; they remove spec names and values only when
                        // no ProductSpecData row of the group is left, that is, after the group's
                        // last SKU has been deleted.
                        if (!productSpecDal.Exists(string.Format("[AffiliationId]='{0}'", affiliationId)))
                        {
                            //删除属性规格名
                            specNameDal.DeleteByWhere(string.Format("[AffiliationId]='{0}'", affiliationId));

                            //删除属性规格值
                            specValueDal.DeleteByWhere(string.Format("[AffiliationId]='{0}'", affiliationId));
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
            }
            return isSus;
        }
        #endregion

        #region 视图
        /// <summary>
        /// 厂家商品视图
        /// </summary>
        /// <param name="wheres"> 查询条件</param>
        /// <param name="orderBy"> 排序条件</param>
        public DataTable GetListFromView(string wheres, string orderBy)
        {
            // Selects everything from View_ProductSpec_Supplier. Both the where and the order text
            // pass through SQLHelper.whereSQLFilterKeyWord, each clause is added only when its
            // text is present, and exceptions are not caught here.
            StringBuilder strSql = new StringBuilder("SELECT * FROM [View_ProductSpec_Supplier]");
            if (!string.IsNullOrEmpty(wheres))
            {
                strSql.AppendFormat(" WHERE {0}", SQLHelper.whereSQLFilterKeyWord(wheres));
            }
            if (!string.IsNullOrWhiteSpace(orderBy))
            {
                strSql.AppendFormat(" Order By {0}", SQLHelper.whereSQLFilterKeyWord(orderBy));
            }
            return Query(strSql.ToString()).Tables[0];
        }
        #endregion

        #region 批量上架or批量审核
        /// <summary>
        /// 核价审核
        /// </summary>
        /// <param name="productIdList">供应商商品Id列表</param>
        /// <param name="manufacturersId">厂商组织Id</param>
        /// <param name="quarazoDataId">厂家组织Id</param>
        /// <param name="userAccount">操作员账户</param>
        /// <param name="auditRemark">拒绝理由</param>
        /// <param name="isPutaway">是否上架</param>
        /// <param name="isBathPushAll">是否批量推送</param>
        /// <returns>true:成功，false:失败</returns>
        public bool AuditProduct(List<long> productIdList, Guid manufacturersId, Guid quarazoDataId, string userAccount, string auditRemark, bool isPutaway, bool isBathPushAll)
        {
            // Builds the id list for Proc_Supplier_AuditProduct by appending each id and a comma,
            // then a trailing 0, so the text never ends in a comma and is never empty. Example:
            // [5, 7] gives 5,7,0, and a null or empty list gives 0.
            string productIds = "";
            productIdList = productIdList == null ? new List<long>() : productIdList;
            productIdList.ForEach(proId =>
            {
                productIds = productIds + proId.ToString() + ",";
            }
                );
            productIds += "0";
            // The procedure does the auditing; this method opens no transaction, uses a 120-second
            // command timeout, and reports only whether the call finished without an exception.
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        conn.Open();
                        cmd.CommandText = "Proc_Supplier_AuditProduct";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Clear();
                        cmd.CommandTimeout = 120;

                        SqlParameter[] paras = new SqlParameter[] 
                        { 
                            new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier,100),
                            new SqlParameter("@UserAccount",SqlDbType.NVarChar,50),
                            new SqlParameter("@ProductIds",SqlDbType.VarChar,1000000),
                            new SqlParameter("@IsPutaway",SqlDbType.Bit,1),
                            new SqlParameter("@AuditRemark",SqlDbType.NVarChar,500), 
                            new SqlParameter("@IsBathPushAll",SqlDbType.Bit,1)
                        };

                        paras[0].Value = quarazoDataId;
                        paras[1].Value = userAccount;
                        paras[2].Value = productIds;
                        paras[3].Value = isPutaway;
                        paras[4].Value = auditRemark;
                        paras[5].Value = isBathPushAll;
                        foreach (SqlParameter item in paras)
                        { cmd.Parameters.Add(item); }
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return true;
        }
        #endregion

        #region 批量更新上下架
        /// <summary>
        /// 上架供应商商品SKU
        /// </summary>
        /// <param name="ids">供应商商品Id(多个)</param>
        /// <param name="account">操作员账户</param>
        /// <param name="manuId">厂商Id</param>
        /// <param name="notifyType">上架类型</param>
        /// <returns>true:成功，false:失败</returns>
        public bool NotifyManuToCheck(string ids, string account, Guid manuId, int notifyType = 0)
        {
            // Marks the given supplier SKUs as waiting for check, recomputes each one's market
            // price, resets putaway on matching ProductData rows and logs those resets, all in one
            // transaction; any exception rolls back and returns false.
            productDal = new ProductDataDal(_dbName);
            systemDal = new SystemSettingDal(_dbName);
            supProductRecordDal = new SupplierProductRecord(_dbName);

            // Normalises the id text: it splits on commas, drops empty entries and converts each
            // entry with Transform.TransInt64 before rejoining, so 12,,34, becomes 12,34. The
            // result is spliced into the IN lists below.
            ids = string.Join(",", (ids ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => Transform.TransInt64(id)));

            // Both lists are read before the connection and transaction open. A SKU is paired with
            // the ProductData row of equal Id, so a SKU without such a row takes the default price
            // formula.
            IList<Model.ProductData> productList = productDal.GetList(string.Format("Id IN ({0})", ids)).DataTableToList<Model.ProductData>();
            IList<BraveRel.Model.SupplierProduct> supplierProductList = GetList(string.Format("Id IN ({0})", ids)).DataTableToList<BraveRel.Model.SupplierProduct>();

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Defaults apply when no ProductSupplierMarketprice setting exists for
                        // manuId: profit factor 2 and divisor 1. When a row exists, Value feeds
                        // the profit factor and Value2 the divisor, each converted by TransDecimal
                        // with the same default as its second argument.
                        decimal markpriceprofit = 2;
                        decimal markpricemultiple = 1;

                        DataTable sytemDt = systemDal.GetList(string.Format("[Code]='{0}' AND [CustomerId]='{1}'", "ProductSupplierMarketprice", manuId));
                        if (sytemDt != null && sytemDt.Rows.Count > 0)
                        {
                            markpriceprofit = Transform.TransDecimal(sytemDt.Rows[0]["Value"].ToString(), 2);
                            markpricemultiple = Transform.TransDecimal(sytemDt.Rows[0]["Value2"].ToString(), 1);
                        }

                        // strWhere matches the listed ids whose SupplierProduct row has
                        // IsPutaway=0; ProductData rows with those ids are then set to IsPutaway=0
                        // inside the same transaction, after the SKU updates.
                        string strWhere = string.Format("Id IN (SELECT Id From SupplierProduct Where Id IN ({0}) AND IsPutaway=0)", ids.Trim(','));
                        var upids = new List<long>();
                        // For each SKU the notify state becomes WaitCheck, with type, notifier and
                        // time set, and then MarketPrice is chosen. Without a ProductData match,
                        // or for any other calc type, the price is CostPrice / divisor * profit;
                        // with the defaults, a cost of 50 gives 50 / 1 * 2 = 100. A divisor of 0
                        // throws DivideByZeroException, which rolls back the whole batch.
                        foreach (var supItem in supplierProductList)
                        {
                            supItem.NotifyState = (Int16)ProductNotifyStateEnum.WaitCheck;
                            supItem.NotifyType = notifyType;
                            supItem.Notifier = account;
                            supItem.NotifyTime = DateTime.Now;
                            var product = productList.FirstOrDefault(t => t.Id == supItem.Id);
                            if (product == null)
                            { supItem.MarketPrice = Transform.Round(supItem.CostPrice / markpricemultiple * markpriceprofit, 2); }
                            else if (product.MarketPriceCalType == (int)ProductMarketPriceTypeEnum.Profit)
                            {
                                // Profit type divides the cost by the product's PriceProfit and
                                // multiplies by PriceMultiple: cost 60, PriceProfit 3 and
                                // PriceMultiple 2 give 40. A PriceProfit of 0 throws and rolls
                                // back everything.
                                supItem.MarketPrice = Transform.Round(supItem.CostPrice / product.PriceProfit * product.PriceMultiple, 2);
                            }
                            else if (product.MarketPriceCalType == (int)ProductMarketPriceTypeEnum.MarkPrice)
                            {
                                // MarkPrice type keeps the manufacturer's margin as an absolute
                                // amount: product market 120, product cost 80 and supplier cost 90
                                // give 120 + (90 - 80) = 130. A result of 0 or less falls back to
                                // the default formula, and the Id is remembered so its ProductData
                                // calc type is reset below.
                                supItem.MarketPrice = product.MarketPrice + (supItem.CostPrice - product.CostPrice);
                                if (supItem.MarketPrice <= 0)
                                {
                                    supItem.MarketPrice = Transform.Round(supItem.CostPrice / markpricemultiple * markpriceprofit, 2);
                                    upids.Add(supItem.Id);
                                }
                            }
                            else
                            { supItem.MarketPrice = Transform.Round(supItem.CostPrice / markpricemultiple * markpriceprofit, 2); }
                            Update(supItem, trans);

                        }


                        //更新商品
                        productDal.Update("IsPutaway=0", strWhere, trans);
                        // Only SKUs whose MarkPrice result was 0 or less are listed here; their
                        // ProductData rows are switched to MarketPriceCalType=0.
                        if (upids.Count > 0)
                        {
                            productDal.Update("MarketPriceCalType=0", "Id IN (" + string.Join(",", upids) + ")", trans);
                        }


                        //增加账户操作日志
                        string sqlLog = string.Format(@"INSERT INTO SupplierProductRecord
                                SELECT NEWID(), ManufacturersId, CustomerId, Id, 1, {1}, GETDATE(), '厂家商品跟随下架' FROM SupplierProduct WHERE Id IN ({0}) AND IsPutaway=0",
                                                 ids.Trim(','), (Int16)ProductNotifyStateEnum.NotifyNot);
                        // The log insert adds one SupplierProductRecord row per listed SKU that is
                        // not put away, with a new id, the NotifyNot state value and a fixed
                        // remark, through the same transaction.
                        ExecuteSqlTran(trans, sqlLog);

                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region 批量转商品
        /// <summary>
        /// 批量产品转商品
        /// </summary>
        /// <param name="productIdList">供应商商品Id列表</param>
        /// <param name="manufacturersId">厂家Id</param>
        /// <param name="supplierId">供应商Id</param>
        /// <param name="userAccount">用户账户</param>
        /// <param name="productId">供应商商品Id</param>
        /// <returns>true:成功，false:失败</returns>
        public bool BatchConvertSupplier(List<long> productIdList, Guid manufacturersId, Guid supplierId, string userAccount, long productId = 0)
        {
            // Builds the id list the same way as AuditProduct, so [3] gives 3,0. productId
            // defaults to 0 and is sent separately as @ProductId; Proc_Supplier_ConvertProduct
            // does the work, and false means only that an exception was raised.
            string productIds = "";
            productIdList = productIdList == null ? new List<long>() : productIdList;
            productIdList.ForEach(proId =>
            {
                productIds = productIds + proId.ToString() + ",";
            }
                );
            productIds += "0";
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        conn.Open();
                        cmd.CommandText = "Proc_Supplier_ConvertProduct";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Clear();
                        cmd.CommandTimeout = 120;

                        SqlParameter[] paras = new SqlParameter[] 
                        { 
                            new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier,100),
                            new SqlParameter("@SupplierId",SqlDbType.UniqueIdentifier,100),
                            new SqlParameter("@UserAccount",SqlDbType.NVarChar,50),
                            new SqlParameter("@ProductId",SqlDbType.BigInt),                            
                            new SqlParameter("@ProductIds",SqlDbType.VarChar,1000000),
                        };

                        paras[0].Value = manufacturersId;
                        paras[1].Value = supplierId;
                        paras[2].Value = userAccount;
                        paras[3].Value = productId;
                        paras[4].Value = productIds;
                        foreach (SqlParameter item in paras)
                        { cmd.Parameters.Add(item); }
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 批量授权商转商
        /// </summary>
        /// <param name="proIdList"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="supplierId"></param>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public bool BatchConvertSupplier(List<long> proIdList, Guid manufacturersId, Guid supplierId, string userAccount)
        {
            // A call with exactly these four arguments binds to this overload, because C# prefers
            // a candidate that needs no default arguments over the version with the optional
            // productId. It sets SupplierId on every ProductData row sharing an AffiliationId with
            // any listed product, so a whole group moves together, in one statement with no
            // transaction here.
            productDal = new ProductDataDal(_dbName);
            string wheres = "AffiliationId IN(SELECT AffiliationId FROM ProductData WHERE Id in (" + string.Join<long>(",", proIdList) + "))";

            string sets = string.Format("SupplierId='{0}'", supplierId);
            return productDal.Update(sets, wheres);
        }
        #endregion

        #region  保存商品(供应商=>厂商)
        /// <summary>
        /// 厂家转商品
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <param name="quarazoDataId">厂家组织Id</param>
        /// <param name="userAccount">账户</param>
        /// <param name="item">商品</param>
        /// <param name="customItemList">供应商商品自定义属性</param>
        /// <param name="productspec">供应商商品</param>
        /// <param name="addSearchImage">保存时是否生成首选图片</param>
        /// <returns>为空时 表示，保存成功；不为空 保存失败</returns>
        public string SaveToProductData(Guid manufacturersId, Guid quarazoDataId, string userAccount, Model.ProductData item, List<Model.ProductCustomItemData> customItemList, ProductSpec productspec, bool addSearchImage = false)
        {
            // Copies a supplier SKU into the manufacturer's ProductData within one transaction:
            // upsert the product, replace custom attributes and category links, write price-change
            // logs, then save level prices and customer prices. Returns an empty string on success
            // or a message after rollback.
            ProductCustomItemDataDal productCustomDal = new ProductCustomItemDataDal(_dbName);
            productSpecDal = new ProductSpecData(_dbName);
            specNameDal = new ProductSpecName(_dbName);
            specValueDal = new ProductSpecValue(_dbName);
            propriceRecordDal = new ProductPriceRecordDal(_dbName);
            plmidDal = new Product_level_midDal(_dbName);
            productDal = new ProductDataDal(_dbName);
            Product_Category_mid productCategoryDal = new Product_Category_mid(_dbName);
            using (SqlConnection Conn = new SqlConnection(ConnectionString))
            {
                Conn.Open();
                using (var trans = Conn.BeginTransaction())
                {
                    try
                    {
                        Product_level_midDal prolevelmidDal = new Product_level_midDal(_dbName);
                        Product_customer_midDal procusmidDal = new Product_customer_midDal(_dbName);
                        // Existence, the current ProductData row and the current level and
                        // customer prices are read before any write, without the transaction, and
                        // are passed to the log calls below alongside the new values.
                        var isexict = productDal.Exists(item.Id);
                        //操作转至商品后的价格等
                        var proModel = productDal.GetModel(item.Id);
                        var prolevelList = productDal.GetProductLevelPrice(manufacturersId, quarazoDataId, null, new List<long> { item.Id }, false);
                        var procustomerList = procusmidDal.GetList(string.Format(" ManufacturersId='{0}' and ProductId ={1}", quarazoDataId, item.Id)).DataTableToList<Model.Product_customer_mid>();
                        if (!isexict)
                        {
                            if (!productDal.Add(item, trans))
                            {
                                trans.Rollback();
                                Conn.Close();
                                return "保存商品(SKU)错误！";
                            }
                        }
                        else
                        {

                            if (!productDal.Update(item, trans))
                            {
                                trans.Rollback();
                                Conn.Close();
                                return "保存商品(SKU)错误！";
                            }
                        }

                        #region 保存商品(SKU)自定义属性
                        productCustomDal.DeleteByWhere(string.Format("[ProductId]={0}", item.Id), trans);
                        foreach (var customItem in customItemList)
                        {
                            if (!productCustomDal.Add(new Model.ProductCustomItemData()
                            {
                                Id = GetRandomId.CreateModelId(),
                                ProductId = item.Id,
                                Name = customItem.Name,
                                Value = customItem.Value,
                                OrderIndex = customItem.OrderIndex,
                                Release = true
                            }, trans))
                            {
                                trans.Rollback();
                                Conn.Close();
                                return "保存商品(SKU)自定义属性错误！";
                            }
                        }
                        #endregion

                        #region 授权多类别
                        // Category links are rebuilt from MultipleCategoryId, a comma list with
                        // empty entries dropped, so 4,,9 yields links to 4 and 9. A null
                        // MultipleCategoryId throws, which rolls back and returns the exception
                        // message.
                        productCategoryDal.DeleteByWhere(string.Format("ProductId={0}", item.Id), trans);
                        foreach (var cid in item.MultipleCategoryId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            productCategoryDal.Add(new BraveRel.Model.Product_Category_mid() { ProductId = item.Id, CategoryId = BraveRel.Comm.Transform.TransInt64(cid) }, trans);
                        }
                        #endregion

                        #region 生成 成本价和市场价 操作日志
                        if (!propriceRecordDal.AddPriceRecord(manufacturersId, quarazoDataId, userAccount, ProductPriceRecordOperationTypeEnum.Convert, item, proModel, 0, trans))
                        {
                            trans.Rollback();
                            Conn.Close();
                            return "生成市场价和成本价操作日志错误！";
                        }
                        #endregion

                        #region  生成 级别价格 操作日志

                        // Each level entry is stamped with the product Id and with a LevelId
                        // parsed from LevelId2 before logging and saving, since both later steps
                        // read those fields.
                        foreach (var proleveldata in productspec.proLevelList)
                        {
                            proleveldata.ProductId = item.Id;
                            proleveldata.LevelId = proleveldata.LevelId2.TransInt64();//转换级别类型
                        }
                        //operatetype  新增默认为1
                        if (!propriceRecordDal.AddLevelRecord(manufacturersId, quarazoDataId, userAccount, ProductPriceRecordOperationTypeEnum.Add, item, productspec.proLevelList, prolevelList, trans))
                        {
                            trans.Rollback();
                            Conn.Close();
                            return "生成级别价格操作日志错误！";
                        }


                        #endregion

                        #region 保存客户级别价格
                        // Entries with Id 0 are inserted only when the product itself was new; for
                        // an existing product they are neither inserted nor updated. Entries with
                        // a non-zero Id are updated using Id2 as the key. Prices are rounded to
                        // two places with midpoints away from zero, so 12.125 becomes 12.13.
                        foreach (var proleveldata in productspec.proLevelList)
                        {
                            if (proleveldata.Id == 0)
                            {
                                if (!isexict)
                                {
                                    if (!plmidDal.Add(new Model.Product_level_mid()
                                    {
                                        Id = GetRandomId.CreateModelId(),
                                        ManufacturersId = quarazoDataId,
                                        ProductId = proleveldata.ProductId,
                                        LevelId = proleveldata.LevelId,
                                        IsOrder = proleveldata.IsOrder,
                                        OrderPrice = Math.Round(proleveldata.OrderPrice, 2, MidpointRounding.AwayFromZero),
                                        MinOrderCount = proleveldata.MinOrderCount,
                                        MaxOrderCount = proleveldata.MaxOrderCount,
                                        IsAllowPriceName = proleveldata.IsAllowPriceName,
                                        Release = true
                                    }, trans))
                                    {
                                        trans.Rollback();
                                        Conn.Close();
                                        return "保存客户级别价格错误！";
                                    }
                                }
                            }
                            else
                            {
                                if (!prolevelmidDal.Update(new Model.Product_level_mid()
                                {
                                    Id = proleveldata.Id2.TransInt64(),
                                    ManufacturersId = quarazoDataId,
                                    ProductId = proleveldata.ProductId,
                                    LevelId = proleveldata.LevelId,
                                    IsOrder = proleveldata.IsOrder,
                                    OrderPrice = Math.Round(proleveldata.OrderPrice, 2, MidpointRounding.AwayFromZero),
                                    MinOrderCount = proleveldata.MinOrderCount,
                                    MaxOrderCount = proleveldata.MaxOrderCount,
                                    IsAllowPriceName = proleveldata.IsAllowPriceName,
                                    Release = true
                                }, trans))
                                {
                                    trans.Rollback();
                                    Conn.Close();
                                    return "保存客户级别价格错误！";
                                }
                            }
                        }
                        #endregion

                        #region  生成 客户指定价格 操作日志
                        // Customer-specific prices get the product Id before the log call, which
                        // receives both the new list and the prices read at the start.
                        foreach (var proleveldata in productspec.pricingList)
                        {
                            proleveldata.ProductId = item.Id;
                        }
                        //operatetype  新增默认为1
                        if (!propriceRecordDal.AddCustomerRecord(manufacturersId, quarazoDataId, userAccount, ProductPriceRecordOperationTypeEnum.Add, item, productspec.pricingList, procustomerList, trans))
                        {
                            trans.Rollback();
                            Conn.Close();
                            return "生成客户指定价格操作日志错误！";
                        }

                        #endregion

                        #region 保存客户指定价格

                        // Customer prices are replaced: every row for this product with
                        // quarazoDataId as ManufacturersId is deleted, then each incoming price is
                        // added with a new Id and a rounded OrderPrice, again storing
                        // quarazoDataId as ManufacturersId.
                        procusmidDal.DeleteByWhere(string.Format("ManufacturersId='{0}' and [ProductId]={1}", quarazoDataId, item.Id), trans);
                        foreach (var customerItem in productspec.pricingList)
                        {
                            if (!procusmidDal.Add(new Model.Product_customer_mid()
                            {
                                Id = GetRandomId.CreateModelId(),
                                ManufacturersId = quarazoDataId,
                                ProductId = customerItem.ProductId,
                                CustomerId = customerItem.CustomerId,
                                IsOrder = customerItem.IsOrder,
                                OrderPrice = Math.Round(customerItem.OrderPrice, 2, MidpointRounding.AwayFromZero),
                                MinOrderCount = customerItem.MinOrderCount,
                                MaxOrderCount = customerItem.MaxOrderCount,
                                IsAllowPriceName = customerItem.IsAllowPriceName,
                                Release = true
                            }, trans))
                            {
                                trans.Rollback();
                                Conn.Close();
                                return "保存客户指定价格错误！";
                            }
                        }
                        #endregion

                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return ex.Message;
                    }
                }
            }

            return "";
        }
        #endregion

        #region  产品转商品
        /// <summary>
        /// 产品转商品
        /// </summary>
        /// <param name="product">商品</param>
        /// <returns>true:成功，false:失败</returns>
        public bool ConvertSupplierToManu(Model.ProductData product)
        {
            // Detaches a product group from its supplier in one transaction: ProductData rows with
            // the same AffiliationId get SupplierId set to Guid.Empty, then the group's supplier
            // custom attributes and supplier SKUs are deleted. The custom attributes must go
            // first, because their delete finds products through a subquery on SupplierProduct,
            // which is empty once the SKUs are gone.
            productDal = new ProductDataDal(_dbName);
            pCustomItemDal = new SupplierProductCustomItemDataDal(_dbName);
            using (SqlConnection Conn = new SqlConnection(ConnectionString))
            {
                Conn.Open();
                using (var trans = Conn.BeginTransaction())
                {
                    try
                    {
                        //更新产品
                        productDal.Update(string.Format("SupplierId='{0}'", Guid.Empty), string.Format("AffiliationId='{0}'", product.AffiliationId), trans);

                        //删除商品自定义属性
                        pCustomItemDal.DeleteByWhere(string.Format("ProductId IN (Select Id From SupplierProduct Where AffiliationId='{0}')", product.AffiliationId), trans);

                        //删除商品
                        DeleteByWhere(string.Format("AffiliationId='{0}'", product.AffiliationId), trans);
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region 上架供应商商品数
        /// <summary>
        /// 获取上架供应商商品数
        /// </summary>
        /// <returns>数量</returns>
        public int GetPutawayProductCount()
        {
            // Counts released SKUs that are waiting for check, not yet audited and notified
            // through the PC type; the enum values are formatted into the SQL as integers.
            string strSql = string.Format("SELECT COUNT(0) FROM [SupplierProduct] WHERE NotifyState={0} AND AuditState={1} AND NotifyType={2} AND Release=1", (int)ProductNotifyStateEnum.WaitCheck, (int)ProductAuditStateEnum.NoAudit, (int)ProductNotifyTypeEnum.PC);
            return Transform.TransInt32(GetSingle(strSql).ToString());
        }
        #endregion

        #region 导出商品
        /// <summary>
        /// 按Id导出商品
        /// </summary>
        /// <param name="quarazoDataId">厂家组织Id</param>
        /// <param name="brandids">品牌Id</param>
        /// <param name="labelids">标签Id</param>
        /// <param name="categoryIds">广告分类Id</param>
        /// <param name="isPutaway">是否上架（－1:全部；0:不上架；1:上架）</param>
        /// <param name="orderBy">排序条件</param>
        /// <returns>供应商商品列表【是否关联】</returns>
        public DataTable GetProductOutputDataTable(Guid quarazoDataId, string brandids, string labelids, string categoryIds, int isPutaway, string orderBy)
        {
            try
            {
                // Export goes through Proc_Product_Output_Supplier, with quarazoDataId sent as
                // text to @Supplier and 100 passed as the final RunProcedure argument; exceptions
                // return null.
                SqlParameter[] Para = 
                 { 
                         new SqlParameter("@Supplier", SqlDbType.VarChar,100),
                         new SqlParameter("@Brandids", SqlDbType.VarChar,10000000),
                         new SqlParameter("@Labelids", SqlDbType.VarChar,10000000),                         
                         new SqlParameter("@CategoryIds",SqlDbType.VarChar,10000000),
                         new SqlParameter("@IsPutaway",SqlDbType.Int),
                         new SqlParameter("@OrderBy", SqlDbType.VarChar,500)
                 };
                Para[0].Value = quarazoDataId.ToString();
                Para[1].Value = brandids;
                Para[2].Value = labelids;
                Para[3].Value = categoryIds;
                Para[4].Value = isPutaway;
                Para[5].Value = orderBy;

                return RunProcedure("Proc_Product_Output_Supplier", Para, "ds", 100).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

        #region 获取商品编码
        /// <summary>
        /// 获取供应商商品Id列表
        /// </summary>
        /// <returns>商品ID</returns>
        public List<BraveRel.Model.SupplierProduct> GetProductCode()
        {
            // The list is created before the try, so a failed query returns an empty list rather
            // than null; only Id, ProductCode and CustomerId are selected.
            List<BraveRel.Model.SupplierProduct> proList = new List<BraveRel.Model.SupplierProduct>();
            try
            {
                string strSql = string.Format(@"select Id,ProductCode,CustomerId from SupplierProduct");
                proList = Query(strSql).Tables[0].DataTableToList<BraveRel.Model.SupplierProduct>().ToList();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return proList;
        }
        #endregion

        #region DAP条码排查
        /// <summary>
        /// 根据商品条码或名称查询商品信息
        /// </summary>
        /// <param name="productCode">商品条码，多个可为逗号隔开</param>
        /// <param name="productName">商品名称，多个为逗号隔开</param>
        /// <param name="QuarazoDataId">组织ID</param>
        /// <returns> SupplierProduct/规格Id/规格值Id</returns>
        public DataSet GetProductByParams(string productCode, string productName, Guid QuarazoDataId)
        {
            // Both queries use @ProductCode and @QuarazoDataId: the first returns the SKU rows
            // with that code in that organisation, the second the spec links of one such SKU
            // picked by TOP 1 without ORDER BY.
            string[] sqlarray = new string[]{@"
             SELECT  Id, ManufacturersId, AffiliationId, ProductCode, Barcode, MarketPrice, CostPrice, IsPutaway, Name, ModelNum, 
                     CategoryId, UnitId, BrandId, LabelId, Keyword, OrderIndex, Description, CreateTime, Release, ImgName, ImgHash, 
                     IsUnit, IsUnit1, Unit1Id, Conversion1, IsUnit2, Unit2Id, Conversion2, PackingId, Weight, IsMatch, AttributionTemplateId, 
                     Keyword2, CustomerId, MultipleCategoryId, NotifyState, Notifier, NotifyTime, NotifyType, AuditState, Auditor, AuditTime, 
                     StockQty, IsOwn, AuditRemark,DeliverStockQty
             FROM    dbo.SupplierProduct WHERE ProductCode=@ProductCode AND CustomerId=@QuarazoDataId",
                 @"SELECT [Id],[ProductId],[AffiliationId],[Name],[Value],[Release],[NameOrderIndex],[ValueOrderIndex],[SpecNameId],[SpecValueId] FROM dbo.productSpecData WHERE productId =(SELECT TOP 1 Id FROM dbo.SupplierProduct WHERE ProductCode=@ProductCode AND CustomerId=@QuarazoDataId)"};

            // Values are bound by position to the parameter names GetSqlParas returns, so
            // productCode and QuarazoDataId must be given in the order those names come back.
            DataSet ds = GetDataSet(sqlarray, new string[] { "SupplierProduct", "ProductSpecData" }, productCode, QuarazoDataId);

            // When no SKU matches the code, spec names and values are looked up through the first
            // SKU with the given name; otherwise through the AffiliationId of the first matched
            // row. When all queries succeed, the result holds SupplierProduct, ProductSpecData,
            // ProductSpecName and ProductSpecValue in that order.
            if (ds.Tables[0].DefaultView.Count == 0)
            {
                sqlarray = new string[] { @"SELECT [Id],[AffiliationId],[Name],[OrderIndex],[Release],IsAllowCustom FROM dbo.productSpecName WHERE AffiliationId=(SELECT TOP 1 AffiliationId FROM dbo.SupplierProduct WHERE Name=@ProductName AND CustomerId=@QuarazoDataId)",
                 @"SELECT [Id],[AffiliationId],[Value],[OrderIndex],[Release],IsCustom FROM dbo.productSpecValue WHERE AffiliationId=(SELECT TOP 1 AffiliationId FROM dbo.SupplierProduct WHERE Name=@ProductName AND CustomerId=@QuarazoDataId)"};


                var ds1 = GetDataSet(sqlarray, new string[] { "ProductSpecName", "ProductSpecValue" }, productName, QuarazoDataId);

                // Each table is removed from ds1 before being added to ds, because a DataTable can
                // belong to only one DataSet; ToList takes a snapshot so the removals do not
                // disturb the enumeration.
                ds1.Tables.Cast<DataTable>().ToList().ForEach(f =>
                {
                    ds1.Tables.Remove(f);
                    ds.Tables.Add(f);
                });

            }
            else
            {
                sqlarray = new string[] { @"SELECT [Id],[AffiliationId],[Name],[OrderIndex],[Release],IsAllowCustom FROM dbo.productSpecName WHERE AffiliationId=@AffiliationId",
                 @"SELECT [Id],[AffiliationId],[Value],[OrderIndex],[Release],IsCustom FROM dbo.productSpecValue WHERE AffiliationId=@AffiliationId"};
                // Only the AffiliationId is passed, and it binds to @AffiliationId, the single
                // parameter of both queries.
                var ds1 = GetDataSet(sqlarray, new string[] { "ProductSpecName", "ProductSpecValue" }, ds.Tables[0].Rows[0]["AffiliationId"].ToString());

                ds1.Tables.Cast<DataTable>().ToList().ForEach(f =>
                {
                    ds1.Tables.Remove(f);
                    ds.Tables.Add(f);
                });
            }
            return ds;
        }

        /// <summary>
        /// Writes back the inserted, changed and deleted rows of a DataSet shaped like the
        /// GetProductByParams result. For each table, a select over matching columns is given to a
        /// SqlCommandBuilder, which derives insert, update and delete commands; all adapters then
        /// run in one transaction in table order, and any exception rolls back and returns false.
        /// </summary>
        public bool SaveData(DataSet ds)
        {
            string strSql = string.Empty;
            SqlCommandBuilder scb;
            SqlConnection myConnection = new SqlConnection(ConnectionString);
            SqlTransaction transaction = null;
            SqlDataAdapter da;
            SqlDataAdapter[] myDataAdapters = new SqlDataAdapter[ds.Tables.Count];
            try
            {
                if (myConnection.State == ConnectionState.Closed)
                {
                    myConnection.Open();
                }
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    if (ds.Tables[i].TableName == "SupplierProduct")
                    {
                        strSql = @"SELECT Id, ManufacturersId, AffiliationId, ProductCode, Barcode, MarketPrice, CostPrice, IsPutaway, Name, ModelNum, 
                                        CategoryId, UnitId, BrandId, LabelId, Keyword, OrderIndex, Description, CreateTime, Release, ImgName, ImgHash, 
                                        IsUnit, IsUnit1, Unit1Id, Conversion1, IsUnit2, Unit2Id, Conversion2, PackingId, Weight, IsMatch, AttributionTemplateId, 
                                        Keyword2, CustomerId, MultipleCategoryId, NotifyState, Notifier, NotifyTime, NotifyType, AuditState, Auditor, AuditTime, 
                                        StockQty, IsOwn, AuditRemark, DeliverStockQty 
                                        FROM " + ds.Tables[i].TableName;
                    }
                    else if (ds.Tables[i].TableName == "ProductSpecData")
                    {
                        strSql = "SELECT [Id],[ProductId],[AffiliationId],[Name],[Value],[Release],[NameOrderIndex],[ValueOrderIndex],[SpecNameId],[SpecValueId] FROM " + ds.Tables[i].TableName + "";
 
                    }
                    else if (ds.Tables[i].TableName == "ProductSpecName")
                    {
                        strSql = "SELECT [Id],[AffiliationId],[Name],[OrderIndex],[Release] FROM " + ds.Tables[i].TableName + "";

                    }
                    else if (ds.Tables[i].TableName == "ProductSpecValue")
                    {
                        strSql = "SELECT [Id],[AffiliationId],[Value],[OrderIndex],[Release] FROM " + ds.Tables[i].TableName + "";

                    }
                    da = new SqlDataAdapter(strSql, myConnection);
                    scb = new SqlCommandBuilder(da);
                    // OverwriteChanges makes the generated update and delete match rows by primary
                    // key only, so the values being saved replace whatever is stored; each select
                    // must return the table's key column for the builder to produce those
                    // commands.
                    scb.ConflictOption = ConflictOption.OverwriteChanges;
                    da.InsertCommand = scb.GetInsertCommand();
                    da.DeleteCommand = scb.GetDeleteCommand();
                    da.UpdateCommand = scb.GetUpdateCommand();
                    myDataAdapters[i] = da;
                }
                // Commands are generated before the transaction starts because generating them
                // queries the schema on this connection; once the transaction exists, every
                // command run on the connection must be attached to it, which the loop below does.
                transaction = myConnection.BeginTransaction();
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    myDataAdapters[i].InsertCommand.Transaction = transaction;
                    myDataAdapters[i].DeleteCommand.Transaction = transaction;
                    myDataAdapters[i].UpdateCommand.Transaction = transaction;
                    // Update applies each table's pending row states; rows left unchanged produce
                    // no commands.
                    myDataAdapters[i].Update(ds, ds.Tables[i].TableName);
                }

                transaction.Commit();
                transaction = null;
                da = null;
                myDataAdapters = null;
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                if (transaction != null)
                {
                    transaction.Rollback();
                }
                return false;
            }
            finally
            {
                // Closing in finally covers both the committed and the rolled-back path.
                if (myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                }
            }
        }

        /// <summary>
        /// 获取指定条件的数据集
        /// </summary>
        /// <param name="sqls">sql语句集合(包含参数)</param>
        /// <param name="tables">表名称集合</param>
        /// <param name="paras">sql语句集合的参数 </param>
        /// <returns></returns>
        private DataSet GetDataSet(string[] sqls, string[] tables, params object[] paras)
        {
            // Runs each query on one connection and fills one new table per query. Values are
            // bound by position: covNum is the smaller of the value count and the name count, so
            // names @ProductCode and @QuarazoDataId with a single value bind only @ProductCode.
            string[] myParateStrings = GetSqlParas(sqls); //获取包含的共有参数
            int covNum = Math.Min(paras == null ? 0 : paras.Length, myParateStrings.Length);

            SqlConnection myConnection = new SqlConnection(ConnectionString);
            SqlCommand myCommand;
            SqlDataAdapter sda;
            SqlParameter pm;
            string tableName = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                if (myConnection.State == ConnectionState.Closed)
                {
                    myConnection.Open();
                }
                foreach (string sqlStr in sqls)
                {
                    // A fresh command and fresh parameter objects are built for every query,
                    // because a SqlParameter can belong to only one command's collection.
                    using (myCommand = new SqlCommand(sqlStr, myConnection))
                    {
                        for (int i = 0; i < covNum; i++)
                        {
                            pm = myCommand.CreateParameter();
                            pm.ParameterName = myParateStrings[i];
                            pm.Value = paras[i];
                            myCommand.Parameters.Add(pm);
                        }

                        using (sda = new SqlDataAdapter(myCommand))
                        {
                            // The table name is chosen by the number of tables filled so far, so
                            // query i lands in tables[i] as long as every earlier query created
                            // its table. FillSchema first copies column types and key information,
                            // then Fill loads the rows.
                            tableName = tables[ds.Tables.Count];

                            sda.FillSchema(ds, SchemaType.Mapped, tableName);
                            sda.Fill(ds, tableName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged: the caller receives whatever tables were filled before
                // the failure, possibly none.
                ExceptionHandler.HandleException(ex);
            }
            finally
            {
                if (myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                }
            }
            return ds;
        }
        #endregion
    }
}
