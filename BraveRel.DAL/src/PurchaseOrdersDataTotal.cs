/*
 * Runs purchase order reports through stored procedures and turns the result tables into model
 * lists. GetPurchaseOrdersTotalData builds the paging parameters and passes them to
 * RunProcedure_PurchaseOrdersTotalData. That method fills a DataSet and then reads the @Counts
 * output parameter. UpdatePoStockInProduct follows the same pattern with
 * RunProcedure_UpdatePoProductCostPrice and @RunResultState, then maps the first returned table
 * through GetModelList. GetPurchaseIntransitQty runs its procedure as an EXEC text query instead.
 * ProcTotalDataModel and ProcDataTableToList are separate mappers that callers apply to tables
 * they already hold; each skips empty cells and leaves the model's default value.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// PurchaseOrdersDataTotal数据访问类
    /// 包含扩展方法
    /// </summary>
    public class PurchaseOrdersDataTotal : PurchaseOrdersDetail
    {
        #region  构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public PurchaseOrdersDataTotal()
            : base()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbname">数据库的Key，用于指向指定数据库的连接对象</param>
        public PurchaseOrdersDataTotal(string dbname)
            : base(dbname)
        { }
        #endregion

        #region 采购单统计

        #region 采购单统计
        /// <summary>
        /// 查询采购单统计数据
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="sqlOrderBy">排序条件</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns>采购单统计数据</returns>
        public DataSet GetPurchaseOrdersTotalData(string strWhere, string sqlOrderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The filter is passed through SQLHelper.whereSQLFilterKeyWord before it is sent
                // to the procedure as a Text parameter value.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                Counts = 0;
                // Names and order must match what Proc_PurchaseOrdersDataTotal expects. The runner
                // reads the total back by the exact name @Counts, so that name cannot change
                // independently.
                SqlParameter[] parameters ={
                          new SqlParameter("@strWhere",SqlDbType.Text),
                          new SqlParameter("@sqlOrderBy",SqlDbType.VarChar,100),
                         new SqlParameter("@pageIndex",SqlDbType.Int,4),
                         new SqlParameter("@pageSize",SqlDbType.Int,4),
                         new SqlParameter("@Counts",SqlDbType.Int)
                                          };

                parameters[0].Value = strWhere;
                parameters[1].Value = sqlOrderBy;
                parameters[2].Value = pageIndex;
                parameters[3].Value = pageSize;
                // Only @Counts is an output parameter. Without this direction no value would come
                // back for the runner's int cast.
                parameters[4].Direction = ParameterDirection.Output;
                return RunProcedure_PurchaseOrdersTotalData("Proc_PurchaseOrdersDataTotal", parameters, "TotalData", out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // On any failure, including a failed cast of @Counts, the total is reset to 0 and
                // null is returned instead of a DataSet.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 运行存储过程[返回DataSet]
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="parameters"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataSet RunProcedure_PurchaseOrdersTotalData(string storedProcName, IDataParameter[] parameters, string tableName, out int Counts)
        {
            // Counts is set first because an out parameter must be assigned on every return path.
            Counts = 0;
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                SqlDataAdapter sqlDA = new SqlDataAdapter();

                SqlCommand dbCommand = BuildQueryCommand(connection, storedProcName, parameters);
                sqlDA.SelectCommand = dbCommand;
                // Fill executes the procedure and closes its reader. SQL Server output parameters
                // are only available after that, so reading @Counts must come after this line.
                sqlDA.Fill(dataSet, tableName);
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    // If the procedure produced no result set, Counts stays 0. If @Counts came
                    // back as DBNull, the int cast throws, and the exception propagates to the
                    // caller.
                    Counts = (int)dbCommand.Parameters["@Counts"].Value;
                }
                connection.Close();
                return dataSet;
            }
        }
        #endregion
        /// <summary>
        /// 将表格数据转换为View_PurchaseOrdersDetail模型数据集合
        /// </summary>
        /// <param name="dt">datatable格式的商品信息数据</param>
        /// <returns>View_PurchaseOrdersDetail模型数据集合</returns>
        public virtual List<BraveRel.Model.View_PurchaseOrdersDetail> ProcTotalDataModel(DataTable dt)
        {
            List<BraveRel.Model.View_PurchaseOrdersDetail> linqResult = new List<BraveRel.Model.View_PurchaseOrdersDetail>();

                // A null or empty table gives null rather than an empty list, so callers must
                // check for null.
                if (dt == null || dt.Rows.Count == 0) { return null; }
                int n = dt.Rows.Count;

                if (n > 0)
                {
                    for (int j = 0; j < n; j++)
                    {
                        BraveRel.Model.View_PurchaseOrdersDetail res_Item = new BraveRel.Model.View_PurchaseOrdersDetail();


                        // For DBNull cells ToString returns "", so this check leaves the model's
                        // default value in place. A non-empty value that does not parse as a Guid
                        // throws, and nothing in this method catches it. The same pattern repeats
                        // for the numeric and date columns below.
                        if (dt.Rows[j]["Id"].ToString() != "") { res_Item.Id = new Guid(dt.Rows[j]["Id"].ToString()); }


                        if (dt.Rows[j]["POId"].ToString() != "") { res_Item.POId = long.Parse(dt.Rows[j]["POId"].ToString()); }


                        if (dt.Rows[j]["PODate"].ToString() != "") { res_Item.PODate = DateTime.Parse(dt.Rows[j]["PODate"].ToString()); }


                        // Text columns are copied as they are, and a DBNull cell becomes an empty
                        // string.
                        res_Item.PONo = dt.Rows[j]["PONo"].ToString();



                        if (dt.Rows[j]["CreateTime"].ToString() != "") { res_Item.CreateTime = DateTime.Parse(dt.Rows[j]["CreateTime"].ToString()); }


                        if (dt.Rows[j]["ProductId"].ToString() != "") { res_Item.ProductId = long.Parse(dt.Rows[j]["ProductId"].ToString()); }


                        res_Item.Buyer = dt.Rows[j]["Buyer"].ToString();


                        res_Item.SupplierName = dt.Rows[j]["SupplierName"].ToString();



                        if (dt.Rows[j]["SupplierId"].ToString() != "") { res_Item.SupplierId = new Guid(dt.Rows[j]["SupplierId"].ToString()); }


                        res_Item.ProductCode = dt.Rows[j]["ProductCode"].ToString();


                        res_Item.Name = dt.Rows[j]["Name"].ToString();


                        res_Item.ModelNum = dt.Rows[j]["ModelNum"].ToString();


                        if (dt.Rows[j]["Qty"].ToString() != "") { res_Item.Qty = decimal.Parse(dt.Rows[j]["Qty"].ToString()); }


                        res_Item.OrderUnitName = dt.Rows[j]["OrderUnitName"].ToString();


                        if (dt.Rows[j]["MarketPrice"].ToString() != "") { res_Item.MarketPrice = decimal.Parse(dt.Rows[j]["MarketPrice"].ToString()); }



                        if (dt.Rows[j]["Price"].ToString() != "") { res_Item.Price = decimal.Parse(dt.Rows[j]["Price"].ToString()); }



                        // Rounded to two decimals with Math.Round's default to-even midpoint rule:
                        // 10.125 becomes 10.12 and 10.135 becomes 10.14. No other money column is
                        // rounded here.
                        if (dt.Rows[j]["OrderMoney"].ToString() != "") { res_Item.OrderMoney = Math.Round(decimal.Parse(dt.Rows[j]["OrderMoney"].ToString()), 2); }


                        res_Item.ProductSpecName = dt.Rows[j]["ProductSpecName"].ToString();



                        res_Item.MinUnitName = dt.Rows[j]["MinUnitName"].ToString();



                        if (dt.Rows[j]["MinUnitTotalQty"].ToString() != "") { res_Item.MinUnitTotalQty = decimal.Parse(dt.Rows[j]["MinUnitTotalQty"].ToString()); }


                        if (dt.Rows[j]["MinUnitTotalMoney"].ToString() != "") { res_Item.MinUnitTotalMoney = decimal.Parse(dt.Rows[j]["MinUnitTotalMoney"].ToString()); }


                        if (dt.Rows[j]["CostPrice"].ToString() != "") { res_Item.CostPrice = decimal.Parse(dt.Rows[j]["CostPrice"].ToString()); }


                        res_Item.ConversionRelati = dt.Rows[j]["ConversionRelati"].ToString();


                        res_Item.ConversionRelati2 = dt.Rows[j]["ConversionRelati2"].ToString();



                        // Unlike the other numeric columns, OrderNo has no empty check. A DBNull
                        // or missing OrderNo makes long.Parse throw, which ends the whole
                        // conversion.
                        res_Item.OrderNo = long.Parse(dt.Rows[j]["OrderNo"].ToString());


                        if (dt.Rows[j]["DeliveryDate"].ToString() != "") { res_Item.DeliveryDate = DateTime.Parse(dt.Rows[j]["DeliveryDate"].ToString()); }


                        res_Item.Creater = dt.Rows[j]["Creater"].ToString();


                        res_Item.OrderState = dt.Rows[j]["OrderState"].ToString();


                        res_Item.OrderRemark = dt.Rows[j]["OrderRemark"].ToString();


                        res_Item.Remark = dt.Rows[j]["Remark"].ToString();


                        if (dt.Rows[j]["MinUnitQty"].ToString() != "") { res_Item.MinUnitQty = decimal.Parse(dt.Rows[j]["MinUnitQty"].ToString()); }


                        if (dt.Rows[j]["PoMarketPrice"].ToString() != "") { res_Item.PoMarketPrice = decimal.Parse(dt.Rows[j]["PoMarketPrice"].ToString()); }



                        linqResult.Add(res_Item);

                    }
                }

            

            return linqResult;

        }
        /// <summary>
        /// 将表格数据转换为PurchaseOrdersDataTotal模型数据集合
        /// </summary>
        /// <param name="dt">datatable格式的统计数据</param>
        /// <returns>PurchaseOrdersDataTotal模型数据集合</returns>
        public virtual List<BraveRel.Model.PurchaseOrdersDataTotal> ProcDataTableToList(DataTable dt)
        {
            List<BraveRel.Model.PurchaseOrdersDataTotal> linqResult = new List<BraveRel.Model.PurchaseOrdersDataTotal>();

                // As with ProcTotalDataModel, a null or empty table yields null, not an empty
                // list.
                if (dt == null || dt.Rows.Count == 0) { return null; }
                int n = dt.Rows.Count;

                if (n > 0)
                {
                    for (int j = 0; j < n; j++)
                    {
                        BraveRel.Model.PurchaseOrdersDataTotal res_Item = new BraveRel.Model.PurchaseOrdersDataTotal();


                        // All four totals are parsed as decimal, including the count-like
                        // PONoTotal and ProductTotal. Column names such as MoenyTotal must match
                        // the result set exactly, or the indexer throws.
                        if (dt.Rows[j]["PONoTotal"].ToString() != "") { res_Item.PONoTotal = decimal.Parse(dt.Rows[j]["PONoTotal"].ToString()); }



                        if (dt.Rows[j]["ProductTotal"].ToString() != "") { res_Item.ProductTotal = decimal.Parse(dt.Rows[j]["ProductTotal"].ToString()); }



                        if (dt.Rows[j]["MoenyTotal"].ToString() != "") { res_Item.MoenyTotal = decimal.Parse(dt.Rows[j]["MoenyTotal"].ToString()); }



                        if (dt.Rows[j]["MarketPriceMoenyTotal"].ToString() != "") { res_Item.MarketPriceMoenyTotal = decimal.Parse(dt.Rows[j]["MarketPriceMoenyTotal"].ToString()); }




                        linqResult.Add(res_Item);

                    }
                }

            

            return linqResult;

        }
        
        /// <summary>
        /// 获得采购在途数量
        /// </summary>
        /// <param name="ManufacturersId">厂家ID</param>
        /// <param name="CustomerId">客户ID</param>
        /// <param name="productId">商品ID</param>
        /// <returns></returns>
         public virtual DataTable GetPurchaseIntransitQty(Guid ManufacturersId, Guid CustomerId, long productId)
        {
            try
            {
                // The three values are written as quoted literals into an EXEC statement instead
                // of being bound as parameters. This includes the numeric productId, which reaches
                // SQL Server as text.
                string where = string.Format(" EXEC Proc_PurchaseIntransitQtyTotal '{0}','{1}','{2}'",ManufacturersId,CustomerId,productId);

                // Only the first result table is returned. Any error is logged and gives null.
                return Query(where.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
         /// <summary>
         /// 更新采购单商品成本价
         /// </summary>
         /// <param name="ManufacturersId"></param>
         /// <param name="CustomerId"></param>
         /// <param name="BillId"></param>
         /// <param name="RunResultState"></param>
         /// <returns></returns>
         public virtual List<PoProductCostData> UpdatePoStockInProduct(Guid ManufacturersId, Guid CustomerId, Guid BillId, out int RunResultState)
         {
             try
             {
                 List<PoProductCostData> eList = new List<PoProductCostData>();
                 RunResultState = 0;
                 // Three uniqueidentifier inputs and one int output whose name must stay
                 // @RunResultState, because the runner reads it by that name.
                 SqlParameter[] parameters ={
                          new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier,16),
                          new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier,16),
                          new SqlParameter("@BillId",SqlDbType.UniqueIdentifier,16),
                         new SqlParameter("@RunResultState",SqlDbType.Int)
                          };

                 parameters[0].Value = ManufacturersId;
                 parameters[1].Value = CustomerId;
                 parameters[2].Value =BillId ;
                 // Marking @RunResultState as output is what lets the runner read the procedure's
                 // state code after Fill.
                 parameters[3].Direction = ParameterDirection.Output;

                 DataSet ds= RunProcedure_UpdatePoProductCostPrice("Proc_PoProductCostPrice", parameters, "UpdateState", out RunResultState);
                 // When no rows come back, the empty list created above is returned. Only an
                 // exception produces null.
                 if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    eList = GetModelList(ds.Tables[0]);
                }
                 return eList;
             }
             catch (Exception ex)
             {
                 ExceptionHandler.HandleException(ex);
                 RunResultState = 0;
                 return null;
             }
         }
         /// <summary>
         /// 运行存储过程[返回DataSet]
         /// </summary>
         /// <param name="storedProcName"></param>
         /// <param name="parameters"></param>
         /// <param name="tableName"></param>
         /// <returns></returns>
         public DataSet RunProcedure_UpdatePoProductCostPrice(string storedProcName, IDataParameter[] parameters, string tableName, out int RunResultState)
         {
             // Assigned up front to satisfy the out parameter on every return path.
             RunResultState = 0;
             using (SqlConnection connection = new SqlConnection(ConnectionString))
             {
                 DataSet dataSet = new DataSet();
                 connection.Open();
                 SqlDataAdapter sqlDA = new SqlDataAdapter();

                 SqlCommand dbCommand = BuildQueryCommand(connection, storedProcName, parameters);
                 sqlDA.SelectCommand = dbCommand;
                 // The procedure's output value is available only after Fill has run and closed
                 // its reader.
                 sqlDA.Fill(dataSet, tableName);
                 if (dataSet != null && dataSet.Tables.Count > 0)
                 {
                     // The state stays 0 when no result set was returned. A DBNull output makes
                     // the cast throw, which UpdatePoStockInProduct catches, turning the result
                     // into null with state 0.
                     RunResultState = (int)dbCommand.Parameters["@RunResultState"].Value;
                 }
                 connection.Close();
                 return dataSet;
             }
         }
        /// <summary>
        /// 转换采购商品成本List数据
        /// </summary>
        /// <param name="dt">DataTable数据</param>
        /// <returns>采购商品成本List数据集合</returns>
        private List<PoProductCostData> GetModelList(DataTable dt)
         {
             List<PoProductCostData> eList = new List<PoProductCostData>();
             PoProductCostData model = null;
             // Unlike the public mappers, a null or empty table here gives an empty list, never
             // null.
             if (dt != null && dt.Rows.Count > 0)
             {
                 foreach (DataRow dr in dt.Rows)
                 {
                     model = new PoProductCostData();


                     // The same empty-cell rule applies: DBNull leaves the default value, and text
                     // that fails to parse throws out to UpdatePoStockInProduct's catch.
                     if (dr["ManufacturersId"].ToString() != "") { model.ManufacturersId = new Guid(dr["ManufacturersId"].ToString()); }
                     if (dr["CustomerId"].ToString() != "") { model.CustomerId = new Guid(dr["CustomerId"].ToString()); }
                     if (dr["ProductId"].ToString() != "") { model.ProductId = long.Parse(dr["ProductId"].ToString()); }
                     if (dr["MinUnitTotalQty"].ToString() != "") { model.MinUnitTotalQty = decimal.Parse(dr["MinUnitTotalQty"].ToString()); }
                     if (dr["MinUnitTotalMoney"].ToString() != "") { model.MinUnitTotalMoney = decimal.Parse(dr["MinUnitTotalMoney"].ToString()); }
                     if (dr["CostPrice"].ToString() != "") { model.CostPrice = decimal.Parse(dr["CostPrice"].ToString()); }
                     if (dr["MinUnitID"].ToString() != "") { model.MinUnitID = long.Parse(dr["MinUnitID"].ToString()); }
                     if (dr["StateType"].ToString() != "") { model.StateType = int.Parse(dr["StateType"].ToString()); }
                    
                     
                    
                     eList.Add(model);
                 }
            }
             return eList;
         }
        #endregion
    }
}
