/*
 * Reads and writes rows of the ReturnBillOperateLog table, whose columns hold a ReturnBillId, an
 * OperateId and OperateName, an OperateDate, a Category number and a LogNote. It turns
 * BraveRel.Model.ReturnBillOperateLog objects into SQL for the inherited BaseDal helpers and turns
 * query results back into models. Plain write overloads pass a null transaction to transactional
 * overloads, so a log insert can share a caller's SqlTransaction with other writes. No exception
 * leaves a method: each one goes to ExceptionHandler.HandleException, and the method returns
 * false, 0 or null.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{

    /// <summary>
    /// Declares no fields; any state lives in BaseDal.
    /// </summary>
    public class ReturnBillOperateLog : BaseDal
    {

        /// <summary>
        /// Passes a null database name to BaseDal; the next constructor passes the caller's dbname.
        /// </summary>
        public ReturnBillOperateLog()
            : base(null)
        {
        }
        public ReturnBillOperateLog(string dbname)
            : base(dbname)
        {
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public virtual bool Exists(Guid Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ReturnBillOperateLog");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // The answer comes from BaseDal.Exists over a count of rows with this Id.
                return this.Exists(strSql.ToString(), parameters);
            }
            catch (Exception e)
            {
                //写日志
                ExceptionHandler.HandleException(e);
                // Failure also returns false, so false covers both absence and error.
                return false;
            }
        }
        /// <summary>
        /// 是否存在(不用参数)
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ReturnBillOperateLog");
                // A blank where counts the whole table; a null where throws on Trim and returns
                // false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // The condition must hold its values inline, e.g. "ReturnBillId = 12 and Category
                // = 2", because no parameters are passed.
                return this.Exists(strSql.ToString(), null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReturnBillOperateLog model)
        {
            // Forwards a null transaction to the transactional Add.
            return this.Add(model, null);
        }
        /// <summary>
        /// 增加一条数据(可以带事务)
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReturnBillOperateLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ReturnBillOperateLog(");
                // The eight columns, the eight placeholders and the eight SqlParameters below pair
                // up by position; a change to one list must be made to all three.
                strSql.Append("Id,ReturnBillId,OperateId,OperateName,OperateDate,Category,LogNote,DataState");
                strSql.Append(") values (");
                strSql.Append("@Id,@ReturnBillId,@OperateId,@OperateName,@OperateDate,@Category,@LogNote,@DataState");
                strSql.Append(") ");

                // OperateDate and LogNote have no size, since DateTime has a fixed width and NText
                // is unbounded; OperateName is declared at 100 characters.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ReturnBillId", SqlDbType.BigInt,8),
					new SqlParameter("@OperateId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OperateName", SqlDbType.NVarChar,100),
					new SqlParameter("@OperateDate", SqlDbType.DateTime),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@LogNote", SqlDbType.NText),
					new SqlParameter("@DataState", SqlDbType.Int,4)};
                // Index n matches the n-th declared parameter, e.g. index 4 is @OperateDate and
                // index 5 is @Category.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ReturnBillId;
                parameters[2].Value = model.OperateId;
                parameters[3].Value = model.OperateName;
                parameters[4].Value = model.OperateDate;
                parameters[5].Value = model.Category;
                parameters[6].Value = model.LogNote;
                parameters[7].Value = model.DataState;


                // Any positive affected-row count means the entry was written.
                int rows = this.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
                //写日志
                ExceptionHandler.HandleException(e);
                // An insert error returns false; a caller sharing a transaction has to act on that
                // itself.
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnBillOperateLog model)
        {
            // Forwards a null transaction.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据(可以带事务)
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnBillOperateLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ReturnBillOperateLog set ");
                // Id takes the same @Id the WHERE matches, so the key stays fixed. All seven other
                // columns, OperateDate included, are replaced with whatever the model holds.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ReturnBillId = @ReturnBillId , ");
                strSql.Append(" OperateId = @OperateId , ");
                strSql.Append(" OperateName = @OperateName , ");
                strSql.Append(" OperateDate = @OperateDate , ");
                strSql.Append(" Category = @Category , ");
                strSql.Append(" LogNote = @LogNote , ");
                strSql.Append(" DataState = @DataState  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ReturnBillId", SqlDbType.BigInt,8),
					new SqlParameter("@OperateId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OperateName", SqlDbType.NVarChar,100),
					new SqlParameter("@OperateDate", SqlDbType.DateTime),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@LogNote", SqlDbType.NText),
					new SqlParameter("@DataState", SqlDbType.Int,4)};
                // Same positional pairing as in Add; @Id at index 0 feeds both the SET and the
                // WHERE.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ReturnBillId;
                parameters[2].Value = model.OperateId;
                parameters[3].Value = model.OperateName;
                parameters[4].Value = model.OperateDate;
                parameters[5].Value = model.Category;
                parameters[6].Value = model.LogNote;
                parameters[7].Value = model.DataState;

                // Zero rows means that no entry has this Id, which returns false.
                int rows = this.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">要更新的属性和更新后的值</param>
        /// <param name="where">要更新的记录的条件</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards a null transaction.
            return this.Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据(可以带事务)
        /// </summary>
        /// <param name="setAttSql">要更新的属性和更新后的值</param>
        /// <param name="where">要更新的记录的条件</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings go in unchanged, e.g. "Category = 3" and "ReturnBillId = 12" give
                // "UPDATE ReturnBillOperateLog  SET Category = 3 WHERE ReturnBillId = 12", which
                // can touch every log row of that bill.
                string sql = string.Format("UPDATE ReturnBillOperateLog  SET {0} WHERE {1}", setAttSql, where);
                int rows = this.ExecuteSqlTran(tran, sql);
                // True once at least one row changed.
                if (rows > 0)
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
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            // Forwards a null transaction.
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据(可以带事务)
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnBillOperateLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // True only if the entry existed and was removed.
                int rows = this.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
                ExceptionHandler.HandleException(e);

                return false;
            }
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards a null transaction.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据(可以带事务)
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnBillOperateLog ");
                // ids is pasted into the IN list, so the Guids must come quoted and
                // comma-separated; an empty string makes "in ()", which the server rejects.
                strSql.Append(" where ID in (" + ids + ")  ");

                // Deleting any one of the listed entries already returns true.
                int rows = this.ExecuteSqlTran(tran, strSql.ToString());
                if (rows > 0)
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
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards a null transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 按条件删除数据(可以带事务)
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnBillOperateLog ");
                // There is no blank check here, so where must always be given; it alone decides
                // which entries go.
                strSql.Append(string.Format(@" where {0} ", where));

                int rows = this.ExecuteSqlTran(tran, strSql.ToString());

                // Returns how many entries were removed, e.g. every log row of one bill for
                // "ReturnBillId = 12".
                return rows;

            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // 0 here looks the same as a delete that matched nothing.
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ReturnBillOperateLog GetModel(Guid Id)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                // Names the columns explicitly, so the reads below rely on exactly these names.
                strSql.Append("select Id, ReturnBillId, OperateId, OperateName, OperateDate, Category, LogNote, DataState  ");
                strSql.Append("  from ReturnBillOperateLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                BraveRel.Model.ReturnBillOperateLog model = new BraveRel.Model.ReturnBillOperateLog();
                // Only Rows[0] is used; any further rows are ignored.
                DataSet ds = Query(strSql.ToString(), parameters);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull turns into "" through ToString, so a NULL column skips its parse and
                    // keeps the new model's default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ReturnBillId"].ToString() != "")
                    {
                        model.ReturnBillId = long.Parse(ds.Tables[0].Rows[0]["ReturnBillId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OperateId"].ToString() != "")
                    {
                        model.OperateId = Guid.Parse(ds.Tables[0].Rows[0]["OperateId"].ToString());
                    }
                    // OperateName and LogNote are assigned without a check, so NULL becomes "".
                    model.OperateName = ds.Tables[0].Rows[0]["OperateName"].ToString();
                    if (ds.Tables[0].Rows[0]["OperateDate"].ToString() != "")
                    {
                        // The date is formatted by ToString and parsed back by DateTime.Parse,
                        // both using the current culture.
                        model.OperateDate = DateTime.Parse(ds.Tables[0].Rows[0]["OperateDate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Category"].ToString() != "")
                    {
                        model.Category = int.Parse(ds.Tables[0].Rows[0]["Category"].ToString());
                    }
                    model.LogNote = ds.Tables[0].Rows[0]["LogNote"].ToString();
                    if (ds.Tables[0].Rows[0]["DataState"].ToString() != "")
                    {
                        model.DataState = int.Parse(ds.Tables[0].Rows[0]["DataState"].ToString());
                    }

                    return model;
                }
                else
                {
                    // No entry with this Id returns null, the same value an exception gives.
                    return null;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                strSql.Append(" FROM ReturnBillOperateLog ");
                // A blank filter returns every log row; a null filter throws on Trim and returns
                // null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // select * returns whatever columns the table has, not the fixed set that GetModel
                // reads.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                // A top of 0 or less leaves out TOP. E.g. top 5, fileNames
                // "OperateName,OperateDate", strWhere "ReturnBillId = 12" and orderBy "OperateDate
                // desc" give the last five entries of that bill.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ReturnBillOperateLog ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always added, so a blank orderBy breaks the statement, and the
                // method returns null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                // Delegates paging and the total count to GetListByPager over all columns.
                return GetListByPager("ReturnBillOperateLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // Counts must be assigned before an out method returns, so the failure path sets
                // it to 0.
                Counts = 0;
                return null;

            }
        }
        /// <summary>
        /// 分页获取数据列表(可自定义查询的字段)
        /// 标签:fldName 查询字段
        /// 标签:pageSize 一页大小
        /// 标签:pageIndex 第几页
        /// 标签:Counts 共查出几条记录
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same paging, but with the caller's column list in fldName, passed on as text.
                return GetListByPager("ReturnBillOperateLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;

            }
        }
    }
}
