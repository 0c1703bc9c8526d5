/*
 * Maps rows of the ProductAllPushCustomer table (Id, QuarazoDataId, PushCustomerId, CustomerCount,
 * pushCustomerCount, PushState and CreateTime) to and from BraveRel.Model.ProductAllPushCustomer
 * objects. The SQL is run through the BaseDal helpers Exists, ExecuteSqlTran, Query and
 * GetListByPager. Writes come in pairs: the shorter overload forwards a null transaction, and the
 * longer one accepts a SqlTransaction so callers can group several writes. Model values are bound
 * as typed parameters, while where clauses, set lists, id lists, field lists and order-by text are
 * joined into the SQL as given. No exception leaves a method: each one is passed to
 * ExceptionHandler.HandleException, and the method returns false, 0 or null.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// Every public method is virtual, so a subclass can replace one query while inheriting the
    /// rest.
    /// </summary>
    public class ProductAllPushCustomer : BaseDal
    {
        #region  BasicMethod

        /// <summary>
        /// The default constructor passes null to the BaseDal constructor, while the second
        /// constructor forwards a chosen database name.
        /// </summary>
        public ProductAllPushCustomer()
            : base(null)
        {
        }

        public ProductAllPushCustomer(string dbname) : base(dbname)
        {
        }

        /// <summary>
        /// This counts rows with the given Id and passes the optional transaction through to the
        /// base Exists. A false result covers both a missing row and a handled exception.
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ProductAllPushCustomer");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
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
                strSql.Append("select count(1) from ProductAllPushCustomer");

                // A whitespace-only where counts the whole table. A null where throws on Trim, is
                // caught and yields false. The where text is a predicate without the keyword, for
                // example "PushState = 1".
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                // This calls the base Exists overload that takes no transaction, so the count
                // never joins a caller's transaction.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        public virtual bool Add(BraveRel.Model.ProductAllPushCustomer model)
        {
            return Add(model, null);
        }

        public virtual bool Add(BraveRel.Model.ProductAllPushCustomer model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProductAllPushCustomer(");
                // Id comes from the model rather than the database, so it must be set before the
                // insert. The column list and the values list must stay in the same order, because
                // the parameters are matched to them by name and filled by array index below.
                strSql.Append("Id,QuarazoDataId,PushCustomerId,CustomerCount,pushCustomerCount,PushState,CreateTime");
                strSql.Append(") values (");
                strSql.Append("@Id,@QuarazoDataId,@PushCustomerId,@CustomerCount,@pushCustomerCount,@PushState,@CreateTime");
                strSql.Append(") ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PushCustomerId", SqlDbType.NVarChar,-1),
					new SqlParameter("@CustomerCount", SqlDbType.Int,4),
					new SqlParameter("@pushCustomerCount", SqlDbType.Int,4),
					new SqlParameter("@PushState", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.QuarazoDataId;
                parameters[2].Value = model.PushCustomerId;
                parameters[3].Value = model.CustomerCount;
                parameters[4].Value = model.pushCustomerCount;
                parameters[5].Value = model.PushState;
                parameters[6].Value = model.CreateTime;

                // The result is true once at least one row is inserted. A duplicate Id or an
                // unconvertible value throws into the catch and returns false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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

        public virtual bool Update(BraveRel.Model.ProductAllPushCustomer model)
        {
            return Update(model, null);
        }

        public virtual bool Update(BraveRel.Model.ProductAllPushCustomer model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ProductAllPushCustomer set ");
                // The row is located by Id, and QuarazoDataId, PushCustomerId, CustomerCount,
                // pushCustomerCount and PushState are overwritten. CreateTime is in neither the
                // SET list nor the parameters, so the value written at insert is kept.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" PushCustomerId = @PushCustomerId , ");
                strSql.Append(" CustomerCount = @CustomerCount , ");
                strSql.Append(" pushCustomerCount = @pushCustomerCount , ");
                strSql.Append(" PushState = @PushState  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PushCustomerId", SqlDbType.NVarChar,-1),
					new SqlParameter("@CustomerCount", SqlDbType.Int,4),
					new SqlParameter("@pushCustomerCount", SqlDbType.Int,4),
					new SqlParameter("@PushState", SqlDbType.Int,4)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.QuarazoDataId;
                parameters[2].Value = model.PushCustomerId;
                parameters[3].Value = model.CustomerCount;
                parameters[4].Value = model.pushCustomerCount;
                parameters[5].Value = model.PushState;

                // The result is false when no row has model.Id, and also when the statement
                // throws.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                // setAttSql is the SET body, for example "PushState = 2, pushCustomerCount = 10",
                // and where is the predicate without the keyword. Both are inserted verbatim. The
                // WHERE keyword is always written, so where must not be empty.
                string strSql = String.Format("UPDATE ProductAllPushCustomer  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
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

        public virtual bool Delete(long Id)
        {
            return Delete(Id, null);
        }

        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductAllPushCustomer ");
                // At most the one row keyed by Id is removed. An Id that is not present yields
                // false rather than an exception.
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                strSql.Append("delete from ProductAllPushCustomer ");
                // ids is a comma-separated list such as "4,8,15", which builds "where ID in
                // (4,8,15)". The result is true if any listed row was deleted. An empty ids gives
                // "in ()", which the server rejects, so the catch returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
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

        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// Unlike the bool-returning deletes, this returns the affected-row count from
        /// ExecuteSqlTran, or 0 after a handled exception. A zero result does not say which of the
        /// two happened.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductAllPushCustomer ");
                strSql.Append(String.Format(" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return 0;
            }
        }

        public virtual BraveRel.Model.ProductAllPushCustomer GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, QuarazoDataId, PushCustomerId, CustomerCount, pushCustomerCount, PushState, CreateTime  ");
                strSql.Append("  from ProductAllPushCustomer ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.ProductAllPushCustomer model = new BraveRel.Model.ProductAllPushCustomer();
                // The single-row query runs through Query without a transaction, and only the
                // first row of the first table is read.
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString returns an empty string, so each nullable column is parsed
                    // only when it holds a value. Otherwise the property keeps the default of the
                    // new model.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
                    }
                    // PushCustomerId is copied as text without the empty check, so a NULL column
                    // becomes an empty string on the model rather than null.
                    model.PushCustomerId = ds.Tables[0].Rows[0]["PushCustomerId"].ToString();
                    if (ds.Tables[0].Rows[0]["CustomerCount"].ToString() != "")
                    {
                        model.CustomerCount = int.Parse(ds.Tables[0].Rows[0]["CustomerCount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["pushCustomerCount"].ToString() != "")
                    {
                        model.pushCustomerCount = int.Parse(ds.Tables[0].Rows[0]["pushCustomerCount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PushState"].ToString() != "")
                    {
                        model.PushState = int.Parse(ds.Tables[0].Rows[0]["PushState"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    return model;
                }
                else
                {
                    // null means no row with this Id. The catch below also returns null after
                    // handling an exception.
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
                strSql.Append(" FROM ProductAllPushCustomer ");
                // A blank strWhere returns every row. The first table of the DataSet from Query is
                // returned.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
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
                // A top of 0 or less drops the TOP clause. For example, top 5 with fileNames "Id,
                // PushState" builds "select  top 5 Id, PushState FROM  ProductAllPushCustomer ".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ProductAllPushCustomer ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                // The order by clause is always appended, so orderBy must name at least one
                // column, for example "CreateTime desc".
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
        }

        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging, the total row count and ordering are handled by the base GetListByPager
                // over all columns. Counts is set to 0 in the catch, so the out parameter is
                // assigned on every path.
                return GetListByPager("ProductAllPushCustomer", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// This works like the overload above, but fldName chooses the returned columns instead of
        /// "*".
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("ProductAllPushCustomer", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }

        #endregion  BasicMethod


       
    }
}
