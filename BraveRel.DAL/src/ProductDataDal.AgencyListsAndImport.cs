/*
 * Data-access methods for product rows. The read methods list paged products grouped by
 * AffiliationId, run customer and agency product queries through stored procedures, and fetch
 * export, spec and promotion data. UpdateImport merges imported products with their level, spec,
 * spec-name and spec-value rows in a single transaction. Most read methods fill a SqlParameter
 * array or build SQL text, then call inherited helpers such as RunProcedure,
 * RunProcedureOutDataSet, GetListByPager or Query and return the first DataTable. Failures are
 * passed to ExceptionHandler and come back as null, false or a zero count, so callers must check
 * for those. GetCustomerProductList is the exception and lets errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using System.Data;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    public partial class ProductDataDal : ProductData
    {
        /// <summary>
        /// 根据代理商生产商ID和代理商产品ID批量修改生产商产品上架字段
        /// </summary>
        /// <param name="manufacturersId">生产商ID</param>
        /// <param name="quarazoDataId">代理商产品ID</param>
        /// <returns></returns>
        public bool UpdateProductPutawayAllAgency(Guid manufacturersId, Guid quarazoDataId)
        {
            const string procName = "Proc_Product_PutawayAllAgency";
            // Both ids are sent as text. Guid.ToString gives a 36-character string, which fits the
            // 100-character VarChar.
            SqlParameter[] param = { 
			                         new SqlParameter("@ManufacturersId",SqlDbType.VarChar,100),
									 new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100)									                       
			                   };
            param[0].Value = manufacturersId.ToString();
            param[1].Value = quarazoDataId.ToString();
            try
            {
                // The DataSet is discarded. Success means only that the procedure ran without
                // throwing, so true does not show that any row was changed.
                RunProcedureOutDataSet(procName, param);
                return true;
            }
            catch (Exception ex)
            {
                // Any database error is logged and reported as false rather than rethrown.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 获取产品表按代理商ID分组后数据集
        /// </summary>
        /// <param name="wheres">查询条件</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="Counts">记录数</param>
        /// <returns></returns>
        public DataTable GetQuarazoIdList(string wheres, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Builds a derived table named t that GetListByPager pages over. It holds one row
                // per AffiliationId, carrying that group's largest OrderIndex and latest
                // CreateTime.
                StringBuilder strWhere = new StringBuilder();
                strWhere.Append("(SELECT MAX(OrderIndex) AS OrderIndex,AffiliationId,MAX(CreateTime) AS CreateTime FROM [View_ProductInfo]");
                // The keyword filter and the WHERE clause are applied only for a non-empty
                // condition. An empty or null wheres groups every row in the view.
                if (!string.IsNullOrEmpty(wheres))
                {
                    wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                    strWhere.AppendFormat(" WHERE {0}", wheres);
                }
                // Example: AffiliationId A has two rows with OrderIndex 3 and 5. They collapse
                // into one row for A with OrderIndex 5, so A sorts by its highest index.
                strWhere.Append(" GROUP BY AffiliationId)t");
                // The derived table is the source, only the AffiliationId column is selected, and
                // "1=1" is a no-op outer filter because the real filter sits inside the subquery.
                return GetListByPager(strWhere.ToString(), "[AffiliationId]", "1=1", "OrderIndex DESC,CreateTime DESC", pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be set on every path, so the failure path reports zero
                // records along with the null table.
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// 获取会员产品AffiId集合
        /// </summary>
        /// <param name="customerId">会员Id</param>
        /// <param name="searchContent">查询条件</param>
        /// <param name="isCategorySearch">是否按分类查询</param>
        /// <param name="multproCategoryIds">多级分类ids</param>
        /// <param name="proCategoryIds">一级+二级分类ids</param>
        /// <param name="proAndCategoryIds">并集分类ids</param>
        /// <param name="wheres">产品where条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="isOrderwhere">是否是基于商城的查询</param>
        /// <param name="Counts">总条数</param>
        /// <returns>产品集合</returns>
        public DataTable GetCustimerQuarazoIdList(Guid customerId, string searchContent,bool isCategorySearch,string multproCategoryIds, string proCategoryIds, string proAndCategoryIds, string wheres, string orderBy, int pageSize, int pageIndex, bool isOrderwhere ,out int Counts)
        {
            try
            {
                // The product condition goes through the keyword filter before it reaches the
                // procedure. The other string arguments are passed as they are.
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                // Assigns the out value before any call, so it is defined whatever happens later.
                // RunProcedure overwrites it through its own out argument.
                Counts = 0;
                SqlParameter[] param = { 
			                         new SqlParameter("@CustomerId",SqlDbType.VarChar,100),
									 new SqlParameter("@strSearch",SqlDbType.VarChar,1000000),
                                          new SqlParameter("@IsCategorySearch",SqlDbType.Bit,1),
                                       new SqlParameter("@strMultProCategoryIds",SqlDbType.VarChar,1000000),
									   new SqlParameter("@strProCategoryIds",SqlDbType.VarChar,1000000),	
                                        new SqlParameter("@strAndProCategoryIds",SqlDbType.VarChar,1000000),	
                                        new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
									   new SqlParameter("@IsOrderWhere",SqlDbType.BigInt),									   
									   new SqlParameter("@OrderByFld",SqlDbType.VarChar,1000000),   
									   new SqlParameter("@pageSize",SqlDbType.VarChar,50), 
                                       new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
									   new SqlParameter("@Counts",SqlDbType.Int)									                        
			                   };
                param[0].Value = customerId.ToString();
                param[1].Value = searchContent;
                param[2].Value = isCategorySearch;
                param[3].Value = multproCategoryIds;
                param[4].Value = proCategoryIds;
                param[5].Value = proAndCategoryIds;
                param[6].Value = wheres;
                param[7].Value = isOrderwhere;
                param[8].Value = orderBy;
                // pageSize and pageIndex are ints but are bound to VarChar parameters, so ADO.NET
                // sends them as text.
                param[9].Value = pageSize;
                param[10].Value = pageIndex;
                // Only @Counts is an output parameter, and RunProcedure hands its value back
                // through Counts. Every other parameter is input.
                param[11].Direction = ParameterDirection.Output;
                const string procName = "Proc_Product_OrderPrice";

                // Only the first result table is returned. Any exception, including one from a
                // missing table, is logged below and the caller gets null with Counts 0.
                return RunProcedure(procName, param, "ds",out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取导出产品数据
        /// </summary>
        /// <param name="manufacturersId">生产商ID</param>
        /// <param name="brandids">品牌Ids</param>
        /// <param name="labelids">标签Ids</param>
        /// <param name="categoryIds">导入时选择的分类，一级+二级</param>
        /// <param name="isPutaway">是否上架0=未上架，1=已上架</param>
        /// <param name="supplierId">供应商Id</param>
        /// <param name="isLoadingFee">是否含装载费：0-含；1-不含</param>
        /// <param name="orderBy">排序，如“IsPutaway,CreateTime desc“</param>
        /// <returns></returns>
        public DataTable GetProductOutputDataTable(Guid manufacturersId, string brandids, string labelids, string categoryIds,string isPutaway, string supplierId, bool isLoadingFee, string orderBy)
        {
            const string procName = "Proc_Product_Output";
            try
            {
                SqlParameter[] param = {
									   new SqlParameter("@ManufacturersId",SqlDbType.VarChar,100) ,
									   new SqlParameter("@Brandids",SqlDbType.VarChar,10000000) ,
									   new SqlParameter("@Labelids",SqlDbType.VarChar,10000000) ,
                                       new SqlParameter("@CategoryIds",SqlDbType.VarChar,10000000),
									   new SqlParameter("@SupplierId",SqlDbType.VarChar,100),   
                                        new SqlParameter("@IsPutaway",SqlDbType.VarChar,10),  
                                         new SqlParameter("@IsLoadingFee",SqlDbType.Bit,2),  
									   new SqlParameter("@OrderBy",SqlDbType.VarChar,500)
									 };

                // The nine-element parameter order must match the indices used here. param[4] is
                // SupplierId and param[5] is IsPutaway, the reverse of the method's argument
                // order.
                param[0].Value = manufacturersId.ToString();
                param[1].Value = brandids;
                param[2].Value = labelids;
                param[3].Value = categoryIds;
                // supplierId is already a string. If it is null, this call throws, the catch logs
                // the error, and the method returns null.
                param[4].Value = supplierId.ToString();
                param[5].Value = isPutaway;
                param[6].Value = isLoadingFee;
                param[7].Value = orderBy;
                // Uses the RunProcedure overload that takes an extra numeric argument and no
                // output count, and returns the first table.
                return RunProcedure(procName, param, "ds", 100).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
            
        }
        /// <summary>
        /// 获取产品表按代理商ID分组后数据集
        /// </summary>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序，如“IsPutaway,CreateTime desc“</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="Counts">记录数</param>
        /// <returns></returns>
        public DataTable GetQuarazoIdListFromViewForAgency(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // For each AffiliationId, VPMP1 takes the lowest product Id among rows matching
                // the filter. The join to VPMP2 then fetches that product's full view row.
                // Example: if A has matching products 7 and 9, only row 7 is returned for A.
                string sqlcte = "(select VPMP2.* from (select AffiliationId, MIN(Id) ProductId from [View_Product_MultiLevel_OrderPrice] where 1=1 and {0} group by AffiliationId) as VPMP1 join(select * from [View_Product_MultiLevel_OrderPrice] where 1=1 and  {1}) as VPMP2 on VPMP1.AffiliationId = VPMP2.AffiliationId and VPMP1.ProductId = VPMP2.Id)t";
                // An empty or whitespace orderBy falls back to the same ordering GetQuarazoIdList
                // uses: OrderIndex then CreateTime, newest first.
                string OrderBy = string.IsNullOrWhiteSpace(orderBy) ? "OrderIndex DESC,CreateTime DESC" : orderBy;
                // The filtered condition follows a literal "and" in both halves of the query, so
                // the caller must pass a non-empty condition.
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                StringBuilder strWhere = new StringBuilder();
                // The same condition fills {0} and {1}. This makes the representative row chosen
                // in VPMP1 also satisfy the filter in VPMP2, so the join finds it.
                strWhere.AppendFormat(sqlcte, wheres,wheres);
                // Selects every column of the joined row from derived table t. As in
                // GetQuarazoIdList, "1=1" is a no-op outer filter.
                return GetListByPager(strWhere.ToString(), "*", "1=1", OrderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获取会员产品AffiId集合（代理商）
        /// </summary>
        /// <param name="customerId">会员Id</param>
        /// <param name="searchContent">查询条件</param>
        /// <param name="isCategorySearch">是否按分类查询</param>
        /// <param name="multproCategoryIds">多级分类ids</param>
        /// <param name="proCategoryIds">一级+二级分类ids</param>
        /// <param name="proAndCategoryIds">并集分类ids</param>
        /// <param name="wheres">产品where条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="isOrderwhere">是否是基于商城的查询</param>
        /// <param name="Counts">总条数</param>
        /// <returns>产品集合</returns>
        public DataTable GetQuarazoIdListFromViewForAgency(Guid customerId, string searchContent, bool isCategorySearch, string multproCategoryIds, string proCategoryIds, string proAndCategoryIds, string wheres, string orderBy, int pageSize, int pageIndex, bool isOrderwhere, out int Counts)
        {
            try
            {
                // This overload takes the same twelve parameters, in the same order, as
                // GetCustimerQuarazoIdList. Only the stored procedure it calls differs.
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                Counts = 0;
                SqlParameter[] param = { 
			                         new SqlParameter("@CustomerId",SqlDbType.VarChar,100),
									 new SqlParameter("@strSearch",SqlDbType.VarChar,1000000),
                                          new SqlParameter("@IsCategorySearch",SqlDbType.Bit,1),
                                       new SqlParameter("@strMultProCategoryIds",SqlDbType.VarChar,1000000),
									   new SqlParameter("@strProCategoryIds",SqlDbType.VarChar,1000000),	
                                        new SqlParameter("@strAndProCategoryIds",SqlDbType.VarChar,1000000),	
                                        new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
									   new SqlParameter("@IsOrderWhere",SqlDbType.BigInt),									   
									   new SqlParameter("@OrderByFld",SqlDbType.VarChar,1000000),   
									   new SqlParameter("@pageSize",SqlDbType.VarChar,50), 
                                       new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
									   new SqlParameter("@Counts",SqlDbType.Int)									                        
			                   };
                param[0].Value = customerId.ToString();
                param[1].Value = searchContent;
                param[2].Value = isCategorySearch;
                param[3].Value = multproCategoryIds;
                param[4].Value = proCategoryIds;
                param[5].Value = proAndCategoryIds;
                param[6].Value = wheres;
                param[7].Value = isOrderwhere;
                param[8].Value = orderBy;
                param[9].Value = pageSize;
                param[10].Value = pageIndex;
                param[11].Direction = ParameterDirection.Output;
                // This procedure name is the only difference from GetCustimerQuarazoIdList, so
                // parameter changes must be made in both methods.
                const string procName = "Proc_Product_MultiLevel_OrderPrice";

                return RunProcedure(procName, param, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取产品规格名数据集
        /// </summary>
        /// <param name="productIds">商品ids用','隔开</param>
        /// <returns></returns>
        public DataTable GetProductSpecNameValueList(string productIds)
        {
            // A null, empty or whitespace id list skips the database call and returns null.
            // Callers therefore see the same value for "no ids" and for a failure.
            if (!string.IsNullOrWhiteSpace(productIds))
            {
                try
                {
                    const string procName = "Proc_GetProduct_SpecName";
                    SqlParameter[] param = {                            
                           new SqlParameter("@ProductIds",SqlDbType.VarChar,1000000)                         
                          };
                    param[0].Value = productIds;
                    // The comma-separated id string is passed as a single parameter. Splitting it
                    // is left to the procedure.
                    return RunProcedureOutDataSet(procName, param).Tables[0];
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取产品表按代理商ID分组后规格数据集
        /// </summary>
        /// <param name="affidataIds">代理商id用','隔开</param>
        /// <returns></returns>
        public DataTable GetProductSpecCountList(string affidataIds)
        {
            try
            {
                // Each single quote is doubled so that every id stays inside its own quoted SQL
                // literal once the list is wrapped in quotes. A null input stays null.
                string safeIds = affidataIds == null ? null : affidataIds.Replace("'", "''");
                // The comma-separated ids, with ',' swapped for "','" by
                // Utility.ReplacesSplitString, are wrapped in outer quotes to form the IN list.
                string quarazoIds = "'" + Utility.ReplacesSplitString(safeIds, ',', "','") + "'";
                // Counts ProductData rows per AffiliationId and returns SpecCount as
                // decimal(18,0). Ids with no rows are left out of the result rather than returned
                // with zero.
                string wheres = "select " + "AffiliationId," + "convert(decimal(18,0),count(*)) as SpecCount from ProductData where AffiliationId in(" + quarazoIds + ") group by AffiliationId ";
                // Runs the text query through the inherited Query helper and returns its first
                // table.
                return this.Query(wheres).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取产品促销活动列表
        /// </summary>
        /// <param name="affidataId">代理商产品ID</param>
        /// <param name="customerId">会员Id</param>
        /// <param name="state">上下架状态；-1：全部；0：审核中；1：上架；2：下架；3：暂停销售</param>
        /// <param name="propromCategory">单品促销活动分类；-1：全部；0：预埋促销；1：进行中；2：已结束</param>
        /// <param name="combpromCategory">组合促销活动分类：；-1：全部；0：预埋促销；1：进行中；2：已结束</param>
        /// <param name="productIds">生产商产品ID,逗号分隔</param>
        /// <returns>活动列表</returns>
        public DataTable GetProductPromotionList(Guid affidataId, Guid customerId, int state, int propromCategory, int combpromCategory, string productIds)
        {
            try
            {
                const string procName = "Proc_GetProduct_Promotion";
                SqlParameter[] param = {
			                         new SqlParameter("@AffidataId",SqlDbType.VarChar,100),
									 new SqlParameter("@CustomerId",SqlDbType.VarChar,100),	
                                        new SqlParameter("@State",SqlDbType.Int),	
                                        new SqlParameter("@ProPromCategory",SqlDbType.Int),	
                                        new SqlParameter("@CombPromCategory",SqlDbType.Int),	
                                        new SqlParameter("@ProductIds",SqlDbType.VarChar,1000000)                                        
			                   };
                param[0].Value = affidataId.ToString();
                param[1].Value = customerId.ToString();
                // The int filters are converted to strings even though the parameters are typed
                // Int, so ADO.NET converts them back when it sends them. The value -1 means "all"
                // for each filter.
                param[2].Value = state.ToString();
                param[3].Value = propromCategory.ToString();
                param[4].Value = combpromCategory.ToString();
                param[5].Value = productIds;
                return RunProcedureOutDataSet(procName, param).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取某个商城下商品
        /// </summary>
        /// <param name="customerId">会员Id</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderbyStr">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <returns></returns>
        public DataTable GetCustomerProductList(Guid customerId,string strWhere, string orderbyStr,
            int pageSize, int pageIndex,bool isPack,bool isAgency,out int Counts)
        {
            try
            {
                Counts = 0;
                SqlParameter[] sqlParams = { 
			                         new SqlParameter("@customerId",SqlDbType.UniqueIdentifier,32),
									 new SqlParameter("@whereStr",SqlDbType.VarChar,8000),
                                       new SqlParameter("@orderByStr",SqlDbType.VarChar,5000),	
									 new SqlParameter("@pageSize",SqlDbType.Int),
									   new SqlParameter("@pageIndex",SqlDbType.Int),
                                        new SqlParameter("@isPack",SqlDbType.BigInt),
                                         new SqlParameter("@isAgency",SqlDbType.BigInt),
									   new SqlParameter("@Counts",SqlDbType.Int)									                        
			                   };
                sqlParams[0].Value = customerId;
                sqlParams[1].Value = strWhere;
                sqlParams[2].Value = orderbyStr;
                sqlParams[3].Value = pageSize;
                sqlParams[4].Value = pageIndex;
                // The bool flags are bound to BigInt parameters, and ADO.NET converts them to
                // numbers.
                sqlParams[5].Value = isPack;
                sqlParams[6].Value = isAgency;
                sqlParams[7].Direction = ParameterDirection.Output;
                const string procName = "Proc_GetCustomerProduct";
                return RunProcedure(procName, sqlParams, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                // Unlike the other readers, this method does not log or return null. Every
                // exception is rethrown to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Imports products in one transaction. Each dictionary is keyed by product Id. A product
        /// is processed only if all four child dictionaries contain its key. The children are then
        /// read back by prd.Id, so each key must equal its product's Id. The first failed write
        /// stops the loop and rolls everything back.
        /// </summary>
        public bool UpdateImport(System.Collections.Generic.Dictionary<long, Model.ProductData> dicPrductData, Dictionary<long, System.Collections.Generic.List<Model.ProductSpecData>> dicSpecList
            , Dictionary<long, System.Collections.Generic.List<Model.Product_level_mid>> dicLevelList, Dictionary<long, System.Collections.Generic.List<Model.ProductSpecName>> dicSpecNameList, Dictionary<long, System.Collections.Generic.List<Model.ProductSpecValue>> dicSpecValueList)
        {
            // The helper DAL fields are rebuilt from _dbName on every call, so they always point
            // at the same database as this instance.
            plmidDal = new Product_level_midDal(_dbName);
            productSpecDal = new ProductSpecData(_dbName);
            specNameDal = new ProductSpecName(_dbName);
            specValueDal = new ProductSpecValue(_dbName);
            stockdal = new StockDal(_dbName);
            stockroomdal = new StockRoom(_dbName);
            // result starts false. If dicPrductData is empty, or no product has entries in all
            // four child dictionaries, nothing is written, the transaction is rolled back, and the
            // method returns false.
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        Model.ProductData prd = null;
                        System.Collections.Generic.List<Model.ProductSpecData> specList = null;
                        System.Collections.Generic.List<Model.Product_level_mid> levelList = null;
                        System.Collections.Generic.List<Model.ProductSpecName> specnameList = null;
                        System.Collections.Generic.List<Model.ProductSpecValue> specvalueList = null;
                        Guid mId = Guid.Empty;
                        foreach (var item in dicPrductData)
                        {
                            DataView dv1;
                            DataView dv2;
                            prd = item.Value;
                            // Products missing from any child dictionary are skipped without
                            // changing result or logging anything.
                            if (dicSpecList.ContainsKey(item.Key) && dicLevelList.ContainsKey(item.Key) && dicSpecNameList.ContainsKey(item.Key) && dicSpecValueList.ContainsKey(item.Key))
                            {
                                specList = dicSpecList[prd.Id];
                                levelList = dicLevelList[prd.Id];
                                specnameList = dicSpecNameList[prd.Id];
                                specvalueList = dicSpecValueList[prd.Id];
                                // The manufacturer used for level rows and stock is taken from the
                                // first level entry. With no level entries it falls back to the
                                // product's own ManufacturersId.
                                mId = levelList.Count == 0 ? prd.ManufacturersId : levelList[0].ManufacturersId;
                                // Current spec, level, spec-name and spec-value rows are loaded
                                // before any writes. They serve as the "old" state that the
                                // incoming lists are compared against below.
                                DataTable oldspecdt = productSpecDal.GetList(string.Format("productid='{0}'", prd.Id));
                                DataTable oldlevel = plmidDal.GetList(string.Format("ManufacturersId='{0}' and productId={1}", mId, prd.Id));
                                DataTable oldspecname = specNameDal.GetList(string.Format("AffiliationId='{0}'", prd.AffiliationId));
                                DataTable oldspecvalue = specValueDal.GetList(string.Format("AffiliationId='{0}'", prd.AffiliationId));
                                dv1 = oldspecdt.DefaultView;
                                dv2 = oldlevel.DefaultView;
                                DataView specnamedv = oldspecname.DefaultView;
                                var oldspecvaluelist = BraveRel.Comm.DataTableHelper.DataTableToList<Model.ProductSpecValue>(oldspecvalue);
                                // No existing product with this Id means an insert. A new product
                                // also gets a zero-quantity stock row. An existing product is
                                // updated and keeps its stock untouched.
                                if (GetModel(prd.Id) == null)
                                {
                                    result = Add(prd, trans);
                                    // Looks for the default stock room where ManufacturersId is
                                    // mId and CustomerId is the product's ManufacturersId. If none
                                    // is found, the stock row uses Guid.Empty as RoomId.
                                    DataTable rdt = stockroomdal.GetList(string.Format(" [ManufacturersId]='{0}' and [CustomerId]='{1}' and [IsDefault]=1", mId, prd.ManufacturersId));
                                    Guid rId = Guid.Empty;
                                    if (rdt != null && rdt.Rows != null && rdt.Rows.Count > 0)
                                    {
                                        rId = Guid.Parse(rdt.Rows[0]["Id"].ToString());
                                    }
                                    // Because of the &&, the stock row is added only if the
                                    // product insert succeeded, and a failure of either makes
                                    // result false.
                                    result = result && stockdal.Add(new Model.Stock()
                                    {
                                        Id = Guid.NewGuid(),
                                        ManufacturersId = mId,
                                        CustomerId = prd.ManufacturersId,
                                        RoomId = rId,
                                        ProductId = prd.Id,
                                        StockQty = 0,
                                        FactQty = 0,
                                        CreateTime = DateTime.Now,
                                        UpdateTime = DateTime.Now,
                                        State = 1,
                                        Release = true
                                    }, trans);
                                }
                                else
                                {
                                    result = Update(prd, trans);
                                }
                                // Deletes existing level rows whose id is absent from the incoming
                                // list. Their success is not added into result. This loop runs
                                // before any RowFilter is set on dv2, so it sees every old row.
                                for (int i = 0; i < dv2.Count; i++)
                                {
                                    Model.Product_level_mid findTmp = levelList.Find(x => x.Id == Int64.Parse(dv2[i]["id"].ToString()));
                                    if (findTmp == null)
                                    {
                                        plmidDal.DeleteByWhere(String.Format("id={0}", dv2[i]["id"]), trans);
                                    }
                                }
                                // For each incoming level row, the filter narrows dv2 to the old
                                // row with the same id, and each filter replaces the previous one.
                                // Example: old ids {1,2} and incoming ids {2,3} give 1 deleted, 2
                                // updated, 3 added.
                                for (int i = 0; i < levelList.Count; i++)
                                {
                                    dv2.RowFilter = string.Format("id={0}", levelList[i].Id);
                                    if (dv2.Count == 0)
                                    {
                                        // The && short-circuits, so once result is false no
                                        // further Add or Update calls run for this product.
                                        result = result && plmidDal.Add(levelList[i], trans);
                                    }
                                    else
                                    {
                                        result = result && plmidDal.Update(levelList[i], trans);
                                    }
                                }                               

                                // Applies the same delete-then-upsert pass to spec rows as to
                                // level rows, using dv1 built from the product's existing specs.
                                for (int i = 0; i < dv1.Count; i++)
                                {
                                    Model.ProductSpecData findItem = specList.Find(x => x.Id == Int64.Parse(dv1[i]["id"].ToString()));
                                    if (findItem == null)
                                    {
                                        productSpecDal.DeleteByWhere(String.Format("id={0}", dv1[i]["id"]), trans);
                                    }
                                }
                                for (int i = 0; i < specList.Count; i++)
                                {
                                    dv1.RowFilter = string.Format("id={0}", specList[i].Id);
                                    if (dv1.Count == 0)
                                    {
                                        result = result && productSpecDal.Add(specList[i], trans);
                                    }
                                    else
                                    {
                                        result = result && productSpecDal.Update(specList[i], trans);
                                    }
                                }                                
                                // Spec names are only ever added. Incoming names whose id already
                                // exists for this AffiliationId are left as they are, and old
                                // names are never deleted.
                                for (int i = 0; i < specnameList.Count; i++)
                                {
                                    specnamedv.RowFilter= string.Format("id={0}", specnameList[i].Id);
                                    if (specnamedv.Count == 0) {
                                        result=result && specNameDal.Add(specnameList[i],trans);
                                    }
                                }
                                // Left-joins incoming spec values to the existing ones by Id.
                                // DefaultIfEmpty supplies null for values with no match, and the
                                // Where clause keeps only those, so only new spec values are
                                // inserted and existing ones are not updated.
                                var sdata = specvalueList.GroupJoin(oldspecvaluelist,
                                                        specvalue => specvalue.Id, 
                                                        oldspecvalue2 => oldspecvalue2.Id,
                                                        (specvalue, allspecvalue) => new { specvalue, allspecvalue })
                                                        .SelectMany(a => a.allspecvalue.DefaultIfEmpty()
                                                        ,(a,oldspecvalue2)=> new { SpecValue = a.specvalue, OldSpecValue = oldspecvalue2 })
                                                        .Where(sv=>sv.OldSpecValue == null);
                                foreach(var sp in sdata){
                                    result=result && specValueDal.Add(sp.SpecValue,trans);
                                }                               
                                // Stops at the first product whose writes failed, which leaves
                                // result false so the whole import is rolled back below.
                                if (!result)
                                {
                                    break;
                                }
                            }
                        }
                        // Commits only if the last processed product succeeded. The break above
                        // guarantees that any earlier failure also leaves result false.
                        if (result)
                        {
                            trans.Commit();
                        }
                        else
                        {
                            trans.Rollback();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including a missing dictionary key or an unparsable id,
                        // is logged, every write is rolled back, and false is returned.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        result = false;
                    }
                }
                conn.Close();
            }
            return result;
        }
    }
}
