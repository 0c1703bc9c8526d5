/*
 * Reads and writes rows of the WeixPayLog_Sys table: existence checks, inserts, updates, deletes,
 * loading one row into a BraveRel.Model.WeixPayLog_Sys, and plain, top-N or paged lists.
 * Statements do not run on this instance. Each one goes to a BaseDal built on demand through
 * NewBaseDal with the name "WelleLixDB_Sys". Each write has a twin without a transaction argument
 * that passes null, so a caller that owns a SqlTransaction can group several writes. Each method
 * either catches exceptions itself or delegates to one that does, logs them through
 * ExceptionHandler.HandleException, and returns false, 0 or null, so failure shows only in the
 * return value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:WeixPayLog
	/// </summary>
	public class WeixPayLog_Sys:BaseDal
	{
	    /// <summary>
	    /// The inherited base is built with null. The methods below never call this instance's
	    /// inherited members; they use NewBaseDal instead.
	    /// </summary>
	    public WeixPayLog_Sys():base(null)
		{}
        /// <summary>
        /// Each read of this property creates a new BaseDal for "WelleLixDB_Sys". Nothing is
        /// cached, so every statement in a method runs on its own object.
        /// </summary>
        private BaseDal NewBaseDal
	    {
	        get { return new BaseDal("WelleLixDB_Sys"); }
	    }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public virtual bool Exists(Guid WeixPayLogId)
		{
            // Builds a parameterized count query on the key and lets BaseDal.Exists turn the count
            // into a bool. An exception is logged and reported as false, so false means either no
            // row or a failed query.
            try
            {
            
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from WeixPayLog_Sys");
			strSql.Append(" where ");
						strSql.Append(" WeixPayLogId = @WeixPayLogId  ");
			// Size 16 matches the byte length of a Guid.
			SqlParameter[] parameters = {
					
					new SqlParameter("@WeixPayLogId", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = WeixPayLogId;

			return NewBaseDal.Exists(strSql.ToString(),parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

        /// <summary>
        /// The where text is appended as raw SQL with no parameters. A null where throws inside the
        /// try when Trim is called, so it comes back as false.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WeixPayLog_Sys");
                // Blank or whitespace-only text, such as "  ", adds no where clause, so the count
                // covers the whole table.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WeixPayLog_Sys model)
		{
			// Same insert with null passed as the transaction.
			return Add(model,null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WeixPayLog_Sys model, SqlTransaction tran)
		{
			// Inserts all 14 columns, including WeixPayLogId, so the caller must set the key on
			// the model. Returns true only when ExecuteSqlTran reports more than zero affected
			// rows. A one-row insert reports 1.
			try
			{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into WeixPayLog_Sys(");
			// The column list, the value list below and the parameter array must stay in the same
			// order, because values are assigned by index 0 to 13. A new column needs an entry in
			// all three and a new index assignment.
			strSql.Append("WeixPayLogId,ManufacturersId,CustomerId,OrderNo,Buyer_code,Buyer_Pay_amount,Total_amount,Trade_no,LogDate,Msg,Code,ProceedsId,Transaction_id,CreateTime");
			strSql.Append(") values (");
			strSql.Append("@WeixPayLogId,@ManufacturersId,@CustomerId,@OrderNo,@Buyer_code,@Buyer_Pay_amount,@Total_amount,@Trade_no,@LogDate,@Msg,@Code,@ProceedsId,@Transaction_id,@CreateTime");
			strSql.Append(") ");
			SqlParameter[] parameters = {
					new SqlParameter("@WeixPayLogId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderNo", SqlDbType.VarChar,50),
					new SqlParameter("@Buyer_code", SqlDbType.NVarChar,100),
					new SqlParameter("@Buyer_Pay_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Total_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Trade_no", SqlDbType.NVarChar,50),
					new SqlParameter("@LogDate", SqlDbType.DateTime),
					new SqlParameter("@Msg", SqlDbType.NVarChar,500),
					new SqlParameter("@Code", SqlDbType.VarChar,50),
					new SqlParameter("@ProceedsId", SqlDbType.BigInt,8),
					new SqlParameter("@Transaction_id", SqlDbType.NVarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.WeixPayLogId;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.OrderNo;
			parameters[4].Value = model.Buyer_code;
			parameters[5].Value = model.Buyer_Pay_amount;
			parameters[6].Value = model.Total_amount;
			parameters[7].Value = model.Trade_no;
			parameters[8].Value = model.LogDate;
			parameters[9].Value = model.Msg;
			parameters[10].Value = model.Code;
			parameters[11].Value = model.ProceedsId;
			parameters[12].Value = model.Transaction_id;
			parameters[13].Value = model.CreateTime;

			// A result of 0 or less counts as failure, the same as a caught exception.
			int iResult=NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),parameters);
            if (iResult > 0)
            {
                return true;
			}
			else
			{
				return false;
			}
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WeixPayLog_Sys model)
		{
            // Same update with null passed as the transaction.
            return Update(model,null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.WeixPayLog_Sys model, SqlTransaction tran)
		{
			// Updates 13 columns matched on WeixPayLogId. CreateTime is not in the set list, so
			// the stored creation time is never changed by this method. @WeixPayLogId appears
			// twice in the SQL but is declared once; the key column is set to its own value.
			try
			{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update WeixPayLog_Sys set ");
			strSql.Append(" WeixPayLogId = @WeixPayLogId , ");
			strSql.Append(" ManufacturersId = @ManufacturersId , ");
			strSql.Append(" CustomerId = @CustomerId , ");
			strSql.Append(" OrderNo = @OrderNo , ");
			strSql.Append(" Buyer_code = @Buyer_code , ");
			strSql.Append(" Buyer_Pay_amount = @Buyer_Pay_amount , ");
			strSql.Append(" Total_amount = @Total_amount , ");
			strSql.Append(" Trade_no = @Trade_no , ");
			strSql.Append(" LogDate = @LogDate , ");
			strSql.Append(" Msg = @Msg , ");
			strSql.Append(" Code = @Code , ");
			strSql.Append(" ProceedsId = @ProceedsId , ");
			strSql.Append(" Transaction_id = @Transaction_id  ");
			strSql.Append(" where ");
						strSql.Append(" WeixPayLogId = @WeixPayLogId  ");
			SqlParameter[] parameters = {
					new SqlParameter("@WeixPayLogId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderNo", SqlDbType.VarChar,50),
					new SqlParameter("@Buyer_code", SqlDbType.NVarChar,100),
					new SqlParameter("@Buyer_Pay_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Total_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Trade_no", SqlDbType.NVarChar,50),
					new SqlParameter("@LogDate", SqlDbType.DateTime),
					new SqlParameter("@Msg", SqlDbType.NVarChar,500),
					new SqlParameter("@Code", SqlDbType.VarChar,50),
					new SqlParameter("@ProceedsId", SqlDbType.BigInt,8),
					new SqlParameter("@Transaction_id", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.WeixPayLogId;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.OrderNo;
			parameters[4].Value = model.Buyer_code;
			parameters[5].Value = model.Buyer_Pay_amount;
			parameters[6].Value = model.Total_amount;
			parameters[7].Value = model.Trade_no;
			parameters[8].Value = model.LogDate;
			parameters[9].Value = model.Msg;
			parameters[10].Value = model.Code;
			parameters[11].Value = model.ProceedsId;
			parameters[12].Value = model.Transaction_id;

            // No row with that id gives 0 affected rows, and so false.
            int iResult = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
            if (iResult > 0)
            {
                return true;
            }
			else
			{
				return false;
			}
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
				return false;
			}
		}

		/// <summary>
		/// Same raw update with null passed as the transaction.
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return Update(setAttSql, where,null);
		}

		/// <summary>
		/// Both strings are inserted verbatim. For example, setAttSql "Msg='x'" with where
		/// "OrderNo='A1'" gives "UPDATE WeixPayLog_Sys  SET Msg='x' WHERE OrderNo='A1'". An empty
		/// where leaves "WHERE " at the end, the server rejects it, and the method logs and returns
		/// false.
		/// </summary>
		public virtual bool Update(string setAttSql,string where, SqlTransaction tran)
		{
            try
            {
                string sSql = string.Format("UPDATE WeixPayLog_Sys  SET {0} WHERE {1}", setAttSql, where);

                int iResult = NewBaseDal.ExecuteSqlTran(tran, sSql, new SqlParameter[]{});
                if (iResult > 0)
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(Guid WeixPayLogId)
		{
			return Delete(WeixPayLogId,null);
		}

		/// <summary>
		/// Deletes by key. Returns false when no row matched or when the statement threw.
		/// </summary>
		public virtual bool Delete(Guid WeixPayLogId, SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from WeixPayLog_Sys ");
			strSql.Append(" where WeixPayLogId=@WeixPayLogId ");
			SqlParameter[] parameters = {
					new SqlParameter("@WeixPayLogId", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = WeixPayLogId;

			int iResult=NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),parameters);
            if (iResult > 0)
            {
                return true;
			}
			else
			{
				return false;
			}
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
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
        /// ids is spliced into the IN list as text. Because WeixPayLogId holds Guids, each id must
        /// be a quoted literal, with the ids separated by commas. Returns true if at least one row
        /// was removed.
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from WeixPayLog_Sys ");
			strSql.Append(" where WeixPayLogId in ("+ids+")  ");

            int iResult = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[] { });
            if (iResult > 0)
            {
                return true;
            }
			else
			{
				return false;
			}
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
				return false;
			}
		}

		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where,null);
		}

		/// <summary>
		/// Returns the affected-row count directly. A caught exception also yields 0, so 0 cannot
		/// tell "nothing matched" apart from "failed".
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from WeixPayLog_Sys ");
			strSql.Append(string.Format(" where {0} ", where));

			return NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),new SqlParameter[]{});
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
				return 0;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.WeixPayLog_Sys GetModel(Guid WeixPayLogId)
		{
			// Loads the first row of the key query. Returns null when there is no row or when an
			// exception is caught. Non-string columns are parsed only when their text is
			// non-empty, so database NULLs, which convert to "", leave the model's defaults.
			// String columns receive "" for NULL.
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select WeixPayLogId, ManufacturersId, CustomerId, OrderNo, Buyer_code, Buyer_Pay_amount, Total_amount, Trade_no, LogDate, Msg, Code, ProceedsId, Transaction_id, CreateTime  ");
			strSql.Append("  from WeixPayLog_Sys ");
			strSql.Append(" where WeixPayLogId=@WeixPayLogId ");
			SqlParameter[] parameters = {
					new SqlParameter("@WeixPayLogId", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = WeixPayLogId;

			BraveRel.Model.WeixPayLog_Sys model=new BraveRel.Model.WeixPayLog_Sys();
			DataSet ds=NewBaseDal.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// DBNull.ToString() yields "", so this test is how NULL is detected before
				// Guid.Parse.
				if(ds.Tables[0].Rows[0]["WeixPayLogId"].ToString()!="")
				{
					model.WeixPayLogId= Guid.Parse(ds.Tables[0].Rows[0]["WeixPayLogId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
				{
					model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
				}
				model.OrderNo= ds.Tables[0].Rows[0]["OrderNo"].ToString();
				model.Buyer_code= ds.Tables[0].Rows[0]["Buyer_code"].ToString();
				if(ds.Tables[0].Rows[0]["Buyer_Pay_amount"].ToString()!="")
				{
					model.Buyer_Pay_amount=decimal.Parse(ds.Tables[0].Rows[0]["Buyer_Pay_amount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Total_amount"].ToString()!="")
				{
					model.Total_amount=decimal.Parse(ds.Tables[0].Rows[0]["Total_amount"].ToString());
				}
				model.Trade_no= ds.Tables[0].Rows[0]["Trade_no"].ToString();
				if(ds.Tables[0].Rows[0]["LogDate"].ToString()!="")
				{
					model.LogDate=DateTime.Parse(ds.Tables[0].Rows[0]["LogDate"].ToString());
				}
				model.Msg= ds.Tables[0].Rows[0]["Msg"].ToString();
				model.Code= ds.Tables[0].Rows[0]["Code"].ToString();
				if(ds.Tables[0].Rows[0]["ProceedsId"].ToString()!="")
				{
					model.ProceedsId=long.Parse(ds.Tables[0].Rows[0]["ProceedsId"].ToString());
				}
				model.Transaction_id= ds.Tables[0].Rows[0]["Transaction_id"].ToString();
				if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
				// CreateTime is read here, but the Update(model) overload never writes it.
				return model;
			}
			else
			{
				return null;
			}
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere)
		{
			// Runs select * with an optional raw where clause. A null strWhere throws on Trim and
			// returns null.
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM WeixPayLog_Sys ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return NewBaseDal.Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
				return null;
			}
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual DataTable GetList(int top,string fileNames, string strWhere,string orderBy)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(top>0)
			{
				strSql.Append(" top "+top);
			}
			strSql.Append(" "+fileNames+" FROM  WeixPayLog_Sys ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + orderBy);
			return NewBaseDal.Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
				return null;
			}
		}
		/// <summary>
		/// 获得分页数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total count come from BaseDal.GetListByPager over all columns.
                // The catch sets Counts to 0 because an out parameter must be assigned on every
                // path.
                return NewBaseDal.GetListByPager("WeixPayLog_Sys","*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获得分页数据列表(包括字段名参数)
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the paged overload above, but with the caller's column list in place of
                // "*".
                return NewBaseDal.GetListByPager("WeixPayLog_Sys", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
		#endregion  BasicMethod
	}
}
