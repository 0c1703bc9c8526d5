//------------------------------------------------------------------------------
// 本代码由代码生成器生成，请不要修改
// 生成时间：2020-07-10 15:49:44
//------------------------------------------------------------------------------
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:回款记录
	/// </summary>
	public class ProceedsData:BaseDal
	{
		/// <summary>
		/// Passes null to the BaseDal constructor, while the overload below passes the caller's
		/// dbname through unchanged; every query in this class then runs through BaseDal helpers
		/// such as Exists, Query, ExecuteSqlTran and GetListByPager.
		/// </summary>
		public ProceedsData()
            : base(null)
        { }

        /// <summary>
        /// Use this overload when the records must be read or written through a named database
        /// rather than whatever BaseDal chooses when it is given null.
        /// </summary>
        public ProceedsData(string dbname)
            : base(dbname)
        { }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            // Any exception, whether from building the parameter or from the inherited Exists
            // call, is passed to Comm.ExceptionHandler.HandleException. The method then returns
            // false, so a failed query reads the same as a missing record.
            try
            { 
			StringBuilder strSql=new StringBuilder();
			// The statement only counts rows matching the key; the inherited Exists(tran, sql,
			// parameters) turns that count into the boolean, and the tran argument lets the check
			// see uncommitted rows of the same transaction.
			strSql.Append("select count(1) from ProceedsData");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			// The key is sent as a BigInt parameter, so the long Id is never spliced into the SQL
			// text.
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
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
            // If where is null, where.Trim() throws a NullReferenceException, which is caught
            // below and reported as false.
            try
            {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from ProceedsData");
			// A blank or whitespace-only condition drops the WHERE clause, so the count covers the
			// whole table. For example, "State = 1" yields "select count(1) from ProceedsData
			// where State = 1".
			if (where.Trim()!="")
			{
				strSql.Append(" where "+where);
			}
			// This overload takes no transaction and passes no parameters, so any values must
			// already be written into the where text.
			return Exists(strSql.ToString(), null);
                      }  
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 增加一条记录
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProceedsData model)
		{
			// Delegates with a null transaction; the two-argument overload then runs the insert on
			// its own.
			return Add(model, null);
		}
        /// <summary>
        /// 增加一条记录 with transaction
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProceedsData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProceedsData(");
                // The column list, the @-name list below, the SqlParameter array and the index
                // assignments must all stay in the same order. A new column has to be added at
                // matching positions in all four places, or values will be bound to the wrong
                // columns.
                strSql.Append("Id,ManufacturersId,OrderId,OrderNo,CustomerId,BankAccountId,PaymentNo,Money,PaymentType,ProceedsType,LogTime,CheckTime,CreateTime,State,ProceedsInfo,Remark,Balance,Release,CreaterId,CreaterName,CheckerId,CheckerName,PointRule,Transaction_id,CancelRemark,DeliverOrderId");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@OrderId,@OrderNo,@CustomerId,@BankAccountId,@PaymentNo,@Money,@PaymentType,@ProceedsType,@LogTime,@CheckTime,@CreateTime,@State,@ProceedsInfo,@Remark,@Balance,@Release,@CreaterId,@CreaterName,@CheckerId,@CheckerName,@PointRule,@Transaction_id,@CancelRemark,@DeliverOrderId");
                strSql.Append(") ");
                // There are 26 parameters, with CreateTime at index 12. Id is inserted from the
                // model as given, so the caller must supply the key value.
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
					new SqlParameter("@CancelRemark", SqlDbType.NVarChar,1000),
                    new SqlParameter("@DeliverOrderId", SqlDbType.BigInt,8)
                                          };
                // Values are assigned by array position rather than by name. parameters[12] is
                // CreateTime here, so every later index is one higher than in the Update method
                // below.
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
                parameters[25].Value = model.DeliverOrderId;
                // A positive return from ExecuteSqlTran counts as success. Zero, or any exception
                // caught below, yields false.
                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProceedsData model)
        {
            // Delegates with a null transaction, in the same way as Add(model).
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条记录 with transaction
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProceedsData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Every column except CreateTime is overwritten from the model. Any field the
                // caller left unset is therefore written back as the model's current value, not
                // kept from the stored row.
                strSql.Append("update ProceedsData set ");
                // Id is assigned its own value, because @Id is also the WHERE key. The row is
                // located by model.Id and its key stays the same.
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
                // CreateTime is left out of the SET list on purpose, so the time stored by Add
                // survives every full update.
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
                strSql.Append(" CancelRemark = @CancelRemark , ");
                strSql.Append(" DeliverOrderId = @DeliverOrderId  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array has 25 entries because CreateTime is missing. From State onward each
                // index is one lower than in Add, so for example State is parameters[12] here but
                // parameters[13] in Add.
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
					new SqlParameter("@CancelRemark", SqlDbType.NVarChar,1000),
                    new SqlParameter("@DeliverOrderId", SqlDbType.BigInt,8)
                                          };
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
                parameters[24].Value = model.DeliverOrderId;
                // The result is false when no row has model.Id, because zero rows are affected,
                // and also when an exception is caught below.
                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
            return Update(setAttSql,where, null);
        }
        /// <summary>
        /// 更新一条数据 with transaction
        /// </summary>
        public virtual bool Update(string setAttSql, string where,  SqlTransaction tran)
        {
            try
            {
                // Both fragments are used verbatim. For example, setAttSql "State = 2" and where
                // "Id = 7" give "UPDATE ProceedsData  SET State = 2 WHERE Id = 7", which runs with
                // no parameters.
                string strSql = string.Format("UPDATE ProceedsData  SET {0} WHERE {1}", setAttSql, where);

                if (ExecuteSqlTran(tran,strSql) > 0)
                {
                    return true;
                }
                return false;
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
			// Delegates with a null transaction. The overload below returns true only when a row
			// with this Id was actually removed.
			return Delete(Id, null);
		}
        /// <summary>
        /// 删除一条数据 with transaction
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProceedsData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
            // Delegates with a null transaction to the overload below.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据 with transaction
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProceedsData ");
                // ids is placed as-is inside the IN list, so it must already be a comma-separated
                // list of numbers. For example, "3,5,8" gives "where ID in (3,5,8)". The result is
                // true if at least one of those rows was deleted.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran,strSql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 批量删除
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where, null);
		}
        /// <summary>
        /// 批量删除 with transaction
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProceedsData ");
                // The where text is required here: an empty string would produce " where  ", which
                // is invalid SQL, so the exception is caught and 0 is returned.
                strSql.Append(string.Format(" where {0} ", where));
                // The affected-row count is returned directly. Because failures also return 0, a
                // caller cannot tell "nothing matched" apart from an error.
                return ExecuteSqlTran(tran, strSql.ToString());
                }  
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 得到一个实体
        /// </summary>
        public virtual BraveRel.Model.ProceedsData GetModel(long Id)
		{
            try
            { 
			StringBuilder strSql=new StringBuilder();
			// The selected columns are the same 26 that Add writes, so each one can be mapped back
			// onto the model below.
			strSql.Append("select Id, ManufacturersId, OrderId, OrderNo, CustomerId, BankAccountId, PaymentNo, Money, PaymentType, ProceedsType, LogTime, CheckTime, CreateTime, State, ProceedsInfo, Remark, Balance, Release, CreaterId, CreaterName, CheckerId, CheckerName, PointRule, Transaction_id, CancelRemark, DeliverOrderId  ");
			strSql.Append("  from ProceedsData ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// The model is created before the query runs. Any column that is skipped below keeps
			// whatever default the Model.ProceedsData constructor gives it.
			BraveRel.Model.ProceedsData model=new BraveRel.Model.ProceedsData();
			DataSet ds=Query(strSql.ToString(),parameters);

			// When no row matches, the method returns null. An exception also returns null, so
			// callers must treat null as "not found or failed".
			if(ds.Tables[0].Rows.Count>0)
			{
                // A NULL column comes back as DBNull, whose ToString() is the empty string. Each
                // typed field is therefore parsed only when the text is non-empty, and is
                // otherwise left at its default.
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ProceedsType"].ToString() != "")
                {
                    model.ProceedsType = int.Parse(ds.Tables[0].Rows[0]["ProceedsType"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LogTime"].ToString() != "")
                {
                    model.LogTime = DateTime.Parse(ds.Tables[0].Rows[0]["LogTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CheckTime"].ToString() != "")
                {
                    model.CheckTime = DateTime.Parse(ds.Tables[0].Rows[0]["CheckTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                {
                    model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                {
                    model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ProceedsInfo"].ToString() != "")
                {
                    model.ProceedsInfo = int.Parse(ds.Tables[0].Rows[0]["ProceedsInfo"].ToString());
                }
                // String columns are copied without a check, so a NULL Remark, CreaterName,
                // CheckerName, OrderNo, PaymentNo, PointRule, Transaction_id or CancelRemark
                // becomes "" rather than null.
                model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                if (ds.Tables[0].Rows[0]["Balance"].ToString() != "")
                {
                    model.Balance = decimal.Parse(ds.Tables[0].Rows[0]["Balance"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                {
                    // The bit value is matched both as "1" and, ignoring case, as "true", because
                    // its text form depends on how the driver reports it. Any other non-empty text
                    // sets false.
                    if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                    {
                        model.Release = true;
                    }
                    else
                    {
                        model.Release = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                {
                    // Guid.Parse throws on malformed text. That exception lands in the catch
                    // below, and the whole call then returns null, not a partly filled model.
                    model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CreaterId"].ToString() != "")
                {
                    model.CreaterId = Guid.Parse(ds.Tables[0].Rows[0]["CreaterId"].ToString());
                }
                model.CreaterName = ds.Tables[0].Rows[0]["CreaterName"].ToString();
                if (ds.Tables[0].Rows[0]["CheckerId"].ToString() != "")
                {
                    model.CheckerId = Guid.Parse(ds.Tables[0].Rows[0]["CheckerId"].ToString());
                }
                model.CheckerName = ds.Tables[0].Rows[0]["CheckerName"].ToString();
                if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                {
                    model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                }
                model.OrderNo = ds.Tables[0].Rows[0]["OrderNo"].ToString();
                if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                {
                    model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["BankAccountId"].ToString() != "")
                {
                    model.BankAccountId = long.Parse(ds.Tables[0].Rows[0]["BankAccountId"].ToString());
                }
                model.PaymentNo = ds.Tables[0].Rows[0]["PaymentNo"].ToString();
                if (ds.Tables[0].Rows[0]["Money"].ToString() != "")
                {
                    model.Money = decimal.Parse(ds.Tables[0].Rows[0]["Money"].ToString());
                }
                if (ds.Tables[0].Rows[0]["PaymentType"].ToString() != "")
                {
                    model.PaymentType = int.Parse(ds.Tables[0].Rows[0]["PaymentType"].ToString());
                }
                model.PointRule = ds.Tables[0].Rows[0]["PointRule"].ToString();
                model.Transaction_id = ds.Tables[0].Rows[0]["Transaction_id"].ToString();
                model.CancelRemark = ds.Tables[0].Rows[0]["CancelRemark"].ToString();
                if (ds.Tables[0].Rows[0]["DeliverOrderId"].ToString() != "")
                {
                    model.DeliverOrderId = long.Parse(ds.Tables[0].Rows[0]["DeliverOrderId"].ToString());
                }

				return model;
			}
			else
			{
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM ProceedsData ");
			// strWhere must not be null, since Trim() would throw and the method would return
			// null. A blank value returns every row and every column of the table.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Only the first table of the returned DataSet is handed back.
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// top values of zero or below add no TOP clause. For example, top 10 with fileNames
			// "Id,Money" gives "select  top 10 Id,Money FROM  ProceedsData ".
			if(top>0)
			{
				strSql.Append(" top "+top.ToString());
			}
			// fileNames is inserted as the column list exactly as given. It cannot be empty, or
			// the statement will have no columns and fail, returning null.
			strSql.Append(" "+fileNames+" FROM  ProceedsData ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            // orderBy is skipped when null or empty, whereas strWhere is trimmed and so must be
            // non-null. Whitespace-only orderBy text is still appended.
            if (!String.IsNullOrEmpty(orderBy))
            {
                strSql.Append(" order by " + orderBy);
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
		/// 分页获取数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total row count are both left to the inherited GetListByPager,
                // which is given the table name and "*" as the column list.
                return GetListByPager("ProceedsData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // C# requires the out parameter to be assigned on every path, so a failed page
                // query reports 0 total rows along with a null table.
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
                // This form is the same as the one above, except that the caller chooses the
                // columns through fldName instead of "*".
                return GetListByPager("ProceedsData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // As above, Counts is forced to 0 so the out parameter is assigned when the pager
                // throws.
                Counts = 0;
                return null;
            }
        }
		#endregion  BasicMethod
	}
}
