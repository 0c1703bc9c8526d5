/*
 * Maps rows of the VisitPlan table to and from BraveRel.Model.VisitPlan objects by building SQL
 * text and handing it to the inherited BaseDal helpers Exists, ExecuteSqlTran, Query and
 * GetListByPager. Each insert, update and delete comes as a pair: the overload without a
 * transaction passes null to the one that takes a SqlTransaction, so both paths share one body.
 * Each method that builds SQL catches any exception, passes it to ExceptionHandler.HandleException
 * and returns false, 0 or null instead of throwing. As a result, a caller cannot tell a failure
 * from a missing or unchanged row by the return value alone.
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
	/// 数据访问类:拜访计划
	/// </summary>
	public class VisitPlan :BaseDal
	{
		#region  BasicMethod

        /// <summary>
        /// Holds the name given to the string constructor; it stays empty when the parameterless
        /// constructor is used.
        /// </summary>
        public string _dbName = "";
        /// <summary>
        /// Passes null to BaseDal, so the database choice is left to the base constructor.
        /// </summary>
        public VisitPlan( ) :base(null) {
    
        }
        /// <summary>
        /// Passes dbname to BaseDal and also keeps it in _dbName.
        /// </summary>
        public VisitPlan(string dbname) : base(dbname) {
            _dbName = dbname;
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
		    try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from VisitPlan");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			// Id is bound as a BigInt parameter rather than written into the text, matching the
			// long argument.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// The transaction goes first, then the count(1) text and parameters; the inherited
			// Exists result is returned unchanged, and a null tran is passed through as given.
			return Exists(tran, strSql.ToString(),parameters);
			  }catch(Exception  e) {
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
			strSql.Append("select count(1) from VisitPlan");
            // where is appended exactly as given after " where ". An empty or whitespace-only
            // string counts the whole table. A null where throws at Trim, and the catch turns that
            // into false.
            if (where.Trim() != "")
            {
				strSql.Append(" where "+where);
			}
			// null is passed as the second argument, so every value the condition needs must
			// already be written into the where text.
			return Exists(strSql.ToString(), null);
			  }catch(Exception  e) {
                   BraveRel.Comm.ExceptionHandler.HandleException(e);
                   return false;
             }
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.VisitPlan model)
		{
			// Forwards with a null transaction so the insert logic lives only in the two-argument
			// overload.
			return Add(model,null);
		}
		
		/// <summary>
		/// 带事务的插入操作
		/// </summary>
		public virtual bool Add(BraveRel.Model.VisitPlan model,SqlTransaction tran)
		{
		    try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into VisitPlan(");
			// Id is in the column list, so the caller must set model.Id before inserting; no
			// generated key is read back into the model.
			strSql.Append("Id,ManufacturersId,CustomerId,Release,CreateTime,Creater,Modifier,UpdateTime,VisitTime,PlanContent,IsRemind,RemindTime,RemindInterval,IntervalUnit,VisitCustomerId,IsVisit,LastRemindTime,QuarazoDataId ");
			strSql.Append(") values (");
			strSql.Append("@Id,@ManufacturersId,@CustomerId,@Release,@CreateTime,@Creater,@Modifier,@UpdateTime,@VisitTime,@PlanContent,@IsRemind,@RemindTime,@RemindInterval,@IntervalUnit,@VisitCustomerId,@IsVisit,@LastRemindTime,@QuarazoDataId ");
			strSql.Append(") ");
			// The array order must match the indexes assigned below, from 0 for Id through 17 for
			// QuarazoDataId; adding a column means shifting every later index.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.UniqueIdentifier),
					new SqlParameter("@Modifier", SqlDbType.UniqueIdentifier),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@VisitTime", SqlDbType.DateTime),
					new SqlParameter("@PlanContent", SqlDbType.NVarChar,150),
					new SqlParameter("@IsRemind", SqlDbType.Bit,1),
					new SqlParameter("@RemindTime", SqlDbType.DateTime),
					new SqlParameter("@RemindInterval", SqlDbType.Int,4),
					new SqlParameter("@IntervalUnit", SqlDbType.Int,4),
					new SqlParameter("@VisitCustomerId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@IsVisit", SqlDbType.Int,4),
					new SqlParameter("@LastRemindTime", SqlDbType.DateTime),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.Release;
			parameters[4].Value = model.CreateTime;
			parameters[5].Value = model.Creater;
			parameters[6].Value = model.Modifier;
			parameters[7].Value = model.UpdateTime;
			parameters[8].Value = model.VisitTime;
			parameters[9].Value = model.PlanContent;
			parameters[10].Value = model.IsRemind;
			parameters[11].Value = model.RemindTime;
			parameters[12].Value = model.RemindInterval;
			parameters[13].Value = model.IntervalUnit;
			parameters[14].Value = model.VisitCustomerId;
			parameters[15].Value = model.IsVisit;
			parameters[16].Value = model.LastRemindTime;
			parameters[17].Value = model.QuarazoDataId;

			// Returns true only when at least one row is reported affected; an exception from the
			// command goes to the catch and also yields false.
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
		public virtual bool Update(BraveRel.Model.VisitPlan model)
		{
			// Forwards with a null transaction to the overload below.
			return Update(model,null);
		}
		
		/// <summary>
		/// 带事务的更新操作
		/// </summary>
		public virtual bool Update(BraveRel.Model.VisitPlan model,SqlTransaction tran)
		{
		    try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update VisitPlan set ");
			// Id is set from the same @Id used in the where clause, so the row is matched by key
			// and keeps its Id. Every other column is overwritten from the model, including
			// CreateTime and Creater, so the model must carry their current values.
			strSql.Append(" Id = @Id , ");
			strSql.Append(" ManufacturersId = @ManufacturersId , ");
			strSql.Append(" CustomerId = @CustomerId , ");
			strSql.Append(" Release = @Release , ");
			strSql.Append(" CreateTime = @CreateTime , ");
			strSql.Append(" Creater = @Creater , ");
			strSql.Append(" Modifier = @Modifier , ");
			strSql.Append(" UpdateTime = @UpdateTime , ");
			strSql.Append(" VisitTime = @VisitTime , ");
			strSql.Append(" PlanContent = @PlanContent , ");
			strSql.Append(" IsRemind = @IsRemind , ");
			strSql.Append(" RemindTime = @RemindTime , ");
			strSql.Append(" RemindInterval = @RemindInterval , ");
			strSql.Append(" IntervalUnit = @IntervalUnit , ");
			strSql.Append(" VisitCustomerId = @VisitCustomerId , ");
			strSql.Append(" IsVisit = @IsVisit , ");
			strSql.Append(" LastRemindTime = @LastRemindTime , ");
			strSql.Append(" QuarazoDataId = @QuarazoDataId ");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			// This is the same parameter list and order as in Add; it has to stay in step with the
			// SET list above.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.UniqueIdentifier),
					new SqlParameter("@Modifier", SqlDbType.UniqueIdentifier),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@VisitTime", SqlDbType.DateTime),
					new SqlParameter("@PlanContent", SqlDbType.NVarChar,150),
					new SqlParameter("@IsRemind", SqlDbType.Bit,1),
					new SqlParameter("@RemindTime", SqlDbType.DateTime),
					new SqlParameter("@RemindInterval", SqlDbType.Int,4),
					new SqlParameter("@IntervalUnit", SqlDbType.Int,4),
					new SqlParameter("@VisitCustomerId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@IsVisit", SqlDbType.Int,4),
					new SqlParameter("@LastRemindTime", SqlDbType.DateTime),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.Release;
			parameters[4].Value = model.CreateTime;
			parameters[5].Value = model.Creater;
			parameters[6].Value = model.Modifier;
			parameters[7].Value = model.UpdateTime;
			parameters[8].Value = model.VisitTime;
			parameters[9].Value = model.PlanContent;
			parameters[10].Value = model.IsRemind;
			parameters[11].Value = model.RemindTime;
			parameters[12].Value = model.RemindInterval;
			parameters[13].Value = model.IntervalUnit;
			parameters[14].Value = model.VisitCustomerId;
			parameters[15].Value = model.IsVisit;
			parameters[16].Value = model.LastRemindTime;
			parameters[17].Value = model.QuarazoDataId;
			// Returns false both when no row has the given Id and on error.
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
			// Forwards with a null transaction to the three-argument overload.
			return Update(setAttSql,where,null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
		    try{
				StringBuilder strSql = new StringBuilder();
				// Both strings are placed into the statement as given. For example, setAttSql
				// "IsVisit=1" and where "Id=5" give "UPDATE VisitPlan  SET IsVisit=1 WHERE Id=5".
				// Unlike GetList, an empty where is not dropped: it leaves nothing after WHERE,
				// the statement fails, and the catch returns false.
				strSql.AppendFormat(@"UPDATE VisitPlan  SET {0} WHERE {1}",setAttSql,where);
				
				// No parameters are passed, so every value must already be inside setAttSql and
				// where; the result is true when one or more rows changed.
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
			// Forwards with a null transaction to the overload below.
			return Delete(Id,null);
		}
		
		/// <summary>
		/// 带事务的删除操作
		/// </summary>
		public virtual bool Delete(long Id,SqlTransaction tran)
		{
		    try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from VisitPlan ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// Returns false both when no row had that Id and on error.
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
			// Forwards with a null transaction to the overload below.
			return DeleteList(ids,null);
		}
		/// <summary>
		/// 带事务的删除方法
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
		    try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from VisitPlan ");
			// ids is a comma-separated list placed inside the parentheses as given; "3,7,9" yields
			// "where ID in (3,7,9)". An empty string yields "in ()", which fails and returns false
			// through the catch.
			strSql.Append(" where ID in ("+ids+")  ");
			// Returns true if any listed row was deleted, even when some of the ids matched
			// nothing.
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
			// Forwards with a null transaction to the overload below.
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
				strSql.Append("delete from VisitPlan ");
				// where is formatted in as given; an empty string leaves a bare where, which fails
				// and returns 0.
				strSql.Append(string.Format(@" where {0} ", where));

				// Returns the affected-row count directly, so 0 means either no match or an
				// exception.
				return ExecuteSqlTran(tran,strSql.ToString());
				
			  }catch(Exception  e) {
                   BraveRel.Comm.ExceptionHandler.HandleException(e);
                   return 0;
             }
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.VisitPlan GetModel(long Id)
		{
		    try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append("  from VisitPlan ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// The model is built before the query but is returned only when a row comes back;
			// otherwise the method returns null.
			BraveRel.Model.VisitPlan model=new BraveRel.Model.VisitPlan();
			DataSet ds=Query(strSql.ToString(),parameters);
			// Only the first row of the first table is read.
			if(ds.Tables[0].Rows.Count>0)
			{
				// Each column goes through ToString, and a DBNull gives an empty string. The check
				// therefore leaves the model's default value in place for NULL columns.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString()!="")
				{
					model.QuarazoDataId= Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
				{
					model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["VisitTime"].ToString()!="")
				{
					// The DateTime is converted to text and parsed back under the current culture;
					// the default text form has no fractional seconds, so any milliseconds are not
					// carried over.
					model.VisitTime=DateTime.Parse(ds.Tables[0].Rows[0]["VisitTime"].ToString());
				}
				// PlanContent is read without the empty check, so a NULL becomes an empty string
				// rather than null.
				model.PlanContent=ds.Tables[0].Rows[0]["PlanContent"].ToString();
				if(ds.Tables[0].Rows[0]["IsRemind"].ToString()!="")
				{
					// A bit column reads back as a bool whose ToString is "True", which lowercases
					// to "true"; "1" covers a numeric form, and any other non-empty text sets
					// false.
					if((ds.Tables[0].Rows[0]["IsRemind"].ToString()=="1") || (ds.Tables[0].Rows[0]["IsRemind"].ToString().ToLower()=="true"))
					{
						model.IsRemind=true;
					}
					else
					{
						model.IsRemind=false;
					}
				}
				if(ds.Tables[0].Rows[0]["RemindTime"].ToString()!="")
				{
					model.RemindTime=DateTime.Parse(ds.Tables[0].Rows[0]["RemindTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["RemindInterval"].ToString()!="")
				{
					model.RemindInterval=int.Parse(ds.Tables[0].Rows[0]["RemindInterval"].ToString());
				}
				if(ds.Tables[0].Rows[0]["IntervalUnit"].ToString()!="")
				{
					model.IntervalUnit=int.Parse(ds.Tables[0].Rows[0]["IntervalUnit"].ToString());
				}
				if(ds.Tables[0].Rows[0]["VisitCustomerId"].ToString()!="")
				{
					model.VisitCustomerId= Guid.Parse(ds.Tables[0].Rows[0]["VisitCustomerId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
				{
					model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["LastRemindTime"].ToString()!="")
				{
					model.LastRemindTime=DateTime.Parse(ds.Tables[0].Rows[0]["LastRemindTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Creater"].ToString()!="")
				{
					model.Creater= Guid.Parse(ds.Tables[0].Rows[0]["Creater"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Modifier"].ToString()!="")
				{
					model.Modifier= Guid.Parse(ds.Tables[0].Rows[0]["Modifier"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
				{
					// Follows the same rule as IsRemind: "1" or any casing of "true" gives true.
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
						model.Release=true;
					}
					else
					{
						model.Release=false;
					}
				}
				if(ds.Tables[0].Rows[0]["IsVisit"].ToString()!="")
				{
					// IsVisit is read as an int, not a bit, so it is parsed as a number.
					model.IsVisit=int.Parse(ds.Tables[0].Rows[0]["IsVisit"].ToString());
				}

				return model;
			}
			else
			{
				return null;
			}
			  }catch(Exception  e) {
                   // A parse failure on any column also lands here, so the caller gets null just
                   // as for a missing Id.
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
			strSql.Append(" FROM VisitPlan ");
			// A null strWhere throws at Trim and returns null through the catch; whitespace only
			// returns every row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Only the first result table of the DataSet is returned.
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
			// A top of zero or less omits TOP and returns all matching rows; top 10 gives "select
			// top 10".
			if(top>0)
			{
				strSql.Append(" top "+top);
			}
			// fileNames is the column list placed as given, for example "*" or "Id,VisitTime".
			strSql.Append(" "+ fileNames + " FROM  VisitPlan ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// order by is always appended, so orderBy must be a non-empty sort expression or the
			// statement fails and null is returned.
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
            try
            {
                // The table and the "*" column list are fixed here; paging and the total count
                // come from the inherited GetListByPager.
                return GetListByPager("VisitPlan", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
                // Counts is an out parameter and must be assigned on every path, so a failure
                // reports 0 alongside a null table.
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
                // Works the same as the previous overload, except that fldName supplies the column
                // list instead of "*".
                return GetListByPager("VisitPlan", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
