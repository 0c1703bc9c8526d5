/*
 * Reads and writes rows of the ProductAttributionValue table (Id, CategoryId, AttributionName,
 * Remark, SortNumber) through BaseDal's inherited helpers. Unlike the category and template
 * access, Add inserts the Id taken from the model, so the caller chooses the key. Single-row
 * methods bind typed parameters, while list, bulk-delete and condition methods splice
 * caller-written SQL fragments into the text. Each write has an overload that forwards a null
 * SqlTransaction, and every database call catches exceptions, reports them through
 * ExceptionHandler.HandleException and returns false, 0 or null. GetModel maps its row inline,
 * since no DataRowToModel exists here.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;//Please add references
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProductAttributionValue
	/// </summary>
	public class ProductAttributionValue:BaseDal
	{
       
		/// <summary>
		/// Passes null as the database name to BaseDal; the overload below passes dbname through.
		/// </summary>
		public ProductAttributionValue():base(null)
		{}

		public ProductAttributionValue(string dbname):base(dbname)
		{}

        
        #region BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			try
			{
				// Counts rows matching Id through a BigInt parameter, inside tran when one is
				// given. Exceptions are reported and give false.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ProductAttributionValue");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");

				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;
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
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select count(1) from ProductAttributionValue");
                // A null where throws on Trim and the catch returns false; blank text skips WHERE
                // and counts every row. Values must already be inside the text, since no
                // parameters are sent.
                if (@where.Trim() != "") strSql.Append(" where "+@where);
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
		public virtual bool Add(BraveRel.Model.ProductAttributionValue model)
		{
			return Add(model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.ProductAttributionValue model,SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("insert into ProductAttributionValue(");
                // Id is part of the insert, taken from model.Id, so nothing reads a generated key
                // back.
                strSql.Append("Id,CategoryId,AttributionName,Remark,SortNumber");
                strSql.Append(") values (");
                strSql.Append("@Id,@CategoryId,@AttributionName,@Remark,@SortNumber");
                strSql.Append(") ");

                // AttributionName is NVarChar(50) and Remark is VarChar(50). SqlClient cuts a
                // longer value to the declared size when sending.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8),
					new SqlParameter("@AttributionName", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@SortNumber", SqlDbType.Int,4)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CategoryId;
                parameters[2].Value = model.AttributionName;
                parameters[3].Value = model.Remark;
                parameters[4].Value = model.SortNumber;

                // True only when ExecuteSqlTran returns a value above zero; 0 and caught
                // exceptions give false.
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
		public virtual bool Update(BraveRel.Model.ProductAttributionValue model)
		{
			return Update(model,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.ProductAttributionValue model,SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("update ProductAttributionValue set ");
                // Id is set to @Id, the same value the WHERE matches on, so the key does not
                // change. Every other column is overwritten from model, and an Id with no row
                // updates nothing and returns false.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" CategoryId = @CategoryId , ");
                strSql.Append(" AttributionName = @AttributionName , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" SortNumber = @SortNumber  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8),
					new SqlParameter("@AttributionName", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@SortNumber", SqlDbType.Int,4)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CategoryId;
                parameters[2].Value = model.AttributionName;
                parameters[3].Value = model.Remark;
                parameters[4].Value = model.SortNumber;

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
		/// Runs a caller-written UPDATE, inside tran when given, with both fragments placed
		/// verbatim: ("Remark = 'x'", "CategoryId = 12") gives UPDATE ProductAttributionValue SET
		/// Remark = 'x' WHERE CategoryId = 12. An empty where leaves WHERE dangling, so the
		/// statement fails and false comes back.
		/// </summary>
		public virtual bool Update(string setAttSql, string @where, SqlTransaction tran)
        {
            try
            {
                string strSql=string.Format("UPDATE ProductAttributionValue "
                  +" SET {0}" 
                  +" WHERE {1}",setAttSql,@where);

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
        /// Deletes the row with this Id, inside tran when given; true only when ExecuteSqlTran
        /// returns above zero.
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from ProductAttributionValue ");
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
        /// ids is a comma-separated list spliced into IN (...), so "2,6" targets Ids 2 and 6. An
        /// empty list breaks the statement and gives false.
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from ProductAttributionValue " );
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
		/// Deletes every row matching where and returns ExecuteSqlTran's count. where is not
		/// checked for blank text, so an empty condition fails and 0 is returned.
		/// </summary>
		public virtual int DeleteByWhere(string @where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from ProductAttributionValue " );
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
		public virtual BraveRel.Model.ProductAttributionValue GetModel(Int64 Id)
		{
			// The query text and parameter are built outside the try; only the Query call and the
			// mapping below are guarded.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, CategoryId, AttributionName, Remark, SortNumber  ");
			strSql.Append("  from ProductAttributionValue ");
			strSql.Append(" where Id=@Id ");

			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// The model is created before the query but returned only when a row is found; no row
			// gives null.
			BraveRel.Model.ProductAttributionValue model=new BraveRel.Model.ProductAttributionValue();
            try
            {
                DataSet ds = Query(strSql.ToString(), parameters);
                // Columns are read by name from the explicit select list, so the two must stay in
                // step; only the first row is used.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull prints as "", so empty text leaves the numeric default instead of
                    // failing in long.Parse.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = long.Parse(ds.Tables[0].Rows[0]["CategoryId"].ToString());
                    }
                    // Text columns take ToString directly, so DBNull becomes "" rather than null.
                    model.AttributionName = ds.Tables[0].Rows[0]["AttributionName"].ToString();
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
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
                // Query failures and parse failures alike end here and return null, the same as a
                // missing row.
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
                strSql.Append(" FROM ProductAttributionValue ");
                // A null strWhere fails on Trim and returns null through the catch; blank text
                // returns every row.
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
                // A top of 0 or less omits TOP. For example, (3, "Id,AttributionName",
                // "CategoryId=12", "SortNumber") builds select top 3 Id,AttributionName FROM
                // ProductAttributionValue where CategoryId=12 order by SortNumber.
                if (top > 0)
                {
                    strSql.Append(" top " + top.ToString());
                }
                strSql.Append(" "+fileNames+" FROM  ProductAttributionValue ");
                if (strWhere.Trim()!="")
                {
                    strSql.Append(" where "+strWhere);
                }
                // orderBy is appended every time and must be a non-empty ORDER BY list, or the
                // query fails and null is returned.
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
                // Paging and the total count are done by the inherited GetListByPager over all
                // columns. Counts is set to 0 in the catch because an out parameter must be
                // assigned on every path.
                return GetListByPager("ProductAttributionValue","*",strWhere,orderBy,pageSize,pageIndex,out Counts);
            }
            catch(Exception err)
            {
                ExceptionHandler.HandleException(err);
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
                // Same as above, with fldName as the column list.
                return GetListByPager("ProductAttributionValue",fldName,strWhere,orderBy,pageSize,pageIndex,out Counts);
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
