/*
 * Reads and writes the MemberPointProductLabel table through BaseDal, converting rows into
 * BraveRel.Model.MemberPointProductLabel objects with an Id, two GUID keys, two flags, a name and
 * a sort index. Id-based methods bind typed parameters. The string-filter methods (Exists, Update,
 * DeleteList, DeleteByWhere, GetList) put caller-supplied SQL text straight into the statement.
 * The short write overloads pass a null SqlTransaction to their long forms, which run through
 * ExecuteSqlTran. Errors go to ExceptionHandler.HandleException, and the caller gets false, 0 or
 * null back instead of an exception.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:MemberPointProductLabel
	/// </summary>
	public class MemberPointProductLabel:BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal; the overload below forwards the caller's
		/// name.
		/// </summary>
		public MemberPointProductLabel():base(null)
		{}
		public MemberPointProductLabel(string dbname):base(dbname)
		{}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from MemberPointProductLabel");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			// The Id is sent as a BigInt parameter; the base Exists overload that takes a
			// transaction turns the count into a bool.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)
			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
		}
		public virtual bool Exists(string where)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from MemberPointProductLabel");
			// An empty or whitespace filter counts the whole table. A null filter fails on Trim
			// and gives false.
			if (where.Trim()!="")
			{ strSql.Append(" where "+where); }
			return Exists(strSql.ToString(),null);}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.MemberPointProductLabel model)
		{
			return Add(model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.MemberPointProductLabel model, SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into MemberPointProductLabel(");
			// ManufacturersId and CustomerId are bound as UniqueIdentifier, so the model's Guid
			// values go in unchanged. Id comes from the model, not from this statement.
			strSql.Append("Id,ManufacturersId,CustomerId,IsAgency,Name,OrderIndex,Release");
			strSql.Append(") values (");
			strSql.Append("@Id,@ManufacturersId,@CustomerId,@IsAgency,@Name,@OrderIndex,@Release");
			strSql.Append(") ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsAgency", SqlDbType.Bit,1),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
			// Each index must match the parameter order declared in the array above.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.IsAgency;
			parameters[4].Value = model.Name;
			parameters[5].Value = model.OrderIndex;
			parameters[6].Value = model.Release;
			// True only when at least one row is inserted; any exception also yields false.
			if (ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
				{
					return true;
				}
				else
				{
					return false;
				}}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MemberPointProductLabel model)
		{
			return Update(model,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MemberPointProductLabel model, SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update MemberPointProductLabel set ");
			// The key column is assigned its own value and is also used as the match, so the
			// update rewrites the six other columns but keeps the Id.
			strSql.Append(" Id = @Id , ");
			strSql.Append(" ManufacturersId = @ManufacturersId , ");
			strSql.Append(" CustomerId = @CustomerId , ");
			strSql.Append(" IsAgency = @IsAgency , ");
			strSql.Append(" Name = @Name , ");
			strSql.Append(" OrderIndex = @OrderIndex , ");
			strSql.Append(" Release = @Release  ");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsAgency", SqlDbType.Bit,1),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.IsAgency;
			parameters[4].Value = model.Name;
			parameters[5].Value = model.OrderIndex;
			parameters[6].Value = model.Release;

			if (ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
				{
					return true;
				}
				else
				{
					return false;
				}}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
		}
		public virtual bool Update(string setAttSql,string where)
		{return Update( setAttSql,  where,  null);}
		public virtual bool Update(string setAttSql,  string where, SqlTransaction tran)
		{
			try{
			// For example, setAttSql "Release=0" with where "CustomerId='…'" produces one UPDATE
			// statement. Both parts are used as written, and an empty where yields invalid SQL and
			// false.
			string strSql = string.Format("UPDATE MemberPointProductLabel  SET {0} WHERE {1}", setAttSql, where);
			if (ExecuteSqlTran(tran,strSql )>0)
				{
					return true;
				}
				else
				{
					return false;
				}}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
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
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from MemberPointProductLabel ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;
			if (ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
				{
					return true;
				}
				else
				{
					return false;
				}}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
		}
		public virtual bool DeleteList(string ids)
		{return DeleteList(ids,null);}
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from MemberPointProductLabel ");
			// ids must already be comma-separated numeric text such as "4,9". The result is true
			// if any row went away, and an empty list gives false.
			strSql.Append(" where ID in ("+ids+")  ");
			if (ExecuteSqlTran(tran,strSql.ToString())>0)
				{
					return true;
				}
				else
				{
					return false;
				}}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
		}
        public virtual int DeleteByWhere(string where)
        { return DeleteByWhere(where, null); }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MemberPointProductLabel ");
                // WHERE is always present, so a blank filter fails and returns 0 instead of
                // clearing the table. Otherwise the affected row count is returned.
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.MemberPointProductLabel GetModel(long Id)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, ManufacturersId, CustomerId, IsAgency, Name, OrderIndex, Release  ");
			strSql.Append("  from MemberPointProductLabel ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// A fresh model is filled only when the query returns a row; no row gives null.
			BraveRel.Model.MemberPointProductLabel model=new BraveRel.Model.MemberPointProductLabel();
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					// Guid.Parse throws on text that is not a GUID; the catch then makes the whole
					// call return null.
					model.ManufacturersId= Guid.Parse( ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
				{
					model.CustomerId= Guid.Parse( ds.Tables[0].Rows[0]["CustomerId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["IsAgency"].ToString()!="")
				{
					// Only "1" or "true" (any case) count as true; NULL leaves the default.
					if((ds.Tables[0].Rows[0]["IsAgency"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsAgency"].ToString().ToLower()=="true"))
					{
					model.IsAgency= true;
					}
					else
					{
						model.IsAgency=false;
					}
				}
				// Name is copied without a guard, so NULL becomes an empty string.
				model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
				if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
				{
					model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
					model.Release= true;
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
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return null;}
		}



		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM MemberPointProductLabel ");
			// Without a filter every label row is returned; a null filter leads to null.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return Query(strSql.ToString()).Tables[0];}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return null;}
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// top 0 or less means no TOP clause, so all matching rows are returned in orderBy
			// order.
			if(top>0)
			{
				strSql.Append(" top "+top.ToString());
			}
			strSql.Append(" "+fileNames+" FROM  MemberPointProductLabel ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// orderBy is required: an empty value leaves a dangling "order by" and the method
			// returns null.
			strSql.Append(" order by " + orderBy );
			return Query(strSql.ToString()).Tables[0];}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return null;}
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex,out int Counts)
		{
			try{
			// Delegates paging and counting to GetListByPager with all columns. On error Counts is
			// forced to 0, because an out parameter must be set before returning.
			return GetListByPager("MemberPointProductLabel", "*",strWhere,orderBy,pageSize,pageIndex,out Counts);}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);Counts=0;return null;}
		}

		/// <summary>
		/// Same paging call with a caller-chosen column list in fldName.
		/// </summary>
		public virtual DataTable GetList(string fldName,string strWhere,string orderBy, int pageSize, int pageIndex,out int Counts)
		{
			try{
			return GetListByPager("MemberPointProductLabel", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);Counts=0;return null;}
		}

		#endregion  BasicMethod
	}
}
