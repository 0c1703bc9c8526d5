/*
 * Reads and writes rows of the SMSRecharge table for the BraveRel.Model.SMSRecharge entity:
 * existence checks, insert, update, delete, loading one row, and plain or paged list queries.
 * Every database call goes through NewBaseDal, a fresh BaseDal bound to the WelleLixDB_Sys
 * database. Each method builds its SQL text and hands it over together with an optional
 * SqlTransaction, which the Guid Exists and the write overloads accept, so several calls can share
 * one transaction. Single-record methods bind values through typed SqlParameters, while the string
 * overloads place caller-supplied SQL fragments directly into the statement. Errors are passed to
 * ExceptionHandler.HandleException and then become false, 0 or null, except in Add, which
 * rethrows.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SMSRecharge
	/// </summary>
	public class SMSRecharge
	{
		public SMSRecharge()
		{}

        /// <summary>
        /// Returns a new BaseDal on each access, so no BaseDal instance is shared between calls,
        /// and every method of the class uses the database name fixed here.
        /// </summary>
        private BaseDal NewBaseDal
        {
            get { return new BaseDal("WelleLixDB_Sys"); }
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Counts the rows whose Id matches and leaves the yes/no decision to BaseDal.Exists.
			// Any exception is reported and turned into false, so an error looks the same as a
			// missing row.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from SMSRecharge");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

				return NewBaseDal.Exists(tran, strSql.ToString(),parameters);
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
            // The where text is appended after " where " as given. Blank or whitespace-only text
            // counts the whole table, and a null where throws inside the try, so the method
            // returns false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SMSRecharge");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return NewBaseDal.Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.SMSRecharge model)
		{
            // Runs without a transaction by passing null as tran to the overload below.
            return Add(model, null);
		}

        /// <summary>
        /// 开启事务修改
        /// </summary>
        public virtual bool Add(BraveRel.Model.SMSRecharge model, SqlTransaction tran)
		{
			// Inserts every column from the model in one statement, and true means at least one
			// row was affected. Unlike the other write methods, a failure is reported and then
			// rethrown, so callers get the exception instead of false.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into SMSRecharge(");
				strSql.Append("Id,ManufacturersId,CustomerId,SMSOrderNo,RechargeMoney,RechargeQty,Creater,CreatedDate,State,InvoiceState,Release");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@SMSOrderNo,@RechargeMoney,@RechargeQty,@Creater,@CreatedDate,@State,@InvoiceState,@Release");
				strSql.Append(") ");
				// The index assignments below depend on this array's order. Adding a column means
				// changing the column list, the values list, this array and the assignments
				// together.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SMSOrderNo", SqlDbType.VarChar,50),
					new SqlParameter("@RechargeMoney", SqlDbType.Decimal,9),
					new SqlParameter("@RechargeQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@InvoiceState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.SMSOrderNo;
				parameters[4].Value = model.RechargeMoney;
				parameters[5].Value = model.RechargeQty;
				parameters[6].Value = model.Creater;
				parameters[7].Value = model.CreatedDate;
				parameters[8].Value = model.State;
				parameters[9].Value = model.InvoiceState;
				parameters[10].Value = model.Release;

                // tran may be null; the affected-row count returned by ExecuteSqlTran alone
                // decides the result.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
				throw e;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SMSRecharge model)
		{
            return Update(model, null);
        }

        /// <summary>
        /// 开启事务修改
        /// </summary>
        public virtual bool Update(BraveRel.Model.SMSRecharge model, SqlTransaction tran)
		{
			// Overwrites every column of the row whose Id matches model.Id, including Id itself
			// with the same value, so the key never changes. Returns false when no row matches or
			// when anything throws.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update SMSRecharge set ");
				strSql.Append(" Id = @Id , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" CustomerId = @CustomerId , ");
				strSql.Append(" SMSOrderNo = @SMSOrderNo , ");
				strSql.Append(" RechargeMoney = @RechargeMoney , ");
				strSql.Append(" RechargeQty = @RechargeQty , ");
				strSql.Append(" Creater = @Creater , ");
				strSql.Append(" CreatedDate = @CreatedDate , ");
				strSql.Append(" State = @State , ");
				strSql.Append(" InvoiceState = @InvoiceState , ");
				strSql.Append(" Release = @Release  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				// Same parameter layout as in Add, index for index, so the assignments below
				// mirror the insert.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SMSOrderNo", SqlDbType.VarChar,50),
					new SqlParameter("@RechargeMoney", SqlDbType.Decimal,9),
					new SqlParameter("@RechargeQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@InvoiceState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.SMSOrderNo;
				parameters[4].Value = model.RechargeMoney;
				parameters[5].Value = model.RechargeQty;
				parameters[6].Value = model.Creater;
				parameters[7].Value = model.CreatedDate;
				parameters[8].Value = model.State;
				parameters[9].Value = model.InvoiceState;
				parameters[10].Value = model.Release;

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// Overload without a transaction; it passes null as tran and behaves like the
        /// three-argument form.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 开启事务修改
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments go into the statement verbatim and must be valid T-SQL. For
                // example, setAttSql "State=1" and where "RechargeQty>0" give "UPDATE SMSRecharge
                // SET State=1 WHERE RechargeQty>0". An empty where leaves a bare WHERE, the
                // statement fails, and the method returns false.
                string strSql = string.Format("UPDATE SMSRecharge  SET {0} WHERE {1}", setAttSql, where);
                if (NewBaseDal.ExecuteSqlTran(tran, strSql) > 0)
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
            return Delete(Id, null);
		}

        /// <summary>
        /// 事务删除数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
			
			// Deletes by key and returns true only if a row was removed, so an Id that does not
			// exist gives false, the same as an error.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from SMSRecharge ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {

            try
            {
                // ids is placed inside IN ( ) as given, so it must already be a comma-separated
                // list of SQL literals, with each Guid quoted. An empty string produces IN (),
                // which fails and returns false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SMSRecharge ");
                strSql.Append(" where ID in (" + ids + ")  ");

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {

            try
            {
                // Returns the affected-row count from ExecuteSqlTran. Errors also return 0, so 0
                // does not tell a failure from no matching rows. An empty where leaves a bare
                // where and the statement fails.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SMSRecharge ");
                strSql.Append(string.Format(" where {0} ", where));
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.SMSRecharge GetModel(Guid Id)
		{
			
			// Fills a new model from the first row matching Id. Returns null when nothing matches
			// or when any step throws.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, ManufacturersId, CustomerId, SMSOrderNo, RechargeMoney, RechargeQty, Creater, CreatedDate, State, InvoiceState, Release  ");
				strSql.Append("  from SMSRecharge ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

				BraveRel.Model.SMSRecharge model=new BraveRel.Model.SMSRecharge();
				DataSet ds= NewBaseDal.Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					// A DBNull column converts to an empty string. Each non-string field is
					// therefore parsed only when its text is non-empty and otherwise keeps the
					// model's default value.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id= Guid.Parse( ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse( ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse( ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					// String columns are assigned directly, so a NULL in the database becomes an
					// empty string instead of null.
					model.SMSOrderNo= ds.Tables[0].Rows[0]["SMSOrderNo"].ToString();
					if(ds.Tables[0].Rows[0]["RechargeMoney"].ToString()!="")
					{
						model.RechargeMoney=decimal.Parse(ds.Tables[0].Rows[0]["RechargeMoney"].ToString());
					}
					if(ds.Tables[0].Rows[0]["RechargeQty"].ToString()!="")
					{
						model.RechargeQty=int.Parse(ds.Tables[0].Rows[0]["RechargeQty"].ToString());
					}
					model.Creater= ds.Tables[0].Rows[0]["Creater"].ToString();
					if(ds.Tables[0].Rows[0]["CreatedDate"].ToString()!="")
					{
						model.CreatedDate=DateTime.Parse(ds.Tables[0].Rows[0]["CreatedDate"].ToString());
					}
					if(ds.Tables[0].Rows[0]["State"].ToString()!="")
					{
						model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
					}
					if(ds.Tables[0].Rows[0]["InvoiceState"].ToString()!="")
					{
						model.InvoiceState=int.Parse(ds.Tables[0].Rows[0]["InvoiceState"].ToString());
					}
					// The bit column is read through its text: "1" or "true" in any letter case
					// gives true, and any other non-empty text gives false. A NULL leaves the
					// default.
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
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
                // Selects all columns. A blank strWhere returns the whole table, and a null one
                // throws, so the method returns null, as it does on any error.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM SMSRecharge ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try
			{
				// Builds "select [top n] columns FROM SMSRecharge [where ...] order by ...". With
				// top 10, fileNames "Id,State", strWhere "State=1" and orderBy "CreatedDate desc",
				// the text is "select  top 10 Id,State FROM  SMSRecharge  where State=1 order by
				// CreatedDate desc".
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// Zero or a negative top drops the TOP clause, so all matching rows come back.
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				strSql.Append(" "+fileNames+" FROM  SMSRecharge ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// The order by clause is always appended, so an empty orderBy leaves it dangling,
				// the query fails, and null is returned.
				strSql.Append(" order by "+orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                // Paging and the value of Counts come from BaseDal.GetListByPager, here with all
                // columns. On failure Counts is set to 0 because an out parameter must be assigned
                // before returning.
                return NewBaseDal.GetListByPager("SMSRecharge", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
		    }
		    catch (Exception e)
		    {
		        ExceptionHandler.HandleException(e);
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
                // Same as the paged overload above, except that fldName chooses the columns passed
                // to the pager.
                return NewBaseDal.GetListByPager("SMSRecharge", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
