/*
 * Reads and writes rows of the LifeDecorateProduct table as BraveRel.Model.LifeDecorateProduct
 * objects. Each row links a decorate id to a product id and a unit id, with a remark, a top flag
 * and an order index. Statements are built as SQL text, keyed or model values are bound as typed
 * parameters, and execution goes through the inherited BaseDal helpers Exists, ExecuteSqlTran,
 * Query and GetListByPager. Methods with a SqlTransaction argument let writes join a caller's
 * transaction, and their shorter overloads pass null. Each method that runs SQL catches
 * exceptions, passes them to ExceptionHandler.HandleException and returns false, 0 or null instead
 * of throwing.
 */
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System;

using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// All operations are virtual, so a subclass can override the SQL for one operation alone.
    /// </summary>
    public class LifeDecorateProduct : BaseDal
    {
        /// <summary>
        /// Gives BaseDal a null dbname; the choice of database that follows is made in BaseDal.
        /// </summary>
        public LifeDecorateProduct()
            : base(null)
        { }

        /// <summary>
        /// Forwards the given database name to BaseDal.
        /// </summary>
        public LifeDecorateProduct(string dbname)
            : base(dbname)
        { }

        /// <summary>
        /// Counts rows with the given Id through the inherited Exists overload that accepts a
        /// transaction. Passing tran lets the check see rows the same transaction has already
        /// written.
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                #region sql
                strSql.Append("select count(1) from LifeDecorateProduct");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                #endregion

                SqlParameter[] parameters =
                    {
                        new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // A caught exception yields false, which callers cannot tell apart from a missing
                // row.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// where is raw condition text placed after WHERE. An empty or whitespace-only value
        /// removes the clause, so the count covers the whole table. Values must be written into the
        /// text, because null is passed for parameters.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                #region sql
                strSql.Append("select count(1) from LifeDecorateProduct");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                #endregion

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
        public virtual bool Add(BraveRel.Model.LifeDecorateProduct model)
        {
            // Inserts without a caller transaction.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LifeDecorateProduct model, SqlTransaction tran)
        {
            // Inserts one row from the model, including its Id, so the key comes from the caller
            // rather than from the database.
            try
            {
                #region sql
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into LifeDecorateProduct(");
                // These seven columns, the placeholders and the parameter array must stay in one
                // order, because values are set by index.
                strSql.Append("Id,DecorateId,ProductId,UnitId,Remark,IsTop,OrderIndex");
                strSql.Append(") values (");
                strSql.Append("@Id,@DecorateId,@ProductId,@UnitId,@Remark,@IsTop,@OrderIndex");
                strSql.Append(") ");
                #endregion
                // Remark is bound as NVarChar with size 100, IsTop as Bit and the three ids plus
                // Id as BigInt.
                SqlParameter[] parameters =
					{
						new SqlParameter("@Id", SqlDbType.BigInt,8),
						new SqlParameter("@DecorateId", SqlDbType.BigInt,8),
						new SqlParameter("@ProductId", SqlDbType.BigInt,8),
						new SqlParameter("@UnitId", SqlDbType.BigInt,8),
						new SqlParameter("@Remark", SqlDbType.NVarChar,100),
						new SqlParameter("@IsTop", SqlDbType.Bit,1),
						new SqlParameter("@OrderIndex", SqlDbType.Int,4)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.DecorateId;
                parameters[2].Value = model.ProductId;
                parameters[3].Value = model.UnitId;
                // Remark goes in as the model holds it; the other values are value types.
                parameters[4].Value = model.Remark;
                parameters[5].Value = model.IsTop;
                parameters[6].Value = model.OrderIndex;
                // True only when ExecuteSqlTran reports at least one inserted row.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
        public virtual bool Update(BraveRel.Model.LifeDecorateProduct model)
        {
            // Updates the full row without a caller transaction.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeDecorateProduct model, SqlTransaction tran)
        {
            // Overwrites all columns of the row whose Id equals model.Id. Id is set to itself, so
            // the key stays fixed. If no row has that Id, 0 rows change and the result is false.
            try
            {
                #region sql
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update LifeDecorateProduct set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" DecorateId = @DecorateId , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" UnitId = @UnitId , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" IsTop = @IsTop , ");
                strSql.Append(" OrderIndex = @OrderIndex  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                #endregion

                // This must match the Add array in types and order whenever a column changes.
                SqlParameter[] parameters =
					{
						new SqlParameter("@Id", SqlDbType.BigInt,8),
						new SqlParameter("@DecorateId", SqlDbType.BigInt,8),
						new SqlParameter("@ProductId", SqlDbType.BigInt,8),
						new SqlParameter("@UnitId", SqlDbType.BigInt,8),
						new SqlParameter("@Remark", SqlDbType.NVarChar,100),
						new SqlParameter("@IsTop", SqlDbType.Bit,1),
						new SqlParameter("@OrderIndex", SqlDbType.Int,4)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.DecorateId;
                parameters[2].Value = model.ProductId;
                parameters[3].Value = model.UnitId;
                parameters[4].Value = model.Remark;
                parameters[5].Value = model.IsTop;
                parameters[6].Value = model.OrderIndex;
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 按条件更新数据，setAttSql传入更新属性语句，如Age=18，Name='Tom'
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Runs the text-based update outside any caller transaction.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 按条件更新数据，setAttSql传入更新属性语句，如Age=18，Name='Tom'
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // setAttSql and where go straight into the statement text. For example, "IsTop=1" and
            // "DecorateId=4" give UPDATE LifeDecorateProduct  SET IsTop=1 WHERE DecorateId=4.
            // WHERE is always present, so where must contain a condition.
            try
            {
                #region sql
                string strSql = string.Format("UPDATE LifeDecorateProduct  SET {0} WHERE {1}", setAttSql, where);
                #endregion

                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                return false;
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
            // Deletes by key without a caller transaction.
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            // Deletes the row with this Id. A missing row and a caught exception both return
            // false.
            try
            {
                #region sql
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LifeDecorateProduct ");
                strSql.Append(" where Id=@Id ");
                #endregion

                SqlParameter[] parameters = {
						new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
            // Deletes the listed ids without a caller transaction.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            // ids must be comma-separated keys for the IN list. For example, "12,15" gives where
            // ID in (12,15). The result is true if any of them was removed.
            try
            {
                #region sql
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LifeDecorateProduct ");
                strSql.Append(" where ID in (" + ids + ")  ");
                #endregion
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Deletes by condition without a caller transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns the number of deleted rows rather than a bool. The condition is required,
            // because WHERE is always written.
            try
            {
                #region sql
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LifeDecorateProduct ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                #endregion
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                // 0 on an exception, which is the same value as a condition that matched nothing.
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// Fetches one row by key and copies it into a new model. It returns null when no row
        /// matches or the query throws.
        /// </summary>
        public virtual BraveRel.Model.LifeDecorateProduct GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                #region sql

                strSql.Append("select Id, DecorateId, ProductId, UnitId, Remark, IsTop, OrderIndex  ");
                strSql.Append("  from LifeDecorateProduct ");
                strSql.Append(" where Id=@Id ");
                #endregion

                SqlParameter[] parameters = {
						new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.LifeDecorateProduct model = new BraveRel.Model.LifeDecorateProduct();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Numeric columns are parsed only when their text is non-empty. A NULL column
                    // (DBNull gives an empty string) keeps the model's default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DecorateId"].ToString() != "")
                    {
                        model.DecorateId = long.Parse(ds.Tables[0].Rows[0]["DecorateId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(ds.Tables[0].Rows[0]["UnitId"].ToString());
                    }
                    // Remark is taken without the empty check, so a NULL remark arrives as an
                    // empty string, not null.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["IsTop"].ToString() != "")
                    {
                        // A Bit column converts to "True" or "False", so the lower-cased
                        // comparison catches it. "1" is accepted as well, and any other non-empty
                        // text sets false.
                        if ((ds.Tables[0].Rows[0]["IsTop"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsTop"].ToString().ToLower() == "true"))
                        {
                            model.IsTop = true;
                        }
                        else
                        {
                            model.IsTop = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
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
        /// Returns all columns for rows matching strWhere, or the whole table when strWhere is
        /// blank. The result is null on an exception.
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                #region sql
                strSql.Append("select * ");
                strSql.Append(" FROM LifeDecorateProduct ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                #endregion
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Builds a select with optional TOP, a caller-chosen column list, an optional
            // condition and a required ordering. For example, top 3, fileNames "ProductId",
            // strWhere "IsTop=1" and orderBy "OrderIndex" give select  top 3 ProductId FROM
            // LifeDecorateProduct  where IsTop=1 order by OrderIndex.
            try
            {
                StringBuilder strSql = new StringBuilder();
                #region sql
                strSql.Append("select ");
                // A top of zero or below leaves out TOP, returning every matching row.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  LifeDecorateProduct ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // orderBy must not be empty, because ORDER BY is appended unconditionally.
                strSql.Append(" order by " + orderBy);
                #endregion
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取指定页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Delegates paging to GetListByPager with this table and all columns. Counts is set by
            // the pager.
            try
            {
                return GetListByPager("LifeDecorateProduct", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts must be assigned on every path, so the failure branch sets 0 before
                // returning null.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// This is the same paged query with the caller's fldName as the column list.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("LifeDecorateProduct", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
    }
}
