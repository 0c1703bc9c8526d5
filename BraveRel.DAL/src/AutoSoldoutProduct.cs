/*
 * Reads and writes rows of the AutoSoldoutProduct table through the connection, query and
 * transaction helpers inherited from BaseDal. Each write method has a transaction overload, and
 * the plain overload forwards to it with a null transaction. By-Id methods bind the key as a
 * BigInt parameter. The where, set, id-list, field and order strings are spliced into the SQL text
 * as given. Every method catches exceptions, passes them to ExceptionHandler, and returns false, 0
 * or null, so callers cannot tell a failed call from an empty result.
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
    /// 自动售罄商品
    /// </summary>
    public class AutoSoldoutProduct : BaseDal
    {
         /// <summary>
         /// Passes a null database name to BaseDal.
         /// </summary>
         public AutoSoldoutProduct():base(null){}

		 /// <summary>
		 /// Passes the given database name to BaseDal, which uses it for every query this instance
		 /// runs.
		 /// </summary>
		 public AutoSoldoutProduct(string dbname):base(dbname){}


		#region 基本方法


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from AutoSoldoutProduct");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				// Forwards the caller's transaction, which may be null, together with the count(1)
				// query to the BaseDal Exists overload.
				return Exists(tran, strSql.ToString(),parameters);
			}catch(Exception ex)
            {
                // On any exception the record is reported as absent, so false does not always mean
                // the row is missing.
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from AutoSoldoutProduct");
				// A null where string throws at Trim; the catch below then returns false. A blank
				// or whitespace string counts every row in the table.
				if(where.Trim()!="")
				{
					strSql.Append(" where "+where);
				}
				// Unlike the by-Id overload, this one takes no transaction.
				return Exists(strSql.ToString(),null);
			}catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AutoSoldoutProduct model)
		{
			return Add(model,null);
		}
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AutoSoldoutProduct model,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into AutoSoldoutProduct(");			
            strSql.Append("Id,ManufacturersId,AffiliationId,ProductId,CreateTime,Remark,Release");
			strSql.Append(") values (");
            strSql.Append("@Id,@ManufacturersId,@AffiliationId,@ProductId,@CreateTime,@Remark,@Release");
			strSql.Append(") ");

			            // Id is bound from the model, so the caller must choose the key before
			            // calling Add. Remark is a VarChar of size 200.
			            SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.BigInt,8),
			new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@AffiliationId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@ProductId", SqlDbType.BigInt,8),
			new SqlParameter("@CreateTime", SqlDbType.DateTime),
			new SqlParameter("@Remark", SqlDbType.VarChar,200),
			new SqlParameter("@Release", SqlDbType.Bit,1)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.AffiliationId;
			parameters[3].Value = model.ProductId;
			parameters[4].Value = model.CreateTime;
			parameters[5].Value = model.Remark;
			parameters[6].Value = model.Release;

			// Any affected-row count above zero reports success.
			if (ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
			{					
				return true;
			}
			else
			{
				return false;
			}
			}catch(Exception ex)
            {
                // A failed insert, such as one with a duplicate Id, ends here and returns false.
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AutoSoldoutProduct model)
		{
			return Update(model,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AutoSoldoutProduct model,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update AutoSoldoutProduct set ");
			// Id appears in the SET list as well as the WHERE clause. Both use the same @Id value,
			// so the key never changes. CreateTime is not in the SET list, so an update keeps the
			// stored creation time.
			strSql.Append(" Id = @Id , ");
			strSql.Append(" ManufacturersId = @ManufacturersId , ");
			strSql.Append(" AffiliationId = @AffiliationId , ");
			strSql.Append(" ProductId = @ProductId , ");
			strSql.Append(" Remark = @Remark , ");
			strSql.Append(" Release = @Release  ");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
			new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@AffiliationId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@ProductId", SqlDbType.BigInt,8),
			new SqlParameter("@Remark", SqlDbType.VarChar,200),
			new SqlParameter("@Release", SqlDbType.Bit,1)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.AffiliationId;
			parameters[3].Value = model.ProductId;
			parameters[4].Value = model.Remark;
			parameters[5].Value = model.Release;

			// False means no row has the model's Id, or the statement failed and was handled
			// below.
			if (ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
			{					
				return true;
			}
			else
			{
				return false;
			}
			}catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

		/// <summary>
		/// 按条件更新一条或多条数据
		/// </summary>
		public virtual bool Update( string setAttSql, string where)
		{
			return Update(setAttSql,where,null);
		}
		/// <summary>
		/// 按条件更新一条或多条数据
		/// </summary>
		public virtual bool Update( string setAttSql, string where,SqlTransaction tran)
		{
			// Both fragments are inserted into the statement unchanged, so the caller must supply
			// valid SQL for the SET list and the condition. For example, setAttSql "Release=1" and
			// where "ProductId=5" give "UPDATE AutoSoldoutProduct  SET Release=1 WHERE
			// ProductId=5".
			string sql = string.Format("UPDATE AutoSoldoutProduct  SET {0} WHERE {1}", setAttSql, where);
			try{
			            // True as soon as one row is affected, however many rows the condition
			            // matched.
			            if (ExecuteSqlTran(tran,sql)>0)
			            {					
				            return true;
			            }
			            else
			            {
				            return false;
			            }
			}catch(Exception ex)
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
			return Delete(Id,null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from AutoSoldoutProduct ");
			strSql.Append(" where Id=@Id ");
			            SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// Returns false when no row has this Id.
			if (ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
			{					
				return true;
			}
			else
			{
				return false;
			}
			}catch(Exception ex)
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
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from AutoSoldoutProduct ");
			// ids must be a ready comma-separated list, such as "3,7,9", which becomes "where ID
			// in (3,7,9)". An empty string produces "in ()", which the database rejects, so the
			// method returns false.
			strSql.Append(" where ID in ("+ids+")  ");
			if (ExecuteSqlTran(tran,strSql.ToString())>0)
			{					
				return true;
			}
			else
			{
				return false;
			}
			}catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

		/// <summary>
		/// 按条件批量删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where,null);
		}
		/// <summary>
		/// 按条件批量删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from AutoSoldoutProduct ");
			strSql.Append(string.Format(" where {0} ", where));
			// Returns the affected-row count itself, so callers can see how many rows matched. The
			// where text is required; there is no branch for an empty condition.
			return ExecuteSqlTran(tran, strSql.ToString());
			            
			}catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // 0 here is the same value a delete that matched nothing would return.
                return 0;
            }
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.AutoSoldoutProduct GetModel(long Id)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, ManufacturersId, AffiliationId, ProductId, CreateTime, Remark, Release  ");
			strSql.Append("  from AutoSoldoutProduct ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			BraveRel.Model.AutoSoldoutProduct model=new BraveRel.Model.AutoSoldoutProduct();
			// The Id parameter limits the result to at most one row when Id is unique; only the
			// first row is read.
			DataSet ds= Query(strSql.ToString(),parameters);
			// No matching row gives null; a found row gives a model whose fields default when
			// their columns are NULL.
			if(ds.Tables[0].Rows.Count>0)
			{
												// DBNull converts to an empty string, so each check
												// leaves the model's default value for a NULL column
												// instead of trying to parse it.
												if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					// The GUID columns go through string form and back into Guid values.
					model.ManufacturersId= new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["AffiliationId"].ToString()!="")
				{
					model.AffiliationId= new Guid(ds.Tables[0].Rows[0]["AffiliationId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["ProductId"].ToString()!="")
				{
					model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
																// Remark is copied without a check, so a NULL remark
																// becomes an empty string.
																model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
																																					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
				{
					// Accepts both "1" and a case-insensitive "true". A bit column read as a bool
					// gives "True", which lowers to "true" and sets Release to true; any other
					// non-empty text sets it to false.
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
					model.Release = true;
					}
					else
					{
					model.Release = false;
					}
				}
																													return model;
			}
			else
			{
				return null;
			}
			}catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM AutoSoldoutProduct ");
			// Null throws at Trim and ends in the catch, which returns null. An empty string
			// selects every row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return Query(strSql.ToString()).Tables[0];
			}catch(Exception ex)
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
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// With top 0 or less no TOP clause is added and all matching rows come back. For
			// example, top 10, fileNames "Id,ProductId" and orderBy "CreateTime desc" give "select
			// top 10 Id,ProductId FROM  AutoSoldoutProduct  order by CreateTime desc".
			if(top>0)
			{
				strSql.Append(" top "+top.ToString());
			}
			strSql.Append(" "+fileNames+" FROM  AutoSoldoutProduct ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// order by is always appended, so orderBy must name at least one column.
			strSql.Append(" order by "+orderBy );
			return Query(strSql.ToString()).Tables[0];
			}catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}

		/// <summary>
		/// 获得查询分页数据
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
		{
			try{
			        // Paging and the total count come from BaseDal's GetListByPager over all
			        // columns.
			        return GetListByPager("AutoSoldoutProduct", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned before returning, so a failure reports zero
                // total rows.
                Counts=0;
                return null;
            }
		}

		/// <summary>
		/// 获得查询分页数据
		/// </summary>
		public virtual DataTable GetList(string fldName,string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
		{
			try{
			        return GetListByPager("AutoSoldoutProduct", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts=0;
                return null;
            }
		}


		#endregion
	}
}
