/*
 * Reads and writes rows of the BillNoFormulate table through BaseDal: single-row insert, update,
 * delete and lookup by the bigint Id, plus where-clause, Id-list and paged queries. Each write has
 * an overload without a transaction, which passes null so BaseDal opens and closes its own
 * connection, and one that runs on the caller's SqlTransaction. Exceptions are caught, reported
 * through ExceptionHandler.HandleException and turned into false, null or 0, so to the caller a
 * failure looks like a missing row or no affected rows. Where clauses, Id lists and field lists
 * are inserted into the SQL text as given.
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
    /// 单号规则策划
    /// </summary>
    public class BillNoFormulate : BaseDal
    {
         /// <summary>
         /// Null passes through to BaseDal, which then uses the login account's database.
         /// </summary>
         public BillNoFormulate():base(null){}

		 /// <summary>
		 /// An empty dbname also falls back to the login account's database.
		 /// </summary>
		 public BillNoFormulate(string dbname):base(dbname){}


		#region 基本方法


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran may be null, in which case BaseDal opens its own connection. The result is true
			// when count(1) for the Id is nonzero.
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from BillNoFormulate");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(),parameters);
			}catch(Exception ex)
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
			// A blank where counts the whole table, so the result is true whenever any row exists.
			// A null where throws inside the try and yields false.
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from BillNoFormulate");
				if(where.Trim()!="")
				{
					strSql.Append(" where "+where);
				}
				// PrepareCommand skips the null parameter array.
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
		public virtual bool Add(BraveRel.Model.BillNoFormulate model)
		{
			return Add(model,null);
		}
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.BillNoFormulate model,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into BillNoFormulate(");			
            // Id is in the column list, so the row takes model.Id rather than a server-generated
            // key; CreateTime is written only here and never by Update.
            strSql.Append("Id,SerialType,Split,CreateTime,UpdateTime,release,QuarazoDataId,BillType,Prefix,DateType,SerialDigit,SerialInitValue,SerialIndex,SerialDate");
			strSql.Append(") values (");
            strSql.Append("@Id,@SerialType,@Split,@CreateTime,@UpdateTime,@release,@QuarazoDataId,@BillType,@Prefix,@DateType,@SerialDigit,@SerialInitValue,@SerialIndex,@SerialDate");
			strSql.Append(") ");

			            SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.BigInt,8),
			new SqlParameter("@SerialType", SqlDbType.Int,4),
			new SqlParameter("@Split", SqlDbType.NVarChar,10),
			new SqlParameter("@CreateTime", SqlDbType.DateTime),
			new SqlParameter("@UpdateTime", SqlDbType.DateTime),
			new SqlParameter("@release", SqlDbType.Bit,1),
			new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@BillType", SqlDbType.Int,4),
			new SqlParameter("@Prefix", SqlDbType.NVarChar,10),
			new SqlParameter("@DateType", SqlDbType.Int,4),
			new SqlParameter("@SerialDigit", SqlDbType.Int,4),
			new SqlParameter("@SerialInitValue", SqlDbType.Int,4),
			new SqlParameter("@SerialIndex", SqlDbType.BigInt,8),
			new SqlParameter("@SerialDate", SqlDbType.DateTime)};
			// Indexes follow the column order above. Model strings that are null become DBNull in
			// PrepareCommand and are stored as NULL.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.SerialType;
			parameters[2].Value = model.Split;
			parameters[3].Value = model.CreateTime;
			parameters[4].Value = model.UpdateTime;
			parameters[5].Value = model.release;
			parameters[6].Value = model.QuarazoDataId;
			parameters[7].Value = model.BillType;
			parameters[8].Value = model.Prefix;
			parameters[9].Value = model.DateType;
			parameters[10].Value = model.SerialDigit;
			parameters[11].Value = model.SerialInitValue;
			parameters[12].Value = model.SerialIndex;
			parameters[13].Value = model.SerialDate;

			// True when at least one row was inserted.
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
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.BillNoFormulate model)
		{
			return Update(model,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.BillNoFormulate model,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update BillNoFormulate set ");
			// Id is set to its own value, since it is also the key in the WHERE clause; CreateTime
			// is absent, so the stored creation time is kept.
			strSql.Append(" Id = @Id , ");
			strSql.Append(" SerialType = @SerialType , ");
			strSql.Append(" Split = @Split , ");
			strSql.Append(" UpdateTime = @UpdateTime , ");
			strSql.Append(" release = @release , ");
			strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
			strSql.Append(" BillType = @BillType , ");
			strSql.Append(" Prefix = @Prefix , ");
			strSql.Append(" DateType = @DateType , ");
			strSql.Append(" SerialDigit = @SerialDigit , ");
			strSql.Append(" SerialInitValue = @SerialInitValue , ");
			strSql.Append(" SerialIndex = @SerialIndex , ");
			strSql.Append(" SerialDate = @SerialDate  ");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
			new SqlParameter("@SerialType", SqlDbType.Int,4),
			new SqlParameter("@Split", SqlDbType.NVarChar,10),
			new SqlParameter("@UpdateTime", SqlDbType.DateTime),
			new SqlParameter("@release", SqlDbType.Bit,1),
			new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@BillType", SqlDbType.Int,4),
			new SqlParameter("@Prefix", SqlDbType.NVarChar,10),
			new SqlParameter("@DateType", SqlDbType.Int,4),
			new SqlParameter("@SerialDigit", SqlDbType.Int,4),
			new SqlParameter("@SerialInitValue", SqlDbType.Int,4),
			new SqlParameter("@SerialIndex", SqlDbType.BigInt,8),
			new SqlParameter("@SerialDate", SqlDbType.DateTime)};
			// Indexes are shifted one place against Add because @CreateTime is absent, so index 3
			// here is UpdateTime.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.SerialType;
			parameters[2].Value = model.Split;
			parameters[3].Value = model.UpdateTime;
			parameters[4].Value = model.release;
			parameters[5].Value = model.QuarazoDataId;
			parameters[6].Value = model.BillType;
			parameters[7].Value = model.Prefix;
			parameters[8].Value = model.DateType;
			parameters[9].Value = model.SerialDigit;
			parameters[10].Value = model.SerialInitValue;
			parameters[11].Value = model.SerialIndex;
			parameters[12].Value = model.SerialDate;

			// False both when no row has model.Id and on error.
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
			// setAttSql and where go into the statement as given; for example, setAttSql
			// "SerialIndex = SerialIndex + 1" with where "Id = 5". Both must be non-empty for the
			// statement to be valid, and every row matching where is changed.
			string sql = string.Format("UPDATE BillNoFormulate  SET {0} WHERE {1}", setAttSql, where);
			try{
			            // True when one or more rows changed.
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
			strSql.Append("delete from BillNoFormulate ");
			strSql.Append(" where Id=@Id ");
			            SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// False when no row had that Id.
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
			strSql.Append("delete from BillNoFormulate ");
			// ids is a comma-separated list placed inside IN; for example, "3,5,8" gives where ID
			// in (3,5,8). The result is true when any of them was deleted.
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
			strSql.Append("delete from BillNoFormulate ");
			strSql.Append(string.Format(" where {0} ", where));
			// Returns the number of rows deleted, so 0 means either that none matched or that the
			// statement failed.
			return ExecuteSqlTran(tran, strSql.ToString());
			            
			}catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.BillNoFormulate GetModel(long Id)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, SerialType, Split, CreateTime, UpdateTime, release, QuarazoDataId, BillType, Prefix, DateType, SerialDigit, SerialInitValue, SerialIndex, SerialDate  ");
			strSql.Append("  from BillNoFormulate ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			BraveRel.Model.BillNoFormulate model=new BraveRel.Model.BillNoFormulate();
			DataSet ds= Query(strSql.ToString(),parameters);
			// Only the first row is read, and an Id with no row gives null.
			if(ds.Tables[0].Rows.Count>0)
			{
												// DBNull reads as an empty string through ToString.
												// Each numeric, date and Guid property is therefore
												// parsed only when its column holds a value, and
												// otherwise keeps the Model's default.
												if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["SerialType"].ToString()!="")
				{
					model.SerialType=int.Parse(ds.Tables[0].Rows[0]["SerialType"].ToString());
				}
																// String columns are copied without that check, so a
																// NULL Split or Prefix becomes an empty string
																// rather than null.
																model.Split=ds.Tables[0].Rows[0]["Split"].ToString();
																																					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					// DateTime.Parse reads back the text that DataRow produced with the current
					// culture, so both sides use the same format.
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
				{
					model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
				}
																																					if(ds.Tables[0].Rows[0]["release"].ToString()!="")
				{
					// A bit column arrives as a bool whose text is True or False, and it is
					// matched here after lowering; the text 1 is also accepted.
					if((ds.Tables[0].Rows[0]["release"].ToString()=="1")||(ds.Tables[0].Rows[0]["release"].ToString().ToLower()=="true"))
					{
					model.release = true;
					}
					else
					{
					model.release = false;
					}
				}
																																if(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString()!="")
				{
					model.QuarazoDataId= new Guid(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["BillType"].ToString()!="")
				{
					model.BillType=int.Parse(ds.Tables[0].Rows[0]["BillType"].ToString());
				}
																model.Prefix=ds.Tables[0].Rows[0]["Prefix"].ToString();
																																if(ds.Tables[0].Rows[0]["DateType"].ToString()!="")
				{
					model.DateType=int.Parse(ds.Tables[0].Rows[0]["DateType"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["SerialDigit"].ToString()!="")
				{
					model.SerialDigit=int.Parse(ds.Tables[0].Rows[0]["SerialDigit"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["SerialInitValue"].ToString()!="")
				{
					model.SerialInitValue=int.Parse(ds.Tables[0].Rows[0]["SerialInitValue"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["SerialIndex"].ToString()!="")
				{
					model.SerialIndex=long.Parse(ds.Tables[0].Rows[0]["SerialIndex"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["SerialDate"].ToString()!="")
				{
					model.SerialDate=DateTime.Parse(ds.Tables[0].Rows[0]["SerialDate"].ToString());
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
			strSql.Append(" FROM BillNoFormulate ");
			// A blank strWhere returns every row; a null one throws inside the try and yields
			// null.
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
			// A top of 0 or below omits TOP and returns every matching row.
			if(top>0)
			{
				strSql.Append(" top "+top.ToString());
			}
			// fileNames is a raw select list such as "Id, Prefix" or "*", and it is required.
			strSql.Append(" "+fileNames+" FROM  BillNoFormulate ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// ORDER BY is always appended, so orderBy must be a non-empty column list.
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
			        // Selects all columns. Paging follows GetListByPager: pages start at 1, and
			        // Counts is the filtered total.
			        return GetListByPager("BillNoFormulate", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the error path sets it to 0
                // alongside the null table.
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
			        // A null or empty fldName also selects all columns.
			        return GetListByPager("BillNoFormulate", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
