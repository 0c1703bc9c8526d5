/*
 * Reads and writes rows of the SynDataUpdate table, each keyed by a 64-bit Id and holding source
 * and target GUIDs, an item id, category and operation codes, a creation time and a remark. Every
 * method builds a T-SQL statement, hands it to a fresh BaseDal bound to the "SupplyDB" name, and
 * turns the outcome into a bool, a row count, a model or a DataTable. Overloads that take a
 * SqlTransaction pass it through unchanged, so callers can group several writes; the overloads
 * without one forward null. Any exception goes to Comm.ExceptionHandler.HandleException and is
 * replaced by false, 0 or null, so callers see failure only through the return value.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{

    /// <summary>
    /// 数据操作[SynDataUpdate]
    /// </summary>
    public class SynDataUpdate
    {

        /// <summary>
        /// Builds a new BaseDal on every read, so no helper state is kept between calls; each
        /// method reads it once for its single statement.
        /// </summary>
        private BaseDal NewBaseDal
        {
            get { return new BaseDal("SupplyDB"); }
        }

        #region  BasicMethod



        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            // Counts rows whose Id matches and lets the BaseDal Exists helper turn that count into
            // the result; a failure is reported and answered with false, the same answer as a
            // missing row.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SynDataUpdate");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append("select count(1) from SynDataUpdate");
                // The where text is written into the statement as given, so it must be a complete
                // T-SQL predicate such as "Category = 2"; blank or whitespace-only text counts
                // every row, and a null where makes Trim throw, which the catch turns into false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                // Null is passed for the parameters because the condition is already part of the
                // text.
                return NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SynDataUpdate model)
        {
            // Forwards a null transaction to the full overload.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SynDataUpdate model, SqlTransaction tran)
        {
            try
            {
                // Writes all eight columns, Id included, so the caller supplies the Id value along
                // with every other field.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SynDataUpdate(");
                strSql.Append("Id,SourceId,TargetId,ItemId,Category,OperationType,CreateTime,Remark");
                strSql.Append(") values (");
                strSql.Append("@Id,@SourceId,@TargetId,@ItemId,@Category,@OperationType,@CreateTime,@Remark");
                strSql.Append(") ");

                // Values are assigned by index below, so the order of this array must match the
                // assignments; adding a column means changing the column list, the value list,
                // this array and the indices together.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@SourceId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TargetId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ItemId", SqlDbType.NVarChar,50),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@OperationType", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.SourceId;
                parameters[2].Value = model.TargetId;
                parameters[3].Value = model.ItemId;
                parameters[4].Value = model.Category;
                parameters[5].Value = model.OperationType;
                parameters[6].Value = model.CreateTime;
                parameters[7].Value = model.Remark;


                // True only when the helper reports at least one affected row.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SynDataUpdate model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SynDataUpdate model, SqlTransaction tran)
        {
            try
            {
                // Rewrites every column except CreateTime, matching on Id; Id is also assigned
                // @Id, which leaves it unchanged. CreateTime therefore keeps the value written by
                // Add.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SynDataUpdate set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" SourceId = @SourceId , ");
                strSql.Append(" TargetId = @TargetId , ");
                strSql.Append(" ItemId = @ItemId , ");
                strSql.Append(" Category = @Category , ");
                strSql.Append(" OperationType = @OperationType , ");
                strSql.Append(" Remark = @Remark ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@SourceId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TargetId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ItemId", SqlDbType.NVarChar,50),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@OperationType", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500)};
                // With CreateTime absent the indices differ from Add: Remark is at index 6 here
                // but 7 there.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.SourceId;
                parameters[2].Value = model.TargetId;
                parameters[3].Value = model.ItemId;
                parameters[4].Value = model.Category;
                parameters[5].Value = model.OperationType;
                parameters[6].Value = model.Remark;

                // False when no row has this Id, as well as when the statement fails.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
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
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments go into the text verbatim: setAttSql "Remark = N'x'" and where
                // "Id = 5" give "UPDATE SynDataUpdate  SET Remark = N'x' WHERE Id = 5". The result
                // is true if any row changed, and the statement can change more than one row.
                string strSql = string.Format("UPDATE SynDataUpdate " +
                     " SET {0}" +
                     " WHERE {1}", setAttSql, where);

                if (NewBaseDal.ExecuteSqlTran(tran, strSql) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Id)
        {
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            try
            {
                // True only when a row with this Id existed and was removed.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SynDataUpdate ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除一批数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 删除一批数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SynDataUpdate ");
                // ids is a comma-separated list of Id values placed inside the IN list, e.g.
                // "3,7,9" gives "where ID in (3,7,9)"; an empty string leaves "in ()", which SQL
                // Server rejects, so the catch returns false.
                strSql.Append(" where ID in (" + ids + ")  ");

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append("delete from SynDataUpdate ");
                // Returns the affected-row count, 0 when nothing matches or the statement fails;
                // the where text must be a non-empty predicate, since the WHERE keyword is always
                // written.
                strSql.Append(string.Format(" where {0} ", where));
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SynDataUpdate GetModel(Int64 Id)
        {
            try
            {
                // Reads the row for Id into a new model; null comes back both when no row matches
                // and when the query fails, so callers cannot tell the two apart.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, SourceId, TargetId, ItemId, Category, OperationType, CreateTime, Remark  ");
                strSql.Append("  from SynDataUpdate ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.SynDataUpdate model = new BraveRel.Model.SynDataUpdate();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each non-text column is tested through ToString because DBNull renders as
                    // empty text; an empty value leaves the model's default in place instead of
                    // reaching Parse and throwing.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SourceId"].ToString() != "")
                    {
                        model.SourceId = Guid.Parse(ds.Tables[0].Rows[0]["SourceId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["TargetId"].ToString() != "")
                    {
                        model.TargetId = Guid.Parse(ds.Tables[0].Rows[0]["TargetId"].ToString());
                    }
                    // Text columns are copied without a check, so a NULL ItemId or Remark becomes
                    // an empty string rather than null.
                    model.ItemId = ds.Tables[0].Rows[0]["ItemId"].ToString();
                    if (ds.Tables[0].Rows[0]["Category"].ToString() != "")
                    {
                        model.Category = int.Parse(ds.Tables[0].Rows[0]["Category"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OperationType"].ToString() != "")
                    {
                        model.OperationType = int.Parse(ds.Tables[0].Rows[0]["OperationType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append(" FROM SynDataUpdate ");
                // "select *" returns every column; the first table of the result is returned, or
                // null on failure, and the filter follows the same rules as Exists(string).
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                // A top of 0 or below omits TOP and returns all matching rows; top 10 with
                // fileNames "Id, ItemId" and orderBy "CreateTime desc" gives "select  top 10 Id,
                // ItemId FROM  SynDataUpdate  order by CreateTime desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the column list written as given and must name at least one column
                // or be "*".
                strSql.Append(" " + fileNames + " FROM  SynDataUpdate ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always written, so orderBy must be a non-empty sort list; an empty
                // one leaves the clause unfinished and the catch returns null.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total count are delegated to BaseDal.GetListByPager with all
                // columns; Counts is whatever that helper reports.
                return NewBaseDal.GetListByPager("SynDataUpdate", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so a failure reports 0 rows
                // alongside the null table.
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

                // Same as the overload above, except fldName chooses the columns returned.
                return NewBaseDal.GetListByPager("SynDataUpdate", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion  BasicMethod
    }

}
