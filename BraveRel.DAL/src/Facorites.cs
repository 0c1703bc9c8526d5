/*
 * Provides the data-access operations for the Facorites table on top of BaseDal: existence checks,
 * insert, update, delete and list queries. Each operation builds its T-SQL text with a
 * StringBuilder or string.Format. It passes that text, with any SqlParameter array, to a BaseDal
 * helper (Exists, ExecuteSqlTran, Query or GetListByPager) and turns the outcome into a bool, a
 * count, a model or a DataTable. The single-argument Add, Update, Delete, DeleteList and
 * DeleteByWhere forward null as the transaction, so both forms share one code path. Every catch
 * hands the exception to ExceptionHandler.HandleException and returns false, 0 or null instead of
 * rethrowing, so callers see failures only as those values.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:Facorites
	/// </summary>
	public class Facorites:BaseDal
	{
        /// <summary>
        /// The parameterless constructor passes null to the BaseDal constructor; the other overload
        /// forwards the caller's dbname unchanged.
        /// </summary>
        public Facorites():base(null)
        {

        }
        public Facorites(string dbname):base(dbname)
        {

        }

        #region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows whose Id matches, sending the Id as a BigInt parameter, and returns the
			// base Exists result for that query and the optional transaction. Any exception is
			// logged and reported as false, which callers cannot tell apart from an absent row.
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from Facorites");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return false;
            }
		}
        /// <summary>
        /// 是否存在该记录,根据条件
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from Facorites");
                // A null where makes Trim throw, which the catch turns into false. An empty or
                // blank where leaves out the WHERE clause and counts every row. Otherwise the text
                // is appended as raw SQL, so it must be a valid condition on Facorites columns,
                // for example "ItemId = 42 and Type = 1".
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}


		/// <summary>
        /// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.Facorites model)
		{
            // Passing null runs the insert without an explicit transaction.
            return Add(model,null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Facorites model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into Facorites(");
                // Id is written from model.Id rather than left to the database. The column list,
                // the value list and the parameter array must stay in the same order, because
                // values are assigned by array index below.
                strSql.Append("Id,ManufacturersId,CustomerId,ItemId,Type,CreateTime,Remark,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@ItemId,@Type,@CreateTime,@Remark,@Release");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ItemId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,200),
					new SqlParameter("@Release", SqlDbType.Bit,1)                    
                    };
                // Index 5 is CreateTime in this array; keep these indexes matching the
                // SqlParameter declarations above when a column is added or removed.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.ItemId;
                parameters[4].Value = model.Type;
                parameters[5].Value = model.CreateTime;
                parameters[6].Value = model.Remark;
                parameters[7].Value = model.Release;
                // The value returned by ExecuteSqlTran is compared with zero, so a result of 0 or
                // less yields false, the same answer as a caught exception.
                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
       

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.Facorites model)
		{
            return Update(model,null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Facorites model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update Facorites set ");
                // Id is set to its own value, so the key never changes. CreateTime is absent from
                // the SET list, so an update keeps the stored creation time whatever
                // model.CreateTime holds.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" ItemId = @ItemId , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ItemId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,200),
					new SqlParameter("@Release", SqlDbType.Bit,1)                    
                    };
                // This array has seven entries and no CreateTime, so Remark sits at index 5 and
                // Release at index 6, one lower than in Add.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.ItemId;
                parameters[4].Value = model.Type;
                parameters[5].Value = model.Remark;
                parameters[6].Value = model.Release;
                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
		/// 更新一表数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql,where,null);
        }
        /// <summary>
		/// 更新一表数据
		/// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
		
            try
            {
                // setAttSql and where are spliced verbatim into the statement and no parameters
                // are sent, so both must be complete SQL fragments. For setAttSql "Release = 1"
                // and where "Id = 5" the text becomes "UPDATE Facorites  SET Release = 1 WHERE Id
                // = 5". A broad where changes every matching row.
                string strSql = string.Format("UPDATE Facorites  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran,strSql, new SqlParameter[0]) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }


		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
            return Delete(Id,null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Facorites ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append("delete from Facorites ");
                // ids is a comma-separated list placed inside IN without parameters; ids "3,7,9"
                // gives "where ID in (3,7,9)". An empty ids yields "in ()", which is not valid
                // T-SQL.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran,strSql.ToString(), new SqlParameter[0]) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }


        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where,null);
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Facorites ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns ExecuteSqlTran's value unchanged rather than a bool. An empty where
                // leaves a bare WHERE, which is not valid T-SQL.
                return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // Returning 0 after an error matches the result for no matching rows, so callers
                // cannot tell the two apart.
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.Facorites GetModel(long Id)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, ManufacturersId, CustomerId, ItemId, Type, CreateTime, Remark, Release  ");
				strSql.Append("  from Facorites ");
                strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				BraveRel.Model.Facorites model=new BraveRel.Model.Facorites();
                // The model is created before the query but returned only when a row comes back.
                DataSet ds = Query(strSql.ToString(), parameters);
				// Only row 0 is read; any further rows are ignored.
				if(ds.Tables[0].Rows.Count>0)
				{
                    // DBNull.ToString() yields an empty string, so each != "" test skips NULL
                    // columns and leaves that property at its default. Values are converted
                    // through their string form: a BigInt 42 becomes "42", and long.Parse gives 42
                    // again.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ItemId"].ToString() != "")
                    {
                        model.ItemId = long.Parse(ds.Tables[0].Rows[0]["ItemId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // The default DateTime text has whole seconds, so a stored 10:15:30.250
                        // comes back as 10:15:30.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
					// Remark is copied without a NULL check, so a NULL column becomes an empty
					// string rather than null.
					model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column arrives as a Boolean whose ToString is "True" or "False",
                        // so the lowercase comparison matches it. "1" is also accepted, and any
                        // other non-empty text maps to false.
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
					// Null here means no row was found. The catch also returns null, so callers
					// cannot separate a missing record from an error.
					return null;
				}
			}
			catch (Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM Facorites ");
				// A null strWhere throws at Trim and the method returns null through the catch.
				// Blank text selects every row and every column.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// Only the first table of the returned DataSet is handed back.
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return null;
			}

		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less omits TOP, so all matching rows come back.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames becomes the column list verbatim, so it must be non-empty, such as
                // "Id, ItemId" or "*".
                strSql.Append(" " + fileNames + " FROM  Facorites ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must name at least one column. For top
                // 10, fileNames "Id,ItemId", strWhere "Type = 1" and orderBy "CreateTime desc",
                // the text is "select  top 10 Id,ItemId FROM  Facorites  where Type = 1 order by
                // CreateTime desc".
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                // Paging, ordering and the total count come from GetListByPager with every column
                // selected; pageSize and pageIndex pass through unchanged.
                return GetListByPager("Facorites", "*", strWhere,  orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // C# requires an out parameter to be assigned on every return path, so the catch
                // sets Counts to 0 before returning null.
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
                // Works like the overload above, except the caller chooses the column list through
                // fldName.
                return GetListByPager("Facorites", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion  BasicMethod
	}
}
