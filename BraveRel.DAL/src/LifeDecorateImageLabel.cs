/*
 * Reads and writes rows of the LifeDecorateImageLabel table as
 * BraveRel.Model.LifeDecorateImageLabel objects. Each row holds decorate, image and product ids,
 * an X/Y position, a text position and an order index. Each operation builds a SQL string, binds
 * typed SqlParameters when values come from a key or a model, and hands the statement to the
 * inherited BaseDal helpers Exists, ExecuteSqlTran, Query or GetListByPager. Overloads that take a
 * SqlTransaction let a caller group several writes, and the shorter overloads pass null for it.
 * Each method that runs SQL catches any exception, passes it to ExceptionHandler.HandleException
 * and returns false, 0 or null, so a caller cannot tell a failure from an empty result.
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
    /// Every public method is virtual, so a subclass can replace the SQL for any single operation
    /// while keeping the rest.
    /// </summary>
    public class LifeDecorateImageLabel : BaseDal
    {
        /// <summary>
        /// Hands BaseDal a null dbname; which database that selects is decided in BaseDal.
        /// </summary>
        public LifeDecorateImageLabel()
            : base(null)
        { }

        /// <summary>
        /// Passes the caller's database name through to BaseDal unchanged.
        /// </summary>
        public LifeDecorateImageLabel(string dbname)
            : base(dbname)
        { }

        /// <summary>
        /// Builds a count query keyed on Id and passes it, with the optional transaction, to the
        /// inherited Exists overload, so the check can see uncommitted rows written earlier in the
        /// same transaction.
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                #region sql
                strSql.Append("select count(1) from LifeDecorateImageLabel");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                #endregion

                // The key is bound as a BigInt parameter rather than written into the text,
                // matching the long Id column.
                SqlParameter[] parameters =
                    {
                        new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // An exception is logged through the handler and reported as false, the same
                // answer as for a missing row.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// where is raw SQL condition text appended after WHERE. A blank or whitespace-only string
        /// drops the clause, so the count covers the whole table. No parameters are passed, so any
        /// values must already be written into the text.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                #region sql
                strSql.Append("select count(1) from LifeDecorateImageLabel");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                #endregion

                // This inherited Exists overload takes no transaction, so the check runs on its
                // own.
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
        public virtual bool Add(BraveRel.Model.LifeDecorateImageLabel model)
        {
            // Runs the insert outside any caller transaction by passing null for tran.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LifeDecorateImageLabel model, SqlTransaction tran)
        {
            // Inserts one row with every column taken from the model, including Id, so the caller
            // must supply a key that is not already in use.
            try
            {
                #region sql
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into LifeDecorateImageLabel(");
                // The column list, the value placeholders and the parameter array below must stay
                // in the same order, because values are assigned to the array by position.
                strSql.Append("Id,DecorateId,DecorateImageId,ProductId,LabelX,LabelY,TextPosition,OrderIndex");
                strSql.Append(") values (");
                strSql.Append("@Id,@DecorateId,@DecorateImageId,@ProductId,@LabelX,@LabelY,@TextPosition,@OrderIndex");
                strSql.Append(") ");
                #endregion
                // LabelX and LabelY are bound as Decimal and TextPosition and OrderIndex as Int,
                // matching the model's decimal and int properties.
                SqlParameter[] parameters =
					{
						new SqlParameter("@Id", SqlDbType.BigInt,8),
						new SqlParameter("@DecorateId", SqlDbType.BigInt,8),
						new SqlParameter("@DecorateImageId", SqlDbType.BigInt,8),
						new SqlParameter("@ProductId", SqlDbType.BigInt,8),
						new SqlParameter("@LabelX", SqlDbType.Decimal,9),
						new SqlParameter("@LabelY", SqlDbType.Decimal,9),
						new SqlParameter("@TextPosition", SqlDbType.Int,4),
						new SqlParameter("@OrderIndex", SqlDbType.Int,4)};
                // Index 0 to 7 follow the parameter array order: Id, DecorateId, DecorateImageId,
                // ProductId, LabelX, LabelY, TextPosition, OrderIndex.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.DecorateId;
                parameters[2].Value = model.DecorateImageId;
                parameters[3].Value = model.ProductId;
                parameters[4].Value = model.LabelX;
                parameters[5].Value = model.LabelY;
                parameters[6].Value = model.TextPosition;
                parameters[7].Value = model.OrderIndex;
                // Success means ExecuteSqlTran reported at least one affected row; a zero count
                // and a caught exception both give false.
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
        public virtual bool Update(BraveRel.Model.LifeDecorateImageLabel model)
        {
            // Runs the full-row update without a caller transaction.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeDecorateImageLabel model, SqlTransaction tran)
        {
            // Rewrites every column of the row whose Id equals model.Id. Id is assigned to itself,
            // so the key never changes. A model whose Id matches no row affects 0 rows and returns
            // false.
            try
            {
                #region sql
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update LifeDecorateImageLabel set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" DecorateId = @DecorateId , ");
                strSql.Append(" DecorateImageId = @DecorateImageId , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" LabelX = @LabelX , ");
                strSql.Append(" LabelY = @LabelY , ");
                strSql.Append(" TextPosition = @TextPosition , ");
                strSql.Append(" OrderIndex = @OrderIndex  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                #endregion

                // This uses the same column types and order as Add, so the two arrays must be
                // changed together when a column is added.
                SqlParameter[] parameters =
					{
						new SqlParameter("@Id", SqlDbType.BigInt,8),
						new SqlParameter("@DecorateId", SqlDbType.BigInt,8),
						new SqlParameter("@DecorateImageId", SqlDbType.BigInt,8),
						new SqlParameter("@ProductId", SqlDbType.BigInt,8),
						new SqlParameter("@LabelX", SqlDbType.Decimal,9),
						new SqlParameter("@LabelY", SqlDbType.Decimal,9),
						new SqlParameter("@TextPosition", SqlDbType.Int,4),
						new SqlParameter("@OrderIndex", SqlDbType.Int,4)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.DecorateId;
                parameters[2].Value = model.DecorateImageId;
                parameters[3].Value = model.ProductId;
                parameters[4].Value = model.LabelX;
                parameters[5].Value = model.LabelY;
                parameters[6].Value = model.TextPosition;
                parameters[7].Value = model.OrderIndex;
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
            // Runs the text-based update without a caller transaction.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 按条件更新数据，setAttSql传入更新属性语句，如Age=18，Name='Tom'
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Both arguments are spliced in as raw SQL with no parameters. For example, setAttSql
            // "OrderIndex=2" and where "Id=5" give UPDATE LifeDecorateImageLabel  SET OrderIndex=2
            // WHERE Id=5. WHERE is always emitted, so where must hold a condition. The method
            // returns true when at least one row changed.
            try
            {
                #region sql
                string strSql = string.Format("UPDATE LifeDecorateImageLabel  SET {0} WHERE {1}", setAttSql, where);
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
            // Removes the single row keyed by Id. It returns false both when no row had that Id
            // and when the statement threw.
            try
            {
                #region sql
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LifeDecorateImageLabel ");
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
            // ids is a comma-separated list of keys placed inside an IN clause. For example,
            // "3,7,9" gives where ID in (3,7,9). The result is true when at least one listed row
            // was deleted, even if other ids matched nothing.
            try
            {
                #region sql
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LifeDecorateImageLabel ");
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
            // Unlike Delete and DeleteList, this returns the affected-row count from
            // ExecuteSqlTran rather than a bool. WHERE is always written, so where must be a
            // condition.
            try
            {
                #region sql
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LifeDecorateImageLabel ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                #endregion
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                // Zero is returned on an exception, so a count of 0 covers both no matching rows
                // and a failed statement.
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// Loads one label by key. It reads the first row of the first table from the parameterised
        /// select and returns null when no row matches or an exception is caught.
        /// </summary>
        public virtual BraveRel.Model.LifeDecorateImageLabel GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                #region sql

                strSql.Append("select Id, DecorateId, DecorateImageId, ProductId, LabelX, LabelY, TextPosition, OrderIndex  ");
                strSql.Append("  from LifeDecorateImageLabel ");
                strSql.Append(" where Id=@Id ");
                #endregion

                SqlParameter[] parameters = {
						new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but only returned when a row exists.
                BraveRel.Model.LifeDecorateImageLabel model = new BraveRel.Model.LifeDecorateImageLabel();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each column is copied only when its text form is non-empty. A NULL column
                    // (DBNull converts to an empty string) leaves that property at the model's
                    // default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DecorateId"].ToString() != "")
                    {
                        model.DecorateId = long.Parse(ds.Tables[0].Rows[0]["DecorateId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DecorateImageId"].ToString() != "")
                    {
                        model.DecorateImageId = long.Parse(ds.Tables[0].Rows[0]["DecorateImageId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LabelX"].ToString() != "")
                    {
                        // Numbers are read back through text. For example, a stored LabelX of
                        // 12.50 becomes the string "12.50" and is parsed back to decimal 12.50.
                        model.LabelX = decimal.Parse(ds.Tables[0].Rows[0]["LabelX"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LabelY"].ToString() != "")
                    {
                        model.LabelY = decimal.Parse(ds.Tables[0].Rows[0]["LabelY"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["TextPosition"].ToString() != "")
                    {
                        model.TextPosition = int.Parse(ds.Tables[0].Rows[0]["TextPosition"].ToString());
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
        /// Returns every column of the rows matching strWhere, or every row when strWhere is blank.
        /// It returns null on an exception.
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                #region sql
                strSql.Append("select * ");
                strSql.Append(" FROM LifeDecorateImageLabel ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                #endregion
                // Only the first table of the DataSet from Query is returned.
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
            // Builds a column-limited, ordered select. For example, top 5, fileNames
            // "Id,OrderIndex", strWhere "DecorateId=3" and orderBy "OrderIndex" give select  top 5
            // Id,OrderIndex FROM  LifeDecorateImageLabel  where DecorateId=3 order by OrderIndex.
            try
            {
                StringBuilder strSql = new StringBuilder();
                #region sql
                strSql.Append("select ");
                // A top of 0 or less adds no TOP clause, so every matching row comes back.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  LifeDecorateImageLabel ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must name at least one column.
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
            // Paging is done by the inherited GetListByPager, given this table, all columns, the
            // condition and the ordering. Counts is whatever the pager sets.
            try
            {
                return GetListByPager("LifeDecorateImageLabel", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned before returning, so a failure reports 0
                // alongside the null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// This is the paged query with the caller's column list in fldName instead of all columns.
        /// Failure behaves the same way: Counts is 0 and the table is null.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("LifeDecorateImageLabel", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
