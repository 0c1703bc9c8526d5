/*
 * Reads and writes the Product_CategoryShop_mid table, whose rows are (ProductId, CategoryId)
 * pairs identified by both ids together. Key-based methods bind the ids as BigInt parameters,
 * while the where, set, ids and orderBy overloads paste caller text straight into the SQL. All
 * execution goes through BaseDal's Exists, ExecuteSqlTran, Query and GetListByPager. Each method
 * that builds SQL catches exceptions, passes them to ExceptionHandler and answers false, 0 or
 * null. Overloads without a SqlTransaction pass null to the transactional form, so one code path
 * serves both kinds of call.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:Product_CategoryShop_mid
	/// </summary>
	public class Product_CategoryShop_mid : BaseDal
	{
		/// <summary>
		/// Hands null to BaseDal as the connection name. The overload below passes a name from the
		/// configuration instead.
		/// </summary>
		public Product_CategoryShop_mid():base(null)
		{}
        #region  BasicMethod
        public Product_CategoryShop_mid(string dbname) : base(dbname)
        {

        }

        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long ProductId, long CategoryId, SqlTransaction tran = null)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Product_CategoryShop_mid");
			strSql.Append(" where ");
			// Both key columns must match. For example, (12, 3) counts only the row linking
			// product 12 to category 3, not other categories of product 12.
			strSql.Append(" ProductId = @ProductId and  ");
			strSql.Append(" CategoryId = @CategoryId  ");
			SqlParameter[] parameters = {
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8)			};
			parameters[0].Value = ProductId;
			parameters[1].Value = CategoryId;

			return Exists(tran, strSql.ToString(),parameters);
			}catch(Exception e){ ExceptionHandler.HandleException(e); return false; }
		}
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where )
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from Product_CategoryShop_mid");
                // A blank where counts every row. A null where throws inside the try and comes
                // back as false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // Uses the BaseDal Exists that takes SQL plus parameters, passing null because the
                // condition is already literal text.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception e)
            { ExceptionHandler.HandleException(e); return false; }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Product_CategoryShop_mid model)
        {
            // Passes a null transaction on to the overload below.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Product_CategoryShop_mid model, SqlTransaction tran)
		{
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into Product_CategoryShop_mid(");
			// Only the two key columns are written; the pair itself is the whole record.
			strSql.Append("ProductId,CategoryId");
			strSql.Append(") values (");
			strSql.Append("@ProductId,@CategoryId");
			strSql.Append(") ");

			SqlParameter[] parameters = {
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8)};
			parameters[0].Value = model.ProductId;
			parameters[1].Value = model.CategoryId;


			// True only when ExecuteSqlTran reports more than zero rows.
			if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}catch(Exception e){ ExceptionHandler.HandleException(e); return false; }
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Product_CategoryShop_mid model)
        {
            // Passes a null transaction on to the overload below.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Product_CategoryShop_mid model, SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Product_CategoryShop_mid set ");
			strSql.Append(" ProductId = @ProductId , ");
			strSql.Append(" CategoryId = @CategoryId  ");
			strSql.Append(" where ");
			// SET and WHERE use the same two parameters. The matching row is written back with its
			// own values, and the result only says whether that pair was found. Moving a link to
			// another id goes through Update(setAttSql, where) instead.
			strSql.Append(" ProductId = @ProductId and  ");
			strSql.Append(" CategoryId = @CategoryId  ");

			SqlParameter[] parameters = {
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8)};
			parameters[0].Value = model.ProductId;
			parameters[1].Value = model.CategoryId;
			
			if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}catch(Exception e){ ExceptionHandler.HandleException(e); return false; }
		}

        /// <summary>
        /// Passes a null transaction on to the overload below.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,  SqlTransaction tran)
        {
            try
            {
                // For example, setAttSql "CategoryId=4" and where "ProductId=12 and CategoryId=3"
                // give an UPDATE that moves product 12 from category 3 to category 4.
                string update_sql = string.Format("UPDATE Product_CategoryShop_mid  SET {0} WHERE {1}", setAttSql, where);

                if (ExecuteSqlTran(tran, update_sql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            { ExceptionHandler.HandleException(e); return false; }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long ProductId, long CategoryId)
        {
            // Passes a null transaction on to the overload below.
            return Delete(ProductId, CategoryId, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long ProductId, long CategoryId, SqlTransaction tran)
		{
			
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Product_CategoryShop_mid ");
			// Deletes only the row holding both ids. A missing pair gives false, the same as an
			// error.
			strSql.Append(" where ProductId=@ProductId and CategoryId=@CategoryId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8)			};
			parameters[0].Value = ProductId;
			parameters[1].Value = CategoryId;

			if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}catch(Exception e){ ExceptionHandler.HandleException(e); return false; }
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Passes a null transaction on to the overload below.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Product_CategoryShop_mid ");
			// The ids text goes inside IN (...) against the ID column. For example, "1,2" gives
			// where ID in (1,2).
			strSql.Append(" where ID in ("+ids+")  ");
			if (ExecuteSqlTran(tran,strSql.ToString()) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}catch(Exception e){ ExceptionHandler.HandleException(e); return false; }
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Passes a null transaction on to the overload below.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Product_CategoryShop_mid ");
                strSql.Append(string.Format(@" where {0} ", where));
                // The count is returned as is, so 0 means either no match or a caught failure.
                return ExecuteSqlTran(tran, strSql.ToString());//返回受影响的行数
            }
            catch (Exception e)
            { ExceptionHandler.HandleException(e); return 0; }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public  virtual BraveRel.Model.Product_CategoryShop_mid GetModel(long ProductId, long CategoryId)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ProductId, CategoryId  ");
                strSql.Append("  from Product_CategoryShop_mid ");
                strSql.Append(" where ProductId=@ProductId and CategoryId=@CategoryId ");
                SqlParameter[] parameters = {
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8)			};
                parameters[0].Value = ProductId;
                parameters[1].Value = CategoryId;

                // Returned only when the query finds the pair. Otherwise, or on any exception, the
                // result is null.
                BraveRel.Model.Product_CategoryShop_mid model = new BraveRel.Model.Product_CategoryShop_mid();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL key reads as "" and leaves the model's default value in place.
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = long.Parse(ds.Tables[0].Rows[0]["CategoryId"].ToString());
                    }

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            { ExceptionHandler.HandleException(e); return null; }

		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM Product_CategoryShop_mid ");
                // A blank where returns the whole table.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            { ExceptionHandler.HandleException(e); return null; }


        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try{
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select ");
            // A top of zero or less omits TOP and returns every matching row. The ORDER BY is
            // always appended, so orderBy must hold a valid ordering.
            if(top>0)
            {
					strSql.Append(" top "+top.ToString());
				}
			strSql.Append(" "+fileNames+" FROM  Product_CategoryShop_mid ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + orderBy);
			return Query(strSql.ToString()).Tables[0];
			
			}catch(Exception e){ExceptionHandler.HandleException(e); return null; }

		}
		#endregion

			/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            // Counts is set in the catch because an out parameter must be assigned on every return
            // path.
            try
            {
                return GetListByPager("Product_CategoryShop_mid", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            { ExceptionHandler.HandleException(e); Counts = 0; return null; }
		}
		   /// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            try
            {
                // Same as the overload above, with fldName choosing the columns instead of "*".
                return GetListByPager("Product_CategoryShop_mid", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            { ExceptionHandler.HandleException(e); Counts = 0; return null; }
		}
		#endregion
	}
}
