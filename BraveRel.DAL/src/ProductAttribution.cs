/*
 * Gives create, read, update and delete access to the ProductAttribution table, whose rows hold a
 * bigint Id, a ProductId and an AttributionId, mapping them to BraveRel.Model.ProductAttribution
 * objects. SQL text is built here and executed through the BaseDal helpers Exists, ExecuteSqlTran,
 * Query and GetListByPager. Writes have a short overload that forwards a null transaction and a
 * long one that accepts a SqlTransaction, so one transaction can cover several calls. Values taken
 * from a model or an Id are bound as BigInt parameters, while where, set, ids, field and order-by
 * strings are concatenated into the statement unchanged. Each method handles its own exceptions
 * through ExceptionHandler.HandleException and returns false, 0 or null in their place.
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
    /// All public methods are virtual, so any one query can be overridden in a subclass.
    /// </summary>
    public class ProductAttribution : BaseDal
    {
        #region  BasicMethod

        /// <summary>
        /// The default constructor passes null to the BaseDal constructor, and the other
        /// constructor forwards the given database name.
        /// </summary>
        public ProductAttribution()
            : base(null)
        {
        }

        public ProductAttribution(string dbname) : base(dbname)
        {

        }

        /// <summary>
        /// This counts rows whose Id matches and passes the optional transaction to the base
        /// Exists. false is returned both when no row matches and when an exception was handled.
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ProductAttribution");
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
                strSql.Append("select count(1) from ProductAttribution");

                // A blank where counts the whole table. A null where throws on Trim and ends in
                // the catch with false. The where text is a predicate without the keyword, such as
                // "ProductId = 20".
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                // The base overload used here takes no transaction, so this count runs outside any
                // caller transaction.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        public virtual bool Add(BraveRel.Model.ProductAttribution model)
        {
            return Add(model, null);
        }

        public virtual bool Add(BraveRel.Model.ProductAttribution model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProductAttribution(");
                // All three columns, including the key, come from the model, so the caller must
                // assign a unique Id. The column order must match the parameter array below, which
                // is filled by index.
                strSql.Append("Id,ProductId,AttributionId");
                strSql.Append(") values (");
                strSql.Append("@Id,@ProductId,@AttributionId");
                strSql.Append(") ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@AttributionId", SqlDbType.BigInt,8)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ProductId;
                parameters[2].Value = model.AttributionId;

                // The result is true when at least one row is inserted. A duplicate Id or another
                // SQL error throws into the catch and returns false.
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

        public virtual bool Update(BraveRel.Model.ProductAttribution model)
        {
            return Update(model, null);
        }

        public virtual bool Update(BraveRel.Model.ProductAttribution model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ProductAttribution set ");
                // The row is found by Id, and ProductId and AttributionId are rewritten from the
                // model. If no row has model.Id, nothing changes and the method returns false.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" AttributionId = @AttributionId  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@AttributionId", SqlDbType.BigInt,8)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ProductId;
                parameters[2].Value = model.AttributionId;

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
                // setAttSql supplies the SET body, for example "AttributionId = 3", and where the
                // predicate without its keyword. Both are inserted as written. The WHERE keyword
                // is always present, so where must not be empty.
                string strSql = String.Format("UPDATE ProductAttribution  SET {0} WHERE {1}", setAttSql, where);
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
                strSql.Append("delete from ProductAttribution ");
                // At most the one row keyed by Id is deleted. A missing Id gives false without an
                // exception.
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
                strSql.Append("delete from ProductAttribution ");
                // ids is a comma-separated list of numeric Ids: "2,5,11" builds "where ID in
                // (2,5,11)". The result is true if any listed row was deleted. An empty ids
                // produces "in ()", which the server rejects, so the catch returns false.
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
        /// This returns the number of rows ExecuteSqlTran reports as deleted, rather than a bool.
        /// After a handled exception it returns 0, the same value as "no rows matched".
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductAttribution ");
                strSql.Append(String.Format(" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return 0;
            }
        }


        public virtual BraveRel.Model.ProductAttribution GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ProductId, AttributionId  ");
                strSql.Append("  from ProductAttribution ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.ProductAttribution model = new BraveRel.Model.ProductAttribution();
                // The lookup runs through Query without a transaction, and only the first row of
                // the first table is read.
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString yields an empty string, so a column is parsed only when it
                    // holds a value. Otherwise the property keeps the default of the new model.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["AttributionId"].ToString() != "")
                    {
                        model.AttributionId = long.Parse(ds.Tables[0].Rows[0]["AttributionId"].ToString());
                    }
                    return model;
                }
                else
                {
                    // null means no row with this Id. The catch below also returns null, so the
                    // two cases look the same to a caller.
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
                strSql.Append(" FROM ProductAttribution ");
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
                if (top > 0)
                {
                    // This branch only runs for a positive top; 0 or less returns all matching
                    // rows. For example, top 3 with fileNames "ProductId" builds "select  top 3
                    // ProductId FROM  ProductAttribution ".
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ProductAttribution ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                // The order by clause is always appended, so orderBy must name at least one
                // column, such as "Id desc".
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
                // Paging, the total count and ordering are done by the base GetListByPager over
                // all columns. The catch sets Counts to 0, so the out parameter is assigned even
                // on failure.
                return GetListByPager("ProductAttribution", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// This works like the overload above, but fldName chooses the columns returned instead of
        /// "*".
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("ProductAttribution", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
