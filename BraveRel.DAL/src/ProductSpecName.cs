/*
 * Reads and writes rows of the ProductSpecName table, mapping each row to and from
 * BraveRel.Model.ProductSpecName, including two bit flags and two Money prices. Every statement
 * runs through helpers inherited from BaseDal. Most write methods come in pairs: the short form
 * passes a null transaction to the long form, which builds the SQL, binds parameters by array
 * position and treats more than zero affected rows as success. Methods keyed on Id use parameters,
 * while list, update-by-condition and bulk-delete methods place caller-supplied SQL fragments into
 * the statement text. Failures go to Comm.ExceptionHandler.HandleException and come back as false,
 * 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
using Newtonsoft.Json.Linq;
using System.Web;
using BraveRel.Redis;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:ProductSpecName
    /// </summary>
    public class ProductSpecName : BaseDal
    {
        /// <summary>
        /// Passes null to BaseDal as the database name; what a null name resolves to is handled in
        /// the base class.
        /// </summary>
        public ProductSpecName() : base(null) { }

        /// <summary>
        /// Forwards dbname to BaseDal, through which every query in this class is executed.
        /// </summary>
        public ProductSpecName(string dbname) : base(dbname) { }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Any failure is reported and answered with false, so false means either no row with
            // this Id or a failed query.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ProductSpecName");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // tran defaults to null, so callers outside a transaction can omit it.
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception e)
            {
                Comm.ExceptionHandler.HandleException(e);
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
                strSql.Append("select count(1) from ProductSpecName");
                // A blank condition counts the whole table; a null where throws on Trim and ends
                // in the catch, returning false.
                if (where.Trim() != "")
                {
                    // The condition is appended as written, so it must be a complete SQL
                    // predicate, e.g. Release = 1 gives select count(1) from ProductSpecName where
                    // Release = 1.
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
            }
            catch (Exception e)
            {
                Comm.ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductSpecName model)
        {
            // Runs the insert without a transaction by passing null to the two-argument overload.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductSpecName model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProductSpecName(");
                // The column list, the placeholders and the parameter array must stay in the same
                // order, because values are assigned by index: parameters[7] is @MinCustomPrice,
                // the eighth column.
                strSql.Append("Id,Name,OrderIndex,Release,AffiliationId,IsAllowCustom,CustomSpecId,MinCustomPrice,MaxCustomPrice");
                strSql.Append(") values (");
                strSql.Append("@Id,@Name,@OrderIndex,@Release,@AffiliationId,@IsAllowCustom,@CustomSpecId,@MinCustomPrice,@MaxCustomPrice");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@AffiliationId", SqlDbType.NVarChar,50),
					new SqlParameter("@IsAllowCustom", SqlDbType.Bit,1),
					new SqlParameter("@CustomSpecId", SqlDbType.NVarChar,4000),
					new SqlParameter("@MinCustomPrice", SqlDbType.Money,8),
					new SqlParameter("@MaxCustomPrice", SqlDbType.Money,8)};
                // Id comes from the model rather than being generated here, so the caller must set
                // model.Id before calling Add.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Name;
                parameters[2].Value = model.OrderIndex;
                parameters[3].Value = model.Release;
                parameters[4].Value = model.AffiliationId;
                parameters[5].Value = model.IsAllowCustom;
                parameters[6].Value = model.CustomSpecId;
                parameters[7].Value = model.MinCustomPrice;
                parameters[8].Value = model.MaxCustomPrice;

                // A one-row insert reports 1 and yields true; a zero count or an exception gives
                // false.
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
                Comm.ExceptionHandler.HandleException(e);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductSpecName model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductSpecName model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Every column is overwritten from the model, including both prices and
                // CustomSpecId, so a model not loaded through GetModel writes its defaults over
                // the stored values.
                strSql.Append("update ProductSpecName set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" Release = @Release,  ");
                strSql.Append(" AffiliationId = @AffiliationId,  ");
                strSql.Append(" IsAllowCustom = @IsAllowCustom , ");
                strSql.Append(" CustomSpecId = @CustomSpecId , ");
                strSql.Append(" MinCustomPrice = @MinCustomPrice , ");
                strSql.Append(" MaxCustomPrice = @MaxCustomPrice  ");
                // The row is located by model.Id; no match changes nothing and returns false.
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@AffiliationId", SqlDbType.NVarChar,50),
					new SqlParameter("@IsAllowCustom", SqlDbType.Bit,1),
					new SqlParameter("@CustomSpecId", SqlDbType.NVarChar,4000),
					new SqlParameter("@MinCustomPrice", SqlDbType.Money,8),
					new SqlParameter("@MaxCustomPrice", SqlDbType.Money,8)};
                // Indexes mirror the order used in Add, so both methods must be updated together
                // when a column is added.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Name;
                parameters[2].Value = model.OrderIndex;
                parameters[3].Value = model.Release;
                parameters[4].Value = model.AffiliationId;
                parameters[5].Value = model.IsAllowCustom;
                parameters[6].Value = model.CustomSpecId;
                parameters[7].Value = model.MinCustomPrice;
                parameters[8].Value = model.MaxCustomPrice;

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
                Comm.ExceptionHandler.HandleException(e);
                return false;
            }
        }
        /// <summary>
        /// 更新符合指定条件的数据记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新符合指定条件的数据记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted as text, e.g. setAttSql IsAllowCustom = 0 with where
                // Id = 8 gives UPDATE ProductSpecName  SET IsAllowCustom = 0 WHERE Id = 8; true
                // means at least one row matched.
                string strSql = string.Format("UPDATE ProductSpecName  SET {0} WHERE {1}", setAttSql, where);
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
                Comm.ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {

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
                strSql.Append("delete from ProductSpecName ");
                // Only the row with the given Id is removed; a missing Id affects no rows and
                // returns false.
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
                Comm.ExceptionHandler.HandleException(e);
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
                strSql.Append("delete from ProductSpecName ");
                // ids goes inside the IN list exactly as given, e.g. 4,5 gives where ID in (4,5);
                // true is returned if at least one of them was deleted.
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
                Comm.ExceptionHandler.HandleException(e);
                return false;
            }
        }


        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductSpecName ");
                // There is no blank check, so where is always emitted and must hold a condition;
                // the affected-row count is returned, and 0 also stands for a failure.
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception e)
            {
                Comm.ExceptionHandler.HandleException(e);
                return 0;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ProductSpecName GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, Name, OrderIndex, Release,AffiliationId, IsAllowCustom, CustomSpecId, MinCustomPrice, MaxCustomPrice");
                strSql.Append("  from ProductSpecName ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is returned only when a row is found; no row and any failure both give
                // null.
                BraveRel.Model.ProductSpecName model = new BraveRel.Model.ProductSpecName();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // ToString turns DBNull into an empty string, so each check leaves a null
                    // column at the model's default instead of letting Parse throw.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // String columns are copied unchecked, so a database null becomes an empty
                    // string; the same holds for AffiliationId and CustomSpecId below.
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column converts to True or False, compared case-insensitively; 1
                        // is also accepted and any other non-empty text gives false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    model.AffiliationId = ds.Tables[0].Rows[0]["AffiliationId"].ToString();
                    if (ds.Tables[0].Rows[0]["IsAllowCustom"].ToString() != "")
                    {
                        // Uses the same rule as Release: True or 1 sets the flag, any other
                        // non-empty value clears it, and a null leaves the model's default.
                        if ((ds.Tables[0].Rows[0]["IsAllowCustom"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAllowCustom"].ToString().ToLower() == "true"))
                        {
                            model.IsAllowCustom = true;
                        }
                        else
                        {
                            model.IsAllowCustom = false;
                        }
                    }
                    model.CustomSpecId = ds.Tables[0].Rows[0]["CustomSpecId"].ToString();
                    // Money columns come back as decimal text, e.g. 12.5000, which decimal.Parse
                    // reads under the current culture, the same culture decimal.ToString used to
                    // produce it.
                    if (ds.Tables[0].Rows[0]["MinCustomPrice"].ToString() != "")
                    {
                        model.MinCustomPrice = decimal.Parse(ds.Tables[0].Rows[0]["MinCustomPrice"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MaxCustomPrice"].ToString() != "")
                    {
                        model.MaxCustomPrice = decimal.Parse(ds.Tables[0].Rows[0]["MaxCustomPrice"].ToString());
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
                Comm.ExceptionHandler.HandleException(e);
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
                strSql.Append(" FROM ProductSpecName ");
                // A blank strWhere returns the whole table with every column; a null one throws on
                // Trim and yields null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                Comm.ExceptionHandler.HandleException(e);
                return null;
            }
        }



        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    // A top of zero or below omits the TOP clause, e.g. top 5 with fileNames
                    // Id,Name gives select  top 5 Id,Name FROM  ProductSpecName.
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ProductSpecName ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always appended, so orderBy must name at least one column or
                // expression.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                Comm.ExceptionHandler.HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Delegates paging and the total count to the inherited GetListByPager, selecting
                // all columns.
                return GetListByPager("ProductSpecName", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                Comm.ExceptionHandler.HandleException(e);
                // Counts is set to 0 because an out parameter must be assigned before the method
                // returns.
                Counts = 0;
                return null;
            }

        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, but selects the caller-chosen column list in
                // fldName.
                return GetListByPager("ProductSpecName", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                Comm.ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }

        #endregion
    }
}
