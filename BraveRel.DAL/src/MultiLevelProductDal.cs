/*
 * Data access for per-customer product rows in a multi-level agency chain: home-page ordering,
 * reading products from a stored-procedure view, and saving a customer's prices and listing state.
 * InsertOrUpdate is the main path: it reads the current effective prices through ProductDataDal,
 * the parent's row, and the listing state through MultiLevelProductNoPutawayDal, then in one SQL
 * transaction deletes, updates or adds the customer's row, changes the listing state and, when the
 * market price moved, calls UpdateMultiLevelProductMarketPrice so the stored procedure adjusts
 * lower levels. _dbName is the key every helper DAL is created with. GetModelFromView returns the
 * view's table and FromViewToModel maps one of its rows to ProductData.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

using BraveRel.Comm;
using BraveRel.Model;
using System.Linq;
using System.Collections.Generic;

/*业务逻辑层（类库)：
*
*类名：MultiLevelProductDal.cs
*功能：业务逻辑层:多级代理商产品表，处理数据库操作业务逻辑（辅助方法）类MultiLevelProduct的扩展。
*/

namespace BraveRel.DAL
{
    /// <summary>
    /// 多级代理商产品表。
	/// 辅助方法
    /// </summary>
	public class MultiLevelProductDal : MultiLevelProduct
	{
        /// <summary>
        /// 多级代理商产品表所在数据库
        /// </summary>
        string _dbName;
        //产品数据库
        private ProductDataDal productDal = null;

        /// <summary>
        /// 产品未上架数据库
        /// </summary>
        private MultiLevelProductNoPutawayDal mulpronoputawayDal = null;
        /// <summary>
        /// 客户
        /// </summary>
        private CustomerDataDal customerdataDal = null;
        #region 构造函数

        /// <summary>
        /// 构造函数（不指定数据库）
        /// </summary>
        public MultiLevelProductDal()
            : base()
        {
            // Helper DALs built later in InsertOrUpdate receive this empty key.
            _dbName="";
        }

        /// <summary>
        /// 构造函数（指定数据库）
        /// </summary>
        /// <param name="dbkey">代理商数据库名</param>
        public MultiLevelProductDal(string dbkey)
            : base(dbkey)
        {
            // Kept so InsertOrUpdate can open ProductDataDal, MultiLevelProductNoPutawayDal and
            // CustomerDataDal against the same database.
            _dbName = dbkey;
        }

        #endregion

        #region 方法=操作=U 更新方法

        /// <summary>
        /// 自定义排序(向上排) 代理商产品在首页显示的先后顺序
        /// </summary>
        /// <param name="productId">主键ID</param>
        /// <param name="agencyId">代理商ID</param>
        /// <returns>true:成功, false:失败</returns>
        public bool UpdateSortHomeShow(long productId, Guid agencyId)
        {
            StringBuilder strSql = new StringBuilder();
            // All home-shown rows, across every customer, move down one place, then the row
            // matched by product and customer is set to 0 so it sorts first; e.g. home indexes 0,1
            // and a target at 4 become 1,2 and 0. Rows with IsHomeShow = 0 keep their index.
            strSql.Append(@"
        UPDATE [MultiLevelProduct] SET [HomeOrderIndex] = [HomeOrderIndex] + 1 WHERE [IsHomeShow]=1
        UPDATE [MultiLevelProduct] SET [HomeOrderIndex] = 0 WHERE [IsHomeShow]=1 AND [ManuProductId]=@productId AND [CustomerId]=@customerId");
            SqlParameter[] parameters = { 
                                                   new SqlParameter("@productId",SqlDbType.BigInt),
                                                   new SqlParameter("@customerId",SqlDbType.UniqueIdentifier)
                                               };
            // productId is matched against ManuProductId and agencyId against CustomerId.
            parameters[0].Value = productId;
            parameters[1].Value = agencyId;
            return ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        #endregion
          
        #region  方法=操作=QB 基础查询包括Model

        /// <summary>
        /// 根据代理商ID Guid 获取列表
        /// 根据查询条件获取前面的记录条数
        /// 根据查询条件获取排序
        /// </summary>
        public DataTable GetModelFromView(Guid manufacturersId, Guid quarazoDataId, string productIds, string wheres, string orderBy)
        {
            try
            {
                //矫正防SQL注入。
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                SqlParameter[] parameters = { 
                                                 new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier,100),
                                                 new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier,100), 
                                                 new SqlParameter("@ProductIds",SqlDbType.VarChar,1000000),
                                                 new SqlParameter("@Wheres",SqlDbType.VarChar,1000000), 
                                                 new SqlParameter("@OrderBy",SqlDbType.VarChar,500)
                                            };
                parameters[0].Value = manufacturersId;
                parameters[1].Value = quarazoDataId;
                // A null or empty id list is sent as an empty string; otherwise only surrounding
                // whitespace is trimmed.
                parameters[2].Value = string.IsNullOrEmpty(productIds) ? "" : productIds.Trim();
                parameters[3].Value = wheres;
                // orderBy goes to the procedure as given, without the keyword filter applied to
                // wheres.
                parameters[4].Value = orderBy;
                // Only the first table of the returned DataSet is used.
                return RunProcedureOutDataSet("Proc_View_Product_MultiLevelProduct", parameters).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Failures are passed to ExceptionHandler and returned as null, so callers must
                // check for null before reading Rows.
                return null;
            }
        }
       

