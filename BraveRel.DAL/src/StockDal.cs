/*
 * Reads and changes inventory rows for a manufacturer and a dealer or customer. It works through
 * paging stored procedures, scalar database functions, and SELECT, INSERT and DELETE text built
 * with string.Format. The class derives from Stock and gets its database work done by inherited
 * helpers: GetListByPager, RunProcedure, Query, GetSingle, QueryTran, ExecuteSqlTran, Add and
 * Update. Most methods pass exceptions to ExceptionHandler and return null, a zero count or false.
 * GetListByPagerForAgency and the scalar-function readers let errors reach the caller. Writes
 * either join a caller-owned SqlTransaction or, in UpdateStockQty_Supplier, run in a transaction
 * this class opens and commits itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    ///<summary>
    ///对象“Stock”的数据访问。
    ///创建时间:2014/11/14
    ///</summary>
    public class StockDal : Stock
    {
        /// <summary>
        /// Database name given to the constructor, or empty after the parameterless constructor.
        /// UpdateStockQty_Supplier builds its StockSetting and StockRecord helpers with this name.
        /// </summary>
        string _dbName = string.Empty;
        StockInDetail stockInDetail = new StockInDetail();

        public StockDal()
        {
        }

        /// <summary>
        /// Hands the name to the base constructor and keeps a copy in _dbName for helpers created
        /// later.
        /// </summary>
        public StockDal(string dbname)
            :base(dbname)
        {
            this._dbName = dbname;
        }

        #region 获取数据列表
        /// <summary>
        /// 获取库存列表
        /// </summary>
        /// <param name="viewName"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListByView(string viewName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The whole row of the view is returned. Filtering, ordering, paging and the total
                // count are left to GetListByPager.
                string column = "*";
                return GetListByPager(viewName, column, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                // After a failure the caller gets null with Counts set to 0, so a null check is
                // needed before reading rows.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取库存列表
        /// </summary>
        public DataTable GetStockList(Guid manufacturersId, Guid afiDataId, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The caller's where text goes through the keyword filter before it is sent as
                // @strWhere.
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                Counts = 0;
                // Each later index assignment relies on this exact order. pageSize and pageIndex
                // are declared VarChar but given int values.
                SqlParameter[] parameters = {
					    new SqlParameter("@ManufacturersId", SqlDbType.VarChar, 100),
                        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
                        new SqlParameter("@StockRoomId", SqlDbType.VarChar, 100),
					    new SqlParameter("@strWhere", SqlDbType.VarChar, 1000000),
                        new SqlParameter("@OrderBy", SqlDbType.VarChar, 500),
                        new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
					    new SqlParameter("@Counts", SqlDbType.Int)};
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = afiDataId.ToString();
                // An empty room id is sent as an empty string, while the manufacturer and dealer
                // ids are always sent as their Guid text.
                parameters[2].Value = roomId == Guid.Empty ? "" : roomId.ToString();
                parameters[3].Value = wheres;
                parameters[4].Value = orderBy;
                parameters[5].Value = pageSize;
                parameters[6].Value = pageIndex;
                // @Counts is an output parameter, so the total can come back through
                // RunProcedure's out argument.
                parameters[7].Direction = ParameterDirection.Output;
                // Only the first result set of the returned DataSet is used.
                return RunProcedure("Proc_StockList", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 采购退库，经销库存分页列表
        /// </summary>
        /// <param name="ManufacturersId">生产商ID</param>
        /// <param name="QuarazoDataId">经销商ID</param>
        /// <param name="strWhere"> 库存，商品，仓库查询条件</param>
        /// <param name="strWhere2">业务员 过滤条件</param>
        /// <param name="counts"></param>
        public DataTable GetListByPagerForAgency(Guid ManufacturersId, Guid QuarazoDataId, string strWhere
            , string strWhere2, int pageSize, int pageIndex, out int Counts)
        {
            #region 存储过程
            // Each non-empty filter is prefixed with " and ", so "Status=1" becomes "  and
            // Status=1". Null or empty filters are sent unchanged.
            if (!string.IsNullOrEmpty(strWhere))
                strWhere = "  and " + strWhere;

            if (!string.IsNullOrEmpty(strWhere2))
                strWhere2 = "  and " + strWhere2;
            try
            {
                //过滤有反客户端注入的的语句
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // The " and " prefix is added before filtering, so the keyword filter sees the
                // prefixed text.
                strWhere2 = SQLHelper.whereSQLFilterKeyWord(strWhere2);
                Counts = 0;
                SqlParameter[] parameters = {
					    new SqlParameter("@manufacturersId", SqlDbType.VarChar,100),
                        new SqlParameter("@quarazoDataId", SqlDbType.VarChar,100),
					    new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
                        new SqlParameter("@strWhere2", SqlDbType.VarChar,1000000),
                        new SqlParameter("@pageSize", SqlDbType.VarChar,50),
                        new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
					    new SqlParameter("@Counts", SqlDbType.Int)};
                parameters[0].Value = ManufacturersId.ToString();
                parameters[1].Value = QuarazoDataId.ToString();
                parameters[2].Value = strWhere;
                parameters[3].Value = strWhere2;
                parameters[4].Value = pageSize;
                parameters[5].Value = pageIndex;
                parameters[6].Direction = ParameterDirection.Output;
                return RunProcedure("Proc_GetStockAgencyByPage", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                // Unlike the other list readers, this method sends failures on to the caller
                // instead of to ExceptionHandler.
                throw ex;
            }
            #endregion
        }

        /// <summary>
        /// 调用函数返回商品的有效库存字符串（库存+采购出库数量-上份未转库存成功的销售出库数量）
        /// </summary>
        /// <param name="manufacturersId">生产商ID</param>
        /// <param name="affidataId">经销商ID</param>
        /// <param name="productId">商品ID</param>
        /// <param name="roomId">仓库ID</param>
        /// <returns></returns>
        public string GetInventoryContent(Guid manufacturersId, Guid affidataId, long productId, Guid roomId)
        {
            // An empty room id becomes an unquoted SQL null; any other id becomes a quoted
            // literal. For Guid.Empty the call ends with ",null,1)".
            string roomStr = roomId == Guid.Empty ? "null" : "'" + roomId.ToString() + "'";
            // The product id is quoted as a string literal, and the last argument is fixed at 1.
            string query = string.Format("select [dbo].[fun_getStock]('{0}','{1}','{2}',{3},1)", manufacturersId, affidataId, productId, roomStr);
            return GetSingle(query).ToString();
        }

        /// <summary>
        /// 调用函数返回商品的有效库存数量值
        /// </summary>
        public decimal GetInventoryCount(Guid manufacturersId, Guid affidataId, long productId, Guid roomId)
        {
            // Same room handling as GetInventoryContent, but the function takes no trailing flag
            // and its result is turned into a decimal.
            string roomStr = roomId == Guid.Empty ? "null" : "'" + roomId.ToString() + "'";
            string query = string.Format("select [dbo].[fun_getInventoryStock]('{0}','{1}','{2}',{3})", manufacturersId, affidataId, productId, roomStr);
            // 0m is the fallback value handed to Transform.TransDecimal along with the scalar's
            // text.
            return Transform.TransDecimal(GetSingle(query).ToString(), 0m);
        }

        /// <summary>
        /// 调用函数返回商品的有效库存数量值
        /// </summary>
        /// <param name="manufacturersId">生产商ID</param>
        /// <param name="affidataId">经销商ID</param>
        /// <param name="productId">商品ID</param>
        /// <param name="roomId">仓库ID</param>
        /// <returns></returns>
        public decimal GetStockQty(Guid manufacturersId, Guid affidataId, long productId, Guid roomId)
        {
            // Same shape as GetInventoryCount, but it calls fun_getStockQtyForSale.
            string roomStr = roomId == Guid.Empty ? "null" : "'" + roomId.ToString() + "'";
            string query = string.Format("select [dbo].[fun_getStockQtyForSale]('{0}','{1}','{2}',{3})", manufacturersId, affidataId, productId, roomStr);
            return Transform.TransDecimal(GetSingle(query).ToString(), 0m);
        }


        /// <summary>
        /// 调用函数返回商品的有效库存字符串（库存-允许销售出库数量）
        /// </summary>
        /// <param name="manufacturersId">生产商ID</param>
        /// <param name="affidataId">经销商ID</param>
        /// <param name="productId">商品ID</param>
        /// <param name="roomId">仓库ID</param>
        /// <returns></returns>
        public string GetStockContent(Guid manufacturersId, Guid affidataId, long productId, Guid roomId)
        {
            // Same shape as GetInventoryContent, but it calls fun_getStockForSale and returns the
            // function's text as is.
            string roomStr = roomId == Guid.Empty ? "null" : "'" + roomId.ToString() + "'";
            string query = string.Format("select [dbo].[fun_getStockForSale]('{0}','{1}','{2}',{3},1)", manufacturersId, affidataId, productId, roomStr);

            return GetSingle(query).ToString();
        }

        /// <summary>
        /// 调用函数返回商品的有效库存字符串（库存-允许销售出库数量）
        /// </summary>
        /// <param name="manufacturersId">生产商ID</param>
        /// <param name="productId">商品ID</param>
        /// <returns></returns>
        public string GetStockContentSupplier(Guid manufacturersId, long productId)
        {
            // Only the manufacturer and product are passed; the product id goes in as an unquoted
            // number, followed by the fixed flag 1.
            string query = string.Format("select [dbo].[fun_getStockForSale_Supplier]('{0}',{1},1)", manufacturersId, productId);

            return GetSingle(query).ToString();
        }



        /// <summary>
        /// 获取生产商商品的库存情况(销售出库时验证库存)
        /// </summary>
        /// <param name="affiliationId">生产商ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="pidstr">商品ID</param>
        /// <returns></returns>
        public Dictionary<long, decimal> GetProudctStockList(string affiliationId, string customerId, string pidstr)
        {
            // Maps each product id to the summed FactQty minus the largest matching
            // StockSetting.StockQty. Products with no Stock rows for this manufacturer and
            // customer are left out of the map.
            Dictionary<long, decimal> list = new Dictionary<long, decimal>();
            List<string> productIds = new List<string>();
            // A null pidstr is read as one empty piece. ParseProductId then throws a
            // FormatException on it, as it does on any blank or non-numeric piece.
            foreach (string item in (pidstr ?? string.Empty).Split(','))
            {
                // Pieces are normalised to plain numbers, so "'12', 7" gives the list "12,7" for
                // the IN clause.
                productIds.Add(ParseProductId(item).ToString());
            }
            // If stock rows for product 12 hold FactQty 10 and 5 and its setting has StockQty 3,
            // qty is 15-3=12. With no setting, isnull gives 15-0=15. Quotes in the two ids are
            // doubled.
            string sqlText = string.Format(@"select  sum(a.FactQty)-isnull(max(s.StockQty),0)as qty,a.ProductId  from stock a left join StockSetting s on a.ManufacturersId=s.ManufacturersId and a.CustomerId=s.CustomerId and s.ProductId=a.ProductId where a.ManufacturersId='{0}' and a.CustomerId='{1}' and a.ProductId in({2}) group by a.ProductId", (affiliationId ?? string.Empty).Replace("'", "''"), (customerId ?? string.Empty).Replace("'", "''"), string.Join(",", productIds));
            DataTable dataTable = Query(sqlText).Tables[0];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataRow r in dataTable.Rows)
                {
                    // Keys cannot repeat, because the query groups by ProductId.
                    list.Add(Transform.TransInt64(r["ProductId"].ToString()), Transform.TransDecimal(r["qty"].ToString()));
                }
            }
            return list;
        }

        /// <summary>
        /// Trims whitespace, then single quotes, then whitespace again, so " '42' " parses to 42.
        /// Text that is not a number, or is too large for a long, throws.
        /// </summary>
        private static long ParseProductId(string value)
        {
            return long.Parse((value ?? string.Empty).Trim().Trim('\'').Trim());
        }

        /// <summary>
        /// 更新Stock自动转库时修改相应的StockOrder
        /// </summary>
        /// <param name="Flag">若为1代表修改相应类型的Qty为原单商品数量之和，若为0则为相应类型的减去原单商品数量之和</param>
        /// <param name="CustomerId">CustomerId</param>
        /// <param name="OrderId">OrderId</param>
        /// <param name="RoomId">RoomId</param>
        /// <returns></returns>
        public bool UpdateStockOrder(int Flag, Guid CustomerId, long OrderId, long ProductId, decimal Qty, Guid RoomId, SqlTransaction tran)
        {
            // With no room given, the customer's default room is used, then any room of that
            // customer. If the customer has none, roomId stays Guid.Empty. These lookups run
            // through Query, not through tran.
            Guid roomId = RoomId;
            if (roomId == Guid.Empty)
            {
                string query = string.Format("select top 1 id from stockRoom where isdefault=1 and CustomerId='{0}'", CustomerId);
                DataTable dataTable2 = this.Query(query).Tables[0];
                if (dataTable2.Rows.Count > 0)
                {
                    roomId = Guid.Parse(dataTable2.Rows[0]["id"].ToString());
                }
                else
                {
                    query = string.Format("select top 1 id from stockRoom where CustomerId='{0}'", CustomerId);
                    dataTable2 = this.Query(query).Tables[0];
                    if (dataTable2.Rows.Count > 0)
                    {
                        roomId = Guid.Parse(dataTable2.Rows[0]["id"].ToString());
                    }
                }
            }
            // newId is used only by the Flag 1 insert; the subtract step below creates its own id.
            Guid newId = Guid.NewGuid();
            try
            {
                // When ProductId is not positive, every stockOrder row of the order is deleted.
                string query = string.Format("delete from stockOrder where OrderId={0}", OrderId);
                if (ProductId > 0)
                {
                    // For one product, the current StockQty less Qty is kept, the row is deleted,
                    // and it is reinserted only if the remainder is positive. For example,
                    // StockQty 10 with Qty 4 gives a new row of 6, while Qty 10 or more leaves no
                    // row. With no existing row, @insertQty stays 0 and nothing is inserted.
                    query = string.Format(@"declare @insertQty decimal(18,2) set @insertQty=0
                                            select @insertQty=StockQty-{5} from stockOrder where OrderId={2} and ProductId={3}
                                            delete from stockOrder where OrderId={2} and ProductId={3}
                                            if(@insertQty > 0)
                                            begin
	                                            insert stockOrder(Id,CustomerId,OrderId,ProductId,RoomId,StockQty) values('{0}','{1}','{2}','{3}','{4}',@insertQty) 
                                            end", Guid.NewGuid(), CustomerId, OrderId, ProductId, roomId, Qty);
                }
                // Runs inside the caller's transaction, so it commits or rolls back together with
                // the caller's other statements.
                int num = this.ExecuteSqlTran(tran, query, new SqlParameter[]
				{
				});
                // Flag 1 then adds Qty to whatever row remains, or inserts a fresh row holding
                // Qty. If the first step removed the row, Qty 4 gives a new row of 4.
                if (Flag == 1)
                {
                    query = string.Format(@"if(Exists(select Id from StockOrder where OrderId={2} and ProductId={3}))
                                            begin
                                                declare @insertQty decimal(18,2)
                                                select @insertQty=StockQty+{5} from stockOrder where OrderId={2} and ProductId={3}
                                                delete from stockOrder where OrderId={2} and ProductId={3}
	                                            insert stockOrder(Id,CustomerId,OrderId,ProductId,RoomId,StockQty) values('{0}','{1}','{2}','{3}','{4}',@insertQty) 
                                            end
                                            else
                                            begin
	                                            insert stockOrder(Id,CustomerId,OrderId,ProductId,RoomId,StockQty) values('{0}','{1}','{2}','{3}','{4}',{5}) 
                                            end", newId, CustomerId, OrderId, ProductId, roomId, Qty);
                    num = this.ExecuteSqlTran(tran, query, new SqlParameter[]
					{
					});
                }
                // num holds the value from the last ExecuteSqlTran call, which is the second one
                // when Flag is 1.
                if (num > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Failures return false without touching tran; committing or rolling it back is
                // left to the caller.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Matches (ProductId, RoomId) pairs by array index, and strFileNames is inserted as the
        /// column list as given. arrRoomId must be at least as long as arrProductId, or the index
        /// error is caught and null is returned.
        /// </summary>
        public DataTable GetStockByArr(Guid manufacturersId, Guid affidataId, string[] arrProductId, string[] arrRoomId, string strFileNames = "*")
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("select ");
                sbSql.Append(" " + strFileNames + " FROM  Stock ");
                sbSql.Append(string.Format("WHERE ManufacturersId='{0}' AND CustomerId='{1}' AND (", manufacturersId, affidataId));
                // For ids ["5","7"] and rooms [a,b], the clause becomes "(ProductId=5 AND
                // RoomId='a') OR (ProductId=7 AND RoomId='b')". An empty id array leaves empty
                // parentheses after AND.
                for (int i = 0; i < arrProductId.Length; i++)
                {
                    if (i == 0)
                        sbSql.Append("(ProductId=" + ParseProductId(arrProductId[i]).ToString() + " AND RoomId='" + (arrRoomId[i] ?? string.Empty).Replace("'", "''") + "') ");
                    else
                        sbSql.Append("OR (ProductId=" + ParseProductId(arrProductId[i]).ToString() + " AND RoomId='" + (arrRoomId[i] ?? string.Empty).Replace("'", "''") + "') ");
                }
                sbSql.Append(") ");
                return Query(sbSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool? Exists(string where, SqlTransaction tran)
        {
            // Three outcomes: true when a row matches, false when none matches, and null when
            // building or running the query failed, including a null where.
            bool? Result = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id ");
                strSql.Append(" FROM Stock ");
                // The where text is appended as given, after " where ", and is left out when
                // blank.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                // The read runs through QueryTran with the caller's transaction, so it can see
                // rows that transaction has not yet committed.
                DataSet ds = this.QueryTran(strSql.ToString(), tran);
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Result = null;
            }

            return Result;
        }

        /// <summary>
        /// Same query building as Exists, but it returns every column of the matching Stock rows,
        /// or null on failure.
        /// </summary>
        public DataTable GetList(string strWhere, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM Stock ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return this.QueryTran(strSql.ToString(), tran).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

        public DataTable GetCustomStockList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The fixed view View_Stock_Custom is paged through GetListByPager with every
                // column selected.
                return GetListByPager("View_Stock_Custom", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        public DataTable GetStockRoom(Guid manufacturersId, Guid affidataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                Counts = 0;
                SqlParameter[] parameters = {
					    new SqlParameter("@ManufacturersId", SqlDbType.VarChar, 100),
                        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
					    new SqlParameter("@Wheres", SqlDbType.VarChar, 1000000),
                        new SqlParameter("@OrderBys", SqlDbType.VarChar, 500),
                        new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
					    new SqlParameter("@Counts", SqlDbType.Int)};
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = affidataId.ToString();
                parameters[2].Value = wheres;
                parameters[3].Value = orderBy;
                parameters[4].Value = pageSize;
                parameters[5].Value = pageIndex;
                // As in GetStockList, @Counts is marked as output, and the total comes back
                // through RunProcedure.
                parameters[6].Direction = ParameterDirection.Output;
                return RunProcedure("Proc_View_Stock_Room", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// Unpaged read of Stock rows joined with their StockRoom name and number.
        /// </summary>
        public DataTable GetStockRoom(Guid manufacturersId, Guid affidataId, string wheres, string orderBy)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                // The join is wrapped in the derived table t, so wheres and orderBy can name
                // RoomName, RoomNO and Stock columns without a table prefix.
                sbSql.Append(@" SELECT * FROM
                                (SELECT Stock.*,StockRoom.RoomName,StockRoom.RoomNO FROM Stock
                                 LEFT JOIN StockRoom ON RoomId = StockRoom.Id)t ");

                // WHERE and ORDER BY are added only for non-empty text, and that text is used
                // exactly as given.
                if (!string.IsNullOrEmpty(wheres))
                {

                    sbSql.Append(" WHERE " + wheres);
                }
                if (!string.IsNullOrEmpty(orderBy))
                {
                    sbSql.Append(" ORDER BY " + orderBy);
                }

                return Query(sbSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 供应商修改切货比例出库收费库存
        /// </summary>
        public bool UpdateStockQty_Supplier(Guid manufacturersId, List<BraveRel.Model.StockSetting> settingList, List<BraveRel.Model.Stock> stockList, List<BraveRel.Model.StockRecord> recordList)
        {
            // The helpers get the same database name as this instance, while the work runs on a
            // connection opened here from ConnectionString.
            StockSetting stockSettingDal = new StockSetting(_dbName);
            StockRecord stockRecordDal = new StockRecord(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // Settings first, then stock rows, then records, all in one transaction.
                        // The first step reporting false rolls back and returns false.
                        foreach (BraveRel.Model.StockSetting setting in settingList)
                        {
                            // Only the StockQty column of each setting row, selected by Id, is
                            // written.
                            if (!stockSettingDal.Update(string.Format("StockQty={0}", setting.StockQty), string.Format("Id='{0}'", setting.Id), tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        foreach (BraveRel.Model.Stock stock in stockList)
                        {
                            // Stock rows with an empty Id are inserted and all others updated. The
                            // new Id is set on the caller's object even if the transaction is
                            // later rolled back.
                            if (stock.Id == Guid.Empty)
                            {
                                stock.Id = Guid.NewGuid();
                                if (!Add(stock, tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                            else
                            {
                                if (!Update(stock, tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                        }
                        foreach (BraveRel.Model.StockRecord record in recordList)
                        {
                            if (!stockRecordDal.Add(record, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }

                        // Commits only after all three lists are processed. Empty lists still
                        // commit and return true.
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // After an exception the transaction is not committed. Leaving the using
                        // blocks disposes the transaction, which rolls it back, and false is
                        // returned below.
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }

            // Reached only after an exception in the transaction block.
            return false;
        }
    }
}
