/*
 * Reads and writes rows of the PowerData table, whose rows hold Id, PowerRoleId, PowerNo and a
 * Release bit, using the BaseDal helpers Exists for counts, ExecuteSqlTran for writes, Query for
 * reads and GetListByPager for pages. Keyed methods bind the long Id as a BigInt parameter, while
 * the condition, assignment, id-list, column and ordering strings are appended to the SQL text
 * unchanged. Write methods come in pairs where the shorter one forwards a null SqlTransaction,
 * leaving commit and rollback to whoever supplies a transaction. Exceptions are passed to
 * ExceptionHandler.HandleException and turned into false, 0 or null, so callers see results rather
 * than exceptions.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
    /// <summary>
    /// Each public member is virtual, so a subclass can replace any single query while keeping the
    /// others.
    /// </summary>
    public class PowerData : BaseDal
    {

        /// <summary>
        /// Passes null as the database name to BaseDal, unlike ParticipateInfo, which calls
        /// BaseDal's parameterless constructor.
        /// </summary>
        public PowerData()
            : base(null)
        {

        }
        /// <summary>
        /// dbname is forwarded unchanged to BaseDal.
        /// </summary>
        public PowerData(string dbname)
            : base(dbname)
        {

        }
        
        /// <summary>
        /// 是否已经存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from PowerData");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Id is sent as an 8-byte BigInt, matching the long key.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // tran defaults to null, so callers outside a transaction can omit it.
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return false;
            }
        }

        /// <summary>
        /// 是否已经存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from PowerData");
                // Without braces only the Append belongs to the if; a blank where counts every
                // row, and a null where throws on Trim so the catch returns false.
                if (where.Trim() != "")
                    strSql.Append(" where " + where);

                // No parameters are bound, so values inside where must be literal SQL, e.g.
                // PowerRoleId = 3 AND Release = 1.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return false;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.PowerData model)
        {
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.PowerData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into PowerData(");
                // The Id comes from model.Id and is written explicitly, so the caller supplies the
                // key; if the table rejects the row, the failure is caught and Add returns false.
                strSql.Append("Id,PowerRoleId,PowerNo,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@PowerRoleId,@PowerNo,@Release");
                strSql.Append(") ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@PowerRoleId", SqlDbType.BigInt,8),
					new SqlParameter("@PowerNo", SqlDbType.BigInt,8),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Release goes out as a one-bit Bit parameter, so a bool true is stored as 1 and
                // false as 0.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.PowerRoleId;
                parameters[2].Value = model.PowerNo;
                parameters[3].Value = model.Release;

                // True only when the insert affected a row.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.PowerData model)
        {
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.PowerData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update PowerData set ");
                // Id is assigned to itself because the WHERE matches on the same @Id, so this
                // update never changes the key.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" PowerRoleId = @PowerRoleId , ");
                strSql.Append(" PowerNo = @PowerNo , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@PowerRoleId", SqlDbType.BigInt,8),
					new SqlParameter("@PowerNo", SqlDbType.BigInt,8),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.PowerRoleId;
                parameters[2].Value = model.PowerNo;
                parameters[3].Value = model.Release;

                // Zero affected rows, meaning no PowerData row with model.Id, yields false, the
                // same result as a caught exception.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return false;
            }
        }

        /// <summary>
        /// 根据条件更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 根据条件更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // setAttSql and where are pasted in as given, e.g. "Release = 0" and "PowerRoleId
                // = 3" give UPDATE PowerData  SET Release = 0 WHERE PowerRoleId = 3; both must be
                // non-empty for valid SQL.
                string sql = string.Format("UPDATE PowerData  SET {0} WHERE {1}", setAttSql, where);

                if (ExecuteSqlTran(tran, sql) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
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
                strSql.Append("delete from PowerData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // A missing Id deletes nothing and returns false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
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
                strSql.Append("delete from PowerData ");
                // ids is a raw comma list of numeric keys, e.g. "1,2,3" gives where ID in (1,2,3);
                // an empty string leaves in (), which fails and ends in false.
                strSql.Append(" where ID in (" + ids + ")  ");
                // Returns true when at least one listed row was removed, even if other listed ids
                // did not exist.
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return false;
            }
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards a null transaction and returns the number of deleted rows.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from PowerData ");
                // There is no blank check here, so an empty where produces a bare where clause,
                // the delete fails and the catch returns 0 instead of clearing the table.
                strSql.Append(string.Format(" where {0} ", where));
                // The result is the number of rows deleted, so callers can see how many matched.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.PowerData GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, PowerRoleId, PowerNo, Release  ");
                strSql.Append("  from PowerData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.PowerData model = new BraveRel.Model.PowerData();
                // The lookup runs without a transaction, unlike the write methods.
                DataSet ds = Query(strSql.ToString(), parameters);
                // With no matching row the method returns null rather than a default model.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // IsNullOrEmpty on the ToString text skips DBNull columns, whose text is
                    // empty, leaving the model's default value.
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Id"].ToString()))
                    {
                        // Numeric columns round-trip through text, e.g. 42 becomes "42" and
                        // long.Parse gives 42 back.
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["PowerRoleId"].ToString()))
                    {
                        model.PowerRoleId = long.Parse(ds.Tables[0].Rows[0]["PowerRoleId"].ToString());
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["PowerNo"].ToString()))
                    {
                        model.PowerNo = long.Parse(ds.Tables[0].Rows[0]["PowerNo"].ToString());
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Release"].ToString()))
                    {
                        // A Bit column read back as a bool prints "True", which lowers to "true";
                        // "1" covers a value read as a number. Any other non-empty text sets
                        // false, and NULL leaves Release untouched.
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
                    return null;
                }
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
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
                strSql.Append(" FROM PowerData ");
                // A blank strWhere returns every row; a null strWhere throws on Trim and the
                // method returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // select * returns every column, and only the first table of the DataSet is used.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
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
                // A top of 0 or less means no row limit; top 20 yields select  top 20 followed by
                // the column list.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the column list, such as "PowerNo,Release", and must not be empty.
                strSql.Append(" " + fileNames + " FROM  PowerData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is appended unconditionally, so orderBy needs a sort expression such as
                // "PowerNo asc"; empty text breaks the query and the method returns null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return null;
            }
        }

        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            try
            {
                // BaseDal.GetListByPager does the paging over all columns and fills Counts with
                // the total row count.
                return GetListByPager("PowerData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                // Counts is an out parameter and must be set on every exit; 0 with a null table
                // signals the caught failure.
                Counts = 0;
                return null;
            }

        }

        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            try
            {
                // Same as the previous page query, but only the columns named in fldName are
                // fetched.
                return GetListByPager("PowerData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                Counts = 0;
                return null;
            }

        }
    }
}
