/*
 * Data access for the DepartmentData table: inserts, updates, deletes, existence checks and
 * queries, each run through the SQL helpers inherited from BaseDal on this same instance. Calls
 * keyed by Id send their values as typed SqlParameters, while the overloads that take a where,
 * set, id-list, column or order string splice that text into the SQL as written. Each write method
 * has a pair: one without a transaction passes null for it, and one forwards the caller's
 * SqlTransaction to ExecuteSqlTran so several writes can share it. Exceptions go to
 * ExceptionHandler.HandleException and turn into false, 0 or null rather than escaping to the
 * caller.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
    /// <summary>
    /// Shares no fields of its own; every query goes through members inherited from BaseDal, so
    /// which database is used is fixed when the constructor passes its name to the base.
    /// </summary>
    public class DepartmentData:BaseDal
    {

        /// <summary>
        /// The parameterless form hands null to BaseDal; the other passes the caller's dbname
        /// through unchanged.
        /// </summary>
        public DepartmentData() : base(null) { }
        public DepartmentData(string dbname) : base(dbname) { }

        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // A caught exception yields false, so a failed query reads the same as a missing row.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DepartmentData");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // BigInt with size 8 matches the 8-byte long key.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8){Value = Id}			};
                // Passes the count(1) query to the inherited Exists together with the optional
                // transaction, which may be null.
                return Exists(tran, strSql.ToString(), parameters);

            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }
        /// <summary>
        /// A null where makes Trim throw inside the try, so the call is handled and returns false
        /// instead of raising.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DepartmentData");
                // An empty or all-blank where leaves the query unfiltered, so it counts the whole
                // table.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);

            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.DepartmentData model)
        {
            // Passing a null transaction lets ExecuteSqlTran run the insert without a caller's
            // transaction.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.DepartmentData model, SqlTransaction tran)
        {
            // Id is written from the model, so the caller must supply a key that is not yet in the
            // table.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into DepartmentData(");
                strSql.Append("Id,ManufacturersId,Name,Parent,OrderIndex,LevelNum,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@Name,@Parent,@OrderIndex,@LevelNum,@Release");
                strSql.Append(") ");
                // Sizes follow the column types: NVarChar 50 for Name, 16 bytes for the Guid, 4
                // for Int and 1 for Bit.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8){Value = model.Id},
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16){Value = model.ManufacturersId},
					new SqlParameter("@Name", SqlDbType.NVarChar,50){Value = model.Name},
					new SqlParameter("@Parent", SqlDbType.BigInt,8){Value = model.Parent},
					new SqlParameter("@OrderIndex", SqlDbType.Int,4){Value = model.OrderIndex},
					new SqlParameter("@LevelNum", SqlDbType.Int,4){Value = model.LevelNum},
					new SqlParameter("@Release", SqlDbType.Bit,1){Value = model.Release}};
                // Success means at least one row was affected; for this single-row insert that is
                // 1, otherwise the result is false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.DepartmentData model)
        {
            // Delegates with a null transaction, the same pattern as Add.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.DepartmentData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update DepartmentData set ");
                // Id appears in both the SET list and the WHERE clause with the same parameter, so
                // the key is reassigned its own value and never changes; to move a row to another
                // Id this method cannot be used.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" Parent = @Parent , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" LevelNum = @LevelNum , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Every column is overwritten from the model, so fields the caller left at their
                // defaults replace what was stored.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8){Value = model.Id},
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16){Value = model.ManufacturersId},
					new SqlParameter("@Name", SqlDbType.NVarChar,50){Value = model.Name},
					new SqlParameter("@Parent", SqlDbType.BigInt,8){Value = model.Parent},
					new SqlParameter("@OrderIndex", SqlDbType.Int,4){Value = model.OrderIndex},
					new SqlParameter("@LevelNum", SqlDbType.Int,4){Value = model.LevelNum},
					new SqlParameter("@Release", SqlDbType.Bit,1){Value = model.Release}};
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }
        /// <summary>
        /// Shortcut that runs the raw-text update without a transaction.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// setAttSql must be a complete SET body such as "Name = 'A', OrderIndex = 2" and where a
        /// complete condition; both are inserted verbatim.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                string sql = string.Format("UPDATE DepartmentData " +
                   " SET {0} WHERE {1}", setAttSql, where);
                // Returns true only if the statement touched one or more rows; a where matching
                // nothing gives false.
                if (ExecuteSqlTran(tran, sql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Delegates with a null transaction.
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            // Deleting an Id that is not present affects no rows and so returns false, not an
            // error.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DepartmentData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8){Value = Id}
};
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }
        /// <summary>
        /// Shortcut for the transaction overload below with a null transaction.
        /// </summary>
        public virtual bool DeleteList(string Ids)
        {
            return DeleteList(Ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string Ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DepartmentData ");
                // Ids is inserted inside the IN list as given, so it must already be
                // comma-separated values such as "3,7,12"; an empty string produces "in ()", which
                // the database rejects, and the handler then returns false.
                strSql.Append(" where ID in (" + Ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }
        /// <summary>
        /// Shortcut for the overload below with a null transaction.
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
                strSql.Append("delete from DepartmentData ");
                // The condition text is placed after WHERE unchanged.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Unlike the bool-returning deletes, this passes back the affected-row count
                // directly, and 0 both when nothing matched and when an exception was handled.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return 0; }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual Model.DepartmentData GetModel(long Id)
        {
            // Only the first returned row is read; since Id is the filter, that is the row with
            // this key.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, Name, Parent, OrderIndex, LevelNum, Release  ");
                strSql.Append("  from DepartmentData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8){Value = Id}			};

                // Columns that come back as DBNull convert to an empty string and are skipped, so
                // those properties keep the defaults of a new model.
                Model.DepartmentData model = new Model.DepartmentData();
                // Query runs without a transaction, so it cannot see rows another caller has
                // written but not yet committed inside one.
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each numeric column is read by converting to text and parsing back, for
                    // example a Parent of 42 becomes "42" and then 42L.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }

                    // Name is copied without an empty check, so a NULL name becomes an empty
                    // string rather than null.
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    if (ds.Tables[0].Rows[0]["Parent"].ToString() != "")
                    {
                        model.Parent = long.Parse(ds.Tables[0].Rows[0]["Parent"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["LevelNum"].ToString() != "")
                    {
                        model.LevelNum = int.Parse(ds.Tables[0].Rows[0]["LevelNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column comes back as a bool whose text is "True"; lower-casing
                        // makes it match "true", and "1" covers a numeric form, so anything else
                        // sets Release to false.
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
                    // No row for this Id gives null, the same value returned after a handled
                    // exception.
                    return null;
                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return null; }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // Unlike GetModel, this returns the raw DataTable with every column, leaving
            // conversion to the caller.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM DepartmentData ");
                // A blank strWhere returns the whole table; a null one throws, is handled and
                // yields null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the result set is returned.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return null; }
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames is the column list placed after SELECT, for example "Id,Name", and orderBy
            // the sort expression.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // With top 10 the text becomes "select  top 10 Id,Name FROM ..."; 0 or a negative
                // value omits TOP and returns all matching rows.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  DepartmentData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is appended on every call, so orderBy has to be a non-empty sort
                // expression for the query to parse.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return null; }
        }
       
        /// <summary>
        /// 获得记录总数
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total count are delegated to the inherited GetListByPager with
                // this table's name and all columns.
                return GetListByPager("DepartmentData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the handled-failure path
                // sets Counts to 0 alongside the null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获得记录总数
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above but with a caller-chosen column list in fldName.
                return GetListByPager("DepartmentData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion  BasicMethod

    }
}
