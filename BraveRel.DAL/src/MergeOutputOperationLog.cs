/*
 * Reads and writes rows of the MergeOutputOperationLog table. Each row holds position, action and
 * controller names, bill and operation types, a message and a creator alongside a MergeOutputId.
 * The class follows the same pattern as the MergeOutput data class: each write has an overload
 * without a transaction that passes null to a SqlTransaction overload, keyed calls bind Id as a
 * parameter, and filter, set and id-list text is spliced into the SQL as given. Statements run
 * through the inherited BaseDal helpers. Each method that runs SQL catches exceptions, reports
 * them to ExceptionHandler and returns false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:MergeOutputOperationLog
	/// </summary>
	public class MergeOutputOperationLog:BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal; the second constructor forwards dbname
		/// instead.
		/// </summary>
		public MergeOutputOperationLog(): base(null)
		{}
        public MergeOutputOperationLog(string dbname)
            : base(dbname)
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Counts rows with this Id through the base Exists helper, inside tran when one is
			// given. An exception yields false, the same as having no row.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from MergeOutputOperationLog");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(),parameters);
			}
			catch(Exception e)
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
			// A blank where drops the WHERE clause, so the count spans the whole table; a null
			// where throws on Trim and yields false.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from MergeOutputOperationLog");
                if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				return Exists(strSql.ToString(),null);
			}
			catch(Exception e)
			{
                ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.MergeOutputOperationLog model)
		{
            // Inserts without a transaction by passing null to the overload below.
            return Add(model,null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MergeOutputOperationLog model,SqlTransaction tran)
        {
		   // Inserts all thirteen columns, including the Id and CreateTime supplied by the caller,
		   // and returns true when at least one row was affected.
		   try
		   {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into MergeOutputOperationLog(");
			strSql.Append("Id,ManufacturersId,CustomerId,MergeOutputId,Position,ActionName,ControllersName,BillType,OpType,OpTypeName,Message,CreateTime,Creater");
			strSql.Append(") values (");
			strSql.Append("@Id,@ManufacturersId,@CustomerId,@MergeOutputId,@Position,@ActionName,@ControllersName,@BillType,@OpType,@OpTypeName,@Message,@CreateTime,@Creater");
			strSql.Append(") ");
			// The sizes are 16 bytes for each uniqueidentifier and -1 for Message, which SqlClient
			// treats as varchar(max). The indices below follow this order, so CreateTime is 11 and
			// Creater is 12.
			SqlParameter[] parameters = {
				new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
				new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
				new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
				new SqlParameter("@MergeOutputId", SqlDbType.UniqueIdentifier,16),
				new SqlParameter("@Position", SqlDbType.VarChar,1024),
				new SqlParameter("@ActionName", SqlDbType.VarChar,1024),
				new SqlParameter("@ControllersName", SqlDbType.VarChar,100),
				new SqlParameter("@BillType", SqlDbType.Int,4),
				new SqlParameter("@OpType", SqlDbType.Int,4),
				new SqlParameter("@OpTypeName", SqlDbType.VarChar,50),
				new SqlParameter("@Message", SqlDbType.VarChar,-1),
				new SqlParameter("@CreateTime", SqlDbType.DateTime),
				new SqlParameter("@Creater", SqlDbType.VarChar,50)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.MergeOutputId;
			parameters[4].Value = model.Position;
			parameters[5].Value = model.ActionName;
			parameters[6].Value = model.ControllersName;
			parameters[7].Value = model.BillType;
			parameters[8].Value = model.OpType;
			parameters[9].Value = model.OpTypeName;
			parameters[10].Value = model.Message;
			parameters[11].Value = model.CreateTime;
			parameters[12].Value = model.Creater;

            // Success means a positive affected count, and 0 gives false. An exception is reported
            // and also gives false, so the two cases look alike to the caller.
            if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
		    {
		        return true;
		    }
		    else
		    {
		        return false;
		    }
		   }
		   catch(Exception e)
		   {
               ExceptionHandler.HandleException(e);
			   return false;
		   }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MergeOutputOperationLog model)
		{
		    // Updates without a transaction.
		    return Update(model, null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MergeOutputOperationLog model, SqlTransaction tran)
        {
            // Overwrites every column except CreateTime for the row matching model.Id, so the time
            // written by Add stays. Because CreateTime is absent, Creater sits at index 11 here
            // instead of 12.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update MergeOutputOperationLog set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" MergeOutputId = @MergeOutputId , ");
                strSql.Append(" Position = @Position , ");
                strSql.Append(" ActionName = @ActionName , ");
                strSql.Append(" ControllersName = @ControllersName , ");
                strSql.Append(" BillType = @BillType , ");
                strSql.Append(" OpType = @OpType , ");
                strSql.Append(" OpTypeName = @OpTypeName , ");
                strSql.Append(" Message = @Message , ");
                strSql.Append(" Creater = @Creater  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@MergeOutputId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Position", SqlDbType.VarChar,1024),
					new SqlParameter("@ActionName", SqlDbType.VarChar,1024),
					new SqlParameter("@ControllersName", SqlDbType.VarChar,100),
					new SqlParameter("@BillType", SqlDbType.Int,4),
					new SqlParameter("@OpType", SqlDbType.Int,4),
					new SqlParameter("@OpTypeName", SqlDbType.VarChar,50),
					new SqlParameter("@Message", SqlDbType.VarChar,-1),
					new SqlParameter("@Creater", SqlDbType.VarChar,50)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.MergeOutputId;
                parameters[4].Value = model.Position;
                parameters[5].Value = model.ActionName;
                parameters[6].Value = model.ControllersName;
                parameters[7].Value = model.BillType;
                parameters[8].Value = model.OpType;
                parameters[9].Value = model.OpTypeName;
                parameters[10].Value = model.Message;
                parameters[11].Value = model.Creater;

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
            // Runs a free-form UPDATE without a transaction.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                // setAttSql and where go into the text as they are, for example "Message = 'done'"
                // with an Id condition. An empty where leaves a bare WHERE, which fails into the
                // false path.
                strSql.Append(string.Format("UPDATE MergeOutputOperationLog  SET {0} WHERE {1}", setAttSql, where));

                // This ExecuteSqlTran overload takes no parameter array, since the statement is
                // entirely text.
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
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
		    // Deletes by key without a transaction.
		    return Delete(Id,null);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            // Returns true when at least one row with this Id was deleted; an Id with no row gives
            // false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MergeOutputOperationLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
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
			// Deletes by an id list without a transaction.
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
                strSql.Append("delete from MergeOutputOperationLog ");
                // ids is placed inside IN (...) unchanged, so it must be comma-separated SQL
                // literals, such as quoted GUID strings. A true result means at least one row was
                // deleted, not that every listed id existed.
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
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Deletes by a raw condition without a transaction.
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
                strSql.Append("delete from MergeOutputOperationLog ");
                // The condition follows " where " unchanged, so where must be non-empty T-SQL. The
                // affected row count is returned, or 0 after an exception.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));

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
		public virtual BraveRel.Model.MergeOutputOperationLog GetModel(Guid Id)
		{
            // Reads only the first row returned for Id into a new model; no row, or any query or
            // parse error, gives null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, CustomerId, MergeOutputId, Position, ActionName, ControllersName, BillType, OpType, OpTypeName, Message, CreateTime, Creater  ");
                strSql.Append("  from MergeOutputOperationLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                BraveRel.Model.MergeOutputOperationLog model = new BraveRel.Model.MergeOutputOperationLog();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString() returns "", so these checks leave NULL key, type and date
                    // columns at the model's defaults instead of letting Guid.Parse or int.Parse
                    // throw.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MergeOutputId"].ToString() != "")
                    {
                        model.MergeOutputId = Guid.Parse(ds.Tables[0].Rows[0]["MergeOutputId"].ToString());
                    }
                    // Text columns skip the check, so a NULL value comes back as an empty string,
                    // never null.
                    model.Position = ds.Tables[0].Rows[0]["Position"].ToString();
                    model.ActionName = ds.Tables[0].Rows[0]["ActionName"].ToString();
                    model.ControllersName = ds.Tables[0].Rows[0]["ControllersName"].ToString();
                    if (ds.Tables[0].Rows[0]["BillType"].ToString() != "")
                    {
                        model.BillType = int.Parse(ds.Tables[0].Rows[0]["BillType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OpType"].ToString() != "")
                    {
                        model.OpType = int.Parse(ds.Tables[0].Rows[0]["OpType"].ToString());
                    }
                    model.OpTypeName = ds.Tables[0].Rows[0]["OpTypeName"].ToString();
                    model.Message = ds.Tables[0].Rows[0]["Message"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // Parsing the default text form of a DateTime in the current culture drops
                        // fractional seconds, so the returned CreateTime is truncated to the
                        // second.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();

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
		    // Returns all columns of the matching rows from the first table of the Query result. A
		    // blank strWhere returns the whole table, and a null or failing filter returns null.
		    try
		    {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM MergeOutputOperationLog ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
		    // For example, top 5, fileNames "Id,Message", strWhere "OpType = 2" and orderBy
		    // "CreateTime desc" select Id and Message of the five matching rows with the latest
		    // CreateTime. A top of zero or less omits TOP, and orderBy must be non-empty because
		    // ORDER BY is always appended.
		    try
		    {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  MergeOutputOperationLog ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
        /// 获得数据分页列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Pages over all columns through the base GetListByPager, which fills Counts. After an
            // exception Counts is set to 0, so the out parameter is always assigned.
            try
            {
                return GetListByPager("MergeOutputOperationLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// 获得数据分页列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same paging as above, but with the caller's column list in fldName.
                return GetListByPager("MergeOutputOperationLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
