/*
 * Maps rows of the AgencyCustomer table to and from BraveRel.Model.AgencyCustomer objects, running
 * all SQL through helpers inherited from BaseDal. Each row has a bigint Id, two GUID references
 * and a creation time. Most write methods come in pairs: the shorter one passes a null
 * SqlTransaction to the overload that builds the SQL, so callers can group writes by handing in
 * one transaction. Id-based methods bind typed parameters, while where clauses, id lists, column
 * lists and order-by text are pasted into the statement unchanged. The SQL-building methods catch
 * every exception, report it through ExceptionHandler.HandleException and return false, 0 or null
 * instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
	/// 数据访问类:AgencyCustomer
	/// </summary>
	public class AgencyCustomer:BaseDal
	{        
        /// <summary>
        /// Passes null as the database name to BaseDal, so the base class decides the connection;
        /// the overload below forwards a caller-chosen name instead.
        /// </summary>
        public AgencyCustomer():base(null)
        {}
	   public AgencyCustomer(string dbname):base(dbname){}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows whose Id matches and lets the base Exists turn that count into the
			// result; tran is passed through as given, null when omitted.
			try
			{
					StringBuilder strSql=new StringBuilder();
					strSql.Append("select count(1) from AgencyCustomer");
					strSql.Append(" where ");
					strSql.Append(" Id = @Id  ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
			}
					catch(Exception Exp)
			{
			     // A failed query ends here as false, so false can mean either no matching row or
			     // an error that was only reported.
			     ExceptionHandler.HandleException(Exp);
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
					StringBuilder strSql=new StringBuilder();
					strSql.Append("select count(1) from AgencyCustomer");
					// A blank where counts the whole table unfiltered, and a null where makes Trim
					// throw, which the catch turns into false. Example: where "ManufacturersId is
					// not null" gives "select count(1) from AgencyCustomer where ManufacturersId
					// is not null".
					if(where.Trim()!="")
					{
						strSql.Append(" where "+where);
					}
			
			return Exists(strSql.ToString(), null);
			}
					catch(Exception Exp)
			{
			     ExceptionHandler.HandleException(Exp);
				return false;
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AgencyCustomer model)
		{
            return this.Add(model, null);
        }
        /// <summary>
        /// 在事务中增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.AgencyCustomer model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into AgencyCustomer(");
                // Id is written explicitly, so the caller must set model.Id before calling;
                // nothing in this method assigns it.
                strSql.Append("Id,ManufacturersId,CustomerId,CreateTime");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@CreateTime");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
                // The indexes must match the declaration order above: 0 Id, 1 ManufacturersId, 2
                // CustomerId, 3 CreateTime.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.CreateTime;

                int rows = this.ExecuteSqlTran(tran,strSql.ToString(), parameters);
                // One inserted row gives rows = 1 and true; 0 rows gives false, the same value a
                // caught exception produces.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Exp)
            {
                ExceptionHandler.HandleException(Exp);
                return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AgencyCustomer model)
		{
            return this.Update(model, null);
        }
        /// <summary>
        /// 在事务中更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.AgencyCustomer model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update AgencyCustomer set ");
                // Id is assigned its own value because the where clause matches on the same @Id,
                // so the key never changes. CreateTime is not in the set list, so the stored
                // creation time is kept.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;

                // rows = 0 means no record had model.Id and is reported as false.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Exp)
            {
                ExceptionHandler.HandleException(Exp);
                return false;
            }
		}
		/// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return this.Update(setAttSql, where, null);
        }
        /// <summary>
        /// 在事务中更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings go in verbatim. For example, setAttSql "CustomerId = NULL" with
                // where "Id = 7" gives "UPDATE AgencyCustomer  SET CustomerId = NULL WHERE Id =
                // 7". An empty where yields invalid SQL, which the catch turns into false.
                string strSql = string.Format("UPDATE AgencyCustomer  SET {0} WHERE {1}", setAttSql, where);
                int rows = ExecuteSqlTran(tran, strSql);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Exp)
            {
                ExceptionHandler.HandleException(Exp);
                return false;
            }
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(long Id)
        {
            return this.Delete(Id, null);
        }
        /// <summary>
        /// 在事务中删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AgencyCustomer ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // True when at least one row with this Id was removed, false when none matched or
                // the delete failed.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Exp)
            {
                ExceptionHandler.HandleException(Exp);
                return false;
            }
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
        public virtual bool DeleteList(string ids)
        {
            return this.DeleteList(ids, null);
        }
        /// <summary>
        /// 在事务中批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AgencyCustomer ");
                // ids must already be a comma-separated list of SQL literals; for example,
                // "3,8,12" gives "where ID in (3,8,12)". An empty string yields "in ()", which
                // fails and returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                int rows = ExecuteSqlTran(tran, strSql.ToString());
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Exp)
            {
                ExceptionHandler.HandleException(Exp);
                return false;
            }
        }
        /// <summary>
        /// ByWhere删除一条数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return this.DeleteByWhere(where, null);
        }
        /// <summary>
        /// 在事务中ByWhere删除一条数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AgencyCustomer ");
                // Unlike the bool methods, this one returns the affected row count, so 5 deleted
                // rows gives 5; 0 covers both nothing matched and a caught failure.
                strSql.Append(string.Format(@" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception Exp)
            {
                ExceptionHandler.HandleException(Exp);
                return 0;
            }
        }
        
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.AgencyCustomer GetModel(long Id)
		{
			try
			{
					StringBuilder strSql=new StringBuilder();
					strSql.Append("select Id, ManufacturersId, CustomerId, CreateTime  ");
					strSql.Append("  from AgencyCustomer ");
					strSql.Append(" where Id=@Id ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			BraveRel.Model.AgencyCustomer model=new BraveRel.Model.AgencyCustomer();
			DataSet ds=Query(strSql.ToString(),parameters);
			// Only the first row is read; with no rows the method returns null instead of the
			// empty model created above.
			if(ds.Tables[0].Rows.Count>0)
			{
												// DBNull.ToString() is an empty string, so null
												// columns are skipped and keep the model's default
												// values. A value that fails to parse throws, and
												// the catch returns null.
												if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
				{
					model.CustomerId= new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					// The date passes through its default string form, which drops fractions of a
					// second, so 12:30:45.678 comes back as 12:30:45.
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
																														return model;
			}
			else
			{
				return null;
			}
			}
					catch(Exception Exp)
			{
			    ExceptionHandler.HandleException(Exp);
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
					strSql.Append(" FROM AgencyCustomer ");
					// A blank strWhere returns every row and column of the table; a null one
					// throws in Trim and the method returns null.
					if(strWhere.Trim()!="")
					{
						strSql.Append(" where "+strWhere);
					}			
			return Query(strSql.ToString()).Tables[0];
			}
					catch(Exception Exp)
			{
			    ExceptionHandler.HandleException(Exp);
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
					StringBuilder strSql=new StringBuilder();
					strSql.Append("select ");
			        // top <= 0 omits TOP. For example, top 5, fileNames "Id, CustomerId", strWhere
			        // "" and orderBy "CreateTime desc" build "select  top 5 Id, CustomerId FROM
			        // AgencyCustomer  order by CreateTime desc".
			        if(top>0)
			        {
					strSql.Append(" top "+top.ToString());
			        }
                    strSql.Append(" " + fileNames + " FROM  AgencyCustomer ");
					if(strWhere.Trim()!="")
					{
						strSql.Append(" where "+strWhere);
					}
					// The order by clause is always appended, so orderBy must name at least one
					// column or the query fails and returns null.
					strSql.Append(" order by " + orderBy);
			return Query(strSql.ToString()).Tables[0];
			}
					catch(Exception Exp)
			{
			    ExceptionHandler.HandleException(Exp);
				return null;
			}
		}
				
		/// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
        {
			try
			{
			// Paging and the total row count come from the base GetListByPager over all columns;
			// Counts receives the total it reports.
			return this.GetListByPager("AgencyCustomer", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
					catch(Exception Exp)
			{
			    ExceptionHandler.HandleException(Exp);
				// An out parameter must be assigned on every return path, so the failure path sets
				// Counts to 0 alongside the null table.
				Counts = 0;
				return null;
			}
		}
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
        {
			try
			{
			// Same as the overload above, but only the columns listed in fldName are returned.
			return this.GetListByPager("AgencyCustomer", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
					catch(Exception Exp)
			{
			    ExceptionHandler.HandleException(Exp);
				Counts = 0;
				return null;
			}
		}
		#endregion  BasicMethod
    }
}
