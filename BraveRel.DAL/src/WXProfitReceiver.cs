/*
 * Reads and writes rows of the WXProfitReceiver table through helpers inherited from BaseDal, and
 * maps each row to and from BraveRel.Model.WXProfitReceiver. Methods that take an Id bind it and
 * the other columns as typed SqlParameters. The where, set, ids and column-list overloads paste
 * the caller's SQL text straight into the statement. Each write operation comes as a pair: one
 * overload forwards a null transaction, and the other hands an optional SqlTransaction to
 * ExecuteSqlTran so several calls can run in one transaction. Every method that builds SQL catches
 * all exceptions, passes them to ExceptionHandler.HandleException and returns false, 0 or null, so
 * a caller cannot tell a failure from a miss.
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
    /// WXProfitReceiver
    /// </summary>
    public class WXProfitReceiver : BaseDal
    {
        /// <summary>
        /// Both constructors only pass a database name to BaseDal: this one passes null, and the
        /// other passes the caller's dbname through.
        /// </summary>
        public WXProfitReceiver()
            : base(null)
        { }
        public WXProfitReceiver(string dbname)
            : base(dbname)
        { }

        #region  基本方法
        /// <summary>
        /// Counts the rows with this Id and leaves the true/false decision to the base Exists
        /// overload that takes a transaction; tran defaults to null when no transaction is given.
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WXProfitReceiver");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception Err)
            {
                // An error returns false, the same value as "no such row".
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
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
                strSql.Append("select count(1) from WXProfitReceiver");
                // A blank or all-space condition adds no filter, so the whole table is counted. A
                // null condition throws inside the try and ends as false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // Null parameters are passed because the condition arrives as finished SQL text.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXProfitReceiver model)
        {
            // Forwards with a null transaction.
            return Add(model, null);
        }
		
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXProfitReceiver model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into WXProfitReceiver(");
                strSql.Append("Id,ManufacturersId,MchId,AppId,Account,ItemId,Type,CreateTime,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@MchId,@AppId,@Account,@ItemId,@Type,@CreateTime,@Release");
                strSql.Append(") ");
                // The parameters are filled by index below, so their order must match this array:
                // Id, ManufacturersId, MchId, AppId, Account, ItemId, Type, CreateTime, Release.
                SqlParameter[] parameters = {
										new SqlParameter("@Id", SqlDbType.BigInt,8),
						new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@MchId", SqlDbType.NVarChar,50),
						new SqlParameter("@AppId", SqlDbType.NVarChar,100),
						new SqlParameter("@Account", SqlDbType.NVarChar,200),
						new SqlParameter("@ItemId", SqlDbType.NVarChar,100),
						new SqlParameter("@Type", SqlDbType.Int,4),
						new SqlParameter("@CreateTime", SqlDbType.DateTime),
						new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Id is written from the model value, not generated by this insert. CreateTime is
                // also taken from the model.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.MchId;
                parameters[3].Value = model.AppId;
                parameters[4].Value = model.Account;
                parameters[5].Value = model.ItemId;
                parameters[6].Value = model.Type;
                parameters[7].Value = model.CreateTime;
                parameters[8].Value = model.Release;
				
                // Succeeds only when ExecuteSqlTran returns a positive number.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                    return true;

                return false;
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXProfitReceiver model)
        {
            // Forwards with a null transaction.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXProfitReceiver model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update WXProfitReceiver set ");
                // Id is set to the same @Id value used in the WHERE clause, so the key of the
                // matched row stays as it was.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" MchId = @MchId , ");
                strSql.Append(" AppId = @AppId , ");
                strSql.Append(" Account = @Account , ");
                strSql.Append(" ItemId = @ItemId , ");
                strSql.Append(" Type = @Type , ");
                // CreateTime is left out of the SET list, so an update keeps the stored creation
                // time whatever the model holds.
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Eight parameters, one fewer than Add because CreateTime is not written. Index 7
                // is Release here, not CreateTime.
                SqlParameter[] parameters = {
										new SqlParameter("@Id", SqlDbType.BigInt,8),
						new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@MchId", SqlDbType.NVarChar,50),
						new SqlParameter("@AppId", SqlDbType.NVarChar,100),
						new SqlParameter("@Account", SqlDbType.NVarChar,200),
						new SqlParameter("@ItemId", SqlDbType.NVarChar,100),
						new SqlParameter("@Type", SqlDbType.Int,4),
						new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.MchId;
                parameters[3].Value = model.AppId;
                parameters[4].Value = model.Account;
                parameters[5].Value = model.ItemId;
                parameters[6].Value = model.Type;
                parameters[7].Value = model.Release;
				

                // Returns false when no row has this Id.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                    return true;

                return false;
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards with a null transaction.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both arguments are used as raw SQL. For example, setAttSql "Release = 1" and
                // where "Id = 5" give "UPDATE WXProfitReceiver  SET Release = 1 WHERE Id = 5".
                string sql = string.Format("UPDATE WXProfitReceiver  SET {0} WHERE {1}", setAttSql, where);
			
                if (ExecuteSqlTran(tran, sql) > 0)
                    return true;

                return false;
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Forwards with a null transaction.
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
                strSql.Append("delete from WXProfitReceiver ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;


                // Returns false when no row had this Id.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                    return true;

                return false;
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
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
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WXProfitReceiver ");
                // ids must be a comma-separated list that is valid inside IN. For example, "3,7,9"
                // gives "where ID in (3,7,9)". The method returns true if at least one row was
                // removed.
                strSql.Append(" where ID in (" + ids + ")  ");

                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                    return true;

                return false;
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return false;
            }
        }

        /// <summary>
        /// 按条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 按条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WXProfitReceiver ");
                // There is no empty-condition branch: the text always follows "where". For
                // example, "Release = 0" gives "delete from WXProfitReceiver  where Release = 0 ".
                strSql.Append(string.Format(string.Format(" where {0} ", where)));

                // Returns the number from ExecuteSqlTran itself rather than a bool. It returns 0
                // on error.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return 0;
            }
        }



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WXProfitReceiver GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, MchId, AppId, Account, ItemId, Type, CreateTime, Release  ");
                strSql.Append("  from WXProfitReceiver ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;


                // The model is created before the query, but it is returned only when a row comes
                // back.
                BraveRel.Model.WXProfitReceiver model = new BraveRel.Model.WXProfitReceiver();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row of the first table is read.
                if (ds.Tables[0].Rows.Count > 0)
                {
					// DBNull.ToString() yields "", so a NULL column is skipped here and the model
					// keeps its default value for it.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					// String columns are assigned without a check, so a NULL becomes an empty
					// string.
					model.MchId=ds.Tables[0].Rows[0]["MchId"].ToString();
					model.AppId=ds.Tables[0].Rows[0]["AppId"].ToString();
					model.Account=ds.Tables[0].Rows[0]["Account"].ToString();
					model.ItemId=ds.Tables[0].Rows[0]["ItemId"].ToString();
					if(ds.Tables[0].Rows[0]["Type"].ToString()!="")
					{
						model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						// "1" and any casing of "true" give true, and any other non-empty value
						// such as "0" or "False" gives false.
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
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return null;
            }
            // Reached when no row matches, so a missing Id returns null, the same as an error.
            return null;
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
                strSql.Append(" FROM WXProfitReceiver ");
                // A blank condition returns every row and every column.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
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
                // A top of 0 or less adds no TOP clause. For example, top 10, fileNames "Id,
                // Account", where "" and orderBy "CreateTime desc" give "select  top 10 Id,
                // Account FROM  WXProfitReceiver  order by CreateTime desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  WXProfitReceiver ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // " order by " is always appended, so callers pass a non-empty ordering.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return null;
            }
        }
		
        
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
        {
            try
            {
                // Paging, the ordering and the total in Counts are left to the inherited
                // GetListByPager, here with all columns.
                return GetListByPager("WXProfitReceiver", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                // The out parameter must be assigned before returning, so an error reports 0 rows
                // along with null.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, except that fldName chooses the columns.
                return GetListByPager("WXProfitReceiver", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                Counts = 0;
                return null;
            }
        }
        #endregion  ExtensionMethod

    }
}
