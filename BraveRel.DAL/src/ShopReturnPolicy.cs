/*
 * Reads and writes rows of the ShopReturnPolicy table (Id, ShopId, Value, OrderIndex, Release)
 * through a BaseDal helper opened on the "SupplyDB" connection name. Each public method builds its
 * SQL and hands it to that helper. Single-row work uses typed SqlParameters, while filtered
 * queries splice the caller's clause text straight into the statement. Overloads without a
 * transaction forward null, so one code path serves both standalone and transactional calls.
 * Errors go to ExceptionHandler and come back as false, 0 or null, except in DeleteByWhere with a
 * transaction, which rethrows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// Derives from BaseDal but is built with a null name, and every method here runs its SQL
    /// through NewBaseDal rather than through its own inherited members.
    /// </summary>
    public class ShopReturnPolicy:BaseDal
    {
         /// <summary>
         /// Builds a fresh BaseDal on every read, so no helper or connection state is kept between
         /// calls; the only thing two calls can share is a transaction passed in as tran.
         /// </summary>
         public  BaseDal NewBaseDal
        { 
                 get
                 {
                     return new BaseDal("SupplyDB");
                 }
        }

        /// <summary>
        /// Null goes to the base constructor; the methods below do not depend on it, since they all
        /// use NewBaseDal.
        /// </summary>
        public ShopReturnPolicy() : base(null)
        {
        }

        #region BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(System.Int64 Id, SqlTransaction tran = null)
        {
            try
            {
                // Counts rows with the given Id. Passing tran to the helper lets the check run
                // inside the caller's open transaction; the default null runs it on its own.
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("select count(1) from ShopReturnPolicy");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                return NewBaseDal.Exists(tran, strSql.ToString(),parameters);
            }
            catch (Exception ex)
            {
                // Any error, such as an unreachable database, is reported and then read as "not
                // found", so this return cannot tell a missing row from a failed query.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("select count(1) from ShopReturnPolicy");
                // A blank where counts the whole table. A null where throws on Trim inside the try
                // and so returns false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where "+where);
                }

                return NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual   bool Add(BraveRel.Model.ShopReturnPolicy model)
        {
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据 带事务
        /// </summary>
        public virtual bool Add(BraveRel.Model.ShopReturnPolicy model, SqlTransaction tran)
        {
            try
            {
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                // Id is written from the model, so the caller supplies the key rather than the
                // insert generating one here. The column list and the values list must stay in the
                // same order.
                strSql.Append("insert into ShopReturnPolicy(");
                strSql.Append("Id,ShopId,Value,OrderIndex,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ShopId,@Value,@OrderIndex,@Release");
                strSql.Append(") ");
                // Each entry's position in this array is the index used in the assignments below,
                // so a new column must be added to the SQL, to this array and to the assignments
                // at matching indexes. Value is declared as NVarChar of size 100.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ShopId", SqlDbType.BigInt,8),
					new SqlParameter("@Value", SqlDbType.NVarChar,100),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ShopId;
                parameters[2].Value = model.Value;
                parameters[3].Value = model.OrderIndex;
                parameters[4].Value = model.Release;
                
                    // Only a helper result above zero counts as success; zero gives false, the
                    // same answer as an exception.
                    if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShopReturnPolicy model)
        {
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据 带事务
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShopReturnPolicy model, SqlTransaction tran)
        {
            try
            {
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("update ShopReturnPolicy set ");
                // Id is both set and used as the filter through the one @Id parameter, so the row
                // keeps its key. Only the row whose Id equals model.Id can change.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ShopId = @ShopId , ");
                strSql.Append(" Value = @Value , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ShopId", SqlDbType.BigInt,8),
					new SqlParameter("@Value", SqlDbType.NVarChar,100),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ShopId;
                parameters[2].Value = model.Value;
                parameters[3].Value = model.OrderIndex;
                parameters[4].Value = model.Release;
                
                    if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where   )
        {
            return Update(setAttSql, where,null);
        }

        /// <summary>
        /// 更新一条数据 带事务
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both texts go in verbatim, without SET or WHERE keywords of their own. For
                // example, setAttSql "Release = 0" and where "ShopId = 5" produce UPDATE
                // ShopReturnPolicy  SET Release = 0 WHERE ShopId = 5. An empty where leaves a bare
                // WHERE, which SQL Server rejects.
                var sql = string.Format("UPDATE ShopReturnPolicy  SET {0} WHERE {1}", setAttSql, where);
            
                if (NewBaseDal.ExecuteSqlTran(tran,sql) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Int64 Id)
        {
            return Delete(Id, null);
        }

        /// <summary>
        /// 删除一条数据 带事务
        /// </summary>
        public virtual bool Delete(System.Int64 Id, SqlTransaction tran)
        {
            try
            {
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("delete from ShopReturnPolicy ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                
                    // False covers both an Id that matched nothing and a delete that threw.
                    if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }

        /// <summary>
        /// 批量删除数据 带事务
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                // Accepts only a comma-separated list of integers, each with an optional minus
                // sign and surrounding spaces. For example, " 3, 7,-2 " passes, while "3;7", ""
                // and null (turned into "" first) return false before any SQL is built.
                if (!Regex.IsMatch(ids ?? "", @"^\s*-?\d+(\s*,\s*-?\d+)*\s*$"))
                {
                    return false;
                }
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("delete from ShopReturnPolicy ");
                // The list that passed the check is spliced in unchanged, so " 3, 7" becomes where
                // ID in ( 3, 7).
                strSql.Append(" where ID in ("+ids+")  ");

                if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString()) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 根据条件自定义删除数据
        /// </summary>
        public virtual int DeleteByWhere( string where )
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件自定义删除数据 带事务
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran )
        {
            try
            {
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("delete from ShopReturnPolicy ");
                // where is required and is placed after WHERE unchanged; an empty string leaves a
                // bare WHERE.
                strSql.Append(string.Format(@" where {0} ",where));
                
                // Returns the helper's integer result directly instead of turning it into a bool.
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // With a transaction, the exception is rethrown after being reported, so the
                // caller's own catch can roll back. Without one, the failure is flattened to 0.
                if (tran != null)
                {
                    throw;
                }
                return 0;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ShopReturnPolicy GetModel(System.Int64 Id)
        {
            
            // Only the query and parsing below are guarded by the try; building the SQL and the
            // parameter involves no database work.
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("select Id, ShopId, Value, OrderIndex, Release  ");
            strSql.Append("  from ShopReturnPolicy ");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
            parameters[0].Value = Id;

            BraveRel.Model.ShopReturnPolicy model=new BraveRel.Model.ShopReturnPolicy();
            try
            {
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                // No matching row gives null rather than an empty model. Only the first row is
                // read, since the filter is the Id.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A DBNull column converts to an empty string, so each empty check leaves that
                    // property at the model's initial value instead of parsing a NULL.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ShopId"].ToString() != "")
                    {
                        model.ShopId = long.Parse(ds.Tables[0].Rows[0]["ShopId"].ToString());
                    }
                    model.Value= ds.Tables[0].Rows[0]["Value"].ToString();
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // "1" or any casing of "true" sets true. Any other non-empty text, such as
                        // "0" or "False", sets false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ShopReturnPolicy ");
                if(strWhere.Trim()!="")
                {
                    strSql.Append(" where "+strWhere);
                }
                // Returns the first table of the DataSet. strWhere follows WHERE unchanged, so it
                // must be a bare condition such as "ShopId = 5".
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("select ");
                // A top of zero or less leaves out TOP. For example, top 5, fileNames "Id,Value",
                // strWhere "" and orderBy "OrderIndex" give select  top 5 Id,Value FROM
                // ShopReturnPolicy  order by OrderIndex.
                if(top>0)
                {
                    strSql.Append(" top "+top.ToString());
                }
                strSql.Append(" "+ fileNames + " FROM  ShopReturnPolicy ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is appended unconditionally, so orderBy must name at least one column.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                // Passes the table name, the "*" field list, the filter, the order, the page size
                // and the page index to the helper's pager, which sets Counts.
                return NewBaseDal.GetListByPager("ShopReturnPolicy", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be set on every exit, so a failure reports zero rows
                // alongside the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same paging as the overload above, but only the columns listed in fldName are
                // returned.
                return NewBaseDal.GetListByPager("ShopReturnPolicy", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion  BasicMethod
    }
}
