/*
 * Reads and writes rows of the ProductSpecData table, mapping each row to and from
 * BraveRel.Model.ProductSpecData. Every statement runs through helpers inherited from BaseDal
 * (Exists, ExecuteSqlTran, Query, GetListByPager). Most write methods come in pairs: the short
 * form passes a null transaction to the long form, which builds the SQL text, binds typed
 * parameters by array position and reports success when more than zero rows were affected. Methods
 * keyed on Id use parameters, while the list, update-by-condition and bulk-delete methods place
 * caller-supplied SQL fragments into the statement text. Apart from executeSql, failures go to
 * Comm.ExceptionHandler.HandleException and come back as false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
using Newtonsoft.Json.Linq;
using System.Web;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:ProductSpecData
    /// </summary>
    public class ProductSpecData : BaseDal
    {
        /// <summary>
        /// Passes null to BaseDal as the database name; what a null name resolves to is handled in
        /// the base class.
        /// </summary>
        public ProductSpecData() : base(null) { }

        /// <summary>
        /// Forwards dbname to BaseDal, through which every query in this class is executed.
        /// </summary>
        public ProductSpecData(string dbname) : base(dbname) { }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Any failure, including one raised by the inherited Exists, is reported and answered
            // with false, so false means either no matching row or a failed query.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ProductSpecData");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The count(1) query and the BigInt Id parameter go to the inherited Exists; tran
                // defaults to null, so callers outside a transaction can omit it.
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
                strSql.Append("select count(1) from ProductSpecData");
                // A blank or whitespace-only condition leaves the count unfiltered, so Exists("")
                // asks whether the table has any row at all; a null where throws on Trim and ends
                // in the catch, returning false.
                if (where.Trim() != "")
                {
                    // The condition is appended as written after where, so it must be a complete
                    // SQL predicate, e.g. ProductId = 5 gives select count(1) from ProductSpecData
                    // where ProductId = 5.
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
        /// Hands raw SQL straight to the inherited ExecuteSql; there is no try/catch in this
        /// method, so exceptions are not routed to ExceptionHandler here.
        /// </summary>
        public virtual int executeSql(string SQLString)
        {
            return ExecuteSql(SQLString);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductSpecData model)
        {
            // Runs the insert without a transaction by passing null to the two-argument overload.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductSpecData model, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProductSpecData(");
                // The column list, the placeholder list and the parameter array must keep the same
                // order, because values are assigned below by array index: parameters[4] is
                // @Value, the fifth column.
                strSql.Append("Id,ProductId,AffiliationId,Name,Value,Release,NameOrderIndex,ValueOrderIndex,SpecNameId,SpecValueId");
                strSql.Append(") values (");
                strSql.Append("@Id,@ProductId,@AffiliationId,@Name,@Value,@Release,@NameOrderIndex,@ValueOrderIndex,@SpecNameId,@SpecValueId");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@AffiliationId", SqlDbType.NVarChar,50),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Value", SqlDbType.NVarChar,200),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@NameOrderIndex", SqlDbType.Int,4),
					new SqlParameter("@ValueOrderIndex", SqlDbType.Int,4),
					new SqlParameter("@SpecNameId", SqlDbType.BigInt,8),
					new SqlParameter("@SpecValueId", SqlDbType.BigInt,8)};



                // Id is inserted from the model rather than generated here, so the caller must set
                // model.Id before calling Add.
                parameters[0].Value = model.Id;

                parameters[1].Value = model.ProductId;

                parameters[2].Value = model.AffiliationId;

                parameters[3].Value = model.Name;

                parameters[4].Value = model.Value;

                parameters[5].Value = model.Release;

                parameters[6].Value = model.NameOrderIndex;

                parameters[7].Value = model.ValueOrderIndex;

                parameters[8].Value = model.SpecNameId;

                parameters[9].Value = model.SpecValueId;

                // Success means at least one affected row; a single-row insert reports 1 and
                // yields true, while a zero count or an exception both give false.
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
        public virtual bool Update(BraveRel.Model.ProductSpecData model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductSpecData model, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                // Every column is overwritten from the model, so fields left at their defaults on
                // the model are written as such; to change only some fields, load the row with
                // GetModel first and modify it.
                strSql.Append("update ProductSpecData set ");

                strSql.Append(" Id = @Id , ");

                strSql.Append(" ProductId = @ProductId , ");

                strSql.Append(" AffiliationId = @AffiliationId , ");

                strSql.Append(" Name = @Name , ");

                strSql.Append(" Value = @Value , ");

                strSql.Append(" Release = @Release , ");

                strSql.Append(" NameOrderIndex = @NameOrderIndex , ");

                strSql.Append(" ValueOrderIndex = @ValueOrderIndex , ");

                strSql.Append(" SpecNameId = @SpecNameId , ");

                strSql.Append(" SpecValueId = @SpecValueId  ");

                // The row is located by model.Id; when no row has that Id nothing changes and the
                // method returns false.
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@AffiliationId", SqlDbType.NVarChar,50),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Value", SqlDbType.NVarChar,200),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@NameOrderIndex", SqlDbType.Int,4),
					new SqlParameter("@ValueOrderIndex", SqlDbType.Int,4),
					new SqlParameter("@SpecNameId", SqlDbType.BigInt,8),
					new SqlParameter("@SpecValueId", SqlDbType.BigInt,8)};



                // Indexes follow the same order as in Add, so both parameter arrays and their
                // assignments must be changed together when a column is added.
                parameters[0].Value = model.Id;

                parameters[1].Value = model.ProductId;

                parameters[2].Value = model.AffiliationId;

                parameters[3].Value = model.Name;

                parameters[4].Value = model.Value;

                parameters[5].Value = model.Release;

                parameters[6].Value = model.NameOrderIndex;

                parameters[7].Value = model.ValueOrderIndex;

                parameters[8].Value = model.SpecNameId;

                parameters[9].Value = model.SpecValueId;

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
                // Both fragments are inserted into the statement as text, e.g. setAttSql Release =
                // 0 and where ProductId = 5 give UPDATE ProductSpecData  SET Release = 0 WHERE
                // ProductId = 5; an empty where leaves nothing after WHERE.
                string strSql = string.Format("UPDATE ProductSpecData  SET {0} WHERE {1}", setAttSql, where);
                // Returns true when any row matched, whatever the count, and false when none did.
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
                strSql.Append("delete from ProductSpecData ");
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
                strSql.Append("delete from ProductSpecData ");
                // ids is placed inside the IN list exactly as given, so it must be a
                // comma-separated list of numbers, e.g. 3,7,9 gives where ID in (3,7,9); true is
                // returned if at least one of them was deleted.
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
                strSql.Append("delete from ProductSpecData ");
                // Unlike Exists and GetList there is no blank check, so where is always emitted
                // and the caller must pass a condition; the affected-row count is returned, and 0
                // also stands for a failure.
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
        public virtual BraveRel.Model.ProductSpecData GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ProductId, AffiliationId, Name, Value, Release, NameOrderIndex, ValueOrderIndex, SpecNameId, SpecValueId  ");
                strSql.Append("  from ProductSpecData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but returned only when a row is found; no
                // row and any failure both give null.
                BraveRel.Model.ProductSpecData model = new BraveRel.Model.ProductSpecData();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // Each value is read through ToString, which turns DBNull into an empty
                    // string, so these checks leave null columns at the model's defaults instead
                    // of letting Parse throw.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    // String columns are copied without a check, so a database null becomes an
                    // empty string rather than null.
                    model.AffiliationId = ds.Tables[0].Rows[0]["AffiliationId"].ToString();
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    model.Value = ds.Tables[0].Rows[0]["Value"].ToString();
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column converts to True or False, matched here case-insensitively;
                        // 1 is also accepted, and any other non-empty text gives false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["NameOrderIndex"].ToString() != "")
                    {
                        model.NameOrderIndex = int.Parse(ds.Tables[0].Rows[0]["NameOrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ValueOrderIndex"].ToString() != "")
                    {
                        model.ValueOrderIndex = int.Parse(ds.Tables[0].Rows[0]["ValueOrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SpecNameId"].ToString() != "")
                    {
                        model.SpecNameId = long.Parse(ds.Tables[0].Rows[0]["SpecNameId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SpecValueId"].ToString() != "")
                    {
                        model.SpecValueId = long.Parse(ds.Tables[0].Rows[0]["SpecValueId"].ToString());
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
                strSql.Append(" FROM ProductSpecData ");
                // A blank strWhere returns the whole table with every column; a null one throws on
                // Trim and yields null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the returned DataSet is used.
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
                // A top of zero or below omits the TOP clause, e.g. top 10 with fileNames Id,Name
                // gives select  top 10 Id,Name FROM  ProductSpecData.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ProductSpecData ");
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
                return GetListByPager("ProductSpecData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
                return GetListByPager("ProductSpecData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
