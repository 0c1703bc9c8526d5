/*
 * Reads and writes product, price, category-link and stock data in SQL Server for the ProductData
 * table and several related tables. Multi-step writes open their own connection and SqlTransaction
 * and pass it to the inherited helpers (Update, Add, DeleteByWhere) and to other DAL objects, so
 * all the steps commit or roll back together. A helper returning false makes the method roll back
 * and return false, and an exception is logged through ExceptionHandler.HandleException and also
 * turned into false, 0, null or an empty list. Price and paged reads go through stored procedures;
 * counts and lookups go through GetSingle and Query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public partial class ProductDataDal : ProductData
    {
        /// <summary>
        /// Calls Proc_Product_UpdateSupplyPrice once per entry in agencyList, reusing one
        /// connection and one command, and sends the same product id list each time. Each
        /// customer's call has its own try, so one customer's failure is logged and the loop moves
        /// on to the next. The result becomes false only when something outside that inner try
        /// throws, such as the first conn.Open.
        /// </summary>
        public bool UpdateSupplyPrice_Old(List<long> productIdList, List<Model.CustomerData> agencyList, Guid manufacturersId, Guid quarazoDataId, string userAccount, bool isAgency, bool isBathPushAll)
        {
            // Product ids travel as one comma-separated VarChar value: [101, 205, 7] becomes
            // "101,205,7", and an empty list becomes an empty string.
            string productIds = string.Join(",", productIdList.ToArray());
            bool result = true;
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    conn.Open();

                    // Starts at -1 so the first entry writes a start line unless its LevelNum is
                    // -1. After that a line is written each time LevelNum changes from the
                    // previous entry, with the index where it starts. For levels 1,1,2 the lines
                    // are written at i=0 and i=2.
                    int currLevelNum = -1;
                    for (int i = 0; i < agencyList.Count; i++)
                    {
                        if (currLevelNum != agencyList[i].LevelNum)
                        {
                            currLevelNum = agencyList[i].LevelNum;
                            ExceptionHandler.HandleException(string.Format("LevelNum:{0},Start:{1},DateTime:{2}", currLevelNum, i, DateTime.Now));
                        }

                        try
                        {
                            // The shared connection is reopened if it is found closed, so later
                            // customers can still run after an earlier call has left it closed.
                            if (conn.State == ConnectionState.Closed)
                            {
                                conn.Open();
                            }
                            cmd.CommandText = "Proc_Product_UpdateSupplyPrice";
                            cmd.CommandType = CommandType.StoredProcedure;
                            // Each customer's call gets 60 seconds, instead of the 30-second
                            // SqlCommand default.
                            cmd.CommandTimeout = 60;
                            // The command object is reused for every customer. Without clearing,
                            // this customer's parameters would be added on top of the previous
                            // customer's parameters.
                            cmd.Parameters.Clear();
                            SqlParameter[] paras ={new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier,100),
                                                          new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier,100),
                                                          new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier,100),
                                                            new SqlParameter("@UserAccount",SqlDbType.NVarChar,50),
                                                            new SqlParameter("@ProductIds",SqlDbType.VarChar,1000000),

                                                            new SqlParameter("@IsAgency",SqlDbType.Bit,1),
                                                            new SqlParameter("@IsBathPushAll",SqlDbType.Bit,1)
                                                      };
                            paras[0].Value = manufacturersId;
                            // @QuarazoDataId takes the customer's ParentId, not the quarazoDataId
                            // argument, and @CustomerId takes the customer's own Id.
                            paras[1].Value = agencyList[i].ParentId;
                            paras[2].Value = agencyList[i].Id;
                            paras[3].Value = userAccount;
                            paras[4].Value = productIds;

                            // @IsAgency is the inverse of IsManuAccount: a manu account sends 0
                            // and any other customer sends 1. The isAgency argument is not what is
                            // sent.
                            paras[5].Value = !agencyList[i].IsManuAccount;
                            paras[6].Value = isBathPushAll;

                            cmd.Parameters.AddRange(paras);
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            // Logs which customer failed (its Id, IsManuAccount and ParentId)
                            // before logging the exception itself, so the log shows the context
                            // first.
                            ExceptionHandler.HandleException(string.Format("CustomerID:{0},IsManuAccount:{1},QuarazoDataId:{2},isBathPushAll:{3}", agencyList[i].Id, agencyList[i].IsManuAccount, agencyList[i].ParentId, isBathPushAll));
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                    // Logged after every customer has been attempted, including the ones that
                    // failed, and pairs with the start lines above.
                    ExceptionHandler.HandleException(string.Format("EndTime:{0}", DateTime.Now));

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Reached only for errors outside the per-customer try, such as opening the
                // connection. Per-customer failures never set false.
                result = false;
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// Single-customer form of the supply price push, with the same procedure and the same
        /// parameter mapping as the loop above. Unlike that loop it keeps the default command
        /// timeout. conn.Open sits outside the try, so a connection failure reaches the caller as
        /// an exception instead of false.
        /// </summary>
        public bool UpdateSupplyPrice(List<long> productIdList, Model.CustomerData customerData, Guid manufacturersId, Guid quarazoDataId, string userAccount, bool isAgency, bool isBathPushAll)
        {
            string productIds = string.Join(",", productIdList.ToArray());
            bool result = true;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                conn.Open();
                try
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    cmd.CommandText = "Proc_Product_UpdateSupplyPrice";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Clear();
                    SqlParameter[] paras ={new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier,100),
                                                          new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier,100),
                                                          new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier,100),
                                                            new SqlParameter("@UserAccount",SqlDbType.NVarChar,50),
                                                            new SqlParameter("@ProductIds",SqlDbType.VarChar,1000000),

                                                            new SqlParameter("@IsAgency",SqlDbType.Bit,1),
                                                            new SqlParameter("@IsBathPushAll",SqlDbType.Bit,1)
                                                      };
                    paras[0].Value = manufacturersId;
                    paras[1].Value = customerData.ParentId;
                    paras[2].Value = customerData.Id;
                    paras[3].Value = userAccount;
                    paras[4].Value = productIds;

                    // As in the loop form, @IsAgency is the inverse of the customer's
                    // IsManuAccount, and @QuarazoDataId is the customer's ParentId.
                    paras[5].Value = !customerData.IsManuAccount;
                    paras[6].Value = isBathPushAll;

                    cmd.Parameters.AddRange(paras);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Any failure while running the procedure is logged and reported as false; the
                    // connection is still closed below.
                    result = false;
                    ExceptionHandler.HandleException(ex);
                }
                conn.Close();
            }
            return result;
        }
      /// <summary>
      /// 自动分配商品
      /// </summary>
      /// <param name="manufacturersId">供应商ID</param>
      /// <param name="quarazoDataId">待分配商商户ID</param>
      /// <param name="customerId">商户父级ID</param>
        /// <param name="userAccount">操作人</param>

        public bool AutoProductPush(Guid manufacturersId, Guid quarazoDataId,Guid customerId, string userAccount)
        {
            bool result = true;
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    conn.Open();
                    // Runs Proc_AutoProductPush once on its own connection. There is no
                    // transaction, so whatever the procedure commits stays even if the caller
                    // fails later.
                    cmd.CommandText = "Proc_AutoProductPush";
                    cmd.CommandType = CommandType.StoredProcedure;
                    SqlParameter[] paras ={new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier,100),
                                          new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier,100),
                                          new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier,100),
                                          new SqlParameter("@UserAccount",SqlDbType.VarChar,50),
                                          new SqlParameter("@IsAgency",SqlDbType.Bit,1)
                                      
                                      };
                    paras[0].Value = manufacturersId;
                    paras[1].Value = quarazoDataId;
                   paras[2].Value = customerId;
                    paras[3].Value = userAccount;
                    // @IsAgency is derived from the two ids: passing the same Guid as
                    // manufacturersId and quarazoDataId sends 0, and different Guids send 1.
                    paras[4].Value = manufacturersId==quarazoDataId?0:1;

                    cmd.Parameters.AddRange(paras);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and reported as false; result is only ever true, so reaching
                // the end means success.
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return result;
        }
        /// <summary>
        /// Runs Proc_Product_UpdateCostPrice and reports success when the first cell of its first
        /// result table converts to a positive integer. If trans is given, the procedure runs
        /// inside the caller's transaction, so the caller's commit or rollback decides whether the
        /// change stays. With null it runs on its own. The Guids are sent as text in VarChar
        /// parameters.
        /// </summary>
        public bool UpdateProductCostPrice(SqlTransaction trans, Guid manufacturersId, Guid quarazoDataId, Guid customerId, string userAccount, bool isUpdateAll, long orderId, string productIds)
        {
            try
            {
                int rs = 0;
                SqlParameter[] paras = {                                      
                                           new SqlParameter("@ManufacturersId",SqlDbType.VarChar,100),
                                           new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                                            new SqlParameter("@CustomerId",SqlDbType.VarChar,100),
                                            new SqlParameter("@UserAccount",SqlDbType.VarChar,50),
                                            new SqlParameter("@IsUpdateAll",SqlDbType.Bit),
                                            new SqlParameter("@OrderId",SqlDbType.BigInt),                                
                                            new SqlParameter("@ProductIds",SqlDbType.VarChar,1000000),
                                      };
                // Guid.ToString() gives the 36-character hyphenated form, which fits the
                // 100-character parameter.
                paras[0].Value = manufacturersId.ToString();
                paras[1].Value = quarazoDataId.ToString();
                paras[2].Value = customerId.ToString();
                paras[3].Value = userAccount;
                paras[4].Value = isUpdateAll;
                paras[5].Value = orderId;
                paras[6].Value = productIds;
                DataSet ds = null;
                if (trans != null)
                {
                    ds = RunProcedureOutDataSet(trans, "Proc_Product_UpdateCostPrice", paras);
                    
                }
                else
                {
                    ds = RunProcedureOutDataSet( "Proc_Product_UpdateCostPrice", paras);
                }
                // Every level is checked, so a procedure that returns no table or no rows leaves
                // rs at 0 and the method returns false instead of throwing.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0] != null)
                {
                    // Only the first column of the first row matters. A value of 3 gives true; 0
                    // or a negative number gives false.
                    rs = Transform.TransInt32(ds.Tables[0].Rows[0][0]);
                }
               
                return rs > 0;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }




        /// <summary>
        /// Counts the ProductData rows whose CustomerId equals affidataId, with the id passed as a
        /// SQL parameter. A null scalar is mapped to an empty string before conversion, and any
        /// error is logged and returns 0.
        /// </summary>
        public int ProductCount(Guid affidataId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ProductData");
                strSql.Append(" where ");
                strSql.Append(" CustomerId = @CustomerId  ");

                SqlParameter[] paras ={
                                        new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier,100)  
                                };
                paras[0].Value = affidataId;
                object obj = GetSingle(strSql.ToString(), paras);

                return Transform.TransInt32(obj == null ? "" : obj.ToString(), 0);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        /// <summary>
        /// The where text is appended as-is after "AND", so it must be a valid SQL condition on
        /// ProductData. Null or empty counts every row. For example, "IsDel=0" produces "select
        /// count(1) from ProductData where 1=1  AND IsDel=0".
        /// </summary>
        public int ProductCount(string @where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ProductData");
                // "1=1" makes the WHERE clause valid on its own and lets the optional condition
                // always start with AND.
                strSql.AppendFormat(" where 1=1 ");
                if (!string.IsNullOrEmpty(@where))
                {
                    strSql.Append(" AND " + @where);
                }
                object obj = GetSingle(strSql.ToString());
                return Transform.TransInt32(obj == null ? "" : obj.ToString(), 0);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        public IList<BraveRel.Model.ProductData> GetProductListByProCodes(string productcodes)
        {
            IList<BraveRel.Model.ProductData> proList = new List<BraveRel.Model.ProductData>();

            try
            {
                // Returns the products whose ProductCode matches an Id in the table that
                // dbo.func_splitid builds from the comma list. Single quotes are doubled so the
                // whole list stays one SQL string literal, so A01,B'2 is embedded as 'A01,B''2'.
                // Null is treated as an empty list.
                string strSql = string.Format("select ProductData.* from ProductData inner join dbo.func_splitid('{0}', ',')  cusId on ProductData.ProductCode = cusId.Id", (productcodes ?? string.Empty).Replace("'", "''"));
                // On any error the list returned is the empty one created above, never null.
                proList = DataTableHelper.DataTableToList<BraveRel.Model.ProductData>(Query(strSql).Tables[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return proList;
            }
            return proList;
        }

        /// <summary>
        /// Only the Id and ProductCode columns are selected, for every product row, so the other
        /// properties of each mapped model are not filled from this query.
        /// </summary>
        public IList<BraveRel.Model.ProductData> GetProductIdCode()
        {
            IList<BraveRel.Model.ProductData> proList = new List<BraveRel.Model.ProductData>();

            try
            {
                string strSql = string.Format("select Id,ProductCode from ProductData");
                proList = DataTableHelper.DataTableToList<BraveRel.Model.ProductData>(Query(strSql).Tables[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return proList;
            }
            return proList;
        }

        /// <summary>
        /// 修改商品分类
        /// </summary>
        public bool UpdateCategory(long proId, string newCategoryId)
        {
            // newCategoryId is a comma list of category ids. Its first entry becomes CategoryId
            // and the whole string becomes MultipleCategoryId. The product's Product_Category_mid
            // rows are then replaced, all in one transaction. For "12,34" the product gets
            // CategoryId 12 and the link rows (proId,12) and (proId,34).
            Product_Category_mid cmidDal = new Product_Category_mid(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // The first element is taken before empty entries are removed, while the
                        // link loop below skips empty entries.
                        long topCategoryId = Transform.TransInt64(newCategoryId.Split(',')[0]);
                        //更新商品里面的分类字段
                        if (!Update(string.Format("[MultipleCategoryId]='{0}',CategoryId='{1}'", newCategoryId.Replace("'", "''"), topCategoryId), string.Format("Id={0}", proId), tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        //更新分类关联关系
                        string sql = "INSERT INTO Product_Category_mid(ProductId,CategoryId) VALUES ";
                        // Empty entries are skipped, so "12,,34" yields 12 and 34. A non-numeric
                        // entry rolls back the whole transaction, undoing the product update above
                        // as well.
                        foreach (string cidStr in newCategoryId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            long cid;
                            if (!long.TryParse(cidStr, out cid))
                            {
                                tran.Rollback();
                                return false;
                            }
                            // Builds one multi-row INSERT; the trailing comma after the last tuple
                            // is trimmed before it runs. If the list has no entries, the statement
                            // ends at VALUES with no rows.
                            sql += string.Format("({0},{1}),", proId, cid);
                        }
                        // The old links are deleted only after every entry has parsed, and in the
                        // same transaction as the insert, so a failed insert also brings the
                        // deleted links back.
                        cmidDal.DeleteByWhere(string.Format("ProductId={0}", proId), tran);
                        cmidDal.ExecuteSqlTran(tran, sql.Trim(new char[] { ',' }));
                        tran.Commit();
                        return true;

                    }
                    catch (Exception ex)
                    {
                        // Rolls back the category field update, the delete and any insert together
                        // before logging.
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }


        /// <summary>
        /// Replaces the category links of every product in proList with the ids in its
        /// MultipleCategoryId, in one transaction. Inserts are sent as multi-row INSERT statements,
        /// split into batches.
        /// </summary>
        public bool DeleteAndAddCategory(List<BraveRel.Model.ProductData> proList)
        {
            Product_Category_mid cmidDal = new Product_Category_mid(_dbName);

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        //更新分类关联关系



                        int WillDoCount = 0;
                        string sql = "INSERT INTO Product_Category_mid(ProductId,CategoryId) VALUES ";



                        // Deletes every existing link for all listed products first, so for Ids 5
                        // and 9 the condition is "ProductId IN (5,9)". Products whose category
                        // string is empty therefore end up with no links.
                        cmidDal.DeleteByWhere("ProductId IN (" + string.Join(",", proList.Select(t => t.Id)) + ")", tran);
                        foreach (var t in proList)
                        {
                            foreach (var o in t.MultipleCategoryId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                long cid;
                                // One bad entry in any product rolls back the bulk delete and
                                // every batch already inserted.
                                if (!long.TryParse(o, out cid))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                                WillDoCount++;
                                // The counter is bumped before the check, so when row 1000 arrives
                                // the 999 pending rows are sent, and row 1000 starts the next
                                // batch with the counter reset to 0. Later batches hold 1000 rows
                                // each, which keeps each statement within SQL Server's limit of
                                // 1000 rows per VALUES list.
                                if (WillDoCount > 999)
                                {

                                    cmidDal.ExecuteSqlTran(tran, sql.Trim(new char[] { ',' }));
                                    WillDoCount = 0;
                                    // After a flush the statement text starts over with the same
                                    // INSERT header; the leading space does not change the SQL.
                                    sql = " INSERT INTO Product_Category_mid(ProductId,CategoryId) VALUES ";
                                }
                                sql += string.Format("({0},{1}),", t.Id, cid);
                            }
                        }

                        // Sends the rows left after the last full batch and then commits
                        // everything in one step.
                        cmidDal.ExecuteSqlTran(tran, sql.Trim(new char[] { ',' }));
                        tran.Commit();
                        return true;

                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }



        /// <summary>
        /// 设置多级特价商品
        /// </summary>
        public bool InitProductPrice(Guid affidataId, List<long> delMulProList, List<long> delPlmList, List<Model.MultiLevelProductNoPutaway> delPutawayList, string userAccount)
        {
            // Deletes the given MultiLevelProduct ids, then the Product_level_mid ids, then the
            // MultiLevelProductNoPutaway rows (by CustomerId and ManuProductId), all in one
            // transaction. The first delete that returns false rolls everything back. The three
            // DAL fields are rebuilt with _dbName on every call.
            multiLevelDal = new MultiLevelProductDal(_dbName);
            plmidDal = new Product_level_midDal(_dbName);
            multilproductputawayDal = new MultiLevelProductNoPutawayDal(_dbName);
            ProductEditRecord recordDal = new ProductEditRecord(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (long mulProId in delMulProList)
                        {
                            if (!multiLevelDal.Delete(mulProId, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        foreach (long plmId in delPlmList)
                        {
                            if (!plmidDal.Delete(plmId, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        foreach (Model.MultiLevelProductNoPutaway x in delPutawayList)
                        {
                            if (!multilproductputawayDal.Delete(x.CustomerId, x.ManuProductId, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        // One ProductEditRecord is written per call, not per deleted row, and only
                        // if at least one list had entries. It has ProductId 0 and Type 1 and
                        // joins the same transaction, so it vanishes if the deletes are rolled
                        // back.
                        if (delMulProList.Count > 0 || delPlmList.Count > 0 || delPutawayList.Count > 0)
                        {
                           
                     
                            recordDal.Add(new BraveRel.Model.ProductEditRecord
                            {
                                Id = GetRandomId.CreateModelId(),
                                ManufacturersId = affidataId,
                                ProductId = 0,
                                Type = 1,
                                Creater = userAccount,
                                CreateTime = DateTime.Now,
                                Release = true
                            },tran);
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }






        /// <summary>
        /// 关联出库回写库存数量
        /// </summary>
        public bool UpdateDeliverStockQty(List<Model.Order_product_mid> opmList)
        {
            // For each order line, adds OrderCount to DeliverSaleQty and subtracts it from
            // DeliverStockQty on the product row, treating NULL as 0. For example, NULL and 50
            // with OrderCount 3 become 3 and 47. All lines share one transaction, so one failed
            // product update undoes the lines before it.
            supplierProductDal = new SupplierProductDal(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (Model.Order_product_mid opm in opmList)
                        {
                            //更新出库数量和库存数量
                            string upSql = string.Format("DeliverSaleQty=ISNULL(DeliverSaleQty,0)+{0},DeliverStockQty=ISNULL(DeliverStockQty,0)-{0}", opm.OrderCount);
                            //更新商品
                            if (!Update(upSql, string.Format("Id={0}", opm.ProductId), tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                            // The same SET text is applied to the supplier product table only when
                            // the line has a supplier id. That row is also chosen by Id equal to
                            // opm.ProductId, and its result does not decide the outcome.
                            if (opm.ProductSupplierId != Guid.Empty)
                            {
                                //更新供应商商品
                                supplierProductDal.Update(upSql, string.Format("Id={0}", opm.ProductId), tran);
                            }
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 新增(更新)商品和商品分类
        /// </summary>
        public bool SaveProductAndCategory(BraveRel.Model.ProductData model)
        {
            // Exists runs before the transaction and on its own, and decides between Update and
            // Add. An existing product also has its old category links deleted, and then one link
            // is added per non-empty entry of MultipleCategoryId.
            bool isExists = Exists(model.Id);
            Product_Category_mid cmidDal = new Product_Category_mid(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        if (isExists)
                        {
                            if (!Update(model, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                            //先清除商品分类关联关系
                            cmidDal.DeleteByWhere(string.Format("ProductId={0}", model.Id), tran);
                        }
                        else
                        {
                            if (!Add(model, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        //新増商品分类关联关系
                        foreach (string cidStr in model.MultipleCategoryId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            cmidDal.Add(new BraveRel.Model.Product_Category_mid
                            {
                                ProductId = model.Id,
                                CategoryId = Transform.TransInt64(cidStr)
                            }, tran);
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }

        }

        /// <summary>
        /// 定时更新成本价、市场价
        /// </summary>
        public bool ScheduleUpdateMarketCostPrice(Model.ProductPriceRecord record)
        {
            // Applies one scheduled price change: Type 1 sets MarketPrice and Type 2 sets
            // CostPrice. A Type 2 change is also written to the supplier product row with the same
            // Id. The price record is then marked with EffectState 0, all in one transaction.
            supplierProductDal = new SupplierProductDal(_dbName);
            ProductPriceRecordDal priceRecordDal = new ProductPriceRecordDal(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        string upSql = string.Empty;
                        if (record.Type == 1)
                        {
                            // The new price goes straight into the SET text, so a NewPrice of 12.5
                            // gives "MarketPrice=12.5".
                            upSql = string.Format("MarketPrice={0}", record.NewPrice);
                        }
                        else if (record.Type == 2)
                        {
                            upSql = string.Format("CostPrice={0}", record.NewPrice);
                        }
                        else
                        {
                            // Any other Type returns before anything is written. The transaction
                            // is disposed without Commit, so nothing is kept.
                            return false;
                        }
                        if (record.Type == 2)
                        {
                            supplierProductDal.Update(upSql, string.Format("Id={0}", record.ProductId), tran);
                        }
                        // The product row must update for the change to count, while the supplier
                        // row update above does not affect the result.
                        if (!Update(upSql, string.Format("Id={0}", record.ProductId), tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        // The record is found by its Id inside quotes and marked with EffectState
                        // 0 as the last step, so it is marked only when the price write succeeded.
                        if (!priceRecordDal.Update("EffectState=0", string.Format("Id='{0}'", record.Id), tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 定时更新级别价
        /// </summary>
        public bool ScheduleUpdateLevelPrice(Model.ProductPriceRecord record, List<BraveRel.Model.Product_level_mid_Wait> list)
        {
            // Applies one scheduled level price. The product, the level and the waiting
            // Product_level_mid_Wait row tied to this record are read first, outside the
            // transaction. If any of the three is missing, the method logs the database name and
            // the record id and returns false without writing.
            levelDal = new LevelDataDal(_dbName);
            ProductPriceRecordDal priceRecordDal = new ProductPriceRecordDal(_dbName);
            Product_level_mid plMidDal = new Product_level_mid(_dbName);
            Product_level_mid_Wait plMidWaitDal = new Product_level_mid_Wait(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        BraveRel.Model.ProductData pd = GetModel(record.ProductId);
                        Model.LevelData ld = levelDal.GetModel(record.PriceLevelId);
                        BraveRel.Model.Product_level_mid_Wait waitPlm = list.FirstOrDefault(t => t.ProductPriceRecordId == record.Id);
                        if (pd == null || ld == null || waitPlm == null)
                        {
                            ExceptionHandler.HandleException(string.Format("【{0}】指定时间更新级别价失败，价格变动记录（{1}）无关联数据", _dbName, record.Id));
                            return false;
                        }
                        // The waiting row is converted into a Product_level_mid that can be
                        // inserted in place of the product's current level row.
                        BraveRel.Model.Product_level_mid plm = Utility.ObjectToObject<BraveRel.Model.Product_level_mid>(waitPlm);
                        //先删除级别关联商品
                        plMidDal.DeleteByWhere(string.Format("LevelId={0} AND ProductId={1}", record.PriceLevelId, record.ProductId), tran);
                        // The current row for this level and product has already been deleted. A
                        // new one is inserted only if it differs from the plain computed price,
                        // that is, if it is not orderable, allows a price name, has a min or max
                        // order count, or has an OrderPrice different from
                        // GetProductLevelOrderPrice for this level and product. For example,
                        // IsOrder true, IsAllowPriceName false, both counts 0 and a matching
                        // OrderPrice mean nothing is inserted, and the delete is the whole change.
                        if (!plm.IsOrder || plm.IsAllowPriceName || plm.MinOrderCount > 0 || plm.MaxOrderCount > 0 || plm.OrderPrice != GetProductLevelOrderPrice(true, ld, pd.MarketPrice, pd.CostPrice))
                        {
                            if (!plMidDal.Add(plm, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        // The waiting row used here is deleted in the same transaction, so it
                        // stays if any later step fails.
                        if (!plMidWaitDal.Delete(waitPlm.Id, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        //更新客户特价记录为已生效
                        if (!priceRecordDal.Update("EffectState=0", string.Format("Id='{0}'", record.Id), tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 定时更新客户指定价
        /// </summary>
        public bool ScheduleUpdateCustomerPrice(Model.ProductPriceRecord record, List<BraveRel.Model.Product_customer_mid_Wait> list)
        {
            // Applies one scheduled customer-specific price from the Product_customer_mid_Wait row
            // tied to this record. The current customer-product row is deleted and the waiting
            // row's data is inserted in its place. The waiting row is then deleted and the record
            // marked with EffectState 0, all in one transaction.
            ProductPriceRecordDal priceRecordDal = new ProductPriceRecordDal(_dbName);
            Product_customer_mid cusMidDal = new Product_customer_mid(_dbName);
            Product_customer_mid_Wait cusMidWaitDal = new Product_customer_mid_Wait(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        BraveRel.Model.Product_customer_mid_Wait waitMid = list.FirstOrDefault(t => t.ProductPriceRecordId == record.Id);
                        if (waitMid == null)
                        {

                            // Without a matching waiting row, nothing is written and the record id
                            // is logged.
                            ExceptionHandler.HandleException(string.Format("指定时间更新客户指定价失败，价格变动记录（{0}）", record.Id));
                            return false;
                        }
                        BraveRel.Model.Product_customer_mid cusMid = Utility.ObjectToObject<BraveRel.Model.Product_customer_mid>(waitMid);
                        //先删除客户关联商品
                        cusMidDal.DeleteByWhere(string.Format("CustomerId='{0}' AND ProductId={1}", record.PriceCustomerId, record.ProductId), tran);
                        // UpdateType 3 skips the insert, so the customer's price row for this
                        // product is removed instead of replaced.
                        if (record.UpdateType != 3 && !cusMidDal.Add(cusMid, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        if (!cusMidWaitDal.Delete(waitMid.Id, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        //更新客户特价记录为已生效
                        if (!priceRecordDal.Update("EffectState=0", string.Format("Id='{0}'", record.Id), tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }

        #region 获取商品级别价、直供商品和错价商品

        /// <summary>
        /// 获取商品级别价、直供商品和错价商品
        /// </summary>
        public Tuple<DataTable, DataTable, DataTable> GetListProduct_AgencyGain(Guid quarazoDataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Runs the paged procedure Proc_Product_AgencyGain and returns up to three result
            // tables as a tuple: products, prices and suppliers. A table the procedure did not
            // return is null in the tuple. Counts comes from the @Counts output through
            // RunProcedure. On error, Counts is 0 and the tuple itself is null, so callers must
            // check both the tuple and its items.
            try
            {
                //根据供应商id查询其所属商品

                Counts = 0;
                SqlParameter[] parms = {
                                           new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                                           new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                                           new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
                                           new SqlParameter("@pageSize",SqlDbType.VarChar,50),
                                           new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
                                           new SqlParameter("@Counts",SqlDbType.Int),
                                      };
                parms[0].Value = quarazoDataId.ToString();
                parms[1].Value = wheres;
                parms[2].Value = orderBy;
                // pageSize and pageIndex are sent as text in VarChar(50) parameters, so the
                // procedure receives "20" rather than 20.
                parms[3].Value = pageSize;
                parms[4].Value = pageIndex;
                parms[5].Direction = ParameterDirection.Output;
                DataSet ds;
                DataTable dt, price, supplier;
                ds = RunProcedure("Proc_Product_AgencyGain", parms, "ds", out Counts);
                dt = null;
                price = null;
                supplier = null;
                // A null DataSet would throw here and end in the catch, returning null instead of
                // a tuple.
                if (ds.Tables != null && ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];
                    if (ds.Tables.Count > 1)
                    {
                        price = ds.Tables[1];
                    }
                    if (ds.Tables.Count > 2)
                    {
                        supplier = ds.Tables[2];
                    }
                }
                return Tuple.Create(dt, price, supplier);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// Same shape and parameters as GetListProduct_AgencyGain, but runs
        /// Proc_Product_AgencyErrorGain. Up to three tables are mapped into the tuple in order, and
        /// any that are missing become null. On error it returns null with Counts 0.
        /// </summary>
        public Tuple<DataTable, DataTable, DataTable> GetListProc_Product_AgencyErrorGain(Guid quarazoDataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                //根据供应商id查询其所属商品
                Counts = 0;
                SqlParameter[] parms = {
                                           new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                                           new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                                           new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
                                           new SqlParameter("@pageSize",SqlDbType.VarChar,50),
                                           new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
                                           new SqlParameter("@Counts",SqlDbType.Int),
                                      };
                parms[0].Value = quarazoDataId.ToString();
                parms[1].Value = wheres;
                parms[2].Value = orderBy;
                parms[3].Value = pageSize;
                parms[4].Value = pageIndex;
                parms[5].Direction = ParameterDirection.Output;
                DataSet ds;
                DataTable dt, price, supplier;
                ds = RunProcedure("Proc_Product_AgencyErrorGain", parms, "ds", out Counts);
                dt = null;
                price = null;
                supplier = null;
                // If only one table comes back, the tuple is (products, null, null); with two it
                // is (products, prices, null).
                if (ds.Tables != null && ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];
                    if (ds.Tables.Count > 1)
                    {
                        price = ds.Tables[1];
                    }
                    if (ds.Tables.Count > 2)
                    {
                        supplier = ds.Tables[2];
                    }
                }
                return Tuple.Create(dt, price, supplier);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion
    }
}
