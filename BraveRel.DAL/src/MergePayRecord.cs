/*
 * Maps rows of the MergePayRecord table to and from BraveRel.Model.MergePayRecord objects,
 * building SQL in each method and running it through helpers inherited from BaseDal (Exists,
 * ExecuteSqlTran, Query, GetListByPager). Most write methods come in pairs: a short form that
 * passes a null SqlTransaction, and a form that takes one, so several calls can share a
 * transaction the caller opens and commits. Key and model values are bound through SqlParameter
 * arrays. The where, set, id-list, column and order-by arguments are pasted into the statement
 * text as given. Every method that builds SQL catches all exceptions, passes them to
 * ExceptionHandler.HandleException, and returns false, 0 or null instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:MergePayRecord
	/// </summary>
	public class MergePayRecord:BaseDal
	{
		/// <summary>
		/// The parameterless constructor passes null to BaseDal where the other overload passes
		/// dbname, so which database is used is decided by BaseDal from that argument.
		/// </summary>
		public MergePayRecord(): base(null)
		{}
        public MergePayRecord(string dbname)
            : base(dbname)
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows whose Id matches. Id is bound as a BigInt parameter rather than placed
			// in the text, and tran is forwarded as given, whether it is null or an open
			// transaction.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from MergePayRecord");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(),parameters);
			}
			catch(Exception e)
			{
                ExceptionHandler.HandleException(e);
				// Any exception becomes false, so callers cannot tell a failure apart from a
				// missing row.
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
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from MergePayRecord");
				// Calling Trim on a null where throws NullReferenceException, which the catch
				// turns into false. A blank or whitespace where adds no filter, so the count
				// covers the whole table.
				if (where.Trim()!="")
				{
					strSql.Append(" where "+where);
				}
				// This overload accepts no transaction; null goes in as the second argument.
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
		public virtual bool Add(BraveRel.Model.MergePayRecord model)
		{
		    // Delegates with a null transaction, so the insert runs outside any caller
		    // transaction.
		    return Add(model,null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MergePayRecord model,SqlTransaction tran)
        {
		   try
		   {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into MergePayRecord(");
			// Id is not in the column list, so the database supplies it, as the trailing
			// @@IDENTITY select implies.
			strSql.Append("Transaction_id,Money,CustomerId,ManufacturersId,CreateTime,PaymentNo,Remark,OrderId,OrderNo,PaymentType,BankAccountId");
			strSql.Append(") values (");
			strSql.Append("@Transaction_id,@Money,@CustomerId,@ManufacturersId,@CreateTime,@PaymentNo,@Remark,@OrderId,@OrderNo,@PaymentType,@BankAccountId");
			strSql.Append(") ");
			// The identity value selected here is not returned by this method. The bool depends
			// only on whether ExecuteSqlTran's result is positive, so model.Id is not filled in
			// after the insert.
			strSql.Append(";select @@IDENTITY");
			// The array order fixes the indexes assigned below: 0 is Transaction_id and 10 is
			// BankAccountId. A size of -1 on NVarChar means nvarchar(max) for OrderId and OrderNo.
			SqlParameter[] parameters = {
				new SqlParameter("@Transaction_id", SqlDbType.NVarChar,50),
				new SqlParameter("@Money", SqlDbType.Money,8),
				new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
				new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
				new SqlParameter("@CreateTime", SqlDbType.DateTime),
				new SqlParameter("@PaymentNo", SqlDbType.NVarChar,50),
				new SqlParameter("@Remark", SqlDbType.NVarChar,500),
				new SqlParameter("@OrderId", SqlDbType.NVarChar,-1),
				new SqlParameter("@OrderNo", SqlDbType.NVarChar,-1),
				new SqlParameter("@PaymentType", SqlDbType.Int,4),
				new SqlParameter("@BankAccountId", SqlDbType.BigInt,8)};
			// Values are assigned as they are, with no DBNull.Value conversion. SqlClient treats a
			// parameter whose Value is a null reference as not supplied, so string properties such
			// as Remark must be non-null for the insert to run.
			parameters[0].Value = model.Transaction_id;
			parameters[1].Value = model.Money;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.ManufacturersId;
			parameters[4].Value = model.CreateTime;
			parameters[5].Value = model.PaymentNo;
			parameters[6].Value = model.Remark;
			parameters[7].Value = model.OrderId;
			parameters[8].Value = model.OrderNo;
			parameters[9].Value = model.PaymentType;
			parameters[10].Value = model.BankAccountId;

            // The insert counts as successful only when ExecuteSqlTran returns a number greater
            // than zero.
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
               // Exceptions, including those from the helpers or from bad parameter values, become
               // false after being logged through the handler.
               ExceptionHandler.HandleException(e);
			   return false;
		   }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MergePayRecord model)
		{
		    // Delegates with a null transaction.
		    return Update(model, null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MergePayRecord model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // CreateTime is absent from the SET list, so an update keeps the stored creation
                // time whatever model.CreateTime holds.
                strSql.Append("update MergePayRecord set ");
                strSql.Append(" Transaction_id = @Transaction_id , ");
                strSql.Append(" Money = @Money , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" PaymentNo = @PaymentNo , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" OrderNo = @OrderNo , ");
                strSql.Append(" PaymentType = @PaymentType , ");
                strSql.Append(" BankAccountId = @BankAccountId  ");
                strSql.Append(" where ");
                // Id only selects the row to change; it is never written.
                strSql.Append(" Id = @Id  ");
                // Here @Id takes index 0, which shifts every other field one slot compared with
                // Add. The array and the assignments below must stay in step.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Transaction_id", SqlDbType.NVarChar,50),
					new SqlParameter("@Money", SqlDbType.Money,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PaymentNo", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@OrderId", SqlDbType.NVarChar,-1),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar,-1),
					new SqlParameter("@PaymentType", SqlDbType.Int,4),
					new SqlParameter("@BankAccountId", SqlDbType.BigInt,8)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Transaction_id;
                parameters[2].Value = model.Money;
                parameters[3].Value = model.CustomerId;
                parameters[4].Value = model.ManufacturersId;
                parameters[5].Value = model.PaymentNo;
                parameters[6].Value = model.Remark;
                parameters[7].Value = model.OrderId;
                parameters[8].Value = model.OrderNo;
                parameters[9].Value = model.PaymentType;
                parameters[10].Value = model.BankAccountId;

                // Returns false when ExecuteSqlTran's result is not positive, and also on any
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
            // Delegates with a null transaction.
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
                // Both fragments are inserted verbatim. For example, setAttSql "Remark = N'x'"
                // with where "Id = 5" gives UPDATE MergePayRecord  SET Remark = N'x' WHERE Id = 5.
                // An empty where leaves a bare WHERE, which fails and ends in the catch as false.
                strSql.Append(string.Format("UPDATE MergePayRecord  SET {0} WHERE {1}", setAttSql, where));

                // No parameter array is passed, so the fragments must hold literal values rather
                // than @-names.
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
        public virtual bool Delete(long Id)
        {
		    // Delegates with a null transaction.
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
                strSql.Append("delete from MergePayRecord ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The result is true only when ExecuteSqlTran returns a positive number for this
                // single-key delete.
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
			// Delegates with a null transaction.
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
                strSql.Append("delete from MergePayRecord ");
                // ids is text placed inside IN (...). For example, "3,7,9" gives where ID in
                // (3,7,9). An empty ids produces IN (), which SQL Server rejects, so the method
                // returns false through the catch.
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
            // Delegates with a null transaction.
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
                strSql.Append("delete from MergePayRecord ");
                // Unlike GetList, the where clause is always added, so an empty where yields "
                // where  " and the statement cannot run.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));

                // Returns ExecuteSqlTran's integer directly instead of reducing it to a bool; an
                // exception gives 0.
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
		public virtual BraveRel.Model.MergePayRecord GetModel(long Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The explicit column list is the set of names read from the row below; a column
                // renamed here must also be renamed there.
                strSql.Append("select Id, Transaction_id, Money, CustomerId, ManufacturersId, CreateTime, PaymentNo, Remark, OrderId, OrderNo, PaymentType, BankAccountId  ");
                strSql.Append("  from MergePayRecord ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // model is created before the query but is returned only when a row comes back.
                BraveRel.Model.MergePayRecord model = new BraveRel.Model.MergePayRecord();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only Rows[0] is read; no row yields null.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull.Value.ToString() is an empty string, so each != "" test skips NULL
                    // columns and leaves the property at its model default. For example, a NULL
                    // Money leaves model.Money untouched.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // String columns are copied without that test, so a NULL becomes "" rather
                    // than null.
                    model.Transaction_id = ds.Tables[0].Rows[0]["Transaction_id"].ToString();
                    if (ds.Tables[0].Rows[0]["Money"].ToString() != "")
                    {
                        model.Money = decimal.Parse(ds.Tables[0].Rows[0]["Money"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        // The Guid round-trips through its text form; Guid.Parse reads the
                        // standard format that ToString wrote.
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // The date goes through text in the current culture both ways, so
                        // formatting and parsing use the same rules.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.PaymentNo = ds.Tables[0].Rows[0]["PaymentNo"].ToString();
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    model.OrderId = ds.Tables[0].Rows[0]["OrderId"].ToString();
                    model.OrderNo = ds.Tables[0].Rows[0]["OrderNo"].ToString();
                    if (ds.Tables[0].Rows[0]["PaymentType"].ToString() != "")
                    {
                        model.PaymentType = int.Parse(ds.Tables[0].Rows[0]["PaymentType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BankAccountId"].ToString() != "")
                    {
                        model.BankAccountId = long.Parse(ds.Tables[0].Rows[0]["BankAccountId"].ToString());
                    }

                    return model;
                }
                else
                {
                    // A missing row and an exception both return null, so null alone does not say
                    // which happened.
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
                strSql.Append(" FROM MergePayRecord ");
                // A null strWhere throws here and the method returns null. A blank one returns
                // every row.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Query's DataSet is expected to hold the result in its first table.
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
                // A top of zero or less adds no TOP clause and returns all matching rows. For
                // example, top 5 with fileNames "Id, Money" gives "select  top 5 Id, Money FROM
                // MergePayRecord ".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is a column list pasted into the select, such as "*" or "Id, Money".
                strSql.Append(" " + fileNames + " FROM  MergePayRecord ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // orderBy is appended unconditionally, so it must name at least one column; an
                // empty value leaves "order by " and the query fails.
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
            try
            {
                // Paging is left to GetListByPager with this table name and all columns. Counts
                // receives the value that helper sets.
                return GetListByPager("MergePayRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // An out parameter must be assigned on every path, so failure reports 0 rows along
                // with a null table.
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
                // Same as the overload above, but fldName chooses the columns instead of "*".
                return GetListByPager("MergePayRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
