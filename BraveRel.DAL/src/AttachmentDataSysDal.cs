/*
 * Provides data access to the AttachmentData table through a BaseDal that is opened with a fixed
 * database key. Each call to the NewBaseDal property builds a new BaseDal, so no connection state
 * is kept between methods. Lookups, inserts, updates and deletes by Id use typed SqlParameters.
 * The methods that take where, set, order or id-list strings place that text directly into the
 * SQL. Most methods catch exceptions, pass them to ExceptionHandler and return false, null or 0.
 * GetOrderIndexMax has no such handler.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// The base class is built with a null key; every query here goes through NewBaseDal instead.
    /// </summary>
    public class AttachmentDataSysDal : BaseDal
    {
        public AttachmentDataSysDal()
            : base(null)
        {
        }

        /// <summary>
        /// 使用BaseDal
        /// </summary>
        private BraveRel.DAL.BaseDal NewBaseDal
        {
            get
            {
                // Every read of this property creates a new BaseDal, so calls in one method share
                // no state beyond the transaction passed in.
                return new BraveRel.DAL.BaseDal("WelleLixDB_Sys");
            }
        }

        #region  成员方法

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts the rows that have the given Id. When a transaction is given, the check runs
            // inside it and sees that transaction's uncommitted rows.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AttachmentData");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 按条件判断是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AttachmentData");
                // The where text must be a valid SQL condition; a blank string checks the whole
                // table. A null string throws inside the try, so the method returns false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return NewBaseDal.Exists(strSql.ToString());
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
        public virtual bool Add(BraveRel.Model.AttachmentDataSys model)
        {
            // Passes a null transaction, so the insert runs on its own.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据(可以使用事务)
        /// </summary>
        public virtual bool Add(BraveRel.Model.AttachmentDataSys model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into AttachmentData(");
                strSql.Append("Id,Remark,SaveName,OldName,Size,Category,OrderIndex,ItemId");
                strSql.Append(") values (");
                strSql.Append("@Id,@Remark,@SaveName,@OldName,@Size,@Category,@OrderIndex,@ItemId");
                strSql.Append(") ");
                // A size of -1 makes Remark an nvarchar(max); SaveName and OldName are limited to
                // 50 characters.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Remark", SqlDbType.NVarChar,-1),
					new SqlParameter("@SaveName", SqlDbType.NVarChar,50),
					new SqlParameter("@OldName", SqlDbType.NVarChar,50),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@ItemId", SqlDbType.UniqueIdentifier,16)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Remark;
                parameters[2].Value = model.SaveName;
                parameters[3].Value = model.OldName;
                parameters[4].Value = model.Size;
                parameters[5].Value = model.Category;
                parameters[6].Value = model.OrderIndex;
                parameters[7].Value = model.ItemId;

                // Returns true only when the insert affected at least one row.
                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
        public virtual bool Update(BraveRel.Model.AttachmentDataSys model)
        {
            // Passes a null transaction, so the update runs on its own.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.AttachmentDataSys model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update AttachmentData set ");
                // Id is set to its own value and also used as the match key, so an update never
                // changes a row's Id. When no row has that Id, zero rows are affected and the
                // method returns false.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" SaveName = @SaveName , ");
                strSql.Append(" OldName = @OldName , ");
                strSql.Append(" Size = @Size , ");
                strSql.Append(" Category = @Category , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" ItemId = @ItemId  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Remark", SqlDbType.NVarChar,-1),
					new SqlParameter("@SaveName", SqlDbType.NVarChar,50),
					new SqlParameter("@OldName", SqlDbType.NVarChar,50),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@ItemId", SqlDbType.UniqueIdentifier,16)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Remark;
                parameters[2].Value = model.SaveName;
                parameters[3].Value = model.OldName;
                parameters[4].Value = model.Size;
                parameters[5].Value = model.Category;
                parameters[6].Value = model.OrderIndex;
                parameters[7].Value = model.ItemId;

                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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

        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// Both strings are placed into the statement as given. For example, setAttSql
        /// "OrderIndex=2" and where "Id=5" give "UPDATE AttachmentData  SET OrderIndex=2 WHERE
        /// Id=5".
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                string sql = string.Format("UPDATE AttachmentData  SET {0} WHERE {1}", setAttSql, where);
                int rows = NewBaseDal.ExecuteSqlTran(tran, sql);
                // The method returns true when at least one row changed, so an update that matches
                // no rows returns false.
                if (rows > 0)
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

            return Delete(Id, null);
        }

        /// <summary>
        /// 删除一条数据(可以使用事务)
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {

            // Deletes by Id with a typed parameter. A missing Id affects zero rows and returns
            // false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AttachmentData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
        /// 批量删除数据(可以使用事务)
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AttachmentData ");
                // The ids must be a comma-separated list of numbers: "1,2,3" gives "where ID in
                // (1,2,3)". The method returns true if at least one of them was deleted.
                strSql.Append(" where ID in (" + ids + ")  ");
                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
                if (rows > 0)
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
        /// 方便调用，没有任何信息
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 按条件删除多条数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Unlike the other deletes, this one returns the number of rows deleted, or 0 when an
            // exception is caught.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AttachmentData ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));

                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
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
        public virtual BraveRel.Model.AttachmentDataSys GetModel(long Id)
        {

            // Reads the row with the given Id and copies it into a new AttachmentDataSys. The
            // method returns null when no row matches or when an exception occurs.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, Remark, SaveName, OldName, Size, Category, OrderIndex, ItemId  ");
                strSql.Append("  from AttachmentData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.AttachmentDataSys model = new BraveRel.Model.AttachmentDataSys();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A database null becomes an empty string through ToString, so each numeric or
                    // Guid column is parsed only when it has a value; otherwise the model keeps
                    // its default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // The text columns are copied directly, and a database null arrives as an
                    // empty string.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    model.SaveName = ds.Tables[0].Rows[0]["SaveName"].ToString();
                    model.OldName = ds.Tables[0].Rows[0]["OldName"].ToString();
                    if (ds.Tables[0].Rows[0]["Size"].ToString() != "")
                    {
                        model.Size = long.Parse(ds.Tables[0].Rows[0]["Size"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Category"].ToString() != "")
                    {
                        model.Category = int.Parse(ds.Tables[0].Rows[0]["Category"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ItemId"].ToString() != "")
                    {
                        model.ItemId = new Guid(ds.Tables[0].Rows[0]["ItemId"].ToString());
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
            // Returns all columns. A blank condition returns the whole table, and a null strWhere
            // throws inside the try and returns null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM AttachmentData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
                // When top is zero or less, no TOP clause is added. For example, top 5, fileNames
                // "Id,SaveName", strWhere "Category=1" and orderBy "OrderIndex" give "select  top
                // 5 Id,SaveName FROM  AttachmentData  where Category=1 order by OrderIndex".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  AttachmentData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order by clause is always added, so orderBy must hold at least one column.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 得到分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging, column choice and the total row count are handled by
                // BaseDal.GetListByPager; this method only names the table and selects all
                // columns.
                return NewBaseDal.GetListByPager("AttachmentData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned on every path, so a failed query reports zero
                // rows along with the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 得到分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, but the caller chooses the columns through fldName.
                return NewBaseDal.GetListByPager("AttachmentData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion  成员方法

        #region 返回最大序号

        /// <summary>
        /// 获取OrderIndex的最大值
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            // Returns the largest OrderIndex among rows that match wheres, as computed by
            // BaseDal.GetIntMax. This method catches nothing, so any exception reaches the caller.
            return NewBaseDal.GetIntMax("AttachmentData", "OrderIndex", wheres);
        }

        #endregion 返回最大序号
    }
}
