/*
 * Data-access routines for the MultiLevelProduct table, built on BaseDal. Each method assembles a
 * SQL string and binds typed SqlParameters when values come from arguments or a model object. It
 * then hands the statement to a BaseDal helper: Exists, ExecuteSqlTran, Query or GetListByPager.
 * Most writers come as a pair of overloads: one forwards a null transaction, and one accepts a
 * SqlTransaction so a caller can run several statements inside one transaction. Every method
 * catches any exception, passes it to ExceptionHandler.HandleException and returns false, 0 or
 * null, so callers learn of failure only through the return value.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:MultiLevelProduct
	/// </summary>
	public class MultiLevelProduct : BaseDal
	{
        /// <summary>
        /// Passes null as the database name to BaseDal; the other constructor forwards the caller's
        /// dbname instead.
        /// </summary>
        public MultiLevelProduct()
            : base(null)
        { }
        public MultiLevelProduct(string dbname)
            : base(dbname)
        { }
		#region  Method


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            // Counts rows whose Id matches through BaseDal's Exists. The transaction defaults to
            // null, so the method can also be called without one.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from MultiLevelProduct");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Id is a bigint column, so the parameter is typed BigInt with size 8 to carry a
                // C# long.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)
			};
                parameters[0].Value = Id;

                return this.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where text is appended verbatim after "where", so "State = 1" yields "select
            // count(1) from MultiLevelProduct where State = 1". A blank or whitespace-only string
            // counts over the whole table. A null string throws at Trim, and the catch turns that
            // into false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from MultiLevelProduct");
                if (where.Trim() != "")
                    strSql.Append(" where " + where);
                return this.Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.MultiLevelProduct model)
		{
            // Forwards to the transactional overload with no transaction.
            return this.Add(model, null);
		}

        public virtual bool Add(BraveRel.Model.MultiLevelProduct model, SqlTransaction tran)
        {
            try
            {
                // The column list and the placeholder list are kept in the same order. Id is
                // inserted explicitly, so the model must already carry its key value.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into MultiLevelProduct(");
                strSql.Append("Id,ManuProductId,CustomerId,InventoryCount,MarketPrice,CostPrice,IsHomeShow,HomeOrderIndex,Release,State,OrderIndex,IsPutaway,IsSurpassSale,IsAutoSoldout");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManuProductId,@CustomerId,@InventoryCount,@MarketPrice,@CostPrice,@IsHomeShow,@HomeOrderIndex,@Release,@State,@OrderIndex,@IsPutaway,@IsSurpassSale,@IsAutoSoldout");
                strSql.Append(") ");

                // Values are assigned below by array index. The i-th entry here, the i-th
                // placeholder and the parameters[i] assignment must therefore describe the same
                // column. Adding a column means extending the SQL text, this array and the
                // assignments together.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManuProductId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InventoryCount", SqlDbType.Decimal,9),
					new SqlParameter("@MarketPrice", SqlDbType.Money,8),
					new SqlParameter("@CostPrice", SqlDbType.Money,8),
					new SqlParameter("@IsHomeShow", SqlDbType.Bit,1),
					new SqlParameter("@HomeOrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@IsPutaway", SqlDbType.Bit,1),
					new SqlParameter("@IsSurpassSale", SqlDbType.Bit,1),
					new SqlParameter("@IsAutoSoldout", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManuProductId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.InventoryCount;
                parameters[4].Value = model.MarketPrice;
                parameters[5].Value = model.CostPrice;
                parameters[6].Value = model.IsHomeShow;
                parameters[7].Value = model.HomeOrderIndex;
                parameters[8].Value = model.Release;
                parameters[9].Value = model.State;
                parameters[10].Value = model.OrderIndex;
                parameters[11].Value = model.IsPutaway;
                parameters[12].Value = model.IsSurpassSale;
                parameters[13].Value = model.IsAutoSoldout;
                // Success is any positive value from ExecuteSqlTran; zero, a negative value or an
                // exception gives false.
                if (ExecuteSqlTran(tran, strSql.ToString(),parameters) > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MultiLevelProduct model)
		{
            return this.Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MultiLevelProduct model, SqlTransaction tran)
        {
            try
            {
                // Every column is overwritten from the model, so any field the caller left at its
                // default is written back as that default.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update MultiLevelProduct set ");
                // @Id appears in both SET and WHERE, so Id is assigned the value it already has
                // and this overload never changes a row's key.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManuProductId = @ManuProductId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" InventoryCount = @InventoryCount , ");
                strSql.Append(" MarketPrice = @MarketPrice , ");
                strSql.Append(" CostPrice = @CostPrice , ");
                strSql.Append(" IsHomeShow = @IsHomeShow , ");
                strSql.Append(" HomeOrderIndex = @HomeOrderIndex , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" IsPutaway = @IsPutaway , ");
                strSql.Append(" IsSurpassSale = @IsSurpassSale , ");
                strSql.Append(" IsAutoSoldout = @IsAutoSoldout  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManuProductId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InventoryCount", SqlDbType.Decimal,9),
					new SqlParameter("@MarketPrice", SqlDbType.Money,8),
					new SqlParameter("@CostPrice", SqlDbType.Money,8),
					new SqlParameter("@IsHomeShow", SqlDbType.Bit,1),
					new SqlParameter("@HomeOrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@IsPutaway", SqlDbType.Bit,1),
					new SqlParameter("@IsSurpassSale", SqlDbType.Bit,1),
					new SqlParameter("@IsAutoSoldout", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManuProductId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.InventoryCount;
                parameters[4].Value = model.MarketPrice;
                parameters[5].Value = model.CostPrice;
                parameters[6].Value = model.IsHomeShow;
                parameters[7].Value = model.HomeOrderIndex;
                parameters[8].Value = model.Release;
                parameters[9].Value = model.State;
                parameters[10].Value = model.OrderIndex;
                parameters[11].Value = model.IsPutaway;
                parameters[12].Value = model.IsSurpassSale;
                parameters[13].Value = model.IsAutoSoldout;
                // When no row has the model's Id, nothing is updated, the helper's result is not
                // positive and false is returned.
                if (ExecuteSqlTran(tran, strSql.ToString(),parameters) > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex) 
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        public virtual bool Update(string setAttSql,string where)
        {
            // Forwards to the transactional overload with no transaction.
            return this.Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted unchanged: setAttSql "State = 2" and where "Id = 5"
                // give "UPDATE MultiLevelProduct with(rowlock) SET State = 2 WHERE Id = 5". The
                // with(rowlock) hint asks SQL Server for row-level locks. An empty where leaves a
                // bare "WHERE", which the server rejects, and that error becomes false.
                string sql = string.Format(@"UPDATE MultiLevelProduct  with(rowlock) SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, sql) > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
            // Forwards to the transactional overload with no transaction.
            return this.Delete(Id, null);
		}
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
            try
            {
                // Deletes by key only; returns false when no row had that Id.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MultiLevelProduct ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters ) > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards to the transactional overload with no transaction.
            return this.DeleteList(ids, null);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MultiLevelProduct ");
                // ids must already be a comma-separated SQL list, so "3,7,9" gives "where ID in
                // (3,7,9)". An empty string leaves "in ()", which SQL Server rejects, so the call
                // returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }


        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return this.DeleteByWhere(where, null);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // Unlike the other deleters, this returns the helper's count rather than a bool.
                // The count is 0 both when nothing matched and when an exception was caught.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MultiLevelProduct ");
                strSql.Append(string.Format(@" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.MultiLevelProduct GetModel(long Id)
		{
            try
            {
                // The fourteen columns are named explicitly so that the reads below can index the
                // row by column name.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManuProductId, CustomerId, InventoryCount, MarketPrice, CostPrice, IsHomeShow, HomeOrderIndex, Release, State, OrderIndex, IsPutaway, IsSurpassSale, IsAutoSoldout  ");
                strSql.Append("  from MultiLevelProduct ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but returned only if a row comes back;
                // otherwise the result is null, as it is on any exception.
                BraveRel.Model.MultiLevelProduct model = new BraveRel.Model.MultiLevelProduct();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each column is read through ToString. A database NULL arrives as DBNull,
                    // whose string is empty, so this guard leaves the property at the model's
                    // default instead of failing to parse.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManuProductId"].ToString() != "")
                    {
                        model.ManuProductId = long.Parse(ds.Tables[0].Rows[0]["ManuProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        // The uniqueidentifier value is rebuilt from its string form.
                        model.CustomerId = new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["InventoryCount"].ToString() != "")
                    {
                        model.InventoryCount = decimal.Parse(ds.Tables[0].Rows[0]["InventoryCount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MarketPrice"].ToString() != "")
                    {
                        model.MarketPrice = decimal.Parse(ds.Tables[0].Rows[0]["MarketPrice"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CostPrice"].ToString() != "")
                    {
                        model.CostPrice = decimal.Parse(ds.Tables[0].Rows[0]["CostPrice"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsHomeShow"].ToString() != "")
                    {
                        // A bit column arrives in the DataSet as a bool whose string is "True",
                        // and lowering it matches "true"; the "1" check covers a numeric form. Any
                        // other non-empty text sets false.
                        if ((ds.Tables[0].Rows[0]["IsHomeShow"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsHomeShow"].ToString().ToLower() == "true"))
                        {
                            model.IsHomeShow = true;
                        }
                        else
                        {
                            model.IsHomeShow = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["HomeOrderIndex"].ToString() != "")
                    {
                        model.HomeOrderIndex = int.Parse(ds.Tables[0].Rows[0]["HomeOrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsPutaway"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsPutaway"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPutaway"].ToString().ToLower() == "true"))
                        {
                            model.IsPutaway = true;
                        }
                        else
                        {
                            model.IsPutaway = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsSurpassSale"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsSurpassSale"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSurpassSale"].ToString().ToLower() == "true"))
                        {
                            model.IsSurpassSale = true;
                        }
                        else
                        {
                            model.IsSurpassSale = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsAutoSoldout"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsAutoSoldout"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAutoSoldout"].ToString().ToLower() == "true"))
                        {
                            model.IsAutoSoldout = true;
                        }
                        else
                        {
                            model.IsAutoSoldout = false;
                        }
                    }

                    // Only the first row is read; any further rows with the same Id are ignored.
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual  DataTable GetList(string strWhere)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Returns every column. The where clause is optional, as in Exists(string).
                strSql.Append("select * ");
                strSql.Append(" FROM MultiLevelProduct ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The first table from Query is returned. On an exception, including a null
                // strWhere failing at Trim, the result is null rather than an empty table.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less omits TOP and returns all matching rows. For example, top 10,
                // fileNames "Id,State", an empty strWhere and orderBy "OrderIndex" give "select
                // top 10 Id,State FROM  MultiLevelProduct  order by OrderIndex".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  MultiLevelProduct ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always added, so orderBy must be non-empty; otherwise the statement
                // fails and null is returned.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}

        /// <summary>
        /// 分页获取数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total row count are handled by BaseDal's GetListByPager over all
                // columns ("*"), which fills Counts.
                return GetListByPager("MultiLevelProduct", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the catch sets Counts to 0
                // before returning null.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取指定属性
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Works like the previous overload, except that fldName chooses which columns are
                // selected.
                return GetListByPager("MultiLevelProduct", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
