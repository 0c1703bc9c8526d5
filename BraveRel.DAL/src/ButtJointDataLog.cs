/*
 * Reads and writes rows of the ButtJointDataLog table by building SQL text and passing it to a
 * BaseDal created for "WelleLixDB_Sys". Each method that takes a SqlTransaction passes it straight
 * to BaseDal, so callers can put several writes in one transaction; the overloads without one pass
 * null. Every public method catches any exception, passes it to ExceptionHandler.HandleException
 * and returns false, 0 or null, with Counts set to 0 for paging. Callers must therefore check
 * return values instead of catching exceptions. Calls keyed by Id bind the Guid as a parameter,
 * while where, set, ids, field-list and order-by strings are copied into the SQL text exactly as
 * given.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 接口日志
	/// </summary>
	public class ButtJointDataLog
	{
		public ButtJointDataLog()
		{}
		
		/// <summary>
		/// Each read of this property builds a new BaseDal, so no BaseDal instance is kept on the
		/// class, and two reads within one method use two separate instances.
		/// </summary>
		private BaseDal NewBaseDal
		{
			get
			{
				return new BaseDal("WelleLixDB_Sys");
			}
		}
		
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			// The count query and the optional transaction go to BaseDal.Exists. An exception also
			// yields false, so a caller cannot tell a failure from a missing row.
			strSql.Append("select count(1) from ButtJointDataLog");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = Id;

			return NewBaseDal.Exists(tran, strSql.ToString(),parameters);
			    }
			    
			catch(Exception ex) 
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
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from ButtJointDataLog");
			// An empty or whitespace-only condition counts over the whole table. A null condition
			// throws on Trim, and the catch turns that into false.
			if(where.Trim()!="")
			{
				strSql.Append(" where "+where);
			}
			// This overload takes no transaction and passes null in place of a parameter array.
			return NewBaseDal.Exists(strSql.ToString(),null);
			    }
			    
			catch(Exception ex) 
			    {
				ExceptionHandler.HandleException(ex);
				return false;
		    }
		}
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ButtJointDataLog model)
		{
			return Add(model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ButtJointDataLog model,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			// All nine columns come from the model, including Id, CreateTime and UpdateTime.
			// Nothing here generates them, so callers must fill them before calling Add.
			strSql.Append("insert into ButtJointDataLog(");
			strSql.Append("Id,ManufacturersId,ManufacturersName,JsonData,TrialTimes,ServerUrl,TypeName,CreateTime,UpdateTime");
			strSql.Append(") values (");
			strSql.Append("@Id,@ManufacturersId,@ManufacturersName,@JsonData,@TrialTimes,@ServerUrl,@TypeName,@CreateTime,@UpdateTime");
			strSql.Append(") ");
			// The array order must match the index assignments below. Size -1 on JsonData is the
			// SqlClient way to declare varchar(max).
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersName", SqlDbType.VarChar,100),
					new SqlParameter("@JsonData", SqlDbType.VarChar,-1),
					new SqlParameter("@TrialTimes", SqlDbType.Int,4),
					new SqlParameter("@ServerUrl", SqlDbType.VarChar,200),
					new SqlParameter("@TypeName", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.ManufacturersName;
			parameters[3].Value = model.JsonData;
			parameters[4].Value = model.TrialTimes;
			parameters[5].Value = model.ServerUrl;
			parameters[6].Value = model.TypeName;
			parameters[7].Value = model.CreateTime;
			parameters[8].Value = model.UpdateTime;

	    	// Success means ExecuteSqlTran reported at least one affected row. Zero rows and a
	    	// handled exception both give false.
	    	if(NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
	         {
	    		return true;
		     }
		     else
		     {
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
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ButtJointDataLog model)
		{
			return Update(model,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ButtJointDataLog model,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			       // Every column except CreateTime is written, so the creation time set by Add is
			       // kept. The row is located by Id.
			       strSql.Append("update ButtJointDataLog set ");
			                strSql.Append(" Id = @Id , ");
			                strSql.Append(" ManufacturersId = @ManufacturersId , ");
			                strSql.Append(" ManufacturersName = @ManufacturersName , ");
			                strSql.Append(" JsonData = @JsonData , ");
			                strSql.Append(" TrialTimes = @TrialTimes , ");
			                strSql.Append(" ServerUrl = @ServerUrl , ");
			                strSql.Append(" TypeName = @TypeName , ");
			                strSql.Append(" UpdateTime = @UpdateTime  ");
			       strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			// This array has one entry fewer than in Add, so @UpdateTime sits at index 7 here, not
			// 8.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersName", SqlDbType.VarChar,50),
					new SqlParameter("@JsonData", SqlDbType.VarChar,-1),
					new SqlParameter("@TrialTimes", SqlDbType.Int,4),
					new SqlParameter("@ServerUrl", SqlDbType.VarChar,200),
					new SqlParameter("@TypeName", SqlDbType.VarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.ManufacturersName;
			parameters[3].Value = model.JsonData;
			parameters[4].Value = model.TrialTimes;
			parameters[5].Value = model.ServerUrl;
			parameters[6].Value = model.TypeName;
			parameters[7].Value = model.UpdateTime;

	    	if(NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
	         {
	    		return true;
		     }
		     else
		     {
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
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			return Update(setAttSql,where,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where,SqlTransaction tran)
		{
			try{
			// setAttSql is the text after SET and where is the text after WHERE. For example,
			// setAttSql "TrialTimes = TrialTimes + 1" with where "TrialTimes < 3" gives "UPDATE
			// ButtJointDataLog  SET TrialTimes = TrialTimes + 1 WHERE TrialTimes < 3". An empty
			// where leaves a bare WHERE, which the server rejects, so the catch returns false.
			string strSql=string.Format("UPDATE ButtJointDataLog  SET {0} WHERE {1}",setAttSql,where);

	    	if(NewBaseDal.ExecuteSqlTran(tran,strSql,new SqlParameter[0])>0)
	         {
	    		return true;
	          }
	         else
	          {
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
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			return Delete(Id,null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id,SqlTransaction tran)
		{
			
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from ButtJointDataLog ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = Id;

	    	// False covers two cases: no row had this Id, or the statement threw.
	    	if(NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
	         {
	    		return true;
	          }
	          else
	          {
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
			strSql.Append("delete from ButtJointDataLog ");
			// ids goes inside IN (...) unchanged. It must be a comma-separated list the server can
			// compare with the Id column, such as quoted Guid strings. The result is true when at
			// least one row was removed.
			strSql.Append(" where ID in ("+ids+")  ");
	    	if(NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),new SqlParameter[0])>0)
	         {
	    		return true;

		        }
		        else
		        {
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
		/// Returns the affected row count instead of a bool. 0 means either nothing matched or an
		/// exception was handled.
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where,null);
		}
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from ButtJointDataLog ");
			// There is no empty check on where, so an empty string leaves a bare WHERE and the
			// catch returns 0.
			strSql.Append(string.Format(" where {0} ",where));
			return NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),new SqlParameter[0]);
			    }
			    
			catch(Exception ex) 
			    {
					ExceptionHandler.HandleException(ex);
					return 0;
		    }
		}
		


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ButtJointDataLog GetModel(Guid Id)
		{
			
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, ManufacturersId, ManufacturersName, JsonData, TrialTimes, ServerUrl, TypeName, CreateTime, UpdateTime  ");
			strSql.Append("  from ButtJointDataLog ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = Id;

			// The model is built before the query but returned only when a row is found. No row
			// gives null, and so does an exception.
			BraveRel.Model.ButtJointDataLog model=new BraveRel.Model.ButtJointDataLog();
			DataSet ds=NewBaseDal.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
												// A DBNull value converts to an empty string, so
												// each nullable Guid, int or DateTime column is
												// parsed only when its text is non-empty. Otherwise
												// the property keeps the model's default.
												if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id= Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
												if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
																// String columns are assigned without a check, so a
																// database NULL arrives as "" rather than null.
																model.ManufacturersName= ds.Tables[0].Rows[0]["ManufacturersName"].ToString();
																model.JsonData= ds.Tables[0].Rows[0]["JsonData"].ToString();
																if( ds.Tables[0].Rows[0]["TrialTimes"].ToString()!="")
				{
					model.TrialTimes=int.Parse(ds.Tables[0].Rows[0]["TrialTimes"].ToString());
				}
																model.ServerUrl= ds.Tables[0].Rows[0]["ServerUrl"].ToString();
																model.TypeName= ds.Tables[0].Rows[0]["TypeName"].ToString();
																if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					// The DateTime is converted to text and parsed back, both in the current
					// culture, so the round trip relies on both steps using the same culture.
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
																if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
				{
					model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
				}
																return model;
			}
			else
			{
				return null;
			}
			    }
			    
			catch(Exception ex) 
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
			strSql.Append(" FROM ButtJointDataLog ");
			// The where text follows the same rules as in Exists. The first table of the returned
			// DataSet holds every column of the matching rows.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return NewBaseDal.Query(strSql.ToString()).Tables[0];
			    }
			    
			catch(Exception ex) 
			    {
					ExceptionHandler.HandleException(ex);
					return null;
		    }
		}
		
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A top of zero or less leaves out the TOP clause. For example, top 10, fileNames "Id,
			// TypeName", an empty strWhere and orderBy "CreateTime desc" give "select  top 10 Id,
			// TypeName FROM  ButtJointDataLog  order by CreateTime desc".
			if(top>0)
			{
				strSql.Append(" top "+ top.ToString());
			}
			strSql.Append(" "+ fileNames +" FROM  ButtJointDataLog ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// ORDER BY is always appended, so an empty orderBy leaves a bare "order by ". The
			// server rejects that, and the catch returns null.
			strSql.Append(" order by " + orderBy);
			return NewBaseDal.Query(strSql.ToString()).Tables[0];
			    }
			    
			catch(Exception ex) 
			    {
					ExceptionHandler.HandleException(ex);
					return null;
		    }
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try{
			    // Paging is done by BaseDal.GetListByPager, given the table name, every column,
			    // the condition, the order and the page settings. Counts is filled by that call.
			    return NewBaseDal.GetListByPager("ButtJointDataLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			    }
			    
			catch(Exception ex) 
			    {
					ExceptionHandler.HandleException(ex);
					// An out parameter must be assigned before the method returns, so the failure
					// path sets Counts to 0 next to the null table.
					Counts = 0;
					return null;
		    }
		}
		
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try{
			    // Same as the overload above, except the caller chooses the column list that
			    // GetListByPager selects.
			    return NewBaseDal.GetListByPager("ButtJointDataLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			    }
			    
			catch(Exception ex) 
			    {
					ExceptionHandler.HandleException(ex);
					Counts = 0;
					return null;
		    }
		}

		#endregion  BasicMethod

	}
}
