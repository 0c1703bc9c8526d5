/*
 * Reads and writes rows of the ProductSpecValue table through helpers inherited from BaseDal:
 * Exists, ExecuteSqlTran, Query and GetListByPager. Each write method comes as a pair, and the
 * shorter overload forwards a null SqlTransaction to the longer one. A caller can therefore enlist
 * several writes in one transaction or run a single statement on its own. Record-level methods
 * bind typed SqlParameters for the six columns Id, AffiliationId, Value, OrderIndex, Release and
 * IsCustom. The where, set, ids, field-list and order-by methods splice the caller's text straight
 * into the SQL. The methods that run SQL catch exceptions, pass them to
 * ExceptionHandler.HandleException, and return false, 0 or null instead of throwing.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using System.Runtime.Serialization.Json;
using BraveRel.Redis;

namespace BraveRel.DAL
{
    /// <summary>
    ///product基类
    /// 
    /// </summary>
    public class ProductSpecValue : BaseDal
    {
         /// <summary>
         /// Passes a null database name to BaseDal, while the string overload below passes the
         /// caller's name; BaseDal resolves either one to a connection.
         /// </summary>
         public ProductSpecValue()
            : base(null)
        { }
         public ProductSpecValue(string dbname)
            : base(dbname)
        {
        }
        #region Method


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts the rows whose Id matches, using a BigInt parameter, and passes tran to the
            // base Exists so the check can run inside a caller's transaction.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ProductSpecValue");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // Any failure, including a database error, is reported as false, so a false result
                // does not prove the row is absent.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        ///是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ProductSpecValue");
                // The where text is trimmed before the test, so a null where throws inside the try
                // and ends as false. An empty or blank where counts the whole table; for example,
                // "" gives "select count(1) from ProductSpecValue".
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where + "  ");
                }

                // Unlike the Id overload, this passes no transaction and no parameters, so where
                // must be complete SQL text with its values already written into it.
                return Exists(strSql.ToString());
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
        public virtual bool Add(BraveRel.Model.ProductSpecValue model)
        {
            // Forwards a null transaction; the two-argument overload does the insert.
            return Add(model, null);
        }
        public virtual bool Add(BraveRel.Model.ProductSpecValue model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProductSpecValue(");
                // Id is inserted from model.Id and is not produced by this statement, so the
                // caller sets it before calling Add.
                strSql.Append("Id,AffiliationId,Value,OrderIndex,Release,IsCustom");
                strSql.Append(") values (");
                strSql.Append("@Id,@AffiliationId,@Value,@OrderIndex,@Release,@IsCustom");
                strSql.Append(") ");

                // Values are assigned below by array index 0 to 5, not by name, so that code must
                // keep this declaration order.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@AffiliationId", SqlDbType.VarChar, 50),
					new SqlParameter("@Value", SqlDbType.NVarChar,200),
					new SqlParameter("@OrderIndex", SqlDbType.Int),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsCustom", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.AffiliationId;
                parameters[2].Value = model.Value;
                parameters[3].Value = model.OrderIndex;
                parameters[4].Value = model.Release;
                parameters[5].Value = model.IsCustom;

                // Success means at least one row was affected; a zero count and a caught exception
                // both give false.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }




        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductSpecValue model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// Finds the row by model.Id and rewrites all six columns, Id included, with the model's
        /// values. Any field the model leaves at its default therefore overwrites what is stored.
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductSpecValue model,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ProductSpecValue set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" AffiliationId = @AffiliationId , ");
                strSql.Append(" Value = @Value , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" IsCustom = @IsCustom  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@AffiliationId", SqlDbType.VarChar,50),
					new SqlParameter("@Value", SqlDbType.NVarChar,200),
					new SqlParameter("@OrderIndex", SqlDbType.Int),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsCustom", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.AffiliationId;
                parameters[2].Value = model.Value;
                parameters[3].Value = model.OrderIndex;
                parameters[4].Value = model.Release;
                parameters[5].Value = model.IsCustom;

                // Returns false when no row has model.Id, because zero rows are affected, and also
                // when the statement throws.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both arguments are raw SQL fragments placed into the statement unchanged. For
                // example, setAttSql "Release=0" and where "OrderIndex>5" give "UPDATE
                // ProductSpecValue  SET Release=0 WHERE OrderIndex>5". The result is true when at
                // least one row changed.
                string sql = string.Format("UPDATE ProductSpecValue  SET {0} WHERE {1}", setAttSql, where);

                if (ExecuteSqlTran(tran, sql) > 0)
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
        /// 删除数据库表数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return Delete(Id, null);
        }
        public virtual bool Delete(long Id ,SqlTransaction tran)
        {
            try
            {
                // Removes the rows whose Id matches and returns true only when at least one row
                // was deleted.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductSpecValue ");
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
        public virtual bool DeleteList(string  ids, SqlTransaction  tran )
        {
            try
            {
                // The ids text is pasted between the parentheses unchanged, so it must be a
                // comma-separated list of SQL literals. For example, "3,5,8" gives "where ID in
                // (3,5,8)". The result is true when any of them was deleted, not necessarily all
                // of them.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductSpecValue ");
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
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // The where text always follows " where " with no blank check, so it must be a
                // full condition.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductSpecValue ");
                strSql.Append(string.Format(@" where {0} ", where));
                // Returns ExecuteSqlTran's affected-row count, so a result of 0 means either that
                // nothing matched or that the catch below ran.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        #endregion  Method

        #region ExtensionMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ProductSpecValue GetModel(long Id)
        {
            try
            {
                // Reads the row with this Id into a new model. Returns null when no row matches
                // and also when any step throws, so the result alone cannot tell the two apart.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, AffiliationId, Value, OrderIndex, Release, IsCustom ");
                strSql.Append(" from ProductSpecValue ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.ProductSpecValue model = new BraveRel.Model.ProductSpecValue();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row of the first table is read.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column comes back as DBNull, whose ToString is empty. Each numeric or
                    // flag field is therefore parsed only when its text is non-empty, and
                    // otherwise keeps the new model's default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // The string columns are copied without a check, so a NULL becomes an empty
                    // string rather than null.
                    model.AffiliationId = ds.Tables[0].Rows[0]["AffiliationId"].ToString();
                    model.Value = ds.Tables[0].Rows[0]["Value"].ToString();
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column turns into "True" or "False" through ToString, so the
                        // lowercase comparison decides; the "1" test also accepts a digit form.
                        // For example, "True" gives true, and "False" or "0" gives false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsCustom"].ToString() != "")
                    {
                        // Same rule as Release: "1" or any casing of "true" sets IsCustom, any
                        // other non-empty text clears it, and empty text leaves the default.
                        if ((ds.Tables[0].Rows[0]["IsCustom"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsCustom"].ToString().ToLower() == "true"))
                        {
                            model.IsCustom = true;
                        }
                        else
                        {
                            model.IsCustom = false;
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
                // Returns every column of the rows matching strWhere, or of the whole table when
                // strWhere is blank. A null strWhere throws on Trim and the method returns null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ProductSpecValue ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
                // A top of zero or less drops the TOP clause, so all matching rows come back. For
                // example, top 10, fileNames "Id,Value", strWhere "Release=1" and orderBy
                // "OrderIndex" give "select  top 10 Id,Value FROM  ProductSpecValue  where
                // Release=1 order by OrderIndex".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ProductSpecValue ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order by clause is appended unconditionally, so orderBy must name at least
                // one column.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
                
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Delegates paging to GetListByPager with this table and all columns. If an
                // exception is caught, Counts is set to 0 so the out value is defined alongside
                // the null result.
                return GetListByPager("ProductSpecValue", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, except that fldName chooses the columns returned.
                return GetListByPager("ProductSpecValue", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        
        #endregion  ExtensionMethod


    }
}
