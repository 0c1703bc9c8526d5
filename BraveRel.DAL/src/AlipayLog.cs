/*
 * Reads and writes rows of the AlipayLog table through helper methods inherited from BaseDal:
 * Exists, ExecuteSqlTran, Query and GetListByPager. Each short overload forwards to an overload
 * that takes a SqlTransaction and passes null, so the SQL for each operation is built in one
 * place. Keyed operations bind the Guid key and the model's fourteen fields as typed
 * SqlParameters. The where, set, ids, field-list and order-by arguments are concatenated into the
 * statement text, so callers must pass complete SQL fragments. Every operation that builds SQL
 * catches its own exceptions, reports them to ExceptionHandler.HandleException and returns false,
 * 0 or null instead of rethrowing.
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
	/// 支付宝日志数据访问类
	/// </summary>
	public class AlipayLog :BaseDal
	{
	   
        /// <summary>
        /// Passes null as the database name to BaseDal. The overload below forwards a name chosen
        /// by the caller, and BaseDal decides what either value means.
        /// </summary>
        public AlipayLog():base(null)
        { }
        public AlipayLog(string dbname):base(dbname)
         { }


		/// <summary>
		/// 是否存在记录
		/// </summary>
		/// <param name="AlipayLogId">获取或设置 编号ID，主键</param>
		/// <returns>存在返回true,否则返回false</returns>		
		public virtual bool Exists(Guid AlipayLogId, SqlTransaction tran = null)
      {
		    // Counts rows whose key equals the bound Guid and lets the inherited Exists turn that
		    // count into a bool. tran defaults to null and is passed through unchanged. A false
		    // result means either that no row matched or that an exception was caught.
		    try
		    {
                StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from AlipayLog");
			    strSql.Append(" where ");                                
                strSql.Append(" AlipayLogId = @AlipayLogId  ");
                                        
// The Guid is bound as a 16-byte uniqueidentifier parameter rather than formatted into the text.
SqlParameter[] parameters = {
					new SqlParameter("@AlipayLogId", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = AlipayLogId;
                      
			    return Exists(tran, strSql.ToString(),parameters);
		    }
		    catch(Exception ex)
		    {
			    ExceptionHandler.HandleException(ex);
			    return false;
		    }
	   }
	   
	   /// <summary>
        /// 根据条件判断是否存在该记录
       /// </summary>
		public virtual bool Exists(string where)
      {
		    // where must not be null: where.Trim() would throw, the catch would report it, and the
		    // method would return false. An empty or all-blank string leaves out the where clause,
		    // so the count then covers the whole table.
		    try
		    {
                StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from AlipayLog");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
			    }
			    // Unlike the Guid overload, this call passes no transaction, so the check cannot
			    // join a caller's transaction.
			    return Exists(strSql.ToString(), null);
		    }
		    catch(Exception ex)
		    {
			    ExceptionHandler.HandleException(ex);
			    return false;
		    }
	   }


		/// <summary>
		/// 增加一条记录
		/// </summary>
		/// <param name="model">model</param>
		/// <returns>添加成功返回true,否则返回false</returns>
		public virtual bool Add(BraveRel.Model.AlipayLog model)
		{
		    // Forwards with a null transaction. The two-argument overload does all the work.
		    return Add(model,null);
        }
		 
		/// <summary>
		/// 在事务中增加一条记录
		/// </summary>
		/// <param name="model">model</param>
		/// <param name="tran">SqlTransaction</param>
		/// <returns>添加成功返回true,否则返回false</returns>
		public virtual bool Add(BraveRel.Model.AlipayLog model,SqlTransaction tran)
		{
		    
			// Inserts one row. The column list, the value list, the parameter array and the index
			// assignments below must all keep the same order, because values are assigned by
			// position and not by name.
			try
			{
			    
                StringBuilder strSql=new StringBuilder();
                strSql.Append("insert into AlipayLog(");			
                        strSql.Append("AlipayLogId,Trade_no,LogDate,Msg,Code,Total_fee,ManufacturersId,Buyer_email,OrderId,ProceedsId,CustomerId,Buyer_pay_amount,Out_trade_no,Total_amount");			
                strSql.Append(") values (");			
                        strSql.Append("@AlipayLogId,@Trade_no,@LogDate,@Msg,@Code,@Total_fee,@ManufacturersId,@Buyer_email,@OrderId,@ProceedsId,@CustomerId,@Buyer_pay_amount,@Out_trade_no,@Total_amount");			
                strSql.Append(") ");
                              
                SqlParameter[] parameters = {
					new SqlParameter("@AlipayLogId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Trade_no", SqlDbType.NVarChar,200),
					new SqlParameter("@LogDate", SqlDbType.DateTime),
					new SqlParameter("@Msg", SqlDbType.NVarChar,500),
					new SqlParameter("@Code", SqlDbType.VarChar,30),
					new SqlParameter("@Total_fee", SqlDbType.VarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Buyer_email", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProceedsId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Buyer_pay_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Out_trade_no", SqlDbType.NVarChar,50),
					new SqlParameter("@Total_amount", SqlDbType.Decimal,9)};
				// Index i must match the i-th entry of the array above. For example, index 8 is
				// @OrderId (bigint), so swapping two of these lines would send values to the wrong
				// columns or fail on type conversion.
				parameters[0].Value = model.AlipayLogId;
				parameters[1].Value = model.Trade_no;
				parameters[2].Value = model.LogDate;
				parameters[3].Value = model.Msg;
				parameters[4].Value = model.Code;
				parameters[5].Value = model.Total_fee;
				parameters[6].Value = model.ManufacturersId;
				parameters[7].Value = model.Buyer_email;
				parameters[8].Value = model.OrderId;
				parameters[9].Value = model.ProceedsId;
				parameters[10].Value = model.CustomerId;
				parameters[11].Value = model.Buyer_pay_amount;
				parameters[12].Value = model.Out_trade_no;
				parameters[13].Value = model.Total_amount;

                // ExecuteSqlTran returns an int count. Any positive value counts as success, and 0
                // gives false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				return false;
			}
			catch(Exception ex)
			{
				// The exception is reported and swallowed here, so the caller sees only false, the
				// same result as an insert that affected no rows.
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="model">model</param>
		/// <returns>更新成功返回true,否则返回false</returns>
		public virtual bool Update(BraveRel.Model.AlipayLog model)
		{
		    return Update(model,null);
        }
		
        /// <summary>
        /// 在事务中更新一条记录
        /// </summary>
		/// <param name="model">model</param>
		/// <param name="tran">SqlTransaction</param>
		/// <returns>更新成功返回true,否则返回false</returns>
		public virtual bool Update(BraveRel.Model.AlipayLog model,SqlTransaction tran)
		{
		    
			// Rewrites all fourteen columns of the row matched by AlipayLogId, including the key
			// itself with the same value. A model whose key matches no row updates nothing, and
			// the method returns false.
			try
			{
			    
                StringBuilder strSql=new StringBuilder();
                strSql.Append("update AlipayLog set ");
                              strSql.Append(" AlipayLogId = @AlipayLogId , ");
				strSql.Append(" Trade_no = @Trade_no , ");
				strSql.Append(" LogDate = @LogDate , ");
				strSql.Append(" Msg = @Msg , ");
				strSql.Append(" Code = @Code , ");
				strSql.Append(" Total_fee = @Total_fee , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" Buyer_email = @Buyer_email , ");
				strSql.Append(" OrderId = @OrderId , ");
				strSql.Append(" ProceedsId = @ProceedsId , ");
				strSql.Append(" CustomerId = @CustomerId , ");
				strSql.Append(" Buyer_pay_amount = @Buyer_pay_amount , ");
				strSql.Append(" Out_trade_no = @Out_trade_no , ");
				strSql.Append(" Total_amount = @Total_amount  ");
			    strSql.Append(" where ");                                
                strSql.Append(" AlipayLogId = @AlipayLogId  ");
                                
// Uses the same parameter list and order as Add, so a column change must be made in both methods.
// @AlipayLogId serves both the SET list and the WHERE clause.
SqlParameter[] parameters = {
					new SqlParameter("@AlipayLogId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Trade_no", SqlDbType.NVarChar,200),
					new SqlParameter("@LogDate", SqlDbType.DateTime),
					new SqlParameter("@Msg", SqlDbType.NVarChar,500),
					new SqlParameter("@Code", SqlDbType.VarChar,30),
					new SqlParameter("@Total_fee", SqlDbType.VarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Buyer_email", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProceedsId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Buyer_pay_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Out_trade_no", SqlDbType.NVarChar,50),
					new SqlParameter("@Total_amount", SqlDbType.Decimal,9)};
				parameters[0].Value = model.AlipayLogId;
				parameters[1].Value = model.Trade_no;
				parameters[2].Value = model.LogDate;
				parameters[3].Value = model.Msg;
				parameters[4].Value = model.Code;
				parameters[5].Value = model.Total_fee;
				parameters[6].Value = model.ManufacturersId;
				parameters[7].Value = model.Buyer_email;
				parameters[8].Value = model.OrderId;
				parameters[9].Value = model.ProceedsId;
				parameters[10].Value = model.CustomerId;
				parameters[11].Value = model.Buyer_pay_amount;
				parameters[12].Value = model.Out_trade_no;
				parameters[13].Value = model.Total_amount;

				// False covers both the case where no row matched and the case where an exception
				// was caught.
				if (ExecuteSqlTran(tran, strSql.ToString(), parameters)> 0)
				{
					return true;
				}
				return false;
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 更新指定条件
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
		    return Update(setAttSql, where,null);
        }
		
        /// <summary>
        /// 在事务类更新指定条件
        /// </summary>
		public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
		{
			// Formats UPDATE AlipayLog SET {setAttSql} WHERE {where} with no bound parameters. For
			// example, setAttSql "Msg='x'" and where "OrderId=5" give "UPDATE AlipayLog  SET
			// Msg='x' WHERE OrderId=5". A blank where leaves WHERE with nothing after it, so the
			// statement fails and the catch returns false.
			try
			{
                string sqlStr=string.Format("UPDATE AlipayLog  SET {0} WHERE {1}",setAttSql,where);
				// An empty parameter array is passed because nothing in this statement is bound.
				if (ExecuteSqlTran(tran, sqlStr, new SqlParameter[0]) > 0)
				{
					return true;
				}
				return false;
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		
		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <returns>删除成功返回true,否则返回false</returns>
		public virtual bool Delete(Guid AlipayLogId)
		{
		    return Delete(AlipayLogId,null);
        }
        /// <summary>
        /// 事务中删除一条记录
        /// </summary>
		/// <returns>删除成功返回true,否则返回false</returns>
		public virtual bool Delete(Guid AlipayLogId,SqlTransaction tran)
		{
		    
			// Deletes by the bound key. It returns true only if at least one row was removed.
			try
			{
			    
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from AlipayLog ");
				strSql.Append(" where AlipayLogId=@AlipayLogId ");
				SqlParameter[] parameters = {
					new SqlParameter("@AlipayLogId", SqlDbType.UniqueIdentifier,16)			};
			    parameters[0].Value = AlipayLogId;
						
				if (ExecuteSqlTran(tran, strSql.ToString(), parameters)> 0)
				{
					return true;
				}
				return false;
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		
		/// <summary>
		/// 删除一批记录
		/// </summary>
		/// <returns>true:成功；false:失败</returns>
		public virtual bool DeleteList(string ids)
		{
	        return DeleteList(ids,null);
        }
        /// <summary>
        /// 事务中删除一批数据
        /// </summary>
        /// <returns>true:成功；false:失败</returns>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
		    
			// ids is pasted into the IN list as is, so it must already be a comma-separated list
			// of SQL literals, with each Guid quoted as a string. An empty ids produces "in ()",
			// which SQL Server rejects, and the catch then returns false.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from AlipayLog ");
				strSql.Append(" where AlipayLogId in ("+ids+")  ");
						
				// The result is true if any listed row was deleted, not only when all of them
				// were.
				if (ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0])> 0)
				{
					return true;
				}
				return false;
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		
		/// <summary>
		/// 根据条件，删除数据
		/// </summary>
		/// <param name="where">条件</param>
		/// <returns>删除的记录数</returns>
		public virtual int DeleteByWhere(string where)
		{
		    return DeleteByWhere(where,null);
        }
        /// <summary>
        /// 根据条件，事务中删除数据
        /// </summary>
		/// <param name="where">条件</param>
		/// <param name="tran">SqlTransaction</param>
		/// <returns>删除的记录数</returns>
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			// Returns the affected-row count instead of a bool. A result of 0 means either that
			// nothing matched or that an exception was caught. A blank where leaves a bare WHERE,
			// so the delete fails and lands in the 0 path.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from AlipayLog ");
				strSql.Append(string.Format(@" where {0} ",where));
						
				return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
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
		/// <returns>实体对象</returns>
		public virtual BraveRel.Model.AlipayLog GetModel(Guid AlipayLogId)
		{
		    
			// Reads the first row for the key. It returns null when no row matches or when any
			// step throws, including a Parse failure; otherwise it returns a model filled column
			// by column.
			try
			{
			    
				StringBuilder strSql=new StringBuilder();
			    strSql.Append("select AlipayLogId, Trade_no, LogDate, Msg, Code, Total_fee, ManufacturersId, Buyer_email, OrderId, ProceedsId, CustomerId, Buyer_pay_amount, Out_trade_no, Total_amount  ");			
			    strSql.Append("  from AlipayLog ");
				strSql.Append(" where AlipayLogId=@AlipayLogId ");
						SqlParameter[] parameters = {
					new SqlParameter("@AlipayLogId", SqlDbType.UniqueIdentifier,16)			};
			    parameters[0].Value = AlipayLogId;
						
				// The model is created before the query but is returned only when a row exists.
				BraveRel.Model.AlipayLog model=new BraveRel.Model.AlipayLog();
				DataSet ds=Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					// A NULL column comes back as DBNull, whose ToString is empty. This check
					// keeps Guid.Parse from throwing and leaves the model's default value in that
					// property.
					if(ds.Tables[0].Rows[0]["AlipayLogId"].ToString()!="")
					{
						model.AlipayLogId=Guid.Parse(ds.Tables[0].Rows[0]["AlipayLogId"].ToString());
					}
					// String columns are copied without a check, so a NULL column becomes an empty
					// string rather than null.
					model.Trade_no=ds.Tables[0].Rows[0]["Trade_no"].ToString();
					if(ds.Tables[0].Rows[0]["LogDate"].ToString()!="")
					{
						model.LogDate=DateTime.Parse(ds.Tables[0].Rows[0]["LogDate"].ToString());
					}
					model.Msg=ds.Tables[0].Rows[0]["Msg"].ToString();
					model.Code=ds.Tables[0].Rows[0]["Code"].ToString();
					model.Total_fee=ds.Tables[0].Rows[0]["Total_fee"].ToString();
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId=Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					model.Buyer_email=ds.Tables[0].Rows[0]["Buyer_email"].ToString();
					if(ds.Tables[0].Rows[0]["OrderId"].ToString()!="")
					{
						model.OrderId=long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ProceedsId"].ToString()!="")
					{
						model.ProceedsId=long.Parse(ds.Tables[0].Rows[0]["ProceedsId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
					{
						model.CustomerId=Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Buyer_pay_amount"].ToString()!="")
					{
						model.Buyer_pay_amount=decimal.Parse(ds.Tables[0].Rows[0]["Buyer_pay_amount"].ToString());
					}
					model.Out_trade_no=ds.Tables[0].Rows[0]["Out_trade_no"].ToString();
					if(ds.Tables[0].Rows[0]["Total_amount"].ToString()!="")
					{
						model.Total_amount=decimal.Parse(ds.Tables[0].Rows[0]["Total_amount"].ToString());
					}
					return model;
				}
				// When no row matches, the method returns null, so callers must check for null
				// before use.
				return null;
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
		    
			// Returns every column of every matching row as the first table of the DataSet. A
			// blank strWhere returns the whole table. A null strWhere throws in Trim, and the
			// catch returns null.
			try
			{
			    
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM AlipayLog ");
				if(strWhere.Trim()!="")
				{
				    strSql.Append(" where "+strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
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
		    
			// Builds "select [top N] fields FROM AlipayLog [where ...] order by ...". A top of 0
			// or less leaves out TOP. For example, top 5, fields "Msg,LogDate", a blank where and
			// order "LogDate desc" give "select  top 5 Msg,LogDate FROM  AlipayLog  order by
			// LogDate desc".
			try
			{
			    
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				strSql.Append(" "+fileNames+" FROM  AlipayLog ");
				if(strWhere.Trim()!="")
				{
				    strSql.Append(" where "+strWhere);
				}
				
				// ORDER BY is always appended, so orderBy must be non-empty. A blank value leaves
				// a bare ORDER BY, the query fails, and null is returned.
				strSql.Append(" order by "+orderBy);
				
				return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
			{
			   ExceptionHandler.HandleException(ex);
				return null;
			}
		}
				
        /// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
		{
			// Paging is left to the inherited GetListByPager, which reads all columns. On error
			// Counts is set to 0 because C# requires an out parameter to be assigned before the
			// method returns.
			try
			{                                 
			
		        return GetListByPager("AlipayLog","*",strWhere,orderBy,pageSize,pageIndex,out Counts);  
		    }
		    catch(Exception ex)
		    {
			    ExceptionHandler.HandleException(ex);
			    Counts=0;
			    return null;
		    }
		}
		
		/// <summary>
		/// 分页获取数据列表（支持只读某几个字段）
		/// </summary>
		/// <param name="fldName">列名。格式：列名1,列名2,列名3</param>
		/// <param name="strWhere">条件</param>
		/// <param name="orderBy">排序的列名</param>
		/// <param name="pageSize">每页记录数</param>
		/// <param name="pageIndex">当前页数</param>
		/// <param name="Counts">总记录数</param>
		/// <returns>DataTable表</returns>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
		{
			// Does the same paging as above with a column list chosen by the caller, in the format
			// given in the param docs.
			try
			{
		        return GetListByPager("AlipayLog",fldName,strWhere,orderBy,pageSize,pageIndex,out Counts);  
		    }
		    catch(Exception ex)
		    {
			    ExceptionHandler.HandleException(ex);
			    Counts=0;
			    return null;
		    }
		}
	}
}