        /// <summary>
        /// 得到对象实体从返回的数据集中。
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public Model.ProductData FromViewToModel(DataRow row)
        {
            // Stays null when row is null, so a null row gives null without reaching
            // ExceptionHandler.
            Model.ProductData model = null;
            if (row != null)
            {
                try
                {
                    {
                        model = new Model.ProductData();
                        // Nullable columns are parsed only when their text is non-empty, so a
                        // DBNull leaves the property at its ProductData default instead of failing
                        // in Parse.
                        if (row["Id"].ToString() != "")
                        {
                            model.Id = long.Parse(row["Id"].ToString());
                        }
                        if (row["ManufacturersId"].ToString() != "")
                        {
                            model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
                        }
                        model.AffiliationId = row["AffiliationId"].ToString();
                        model.ProductCode = row["ProductCode"].ToString();
                        model.Barcode = row["Barcode"].ToString();
                        if (row["MarketPrice"].ToString() != "")
                        {
                            model.MarketPrice = decimal.Parse(row["MarketPrice"].ToString());
                        }
                        if (row["CostPrice"].ToString() != "")
                        {
                            model.CostPrice = decimal.Parse(row["CostPrice"].ToString());
                        }
                        if (row["IsPutaway"].ToString() != "")
                        {
                            // A flag column counts as true when it reads "1" or, ignoring case,
                            // "true"; e.g. "True" gives true, while "0" or "False" give false.
                            if ((row["IsPutaway"].ToString() == "1") || (row["IsPutaway"].ToString().ToLower() == "true"))
                            {
                                model.IsPutaway = true;
                            }
                            else
                            {
                                model.IsPutaway = false;
                            }
                        }
                        if (row["IsMatch"].ToString() != "")
                        {
                            if ((row["IsMatch"].ToString() == "1") || (row["IsMatch"].ToString().ToLower() == "true"))
                            {
                                model.IsMatch = true;
                            }
                            else
                            {
                                model.IsMatch = false;
                            }
                        }
                        model.Name = row["Name"].ToString();
                        model.ModelNum = row["ModelNum"].ToString();
                        if (row["CategoryId"].ToString() != "")
                        {
                            model.CategoryId = long.Parse(row["CategoryId"].ToString());
                        }
                        model.MultipleCategoryId = row["MultipleCategoryId"].ToString();
                        model.CategoryName = row["CategoryName"].ToString();
                        if (row["UnitId"].ToString() != "")
                        {
                            model.UnitId = long.Parse(row["UnitId"].ToString());
                        }
                        model.UnitName = row["UnitName"].ToString();
                        if (row["BrandId"].ToString() != "")
                        {
                            model.BrandId = long.Parse(row["BrandId"].ToString());
                        }
                        if (row["LabelId"].ToString() != "")
                        {
                            model.LabelId = long.Parse(row["LabelId"].ToString());
                        }
                        model.Keyword = row["Keyword"].ToString();
                        if (row["OrderIndex"].ToString() != "")
                        {
                            model.OrderIndex = int.Parse(row["OrderIndex"].ToString());
                        }
                        model.Description = row["Description"].ToString();
                        if (row["CreateTime"].ToString() != "")
                        {
                            model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
                        }
                        if (row["Release"].ToString() != "")
                        {
                            if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
                            {
                                model.Release = true;
                            }
                            else
                            {
                                model.Release = false;
                            }
                        }
                        if (row["IsHomeShow"].ToString() != "")
                        {
                            if ((row["IsHomeShow"].ToString() == "1") || (row["IsHomeShow"].ToString().ToLower() == "true"))
                            {
                                model.IsHomeShow = true;
                            }
                            else
                            {
                                model.IsHomeShow = false;
                            }
                        }
                        if (row["HomeOrderIndex"].ToString() != "")
                        {
                            model.HomeOrderIndex = int.Parse(row["HomeOrderIndex"].ToString());
                        }
                        model.ImgName = row["ImgName"].ToString();
                        // These columns go through the Transform helpers instead of an emptiness
                        // check, so how empty or bad text is treated depends on those helpers.
                        model.InventoryCount = Transform.TransDecimal(row["InventoryCount"].ToString());
                        model.InventoryContent = row["InventoryContent"].ToString();
                        model.StockQty = Transform.TransDecimal(row["StockQty"].ToString());
                        model.StockContent = row["StockContent"].ToString();
                        model.IsUnit = Transform.TransBool(row["IsUnit"].ToString());
                        model.IsUnit1 = Transform.TransBool(row["IsUnit1"].ToString());
                        model.Unit1Id = Transform.TransInt64(row["Unit1Id"].ToString());
                        model.Unit1Name = row["Unit1Name"].ToString();
                        model.Conversion1 = Transform.TransDecimal(row["Conversion1"].ToString());
                        model.IsUnit2 = Transform.TransBool(row["IsUnit2"].ToString());
                        model.Unit2Id = Transform.TransInt64(row["Unit2Id"].ToString());
                        model.Unit2Name = row["Unit2Name"].ToString();
                        model.Conversion2 = Transform.TransDecimal(row["Conversion2"].ToString());
                        if (row["ProductCustomerId"].ToString() != "")
                        {
                            model.ProductCustomerId = Guid.Parse(row["ProductCustomerId"].ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    // A missing column or an unparsable value discards the whole model and returns
                    // null; a partly filled object is never returned.
                    return null;
                }
            }
            return model;
        }
        #endregion  
    

        #region 方法=操作=I更新添加
        #region 操作=I更新添加=private

        /// <summary>
        /// 新增或修改(平台产品列表)产品
        /// </summary>
        /// <param name="ManufacturersId">厂家ID</param>
        /// <param name="mlPro">完整数据</param>
        /// <param name="tmlppchange">市场价/成本价是否保留</param>
        /// <returns></returns>
        public bool InsertOrUpdate(Guid ManufacturersId, Model.MultiLevelProduct mlPro, Tuple<bool,bool> tmlppchange)
        {
            // The helper DALs are recreated on every call with this instance's database key.
            productDal = new ProductDataDal(_dbName);
            mulpronoputawayDal = new MultiLevelProductNoPutawayDal(_dbName);
            customerdataDal = new CustomerDataDal(_dbName);
            bool resBool = false;
            //产品市场价和成本价
            MultiLevelProductMarketCostOrderPrice mlmodel = (DataTableHelper.DataTableToList<MultiLevelProductMarketCostOrderPrice>(productDal.GetProductMarketCostOrderPrice(ManufacturersId, mlPro.CustomerId, Guid.Empty, mlPro.ManuProductId.ToString())) ?? new List<MultiLevelProductMarketCostOrderPrice>()).FirstOrDefault();
            // Without a current price record for this customer and product (nothing returned, or
            // ProductId not above 0), nothing is written and false is returned.
            if (mlmodel != null && mlmodel.ProductId > 0)
            {

                // An unknown customer becomes an empty CustomerData, whose ParentId is compared
                // with ManufacturersId below.
                Model.CustomerData customerdata = this.customerdataDal.GetModel(mlPro.CustomerId) ?? new Model.CustomerData();

                // The listing state and the stored market price are read before any write so they
                // can be compared with the requested values afterwards; NewMarketPrice keeps the
                // caller's price before the zeroing rules below can change mlPro.MarketPrice.
                bool isputaway = mulpronoputawayDal.IsPutaway(mlPro.CustomerId, mlPro.ManuProductId);
                decimal OldMarketPrice = mlmodel.MarketPrice;
                decimal NewMarketPrice = mlPro.MarketPrice;

                // These Exists checks are made before the transaction opens and are not part of
                // it.
                bool isexists = Exists(mlPro.Id);

                bool iscurexists = Exists(string.Format("CustomerId='{0}' and ManuProductId={1}", mlPro.CustomerId, mlPro.ManuProductId));
                // When the customer's parent is the manufacturer itself, the parent check is
                // skipped and counts as absent; otherwise it looks for the parent's row for the
                // same product.
                bool isparexists = ManufacturersId != customerdata.ParentId ? Exists(string.Format("CustomerId='{0}' and ManuProductId={1}", customerdata.ParentId, mlPro.ManuProductId)) : false;
                // The writes below share this connection and transaction, so the row change, the
                // listing change and the price propagation commit or roll back together.
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    conn.Open();
                    using (SqlTransaction trans = conn.BeginTransaction())
                    {
                        try
                        {
                            //如果客户的上级代理商大于0（不是平台客户）那么市场价可以为0
                            mlPro.MarketPrice = !isparexists? (tmlppchange.Item1 ? mlPro.MarketPrice : 0):mlPro.MarketPrice;

                            //成本价可以为0
                            mlPro.CostPrice = tmlppchange.Item2 ? mlPro.CostPrice : 0;
                            //market_price+cost_price
                            if (mlPro.MarketPrice == 0 && mlPro.CostPrice == 0)
                            {
                                // Worked case: with no parent row, Item1 false and Item2 false set
                                // both prices to 0 and the customer's row is deleted; with Item2
                                // true and CostPrice 8, the row is kept with MarketPrice 0 and
                                // CostPrice 8.
                                DeleteByWhere(string.Format("CustomerId='{0}' and ManuProductId={1}", mlPro.CustomerId, mlPro.ManuProductId), trans);
                                resBool = true;
                            }
                            else if (mlPro.Id > 0)
                            {
                                // With an Id, an existing row is updated in full; otherwise a new
                                // released row is added under the given Id.
                                if (isexists)
                                {
                                    resBool = Update(mlPro, trans);                                    
                                }
                                else
                                {
                                    mlPro.Release = true;
                                    resBool = Add(mlPro, trans);
                                }
                            }
                            else if (iscurexists)
                            {
                                // Only the two prices change on the row found by customer and
                                // product; the other fields of mlPro are not written here.
                                resBool = Update(string.Format("MarketPrice={0},CostPrice={1}", mlPro.MarketPrice, mlPro.CostPrice), string.Format("CustomerId='{0}' and ManuProductId={1}", mlPro.CustomerId, mlPro.ManuProductId), trans);
                            }
                            else
                            {
                                // No row matched at all, so a new Id from
                                // GetRandomId.CreateModelId is assigned and the row is added as
                                // released.
                                mlPro.Id = GetRandomId.CreateModelId();
                                mlPro.Release = true;
                                resBool = Add(mlPro, trans);
                            }                          
                            //是否上架
                            if (isputaway != mlPro.IsPutaway)
                            {
                                // Runs only when the requested listing state differs from the
                                // stored one, passes isContainCur as true, and its boolean result
                                // is not checked here.
                                mulpronoputawayDal.UpdateMultiLevelProductPutaway(ManufacturersId, mlPro.CustomerId, mlPro.ManuProductIdStr, mlPro.IsPutaway, true, trans);
                            }
                            //价格是否调整，调整按照配置更新下级价格
                            if (OldMarketPrice != NewMarketPrice)
                            {
                                // Compares the stored price with the caller's original price, not
                                // the possibly zeroed one; e.g. stored 10 and requested 12
                                // triggers propagation even if mlPro.MarketPrice was set to 0
                                // above.
                                if (!UpdateMultiLevelProductMarketPrice(ManufacturersId, mlPro.CustomerId, mlPro.ManuProductId, OldMarketPrice, NewMarketPrice, trans))
                                {
                                    // A failed propagation undoes the row and listing changes made
                                    // above.
                                    trans.Rollback();
                                    return false;
                                }
                            }                           
                            // The commit happens whatever Update or Add returned; their result is
                            // reported only through resBool.
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            // Any exception during the writes is reported, the transaction is
                            // rolled back and false is returned.
                            ExceptionHandler.HandleException(ex);
                            trans.Rollback();
                            return false;
                        }
                    }
                }
                // After the commit the effective prices are read again; an empty lookup becomes a
                // new record, so the assignments below never meet null.
                mlmodel = (DataTableHelper.DataTableToList<MultiLevelProductMarketCostOrderPrice>(productDal.GetProductMarketCostOrderPrice(ManufacturersId, mlPro.CustomerId, Guid.Empty, mlPro.ManuProductId.ToString())) ?? new List<MultiLevelProductMarketCostOrderPrice>()).FirstOrDefault() ?? new MultiLevelProductMarketCostOrderPrice();
                // Zero prices on the caller's mlPro are replaced with the looked-up values, so
                // after the call the object shows the effective price; e.g. a CostPrice zeroed
                // because Item2 was false is refilled with the cost the lookup returns.
                mlPro.MarketPrice = (0 == mlPro.MarketPrice) ? mlmodel.MarketPrice : mlPro.MarketPrice;
                mlPro.CostPrice = (0 == mlPro.CostPrice) ? mlmodel.CostPrice : mlPro.CostPrice;


            }
            // True only when the chosen delete, update or add step reported success and the
            // transaction committed.
            return resBool;
        }

        #endregion
        #endregion
        #region 方法=操作=市场价调整

        /// <summary>
        /// 根据市场价比例下调对应级次下客户产品市场价
        /// true 成功，false 失败
        /// </summary>
        public bool UpdateMultiLevelProductMarketPrice(Guid manufacturersId, Guid quarazoDataId, long productId, decimal OldMarketPrice, decimal NewMarketPrice, SqlTransaction trans)
        {
            // Starts as success; only an exception sets it to false, and the procedure's returned
            // data is never inspected.
            bool resbool = true;
            try
            {
                SqlParameter[] parameters = {  
                                                 new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,100),
                                                 new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,100), 
                                                 new SqlParameter("@ProductId",SqlDbType.BigInt),
                                                 new SqlParameter("@OldMarketPrice",SqlDbType.Decimal),
                                                 new SqlParameter("@NewMarketPrice",SqlDbType.Decimal)
                                            };
                // Both the old and the new market price are sent; how lower levels change is
                // decided inside Proc_UpdateMultiLevelProductMarketPrice.
                parameters[0].Value = manufacturersId;
                parameters[1].Value = quarazoDataId;
                parameters[2].Value = productId;
                parameters[3].Value = OldMarketPrice;
                parameters[4].Value = NewMarketPrice;

                // With a transaction, the procedure joins the caller's work, as InsertOrUpdate
                // requires; with null, it runs on its own.
                if (trans != null)
                {
                    RunProcedureOutDataSet(trans, "Proc_UpdateMultiLevelProductMarketPrice", parameters);
                }
                else
                {
                    RunProcedureOutDataSet("Proc_UpdateMultiLevelProductMarketPrice", parameters);
                }
            }
            catch (Exception ex)
            {
                // Errors are swallowed and reported as false; inside InsertOrUpdate a false
                // return rolls back the transaction.
                resbool = false;
                ExceptionHandler.HandleException(ex);
            }
            return resbool;
        }
        #endregion
    }
    
}
