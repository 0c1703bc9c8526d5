/*
 * Gives the rest of the program SQL Server access to the LinkmanData table. It covers existence
 * checks, insert, full-row update, raw-text update, deletes by key, key list or condition, loading
 * one row into BraveRel.Model.LinkmanData, and plain or paged list queries. Every method builds
 * its SQL text here and runs it through helpers inherited from BaseDal (Exists, ExecuteSqlTran,
 * Query, GetListByPager), optionally with a SqlTransaction the caller owns so several calls can
 * share one transaction. Each overload without a transaction forwards to its sibling with null.
 * Failures are caught, handed to ExceptionHandler.HandleException and turned into false, 0 or null
 * instead of being thrown, so callers must check the return value.
 */
#region namespace

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.Redis;

#endregion


namespace BraveRel.DAL{
	/// <summary>
	/// 数据访问类:LinkmanData
	/// </summary>
	public class LinkmanData:BaseDal
    {
		#region 构造函数
        /// <summary>
        /// Passes null to BaseDal where the other constructor passes a database name.
        /// </summary>
        public LinkmanData():base(null)
		{
		}
        /// <summary>
        /// Hands dbname to BaseDal unchanged; nothing in this class reads it directly.
        /// </summary>
        public LinkmanData(string dbname) : base(dbname) { }
		#endregion


		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public  virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
            // Any exception is handed to ExceptionHandler and reported as false, so false means
            // either no row with this Id or a failure, and callers cannot tell which from the
            // result.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LinkmanData");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Id is bound as a BigInt parameter rather than written into the text, matching
                // the Int64 argument.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The base. prefix selects the inherited Exists(tran, sql, parameters) helper;
                // tran may be null and is passed on as given.
                return base.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
		}
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where is raw SQL placed after the keyword; a null where throws on Trim and the catch
            // returns false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LinkmanData");
                // A blank or whitespace-only condition drops the where clause, so the count runs
                // over the whole table.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // No SQL parameters are sent, so any values must already be written into the where
                // text.
                return base.Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.LinkmanData model)
		{
			// Forwards with a null transaction.
			return Add(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual  bool Add(BraveRel.Model.LinkmanData model, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into LinkmanData(");
                // The column list and the values list must stay in the same order; a new column
                // needs a matching @name in the values list, a SqlParameter in the array and a
                // Value assignment at the same index.
                strSql.Append("Id,CompanyInfoId,Name,Qq,Phone,Email,Release,WeiXin,WeiXinImgName,IsOnlineMan,OrderIndex,StaffId");
                strSql.Append(") values (");
                strSql.Append("@Id,@CompanyInfoId,@Name,@Qq,@Phone,@Email,@Release,@WeiXin,@WeiXinImgName,@IsOnlineMan,@OrderIndex,@StaffId");
                strSql.Append(") ");
                // Sizes follow the declared SQL types: NVarChar 50 for the text fields, Bit for
                // the two flags, UniqueIdentifier for StaffId. Values are assigned below strictly
                // by index, so array order and assignment order must match.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CompanyInfoId", SqlDbType.BigInt,8),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Qq", SqlDbType.NVarChar,50),
					new SqlParameter("@Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@Email", SqlDbType.NVarChar,50),
                    new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@WeiXin", SqlDbType.NVarChar,50),
					new SqlParameter("@WeiXinImgName", SqlDbType.NVarChar,50),
					new SqlParameter("@IsOnlineMan", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@StaffId", SqlDbType.UniqueIdentifier,16)};
                // Id is taken from the model and written explicitly; nothing here generates a key,
                // so the caller must supply it.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CompanyInfoId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.Qq;
                parameters[4].Value = model.Phone;
                parameters[5].Value = model.Email;
                parameters[6].Value = model.Release;
                parameters[7].Value = model.WeiXin;
                parameters[8].Value = model.WeiXinImgName;
                parameters[9].Value = model.IsOnlineMan;
                parameters[10].Value = model.OrderIndex;
                parameters[11].Value = model.StaffId;

                // The result of ExecuteSqlTran is treated as an affected-row count: a one-row
                // insert gives 1 and so true, and anything not above zero gives false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
		public virtual bool Update(BraveRel.Model.LinkmanData model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LinkmanData model,SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update LinkmanData set ");
                // Id is both set and matched with the same @Id, so the key never changes; the
                // other eleven columns all take the model's values.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" CompanyInfoId = @CompanyInfoId , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" Qq = @Qq , ");
                strSql.Append(" Phone = @Phone , ");
                strSql.Append(" Email = @Email , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" WeiXin = @WeiXin , ");
                strSql.Append(" WeiXinImgName = @WeiXinImgName , ");
                strSql.Append(" IsOnlineMan = @IsOnlineMan , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" StaffId = @StaffId  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Same layout as in Add. Every column is overwritten, so fields left at their
                // defaults in the model replace whatever is stored.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CompanyInfoId", SqlDbType.BigInt,8),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Qq", SqlDbType.NVarChar,50),
					new SqlParameter("@Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@Email", SqlDbType.NVarChar,50),
                    new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@WeiXin", SqlDbType.NVarChar,50),
					new SqlParameter("@WeiXinImgName", SqlDbType.NVarChar,50),
					new SqlParameter("@IsOnlineMan", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@StaffId", SqlDbType.UniqueIdentifier,16)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CompanyInfoId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.Qq;
                parameters[4].Value = model.Phone;
                parameters[5].Value = model.Email;
                parameters[6].Value = model.Release;
                parameters[7].Value = model.WeiXin;
                parameters[8].Value = model.WeiXinImgName;
                parameters[9].Value = model.IsOnlineMan;
                parameters[10].Value = model.OrderIndex;
                parameters[11].Value = model.StaffId;

                // false covers both an Id that matches no row (zero rows affected) and a caught
                // exception.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards with a null transaction.
            return this.Update(setAttSql,where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // Both parts go into the statement as written, e.g. setAttSql "OrderIndex=2" and
                // where "Id=5" give UPDATE LinkmanData  SET OrderIndex=2 WHERE Id=5; no parameters
                // are bound, so text literals must carry their own quotes.
                string cmdText = string.Format("UPDATE LinkmanData  SET {0} WHERE {1}", setAttSql, where);

                // true once at least one row is reported changed; a condition that matches several
                // rows updates all of them.
                if (this.ExecuteSqlTran(tran, cmdText) > 0)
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
		public virtual bool Delete(Int64 Id)
		{
			// Forwards with a null transaction.
			return Delete(Id, null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LinkmanData ");
                strSql.Append(" where Id=@Id ");
                // The key is bound as BigInt; an Id with no row deletes nothing and returns false.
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
            // Forwards with a null transaction.
            return DeleteList(ids,null);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LinkmanData ");
                // ids is placed inside IN (...) as written, so it must be a comma-separated list
                // of literal keys, e.g. "3,7,9" gives delete from LinkmanData  where ID in
                // (3,7,9); an empty string yields IN (), which SQL Server rejects as invalid
                // syntax.
                strSql.Append(" where ID in (" + ids + ")  ");
                // true only means some row was removed; it does not report how many of the listed
                // ids existed.
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return this.DeleteByWhere(where, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LinkmanData ");
                // Unlike GetList there is no blank check; the condition is always appended, so an
                // empty where leaves a bare where keyword and invalid SQL.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // The count from ExecuteSqlTran is returned directly, unlike the bool-returning
                // deletes; 0 is also what the catch returns on failure.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return 0;
            }
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public  virtual BraveRel.Model.LinkmanData GetModel(Int64 Id)
		{
            try
            {

                StringBuilder strSql = new StringBuilder();
                // Columns are named explicitly so the reads below can index the row by name.
                strSql.Append("select Id, CompanyInfoId, Name, Qq, Phone, Email, Release, WeiXin, WeiXinImgName, IsOnlineMan, OrderIndex, StaffId  ");
                strSql.Append("  from LinkmanData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but is only returned when a row exists; no
                // row gives null.
                BraveRel.Model.LinkmanData model = new BraveRel.Model.LinkmanData();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read; the query matches one exact Id.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each nullable column is read through ToString: a database NULL arrives as
                    // DBNull, whose text is empty, so the assignment is skipped and the field
                    // keeps the model's default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CompanyInfoId"].ToString() != "")
                    {
                        model.CompanyInfoId = long.Parse(ds.Tables[0].Rows[0]["CompanyInfoId"].ToString());
                    }
                    // Text columns are copied without a check, so a NULL comes back as an empty
                    // string rather than null.
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    model.Qq = ds.Tables[0].Rows[0]["Qq"].ToString();
                    model.Phone = ds.Tables[0].Rows[0]["Phone"].ToString();
                    model.Email = ds.Tables[0].Rows[0]["Email"].ToString();
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column arrives as a bool whose text is "True"; lower-cased it
                        // equals "true" and sets the flag. Text "1" is also accepted, and any
                        // other non-empty text sets false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    model.WeiXin = ds.Tables[0].Rows[0]["WeiXin"].ToString();
                    model.WeiXinImgName = ds.Tables[0].Rows[0]["WeiXinImgName"].ToString();
                    if (ds.Tables[0].Rows[0]["IsOnlineMan"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsOnlineMan"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsOnlineMan"].ToString().ToLower() == "true"))
                        {
                            model.IsOnlineMan = true;
                        }
                        else
                        {
                            model.IsOnlineMan = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        // OrderIndex text is parsed back to an int, e.g. a stored 3 reads as "3"
                        // and then 3.
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["StaffId"].ToString() != "")
                    {
                        // StaffId text is turned back into a Guid; badly formed text would throw
                        // and the catch would return null.
                        model.StaffId = new Guid(ds.Tables[0].Rows[0]["StaffId"].ToString());
                    }

                    return model;
                }
                else
                {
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
                strSql.Append(" FROM LinkmanData ");
                // A blank strWhere returns every row and column of the table; a null strWhere
                // throws on Trim and the catch returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the DataSet is returned.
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
                // A top of zero or less leaves out TOP and returns all matching rows.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the raw select list, e.g. top 5, fileNames "Id,Name", a blank
                // strWhere and orderBy "OrderIndex" give select  top 5 Id,Name FROM  LinkmanData
                // order by OrderIndex.
                strSql.Append(" " + fileNames + " FROM  LinkmanData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always added, so orderBy must name at least one column; an empty one
                // makes the statement invalid.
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
		/// 获取复杂分页列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging, counting and ordering are left to the inherited GetListByPager with all
                // columns; Counts receives the total it reports.
                return GetListByPager("LinkmanData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // An out parameter must be assigned on every path, so the failure path sets Counts
                // to 0 next to the null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获取复杂分页列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, but with a column list chosen by the caller instead
                // of *.
                return GetListByPager("LinkmanData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }

        #endregion  BasicMethod

	}
}
