/*
 * Reads and writes rows of the ReturnBillRefundRecord table through the helpers inherited from
 * BaseDal: Exists, ExecuteSqlTran, Query and GetListByPager. Single-row operations bind the Guid
 * key and the typed model fields as SqlParameters. The where, set, ids and field-list overloads
 * paste the caller's text into the SQL as is, so that text must already be valid T-SQL. Each write
 * method has a shorter overload that passes a null transaction, and a longer one that forwards the
 * caller's SqlTransaction so several calls can commit together. Failures go to
 * ExceptionHandler.HandleException, and callers get false, 0 or null instead of an exception.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.DAL;

namespace BraveRel.DAL
{
	/// <summary>
	/// BraveRel.DAL
	/// ReturnBillRefundRecord数据访问类
	/// </summary>
	public class ReturnBillRefundRecord : BaseDal
	{	
        /// <summary>
        /// 构造函数
        /// </summary>
		public ReturnBillRefundRecord():base(null)
		{
		}
		/// <summary>
		/// 构造函数
		/// </summary>
        /// <param name="dbname">数据库库名</param>
		public ReturnBillRefundRecord(string dbname):base(dbname)
		{
        }
        #region  基本方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
		{
			// Any exception, including a database error, is reported to ExceptionHandler and
			// turned into false, so false means either no matching row or a failed query.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ReturnBillRefundRecord");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				// The Guid key is bound as a 16-byte uniqueidentifier parameter rather than
				// written into the SQL text.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;
				// The count query and its parameter go to BaseDal's transaction-taking Exists
				// overload, with tran left at its default of null unless the caller passes one.
				return this.Exists(tran, strSql.ToString(),parameters);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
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
				strSql.Append("select count(1) from ReturnBillRefundRecord");
			    // A blank or whitespace-only where counts the whole table, and a null where throws
			    // inside the try and yields false. Other text follows " where " unchanged, e.g.
			    // "PaymentState = 1" gives "select count(1) from ReturnBillRefundRecord where
			    // PaymentState = 1".
			    if(where.Trim()!="")
                {
                    strSql.Append(" where "+where);
                }
                // This overload calls BaseDal's Exists without any transaction and with no
                // parameters, since all values are already inside the where text.
                return this.Exists(strSql.ToString(), null);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return false;
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ReturnBillRefundRecord model)
		{
            // Passes a null SqlTransaction, so the caller needs no transaction of its own; the
            // two-argument overload does the work.
            return this.Add(model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ReturnBillRefundRecord model,SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into ReturnBillRefundRecord(");			
				// The column list and the values list must keep the same order and count, 20 of
				// each, and the parameter array below follows that order too.
				strSql.Append("Id,ReturnBillId,ProceedsId,PaymentNo,RefundType,BankName,BankAccountName,BankAccount,LinkmanName,LinkmanPhone,RefundPrice,RefundDate,Remark,PaymentState,CreateId,CreateName,CreateDate,InvalidId,InvalidName,InvalidDate");
				strSql.Append(") values (");
				strSql.Append("@Id,@ReturnBillId,@ProceedsId,@PaymentNo,@RefundType,@BankName,@BankAccountName,@BankAccount,@LinkmanName,@LinkmanPhone,@RefundPrice,@RefundDate,@Remark,@PaymentState,@CreateId,@CreateName,@CreateDate,@InvalidId,@InvalidName,@InvalidDate");
				strSql.Append(") ");			
				
				// Each entry's position is the index used in the assignments below, so adding a
				// column means adding a parameter here and shifting every later parameters[n]
				// assignment.
				SqlParameter[] parameters = {
						new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@ReturnBillId", SqlDbType.BigInt,8),
						new SqlParameter("@ProceedsId", SqlDbType.BigInt,8),
						new SqlParameter("@PaymentNo", SqlDbType.NVarChar,50),
						new SqlParameter("@RefundType", SqlDbType.Int,4),
						new SqlParameter("@BankName", SqlDbType.NVarChar,50),
						new SqlParameter("@BankAccountName", SqlDbType.NVarChar,100),
						new SqlParameter("@BankAccount", SqlDbType.VarChar,50),
						new SqlParameter("@LinkmanName", SqlDbType.NVarChar,50),
						new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar,30),
						new SqlParameter("@RefundPrice", SqlDbType.Decimal,9),
						new SqlParameter("@RefundDate", SqlDbType.DateTime),
						new SqlParameter("@Remark", SqlDbType.NVarChar,200),
						new SqlParameter("@PaymentState", SqlDbType.Int,4),
						new SqlParameter("@CreateId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@CreateName", SqlDbType.VarChar,100),
						new SqlParameter("@CreateDate", SqlDbType.DateTime),
						new SqlParameter("@InvalidId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@InvalidName", SqlDbType.VarChar,100),
						new SqlParameter("@InvalidDate", SqlDbType.DateTime)};
						
				// The key is taken from the model, so the caller must set the Guid before calling;
				// no Id is generated here.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ReturnBillId;
				parameters[2].Value = model.ProceedsId;
				parameters[3].Value = model.PaymentNo;
				parameters[4].Value = model.RefundType;
				parameters[5].Value = model.BankName;
				parameters[6].Value = model.BankAccountName;
				parameters[7].Value = model.BankAccount;
				parameters[8].Value = model.LinkmanName;
				parameters[9].Value = model.LinkmanPhone;
				parameters[10].Value = model.RefundPrice;
				parameters[11].Value = model.RefundDate;
				parameters[12].Value = model.Remark;
				parameters[13].Value = model.PaymentState;
				parameters[14].Value = model.CreateId;
				parameters[15].Value = model.CreateName;
				parameters[16].Value = model.CreateDate;
				parameters[17].Value = model.InvalidId;
				parameters[18].Value = model.InvalidName;
				parameters[19].Value = model.InvalidDate;

				// Returns true only when ExecuteSqlTran reports at least one affected row.
				if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ReturnBillRefundRecord model)
		{
            // Passes a null SqlTransaction and leaves the work to the two-argument overload.
            return this.Update(model,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ReturnBillRefundRecord model,SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				// Every column is overwritten from the model, so any field the caller left at its
				// default is written as well. To change only some fields, load the row with
				// GetModel first, or use the setAttSql overload.
				strSql.Append("update ReturnBillRefundRecord set ");
				// Id appears in the SET list and in the WHERE clause with the same @Id value, so
				// it is set to itself and the key never changes.
				strSql.Append(" Id = @Id , ");
				strSql.Append(" ReturnBillId = @ReturnBillId , ");
				strSql.Append(" ProceedsId = @ProceedsId , ");
				strSql.Append(" PaymentNo = @PaymentNo , ");
				strSql.Append(" RefundType = @RefundType , ");
				strSql.Append(" BankName = @BankName , ");
				strSql.Append(" BankAccountName = @BankAccountName , ");
				strSql.Append(" BankAccount = @BankAccount , ");
				strSql.Append(" LinkmanName = @LinkmanName , ");
				strSql.Append(" LinkmanPhone = @LinkmanPhone , ");
				strSql.Append(" RefundPrice = @RefundPrice , ");
				strSql.Append(" RefundDate = @RefundDate , ");
				strSql.Append(" Remark = @Remark , ");
				strSql.Append(" PaymentState = @PaymentState , ");
				strSql.Append(" CreateId = @CreateId , ");
				strSql.Append(" CreateName = @CreateName , ");
				strSql.Append(" CreateDate = @CreateDate , ");
				strSql.Append(" InvalidId = @InvalidId , ");
				strSql.Append(" InvalidName = @InvalidName , ");
				strSql.Append(" InvalidDate = @InvalidDate  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				// @Id is declared once and serves both its SET use and its WHERE use.
				SqlParameter[] parameters = {
						new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@ReturnBillId", SqlDbType.BigInt,8),
						new SqlParameter("@ProceedsId", SqlDbType.BigInt,8),
						new SqlParameter("@PaymentNo", SqlDbType.NVarChar,50),
						new SqlParameter("@RefundType", SqlDbType.Int,4),
						new SqlParameter("@BankName", SqlDbType.NVarChar,50),
						new SqlParameter("@BankAccountName", SqlDbType.NVarChar,100),
						new SqlParameter("@BankAccount", SqlDbType.VarChar,50),
						new SqlParameter("@LinkmanName", SqlDbType.NVarChar,50),
						new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar,30),
						new SqlParameter("@RefundPrice", SqlDbType.Decimal,9),
						new SqlParameter("@RefundDate", SqlDbType.DateTime),
						new SqlParameter("@Remark", SqlDbType.NVarChar,200),
						new SqlParameter("@PaymentState", SqlDbType.Int,4),
						new SqlParameter("@CreateId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@CreateName", SqlDbType.VarChar,100),
						new SqlParameter("@CreateDate", SqlDbType.DateTime),
						new SqlParameter("@InvalidId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@InvalidName", SqlDbType.VarChar,100),
						new SqlParameter("@InvalidDate", SqlDbType.DateTime)};
						
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ReturnBillId;
				parameters[2].Value = model.ProceedsId;
				parameters[3].Value = model.PaymentNo;
				parameters[4].Value = model.RefundType;
				parameters[5].Value = model.BankName;
				parameters[6].Value = model.BankAccountName;
				parameters[7].Value = model.BankAccount;
				parameters[8].Value = model.LinkmanName;
				parameters[9].Value = model.LinkmanPhone;
				parameters[10].Value = model.RefundPrice;
				parameters[11].Value = model.RefundDate;
				parameters[12].Value = model.Remark;
				parameters[13].Value = model.PaymentState;
				parameters[14].Value = model.CreateId;
				parameters[15].Value = model.CreateName;
				parameters[16].Value = model.CreateDate;
				parameters[17].Value = model.InvalidId;
				parameters[18].Value = model.InvalidName;
				parameters[19].Value = model.InvalidDate;

				// Returns false when no row has the given Id, because zero rows are updated, and
				// also when an error occurs.
				if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return false;
			}
		}

        /// <summary>
        /// 更新ReturnBillRefundRecord一列数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Passes a null SqlTransaction and leaves the work to the three-argument overload.
            return this.Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新ReturnBillRefundRecord一列数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings are inserted unchanged by string.Format, with no parameter binding,
                // so literal values must be quoted by the caller. For example, setAttSql
                // "PaymentState = 2" and where "ReturnBillId = 5" give "UPDATE
                // ReturnBillRefundRecord  SET PaymentState = 2 WHERE ReturnBillId = 5". There is
                // no blank check, so where must hold a condition.
                string strSql = string.Format("UPDATE ReturnBillRefundRecord  SET {0} WHERE {1}", setAttSql, where);
                
				// This ExecuteSqlTran overload takes no parameter array; true means at least one
				// row changed.
				if (this.ExecuteSqlTran(tran, strSql) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }

        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(System.Guid Id)
		{			
			// Passes a null SqlTransaction and leaves the work to the two-argument overload.
			return this.Delete(Id,null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(System.Guid Id,SqlTransaction tran)
		{
			
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from ReturnBillRefundRecord ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

				// Returns true only when a row with that Id existed and was deleted.
				if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return false;
			}
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// Passes a null SqlTransaction and leaves the work to the two-argument overload.
			return this.DeleteList(ids,null);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from ReturnBillRefundRecord ");
				// ids is placed in the IN list unchanged. Because Id is a uniqueidentifier, each
				// entry must be a quoted GUID literal, with commas between entries. The result is
				// true when at least one listed row was deleted, even if others were not found.
				strSql.Append(" where ID in ("+ids+")  ");
				if (this.ExecuteSqlTran(tran, strSql.ToString()) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return false;
			}
		}
		/// <summary>
		/// 根据条件删除一条或一批数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where,null);
		}
        /// <summary>
        /// 根据条件删除一条或一批数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnBillRefundRecord ");
                // Unlike Exists and GetList, this method has no blank check and always adds the
                // where clause, so where must hold a condition.
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));
                // Returns the number of deleted rows, so 0 means either that nothing matched or
                // that an error occurred.
                return this.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ReturnBillRefundRecord GetModel(System.Guid Id)
		{
			
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, ReturnBillId, ProceedsId, PaymentNo, RefundType, BankName, BankAccountName, BankAccount, LinkmanName, LinkmanPhone, RefundPrice, RefundDate, Remark, PaymentState, CreateId, CreateName, CreateDate, InvalidId, InvalidName, InvalidDate  ");			
				strSql.Append("  from ReturnBillRefundRecord ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

				// The model is created before the query but is returned only when a row comes
				// back; with no row the result is null.
				BraveRel.Model.ReturnBillRefundRecord model=new BraveRel.Model.ReturnBillRefundRecord();
				// There is no transaction overload here; the read goes through BaseDal's Query
				// with the Id parameter.
				DataSet ds=Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
				    // Each value is read through ToString(). A database NULL arrives as DBNull,
				    // whose ToString() is empty, so this check skips parsing and leaves the model
				    // property at its default; a NULL InvalidDate, for example, keeps the model's
				    // initial InvalidDate.
				    if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				    {
				        // Typed fields are rebuilt by parsing the column's string form with Guid,
				        // long, int, decimal or DateTime Parse, and any parse exception ends in
				        // the catch, which returns null.
				        model.Id= Guid.Parse( ds.Tables[0].Rows[0]["Id"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["ReturnBillId"].ToString()!="")
				    {
				        model.ReturnBillId= long.Parse( ds.Tables[0].Rows[0]["ReturnBillId"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["ProceedsId"].ToString()!="")
				    {
				        model.ProceedsId= long.Parse( ds.Tables[0].Rows[0]["ProceedsId"].ToString());
				    }
				    // String columns are copied without the NULL check, so a NULL PaymentNo
				    // becomes an empty string, not null.
				    model.PaymentNo= ds.Tables[0].Rows[0]["PaymentNo"].ToString();
				    if(ds.Tables[0].Rows[0]["RefundType"].ToString()!="")
				    {
				        model.RefundType= int.Parse( ds.Tables[0].Rows[0]["RefundType"].ToString());
				    }
				    model.BankName= ds.Tables[0].Rows[0]["BankName"].ToString();
				    model.BankAccountName= ds.Tables[0].Rows[0]["BankAccountName"].ToString();
				    model.BankAccount= ds.Tables[0].Rows[0]["BankAccount"].ToString();
				    model.LinkmanName= ds.Tables[0].Rows[0]["LinkmanName"].ToString();
				    model.LinkmanPhone= ds.Tables[0].Rows[0]["LinkmanPhone"].ToString();
				    if(ds.Tables[0].Rows[0]["RefundPrice"].ToString()!="")
				    {
				        model.RefundPrice= decimal.Parse( ds.Tables[0].Rows[0]["RefundPrice"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["RefundDate"].ToString()!="")
				    {
				        model.RefundDate= DateTime.Parse( ds.Tables[0].Rows[0]["RefundDate"].ToString());
				    }
				    model.Remark= ds.Tables[0].Rows[0]["Remark"].ToString();
				    if(ds.Tables[0].Rows[0]["PaymentState"].ToString()!="")
				    {
				        model.PaymentState= int.Parse( ds.Tables[0].Rows[0]["PaymentState"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["CreateId"].ToString()!="")
				    {
				        model.CreateId= Guid.Parse( ds.Tables[0].Rows[0]["CreateId"].ToString());
				    }
				    model.CreateName= ds.Tables[0].Rows[0]["CreateName"].ToString();
				    if(ds.Tables[0].Rows[0]["CreateDate"].ToString()!="")
				    {
				        model.CreateDate= DateTime.Parse( ds.Tables[0].Rows[0]["CreateDate"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["InvalidId"].ToString()!="")
				    {
				        model.InvalidId= Guid.Parse( ds.Tables[0].Rows[0]["InvalidId"].ToString());
				    }
				    model.InvalidName= ds.Tables[0].Rows[0]["InvalidName"].ToString();
				    if(ds.Tables[0].Rows[0]["InvalidDate"].ToString()!="")
				    {
				        model.InvalidDate= DateTime.Parse( ds.Tables[0].Rows[0]["InvalidDate"].ToString());
				    }
					return model;
				}
				else
				{
					return null;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			try
			{
				strSql.Append("select * ");
				strSql.Append(" FROM ReturnBillRefundRecord ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// Returns the first table of Query's DataSet; a blank strWhere returns every row,
				// and every column comes back because of select *.
				return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return null;
			}
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			StringBuilder strSql=new StringBuilder();
			try
			{
				strSql.Append("select ");
				// A top of 0 or less leaves out the TOP clause and returns all matching rows,
				// while top 10, for example, gives "select  top 10".
				if(top>0)
				{
					strSql.Append(" top "+top.ToString());
				}
				// fileNames is the column list placed as is, such as "Id, RefundPrice", and "*"
				// selects all columns.
				strSql.Append(" "+fileNames+" FROM  ReturnBillRefundRecord ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// The order by clause is always appended, so orderBy must name at least one column
				// even when no particular order is needed.
				strSql.Append(" order by "+orderBy);
				return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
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
				// BaseDal's GetListByPager builds the paged query from the table name, "*" as the
				// column list, the caller's filter and order, and the page size and index; it also
				// supplies Counts.
				return GetListByPager("ReturnBillRefundRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				// An out parameter must be assigned on every path, so the failure path sets Counts
				// to 0 along with returning a null table.
				Counts = 0;
				return null;
			}
        } 	

 	    /// <summary>
		/// 分页获取数据列表-可指定返回列
		/// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
		    try
		    {
				// Works like the previous overload, except that fldName replaces "*" as the column
				// list passed to GetListByPager.
				return GetListByPager("ReturnBillRefundRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				Counts = 0;
				return null;
			}
        } 	
		#endregion  基本方法
	}
}
