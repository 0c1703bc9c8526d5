/*
 * Stores rows of the Shop_Category_mid table, each holding an Id, a ShopId and a CategoryId, on
 * the "SupplyDB" connection through a BaseDal helper built per call. Single-row methods bind typed
 * BigInt parameters. Filter, update-by-clause and list methods splice the caller's text into the
 * SQL. Every overload without a transaction forwards null to its transactional twin. Errors become
 * false, 0 or null after ExceptionHandler sees them, except in DeleteByWhere with a transaction,
 * which rethrows.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:Shop_Category_mid
	/// </summary>
	public class Shop_Category_mid:BaseDal
	{
        /// <summary>
        /// 默认构造数据库连接
        /// </summary>
        public BaseDal NewBaseDal
        {
            // A new BaseDal is created on each access, so nothing is cached between calls; only
            // tran can tie two calls together.
            get
            {

                return new BaseDal("SupplyDB");
            }
        }
		/// <summary>
		/// Null goes to the base constructor; the methods here run through NewBaseDal instead of
		/// the inherited connection.
		/// </summary>
		public Shop_Category_mid() : base(null)
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from Shop_Category_mid");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

                // Passing tran lets the count run on the caller's open transaction; null runs it
                // alone.
                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return false;
			}
		}		
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from Shop_Category_mid");
                // A blank where counts every row. A null where throws here, is caught, and comes
                // back as false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                return NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Shop_Category_mid model)
		{
			return Add(model,null);
		}
		/// <summary>
		/// Inserts Id, ShopId and CategoryId from the model, in that order. The caller supplies Id,
		/// and true means the helper returned a value above zero.
		/// </summary>
		public virtual bool Add(BraveRel.Model.Shop_Category_mid model, SqlTransaction tran)
		{
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into Shop_Category_mid(");
				strSql.Append("Id,ShopId,CategoryId");
				strSql.Append(") values (");
				strSql.Append("@Id,@ShopId,@CategoryId");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ShopId", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ShopId;
				parameters[2].Value = model.CategoryId;

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Shop_Category_mid model)
		{
			return Update(model,null);
		}
		public virtual bool Update(BraveRel.Model.Shop_Category_mid model, SqlTransaction tran)
		{
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update Shop_Category_mid set ");
				// Id appears in both SET and WHERE through one parameter, so the key stays the
				// same and only the row with model.Id changes; a missing row fails the > 0 test.
				strSql.Append(" Id = @Id , ");
				strSql.Append(" ShopId = @ShopId , ");
				strSql.Append(" CategoryId = @CategoryId  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ShopId", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ShopId;
				parameters[2].Value = model.CategoryId;

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
					ExceptionHandler.HandleException(exp);
				return false;
			}
		}      
		/// <summary>
		/// 根据条件更新数据字段
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			return Update(setAttSql, where, null);
		}
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
            {
                // The SET and WHERE texts go in unchanged. For example, setAttSql "CategoryId = 9"
                // with where "ShopId = 4" points every link of shop 4 at category 9.
                string strSql = string.Format("UPDATE Shop_Category_mid  SET {0} WHERE {1}", setAttSql, where);

                if (NewBaseDal.ExecuteSqlTran(tran, strSql) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return false;
			}
	    }      	

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			return Delete(Id, null);
		}
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Shop_Category_mid ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

                // False covers both a missing Id and a delete that threw.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return false;
			}
		}
		public virtual bool DeleteList(string ids)
		{
			return DeleteList(ids, null);
		}

		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Shop_Category_mid ");
                // ids is placed inside the parentheses exactly as given, so it must already be a
                // comma-separated list such as "1,2,3". An empty string gives IN (  ), which SQL
                // Server rejects.
                strSql.Append(" where ID in (" + ids + ")  ");

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return false;
			}
		}

        /// <summary>
        /// 根据条件删除记录
        /// </summary>
        /// <param name="where">删除条件（不含where），如：id=1 and uid=1</param>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Shop_Category_mid ");
                // where must be a bare condition such as "ShopId = 4", because it follows WHERE as
                // given.
                strSql.Append(string.Format(" where {0} ", where));

                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Inside a transaction the error is rethrown after logging, so the caller can roll
                // back; otherwise 0 is returned.
                if (tran != null)
                {
                    throw;
                }
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.Shop_Category_mid GetModel(long Id)
		{
			
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ShopId, CategoryId  ");
				strSql.Append("  from Shop_Category_mid ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				// The model exists before the query but is returned only when a row comes back; no
				// row gives null.
				BraveRel.Model.Shop_Category_mid model=new BraveRel.Model.Shop_Category_mid();

                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					// DBNull turns into an empty string, so the parse is skipped and the property
					// keeps the model's initial value.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ShopId"].ToString()!="")
					{
						model.ShopId=long.Parse(ds.Tables[0].Rows[0]["ShopId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CategoryId"].ToString()!="")
					{
						model.CategoryId=long.Parse(ds.Tables[0].Rows[0]["CategoryId"].ToString());
					}
					return model;
				}
				else
				{
					return null;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return null;
			}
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
				strSql.Append(" FROM Shop_Category_mid ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
                // Returns the first table of the result. Any failure, including a null strWhere
                // hitting Trim, returns null.
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return null;
			}
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
				// A top of zero or less leaves out TOP. For example, top 10, fileNames "ShopId",
				// strWhere "CategoryId = 2" and orderBy "Id" give select  top 10 ShopId FROM
				// Shop_Category_mid  where CategoryId = 2 order by Id.
				if(top>0)
				{
					strSql.Append(" top "+top.ToString());
				}
                strSql.Append(" " + fileNames + " FROM  Shop_Category_mid ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// ORDER BY is always appended, so orderBy must not be empty.
				strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return null;
			}
		}
		#endregion  BasicMethod

		#region  ExtensionMethod

		public virtual DataTable GetList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
		{
			
			try
            {
                // Fetches one page of every column; the pager sets Counts.
                return NewBaseDal.GetListByPager("Shop_Category_mid", "*", strWhere, orderBy, pageSize, pageIndex, out  Counts);
			}
			catch(Exception exp)
			{
				// Counts is set before logging because an out parameter needs a value on every
				// exit.
				Counts=0;
				ExceptionHandler.HandleException(exp);
				return null;
			}
		
		}
		public virtual DataTable GetList(string fldName,string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
		{
			try
            {
                // Same paging, but only the columns named in fldName are returned.
                return NewBaseDal.GetListByPager("Shop_Category_mid", fldName, strWhere, orderBy, pageSize, pageIndex, out  Counts);
			}
			catch(Exception exp)
			{
				Counts=0;
				ExceptionHandler.HandleException(exp);
				return null;
			}		
		}
		#endregion  ExtensionMethod
	}
}
