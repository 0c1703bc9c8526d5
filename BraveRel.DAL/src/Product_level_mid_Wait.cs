/*
 * Provides row-level access to the Product_level_mid_Wait table. Each public method builds a T-SQL
 * string and hands it to the BaseDal helpers Exists, ExecuteSqlTran, Query or GetListByPager. The
 * Id-keyed operations bind values as named SqlParameters; the others splice in caller-supplied
 * where, set, column and order text verbatim. The overloads without a transaction forward to their
 * SqlTransaction counterparts with null. Every method that builds SQL catches any exception,
 * passes it to ExceptionHandler.HandleException and returns a neutral value (false, 0 or null,
 * with Counts set to 0), so callers learn of a failure only through the return value.
 */
using System.Text;
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL{
	/// <summary>
	/// 数据访问类:Product_level_mid_Wait
	/// </summary>
	public partial class Product_level_mid_Wait:BaseDal
	{   
		/// <summary>
		/// Hands BaseDal a null database name; the constructor below hands it the caller's name
		/// instead.
		/// </summary>
		public Product_level_mid_Wait() : base(null)
		{}

        public Product_level_mid_Wait(string dbname) : base(dbname)
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{ 

            // Counts the rows whose Id equals the argument, bound as a BigInt parameter, and lets
            // BaseDal's Exists turn that count into the bool result. The optional tran lets the
            // check run inside a caller's transaction. A caught exception also yields false, so a
            // failure reads the same as a missing row.
            try { 
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Product_level_mid_Wait");
			strSql.Append(" where ");
			            strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)
			};
			parameters[0].Value = Id;

               return Exists(tran, strSql.ToString(),parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
        /// <summary>
        ///是否存在符合条件的记录
        /// </summary>
        public virtual bool Exists(string where)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from Product_level_mid_Wait");
                        // An empty or all-whitespace filter leaves out the WHERE clause, so the
                        // query then tests whether the table holds any row at all. A null filter
                        // throws on Trim and ends in the catch, returning false. Otherwise the
                        // text is appended verbatim: where "ProductId=7" gives select count(1)
                        // from Product_level_mid_Wait where ProductId=7.
                        if (where.Trim()!="")
                        {
                  strSql.Append(" where "+where);
                        }

                // Passes null as the second argument because the filter text carries no
                // parameters.
                return Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.Product_level_mid_Wait model){
			// Forwards with a null SqlTransaction; the two-argument overload does all the work.
			return Add(model,null);
		}
		
		/// <summary>
		/// 增加一条数据
		/// 事务支持
		/// </summary>
		public virtual bool Add(BraveRel.Model.Product_level_mid_Wait model,SqlTransaction tran)
		{
            try { 
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Product_level_mid_Wait(");
            // The column list, the placeholder list and the parameter array below must keep the
            // same order and count. Id is written from the model like every other column, so the
            // caller must set it before calling Add.
            strSql.Append("Id,ManufacturersId,ProductId,LevelId,IsOrder,OrderPrice,MinOrderCount,MaxOrderCount,Release,IsAllowPriceName,CustomAllowPriceName,ProductPriceRecordId");
			strSql.Append(") values (");
			strSql.Append("@Id,@ManufacturersId,@ProductId,@LevelId,@IsOrder,@OrderPrice,@MinOrderCount,@MaxOrderCount,@Release,@IsAllowPriceName,@CustomAllowPriceName,@ProductPriceRecordId");
			strSql.Append(") ");            
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					new SqlParameter("@IsOrder", SqlDbType.Bit,1),
					new SqlParameter("@OrderPrice", SqlDbType.Money,8),
					new SqlParameter("@MinOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@MaxOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsAllowPriceName", SqlDbType.Bit,1),
					new SqlParameter("@CustomAllowPriceName", SqlDbType.Bit,1),
					new SqlParameter("@ProductPriceRecordId", SqlDbType.UniqueIdentifier,16)};
						// Values are assigned by array index, so indexes 0 to 11 here must follow
						// the order in which the parameters are declared above.
						parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.ProductId;
			parameters[3].Value = model.LevelId;
			parameters[4].Value = model.IsOrder;
			parameters[5].Value = model.OrderPrice;
			parameters[6].Value = model.MinOrderCount;
			parameters[7].Value = model.MaxOrderCount;
			parameters[8].Value = model.Release;
			parameters[9].Value = model.IsAllowPriceName;
			parameters[10].Value = model.CustomAllowPriceName;
			parameters[11].Value = model.ProductPriceRecordId;
						
			// Success is reported only when ExecuteSqlTran returns a count above zero; a zero
			// count and a caught exception both give false.
			if (ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
            {
				return true;
            }
			else {
				return false;
            }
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
		public virtual bool Update(BraveRel.Model.Product_level_mid_Wait model){
			return Update(model,null);
		}
		
		/// <summary>
		/// 更新一条数据
		/// 事务支持
		/// </summary>
        public virtual bool Update(BraveRel.Model.Product_level_mid_Wait model, SqlTransaction tran)
		{
            try { 
			StringBuilder strSql=new StringBuilder();
			// Every column is rewritten from the model, even ones the caller did not change. Id is
			// set to the same value it is matched on in the WHERE clause, so the row's key stays
			// as it is.
			strSql.Append("update Product_level_mid_Wait set ");
			                        strSql.Append(" Id = @Id , ");
                                    strSql.Append(" ManufacturersId = @ManufacturersId , ");
                                    strSql.Append(" ProductId = @ProductId , ");
                                    strSql.Append(" LevelId = @LevelId , ");
                                    strSql.Append(" IsOrder = @IsOrder , ");
                                    strSql.Append(" OrderPrice = @OrderPrice , ");
                                    strSql.Append(" MinOrderCount = @MinOrderCount , ");
                                    strSql.Append(" MaxOrderCount = @MaxOrderCount , ");
                                    strSql.Append(" Release = @Release , ");
                                    strSql.Append(" IsAllowPriceName = @IsAllowPriceName , ");
                                    strSql.Append(" CustomAllowPriceName = @CustomAllowPriceName , ");
                                    strSql.Append(" ProductPriceRecordId = @ProductPriceRecordId  ");
			strSql.Append(" where ");
			            strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					 new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					 new SqlParameter("@ProductId", SqlDbType.BigInt,8),
                                         new SqlParameter("@LevelId", SqlDbType.BigInt,8),
                                       new SqlParameter("@IsOrder",SqlDbType.Bit,1),
					 new SqlParameter("@OrderPrice", SqlDbType.Money,8),
                                         new SqlParameter("@MinOrderCount", SqlDbType.Decimal,9),
                                         new SqlParameter("@MaxOrderCount", SqlDbType.Decimal,9),
                                         new SqlParameter("@Release", SqlDbType.Bit,1),
                                       new SqlParameter("@IsAllowPriceName",SqlDbType.Bit,1),
                                       new SqlParameter("@CustomAllowPriceName",SqlDbType.Bit,1),
					 new SqlParameter("@ProductPriceRecordId", SqlDbType.UniqueIdentifier,16)			};
		    		// The index order mirrors the declaration order above, which is also the order
		    		// used in Add.
		    		parameters[0].Value = model.Id;
                    parameters[1].Value = model.ManufacturersId;
                    parameters[2].Value = model.ProductId;
                    parameters[3].Value = model.LevelId;
                    parameters[4].Value = model.IsOrder;
                    parameters[5].Value = model.OrderPrice;
                    parameters[6].Value = model.MinOrderCount;
                    parameters[7].Value = model.MaxOrderCount;
                    parameters[8].Value = model.Release;
                    parameters[9].Value = model.IsAllowPriceName;
                    parameters[10].Value = model.CustomAllowPriceName;
                    parameters[11].Value = model.ProductPriceRecordId;

            // False covers both an Id that matches no row, where zero rows are affected, and an
            // exception already passed to the handler.
            if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
            {
				return true;
            }
			else {
				return false;
				}
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
        /// <summary>
        ///更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards with a null SqlTransaction.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        ///更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
               
                // The set and where fragments are spliced in as text with no parameters, so they
                // must already be complete T-SQL with any values inlined. For example, setAttSql
                // "Release=1" and where "ProductId=7" give UPDATE Product_level_mid_Wait  SET
                // Release=1 WHERE ProductId=7. An empty where leaves a bare WHERE, which is not a
                // valid statement.
                string strSql = string.Format("UPDATE Product_level_mid_Wait  SET {0} WHERE {1}", setAttSql, where);
                // An empty array is passed because the statement has no placeholders.
                SqlParameter[] parameters = { };
                
                if (ExecuteSqlTran(tran, strSql, parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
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
			// Forwards with a null SqlTransaction.
			return Delete(Id,null);
		}
		
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id,SqlTransaction tran){
		
            // Deletes by an exact match on the BigInt Id parameter; true means at least one row
            // with that Id was removed.
            try { 
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Product_level_mid_Wait ");
			strSql.Append(" where Id=@Id ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
		    parameters[0].Value = Id;

			
			if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
            {
				return true;
            }
			else {
				return false;
			}
             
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
			return DeleteList(ids,null);
		}
		
		
		/// <summary>
		/// 批量删除数据 事务支持
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
		            try
            {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Product_level_mid_Wait ");
			// The ids string is placed between the parentheses unchanged, so it must be a
			// comma-separated list. For example, "3,8,15" gives where ID in (3,8,15), while an
			// empty string gives ID in (), which is not valid T-SQL.
			strSql.Append(" where ID in ("+ids+")  " );
			
            // True once any listed row is deleted, so a list in which only some Ids exist still
            // reports success.
            if (ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
            {
				return true;
            }
			else {
				return false;
				}
		   }

		   catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
                return false;
			}
		}
        /// <summary>
        ///批量删除数据
        /// </summary>
        public virtual Int32 DeleteByWhere(string where)
        {
            // Forwards with a null SqlTransaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        ///批量删除数据 事务支持
        /// </summary>
        public virtual Int32 DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // Unlike Exists and GetList, this method has no empty check, so an empty where
                // produces a statement ending in where with no condition.
                string strSql = "delete from Product_level_mid_Wait ";
                strSql += String.Format(" where {0} ", where);

                // The affected-row count is returned as is. The catch returns 0, so a failure
                // looks the same as a filter that matched nothing.
                return ExecuteSqlTran(tran, strSql, new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        #endregion  BasicMethod


		#region  ExtensionMethod
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.Product_level_mid_Wait GetModel(long Id)
		{			
            try { 
			StringBuilder strSql=new StringBuilder();
			// The columns are named explicitly so that the row indexer below can read each one by
			// that name.
			strSql.Append("select Id, ManufacturersId, ProductId, LevelId, IsOrder, OrderPrice, MinOrderCount, MaxOrderCount, Release, IsAllowPriceName, CustomAllowPriceName, ProductPriceRecordId  ");			
			strSql.Append("  from Product_level_mid_Wait ");
			strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			        	parameters[0].Value = Id;

            BraveRel.Model.Product_level_mid_Wait model = new BraveRel.Model.Product_level_mid_Wait();
            DataSet ds = Query(strSql.ToString(), parameters);
			
            // Zero rows gives null, so callers must check for null before using the result. If
            // several rows share the Id, only the first is read.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column arrives as DBNull, whose string form is empty, so each guard
                // leaves that property at the model's default. Any other value is parsed back from
                // its string form into the property's type.
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
			    {
                model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
			    }
			 	    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
			    {
                model.ManufacturersId= Guid.Parse( ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
			    }
			 	    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
			    {
                model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
			    }
			 	    if (ds.Tables[0].Rows[0]["LevelId"].ToString() != "")
			    {
                model.LevelId=long.Parse(ds.Tables[0].Rows[0]["LevelId"].ToString());
			    }
			 	    if(ds.Tables[0].Rows[0]["IsOrder"].ToString()!="")
			    {
					// A bit column arrives as a bool whose string form is "True" or "False", and
					// lower-casing it catches the first. The "1" test also accepts a numeric
					// value. So True or 1 gives true, and any other non-empty value, such as False
					// or 0, gives false.
					if((ds.Tables[0].Rows[0]["IsOrder"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsOrder"].ToString().ToLower()=="true"))
					{
                model.IsOrder=true;
					}
					else
					{
					model.IsOrder=false;
					}
				}
			 	    if (ds.Tables[0].Rows[0]["OrderPrice"].ToString() != "")
			    {
                // The value goes through its string form and back; decimal.ToString and
                // decimal.Parse both use the current culture, so the value round-trips.
                model.OrderPrice=decimal.Parse(ds.Tables[0].Rows[0]["OrderPrice"].ToString());
			    }
			 	    if (ds.Tables[0].Rows[0]["MinOrderCount"].ToString() != "")
			    {
                model.MinOrderCount=decimal.Parse(ds.Tables[0].Rows[0]["MinOrderCount"].ToString());
			    }
			 	    if (ds.Tables[0].Rows[0]["MaxOrderCount"].ToString() != "")
			    {
                model.MaxOrderCount=decimal.Parse(ds.Tables[0].Rows[0]["MaxOrderCount"].ToString());
			    }
			 	    if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
			    {
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
                model.Release=true;
					}
					else
					{
					model.Release=false;
					}
				}
			 	    if(ds.Tables[0].Rows[0]["IsAllowPriceName"].ToString()!="")
			    {
					if((ds.Tables[0].Rows[0]["IsAllowPriceName"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsAllowPriceName"].ToString().ToLower()=="true"))
					{
                model.IsAllowPriceName=true;
					}
					else
					{
					model.IsAllowPriceName=false;
					}
				}
			 	    if(ds.Tables[0].Rows[0]["CustomAllowPriceName"].ToString()!="")
			    {
					if((ds.Tables[0].Rows[0]["CustomAllowPriceName"].ToString()=="1")||(ds.Tables[0].Rows[0]["CustomAllowPriceName"].ToString().ToLower()=="true"))
					{
                model.CustomAllowPriceName=true;
					}
					else
					{
					model.CustomAllowPriceName=false;
					}
				}
			 	    if (ds.Tables[0].Rows[0]["ProductPriceRecordId"].ToString() != "")
			    {
                model.ProductPriceRecordId= Guid.Parse( ds.Tables[0].Rows[0]["ProductPriceRecordId"].ToString());
			    }
			 

                return model;
		    }
			else
			    {
		        return null;
            }
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error on an unexpected column value, ends here
                // with null, the same result as a missing row.
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
            try { 
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM Product_level_mid_Wait ");
			// Trim on a null filter throws, and the catch turns that into a null result. An empty
			// filter returns the whole table with every column.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Only the first table of the returned DataSet is handed back.
			return Query( strSql.ToString()).Tables[0];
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
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
            try { 
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A top of zero or less drops the TOP clause, so all matching rows come back. For
			// example, top 5, fileNames "Id,ProductId", an empty filter and orderBy "Id desc"
			// yield select  top 5 Id,ProductId FROM  Product_level_mid_Wait  order by Id desc.
			if(top>0)
			{
				strSql.Append(" top "+top.ToString());
			}
			strSql.Append(" "+fileNames+" FROM  Product_level_mid_Wait ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// ORDER BY is appended unconditionally, so orderBy must name at least one column; an
			// empty value leaves order by with nothing after it.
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
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex, out Int32 Counts)
		{
		            try
            {			
			// Query building, paging and the total count are left to GetListByPager with every
			// column ("*"); pageSize and pageIndex pass through unchanged.
			return GetListByPager("Product_level_mid_Wait","*", strWhere,orderBy,  pageSize,  pageIndex,out Counts);
		            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned before the method returns, so this path sets
                // Counts to 0 alongside the null table to mark the failure.
                Counts = 0;
                return null;
            }
		}
        /// <summary>
		/// 分页获取数据列表
        /// fldName:要显示的列名,如果查询所有列则为*
		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere,string orderBy, int pageSize, int pageIndex, out Int32 Counts)
		{
            try
            {			
			// Works like the overload above but passes the caller's column list, such as
			// "Id,OrderPrice", instead of "*".
			return GetListByPager("Product_level_mid_Wait",fldName, strWhere,orderBy,  pageSize,  pageIndex,out Counts);
		            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
		}
		#endregion  ExtensionMethod
		
	}
}
