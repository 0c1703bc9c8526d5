/*
 * Reads and writes rows of the DistributionMemberLog table as BraveRel.Model.DistributionMemberLog
 * objects, building SQL text and handing it to the query and execute helpers inherited from
 * BaseDal. Each write comes as a pair: a short overload that passes a null transaction, and a full
 * one that takes a SqlTransaction so a caller can group several writes in one transaction. Keyed
 * operations bind typed SqlParameter arrays, while the filter, column-list and ordering overloads
 * splice the caller's strings straight into the statement. The working overloads catch every
 * exception, pass it to Comm.ExceptionHandler.HandleException, and return false, 0 or null instead
 * of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:DistributionMemberLog
	/// </summary>
	public class DistributionMemberLog:BaseDal
	{
	     public DistributionMemberLog()
            : base()
        { }
           /// <summary>
           /// Passes dbname unchanged to the BaseDal constructor; the parameterless form above uses
           /// the base's default constructor.
           /// </summary>
           public DistributionMemberLog(string dbname)
            : base(dbname)
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            try
            {
                // Counts the rows whose Id matches, and the inherited Exists overload turns that
                // count into the result; tran defaults to null, so the method also works outside a
                // transaction.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DistributionMemberLog");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // A failed query reads as "not found", so callers cannot tell an error from a
                // missing row by the return value alone.
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append("select count(1) from DistributionMemberLog");
                // An empty or blank filter leaves out the where clause, so the count covers the
                // whole table; a null filter throws inside the try and is reported through the
                // handler, giving false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // No parameters are bound here, so any values must already be written into the
                // where text.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionMemberLog model)
		{
            // Passes a null transaction; the full overload below does the work.
            return Add(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionMemberLog model,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into DistributionMemberLog(");
                // The Id column is in the insert list, so the caller must set model.Id before the
                // call; this statement does not generate a key.
                strSql.Append("Id,NewValue,CreateTime,Creater,SortIndex,QuarazoDataId,DistributionId,LogType,LogName,OldName,OldValue,NewName");
                strSql.Append(") values (");
                strSql.Append("@Id,@NewValue,@CreateTime,@Creater,@SortIndex,@QuarazoDataId,@DistributionId,@LogType,@LogName,@OldName,@OldValue,@NewName");
                strSql.Append(") ");

                // Each parameter's position must match the index used in the assignments below:
                // parameters[5] is @QuarazoDataId, so it must receive model.QuarazoDataId.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@NewValue", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@SortIndex", SqlDbType.Int,4),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@DistributionId", SqlDbType.BigInt,8),
					new SqlParameter("@LogType", SqlDbType.Int,4),
					new SqlParameter("@LogName", SqlDbType.NVarChar,50),
					new SqlParameter("@OldName", SqlDbType.NVarChar,500),
					new SqlParameter("@OldValue", SqlDbType.VarChar,50),
					new SqlParameter("@NewName", SqlDbType.NVarChar,500)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.NewValue;
                parameters[2].Value = model.CreateTime;
                parameters[3].Value = model.Creater;
                parameters[4].Value = model.SortIndex;
                parameters[5].Value = model.QuarazoDataId;
                parameters[6].Value = model.DistributionId;
                parameters[7].Value = model.LogType;
                parameters[8].Value = model.LogName;
                parameters[9].Value = model.OldName;
                parameters[10].Value = model.OldValue;
                parameters[11].Value = model.NewName;

                // Success means at least one affected row; an execution that changes nothing
                // returns false just as a failure does.
                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.DistributionMemberLog model)
		{
            // Passes a null transaction to the full Update overload.
            return Update(model, null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionMemberLog model,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update DistributionMemberLog set ");
                // Id is both set and matched on the same @Id value, so the row's key never changes
                // through this method. CreateTime is absent from the SET list, so an update keeps
                // the stored creation time whatever model.CreateTime holds.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" NewValue = @NewValue , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" SortIndex = @SortIndex , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" DistributionId = @DistributionId , ");
                strSql.Append(" LogType = @LogType , ");
                strSql.Append(" LogName = @LogName , ");
                strSql.Append(" OldName = @OldName , ");
                strSql.Append(" OldValue = @OldValue , ");
                strSql.Append(" NewName = @NewName  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // Without @CreateTime the indices shift from those in Add after NewValue: Creater
                // is parameters[3] in Add but parameters[2] here, so edits must keep both lists
                // and both sets of assignments in step.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@NewValue", SqlDbType.VarChar,50),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@SortIndex", SqlDbType.Int,4),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@DistributionId", SqlDbType.BigInt,8),
					new SqlParameter("@LogType", SqlDbType.Int,4),
					new SqlParameter("@LogName", SqlDbType.NVarChar,50),
					new SqlParameter("@OldName", SqlDbType.NVarChar,500),
					new SqlParameter("@OldValue", SqlDbType.VarChar,50),
					new SqlParameter("@NewName", SqlDbType.NVarChar,500)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.NewValue;
                parameters[2].Value = model.Creater;
                parameters[3].Value = model.SortIndex;
                parameters[4].Value = model.QuarazoDataId;
                parameters[5].Value = model.DistributionId;
                parameters[6].Value = model.LogType;
                parameters[7].Value = model.LogName;
                parameters[8].Value = model.OldName;
                parameters[9].Value = model.OldValue;
                parameters[10].Value = model.NewName;

                // Returns false when no row has model.Id, because the update then affects zero
                // rows.
                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql ,string where)
        {
            // Passes a null transaction to the string-based Update.
            return Update(setAttSql, where,null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted as given; for example setAttSql "LogType=2" and
                // where "Id=5" give "UPDATE DistributionMemberLog  SET LogType=2 WHERE Id=5". A
                // where argument is required, since the WHERE keyword is always written.
                string strSql = string.Format( "UPDATE DistributionMemberLog  SET {0} WHERE {1}", setAttSql,where );

                // No parameters are bound, so values must be written into the fragments; the
                // result is true only if at least one row changed.
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
            // Passes a null transaction to the full Delete overload.
            return Delete(Id,null);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionMemberLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Returns false when no row has the given Id, as the delete then affects zero
                // rows.
                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
            // Passes a null transaction to the full DeleteList overload.
            return DeleteList(ids, null);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionMemberLog ");
                // ids is placed inside the IN list as given, so it must be a comma-separated list
                // of numeric keys: "3,7,9" gives "where ID in (3,7,9)". An empty string gives "in
                // ()", which SQL Server rejects, so the handler is called and false is returned.
                strSql.Append(" where ID in (" + ids + ")  ");
                // True when at least one listed row was removed; ids with no matching rows give
                // false.
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Passes a null transaction to the full DeleteByWhere overload.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionMemberLog ");
                // The where text is required; with no filter value the statement would end in a
                // bare where keyword.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the number of deleted rows, so 0 can mean either that nothing matched
                // or, from the catch below, that the statement failed.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.DistributionMemberLog GetModel(long Id)
		{
            try
            {
                // The select list names the twelve columns read back into the model below, so
                // adding a column means changing this list and the mapping together.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, NewValue, CreateTime, Creater, SortIndex, QuarazoDataId, DistributionId, LogType, LogName, OldName, OldValue, NewName  ");
                strSql.Append("  from DistributionMemberLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.DistributionMemberLog model = new BraveRel.Model.DistributionMemberLog();
                DataSet ds = Query(strSql.ToString(), parameters);
                // No matching row gives null rather than an empty model; an exception also gives
                // null.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A database NULL becomes an empty string through ToString, so each non-string
                    // column is parsed only when that text is non-empty and otherwise keeps the
                    // model's default value.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // String columns are copied through ToString, so a NULL in the database
                    // arrives as an empty string, not null.
                    model.NewValue = ds.Tables[0].Rows[0]["NewValue"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text produced by ToString, so the round trip
                        // depends on the current culture's date format.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["SortIndex"].ToString() != "")
                    {
                        model.SortIndex = int.Parse(ds.Tables[0].Rows[0]["SortIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["QuarazoDataId"].ToString() != "")
                    {
                        // The uniqueidentifier column's text form is turned back into a Guid
                        // through the Guid string constructor.
                        model.QuarazoDataId = new Guid(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DistributionId"].ToString() != "")
                    {
                        model.DistributionId = long.Parse(ds.Tables[0].Rows[0]["DistributionId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LogType"].ToString() != "")
                    {
                        model.LogType = int.Parse(ds.Tables[0].Rows[0]["LogType"].ToString());
                    }
                    model.LogName = ds.Tables[0].Rows[0]["LogName"].ToString();
                    model.OldName = ds.Tables[0].Rows[0]["OldName"].ToString();
                    model.OldValue = ds.Tables[0].Rows[0]["OldValue"].ToString();
                    model.NewName = ds.Tables[0].Rows[0]["NewName"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append(" FROM DistributionMemberLog ");
                // A blank filter returns every row of the table with all columns; a null filter
                // throws inside the try, which gives null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the returned DataSet is used, since the statement has a
                // single select.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
		}
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or below leaves out the TOP clause, so all matching rows come
                // back.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the column list and must not be empty: "Id,LogName" selects just
                // those two columns, while "*" selects all.
                strSql.Append(" " + fileNames + " FROM  DistributionMemberLog ");

                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order by clause is always written, so orderBy must be supplied; for example
                // top 10, fileNames "Id,LogName", strWhere "LogType=1" and orderBy "CreateTime
                // desc" give "select  top 10 Id,LogName FROM  DistributionMemberLog  where
                // LogType=1 order by CreateTime desc".
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
		{
		    try
            {
                // Hands paging to the inherited GetListByPager with this table's name and "*" for
                // every column; Counts is filled by that call.
                return GetListByPager("DistributionMemberLog", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned before returning, and the failed call may not
                // have set it, so the catch sets Counts to 0 together with the null result.
                Counts = 0;
                return null;
            }
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            try
            {
                // Same paging as above, but with the caller's column list fldName in place of "*".
                return GetListByPager("DistributionMemberLog",fldName, strWhere, orderBy, pageSize, pageIndex,out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // As in the other paged overload, Counts is set to 0 so the out parameter is
                // assigned on the failure path.
                Counts = 0;
                return null;
            }
        }

		#endregion  BasicMethod
	}
}
