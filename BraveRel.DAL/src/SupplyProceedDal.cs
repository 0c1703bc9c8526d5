/*
 * Reads and writes rows of the ProceedsData table, and reads the View_SProceedList view, through a
 * BaseDal built for "SupplyDB" on every access. Each method builds a SQL string and binds typed
 * SqlParameters where it takes a key or a model. It then hands the text to BaseDal, optionally
 * inside a caller's SqlTransaction, and the overloads without a transaction forward null to the
 * transactional ones. Every method except GetMoneyData catches any exception, passes it to
 * ExceptionHandler.HandleException and returns false, 0 or null instead of throwing. Several
 * methods splice caller-written WHERE, SET, ORDER BY, column or id text straight into the SQL, so
 * those arguments must be valid T-SQL fragments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProceedsData
	/// </summary>
	public class SupplyProceedDal
	{
		/// <summary>
		/// Each read of this property constructs a new BaseDal with the name "SupplyDB", so no
		/// BaseDal instance is kept on the object or shared between method calls.
		/// </summary>
		private BaseDal NewBaseDal { get { return new BaseDal("SupplyDB"); } }
		/// <summary>
		/// The class holds no state of its own; all database work goes through the NewBaseDal
		/// property.
		/// </summary>
		public SupplyProceedDal()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows whose Id matches. Any exception, including a failed connection, is
			// handled and reported as false, so false means either no such row or a failed query.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ProceedsData");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				// Uses the BaseDal.Exists overload that takes a transaction, so the check can run
				// inside tran; tran defaults to null.
				return NewBaseDal.Exists(tran, strSql.ToString(),parameters);
			}
			catch (Exception ex)
			{
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
        {
			// The where text is appended after " where " verbatim, e.g. "State=1" gives "select
			// count(1) from ProceedsData where State=1". An empty or whitespace-only string counts
			// every row, and a null where throws at Trim, lands in the catch and returns false.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ProceedsData");
				if(where.Trim()!="")
				{
					strSql.Append(" where "+where);
				}
				// No parameters and no transaction are passed, since the condition is already
				// written into the SQL text.
				return NewBaseDal.Exists(strSql.ToString(), null);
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
		public virtual bool Add(Model.ProceedsData model)
		{
			// Passes null for the transaction argument.
			return Add(model, null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(Model.ProceedsData model, SqlTransaction tran)
		{
			// Inserts all 25 columns including Id, so the caller must supply the key in model.Id;
			// this method does not generate it. A duplicate Id or any other database error
			// surfaces as an exception, is handled, and yields false.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into ProceedsData(");
				strSql.Append("Id,ManufacturersId,OrderId,OrderNo,CustomerId,BankAccountId,PaymentNo,Money,PaymentType,ProceedsType,LogTime,CheckTime,CreateTime,State,ProceedsInfo,Remark,Balance,Release,CreaterId,CreaterName,CheckerId,CheckerName,PointRule,Transaction_id,CancelRemark");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@OrderId,@OrderNo,@CustomerId,@BankAccountId,@PaymentNo,@Money,@PaymentType,@ProceedsType,@LogTime,@CheckTime,@CreateTime,@State,@ProceedsInfo,@Remark,@Balance,@Release,@CreaterId,@CreaterName,@CheckerId,@CheckerName,@PointRule,@Transaction_id,@CancelRemark");
				strSql.Append(") ");

				// Values are assigned by array position below, not by name, so adding a column in
				// the middle of this list shifts every later index. The sizes 50 and 1000 declare
				// the length of each NVarChar parameter.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BankAccountId", SqlDbType.BigInt,8),
					new SqlParameter("@PaymentNo", SqlDbType.NVarChar,50),
					new SqlParameter("@Money", SqlDbType.Money,8),
					new SqlParameter("@PaymentType", SqlDbType.Int,4),
					new SqlParameter("@ProceedsType", SqlDbType.Int,4),
					new SqlParameter("@LogTime", SqlDbType.DateTime),
					new SqlParameter("@CheckTime", SqlDbType.DateTime),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@ProceedsInfo", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@Balance", SqlDbType.Money,8),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CreaterId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreaterName", SqlDbType.NVarChar,50),
					new SqlParameter("@CheckerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CheckerName", SqlDbType.NVarChar,50),
					new SqlParameter("@PointRule", SqlDbType.NVarChar,50),
					new SqlParameter("@Transaction_id", SqlDbType.NVarChar,50),
					new SqlParameter("@CancelRemark", SqlDbType.NVarChar,1000)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.OrderId;
				parameters[3].Value = model.OrderNo;
				parameters[4].Value = model.CustomerId;
				parameters[5].Value = model.BankAccountId;
				parameters[6].Value = model.PaymentNo;
				parameters[7].Value = model.Money;
				parameters[8].Value = model.PaymentType;
				parameters[9].Value = model.ProceedsType;
				parameters[10].Value = model.LogTime;
				parameters[11].Value = model.CheckTime;
				parameters[12].Value = model.CreateTime;
				parameters[13].Value = model.State;
				parameters[14].Value = model.ProceedsInfo;
				parameters[15].Value = model.Remark;
				parameters[16].Value = model.Balance;
				parameters[17].Value = model.Release;
				parameters[18].Value = model.CreaterId;
				parameters[19].Value = model.CreaterName;
				parameters[20].Value = model.CheckerId;
				parameters[21].Value = model.CheckerName;
				parameters[22].Value = model.PointRule;
				parameters[23].Value = model.Transaction_id;
				parameters[24].Value = model.CancelRemark;

				// Any positive result from ExecuteSqlTran counts as success; a one-row insert
				// returns true.
				if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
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
		public virtual bool Update(Model.ProceedsData model)
		{
			// Passes null for the transaction argument.
			return Update(model, null);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.ProceedsData model, SqlTransaction tran)
        {
            // Overwrites every column except CreateTime for the row whose Id equals model.Id;
            // setting Id to itself keeps the key unchanged, and leaving CreateTime out keeps the
            // stored creation time. Returns false when no row has that Id, since nothing is
            // affected, and also when an exception is handled.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ProceedsData set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" OrderNo = @OrderNo , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" BankAccountId = @BankAccountId , ");
                strSql.Append(" PaymentNo = @PaymentNo , ");
                strSql.Append(" Money = @Money , ");
                strSql.Append(" PaymentType = @PaymentType , ");
                strSql.Append(" ProceedsType = @ProceedsType , ");
                strSql.Append(" LogTime = @LogTime , ");
                strSql.Append(" CheckTime = @CheckTime , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" ProceedsInfo = @ProceedsInfo , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Balance = @Balance , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" CreaterId = @CreaterId , ");
                strSql.Append(" CreaterName = @CreaterName , ");
                strSql.Append(" CheckerId = @CheckerId , ");
                strSql.Append(" CheckerName = @CheckerName , ");
                strSql.Append(" PointRule = @PointRule , ");
                strSql.Append(" Transaction_id = @Transaction_id , ");
                strSql.Append(" CancelRemark = @CancelRemark  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // This array has 24 entries, one fewer than in Add because @CreateTime is absent.
                // From State onward each index is one lower than in Add (State is 12 here, 13
                // there), so assignment lines cannot be copied between the two methods unchanged.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BankAccountId", SqlDbType.BigInt,8),
					new SqlParameter("@PaymentNo", SqlDbType.NVarChar,50),
					new SqlParameter("@Money", SqlDbType.Money,8),
					new SqlParameter("@PaymentType", SqlDbType.Int,4),
					new SqlParameter("@ProceedsType", SqlDbType.Int,4),
					new SqlParameter("@LogTime", SqlDbType.DateTime),
					new SqlParameter("@CheckTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@ProceedsInfo", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@Balance", SqlDbType.Money,8),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CreaterId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreaterName", SqlDbType.NVarChar,50),
					new SqlParameter("@CheckerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CheckerName", SqlDbType.NVarChar,50),
					new SqlParameter("@PointRule", SqlDbType.NVarChar,50),
					new SqlParameter("@Transaction_id", SqlDbType.NVarChar,50),
					new SqlParameter("@CancelRemark", SqlDbType.NVarChar,1000)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.OrderId;
                parameters[3].Value = model.OrderNo;
                parameters[4].Value = model.CustomerId;
                parameters[5].Value = model.BankAccountId;
                parameters[6].Value = model.PaymentNo;
                parameters[7].Value = model.Money;
                parameters[8].Value = model.PaymentType;
                parameters[9].Value = model.ProceedsType;
                parameters[10].Value = model.LogTime;
                parameters[11].Value = model.CheckTime;
                parameters[12].Value = model.State;
                parameters[13].Value = model.ProceedsInfo;
                parameters[14].Value = model.Remark;
                parameters[15].Value = model.Balance;
                parameters[16].Value = model.Release;
                parameters[17].Value = model.CreaterId;
                parameters[18].Value = model.CreaterName;
                parameters[19].Value = model.CheckerId;
                parameters[20].Value = model.CheckerName;
                parameters[21].Value = model.PointRule;
                parameters[22].Value = model.Transaction_id;
                parameters[23].Value = model.CancelRemark;

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// 执行批量Update
        /// 主要用于需要一次更新多张表的操作
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Passes null for the transaction argument.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 执行批量Update
        /// 主要用于需要一次更新多张表的操作
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Builds the statement from two raw fragments, e.g. setAttSql "State=2" and where
            // "Id=5" give "UPDATE ProceedsData  SET State=2 WHERE Id=5". No parameters are bound,
            // so values must already be SQL literals inside the fragments. An empty where leaves
            // "WHERE " with nothing after it, a syntax error that is handled and returns false.
            try
            {
                var upStr = string.Format("UPDATE ProceedsData  SET {0} WHERE {1}", setAttSql, where);

                // Returns true when at least one row changed; an update matching no rows returns
                // false, the same as a failure.
                if (NewBaseDal.ExecuteSqlTran(tran, upStr, new SqlParameter[0]) > 0)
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
			// Passes null for the transaction argument.
			return Delete(Id, null);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			
			// Deletes rows whose Id equals the argument; false covers both a missing row and a
			// handled exception.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from ProceedsData ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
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
				// ids goes inside IN (...) unchanged, so it must be a comma-separated list of
				// literals, e.g. "3,7,9" gives "where ID in (3,7,9)". An empty string produces "in
				// ()", a syntax error that is handled and reported as false. True means at least
				// one listed row was removed, not that all of them were.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from ProceedsData ");
				strSql.Append(" where ID in ("+ids+")  ");
				
				if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),new SqlParameter[0]) > 0)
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
		public virtual int DeleteByWhere(string where)
		{
            // Passes null for the transaction argument.
            return DeleteByWhere(where, null);
		}

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Unlike the other deletes this returns the count from ExecuteSqlTran, so callers can
            // see how many rows went; 0 means either nothing matched or an exception was handled.
            // An empty where leaves " where  " with no condition, which is a syntax error and
            // yields 0.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProceedsData ");
                strSql.Append(string.Format(@" where {0} ", where));

                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        
		#endregion  BasicMethod
		#region  ExtensionMethod

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual Model.ProceedsData GetModel(long Id)
		{
			
			// Selects the 25 columns by key and maps the returned row into a new model; null is
			// returned when no row matches or when an error is handled.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, ManufacturersId, OrderId, OrderNo, CustomerId, BankAccountId, PaymentNo, Money, PaymentType, ProceedsType, LogTime, CheckTime, CreateTime, State, ProceedsInfo, Remark, Balance, Release, CreaterId, CreaterName, CheckerId, CheckerName, PointRule, Transaction_id, CancelRemark  ");
				strSql.Append("  from ProceedsData ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				Model.ProceedsData model=new Model.ProceedsData();
				DataSet ds=NewBaseDal.Query(strSql.ToString(),parameters);
				// Only row 0 is read; any further rows with the same Id are ignored.
				if(ds.Tables[0].Rows.Count>0)
				{
					// Each non-string column is tested through ToString first: DBNull converts to
					// "", so a NULL column leaves the model property untouched instead of failing
					// inside Parse.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ProceedsType"].ToString()!="")
					{
						model.ProceedsType=int.Parse(ds.Tables[0].Rows[0]["ProceedsType"].ToString());
					}
					if(ds.Tables[0].Rows[0]["LogTime"].ToString()!="")
					{
						model.LogTime=DateTime.Parse(ds.Tables[0].Rows[0]["LogTime"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CheckTime"].ToString()!="")
					{
						model.CheckTime=DateTime.Parse(ds.Tables[0].Rows[0]["CheckTime"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					if(ds.Tables[0].Rows[0]["State"].ToString()!="")
					{
						model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ProceedsInfo"].ToString()!="")
					{
						model.ProceedsInfo=int.Parse(ds.Tables[0].Rows[0]["ProceedsInfo"].ToString());
					}
					// String columns skip that test, so a NULL Remark becomes "" rather than null;
					// the same holds for the other string fields below.
					model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
					if(ds.Tables[0].Rows[0]["Balance"].ToString()!="")
					{
						model.Balance=decimal.Parse(ds.Tables[0].Rows[0]["Balance"].ToString());
					}
					// A Bit column comes back as a bool whose text is "True" or "False";
					// lowercasing turns "True" into "true", and the "1" test also accepts a
					// numeric form. Anything else, including "False", sets Release to false.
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
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						// Guid columns are rebuilt from their text form; NULL ones are skipped by
						// the empty-string check.
						model.ManufacturersId=new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CreaterId"].ToString()!="")
					{
						model.CreaterId=new Guid(ds.Tables[0].Rows[0]["CreaterId"].ToString());
					}
					model.CreaterName=ds.Tables[0].Rows[0]["CreaterName"].ToString();
					if(ds.Tables[0].Rows[0]["CheckerId"].ToString()!="")
					{
						model.CheckerId=new Guid(ds.Tables[0].Rows[0]["CheckerId"].ToString());
					}
					model.CheckerName=ds.Tables[0].Rows[0]["CheckerName"].ToString();
					if(ds.Tables[0].Rows[0]["OrderId"].ToString()!="")
					{
						model.OrderId=long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
					}
					model.OrderNo=ds.Tables[0].Rows[0]["OrderNo"].ToString();
					if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
					{
						model.CustomerId=new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["BankAccountId"].ToString()!="")
					{
						model.BankAccountId=long.Parse(ds.Tables[0].Rows[0]["BankAccountId"].ToString());
					}
					model.PaymentNo=ds.Tables[0].Rows[0]["PaymentNo"].ToString();
					if(ds.Tables[0].Rows[0]["Money"].ToString()!="")
					{
						model.Money=decimal.Parse(ds.Tables[0].Rows[0]["Money"].ToString());
					}
					if(ds.Tables[0].Rows[0]["PaymentType"].ToString()!="")
					{
						model.PaymentType=int.Parse(ds.Tables[0].Rows[0]["PaymentType"].ToString());
					}
					model.PointRule=ds.Tables[0].Rows[0]["PointRule"].ToString();
					model.Transaction_id=ds.Tables[0].Rows[0]["Transaction_id"].ToString();
					model.CancelRemark=ds.Tables[0].Rows[0]["CancelRemark"].ToString();
					return model;
				}
				else
				{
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
			
			// Returns all columns of the matching rows as the first table of the DataSet. An empty
			// or whitespace-only strWhere returns the whole table, while a null one throws at Trim
			// and the method returns null.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM ProceedsData ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			// Example: top 10, fileNames "Id,Money", strWhere "State=1", orderBy "Id desc" build
			// "select  top 10 Id,Money FROM  ProceedsData  where State=1 order by Id desc". A top
			// of 0 or less omits TOP, so all matching rows come back. strWhere must not be null,
			// because Trim would throw and null would be returned; orderBy may be null or empty.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
			    if(top>0)
			    {
			        strSql.Append(" top "+top);
			    }
				strSql.Append(" " + fileNames + " FROM  ProceedsData ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
                if (!string.IsNullOrEmpty(orderBy))
				{
                    strSql.Append(" order by " + orderBy);
				}
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
            // Paging, the total count and the SQL for them are left to BaseDal.GetListByPager,
            // here with table ProceedsData and all columns; pageSize and pageIndex pass through
            // unchanged.
            try
            {
                return NewBaseDal.GetListByPager("ProceedsData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the failure path sets Counts
                // to 0 before returning null.
                Counts = 0;
                return null;
            }
        }

		/// <summary>
        /// 分页获取数据列表
		/// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Same as the previous overload, except the caller chooses the column list in fldName.
			try
			{
                return NewBaseDal.GetListByPager("ProceedsData", fldName, strWhere, orderBy, pageSize, pageIndex,out Counts);
			}
			catch (Exception ex)
			{
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
				return null;
			}
        }

        #endregion  ExtensionMethod

        /// <summary>
        /// 获取收款日志数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public DataTable GetProceedList(string strWhere, string orderBy)
        {
            // "WHERE 1=1" is always true, which lets an optional condition be appended with " and
            // " without checking whether it comes first; e.g. strWhere "State=2" gives "... WHERE
            // 1=1  and State=2". Null or empty strWhere and orderBy are both skipped.
            try
            {
                var strSql = new StringBuilder();
                strSql.Append("select * from View_SProceedList WHERE 1=1 ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" and " + strWhere);
                }
                if (!string.IsNullOrEmpty(orderBy))
                {
                    strSql.Append(" ORDER BY " + orderBy);
                }
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetProceedList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Pages over the View_SProceedList view instead of the table, with the same failure
            // result as the table overloads: Counts 0 and null.
            try
            {
                return NewBaseDal.GetListByPager("View_SProceedList", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取金额
        /// </summary>
        /// <returns></returns>
        public List<Model.ProceedsData> GetMoneyData(string wheres)
        {
            // Reads only State and Money from View_SProceedList and returns them as partly filled
            // ProceedsData objects; every other property keeps whatever the model's constructor
            // gives it. There is no try/catch here, so a query failure reaches the caller as an
            // exception instead of being handled.
            var result = new List<Model.ProceedsData>();
            var sql = new StringBuilder(@"SELECT [State]
                                                  ,[Money]
                                              FROM [View_SProceedList]");
            // A null or empty filter omits WHERE and reads every row of the view.
            if (!string.IsNullOrEmpty(wheres))
            {
                sql.AppendFormat(" WHERE {0}", wheres);
            }

            var da = NewBaseDal.Query(sql.ToString()).Tables[0];
            var count = da.Rows.Count;
            // An empty result skips the loop and returns an empty list, not null.
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    var proceed = new Model.ProceedsData();
                    // A NULL State or Money converts to "" and is skipped, leaving that property
                    // unset, while the object is still added to the list.
                    if (da.Rows[i]["State"].ToString() != "")
                    {
                        proceed.State = int.Parse(da.Rows[i]["State"].ToString());
                    }
                    if (da.Rows[i]["Money"].ToString() != "")
                    {
                        proceed.Money = decimal.Parse(da.Rows[i]["Money"].ToString());
                    }
                    result.Add(proceed);
                }
            }

            return result;
        }
	}
}
