/*
 * Reads and writes rows of the ProductCategoryShopData table by building SQL text, running it
 * through the query and execute helpers inherited from BaseDal, and mapping results to and from
 * BraveRel.Model.ProductCategoryShopData. Most operations that take an optional SqlTransaction
 * have a shorter overload that forwards null for it, so each caller decides whether a write joins
 * its own transaction. Key-based methods bind values through typed SqlParameter arrays, while the
 * where, set, id-list, column and order-by methods place the caller's text directly into the
 * statement. Every operation ends in a try/catch that passes the exception to
 * ExceptionHandler.HandleException and returns false, 0 or null, so a failure looks like a miss to
 * the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:ProductCategoryShopData
    /// </summary>
    public class ProductCategoryShopData:BaseDal
    {
        /// <summary>
        /// Passes null as the database name to BaseDal, which decides what connection that means.
        /// </summary>
        public ProductCategoryShopData()
            : base(null)
        { }
        /// <summary>
        /// Hands the given database name to BaseDal so this instance works against that database.
        /// </summary>
        public ProductCategoryShopData(string dbname):base(dbname)
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                // Builds a count of rows with the given Id, then lets the inherited Exists
                // overload that accepts the transaction turn the count into a boolean; tran is
                // forwarded unchanged.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ProductCategoryShopData");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception exp)
            {
                // Any failure is given to the handler and then reported as false, the same answer
                // as a missing row.
                ExceptionHandler.HandleException(exp);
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
                strSql.Append("select count(1) from ProductCategoryShopData");
                // A blank or all-whitespace where leaves the count unfiltered, so the result only
                // says whether the table has any rows; a null where throws on Trim and ends in the
                // catch with false.
                if (where.Trim() != "")
                {
                    // The text is appended as is, so it must be a complete SQL condition such as
                    // "Parent = 3 and Release = 1".
                    strSql.Append(" where " + where);
                }
                // This overload takes no transaction and passes none on.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductCategoryShopData model)
        {
            // Forwards with a null transaction; all the work and error handling happen in the
            // two-argument overload.
            return Add(model, null);

        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductCategoryShopData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProductCategoryShopData(");
                // Id is inserted along with the other twelve columns, so the key comes from the
                // caller's model and nothing here generates it.
                strSql.Append("Id,ManufacturersId,CustomerId,QuarazoType,Name,Parent,LevelNum,CategoryImg,OriginalCategoryImg,CategoryPosterImg,OrderIndex,CreateTime,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@QuarazoType,@Name,@Parent,@LevelNum,@CategoryImg,@OriginalCategoryImg,@CategoryPosterImg,@OrderIndex,@CreateTime,@Release");
                strSql.Append(") ");

                // Values are assigned by index below, so adding a column means adding both a
                // SqlParameter here and a matching index assignment at the same position.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoType", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@CategoryImg", SqlDbType.NVarChar,50),
					new SqlParameter("@OriginalCategoryImg", SqlDbType.NVarChar,50),
					new SqlParameter("@CategoryPosterImg", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.QuarazoType;
                parameters[4].Value = model.Name;
                parameters[5].Value = model.Parent;
                parameters[6].Value = model.LevelNum;
                parameters[7].Value = model.CategoryImg;
                parameters[8].Value = model.OriginalCategoryImg;
                parameters[9].Value = model.CategoryPosterImg;
                parameters[10].Value = model.OrderIndex;
                parameters[11].Value = model.CreateTime;
                parameters[12].Value = model.Release;

                // Success means at least one affected row; a zero count and a caught exception
                // both produce false.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductCategoryShopData model)
        {
            // Forwards with a null transaction to the two-argument overload.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductCategoryShopData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // CreateTime is not in the SET list, so an update keeps the stored creation time
                // whatever the model holds; Id is set to its own value because the same @Id also
                // picks the row in the WHERE clause.
                strSql.Append("update ProductCategoryShopData set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" QuarazoType = @QuarazoType , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" Parent = @Parent , ");
                strSql.Append(" LevelNum = @LevelNum , ");
                strSql.Append(" CategoryImg = @CategoryImg , ");
                strSql.Append(" OriginalCategoryImg = @OriginalCategoryImg , ");
                strSql.Append(" CategoryPosterImg = @CategoryPosterImg , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // Twelve parameters, one fewer than the insert because CreateTime is absent, so
                // index 11 here is Release rather than CreateTime.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoType", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@CategoryImg", SqlDbType.NVarChar,50),
					new SqlParameter("@OriginalCategoryImg", SqlDbType.NVarChar,50),
					new SqlParameter("@CategoryPosterImg", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.QuarazoType;
                parameters[4].Value = model.Name;
                parameters[5].Value = model.Parent;
                parameters[6].Value = model.LevelNum;
                parameters[7].Value = model.CategoryImg;
                parameters[8].Value = model.OriginalCategoryImg;
                parameters[9].Value = model.CategoryPosterImg;
                parameters[10].Value = model.OrderIndex;
                parameters[11].Value = model.Release;

                // Returns false when no row has the model's Id, since nothing is affected.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where,null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // Both fragments go in verbatim: setAttSql "Release = 0" with where "Parent = 12"
                // gives UPDATE ProductCategoryShopData  SET Release = 0 WHERE Parent = 12. An
                // empty where leaves a bare WHERE, which the server rejects, so the call ends in
                // the catch and returns false.
                string sql=string.Format("UPDATE ProductCategoryShopData  SET {0} WHERE {1}",setAttSql,where);

                // No parameters are bound here; the whole statement is plain text.
                int rows = ExecuteSqlTran(tran, sql);
                // True as soon as any row changed, however many the where matched.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {

            // Forwards with a null transaction.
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
                strSql.Append("delete from ProductCategoryShopData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // False when no row has this Id.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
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
                strSql.Append("delete from ProductCategoryShopData ");
                // ids is a comma-separated list placed inside IN (...): "4,8,15" gives where ID in
                // (4,8,15). An empty string produces IN (), which the server rejects, so false
                // comes back from the catch.
                strSql.Append(" where ID in (" + ids + ")  ");
                int rows = ExecuteSqlTran(tran, strSql.ToString());
                // True once any listed row is deleted, even if some ids matched nothing.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null); 
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductCategoryShopData ");
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));
                // Returns the affected row count instead of a bool, so 0 means either nothing
                // matched or the statement failed.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return 0;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ProductCategoryShopData GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Columns are listed explicitly so each field read below is sure to be present in
                // the result.
                strSql.Append("select Id, ManufacturersId, CustomerId, QuarazoType, Name, Parent, LevelNum, CategoryImg, OriginalCategoryImg, CategoryPosterImg, OrderIndex, CreateTime, Release  ");
                strSql.Append("  from ProductCategoryShopData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.ProductCategoryShopData model = new BraveRel.Model.ProductCategoryShopData();
                // Only the first table and its first row are read; any further rows are ignored.
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull's ToString gives an empty string, so each check leaves the model's
                    // default in place for a NULL column and parses the text otherwise.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["QuarazoType"].ToString() != "")
                    {
                        model.QuarazoType = int.Parse(ds.Tables[0].Rows[0]["QuarazoType"].ToString());
                    }
                    // String columns are copied without that check, so a NULL column becomes an
                    // empty string rather than null.
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    if (ds.Tables[0].Rows[0]["Parent"].ToString() != "")
                    {
                        model.Parent = long.Parse(ds.Tables[0].Rows[0]["Parent"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LevelNum"].ToString() != "")
                    {
                        model.LevelNum = int.Parse(ds.Tables[0].Rows[0]["LevelNum"].ToString());
                    }
                    model.CategoryImg = ds.Tables[0].Rows[0]["CategoryImg"].ToString();
                    model.OriginalCategoryImg = ds.Tables[0].Rows[0]["OriginalCategoryImg"].ToString();
                    model.CategoryPosterImg = ds.Tables[0].Rows[0]["CategoryPosterImg"].ToString();
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Release is true when its text is "1" or "true" in any case; a bit column
                        // arrives as a bool whose text "True" is matched by the lowered
                        // comparison, and any other text gives false.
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
                    // null is also returned from the catch below, so null covers both a missing
                    // row and a failed query.
                    return null;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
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
                strSql.Append(" FROM ProductCategoryShopData ");
                // A blank strWhere returns the whole table; a null one throws on Trim and the
                // catch returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first result table of the data set is returned.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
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
                // A top of zero or less drops the TOP clause, so every matching row comes back.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the column list as written: top 5, "Id,Name", where "Release=1" and
                // orderBy "OrderIndex" give select  top 5 Id,Name FROM  ProductCategoryShopData
                // where Release=1 order by OrderIndex.
                strSql.Append(" " + fileNames + " FROM  ProductCategoryShopData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always added, so orderBy must be non-empty; an empty value leaves a
                // dangling clause and the call returns null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return null;
            }
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            try
            {
                // Paging is done by the inherited GetListByPager over all columns, and Counts is
                // whatever it sets; the catch must assign Counts itself because an out parameter
                // needs a value on every return path.
                return GetListByPager("ProductCategoryShopData", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy,int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, but fldName picks the columns returned.
                return GetListByPager("ProductCategoryShopData", fldName, strWhere, orderBy, pageSize,  pageIndex, out Counts);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                Counts = 0;
                return null;
            }
        }
        #endregion  BasicMethod


    }
}
