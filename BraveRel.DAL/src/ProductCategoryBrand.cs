/*
 * Reads and writes rows of the ProductCategoryBrand table, each holding an Id with a CategoryId, a
 * BrandId and a ManufacturersId. Most methods build a SQL string and pass it, with any
 * SqlParameter array, to helpers inherited from BaseDal: Exists, ExecuteSqlTran or Query. They
 * then reduce the outcome to a bool, a count, a model or a DataTable. The paging overloads instead
 * hand the table name to GetListByPager. Overloads without a SqlTransaction pass null for it, and
 * every catch hands the exception to ExceptionHandler.HandleException and returns false, 0 or
 * null, so callers learn of failure only through the return value.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;//Please add references
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProductCategoryBrand
	/// </summary>
	public class ProductCategoryBrand:BaseDal
	{
       
		/// <summary>
		/// Passes null as the database name to BaseDal, whereas ProductCategoryData's parameterless
		/// constructor calls base() with no argument.
		/// </summary>
		public ProductCategoryBrand():base(null)
		{}

		/// <summary>
		/// Passes dbname unchanged to BaseDal.
		/// </summary>
		public ProductCategoryBrand(string dbname):base(dbname)
		{}

        
        #region BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			// Checks for a row with the given Id through the base Exists. False comes back both
			// when none matches and after a handled exception, so false alone does not mean the
			// row is absent.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ProductCategoryBrand");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");

				// A single BigInt parameter of size 8 carries the Int64 key, so Id never enters
				// the SQL text.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;
				// tran defaults to null, and that null is passed on to the base Exists as it is.
				return Exists(tran, strSql.ToString(),parameters);
			}
			catch(Exception err)
			{
				ExceptionHandler.HandleException(err);
				return false;
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public virtual bool Exists(string @where)
		{
            // where is raw SQL appended after " where " with no parameters. An empty or
            // whitespace-only string applies no filter, and a null string throws in Trim, is
            // caught and gives false.
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select count(1) from ProductCategoryBrand");
                if (@where.Trim() != "") strSql.Append(" where "+@where);
                // This overload calls the two-argument base Exists, which takes no transaction.
                return Exists(strSql.ToString(),null);
            }
            catch(Exception err)
            {
                ExceptionHandler.HandleException(err);
                return false;
            }
		}
        
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductCategoryBrand model)
		{
			return Add(model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.ProductCategoryBrand model,SqlTransaction tran)
		{
            // All four columns are inserted, Id included, so the caller must already have put the
            // key in model.Id; nothing here generates it.
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("insert into ProductCategoryBrand(");
                strSql.Append("Id,CategoryId,BrandId,ManufacturersId");
                strSql.Append(") values (");
                strSql.Append("@Id,@CategoryId,@BrandId,@ManufacturersId");
                strSql.Append(") ");

                // The array order must match the index assignments below: 0 Id, 1 CategoryId, 2
                // BrandId, 3 ManufacturersId. ManufacturersId is a UniqueIdentifier, so it takes
                // the model's Guid.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8),
					new SqlParameter("@BrandId", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CategoryId;
                parameters[2].Value = model.BrandId;
                parameters[3].Value = model.ManufacturersId;

                // Success means ExecuteSqlTran returned a count above zero; 0 or less gives false,
                // as does any exception caught below.
                if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductCategoryBrand model)
		{
			return Update(model,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.ProductCategoryBrand model,SqlTransaction tran)
		{
            // Rewrites CategoryId, BrandId and ManufacturersId of the row matched by model.Id. Id
            // is set to @Id while the row is also matched on @Id, so this method never changes a
            // row's key.
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("update ProductCategoryBrand set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" CategoryId = @CategoryId , ");
                strSql.Append(" BrandId = @BrandId , ");
                strSql.Append(" ManufacturersId = @ManufacturersId  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Same order and types as in Add; the four index assignments below depend on it.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8),
					new SqlParameter("@BrandId", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CategoryId;
                parameters[2].Value = model.BrandId;
                parameters[3].Value = model.ManufacturersId;

                if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return false;
            }
		}

        /// <summary>
        /// 更新符合条件的记录
        /// </summary>
        public virtual bool Update(string setAttSql, string @where)
        {
            return Update(setAttSql,@where,null);
        }

		/// <summary>
		/// setAttSql and where go into the statement verbatim. For example, "BrandId = 5" and "Id =
		/// 3" give "UPDATE ProductCategoryBrand  SET BrandId = 5 WHERE Id = 3". WHERE is always
		/// written, so where must hold a condition.
		/// </summary>
		public virtual bool Update(string setAttSql, string @where, SqlTransaction tran)
        {
            try
            {
                string strSql=string.Format("UPDATE ProductCategoryBrand "
                  +" SET {0}" 
                  +" WHERE {1}",setAttSql,@where);

                // Uses the ExecuteSqlTran overload without a parameter array, because all values
                // are already in the text.
                if (ExecuteSqlTran(tran,strSql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return false;
            }
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id)
		{
			
			return Delete(Id,null);
		}
        /// <summary>
        /// Deletes by Id through a BigInt parameter and returns true only when ExecuteSqlTran
        /// reports a count above zero.
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from ProductCategoryBrand ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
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
        /// ids becomes the body of an IN list as given, so it must be comma-separated, such as
        /// "1,2,3". That example produces "delete from ProductCategoryBrand  where ID in (1,2,3)
        /// ", and the values are not parsed or checked here.
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from ProductCategoryBrand " );
                strSql.Append(" where ID in ("+ids+")  ");
                if (ExecuteSqlTran(tran,strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return false;
            }
		}
        /// <summary>
        /// 根据条件，批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string @where)
        {
            return DeleteByWhere(@where,null);
        }
		/// <summary>
		/// Returns the count itself instead of a bool. A handled exception also returns 0, so 0
		/// does not tell a failure from a zero count, and where must not be empty because " where "
		/// is always prepended.
		/// </summary>
		public virtual int DeleteByWhere(string @where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from ProductCategoryBrand " );
                strSql.Append(string.Format(" where {0} ",@where));
                return ExecuteSqlTran(tran,strSql.ToString());
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return 0;
            }
        }
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProductCategoryBrand GetModel(Int64 Id)
		{
			// The SQL and its parameter are built outside try; only the query and the row mapping
			// are guarded.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, CategoryId, BrandId, ManufacturersId  ");
			strSql.Append("  from ProductCategoryBrand ");
			strSql.Append(" where Id=@Id ");

			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// model is created before the query but returned only when a row is found; with no row
			// the method returns null.
			BraveRel.Model.ProductCategoryBrand model=new BraveRel.Model.ProductCategoryBrand();
            try
            {
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row of the first table is read.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each column is copied only when its text is non-empty; DBNull converts to an
                    // empty string, so a NULL column leaves the model's default. Values are parsed
                    // back from text, with long.Parse for the BigInt columns and Guid.Parse for
                    // ManufacturersId.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = long.Parse(ds.Tables[0].Rows[0]["CategoryId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BrandId"].ToString() != "")
                    {
                        model.BrandId = long.Parse(ds.Tables[0].Rows[0]["BrandId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception err)
            {
                // A failed query or a parse error returns null, the same result as a missing row.
                ExceptionHandler.HandleException(err);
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
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ProductCategoryBrand ");
                // An empty or whitespace-only strWhere returns the whole table; otherwise the text
                // is appended verbatim, and only the DataSet's first table is returned.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return null;
            }
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
		{
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less leaves out TOP and returns every matching row. For example,
                // top 5, fileNames "Id, BrandId", strWhere "CategoryId = 2" and orderBy "Id desc"
                // give "select  top 5 Id, BrandId FROM  ProductCategoryBrand  where CategoryId = 2
                // order by Id desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top.ToString());
                }
                strSql.Append(" "+fileNames+" FROM  ProductCategoryBrand ");
                if (strWhere.Trim()!="")
                {
                    strSql.Append(" where "+strWhere);
                }
                // " order by " is appended unconditionally, so orderBy must be non-empty, and
                // fileNames must likewise name columns.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return null;
            }
		}

		/// <summary>
		/// 按分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
		{
            try
            {
                // Selects all columns and leaves paging and the total to GetListByPager; Counts is
                // whatever it writes out.
                return GetListByPager("ProductCategoryBrand","*",strWhere,orderBy,pageSize,pageIndex,out Counts);
            }
            catch(Exception err)
            {
                ExceptionHandler.HandleException(err);
                // C# requires an out parameter to be assigned on every path, and the exception may
                // have come before GetListByPager set it, so the catch sets 0 next to the null
                // table.
                Counts=0;
                return null;
            }
		}
        /// <summary>
        /// 按分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, except the caller chooses the column list in
                // fldName.
                return GetListByPager("ProductCategoryBrand",fldName,strWhere,orderBy,pageSize,pageIndex,out Counts);
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                Counts = 0;
                return null;
            }
        }

        #endregion  BasicMethod
        #region  ExtensionMethod
        #endregion  ExtensionMethod
    }
}
