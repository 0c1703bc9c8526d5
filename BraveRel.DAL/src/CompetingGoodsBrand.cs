/*
 * Reads and writes rows of the CompetingGoodsBrand table by building SQL text and passing it to
 * the query and execute helpers inherited from BaseDal. Single-row methods bind the Id and the
 * model fields through typed SqlParameter objects. The filter, SET list, id list, column list and
 * ordering arguments of the other methods are pasted into the SQL text as given. Each write has a
 * short overload that passes a null transaction to the overload taking a SqlTransaction, so a
 * caller can group several calls in one transaction. Failures inside each query are caught, passed
 * to ExceptionHandler.HandleException and turned into false, 0 or null instead of an exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:CompetingGoodsBrand
    /// </summary>
    public class CompetingGoodsBrand : BaseDal
    {

        #region  构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public CompetingGoodsBrand()
            : base(null)
        { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbname">调用连接数据库名称</param>
        public CompetingGoodsBrand(string dbname)
            : base(dbname)
        { }
        #endregion

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts rows with this Id and passes the text, the parameters and tran to the base
            // Exists, so the check can run inside a caller's open transaction. Any exception is
            // handed to ExceptionHandler.HandleException and reported as false, so false means
            // either no such row or a failure.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from CompetingGoodsBrand");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The parameter is typed BigInt with size 8 to match a long Id, and its name must
                // match @Id in the query text.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 是否存在记录
        /// </summary>
        public virtual bool Exists(string @where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from CompetingGoodsBrand");
                // A blank or whitespace-only condition counts over the whole table, and a null
                // where throws on Trim inside the try, giving false. A non-blank condition is
                // appended verbatim: "Release=1" yields "select count(1) from CompetingGoodsBrand
                // where Release=1".
                if (@where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // This overload passes no transaction to the base Exists.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.CompetingGoodsBrand model)
        {
            // Delegates with a null transaction, so the insert is not tied to any caller
            // transaction.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.CompetingGoodsBrand model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The column list and the placeholder list must stay in the same order, and each
                // placeholder needs a matching entry in parameters below.
                strSql.Append("insert into CompetingGoodsBrand(");
                strSql.Append("Id,ManufacturersId,Name,OrderIndex,Release,CustomerId,IsAgency");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@Name,@OrderIndex,@Release,@CustomerId,@IsAgency");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
                    new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier),
                    new SqlParameter("@IsAgency",SqlDbType.Bit)
                };
                // Values are assigned by array index, so indexes 0 to 6 must follow the order of
                // the parameter declarations above. The caller supplies Id; nothing here generates
                // it.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.OrderIndex;
                parameters[4].Value = model.Release;
                parameters[5].Value = model.CustomerId;
                parameters[6].Value = model.IsAgency;
                // True only when ExecuteSqlTran reports a count above zero. A zero result and any
                // exception both give false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.CompetingGoodsBrand model)
        {
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.CompetingGoodsBrand model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update CompetingGoodsBrand set ");
                // Every column, Id included, is rewritten from the model. The WHERE uses the same
                // @Id, so the row is located by model.Id and its Id stays the same.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" Release = @Release,  ");
                strSql.Append(" CustomerId = @CustomerId,  ");
                strSql.Append(" IsAgency = @IsAgency ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
                     new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier),
                    new SqlParameter("@IsAgency",SqlDbType.Bit)};
                // Same index-to-declaration order as in Add: index 0 is Id and index 6 is
                // IsAgency.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.OrderIndex;
                parameters[4].Value = model.Release;
                parameters[5].Value = model.CustomerId;
                parameters[6].Value = model.IsAgency;
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新符合条件数据
        /// </summary>
        /// <param name="setAttSql">更新SQL</param>
        /// <param name="where">更新条件</param>
        /// <returns>bool</returns>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        
        /// <summary>
        /// 更新符合条件数据
        /// </summary>
        /// <param name="setAttSql">更新SQL</param>
        /// <param name="where">更新条件</param>
        /// <returns>bool</returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {

            try
            {
                // Both arguments go into the statement as written and no parameters are bound.
                // setAttSql must be a complete assignment list such as "Release=0, OrderIndex=3",
                // and where a complete condition such as "Id=5".
                var strSql = string.Format("UPDATE CompetingGoodsBrand  SET {0} WHERE {1}", setAttSql, where);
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Delegates with a null transaction.
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from CompetingGoodsBrand ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // False covers both an Id that matched no row and a failed delete.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                ExceptionHandler.HandleException(ex);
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
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from CompetingGoodsBrand ");
                // ids is placed inside the parentheses as written, so it must already be a
                // comma-separated list of SQL values: "3,7,9" gives "where ID in (3,7,9)".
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
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string @where)
        {
            return DeleteByWhere(@where, null);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string @where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from CompetingGoodsBrand ");
                // Unlike Exists and GetList, this does not test for blank text, so a WHERE keyword
                // is always emitted and the caller must pass a real condition. The count from
                // ExecuteSqlTran is returned as is, and 0 means either no matching rows or a
                // failure.
                strSql.Append(string.Format(" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.CompetingGoodsBrand GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, Name, OrderIndex, Release,CustomerId,IsAgency  ");
                strSql.Append("  from CompetingGoodsBrand ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is filled and returned only if at least one row comes back. Otherwise
                // the result is null, which is also what any exception produces.
                BraveRel.Model.CompetingGoodsBrand model = new BraveRel.Model.CompetingGoodsBrand();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each typed column is tested for empty text before parsing because a database
                    // NULL arrives as DBNull, whose ToString is empty. A skipped column leaves
                    // that model property at its default value.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    // Name is copied as text, so a NULL name becomes an empty string rather than
                    // null.
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Accepts both renderings of a bit. A value read as bool prints "True",
                        // which ToLower turns into "true", and "1" is also accepted. Any other
                        // non-empty text sets false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    // These two columns are read only if the result table contains them. IsAgency
                    // goes through bool.Parse, which accepts text such as "True" or "False".
                    if (ds.Tables[0].Columns.Contains("CustomerId") && ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("IsAgency") && ds.Tables[0].Rows[0]["IsAgency"].ToString() != "")
                    {
                        model.IsAgency = bool.Parse(ds.Tables[0].Rows[0]["IsAgency"].ToString());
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
                ExceptionHandler.HandleException(ex);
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
                strSql.Append(" FROM CompetingGoodsBrand ");
                // A blank filter returns the whole table, and a null filter throws on Trim inside
                // the try, so the method returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the returned DataSet is used.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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
                // A top of zero or less adds no TOP clause, so every matching row is returned.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the select list inserted as written, for example "Id,Name" or "*".
                strSql.Append(" " + fileNames + " FROM  CompetingGoodsBrand ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The ORDER BY is always added, so orderBy must be a non-empty sort expression.
                // With top 5, fileNames "Id,Name", strWhere "Release=1" and orderBy "OrderIndex",
                // the query is "select  top 5 Id,Name FROM  CompetingGoodsBrand  where Release=1
                // order by OrderIndex".
                strSql.Append(" order by " + orderBy);

                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            try
            {

                // Selects every column and leaves paging, sorting and the total count to the base
                // GetListByPager, which assigns Counts.
                const string fldName = "*";
                return GetListByPager("CompetingGoodsBrand", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is set to 0 so the out parameter is assigned on the failure path too, and
                // the null table signals the error.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            try
            {
                // Same as the previous overload, except the caller chooses the columns through
                // fldName.
                return GetListByPager("CompetingGoodsBrand", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion  BasicMethod
    }
}
