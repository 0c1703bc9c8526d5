/*
 * Maps rows of the DistributionLevel table to BraveRel.Model.DistributionLevel objects and back,
 * building each SQL command as text and running it through helpers inherited from BaseDal (Exists,
 * ExecuteSqlTran, Query, GetListByPager). Key-based methods bind values through typed SqlParameter
 * arrays, while where, set, id-list, field and order arguments are pasted into the command text as
 * given, so callers supply ready SQL fragments. Most write methods come in pairs: the short form
 * passes a null transaction to the form taking a SqlTransaction, so several writes can share one
 * transaction. Each method that builds or runs SQL catches exceptions, passes them to
 * ExceptionHandler.HandleException and returns false, 0 or null instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:DistributionLevel
	/// </summary>
    public class DistributionLevel : BaseDal 
	{
        /// <summary>
        /// Both constructors only forward to BaseDal; the dbname form hands the name to the base
        /// class, which decides how it is used.
        /// </summary>
        public DistributionLevel() : base() 
		{}
        public DistributionLevel(string dbname) : base(dbname) 
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            // The Id is bound as a BigInt parameter and the count query goes to the base Exists
            // together with tran; an exception is handed to the handler and reported as false, the
            // same answer as a missing row.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DistributionLevel");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Returns whatever the base Exists reports for this count query, inside tran when
                // one is given.
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(err);
                return false;
            }
		}
		/// <summary>
		/// 根据sql语句判断数据是否存在
		/// </summary>
		public virtual bool Exists(string where)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DistributionLevel");
                // A blank where counts over the whole table; a null where makes Trim throw, which
                // the catch turns into false. Otherwise the text follows " where " unchanged, e.g.
                // "LevelNum = 2" gives "select count(1) from DistributionLevel where LevelNum =
                // 2".
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // Uses the base Exists overload with no transaction and no parameters, since the
                // condition is already literal text.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(err);
                return false;
            }
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionLevel model)
		{
			// Passes null as the transaction and leaves that case to ExecuteSqlTran.
			return Add(model,null);
		}
		/// <summary>
		/// 增加一条数据 使用事务
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionLevel model,SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into DistributionLevel(");
                // All thirteen columns are written, Id included, so the caller must set model.Id;
                // nothing here generates a key.
                strSql.Append("Id,Remark,Release,Creater,CreateTime,ManufacturersId,QuarazoDataId,LevelName,Alias,LevelNum,Discount,IsDefault,SortIndex");
                strSql.Append(") values (");
                strSql.Append("@Id,@Remark,@Release,@Creater,@CreateTime,@ManufacturersId,@QuarazoDataId,@LevelName,@Alias,@LevelNum,@Discount,@IsDefault,@SortIndex");
                strSql.Append(") ");
                // Parameters bind by name; their position in the array matters only for the
                // index-based Value assignments below, so a new column needs adding to the column
                // list, the values list, this array and the indexes.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LevelName", SqlDbType.VarChar,50),
					new SqlParameter("@Alias", SqlDbType.VarChar,50),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@Discount", SqlDbType.Decimal,9),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
					new SqlParameter("@SortIndex", SqlDbType.Int,4)};
                // Indexes follow the array above: 4 is CreateTime, 5 and 6 are the two Guid
                // columns, 10 is the decimal Discount.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Remark;
                parameters[2].Value = model.Release;
                parameters[3].Value = model.Creater;
                parameters[4].Value = model.CreateTime;
                parameters[5].Value = model.ManufacturersId;
                parameters[6].Value = model.QuarazoDataId;
                parameters[7].Value = model.LevelName;
                parameters[8].Value = model.Alias;
                parameters[9].Value = model.LevelNum;
                parameters[10].Value = model.Discount;
                parameters[11].Value = model.IsDefault;
                parameters[12].Value = model.SortIndex;

                // True only when at least one row was affected; an SQL error throws inside
                // ExecuteSqlTran and ends in the catch with false, so false covers both cases.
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
            catch (Exception err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(err);
                return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionLevel model)
		{
			// Null transaction, as in Add.
			return Update(model,null);
		}
        /// <summary>
        /// 更新一条数据 使用事务
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionLevel model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update DistributionLevel set ");
                // Id sits in both the SET list and the WHERE clause with the same value, so the
                // matched row keeps its key; CreateTime is not in the SET list, so an update keeps
                // the stored creation time and model.CreateTime is not used.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" LevelName = @LevelName , ");
                strSql.Append(" Alias = @Alias , ");
                strSql.Append(" LevelNum = @LevelNum , ");
                strSql.Append(" Discount = @Discount , ");
                strSql.Append(" IsDefault = @IsDefault , ");
                strSql.Append(" SortIndex = @SortIndex  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LevelName", SqlDbType.VarChar,50),
					new SqlParameter("@Alias", SqlDbType.VarChar,50),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@Discount", SqlDbType.Decimal,9),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
					new SqlParameter("@SortIndex", SqlDbType.Int,4)};
                // With no CreateTime parameter, indexes after Creater are one lower than in Add:
                // here 4 is ManufacturersId and 11 is SortIndex.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Remark;
                parameters[2].Value = model.Release;
                parameters[3].Value = model.Creater;
                parameters[4].Value = model.ManufacturersId;
                parameters[5].Value = model.QuarazoDataId;
                parameters[6].Value = model.LevelName;
                parameters[7].Value = model.Alias;
                parameters[8].Value = model.LevelNum;
                parameters[9].Value = model.Discount;
                parameters[10].Value = model.IsDefault;
                parameters[11].Value = model.SortIndex;

                // If no row has model.Id, rows is 0 and the method returns false; nothing is
                // inserted in that case.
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
            catch (Exception err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(err);
                return false;
            }
        }
        /// <summary>
		/// 根据setAttSql更新,其中setAttSql类似Col1='Val1',Col2='Val2'语法
		/// </summary>
		public virtual bool Update(string setAttSql ,string where)
		{
			return Update(setAttSql,where,null);
		}
        /// <summary>
        /// 根据setAttSql更新,其中setAttSql类似Col1='Val1',Col2='Val2'语法
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings enter the command verbatim, e.g. setAttSql "SortIndex=3" and where
                // "Id=10" give "UPDATE DistributionLevel  SET SortIndex=3 WHERE Id=10"; an empty
                // where leaves "WHERE " with nothing after it, SQL Server rejects the command and
                // the catch returns false.
                string sql = string.Format("UPDATE DistributionLevel  SET {0} WHERE {1}", setAttSql, where);
                // This ExecuteSqlTran overload takes no parameters, so values must already be
                // written into setAttSql and where, with quotes around strings.
                int rows = ExecuteSqlTran(tran, sql);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(err);
                return false;
            }
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			// Null transaction, as in Add.
			return Delete(Id,null);
		}
		/// <summary>
		/// 删除一条数据 使用事务
		/// </summary>
		public virtual bool Delete(long Id,SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionLevel ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // True when one or more rows were deleted; an Id that matches nothing gives 0 rows
                // and false.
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
            catch (Exception err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(err);
                return false;
            }
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return DeleteList(ids,null);
		}
		/// <summary>
		/// 批量删除数据 使用事务
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionLevel ");
                // ids must be a comma-separated list ready for SQL, e.g. "3,7,9" gives "where ID
                // in (3,7,9)"; an empty string yields "in ()", the statement fails and the method
                // returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                int rows = ExecuteSqlTran(tran, strSql.ToString());
                // Any deleted row counts as success: if two of three listed ids exist, the result
                // is still true.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(err);
                return false;
            }
		}
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
        public virtual int DeleteByWhere(string where)
		{

            return DeleteByWhere(where, null);
		}
		/// <summary>
		/// 根据条件删除数据 使用事务
		/// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionLevel ");
                // No blank check here, unlike Exists and GetList, so an empty where leaves a bare
                // " where " and the command fails.
                strSql.Append(string.Format(" where {0} ", where));
                // Returns the affected row count from ExecuteSqlTran instead of a bool, so callers
                // learn how many rows were removed.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(err);
                // 0 is also the result for a condition that matched nothing, so the return value
                // alone cannot tell an error from an empty match.
                return 0;
            }
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.DistributionLevel GetModel(long Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Explicit column names guarantee that the row read below carries exactly these
                // names.
                strSql.Append("select Id, Remark, Release, Creater, CreateTime, ManufacturersId, QuarazoDataId, LevelName, Alias, LevelNum, Discount, IsDefault, SortIndex  ");
                strSql.Append("  from DistributionLevel ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but returned only when a row is found.
                BraveRel.Model.DistributionLevel model = new BraveRel.Model.DistributionLevel();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read; with Id as the filter any further rows would be
                // ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column arrives as DBNull, whose ToString is an empty string, so each
                    // guarded field keeps the model's default when the column is NULL, while
                    // string fields such as Remark receive "".
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Accepts "1" or "true" in any case; a bit column comes back as a bool
                        // whose ToString is "True", which lowercases to "true". Any other
                        // non-empty text sets false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // The value round-trips through text, so DateTime.Parse reads it with the
                        // current culture, the same one that produced the string.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        // new Guid accepts the hyphenated form that Guid.ToString produces.
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = new Guid(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
                    }
                    model.LevelName = ds.Tables[0].Rows[0]["LevelName"].ToString();
                    model.Alias = ds.Tables[0].Rows[0]["Alias"].ToString();
                    if (ds.Tables[0].Rows[0]["LevelNum"].ToString() != "")
                    {
                        model.LevelNum = int.Parse(ds.Tables[0].Rows[0]["LevelNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Discount"].ToString() != "")
                    {
                        // decimal.Parse also uses the current culture, matching the ToString it
                        // reads, so a value such as 0.85 survives the round trip.
                        model.Discount = decimal.Parse(ds.Tables[0].Rows[0]["Discount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsDefault"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsDefault"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsDefault"].ToString().ToLower() == "true"))
                        {
                            model.IsDefault = true;
                        }
                        else
                        {
                            model.IsDefault = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["SortIndex"].ToString() != "")
                    {
                        model.SortIndex = int.Parse(ds.Tables[0].Rows[0]["SortIndex"].ToString());
                    }
                    return model;
                }
                else
                {
                    // Null here means no row has that Id; the catch also returns null, so a null
                    // result may mean a missing row or a failed query.
                    return null;
                }
            }
            catch (Exception err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(err);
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
                strSql.Append(" FROM DistributionLevel ");
                // Same blank check as Exists: a blank condition returns every row and column, a
                // null one ends in the catch with null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The first table of the returned DataSet holds the result rows.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(err);
                return null;
            }
		}
		/// <summary>
		/// 获得前几行数据 top==-1带出全部
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // Any top of 0 or less, such as -1, adds no TOP clause and returns all matching
                // rows; top 5 gives "select  top 5 ...".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the column list, e.g. "Id,LevelName" or "*", inserted as written.
                strSql.Append(" " + fileNames + " FROM  DistributionLevel ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // orderBy is always appended, so it must name at least one column, e.g. "SortIndex
                // asc"; an empty value leaves a bare "order by", the query fails and the catch
                // returns null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(err);
                return null;
            }
		}

         /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="Counts">总记录数</param>
        /// <returns>数据表datatable</returns>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            try
            {
                // Passes the table name and "*" to the shared GetListByPager, which fills Counts;
                // how pageIndex and pageSize select rows is decided there.
                return GetListByPager("DistributionLevel", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(err);
                // Counts is an out parameter and must be assigned on every path, so the catch sets
                // it to 0 alongside the null table.
                Counts = 0;
                return null;
            }
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="fldName">字段名，多个用","分开</param>
        /// <param name="strWhere">条件，可以不写where</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="Counts">总记录数</param>
        /// <returns>数据表datatable</returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the previous overload, except that fldName chooses the columns instead
                // of "*".
                return GetListByPager("DistributionLevel", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(err);
                // As above, Counts 0 and a null table together signal failure.
                Counts = 0;
                return null;
            }
        }
		#endregion  BasicMethod
	}
}
