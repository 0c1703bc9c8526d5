/*
 * Stores and reads OperationLog rows in SQL Server through BaseDal helpers, with insert, update,
 * delete, existence checks, single-row loads and list or paged queries. Every database call goes
 * through NewBaseDal, which builds a new BaseDal each time it is read, so no connection object or
 * other state is kept between calls. Methods that take a SqlTransaction hand it on to
 * ExecuteSqlTran or Exists, and their short overloads pass null instead. Each method that talks to
 * the database catches every exception, passes it to ExceptionHandler.HandleException and returns
 * false, null or 0, so a caller cannot tell a failure from an empty result by the return value
 * alone. Methods taking where, ids, fileNames or orderBy text splice it into the SQL as written,
 * while the Guid and model overloads send values as SqlParameters.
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
    /// The base constructor gets null, and none of the methods here use base behaviour directly;
    /// all their queries go through NewBaseDal.
    /// </summary>
    public class OperationLog : BaseDal
    {
        public OperationLog() : base(null) { }

        /// <summary>
        /// Builds a new BaseDal from a fixed string on every access, so two uses within one method
        /// work with two separate instances.
        /// </summary>
        private BaseDal NewBaseDal
        {
            get { return new BaseDal("WelleLixDB_Sys"); }
        }

        #region Instance
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // count(1) with an Id filter gives 0 or 1 when Id is unique; BaseDal.Exists turns
                // that count into the bool returned here.
                strSql.Append("select count(1) from OperationLog");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from OperationLog");
                // A blank or whitespace-only where counts every row in the table; a null where
                // throws on Trim, and the catch then returns false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                // This overload has no transaction argument, so the check always runs outside any
                // caller's transaction.
                return NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        public virtual bool Add(BraveRel.Model.OperationLog model)
        {
            // Passes null as the transaction.
            return Add(model, null);
        }

        public virtual bool Add(BraveRel.Model.OperationLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into OperationLog(");
                strSql.Append("Id,AccountId,AccountName,ManufacturersId,ManufacturersName,Position,Action,ActionName,Type,Message,CreateTime");
                strSql.Append(") values (");
                // The eleven @names follow the column list one for one, and parameters[0..10]
                // below follow the same order, so a column added here needs a matching entry in
                // all three places.
                strSql.Append("@Id,@AccountId,@AccountName,@ManufacturersId,@ManufacturersName,@Position,@Action,@ActionName,@Type,@Message,@CreateTime");
                strSql.Append(") ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AccountId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AccountName", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersName", SqlDbType.VarChar,200),
					new SqlParameter("@Position", SqlDbType.VarChar,1024),
					new SqlParameter("@Action", SqlDbType.VarChar,50),
					new SqlParameter("@ActionName", SqlDbType.VarChar,100),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Message", SqlDbType.VarChar,-1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)			};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.AccountId;
                // AccountName is the only value replaced by an empty string when null; every other
                // property is passed as it is.
                parameters[2].Value = model.AccountName == null ? "" : model.AccountName;
                parameters[3].Value = model.ManufacturersId;
                parameters[4].Value = model.ManufacturersName;
                parameters[5].Value = model.Position;
                parameters[6].Value = model.Action;
                parameters[7].Value = model.ActionName;
                parameters[8].Value = model.Type;
                parameters[9].Value = model.Message;
                parameters[10].Value = model.CreateTime;

                // A result from ExecuteSqlTran greater than zero counts as success; zero or less
                // gives false without raising.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        public virtual bool Update(BraveRel.Model.OperationLog model)
        {
            return Update(model, null);
        }

        public virtual bool Update(BraveRel.Model.OperationLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Id is set to its own value, and CreateTime is not in the SET list, so an update
                // leaves the stored creation time as it was.
                strSql.Append("update OperationLog set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" AccountId = @AccountId , ");
                strSql.Append(" AccountName = @AccountName , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" ManufacturersName = @ManufacturersName , ");
                strSql.Append(" Position = @Position , ");
                strSql.Append(" Action = @Action , ");
                strSql.Append(" ActionName = @ActionName , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" Message = @Message  ");
                strSql.Append(" where ");
                // Matches on the model's Id, so if no row has that Id nothing changes and the
                // method returns false.
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AccountId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AccountName", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersName", SqlDbType.VarChar,200),
					new SqlParameter("@Position", SqlDbType.VarChar,1024),
					new SqlParameter("@Action", SqlDbType.VarChar,50),
					new SqlParameter("@ActionName", SqlDbType.VarChar,100),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Message", SqlDbType.VarChar,-1)			};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.AccountId;
                // Unlike Add, a null AccountName is not replaced here before being sent.
                parameters[2].Value = model.AccountName;
                parameters[3].Value = model.ManufacturersId;
                parameters[4].Value = model.ManufacturersName;
                parameters[5].Value = model.Position;
                parameters[6].Value = model.Action;
                parameters[7].Value = model.ActionName;
                parameters[8].Value = model.Type;
                parameters[9].Value = model.Message;

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both pieces of text are placed into the statement as written; for example
                // setAttSql "Type = 2" and where "AccountId = '...'" give UPDATE OperationLog SET
                // Type = 2 WHERE AccountId = '...'.
                string SqlText = string.Format("UPDATE OperationLog  SET {0} WHERE {1}", setAttSql, where);
                if (NewBaseDal.ExecuteSqlTran(tran, SqlText) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        public virtual bool Delete(Guid Id)
        {
            return Delete(Id, null);
        }

        /// <summary>
        /// Deletes at most the row with the given Id; false means either no matching row or an
        /// exception handled below.
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from OperationLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from OperationLog ");
                // ids goes between the parentheses as written, so it has to be a comma-separated
                // list of SQL literals, such as quoted Guid strings; an empty string leaves "in
                // ()" and the catch returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from OperationLog ");
                // The where text is always used as the filter; a blank value leaves a bare WHERE
                // and the statement fails, which the catch turns into 0.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the value from ExecuteSqlTran rather than a bool, so callers can see how
                // many rows it reports.
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return 0;
            }
        }

        public virtual BraveRel.Model.OperationLog GetModel(Guid Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, AccountId, AccountName, ManufacturersId, ManufacturersName, Position, Action, ActionName, Type, Message, CreateTime  ");
                strSql.Append("  from OperationLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                BraveRel.Model.OperationLog model = new BraveRel.Model.OperationLog();
                // Query runs without a transaction; the first table of the returned DataSet holds
                // the result, and only its first row is read.
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column comes back as DBNull, whose ToString is an empty string, so
                    // each guard skips parsing and leaves that property at the new model's default
                    // value.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["AccountId"].ToString() != "")
                    {
                        model.AccountId = Guid.Parse(ds.Tables[0].Rows[0]["AccountId"].ToString());
                    }
                    model.AccountName = ds.Tables[0].Rows[0]["AccountName"].ToString();
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    model.ManufacturersName = ds.Tables[0].Rows[0]["ManufacturersName"].ToString();
                    model.Position = ds.Tables[0].Rows[0]["Position"].ToString();
                    model.Action = ds.Tables[0].Rows[0]["Action"].ToString();
                    model.ActionName = ds.Tables[0].Rows[0]["ActionName"].ToString();
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    model.Message = ds.Tables[0].Rows[0]["Message"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // CreateTime goes through text, formatted and parsed with the current
                        // culture, before it reaches the model.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    return model;
                }
                else
                {
                    // No matching row gives null, the same value the catch returns when something
                    // fails.
                    return null;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
        }

        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM OperationLog ");
                // An empty strWhere returns the whole table with every column; a null strWhere
                // throws on Trim and the method returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
        }

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less adds no TOP clause, so every matching row is returned.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the select list as written, for example "Id, AccountName"; it has
                // to be a valid column list or "*".
                strSql.Append(" " + fileNames + " FROM  OperationLog ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always added, so orderBy must not be empty, or the query fails and
                // the catch returns null.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// 获取查询列表
        /// </summary>
        public new virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Counts is filled by GetListByPager, which receives the table name, "*" for all
                // columns, the filter, the sort, the page size and the page index.
                return NewBaseDal.GetListByPager("OperationLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // An out parameter must be assigned before the method returns, so the failure path
                // sets Counts to 0 next to the null table.
                Counts = 0;
                return null;
            }

        }

        /// <summary>
        /// 获取查询列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, except that the caller picks the columns through
                // fldName instead of getting every column.
                return NewBaseDal.GetListByPager("OperationLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // Set to 0 so the out parameter is assigned on the failure path.
                Counts = 0;
                return null;
            }
        }
        #endregion  Instance

    }
}
