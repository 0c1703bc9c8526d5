/*
 * Maps rows of the Product_ProductLabel table (a Guid Id plus a ProductId and a ProductLabelId) to
 * and from the model class of the same name. Each method builds SQL text and hands it to inherited
 * BaseDal helpers: Exists, ExecuteSqlTran, Query or GetListByPager. Keyed operations bind the Id
 * as a typed parameter. Filter, column, ordering and id-list arguments are spliced into the SQL
 * text as given, so callers must pass valid SQL fragments. Each write has an overload taking a
 * SqlTransaction that is passed straight through; the overload without one passes null. Every data
 * path catches exceptions, reports them to ExceptionHandler and returns false, 0 or null, so such
 * a result can mean either no matching row or an error.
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
    /// Data-access class for Product_ProductLabel with no fields of its own, so each call builds
    /// its SQL from scratch and all execution goes through inherited members.
    /// </summary>
    public class Product_ProductLabel : BaseDal
    {
        /// <summary>
        /// Passes null to the base constructor where the other constructor forwards the caller's
        /// dbname; how either value is used is decided in the base class.
        /// </summary>
        public Product_ProductLabel() : base(null) { }

        public Product_ProductLabel(string dbname) :base(dbname)
        { 
        }

        #region Instance
        /// <summary>
        /// Counts rows whose Id equals the given Guid and lets the transaction-aware base Exists
        /// decide the result from that count; tran defaults to null, so the check can run with or
        /// without a caller's transaction.
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from Product_ProductLabel");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                // The Guid is bound as a UniqueIdentifier parameter rather than written into the
                // text, so it needs no quoting.
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception e)
            {
                // Any failure, database errors included, is reported through ExceptionHandler and
                // reaches the caller only as false, the same value as a missing row.
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// Counts rows matching a raw SQL condition placed verbatim after the where keyword; a
        /// blank or all-space string checks the whole table, and a null one throws at Trim, which
        /// the catch turns into false.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from Product_ProductLabel");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                return Exists(strSql.ToString(), null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// Delegates with a null transaction, so the insert runs through the same code as a
        /// transactional one.
        /// </summary>
        public virtual bool Add(BraveRel.Model.Product_ProductLabel model)
        {
            return Add(model, null);
        }

        /// <summary>
        /// Inserts one row with all three columns taken from the model, Id included, so the key
        /// must already be set on the model. Returns true only when ExecuteSqlTran reports at least
        /// one affected row.
        /// </summary>
        public virtual bool Add(BraveRel.Model.Product_ProductLabel model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into Product_ProductLabel(");
                strSql.Append("Id,ProductId,ProductLabelId");
                strSql.Append(") values (");
                strSql.Append("@Id,@ProductId,@ProductLabelId");
                strSql.Append(") ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductLabelId", SqlDbType.BigInt,8)			};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ProductId;
                parameters[2].Value = model.ProductLabelId;

                // A count of 0 or less, for example when nothing was written, maps to false.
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

        public virtual bool Update(BraveRel.Model.Product_ProductLabel model)
        {
            return Update(model, null);
        }

        public virtual bool Update(BraveRel.Model.Product_ProductLabel model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update Product_ProductLabel set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" ProductLabelId = @ProductLabelId  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductLabelId", SqlDbType.BigInt,8)			};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ProductId;
                parameters[2].Value = model.ProductLabelId;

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

        /// <summary>
        /// Builds UPDATE Product_ProductLabel SET {setAttSql} WHERE {where} with both fragments
        /// inserted as-is; for example setAttSql "ProductLabelId = 5" and where "ProductId = 9"
        /// relabel every row of product 9. True means at least one row changed.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                string SqlText = string.Format("UPDATE Product_ProductLabel  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, SqlText) > 0)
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
        /// Removes the single row with the given Guid Id; false when nothing matched or the
        /// statement failed.
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Product_ProductLabel ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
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

        /// <summary>
        /// Deletes every row whose Id appears in ids, a comma-separated list placed inside in ( ...
        /// ) unchanged; because Id is a uniqueidentifier, each element has to be a quoted Guid
        /// literal. True when at least one row was removed.
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Product_ProductLabel ");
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
                strSql.Append("delete from Product_ProductLabel ");
                // The condition follows the where keyword unchanged, so an empty where produces
                // invalid SQL rather than a delete of every row.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the affected-row count directly, unlike the bool-returning deletes, so
                // callers can see how many rows went; 0 covers both no match and a caught
                // exception.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return 0;
            }
        }

        /// <summary>
        /// Reads the row with the given Id into a new model, or returns null when no row matches or
        /// the query fails.
        /// </summary>
        public virtual BraveRel.Model.Product_ProductLabel GetModel(Guid Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ProductId, ProductLabelId  ");
                strSql.Append("  from Product_ProductLabel ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                BraveRel.Model.Product_ProductLabel model = new BraveRel.Model.Product_ProductLabel();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read, since Id is the lookup key.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A database NULL becomes an empty string through DBNull.ToString, so each
                    // column is parsed only when non-empty; otherwise the model keeps its initial
                    // value.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        // Guid.Parse reads the text form of the uniqueidentifier column; the two
                        // ids below are parsed as long, matching their bigint parameters.
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductLabelId"].ToString() != "")
                    {
                        model.ProductLabelId = long.Parse(ds.Tables[0].Rows[0]["ProductLabelId"].ToString());
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// Returns every column of the rows matching the raw condition, or the whole table when
        /// strWhere is blank; null on failure.
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM Product_ProductLabel ");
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

        /// <summary>
        /// Selects the columns in fileNames, a comma-separated SQL column list, capped at top rows
        /// when top is positive. For example top 10, fileNames "Id,ProductId", strWhere "" and
        /// orderBy "ProductId" give select top 10 Id,ProductId FROM Product_ProductLabel order by
        /// ProductId.
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // Zero or a negative top leaves out the TOP clause and returns all matching rows.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  Product_ProductLabel ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order by clause is always appended, so orderBy must name at least one
                // column.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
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
                // Hands paging over all columns to the inherited GetListByPager, which also
                // supplies Counts.
                return GetListByPager("Product_ProductLabel", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // Counts is an out parameter and must be assigned on every path, so the failure
                // path sets it to 0 along with the null table.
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
                // Same paging call as the overload above, but with the caller's column list
                // fldName in place of *.
                return GetListByPager("Product_ProductLabel", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }
        #endregion  Instance
    }
}
