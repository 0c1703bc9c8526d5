/*
 * Reads and writes rows of the VisitorReturnRecord table through the SQL helpers it inherits from
 * BaseDal: Exists, ExecuteSqlTran, Query and GetListByPager. Operations keyed by Id bind it as a
 * BigInt parameter. The where, set, id-list and column strings of the other overloads are placed
 * into the SQL text exactly as given. Each overload without a transaction forwards null to its
 * transactional twin, so callers that need several changes to commit together pass the same
 * SqlTransaction to each call. Every method that reaches the database catches its own exceptions,
 * hands them to ExceptionHandler.HandleException, and returns false, 0 or null instead of
 * throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:回访记录
	/// </summary>
	public class VisitorReturnRecord:BaseDal
	{
		#region  BasicMethod



		/// <summary>
		/// Builds the base with a null argument, where the overload below forwards the caller's
		/// dbname.
		/// </summary>
		public VisitorReturnRecord() :base(null) {
    
        }
        public VisitorReturnRecord(string dbname) : base(dbname) {
        }


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts the rows whose Id equals the bound BigInt and passes the query to the
			// inherited Exists along with tran; tran defaults to null, so the lookup can run
			// inside or outside a caller's transaction.
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from VisitorReturnRecord");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
			  }catch(Exception  e) {
                   // Any failure is reported to the handler and read as "no such row", so false
                   // alone does not prove the row is absent.
                   BraveRel.Comm.ExceptionHandler.HandleException(e);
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
			strSql.Append("select count(1) from VisitorReturnRecord");
			// A where of only spaces counts every row; a null where throws inside the try, so the
			// call ends as false.
			if (where.Trim()!="")
			{
				strSql.Append(" where "+where);
			}
			// No parameters are passed, so any values the condition needs must already be written
			// into the where text.
			return Exists(strSql.ToString(), null);
			  }catch(Exception  e) {
                   BraveRel.Comm.ExceptionHandler.HandleException(e);
                   return false;
             }
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.VisitorReturnRecord model)
		{
			// Runs without a transaction by forwarding null.
			return Add(model,null);
		}
		
		/// <summary>
		/// 带事务的插入操作
		/// </summary>
		public virtual bool Add(BraveRel.Model.VisitorReturnRecord model,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			// The caller supplies Id along with the other four columns; nothing in this method
			// generates it.
			strSql.Append("insert into VisitorReturnRecord(");
			strSql.Append("Id,ManufacturersId,CustomerId,ProductId,CreateTime");
			strSql.Append(") values (");
			strSql.Append("@Id,@ManufacturersId,@CustomerId,@ProductId,@CreateTime");
			strSql.Append(") ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)			};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.ProductId;
			parameters[4].Value = model.CreateTime;

			// Success means the execute result is above zero; a zero result and a caught exception
			// both give false.
			if(ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
			{
				return true;
			}
			else{
				return false;
			}
			}catch(Exception  e) {
                   BraveRel.Comm.ExceptionHandler.HandleException(e);
                   return false;
             }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.VisitorReturnRecord model)
		{
			return Update(model,null);
		}
		
		/// <summary>
		/// 带事务的更新操作
		/// </summary>
		public virtual bool Update(BraveRel.Model.VisitorReturnRecord model,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update VisitorReturnRecord set ");
			// Id is both set and matched, so it never changes. CreateTime is not in the SET list,
			// so the stored creation time is kept.
			strSql.Append(" Id = @Id , ");
			strSql.Append(" ManufacturersId = @ManufacturersId , ");
			strSql.Append(" CustomerId = @CustomerId , ");
			strSql.Append(" ProductId = @ProductId ");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.ProductId;
			// Returns false both when no row has model.Id and when the update fails.
			if(ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
			{
				return true;
			}
			else{
				return false;
			}
			}catch(Exception  e) {
                   BraveRel.Comm.ExceptionHandler.HandleException(e);
                   return false;
             }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return Update(setAttSql,where,null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try{
				StringBuilder strSql = new StringBuilder();
				// Both strings go into the text unchanged. For example, setAttSql "ProductId=5"
				// and where "Id=1" give UPDATE VisitorReturnRecord  SET ProductId=5 WHERE Id=1,
				// with no parameters bound.
				strSql.AppendFormat(@"UPDATE VisitorReturnRecord  SET {0} WHERE {1}",setAttSql,where);
				
				// Returns true only when the result is above zero, so an update that matches
				// nothing returns false.
				if(ExecuteSqlTran(tran, strSql.ToString())>0)
				{
					return true;
				}
				else{
					return false;
				}
			}catch(Exception  e) {
                   BraveRel.Comm.ExceptionHandler.HandleException(e);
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
		/// 带事务的删除操作
		/// </summary>
		public virtual bool Delete(long Id,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from VisitorReturnRecord ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// Returns false both for an Id that has no row and for a delete that fails.
			if(ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
			{
				return true;
			}
			else{
				return false;
			}
			}catch(Exception  e) {
                   BraveRel.Comm.ExceptionHandler.HandleException(e);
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
		/// 带事务的删除方法
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from VisitorReturnRecord ");
			// ids is a comma-separated list placed inside IN: "3,7,9" yields where ID in (3,7,9).
			// An empty string makes in (), and that statement's failure comes back as false.
			strSql.Append(" where ID in ("+ids+")  ");
			if(ExecuteSqlTran(tran,strSql.ToString())>0)
			{
				return true;
			}
			else{
				return false;
			}
			}catch(Exception  e) {
                   BraveRel.Comm.ExceptionHandler.HandleException(e);
                   return false;
             }
		}
		
		/// <summary>
		/// 根据条件删除
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where,null);
		}
		/// <summary>
		/// 带事务的根据条件删除
		/// </summary>
		/// <returns>返回受影响的行数</returns>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			try{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from VisitorReturnRecord ");
				// Unlike GetList, this method does not check where for blank. An empty where
				// leaves a bare where keyword, and the command fails into the catch.
				strSql.Append(string.Format(@" where {0} ", where));

				// Returns the execute result itself, so 0 covers both "nothing matched" and a
				// caught failure.
				return ExecuteSqlTran(tran,strSql.ToString());
				
			}catch(Exception  e) {
                   BraveRel.Comm.ExceptionHandler.HandleException(e);
                   return 0;
             }
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.VisitorReturnRecord GetModel(long Id)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, ManufacturersId, CustomerId, ProductId, CreateTime  ");
			strSql.Append("  from VisitorReturnRecord ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			BraveRel.Model.VisitorReturnRecord model=new BraveRel.Model.VisitorReturnRecord();
			// Only the first row of the first returned table is read.
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// A DBNull column converts to an empty string, so each check leaves the model's
				// default value for a null column instead of failing in Parse.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
				{
					model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ProductId"].ToString()!="")
				{
					model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}

				return model;
			}
			else
			{
				// Returns null when no row has the Id. A caught exception also returns null, so
				// callers cannot tell the two cases apart.
				return null;
			}
			}catch(Exception  e) {
                   BraveRel.Comm.ExceptionHandler.HandleException(e);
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
			strSql.Append(" FROM VisitorReturnRecord ");
			// A blank strWhere returns every row; a null one throws inside the try and gives null.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Query returns a DataSet, and only its first table is handed back.
			return Query(strSql.ToString()).Tables[0];
			}catch(Exception  e) {
                   BraveRel.Comm.ExceptionHandler.HandleException(e);
                   return null;
             }
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames,string strWhere,string orderBy)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A top of 0 or less means no row limit. For example, top 20 with fileNames
			// "Id,ProductId" starts select  top 20 Id,ProductId FROM  VisitorReturnRecord.
			if(top>0)
			{
				strSql.Append(" top "+top);
			}
			strSql.Append(" "+ fileNames + " FROM  VisitorReturnRecord ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// order by is always appended, so orderBy must be non-empty. An empty value leaves a
			// bare order by, and the failed query comes back as null.
			strSql.Append(" order by " + orderBy);
			return Query(strSql.ToString()).Tables[0];
			}catch(Exception  e) {
                   BraveRel.Comm.ExceptionHandler.HandleException(e);
                   return null;
             }
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="Counts">总条数</param>
        /// <returns>数据列</returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try {
                // Both the page and the total count come from the inherited GetListByPager, with
                // every column selected.
                return GetListByPager("VisitorReturnRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
             } catch (Exception e) {
                 BraveRel.Comm.ExceptionHandler.HandleException(e);
                 // The out parameter must be assigned before the method returns, so a failure
                 // reports zero rows.
                 Counts = 0;
                 return null;
            }
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="Counts">总条数</param>
        /// <returns>数据列</returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Works the same as the overload above, except that fldName chooses the columns.
                return GetListByPager("VisitorReturnRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }

		#endregion  BasicMethod
	}
}
