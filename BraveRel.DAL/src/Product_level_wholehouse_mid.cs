/*
 * Reads and writes rows of the Product_level_wholehouse_mid table through the same BaseDal helpers
 * and in the same pattern as the sibling mid_Wait access class. The column set here is different:
 * WId, DiscountRatio and a single Release bit. Id-keyed calls bind their values as parameters,
 * while filter, set, column and ordering arguments are concatenated into the SQL as given. Each
 * overload without a transaction passes null on to its SqlTransaction twin. Every SQL-building
 * method reports exceptions to ExceptionHandler and then returns false, 0 or null rather than
 * rethrowing.
 */
using System.Text;
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL{
	/// <summary>
	/// 数据访问类:Product_level_wholehouse_mid
	/// </summary>
	public partial class Product_level_wholehouse_mid:BaseDal
	{   
		/// <summary>
		/// Passes null as the database name to BaseDal; the overload below passes the caller's
		/// name.
		/// </summary>
		public Product_level_wholehouse_mid() : base(null)
		{}

        public Product_level_wholehouse_mid(string dbname) : base(dbname)
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{ 

            // Builds a parameterised count on Id and lets BaseDal's Exists turn the count into the
            // bool. tran is optional, so the check can join a caller's transaction. Any exception
            // gives false after the handler runs, which is also the answer for a missing Id.
            try { 
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Product_level_wholehouse_mid");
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
                strSql.Append("select count(1) from Product_level_wholehouse_mid");
                        // Whitespace-only text skips the WHERE clause and so asks whether the
                        // table has any rows; null text fails in Trim and returns false through
                        // the catch. Otherwise the text follows where as written, e.g. "WId=2"
                        // gives select count(1) from Product_level_wholehouse_mid where WId=2.
                        if (where.Trim()!="")
                        {
                  strSql.Append(" where "+where);
                        }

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
		public virtual bool Add(BraveRel.Model.Product_level_wholehouse_mid model){
			// Forwards with a null SqlTransaction.
			return Add(model,null);
		}
		
		/// <summary>
		/// 增加一条数据
		/// 事务支持
		/// </summary>
		public virtual bool Add(BraveRel.Model.Product_level_wholehouse_mid model,SqlTransaction tran)
		{
            try { 
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Product_level_wholehouse_mid(");
            // The eight column names, the eight placeholders and the parameter array must line up
            // in order. Id comes from the model, so it has to be set before the insert.
            strSql.Append("Id,ManufacturersId,WId,ProductId,LevelId,DiscountRatio,OrderPrice,Release");
			strSql.Append(") values (");
			strSql.Append("@Id,@ManufacturersId,@WId,@ProductId,@LevelId,@DiscountRatio,@OrderPrice,@Release");
			strSql.Append(") ");            
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@WId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					new SqlParameter("@DiscountRatio", SqlDbType.Decimal,9),
					new SqlParameter("@OrderPrice", SqlDbType.Money,8),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
						// Each index matches the position of its parameter in the declaration
						// above; adding a column means changing all three lists together.
						parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.WId;
			parameters[3].Value = model.ProductId;
			parameters[4].Value = model.LevelId;
			parameters[5].Value = model.DiscountRatio;
			parameters[6].Value = model.OrderPrice;
			parameters[7].Value = model.Release;
						
			// Only a positive count from ExecuteSqlTran counts as success; zero rows or a caught
			// exception return false.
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
		public virtual bool Update(BraveRel.Model.Product_level_wholehouse_mid model){
			return Update(model,null);
		}
		
		/// <summary>
		/// 更新一条数据
		/// 事务支持
		/// </summary>
        public virtual bool Update(BraveRel.Model.Product_level_wholehouse_mid model, SqlTransaction tran)
		{
            try { 
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Product_level_wholehouse_mid set ");
			                        // All eight columns are overwritten from the model. Id is
			                        // assigned the same value the WHERE clause matches, so the
			                        // row's key does not change.
			                        strSql.Append(" Id = @Id , ");
                                    strSql.Append(" ManufacturersId = @ManufacturersId , ");
                                    strSql.Append(" WId = @WId , ");
                                    strSql.Append(" ProductId = @ProductId , ");
                                    strSql.Append(" LevelId = @LevelId , ");
                                    strSql.Append(" DiscountRatio = @DiscountRatio , ");
                                    strSql.Append(" OrderPrice = @OrderPrice , ");
                                    strSql.Append(" Release = @Release  ");
			strSql.Append(" where ");
			            strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					 new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					 new SqlParameter("@WId", SqlDbType.BigInt,8),
					 new SqlParameter("@ProductId", SqlDbType.BigInt,8),
                                         new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					 new SqlParameter("@DiscountRatio", SqlDbType.Decimal,9),
					 new SqlParameter("@OrderPrice", SqlDbType.Money,8),
                                       new SqlParameter("@Release",SqlDbType.Bit,1)			};
		    		parameters[0].Value = model.Id;
                    parameters[1].Value = model.ManufacturersId;
                    parameters[2].Value = model.WId;
                    parameters[3].Value = model.ProductId;
                    parameters[4].Value = model.LevelId;
                    parameters[5].Value = model.DiscountRatio;
                    parameters[6].Value = model.OrderPrice;
                    parameters[7].Value = model.Release;

            // No row with that Id and a handled exception both come back as false.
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
            return Update(setAttSql, where, null);
        }

        /// <summary>
        ///更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
               
                // The fragments become part of the statement text unchanged and no parameters are
                // bound. For example, setAttSql "DiscountRatio=0.9" and where "WId=2" give UPDATE
                // Product_level_wholehouse_mid  SET DiscountRatio=0.9 WHERE WId=2.
                string strSql = string.Format("UPDATE Product_level_wholehouse_mid  SET {0} WHERE {1}", setAttSql, where);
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
		
            // Removes rows by an exact BigInt match on Id; true means at least one such row was
            // deleted.
            try { 
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Product_level_wholehouse_mid ");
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
			strSql.Append("delete from Product_level_wholehouse_mid ");
			// ids must already be a comma-separated list of numbers: "4,9" becomes where ID in
			// (4,9). An empty string yields ID in (), which is not valid T-SQL.
			strSql.Append(" where ID in ("+ids+")  " );
			
            // A partial match still counts, so true is returned as soon as any one of the listed
            // Ids was deleted.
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
            return DeleteByWhere(where, null);
        }
        /// <summary>
        ///批量删除数据 事务支持
        /// </summary>
        public virtual Int32 DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // There is no empty check on where here, so an empty value leaves the statement
                // ending in where with no condition.
                string strSql = "delete from Product_level_wholehouse_mid ";
                strSql += String.Format(" where {0} ", where);

                // The count is passed back unchanged, and the catch returns 0, so an error cannot
                // be told apart from a filter that matched no rows.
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
		public virtual BraveRel.Model.Product_level_wholehouse_mid GetModel(long Id)
		{			
            try { 
			StringBuilder strSql=new StringBuilder();
			// The select list names the eight columns so that each can be read below by its name.
			strSql.Append("select Id, ManufacturersId, WId, ProductId, LevelId, DiscountRatio, OrderPrice, Release  ");			
			strSql.Append("  from Product_level_wholehouse_mid ");
			strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			        	parameters[0].Value = Id;

            BraveRel.Model.Product_level_wholehouse_mid model = new BraveRel.Model.Product_level_wholehouse_mid();
            DataSet ds = Query(strSql.ToString(), parameters);
			
            // No matching row returns null, so callers must test the result before use; with
            // duplicate Ids only the first row is mapped.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // DBNull becomes an empty string here, so a NULL column keeps the model's default
                // value, and any other value is parsed from its string form.
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
			    {
                model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
			    }
			 	    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
			    {
                model.ManufacturersId= Guid.Parse( ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
			    }
			 	    if (ds.Tables[0].Rows[0]["WId"].ToString() != "")
			    {
                model.WId=long.Parse(ds.Tables[0].Rows[0]["WId"].ToString());
			    }
			 	    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
			    {
                model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
			    }
			 	    if (ds.Tables[0].Rows[0]["LevelId"].ToString() != "")
			    {
                model.LevelId=long.Parse(ds.Tables[0].Rows[0]["LevelId"].ToString());
			    }
			 	    if (ds.Tables[0].Rows[0]["DiscountRatio"].ToString() != "")
			    {
                // DiscountRatio and OrderPrice both go through decimal.Parse of their own ToString
                // output, which uses the same current culture and so round-trips.
                model.DiscountRatio=decimal.Parse(ds.Tables[0].Rows[0]["DiscountRatio"].ToString());
			    }
			 	    if (ds.Tables[0].Rows[0]["OrderPrice"].ToString() != "")
			    {
                model.OrderPrice=decimal.Parse(ds.Tables[0].Rows[0]["OrderPrice"].ToString());
			    }
			 	    if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
			    {
					// A bit column's string form is "True" or "False"; lower-casing matches the
					// former, and the "1" test covers numeric values. Any other non-empty value
					// sets Release to false.
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
                model.Release=true;
					}
					else
					{
					model.Release=false;
					}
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
                // A parse error or any query failure ends here with null, the same result as an Id
                // that does not exist.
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
			strSql.Append(" FROM Product_level_wholehouse_mid ");
			// A null filter throws on Trim and comes back as null from the catch; an empty one
			// returns every row and column.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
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
			// Only a positive top adds TOP. For example, top 10, fileNames "Id,WId", filter
			// "Release=1" and orderBy "Id" build select  top 10 Id,WId FROM
			// Product_level_wholehouse_mid  where Release=1 order by Id.
			if(top>0)
			{
				strSql.Append(" top "+top.ToString());
			}
			strSql.Append(" "+fileNames+" FROM  Product_level_wholehouse_mid ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// orderBy is always appended, so it must not be empty.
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
			// GetListByPager receives the table name, all columns and the paging values as given,
			// and fills Counts.
			return GetListByPager("Product_level_wholehouse_mid","*", strWhere,orderBy,  pageSize,  pageIndex,out Counts);
		            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter has to be assigned before returning, so the failure path sets
                // it to 0 along with the null table.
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
			// Same paging call, but with the caller's column list in place of "*".
			return GetListByPager("Product_level_wholehouse_mid",fldName, strWhere,orderBy,  pageSize,  pageIndex,out Counts);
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
