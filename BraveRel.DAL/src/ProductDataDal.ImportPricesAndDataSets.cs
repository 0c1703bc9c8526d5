/*
 * Handles bulk product maintenance: it updates supply, market and level prices, replaces product
 * images, pages product lists through stored procedures, loads a product with its spec and level
 * rows, writes a DataSet back to the database, runs an index-maintenance procedure and reads spec
 * product data. The price and image updates, SaveData and the index procedure each open their own
 * connection and transaction. The price and image updates carry one success flag through their
 * steps, committing only while it stays true and rolling back otherwise. GetProductByParams
 * returns tables named ProductData, productSpecData, Product_level_mid, productSpecName and
 * productSpecValue, and SaveData picks its SELECT text by those same names, so a loaded DataSet
 * can be edited and passed back to SaveData. The collaborating DAL fields are shared class state
 * and are reassigned at the start of the methods that use them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Model.Enum;
namespace BraveRel.DAL
{
    /// <summary>
    ///  【产品数据】接口
    /// </summary>
    public partial class ProductDataDal : ProductData
    {

        #region 更新产品供价格
        /// <summary>
        /// 更新进价_市场价
        /// </summary>
        /// <param name="manufacturersId">厂商ID</param>
        /// <param name="quarazoDataId">厂商下级ID</param>
        /// <param name="userAccount">操作ID</param>
        /// <param name="productItem">产品信息</param>
        /// <param name="multiproductItem">多级经销商产品价格信息</param>
        /// <param name="oldmultiProductpriceModel">多级产品价格旧信息</param>
        /// <param name="newmultiProductpriceModel">页面保存前多级产品价格信息</param>
        /// <param name="levelmidList">级别价格关系</param>
        /// <param name="levelmidList2">级别价格记录</param>
        /// <param name="levelmidoldList">级别价格关系旧信息</param>
        /// <param name="oldmulpromcp"></param>
        /// <param name="salePriceSetting"></param>
        /// <param name="levelList"></param>
        /// <returns></returns>
        public bool UpdateImportMarketPrice(Guid manufacturersId, Guid quarazoDataId, string userAccount, BraveRel.Model.ProductData productItem, Model.MultiLevelProduct multiproductItem,
            Model.MultiLevelProduct oldmultiProductpriceModel, Model.MultiLevelProduct newmultiProductpriceModel, List<Model.Product_level_mid> levelmidList, List<Model.Product_level_mid> levelmidList2, List<Model.Product_level_mid> levelmidoldList, MultiLevelProductMarketCostOrderPrice oldmulpromcp, bool salePriceSetting, List<Model.LevelData> levelList)
        {

            // The helper DALs are shared class fields, recreated here on the same _dbName on every
            // call, so the steps below depend on these assignments running first.
            multiproductDal = new MultiLevelProductDal(_dbName);
            plmidDal = new Product_level_midDal(_dbName);
            propriceRecordDal = new ProductPriceRecordDal(_dbName);
            multilproductputawayDal = new MultiLevelProductNoPutawayDal(_dbName);
            supplierProductDal = new SupplierProductDal(_dbName);
            // When the current organization is the manufacturer itself, oldmodel is the stored row
            // for productItem.Id; otherwise it is the stored manufacturer product that the
            // multi-level row points to through ManuProductId. It is null when the relevant item
            // is null or its Id is not positive. It is read before the transaction starts, so it
            // holds the pre-update values used by the price records and the ownership checks
            // below.
            BraveRel.Model.ProductData oldmodel = manufacturersId == quarazoDataId ? productItem != null && productItem.Id > 0 ? GetModel(productItem.Id) : null : multiproductItem != null && multiproductItem.Id > 0 ? GetModel(multiproductItem.ManuProductId) : null;
            // The level prices as they were before this save are built from the old relation list
            // and the single old cost/order price model wrapped in a one-element list. They are
            // passed later as the "before" side of the level price record.
            IList<Model.Product_level_mid> oldlevelmidList = GetProductLevelPrice(manufacturersId, quarazoDataId, salePriceSetting, levelList, new List<MultiLevelProductMarketCostOrderPrice>() { oldmulpromcp }, levelmidoldList);

            //现查询该产品是否存在多级价格表中，修改供应商产品时不一定存在该产品
            bool isExistMulti = false;
            // isExistMulti later chooses between updating and adding the multi-level row.
            // isPutaway holds the stored auto-sync putaway setting, which is compared with
            // multiproductItem.IsPutaway to decide whether a putaway change must be pushed. Both
            // stay false when there is no multi-level item.
            bool isPutaway = false;
            if (multiproductItem != null)
            {
                isExistMulti = multiproductDal.Exists(multiproductItem.Id);
                //判断私有产品是否勾选自动同步下架
                isPutaway = multilproductputawayDal.IsPutaway(quarazoDataId, multiproductItem.ManuProductId);
            }
            // re is the single success flag for the whole transaction. Most later steps use the
            // "re ? step : re" pattern, so once a step fails the remaining gated steps are
            // skipped, and the final value chooses between commit and rollback.
            bool re = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // oldPdModel is the product passed as the old side of the level record. It
                        // stays null if neither the manufacturer branch nor the distributor branch
                        // assigns it.
                        BraveRel.Model.ProductData oldPdModel = null;
                        bool issave = false;
                        // Distributor path: issave becomes true only for an existing multi-level
                        // row. For example, with manufacturer A, organization B and
                        // multiproductItem.Id 5, issave is true. When manufacturer and
                        // organization are equal, issave stays false and the product-save branch
                        // below runs instead.
                        if (manufacturersId != quarazoDataId)
                        {
                            //1.如果是分销商，调市场价接口，如果是厂商调产品保存接口
                            if (multiproductItem != null && multiproductItem.Id > 0)
                            {
                                issave = true;
                            }
                        }
                        if (manufacturersId == quarazoDataId)
                        {
                            //保存产品信息
                            if (productItem != null && productItem.Id > 0)
                            {
                                // oldPdModel is taken from productItem as passed in, before the
                                // price record and the update run.
                                oldPdModel = Utility.Clone(productItem);
                                // The price record compares the incoming productItem with
                                // oldmodel, which was read before the transaction. Its return
                                // value is not checked; only the result of the following Update
                                // sets re.
                                propriceRecordDal.AddPriceRecord(manufacturersId, quarazoDataId, userAccount, ProductPriceRecordOperationTypeEnum.ModifyImport, productItem, oldmodel, 0, sqlTran);
                                //更新产品信息
                                re = Update(productItem, sqlTran);

                                // After a successful update of a supplier-linked product, the
                                // supplier product row with the same Id receives the market price,
                                // cost price, putaway flag written as 1 or 0, and order index. The
                                // result of this supplier update does not change re.
                                if (re && productItem.SupplierId != Guid.Empty)
                                {
                                    //供应商修改下架同步到供应商供应产品表
                                    string set = string.Format("MarketPrice={0},CostPrice={1},IsPutaway={2},OrderIndex={3}", productItem.MarketPrice, productItem.CostPrice, productItem.IsPutaway ? 1 : 0, productItem.OrderIndex);
                                    string where = string.Format("Id={0}", productItem.Id);
                                    supplierProductDal.Update(set, where, sqlTran);
                                }
                            }
                        }
                        if (issave)
                        {
                            // In the distributor path, oldPdModel is built from the multi-level
                            // row's manufacturer product Id and its market and cost prices.
                            oldPdModel = new BraveRel.Model.ProductData
                            {
                                Id = multiproductItem.ManuProductId,
                                MarketPrice = multiproductItem.MarketPrice,
                                CostPrice = multiproductItem.CostPrice
                            };
                            // The multi-level price record is the first gate of this branch: every
                            // gated step below runs only if this record returned true.
                            re = propriceRecordDal.AddPriceRecord(manufacturersId, quarazoDataId, userAccount, ProductPriceRecordOperationTypeEnum.ModifyImport, newmultiProductpriceModel, oldmultiProductpriceModel, 0, sqlTran);
                            // Market and cost prices both at zero means the multi-level row is
                            // deleted and the update/add logic in the else branch is skipped. The
                            // delete's return value does not change re.
                            if (multiproductItem.MarketPrice == 0 && multiproductItem.CostPrice == 0)
                            {
                                //多级产品价格表同时改为0，则为供应商取消供应。则删除多级产品表数据     
                                multiproductDal.Delete(multiproductItem.Id, sqlTran);
                            }
                            else
                            {
                                //若当前组织为产品所属客户，则同步供价格到产品信息
                                if (oldmodel != null && oldmodel.CustomerId == quarazoDataId)
                                {
                                    // When the current organization owns the product (CustomerId
                                    // equals quarazoDataId), the product row's market and cost
                                    // prices are overwritten with the multi-level prices so that
                                    // both tables agree.
                                    re = re ? Update(string.Format("MarketPrice={0},CostPrice={1}", multiproductItem.MarketPrice, multiproductItem.CostPrice), "Id=" + oldmodel.IdStr, sqlTran) : re;
                                }
                                // An existing multi-level row is updated. A missing row is added
                                // only when the product belongs to another customer. When the row
                                // is missing and oldmodel is null or owned by this organization,
                                // nothing is written and re keeps the price-record result.
                                if (isExistMulti)
                                {
                                    re = re ? multiproductDal.Update(multiproductItem, sqlTran) : re;

                                }
                                else
                                {
                                    //供应商修改时才有可能到多级经销商供价格更新时，多级经销商供价格表暂无记录，需新增记录
                                    //2.0版本中，考虑厂商修改供应价供价格表需要新增记录
                                    if (oldmodel != null && oldmodel.CustomerId != quarazoDataId)
                                    {
                                        re = re ? multiproductDal.Add(multiproductItem, sqlTran) : re;
                                    }
                                }
                            }
                            //供应商私有产品自动同步下架修改后，同步多级经销商产品自动下架
                            //修改时根据该参数来确认是否选中了自动同步下级
                            if (re)
                            {
                                // Putaway is synced only when the requested flag differs from the
                                // stored auto-sync state. For example, isPutaway false with
                                // multiproductItem.IsPutaway true updates the multi-level putaway
                                // for ManuProductIdStr to true. If this organization also owns the
                                // product, the product row is then set to IsPutaway=1, restricted
                                // to that Id and CustomerId.
                                if (isPutaway != multiproductItem.IsPutaway)
                                {
                                    re = multilproductputawayDal.UpdateMultiLevelProductPutaway(manufacturersId, quarazoDataId, multiproductItem.ManuProductIdStr, multiproductItem.IsPutaway, true, sqlTran);
                                    if (re && oldmodel != null && oldmodel.CustomerId == quarazoDataId)
                                    {
                                        re = Update(string.Format("IsPutaway={0}", multiproductItem.IsPutaway ? 1 : 0), string.Format("Id={0} and CustomerId='{1}'", multiproductItem.ManuProductIdStr, quarazoDataId), sqlTran);
                                    }
                                }
                                //修改产品价格，同步更新所有级别的相同产品的产品市场价
                                if (re && oldmultiProductpriceModel.MarketPrice != newmultiProductpriceModel.MarketPrice)
                                {
                                    // A changed market price is propagated through the multi-level
                                    // table using both the old and the new market price.
                                    // oldmultiProductpriceModel and newmultiProductpriceModel are
                                    // dereferenced without null checks on this path, so the caller
                                    // must supply both whenever issave is true.
                                    re = multiproductDal.UpdateMultiLevelProductMarketPrice(manufacturersId, quarazoDataId,
                                    multiproductItem.ManuProductId, oldmultiProductpriceModel.MarketPrice,
                                    newmultiProductpriceModel.MarketPrice, sqlTran);
                                }
                            }
                        }
                        //产品级别价格 记录
                        re = re ? propriceRecordDal.AddLevelRecord(manufacturersId, quarazoDataId, userAccount, ProductPriceRecordOperationTypeEnum.ModifyImport, oldPdModel, levelmidList2, oldlevelmidList, sqlTran) : re;
                        //删除原有级别价格关系后重新新增
                        plmidDal.DeleteByWhere(string.Format("ManufacturersId='{0}' and ProductId={1}", quarazoDataId, productItem != null ? productItem.Id : multiproductItem.ManuProductId), sqlTran);
                        // Before this loop, the level record is added only while re is true, but
                        // the old level relations are deleted whatever re is; the ProductId in
                        // that delete comes from productItem, or from
                        // multiproductItem.ManuProductId when productItem is null. Here, every
                        // item without a positive Id gets a new Id from GetRandomId.CreateModelId,
                        // even after a failure. Items are added only while re is true, so the
                        // first failed Add stops all further adds.
                        if (levelmidList != null && levelmidList.Count > 0)
                        {
                            foreach (var item in levelmidList)
                            {
                                if (item.Id <= 0)
                                {
                                    item.Id = GetRandomId.CreateModelId();
                                }
                                if (re)
                                {
                                    re = plmidDal.Add(item, sqlTran);
                                }
                            }
                        }
                        //保存价格允许内部显示销售价格名称
                        if (re && issave)
                        {
                            //多级经销商产品级别关系表
                            re = plmidDal.UpdateMultiLevelProductIsAllowPriceName(manufacturersId, quarazoDataId, multiproductItem.ManuProductId, levelmidoldList, levelmidList, null, null, sqlTran);
                        }
                        // A commit makes the deletes, updates and adds above permanent together. A
                        // rollback undoes all of them, including the deletion of the old level
                        // relations.
                        if (re)
                        {
                            sqlTran.Commit();
                        }
                        else
                        {
                            sqlTran.Rollback();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including a null reference from a missing item, is passed
                        // to ExceptionHandler, the result is forced to false and the whole
                        // transaction is rolled back.
                        ExceptionHandler.HandleException(ex);
                        re = false;
                        sqlTran.Rollback();
                    }
                }
                // The explicit Close runs only when no exception escapes; the using block disposes
                // the connection in either case.
                conn.Close();
            }

            // Returns false when the manufacturer path has no productItem with a positive Id,
            // because re is never set to true and every gated step is skipped.
            return re;
        }

        #endregion     


        //更新产品图片

        /// <summary>
        /// 批量更新图片
        /// </summary>
        /// <param name="prodList">产品列表</param>
        /// <param name="attList">附件列表</param>
        /// <param name="productType">
        /// 1:供应商产品,2:供应商私有产品
        /// </param>
        /// <returns></returns>
        public bool UpdateImportImg(List<BraveRel.Model.ProductData> prodList, List<BraveRel.Model.AttachmentData> attList, int productType)
        {
            // The attachment DAL field is recreated per call on the current _dbName.
            attDal = new AttachmentData(_dbName);
            // re is set to true at the start of the try block so that empty lists still commit:
            // with no products and no attachments the transaction commits and the method returns
            // true.
            bool re = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        re = true;
                        for (int i = 0; i < prodList.Count; i++)
                        {
                            // The && short-circuits, so after the first failed product update no
                            // further products are updated. The loop still runs to the end.
                            re = re && Update(prodList[i], tran);

                            //删除原来产品图片
                            int category = productType == 1 ? 79 : 1;
                            // Attachment category 79 with owner PointCustomerId is used when
                            // productType is 1; any other productType uses category 1 with owner
                            // CustomerId. Together with the product Id, these values select the
                            // old image rows to delete.
                            Guid manuCustomerId = productType == 1 ? prodList[i].PointCustomerId : prodList[i].CustomerId;
                            string wheres = string.Format("ManufacturersId='{0}' and itemid={1} and Category={2}", manuCustomerId, prodList[i].Id, category);
                            // A result of zero deleted rows still counts as success (>= 0), so
                            // products that had no previous images do not fail the import.
                            re = re ? attDal.DeleteByWhere(wheres, tran) >= 0 : false;

                        }

                        //更新图片
                        for (int i = 0; i < attList.Count; i++)
                        {
                            // New attachments are added only after every old image has been
                            // deleted, so a product's new images cannot be removed by its own
                            // delete step.
                            re = re && attDal.Add(attList[i], tran);
                        }

                        // The whole batch is all-or-nothing: one failed update, delete or add
                        // rolls back every product and image change.
                        if (re)
                        {
                            tran.Commit();
                        }
                        else
                        {
                            tran.Rollback();
                        }


                    }
                    catch (Exception ex)
                    {
                        // An exception, such as a null prodList or attList, is handled here: it is
                        // logged, the result is forced to false and the transaction is rolled
                        // back.
                        ExceptionHandler.HandleException(ex);
                        re = false;
                        tran.Rollback();
                    }

                }
            }

            return re;
        }


        #region 获取
        /// <summary>
        /// 获厂商页面获取级联视图的所有的产品编码（分页）
        /// </summary>
        /// <param name="ManufacturersId">厂商ID</param>
        /// <param name="wheres">检索条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每一页的大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">out 总数量</param>
        /// <returns>出结果集</returns>
        public DataTable GetQuarazoIdListFromViewManufactor(Guid ManufacturersId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned first because it is an out parameter and must be set on every
            // path, including the exception path below.
            try
            {
                Counts = 0;
                // Page size and page index are sent as VarChar values; the ManufacturersId Guid is
                // sent as its string form in the next lines. @Counts is the only integer parameter
                // and returns the total row count.
                SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@ManufacturersId", SqlDbType.VarChar, 100),
                new SqlParameter("@strWhere", SqlDbType.VarChar, 1000000),
                new SqlParameter("@OrderByFld", SqlDbType.VarChar, 500),
                new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                new SqlParameter("@Counts", SqlDbType.Int)
                };
                sp[0].Value = ManufacturersId.ToString();
                sp[1].Value = wheres;
                sp[2].Value = orderBy;
                sp[3].Value = pageSize;
                sp[4].Value = pageIndex;


                // Marking @Counts as output lets the procedure return the total number of rows
                // across all pages, not only those on the requested page.
                sp[5].Direction = ParameterDirection.Output;
                // RunProcedure fills a DataSet named "ds", and only its first result table is
                // returned. On success, Counts is the value RunProcedure gives through its out
                // parameter.
                return RunProcedure("Proc_ProductList_Manufactor", sp, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                // On failure, callers receive null with Counts 0, so they must check for null
                // before reading rows.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获厂商页面级联视图的所有的产品（分页）
        /// </summary>
        /// <param name="ManufacturersId">厂商ID</param>
        /// <param name="wheres">检索条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每一页的大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">out 总数量</param>
        /// <returns>出结果集</returns>
        public DataTable GetListFromViewManufactor(Guid ManufacturersId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                Counts = 0;
                // Uses the same parameter layout and paging contract as
                // GetQuarazoIdListFromViewManufactor; only the procedure called differs.
                SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@ManufacturersId", SqlDbType.VarChar, 100),
                new SqlParameter("@strWhere", SqlDbType.VarChar, 1000000),
                new SqlParameter("@OrderByFld", SqlDbType.VarChar, 500),
                new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                new SqlParameter("@Counts", SqlDbType.Int)
                };
                sp[0].Value = ManufacturersId.ToString();
                sp[1].Value = wheres;
                sp[2].Value = orderBy;
                sp[3].Value = pageSize;
                sp[4].Value = pageIndex;


                sp[5].Direction = ParameterDirection.Output;
                // Same paging call against the SKU-level manufacturer procedure; Counts and the
                // first result table are handled exactly as in the method above.
                return RunProcedure("Proc_ProductList_Manufactor_SKU", sp, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获分销商页面级联视图的所有的产品编码（分页）
        /// </summary>
        /// <param name="customerId">当前分销商Id</param>
        /// <param name="wheres">检索条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每一页的大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">out 总数量</param>
        /// <returns>出结果集</returns>
        public DataTable GetQuarazoIdListFromViewDistributor(Guid customerId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                Counts = 0;
                // Distributor version of the paging call: the organization id goes in as
                // @customerId instead of @ManufacturersId, with otherwise identical parameters.
                SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@customerId", SqlDbType.VarChar, 100),
                new SqlParameter("@strWhere", SqlDbType.VarChar, 1000000),
                new SqlParameter("@OrderByFld", SqlDbType.VarChar, 500),
                new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                new SqlParameter("@Counts", SqlDbType.Int)
                };
                sp[0].Value = customerId.ToString();
                sp[1].Value = wheres;
                sp[2].Value = orderBy;
                sp[3].Value = pageSize;
                sp[4].Value = pageIndex;


                sp[5].Direction = ParameterDirection.Output;
                // Returns the first table from the distributor list procedure, with the total row
                // count in Counts.
                return RunProcedure("Proc_ProductList_Distributor", sp, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获分销商页面级联视图的所有的产品（分页）
        /// </summary>
        /// <param name="customerId">当前分销商Id</param>
        /// <param name="wheres">检索条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每一页的大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">out 总数量</param>
        /// <returns>出结果集</returns>
        public DataTable GetListFromViewDistributor(Guid customerId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                Counts = 0;
                // Same distributor parameter layout as GetQuarazoIdListFromViewDistributor.
                SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@customerId", SqlDbType.VarChar, 100),
                new SqlParameter("@strWhere", SqlDbType.VarChar, 1000000),
                new SqlParameter("@OrderByFld", SqlDbType.VarChar, 500),
                new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                new SqlParameter("@Counts", SqlDbType.Int)
                };
                sp[0].Value = customerId.ToString();
                sp[1].Value = wheres;
                sp[2].Value = orderBy;
                sp[3].Value = pageSize;
                sp[4].Value = pageIndex;


                sp[5].Direction = ParameterDirection.Output;
                // Calls the SKU-level distributor procedure; on an exception, the catch below
                // returns null with Counts 0.
                return RunProcedure("Proc_ProductList_Distributor_SKU", sp, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 根据SQL语句获得DataSet(执行多个SELECT语句，并获得多个DataTable)
        /// </summary>
        /// <param name="sqls">多个SQL语句的数组</param>
        /// <param name="tables">与SQL语句相对应的DataTabel数组</param>
        /// <param name="paras">SQL语句数组中含有参数，此参数含有相应的参数</param>
        /// <returns>相应的DataSet</returns>
        private DataSet GetDataSet(string[] sqls, string[] tables, params object[] paras)
        {
            // The parameter names that GetSqlParas returns for the statements are paired by
            // position with the supplied values. len is the smaller of the two counts, so extra
            // values are ignored and surplus names get no parameter. For example, two names with
            // two values gives len 2.
            string[] parameters = GetSqlParas(sqls);
            int len = Math.Min(paras == null ? 0 : paras.Length, parameters.Length);
            SqlConnection conn = new SqlConnection(this.ConnectionString);

            SqlCommand cmd;
            SqlDataAdapter adapter;
            SqlParameter prm;

            string tbName = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }

                // Every statement in sqls gets the same first len parameters, and all statements
                // share one open connection.
                foreach (string sql in sqls)
                {
                    using (cmd = new SqlCommand(sql, conn))
                    {
                        for (int i = 0; i < len; i++)
                        {
                            prm = cmd.CreateParameter();
                            prm.ParameterName = parameters[i];
                            prm.Value = paras[i];
                            cmd.Parameters.Add(prm);
                        }


                        using (adapter = new SqlDataAdapter(cmd))
                        {
                            // The output table name is taken from tables at index ds.Tables.Count,
                            // so tables must list one name per statement in the same order.
                            // FillSchema loads column and primary-key information before Fill adds
                            // the rows.
                            tbName = tables[ds.Tables.Count];
                            adapter.FillSchema(ds, SchemaType.Mapped, tbName);
                            adapter.Fill(ds, tbName);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions are handled here and not rethrown, so the DataSet filled so far is
                // returned and may contain fewer tables than there are statements.
                ExceptionHandler.HandleException(ex);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }

            return ds;
        }
        /// <summary>
        /// 根据产品编码获取型号相同的产品信息
        /// </summary>
        /// <param name="strProductCode">产品编码</param>
        /// <param name="strProductName">产品名称</param>
        /// <param name="QuarazoDataId">当前组织Id</param>
        /// <returns></returns>
        public DataSet GetProductByParams(string strProductCode, string strProductName, Guid QuarazoDataId)
        {
            // All three queries key on product code plus owning organization. The spec and level
            // queries use the TOP 1 product Id found by that code, and the level query is also
            // limited to rows whose ManufacturersId is the organization.
            string[] sqls = new string[] {
                    @"SELECT [Id]
                          ,[ManufacturersId]
                          ,[AffiliationId]
                          ,[CustomerId]
                          ,[ProductCode]
                          ,[Barcode]
                          ,[MarketPrice]
                          ,[CostPrice]
                          ,[IsPutaway]
                          ,[Name]
                          ,[ModelNum]
                          ,[CategoryId]
                          ,[MultipleCategoryId]
                          ,[UnitId]
                          ,[BrandId]
                          ,[LabelId]
                          ,[Keyword]
                          ,[OrderIndex]
                          ,[Description]
                          ,[CreateTime]
                          ,[Release]
                          ,[IsHomeShow]
                          ,[HomeOrderIndex]
                          ,[ImgName]
                          ,[IsUnit]
                          ,[IsUnit1]
                          ,[Unit1Id]
                          ,[Conversion1]
                          ,[IsUnit2]
                          ,[Unit2Id]
                          ,[Conversion2]
                          ,[PackingId]
                          ,[Weight]
                          ,[IsSurpassSale]
                          ,[IsAutoSoldout]
                          ,[IsMatch]
                          ,[SupplierId]
                          ,[CustomType]
                          ,[LoadingFee]
                          ,[LoadingFee1]
                          ,[LoadingFee2]
                          ,[IsToDropship]
                          ,[IsFromSupply]
                          ,IsSupplyPutawayDown
                          ,DeliverStockQty,DeliverVirtualSaleQty
                          FROM dbo.ProductData WHERE ProductCode=@ProductCode AND CustomerId=@QuarazoDataId"
                        ,@"SELECT [Id],[ProductId],[AffiliationId],[Name],[Value],[Release],[NameOrderIndex],[ValueOrderIndex],[SpecNameId],[SpecValueId] FROM dbo.productSpecData WHERE productId =(SELECT TOP 1 Id FROM dbo.ProductData WHERE ProductCode=@ProductCode AND CustomerId=@QuarazoDataId)"
                        ,@"SELECT [Id],[ManufacturersId],[ProductId],[LevelId],[IsOrder],[OrderPrice],[MinOrderCount],[MaxOrderCount],[Release],[IsAllowPriceName] FROM dbo.Product_level_mid WHERE ProductId =(SELECT TOP 1 Id FROM dbo.ProductData WHERE ProductCode=@ProductCode AND CustomerId=@QuarazoDataId) and ManufacturersId=@QuarazoDataId" };
            // Values are passed in the order product code, organization id to match the parameters
            // in the statements. The result tables are named ProductData, productSpecData and
            // Product_level_mid.
            DataSet ds = GetDataSet(sqls, new string[] { "ProductData", "productSpecData", "Product_level_mid" }, strProductCode, QuarazoDataId);
            DataSet ds1;
            // No product with this code for the organization: the spec names and values are looked
            // up through the AffiliationId of a product with the same name. For example, an
            // unknown code with a known name still returns that name's spec names and values
            // beside an empty ProductData table.
            if (ds.Tables[0].DefaultView.Count == 0)
            {
                sqls = new string[]{@"SELECT [Id],[AffiliationId],[Name],[OrderIndex],[Release],IsAllowCustom FROM dbo.productSpecName WHERE AffiliationId=(SELECT TOP 1 AffiliationId FROM dbo.ProductData WHERE Name=@ProductName AND CustomerId=@QuarazoDataId)"                       
                    ,@"SELECT [Id],[AffiliationId],[Value],[OrderIndex],[Release],IsCustom FROM dbo.productSpecValue WHERE AffiliationId=(SELECT TOP 1 AffiliationId FROM dbo.ProductData WHERE Name=@ProductName AND CustomerId=@QuarazoDataId)"};
                ds1 = GetDataSet(sqls, new string[] { "productSpecName", "productSpecValue" }, strProductName, QuarazoDataId);
            }
            else
            {
                sqls = new string[]{@"SELECT [Id],[AffiliationId],[Name],[OrderIndex],[Release],IsAllowCustom FROM dbo.productSpecName WHERE AffiliationId=@AffiliationId"                       
                    ,@"SELECT [Id],[AffiliationId],[Value],[OrderIndex],[Release],IsCustom FROM dbo.productSpecValue WHERE AffiliationId=@AffiliationId"};
                // With a match, the spec names and values come from the AffiliationId of the first
                // matching product row.
                ds1 = GetDataSet(sqls, new string[] { "productSpecName", "productSpecValue" }, ds.Tables[0].Rows[0]["AffiliationId"].ToString());
            }
            // ToList takes a snapshot because tables are removed from ds1 while iterating. A
            // DataTable can belong to only one DataSet, so each table is removed from ds1 before
            // it is added to ds. ds then holds five tables in the order SaveData expects.
            ds1.Tables.Cast<DataTable>().ToList().ForEach(f =>
            {
                ds1.Tables.Remove(f);
                ds.Tables.Add(f);
            });
            return ds;
        }

        #endregion

        #region 保存


        /// <summary>
        /// 根据表名保存表
        /// </summary>
        /// <param name="ds">表数据</param>
        /// <returns>是否保存成功</returns>
        public bool SaveData(DataSet ds)
        {
            string sql = string.Empty;
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            SqlTransaction tran = null;
            SqlDataAdapter adapter;
            // One adapter per table, indexed like ds.Tables, so the second loop can reuse adapter
            // i for table i.
            SqlDataAdapter[] sdaArr = new SqlDataAdapter[ds.Tables.Count];

            SqlCommandBuilder sqlCommandBuilder;
            try
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }

                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    if (ds.Tables[i].TableName == "ProductData")
                    {
                        // These column lists become the columns of the generated INSERT, UPDATE
                        // and DELETE commands, so the DataTable columns must match them. The
                        // productSpecName and productSpecValue lists below do not include
                        // IsAllowCustom or IsCustom, so the generated commands leave those columns
                        // out.
                        sql = @"SELECT [Id]
                                ,[ManufacturersId],[AffiliationId],[CustomerId],[ProductCode],[Barcode],[MarketPrice],[CostPrice],[IsPutaway],[Name],[ModelNum],[CategoryId],MultipleCategoryId,[UnitId],[BrandId],[LabelId],[Keyword],[OrderIndex],[Description]
                                ,[CreateTime],[Release],[IsHomeShow],[HomeOrderIndex],[ImgName],[IsUnit],[IsUnit1],[Unit1Id],[Conversion1],[IsUnit2],[Unit2Id],[Conversion2],[PackingId],[Weight],[IsSurpassSale],[IsAutoSoldout],[IsMatch],SupplierId
                                ,LoadingFee,LoadingFee1,LoadingFee2,[IsToDropship],[IsFromSupply],IsSupplyPutawayDown,DeliverStockQty,DeliverVirtualSaleQty
                                        FROM " + ds.Tables[i].TableName;
                    }
                    else if (ds.Tables[i].TableName == "productSpecData")
                    {
                        sql = @"SELECT [Id],[ProductId],[AffiliationId],[Name],[Value],[Release],[NameOrderIndex],[ValueOrderIndex],[SpecNameId],[SpecValueId] FROM " + ds.Tables[i].TableName;
                    }
                    else if (ds.Tables[i].TableName == "Product_level_mid")
                    {
                        sql = @"SELECT [Id],[ManufacturersId],[ProductId],[LevelId],[IsOrder],[OrderPrice],[MinOrderCount],[MaxOrderCount],[Release],[IsAllowPriceName] FROM " + ds.Tables[i].TableName;
                    }
                    else if (ds.Tables[i].TableName == "productSpecName")
                    {
                        sql = @"SELECT [Id],[AffiliationId],[Name],[OrderIndex],[Release] FROM " + ds.Tables[i].TableName;
                    }
                    else if (ds.Tables[i].TableName == "productSpecValue")
                    {
                        sql = @"SELECT [Id],[AffiliationId],[Value],[OrderIndex],[Release] FROM " + ds.Tables[i].TableName;
                    }

                    // All adapters and command builders are created before the transaction begins.
                    // Generating the commands reads schema through the SELECT on this connection,
                    // and a command on a connection with a pending local transaction must carry
                    // that transaction.
                    adapter = new SqlDataAdapter(sql, conn);
                    // OverwriteChanges makes the UPDATE and DELETE WHERE clauses match on the
                    // primary key only, so the saved rows overwrite the database values without
                    // concurrency checks. The underlying table must have a primary key for update
                    // and delete commands to be generated.
                    sqlCommandBuilder = new SqlCommandBuilder(adapter) { ConflictOption = ConflictOption.OverwriteChanges };
                    adapter.InsertCommand = sqlCommandBuilder.GetInsertCommand();
                    adapter.DeleteCommand = sqlCommandBuilder.GetDeleteCommand();
                    adapter.UpdateCommand = sqlCommandBuilder.GetUpdateCommand();

                    sdaArr[i] = adapter;
                }

                //一、DataTable更新Database在事务中进行。
                tran = conn.BeginTransaction();

                // Each table's generated commands are bound to the one transaction. Update then
                // applies that table's added, modified and deleted rows, taking the tables in
                // DataSet order: product rows first when the DataSet came from GetProductByParams.
                for (int j = 0; j < ds.Tables.Count; j++)
                {
                    sdaArr[j].InsertCommand.Transaction = tran;
                    sdaArr[j].DeleteCommand.Transaction = tran;
                    sdaArr[j].UpdateCommand.Transaction = tran;

                    sdaArr[j].Update(ds, ds.Tables[j].TableName);
                }

                // tran is cleared after the commit so that a later exception cannot reach the
                // rollback in the catch block with an already committed transaction.
                tran.Commit();
                tran = null;
                adapter = null;
                sdaArr = null;

                return true;
            }
            catch (Exception ex)
            {
                // A failure while building commands happens before any transaction exists, so tran
                // is null and nothing is rolled back. A failure during Update rolls back the
                // changes to every table.
                ExceptionHandler.HandleException(ex);

                if (tran != null)
                {
                    tran.Rollback();
                }

                return false;
            }
            finally
            {
                // The finally block closes the connection whether the save succeeded or failed.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }

        }

        #endregion

        /// <summary>
        /// 重建索引
        /// </summary>
        /// <param name="type">1.重建表索引2.重新组织索引3.优化系统表4.删除计划缓存</param>
        /// <param name="tablenames">
        /// </param>
        /// 1.数据库名,表名;
        /// 2.数据库名,表名,索引名;
        /// 3.当type=3时，此参数值传系统表名，如：sysreferences
        /// 4.此参数值无意义
        /// <returns></returns>
        public bool TableDBCCDBREINDEX(int type, string tablenames)
        {
            // result becomes true only when the procedure ran and committed without an exception.
            bool result = false;

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {

                SqlCommand com = new SqlCommand();
                // A 120-second timeout allows for the long-running maintenance work, which would
                // exceed the default command timeout.
                com.CommandTimeout = 120;
                com.Connection = conn;

                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        com.Transaction = tran;
                        com.CommandText = "Proc_DBCC_DBREINDEX";
                        com.CommandType = CommandType.StoredProcedure;
                        // Clearing the parameters keeps this new command limited to the two added
                        // below.
                        com.Parameters.Clear();//清除参数

                        //参数赋值

                        SqlParameter[] parameters = new SqlParameter[]
                        {
                    new SqlParameter("@Type",SqlDbType.Int,2),
                    new SqlParameter("@TableNames",SqlDbType.VarChar,1000000)
                        };
                        parameters[0].Value = type;
                        parameters[1].Value = tablenames;

                        foreach (SqlParameter item in parameters)
                        {
                            com.Parameters.Add(item);
                        }

                        //执行
                        com.ExecuteNonQuery();


                        tran.Commit();
                        result = true;

                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }

                conn.Close();

            }


            return result;
        }


        /// <summary>
        /// Calls Proc_SpecProductData with the option "Manufacturers", the organization id, the
        /// customer id and the affiliation id as text, and returns the first result table, or null
        /// after an exception is handled.
        /// </summary>
        public DataTable GetSpecProductData(Guid QuarazoDataId, Guid CustomerId, string AffiliationId)
        {
            try
            {
                SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@Options", SqlDbType.VarChar, 50),
                new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier),
                new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier),            
                new SqlParameter("@AffiliationId", SqlDbType.VarChar, 100)
                };
                sp[0].Value = "Manufacturers";
                sp[1].Value = QuarazoDataId;
                sp[2].Value = CustomerId;
                sp[3].Value = AffiliationId;
                return RunProcedureOutDataSet("Proc_SpecProductData", sp).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Same procedure and parameters as GetSpecProductData, but with the option "MultiLevel".
        /// Both methods return null after an exception is handled, so callers must check for null.
        /// </summary>
        public DataTable GetSpecProductData_MultiLevel(Guid QuarazoDataId, Guid CustomerId, string AffiliationId)
        {
            try
            {
                SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@Options", SqlDbType.VarChar, 50),
                new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier),
                new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier),            
                new SqlParameter("@AffiliationId", SqlDbType.VarChar, 100)
                };
                sp[0].Value = "MultiLevel";
                sp[1].Value = QuarazoDataId;
                sp[2].Value = CustomerId;
                sp[3].Value = AffiliationId;
                return RunProcedureOutDataSet("Proc_SpecProductData", sp).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
