/*
 * Reads and writes rows of the SecondPageFloorDetail table through helper methods inherited from
 * BaseDal. Each method builds a SQL string and hands it, with any parameters, to Exists,
 * ExecuteSqlTran, Query or GetListByPager. Single-row operations bind Id and the model's columns
 * as typed SqlParameters. The where, ids, set and order overloads splice caller text straight into
 * the statement. Write methods come in pairs: the short form passes a null transaction to the long
 * form, which forwards the given SqlTransaction so several calls can share one; each method that
 * builds SQL catches exceptions and returns false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SecondPageFloorDetail
	/// </summary>
	public class SecondPageFloorDetail:BaseDal
	{
        /// <summary>
        /// Passes null as the database name to BaseDal; the other constructor forwards a
        /// caller-supplied name instead.
        /// </summary>
        public SecondPageFloorDetail() : base(null) { }
        public SecondPageFloorDetail(string dbname) : base(dbname){ }
		#region  Method
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            // Counts rows with a matching Id and lets the transaction-aware Exists overload in
            // BaseDal turn that count into a bool; tran defaults to null and is passed through
            // unchanged.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SecondPageFloorDetail");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Id is bound as a BigInt parameter rather than written into the text, so the
                // statement text is identical for every Id.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception Ex)
            {
                // Any failure, including one from the database call, goes to
                // ExceptionHandler.HandleException and comes back as false, so false means either
                // no matching row or an error.
                ExceptionHandler.HandleException(Ex);
                return false;
            }
		}
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where text is appended after " where " as given, e.g. "Flag = 1" yields "select
            // count(1) from SecondPageFloorDetail where Flag = 1"; an empty or whitespace-only
            // string drops the clause so the whole table is counted, and a null string makes Trim
            // throw, which the catch turns into false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SecondPageFloorDetail");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                // The parameters argument is null here, so the where text cannot refer to @ names,
                // and no transaction is passed.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception Ex)
            {
                ExceptionHandler.HandleException(Ex);
                return false;
            }
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SecondPageFloorDetail model)
		{
			// Forwards to the transaction overload with a null transaction.
			return this.Add(model,null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.SecondPageFloorDetail model, SqlTransaction tran)
		{
            // Id is inserted like any other column, so the caller must set model.Id before
            // calling; nothing here generates it.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SecondPageFloorDetail(");
                strSql.Append("Id,FloorId,ItemId,ImgUrl,LinkUrl,SortNumber,Type,Flag,ImgText");
                strSql.Append(") values (");
                strSql.Append("@Id,@FloorId,@ItemId,@ImgUrl,@LinkUrl,@SortNumber,@Type,@Flag,@ImgText");
                strSql.Append(") ");
                // Parameters are filled by index below, so the column list, the placeholder list,
                // this array and the index assignments must all stay in the same order when a
                // column is added or removed.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@FloorId", SqlDbType.BigInt,8),
					new SqlParameter("@ItemId", SqlDbType.VarChar,50),
					new SqlParameter("@ImgUrl", SqlDbType.VarChar,100),
					new SqlParameter("@LinkUrl", SqlDbType.VarChar,1000),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Flag", SqlDbType.Int,4),
					new SqlParameter("@ImgText", SqlDbType.VarChar,100)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.FloorId;
                parameters[2].Value = model.ItemId;
                parameters[3].Value = model.ImgUrl;
                parameters[4].Value = model.LinkUrl;
                parameters[5].Value = model.SortNumber;
                parameters[6].Value = model.Type;
                parameters[7].Value = model.Flag;
                parameters[8].Value = model.ImgText;
                // A result above zero from ExecuteSqlTran counts as success; zero gives false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters)>0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // An exception gives the same false as an insert that wrote nothing.
                ExceptionHandler.HandleException(Ex);
                return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SecondPageFloorDetail model)
		{
			// Forwards to the transaction overload with a null transaction.
			return this.Update(model,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.SecondPageFloorDetail model, SqlTransaction tran)
        {
            // @Id is used both in SET and in WHERE, so this rewrites every other column of the row
            // with that Id but cannot change the Id itself; if no row has that Id the statement
            // matches nothing.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SecondPageFloorDetail set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" FloorId = @FloorId , ");
                strSql.Append(" ItemId = @ItemId , ");
                strSql.Append(" ImgUrl = @ImgUrl , ");
                strSql.Append(" LinkUrl = @LinkUrl , ");
                strSql.Append(" SortNumber = @SortNumber , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" Flag = @Flag , ");
                strSql.Append(" ImgText = @ImgText  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@FloorId", SqlDbType.BigInt,8),
					new SqlParameter("@ItemId", SqlDbType.VarChar,50),
					new SqlParameter("@ImgUrl", SqlDbType.VarChar,100),
					new SqlParameter("@LinkUrl", SqlDbType.VarChar,1000),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Flag", SqlDbType.Int,4),
					new SqlParameter("@ImgText", SqlDbType.VarChar,100)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.FloorId;
                parameters[2].Value = model.ItemId;
                parameters[3].Value = model.ImgUrl;
                parameters[4].Value = model.LinkUrl;
                parameters[5].Value = model.SortNumber;
                parameters[6].Value = model.Type;
                parameters[7].Value = model.Flag;
                parameters[8].Value = model.ImgText;

                // Any result above zero is treated as success.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                ExceptionHandler.HandleException(Ex);
                return false;
            }
        }
        /// <summary>
        /// 按条件更改数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards with a null transaction.
            return this.Update(setAttSql, where, null);
        }
        /// <summary>
        /// 按条件更改数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // Both strings go into the statement verbatim, e.g. setAttSql "SortNumber = 2" and
                // where "FloorId = 7" give "UPDATE SecondPageFloorDetail  SET SortNumber = 2 WHERE
                // FloorId = 7"; there is no empty check, so a where clause must always be
                // supplied.
                string sql = string.Format("UPDATE SecondPageFloorDetail " +
                                           " SET {0}" +
                                           " WHERE {1}", setAttSql, where);
                // Runs without parameters; a result above zero returns true, so an update that
                // touches several rows is still reported only as true.
                if (ExecuteSqlTran(tran, sql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                ExceptionHandler.HandleException(Ex);
                return false;
            }
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			// Forwards with a null transaction.
			return this.Delete(Id,null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
		{
            // Deletes by the key bound as a BigInt parameter; a result above zero counts as
            // success.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SecondPageFloorDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                ExceptionHandler.HandleException(Ex);
                return false;
            }
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards with a null transaction.
            return this.DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SecondPageFloorDetail ");
                // ids is a comma-separated list placed inside IN (...), e.g. "3,8,15" gives "
                // where ID in (3,8,15)"; true comes back when the result is above zero, even if
                // only some of the ids matched.
                strSql.Append(" where ID in (" + ids + ")  ");

                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                ExceptionHandler.HandleException(Ex);
                return false;
            }
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return this.DeleteByWhere(where, null);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SecondPageFloorDetail ");
                // The where text follows " where " as given, with no empty check.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));

                // Unlike the bool methods, this returns the int from ExecuteSqlTran as is, and 0
                // on an exception, so a caller cannot tell an error from a delete that matched no
                // rows.
                return ExecuteSqlTran(tran, strSql.ToString());

            }
            catch (Exception Ex)
            {
                ExceptionHandler.HandleException(Ex);
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SecondPageFloorDetail GetModel(long Id)
		{
            try
            {
                // Selects the named columns for one Id; only the first returned row is read.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, FloorId, ItemId, ImgUrl, LinkUrl, SortNumber, Type, Flag, ImgText  ");
                strSql.Append("  from SecondPageFloorDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but returned only when a row comes back.
                BraveRel.Model.SecondPageFloorDetail model = new BraveRel.Model.SecondPageFloorDetail();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString() yields an empty string, so this check skips null columns
                    // and leaves the model's default value; non-empty text is parsed with
                    // long.Parse.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["FloorId"].ToString() != "")
                    {
                        model.FloorId = long.Parse(ds.Tables[0].Rows[0]["FloorId"].ToString());
                    }
                    // String columns are assigned directly, so a null column becomes an empty
                    // string rather than null.
                    model.ItemId = ds.Tables[0].Rows[0]["ItemId"].ToString();
                    model.ImgUrl = ds.Tables[0].Rows[0]["ImgUrl"].ToString();
                    model.LinkUrl = ds.Tables[0].Rows[0]["LinkUrl"].ToString();
                    // Int columns follow the same pattern: empty text is skipped and anything else
                    // goes through int.Parse.
                    if (ds.Tables[0].Rows[0]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Flag"].ToString() != "")
                    {
                        model.Flag = int.Parse(ds.Tables[0].Rows[0]["Flag"].ToString());
                    }
                    model.ImgText = ds.Tables[0].Rows[0]["ImgText"].ToString();
                    return model;
                }
                else
                {
                    // With no row the result is null, as it is after an exception, so callers must
                    // check for null.
                    return null;
                }
            }
            catch (Exception Ex)
            {
                ExceptionHandler.HandleException(Ex);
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
                strSql.Append(" FROM SecondPageFloorDetail ");
                // Selects all columns; an empty or whitespace-only strWhere returns the whole
                // table, and a null one throws in Trim and is caught as null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                // Only the first table of the returned DataSet is used.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception Ex)
            {
                ExceptionHandler.HandleException(Ex);
                return null;
            }
		}
        /// <summary>
        /// 获得前几行数据列表
        /// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less leaves TOP out so all matching rows come back; e.g. top 5,
                // fileNames "Id, ImgUrl", strWhere "FloorId = 7" and orderBy "SortNumber" give
                // "select  top 5 Id, ImgUrl FROM  SecondPageFloorDetail  where FloorId = 7 order
                // by SortNumber".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  SecondPageFloorDetail ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // " order by " is always appended, so orderBy must name at least one column.
                strSql.Append(" order by " + orderBy);

                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception Ex)
            {
                ExceptionHandler.HandleException(Ex);
                return null;
            }
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total row count come from GetListByPager, here over all columns
                // via "*"; Counts receives the total it produces.
                return GetListByPager("SecondPageFloorDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception Ex)
            {
                ExceptionHandler.HandleException(Ex);
                // An out parameter must be assigned before returning, so the error path sets
                // Counts to 0 next to the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, except that the column list is taken from fldName.
                return GetListByPager("SecondPageFloorDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception Ex)
            {
                ExceptionHandler.HandleException(Ex);
                Counts = 0;
                return null;
            }
        }

		#endregion  Method
	}
}
