/*
 * Reads and writes rows of the YilianyunAuthorized table, which holds a client id and type, a
 * machine code, access and refresh tokens, an expiry string and an update time for each Id. Every
 * statement is built as SQL text and run through a fresh BaseDal from NewBaseDal, not through this
 * instance. Id-based methods send typed SqlParameters, while the where, set, id-list, column and
 * order-by overloads insert caller text into the SQL as-is. Shorter overloads forward a null
 * transaction, and any exception goes to ExceptionHandler.HandleException and becomes false, 0 or
 * null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    #region 易连云授权表
    /// <summary>
    /// 易连云授权表
    /// </summary>
    public class YilianyunAuthorized:BaseDal
    {
        #region 易连云授权表

        /// <summary>
        /// Hands null to the base constructor; the queries below do not run on this instance but on
        /// the object returned by NewBaseDal.
        /// </summary>
        public YilianyunAuthorized() : base(null) { }

        /// <summary>
        /// 当前操作数据库实例
        /// </summary>
        protected BaseDal NewBaseDal
        {
            get
            {
                // A new BaseDal bound to this fixed name is constructed on every access, so no
                // instance is kept between calls or between methods.
                return new BaseDal("WelleLixDB_Sys");
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                // Counts rows with this Id; the BigInt parameter keeps the value out of the SQL
                // text, and the optional transaction is handed to BaseDal.Exists unchanged.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from YilianyunAuthorized");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                return this.NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception error)
            {
                // Any failure is reported to the shared handler and read as not found, so false
                // alone cannot tell a missing row from an error.
                BraveRel.Comm.ExceptionHandler.HandleException(error);
                return false;
            }
        }
        /// <summary>
        /// 根据条件判断记录是否存在
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>bool</returns>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from YilianyunAuthorized");
                // A null where throws here and ends in the catch with false; an empty or blank one
                // adds no where clause, so the count covers the whole table.
                if (where.Trim() != "")
                {
                    // The condition is appended verbatim, e.g. "ClientType = 1" gives "select
                    // count(1) from YilianyunAuthorized where ClientType = 1"; it must be valid
                    // T-SQL for this table.
                    strSql.Append(" where " + where);
                }
                // A free-text condition carries no parameters, so null is passed for the array.
                return this.NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (Exception error)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(error);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.YilianyunAuthorized model)
        {
            // Forwards a null transaction to the overload below.
            return this.Add(model, null);

        }
        /// <summary>
        /// Inserts one row with every column taken from the model, including Id, which the caller
        /// must set because the insert names it explicitly.
        /// </summary>
        public virtual bool Add(BraveRel.Model.YilianyunAuthorized model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into YilianyunAuthorized(");
                strSql.Append("Id,ClientId,ClientType,Machine_Code,Access_Token,Refresh_Token,ExpiressEndTime,UpdateTime");
                strSql.Append(") values (");
                strSql.Append("@Id,@ClientId,@ClientType,@Machine_Code,@Access_Token,@Refresh_Token,@ExpiressEndTime,@UpdateTime");
                strSql.Append(") ");
                // Parameter order must match the index assignments below; ExpiressEndTime is sent
                // as NVarChar(50), so the expiry is stored as text, not as a date.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ClientId", SqlDbType.NVarChar,50),
					new SqlParameter("@ClientType", SqlDbType.Int,4),
					new SqlParameter("@Machine_Code", SqlDbType.NVarChar,50),
					new SqlParameter("@Access_Token", SqlDbType.NVarChar,200),
					new SqlParameter("@Refresh_Token", SqlDbType.NVarChar,200),
					new SqlParameter("@ExpiressEndTime", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ClientId;
                parameters[2].Value = model.ClientType;
                parameters[3].Value = model.Machine_Code;
                parameters[4].Value = model.Access_Token;
                parameters[5].Value = model.Refresh_Token;
                parameters[6].Value = model.ExpiressEndTime;
                parameters[7].Value = model.UpdateTime;

                // True only when ExecuteSqlTran reports a positive count; zero or a caught
                // exception gives false.
                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception error)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(error);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.YilianyunAuthorized model)
        {
            // Forwards a null transaction to the overload below.
            return this.Update(model, null);
        }
        /// <summary>
        /// Overwrites every non-key column of the row whose Id equals model.Id; Id is also in the
        /// SET list but receives the same value, so the key does not change.
        /// </summary>
        public virtual bool Update(BraveRel.Model.YilianyunAuthorized model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update YilianyunAuthorized set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ClientId = @ClientId , ");
                strSql.Append(" ClientType = @ClientType , ");
                strSql.Append(" Machine_Code = @Machine_Code , ");
                strSql.Append(" Access_Token = @Access_Token , ");
                strSql.Append(" Refresh_Token = @Refresh_Token , ");
                strSql.Append(" ExpiressEndTime = @ExpiressEndTime , ");
                strSql.Append(" UpdateTime = @UpdateTime  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ClientId", SqlDbType.NVarChar,50),
					new SqlParameter("@ClientType", SqlDbType.Int,4),
					new SqlParameter("@Machine_Code", SqlDbType.NVarChar,50),
					new SqlParameter("@Access_Token", SqlDbType.NVarChar,200),
					new SqlParameter("@Refresh_Token", SqlDbType.NVarChar,200),
					new SqlParameter("@ExpiressEndTime", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ClientId;
                parameters[2].Value = model.ClientType;
                parameters[3].Value = model.Machine_Code;
                parameters[4].Value = model.Access_Token;
                parameters[5].Value = model.Refresh_Token;
                parameters[6].Value = model.ExpiressEndTime;
                parameters[7].Value = model.UpdateTime;

                // False means no row had that Id, or the statement failed and was reported.
                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception error)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(error);
                return false;
            }
        }
        /// <summary>
        /// Forwards to the free-text update with a null transaction.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return this.Update(setAttSql, where, null);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments go in as-is: setAttSql "ClientType = 2" with where "Id = 5" gives
                // "UPDATE YilianyunAuthorized  SET ClientType = 2 WHERE Id = 5". An empty where
                // leaves a bare WHERE, which the server rejects, so the call ends in the catch
                // with false.
                string strSql = string.Format("UPDATE YilianyunAuthorized  SET {0} WHERE {1}", setAttSql, where);

                // An empty parameter array is passed because all values are already inside the
                // text.
                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql, new SqlParameter[0]) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception error)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(error);
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Forwards a null transaction to the overload below.
            return this.Delete(Id, null);
        }
        /// <summary>
        /// Removes the single row with this Id through a typed parameter; returns false when
        /// nothing matched or the statement failed.
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from YilianyunAuthorized ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception error)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(error);
                return false;
            }
        }
        /// <summary>
        /// Forwards to the transactional version with a null transaction.
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return this.DeleteList(ids, null);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from YilianyunAuthorized ");
                // ids is a comma-separated list placed inside IN (...), e.g. "3,7,9" gives "where
                // ID in (3,7,9)"; an empty string yields "in ()", which is invalid SQL, so the
                // result is false.
                strSql.Append(" where ID in (" + ids + ")  ");
                // True when at least one listed row was deleted, even if other listed ids did not
                // exist.
                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception error)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(error);
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return this.DeleteByWhere(where, null);

        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from YilianyunAuthorized ");
                // The caller's condition follows where verbatim; an empty one leaves a bare where
                // that the server rejects, and the method then returns 0.
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));

                // Unlike the bool methods, the count from ExecuteSqlTran is returned as is, so
                // callers learn how many rows went.
                return this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);

            }
            catch (Exception error)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(error);
                // 0 is also what a condition matching no rows returns, so the two cases look the
                // same to the caller.
                return 0;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.YilianyunAuthorized GetModel(long Id)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                // Columns are named explicitly so the reads below can index the row by these
                // names.
                strSql.Append("select Id, ClientId, ClientType, Machine_Code, Access_Token, Refresh_Token, ExpiressEndTime, UpdateTime  ");
                strSql.Append("  from YilianyunAuthorized ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.YilianyunAuthorized model = new BraveRel.Model.YilianyunAuthorized();
                DataSet ds = this.NewBaseDal.Query(strSql.ToString(), parameters);
                // Only the first row is mapped; any further rows are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString() is an empty string, so these checks leave the model's
                    // default for a NULL column instead of failing to parse.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // String columns are copied straight through; a NULL becomes an empty string
                    // rather than null.
                    model.ClientId = ds.Tables[0].Rows[0]["ClientId"].ToString();
                    if (ds.Tables[0].Rows[0]["ClientType"].ToString() != "")
                    {
                        model.ClientType = int.Parse(ds.Tables[0].Rows[0]["ClientType"].ToString());
                    }
                    model.Machine_Code = ds.Tables[0].Rows[0]["Machine_Code"].ToString();
                    model.Access_Token = ds.Tables[0].Rows[0]["Access_Token"].ToString();
                    model.Refresh_Token = ds.Tables[0].Rows[0]["Refresh_Token"].ToString();
                    model.ExpiressEndTime = ds.Tables[0].Rows[0]["ExpiressEndTime"].ToString();
                    if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        // DateTime.Parse uses the current culture, the same culture ToString()
                        // just used to format the value.
                        model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                    }
                    return model;
                }
                else
                {
                    // No row with that Id gives null, the same value a failed query returns.
                    return null;
                }
            }
            catch (Exception error)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(error);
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
                strSql.Append(" FROM YilianyunAuthorized ");
                // A null strWhere throws and returns null through the catch; a blank one returns
                // every row with every column.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the DataSet is returned.
                return this.NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception error)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(error);
                return null;
            }
        }
        /// <summary>
        /// 获得可显示条数的数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // Zero or negative top leaves out TOP and returns every match; e.g. top 5,
                // fileNames "Id,ClientId", empty where and orderBy "UpdateTime desc" give "select
                // top 5 Id,ClientId FROM  YilianyunAuthorized  order by UpdateTime desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top.ToString());
                }
                strSql.Append(" " + fileNames + " FROM  YilianyunAuthorized ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always appended, so orderBy must name at least one column; an empty
                // value makes the statement invalid and the method returns null.
                strSql.Append(" order by " + orderBy);
                return this.NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception error)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(error);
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
                // Paging and the total row count are left to BaseDal.GetListByPager over all
                // columns; pageSize and pageIndex pass through unchanged.
                return this.NewBaseDal.GetListByPager("YilianyunAuthorized", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception error)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(error);
                // The out parameter must be assigned on every path, so a failure reports zero
                // rows.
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
                // Same as the paged overload above, but with the caller's column list in fldName
                // instead of every column.
                return this.NewBaseDal.GetListByPager("YilianyunAuthorized", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception error)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(error);
                Counts = 0;
                return null;
            }
        }

        #endregion 易连云授权表
    }
    #endregion 易连云授权表
}
