/*
 * Reads and writes rows of the ImageSearchLog table, whose key is a long Id supplied by the
 * caller. It calls the inherited BaseDal methods on itself, so the database used is the one given
 * to the constructor, or null for the parameterless one. Keyed operations send typed
 * SqlParameters, while the where, set, ids, field-list and order-by overloads place caller text
 * directly into the SQL. Each operation catches any exception, reports it to
 * ExceptionHandler.HandleException and returns false, 0 or null. GetModel maps the selected row to
 * a model field by field and keeps defaults where a column is NULL.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
namespace BraveRel.DAL{	
	/// <summary>
	/// 数据访问类:ImageSearchLog
	/// </summary>
	public class ImageSearchLog:BaseDal
	{
		/// <summary>
		/// Hands null to BaseDal as the database name; which connection that selects is decided
		/// inside BaseDal.
		/// </summary>
		public ImageSearchLog():base(null){			
		}
        /// <summary>
        /// Lets a caller pick the database by name, and every method below works against it through
        /// the inherited members.
        /// </summary>
        public ImageSearchLog(string dbname) : base(dbname)
        {
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ImageSearchLog");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                // The value is typed as BigInt to match the long key.
                parameters[0].Value = Id;

                // Calls the inherited Exists on this instance, so the check uses this object's
                // database and the caller's transaction when one is given.
                return Exists(tran, strSql.ToString(), parameters);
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
                strSql.Append("select count(1) from ImageSearchLog");
                // A blank where counts the whole table; a null where throws on Trim and is caught,
                // returning false.
                if (where.Trim() != "")
                    strSql.Append(" where " + where);
                return Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.ImageSearchLog model)
		{
			// Same as the two-argument form, run with no transaction.
			return Add(model,null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ImageSearchLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ImageSearchLog(");
                // Id is inserted from the model, so its value comes from the caller and is not
                // generated by this method.
                strSql.Append("Id,ManufacturersId,CustomerId,UserAccount,Type,Qty,Source,UsedTime,CreateTime,Remark,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@UserAccount,@Type,@Qty,@Source,@UsedTime,@CreateTime,@Remark,@Release");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@UserAccount", SqlDbType.NVarChar,100),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Qty", SqlDbType.Int,4),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@UsedTime", SqlDbType.DateTime),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.UserAccount;
                parameters[4].Value = model.Type;
                parameters[5].Value = model.Qty;
                parameters[6].Value = model.Source;
                // UsedTime and CreateTime are sent unchanged; an unset date is not replaced with
                // DBNull.
                parameters[7].Value = model.UsedTime;
                parameters[8].Value = model.CreateTime;
                parameters[9].Value = model.Remark;
                parameters[10].Value = model.Release;

                // rows is the affected-row count, so a single successful insert gives 1 and true.
                int rows = base.ExecuteSqlTran(tran, strSql.ToString(), parameters);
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ImageSearchLog model)
		{
			return Update(model,null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ImageSearchLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ImageSearchLog set ");
                // Id is set to the same value the where clause matches, so the key never changes
                // through this method.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" UserAccount = @UserAccount , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" Qty = @Qty , ");
                strSql.Append(" Source = @Source , ");
                strSql.Append(" UsedTime = @UsedTime , ");
                strSql.Append(" Remark = @Remark , ");
                // CreateTime is not in the SET list, so an update keeps the stored creation time
                // whatever the model holds.
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Ten parameters follow the order of the SET list; CreateTime has none, so Remark
                // is index 8 and Release is index 9.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@UserAccount", SqlDbType.NVarChar,100),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Qty", SqlDbType.Int,4),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@UsedTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.UserAccount;
                parameters[4].Value = model.Type;
                parameters[5].Value = model.Qty;
                parameters[6].Value = model.Source;
                parameters[7].Value = model.UsedTime;
                parameters[8].Value = model.Remark;
                parameters[9].Value = model.Release;

                // False when no row with this Id exists.
                int rows = base.ExecuteSqlTran(tran, strSql.ToString(), parameters);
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
                // Both strings are inserted verbatim; setAttSql "Qty = 0" with where "Type = 2"
                // yields "UPDATE ImageSearchLog  SET Qty = 0 WHERE Type = 2", which touches every
                // matching row.
                string strSql = string.Format("UPDATE ImageSearchLog  SET {0} WHERE {1}", setAttSql, where);
                // An empty parameter array is sent because all values are already in the text.
                int rows = base.ExecuteSqlTran(tran, strSql, new SqlParameter[0]);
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
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append("delete from ImageSearchLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // True only when a row with this Id was deleted.
                int rows = base.ExecuteSqlTran(tran, strSql.ToString(), parameters);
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
                Comm.ExceptionHandler.HandleException(ex);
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
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ImageSearchLog ");
                // ids is a comma-separated list placed inside IN exactly as written; "1,2,3"
                // deletes rows 1, 2 and 3, and true means at least one was removed.
                strSql.Append(" where ID in (" + ids + ")  ");
                int rows = base.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 通过自定义条件删除指定记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
         /// <summary>
        /// 通过自定义条件删除指定记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ImageSearchLog ");
                // With where "Qty = 0" the statement becomes "delete from ImageSearchLog  where
                // Qty = 0 "; there is no blank check here, so the caller must supply a condition.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));

                // Returns the deleted-row count, and 0 when the delete fails, so the two cases
                // look alike.
                return base.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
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
		public virtual BraveRel.Model.ImageSearchLog GetModel(long Id)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				// Columns are named explicitly, so the row holds exactly the eleven fields mapped
				// below.
				strSql.Append("select Id, ManufacturersId, CustomerId, UserAccount, Type, Qty, Source, UsedTime, CreateTime, Remark, Release  ");
				strSql.Append("  from ImageSearchLog ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
						new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				// The model is built before the query but is returned only when a row is found.
				BraveRel.Model.ImageSearchLog model=new BraveRel.Model.ImageSearchLog();
				DataSet ds=Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					
						// NULL columns read as DBNull, whose ToString is empty, so each check
						// skips the parse and keeps the model's default.
						if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
						if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
						if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					// UserAccount, and Remark below, are copied without a check, so a NULL becomes
					// an empty string.
					model.UserAccount=ds.Tables[0].Rows[0]["UserAccount"].ToString();
						if(ds.Tables[0].Rows[0]["Type"].ToString()!="")
					{
						model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
					}
						if(ds.Tables[0].Rows[0]["Qty"].ToString()!="")
					{
						model.Qty=int.Parse(ds.Tables[0].Rows[0]["Qty"].ToString());
					}
						if(ds.Tables[0].Rows[0]["Source"].ToString()!="")
					{
						model.Source=int.Parse(ds.Tables[0].Rows[0]["Source"].ToString());
					}
						if(ds.Tables[0].Rows[0]["UsedTime"].ToString()!="")
					{
						model.UsedTime=DateTime.Parse(ds.Tables[0].Rows[0]["UsedTime"].ToString());
					}
						if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
						if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
						{
							// "1" or any casing of "true" gives true; a bit column read back as
							// bool prints "True", which matches after ToLower.
							if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
							{
							model.Release=true;
							}
							else
							{
								model.Release=false;
							}
						}
					return model;
				}
				else
				{
					// No row with this Id gives null, the same result as a failed query.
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
				strSql.Append(" FROM ImageSearchLog ");
				// A blank strWhere returns the whole table, and a null one throws and is caught,
				// giving null.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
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
                if (top > 0)
                {
                    // A non-positive top means no TOP clause; top 20 gives "select  top 20
                    // <fields> FROM  ImageSearchLog ...".
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ImageSearchLog ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always written, so orderBy must hold at least one column; otherwise
                // the SQL is invalid and null comes back.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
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
                // Paging and the total count are left to the inherited GetListByPager, which reads
                // all columns.
                return GetListByPager("ImageSearchLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be set on every path, so a failure reports
                // 0.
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
                // Same paging call, with fldName choosing the columns.
                return GetListByPager("ImageSearchLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
