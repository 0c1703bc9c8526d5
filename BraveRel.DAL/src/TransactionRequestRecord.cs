/*
 * Reads and writes rows of the TransactionRequestRecord table through the BaseDal helpers Exists,
 * ExecuteSqlTran, Query and GetListByPager. Each write comes in a pair: the short overload passes
 * a null transaction to the overload that takes a SqlTransaction, so callers can group several
 * writes in one transaction. Every public method wraps its work in try/catch, hands any exception
 * to ExceptionHandler.HandleException and returns false, 0 or null instead of throwing. The
 * model-based methods bind values through typed SqlParameters. The string-based filters, updates
 * and deletes put the caller's text straight into the SQL.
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
	/// 数据访问类:TransactionRequestRecord
	/// </summary>
	public class TransactionRequestRecord:BaseDal
	{
		/// <summary>
		/// The parameterless constructor gives BaseDal a null database name, while the overload
		/// below passes the caller's name on unchanged.
		/// </summary>
		public TransactionRequestRecord()
        : base(null)
		{}
        public TransactionRequestRecord(string dbname)
            : base(dbname)
		{}
		#region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string @where)
        {
            // Any exception here is reported as false, which is the same answer as "no matching
            // row". That includes the NullReferenceException that Trim throws when where is null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from TransactionRequestRecord");
                // A blank or whitespace-only condition adds no WHERE clause, so the count covers
                // the whole table.
                if (@where.Trim() != "")
                {
                    // The condition is appended verbatim, so it must be a complete SQL predicate
                    // without the WHERE keyword. For example, "PayId='X'" becomes "select count(1)
                    // from TransactionRequestRecord where PayId='X'".
                    strSql.Append(" where " + @where);
                }
                // The condition is already in the SQL text, so the base Exists overload gets null
                // for its parameters.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
            
        }


		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.TransactionRequestRecord model)
		{
            // Passing null as the transaction lets the plain and transactional inserts share one
            // code path.
            return Add(model, null);
		}
		   /// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.TransactionRequestRecord model, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The column list and the value list must match name for name and in order:
                // thirteen entries each.
                strSql.Append("insert into TransactionRequestRecord(");
                strSql.Append("Id,Remark,ManufacturersId,QuarazoDataId,CustomerId,OrderId,PayMemtNo,CreateTime,PayId,PayType,PayDes,Sence,PayAmount");
                strSql.Append(") values (");
                strSql.Append("@Id,@Remark,@ManufacturersId,@QuarazoDataId,@CustomerId,@OrderId,@PayMemtNo,@CreateTime,@PayId,@PayType,@PayDes,@Sence,@PayAmount");
                strSql.Append(") ");

                // Values are filled by array index below, so adding or moving a parameter here
                // means renumbering every assignment that follows.
                SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
			                new SqlParameter("@Remark", SqlDbType.NVarChar,50),
			                new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
			                new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
			                new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
			                new SqlParameter("@OrderId", SqlDbType.BigInt,8),
			                new SqlParameter("@PayMemtNo", SqlDbType.VarChar,50),
			                new SqlParameter("@CreateTime", SqlDbType.DateTime),
			                new SqlParameter("@PayId", SqlDbType.VarChar,50),
			                new SqlParameter("@PayType", SqlDbType.Bit,1),
                            new SqlParameter("@PayDes", SqlDbType.NVarChar,50),
                            new SqlParameter("@Sence", SqlDbType.Bit,1),
                            new SqlParameter("@PayAmount", SqlDbType.Decimal,4)};
		      
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Remark;
                parameters[2].Value = model.ManufacturersId;
                parameters[3].Value = model.QuarazoDataId;
                parameters[4].Value = model.CustomerId;
                parameters[5].Value = model.OrderId;
                parameters[6].Value = model.PayMemtNo;
                parameters[7].Value = model.CreateTime;
                parameters[8].Value = model.PayId;
                parameters[9].Value = model.PayType;
                parameters[10].Value = model.PayDes;
                parameters[11].Value = model.Sence;
                parameters[12].Value = model.PayAmount;
                // Success means ExecuteSqlTran reported at least one affected row. A count of zero
                // gives false without any exception.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.TransactionRequestRecord model)
		{
            // Forwards with a null transaction, the same way as the single-argument Add.
            return Update(model, null);
		}
		  /// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.TransactionRequestRecord model, SqlTransaction tran)
		{
            try
            {
                // CreateTime is absent from the SET list, so an update leaves the stored creation
                // time as it was. The row is found by model.Id, so this method cannot change a
                // record's Id.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update TransactionRequestRecord set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" PayMemtNo = @PayMemtNo , ");
                strSql.Append(" PayId = @PayId , ");
                strSql.Append(" PayType = @PayType,  ");
                strSql.Append(" PayDes=@PayDes ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id ");

                SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
			                new SqlParameter("@Remark", SqlDbType.NVarChar,50),
			                new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
			                new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
			                new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
			                new SqlParameter("@OrderId", SqlDbType.BigInt,8),
			                new SqlParameter("@PayMemtNo", SqlDbType.VarChar,50),
			                new SqlParameter("@PayId", SqlDbType.VarChar,50),
			                new SqlParameter("@PayType", SqlDbType.Bit,1),
                            new SqlParameter("@PayDes", SqlDbType.NVarChar,50),
                            new SqlParameter("@Sence", SqlDbType.Bit,1),
                            new SqlParameter("@PayAmount", SqlDbType.Decimal,4)};
		
                // These indexes follow the parameter array above, which has no CreateTime entry.
                // From PayId onward they are therefore one lower than the matching assignments in
                // Add.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Remark;
                parameters[2].Value = model.ManufacturersId;
                parameters[3].Value = model.QuarazoDataId;
                parameters[4].Value = model.CustomerId;
                parameters[5].Value = model.OrderId;
                parameters[6].Value = model.PayMemtNo;
                parameters[7].Value = model.PayId;
                parameters[8].Value = model.PayType;
                parameters[9].Value = model.PayDes;
                parameters[10].Value = model.Sence;
                parameters[11].Value = model.PayAmount;

                // Returns true only when a row with model.Id existed and was touched. An unknown
                // Id gives false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
		}

        /// <summary>
        /// 按条件更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 按条件更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments go into the statement unchanged: setAttSql without SET and where
                // without WHERE. For example, ("Remark='x'", "OrderId=5") builds "UPDATE
                // TransactionRequestRecord  SET Remark='x' WHERE OrderId=5".
                string sql = string.Format("UPDATE TransactionRequestRecord  SET {0} WHERE {1}", setAttSql, where);
                // No parameters are sent, so every value must already be written as a SQL literal
                // inside the two strings.
                if (ExecuteSqlTran(tran, sql) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(Guid Id)
		{

            // Forwards with a null transaction to the keyed delete below.
            return Delete(Id, null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
            try
            {
                // Removes the row whose Id equals the bound Guid parameter. It returns true when
                // at least one row was deleted and false when the Id matched nothing.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from TransactionRequestRecord ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from TransactionRequestRecord ");
                // ids is placed between the parentheses as-is, so it must be a comma-separated
                // list of literals the Id column accepts, such as quoted GUIDs. An empty string
                // produces "in ()", which fails to run and ends in the catch with false.
                strSql.Append(" where ID in (" + ids + ")  ");
                // Returns true when any listed row was removed, even if other ids in the list
                // matched nothing.
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }

        /// <summary>
        /// 按条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 按条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from TransactionRequestRecord ");
                // The predicate is inserted without WHERE. For example, "OrderId=5" builds "delete
                // from TransactionRequestRecord  where OrderId=5 ".
                strSql.Append(string.Format(@" where {0} ", where));

                // Returns the affected-row count from ExecuteSqlTran. The catch returns 0 instead,
                // so a failure looks the same as a condition that matched nothing.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return 0; }
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.TransactionRequestRecord GetModel(Guid Id, Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, long OrderId, string PayMemtNo, DateTime CreateTime, string PayId, bool PayType, string Remark)
		{
            // A malformed value in any parsed column throws inside this block and surfaces as a
            // null result, the same as a missing row.
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Columns are selected by name so that each indexer lookup below finds its field.
                strSql.Append("select Id, Remark, ManufacturersId, QuarazoDataId, CustomerId, OrderId, PayMemtNo, CreateTime, PayId, PayType,PayDes,Sence,PayAmount  ");
                strSql.Append("  from TransactionRequestRecord ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;


                BraveRel.Model.TransactionRequestRecord model = new BraveRel.Model.TransactionRequestRecord();
                // Only the first row of the first result table is read.
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // A NULL column turns into "" through ToString on DBNull. Each empty check
                    // therefore leaves the model's default value in place instead of calling Parse
                    // on an empty string.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    model.PayMemtNo = ds.Tables[0].Rows[0]["PayMemtNo"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.PayId = ds.Tables[0].Rows[0]["PayId"].ToString();
                    if (ds.Tables[0].Rows[0]["PayType"].ToString() != "")
                    {
                        // A bit column usually converts to "True" or "False", and "1" or "0" is
                        // also accepted. Lower-casing maps "True" to "true" and PayType becomes 1.
                        // "False", "0" or any other text becomes 0.
                        if ((ds.Tables[0].Rows[0]["PayType"].ToString() == "1") || (ds.Tables[0].Rows[0]["PayType"].ToString().ToLower() == "true"))
                        {
                            model.PayType = 1;
                        }
                        else
                        {
                            model.PayType = 0;
                        }
                    }
                    model.PayDes=ds.Tables[0].Rows[0]["PayDes"].ToString();
                    // Sence and PayAmount are converted without the empty check. A NULL in either
                    // column throws, and the catch turns that into a null result.
                    model.Sence=Convert.ToInt32(ds.Tables[0].Rows[0]["Sence"]);
                    model.PayAmount=Convert.ToDecimal(ds.Tables[0].Rows[0]["PayAmount"].ToString());
                    return model;
                }
                else
                {
                    // A query that returns no rows gives null here. Callers must handle null for
                    // both "not found" and "failed".
                    return null;
                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return null; }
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
                strSql.Append(" FROM TransactionRequestRecord ");
                // The same blank-condition rule as Exists applies. "select *" returns every column
                // the table has, not just the ones the model maps.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first DataTable of the returned DataSet is used. On any exception the
                // method returns null instead of an empty table.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return null; }
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        /// <param name="orderBy">排序语句,不含order by</param>
        /// <param name="strWhere">查询条件, 不含where</param>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less omits TOP and returns all matching rows. For example,
                // top=5, fileNames="Id,PayId", strWhere="" and orderBy="CreateTime desc" build
                // "select  top 5 Id,PayId FROM  TransactionRequestRecord  order by CreateTime
                // desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top.ToString());
                }
                strSql.Append(" " + fileNames + " FROM  TransactionRequestRecord ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The ORDER BY clause is always appended, so orderBy must hold a valid sort
                // expression without the keywords.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return null; }
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
                // Paging and the total row count come from GetListByPager over all columns. The
                // catch sets Counts to 0 because C# requires an out parameter to be assigned on
                // every path, including failure.
                return GetListByPager("TransactionRequestRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
            catch (Exception ex) { ExceptionHandler.HandleException(ex); Counts = 0; return null; }
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, but only the columns named in fldName are returned
                // for each page.
                return GetListByPager("TransactionRequestRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); Counts = 0; return null; }
        }

		#endregion  BasicMethod
	}
}
