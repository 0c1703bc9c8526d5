/*
 * Reads and writes rows of the AlipayLog_Sys table, keyed by a Guid Id, across fifteen columns
 * including CreateTime. Although the class derives from BaseDal, every query goes through the
 * NewBaseDal property, which builds a fresh BaseDal named WelleLixDB_Sys on each access; the base
 * state created with a null name is not used for SQL here. Short overloads forward with a null
 * transaction. Keyed operations bind typed parameters, while the where, set, ids, field and
 * order-by arguments are concatenated into the SQL text. Each operation catches exceptions,
 * reports them through ExceptionHandler.HandleException, and returns false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 表:AlipayLog_Sys的数据访问类
	/// </summary>
	public class AlipayLog_Sys:BaseDal
	{
	    /// <summary>
	    /// This is the only constructor, and it hands null to BaseDal. The database name used for
	    /// queries comes from NewBaseDal instead.
	    /// </summary>
	    public AlipayLog_Sys() : base(null)
	    {
	    }
        #region BasicMethod

        /// <summary>
        /// 获得DAL
        /// </summary>
        private BaseDal NewBaseDal
        {
            // Each read creates a new BaseDal for the fixed name WelleLixDB_Sys, and nothing is
            // cached between calls. Changing the target database means editing this string.
            get
            {
                return new BaseDal("WelleLixDB_Sys");
            }
        }

		#region 数据库基础方法

        /// <summary>
        /// 检查记录是否存在
        /// </summary>
        /// <param name="Id">Guid</param>
        /// <returns>存在：true,不存在：false</returns>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
            // Counts rows with the bound Id through a fresh BaseDal. tran defaults to null and is
            // passed through unchanged. False means either that no row matched or that an
            // exception was caught.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AlipayLog_Sys");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;
                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
        /// <summary>
        /// 检查记录是否存在
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>存在：true,不存在：false</returns>
        public virtual bool Exists(string where)
        {
            // Only the Guid overload accepts a transaction. This one always passes none to the
            // helper.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AlipayLog_Sys");
                if (where.Trim() != "")
                {
                    // @where is C#'s verbatim-identifier spelling of the where parameter, not a
                    // SQL parameter, so its text is concatenated into the statement. A null where
                    // throws in Trim, and false is returned.
                    strSql.Append(" where " + @where);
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
        public virtual bool Add(BraveRel.Model.AlipayLog_Sys model)
        {
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.AlipayLog_Sys model, SqlTransaction tran)
        {
            // Inserts all fifteen columns, CreateTime included. The column list, the value list,
            // the parameter array and the index assignments below must all keep the same order.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into AlipayLog_Sys(");
                strSql.Append("Id,ManufacturersId,CustomerId,Buyer_email,OrderNo,ProceedsId,Buyer_pay_amount,Out_trade_no,Total_amount,Trade_no,LogDate,Msg,Code,Total_fee,CreateTime");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@Buyer_email,@OrderNo,@ProceedsId,@Buyer_pay_amount,@Out_trade_no,@Total_amount,@Trade_no,@LogDate,@Msg,@Code,@Total_fee,@CreateTime");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Buyer_email", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderNo", SqlDbType.VarChar,50),
					new SqlParameter("@ProceedsId", SqlDbType.BigInt,8),
					new SqlParameter("@Buyer_pay_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Out_trade_no", SqlDbType.NVarChar,50),
					new SqlParameter("@Total_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Trade_no", SqlDbType.NVarChar,200),
					new SqlParameter("@LogDate", SqlDbType.DateTime),
					new SqlParameter("@Msg", SqlDbType.NVarChar,500),
					new SqlParameter("@Code", SqlDbType.VarChar,30),
					new SqlParameter("@Total_fee", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
                // Values are assigned by position. For example, index 4 is @OrderNo (varchar) and
                // index 5 is @ProceedsId (bigint), so swapping those two lines would push text
                // into the bigint parameter.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.Buyer_email;
                parameters[4].Value = model.OrderNo;
                parameters[5].Value = model.ProceedsId;
                parameters[6].Value = model.Buyer_pay_amount;
                parameters[7].Value = model.Out_trade_no;
                parameters[8].Value = model.Total_amount;
                parameters[9].Value = model.Trade_no;
                parameters[10].Value = model.LogDate;
                parameters[11].Value = model.Msg;
                parameters[12].Value = model.Code;
                parameters[13].Value = model.Total_fee;
                // CreateTime is written only here. Update below neither sets it nor binds it.
                parameters[14].Value = model.CreateTime;
                // A positive affected-row count means success. Anything else gives false.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.AlipayLog_Sys model)
        {
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.AlipayLog_Sys model, SqlTransaction tran)
        {
            // Sets fourteen columns of the row matched by Id. CreateTime is missing from both the
            // SET list and the parameters, so the value stored at insert survives updates. A model
            // whose Id matches no row changes nothing, and the method returns false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update AlipayLog_Sys set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" Buyer_email = @Buyer_email , ");
                strSql.Append(" OrderNo = @OrderNo , ");
                strSql.Append(" ProceedsId = @ProceedsId , ");
                strSql.Append(" Buyer_pay_amount = @Buyer_pay_amount , ");
                strSql.Append(" Out_trade_no = @Out_trade_no , ");
                strSql.Append(" Total_amount = @Total_amount , ");
                strSql.Append(" Trade_no = @Trade_no , ");
                strSql.Append(" LogDate = @LogDate , ");
                strSql.Append(" Msg = @Msg , ");
                strSql.Append(" Code = @Code , ");
                strSql.Append(" Total_fee = @Total_fee  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // These are the parameters of Add minus @CreateTime. @Id is bound once and used in
                // both the SET list and the WHERE clause.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Buyer_email", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderNo", SqlDbType.VarChar,50),
					new SqlParameter("@ProceedsId", SqlDbType.BigInt,8),
					new SqlParameter("@Buyer_pay_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Out_trade_no", SqlDbType.NVarChar,50),
					new SqlParameter("@Total_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Trade_no", SqlDbType.NVarChar,200),
					new SqlParameter("@LogDate", SqlDbType.DateTime),
					new SqlParameter("@Msg", SqlDbType.NVarChar,500),
					new SqlParameter("@Code", SqlDbType.VarChar,30),
					new SqlParameter("@Total_fee", SqlDbType.VarChar,50)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.Buyer_email;
                parameters[4].Value = model.OrderNo;
                parameters[5].Value = model.ProceedsId;
                parameters[6].Value = model.Buyer_pay_amount;
                parameters[7].Value = model.Out_trade_no;
                parameters[8].Value = model.Total_amount;
                parameters[9].Value = model.Trade_no;
                parameters[10].Value = model.LogDate;
                parameters[11].Value = model.Msg;
                parameters[12].Value = model.Code;
                parameters[13].Value = model.Total_fee;
                // False here covers only the case where no row matched. Exceptions go to the
                // catch.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Formats UPDATE AlipayLog_Sys SET {0} WHERE {1} with nothing bound. For example,
            // setAttSql "Code='A'" and where "ProceedsId=7" give "UPDATE AlipayLog_Sys  SET
            // Code='A' WHERE ProceedsId=7". A blank where leaves WHERE with nothing after it, so
            // the statement fails and false is returned.
            try
            {
                string strSql = string.Format("UPDATE AlipayLog_Sys  SET {0} WHERE {1}", setAttSql, @where);
                if (NewBaseDal.ExecuteSqlTran(tran, strSql, new SqlParameter[0]) > 0)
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
        public virtual bool Delete(Guid Id)
        {
            return Delete(Id, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            // Deletes the row with the bound Id. It returns false when no row matched or when an
            // error was caught.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AlipayLog_Sys ");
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
            catch (Exception ex)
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
            return DeleteList(ids, null);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            // ids is spliced into the IN list, so it must be a ready comma-separated list of
            // quoted Guid literals. An empty ids yields "in ()", the statement fails, and false is
            // returned. The result is true once any listed row is deleted.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AlipayLog_Sys ");
                strSql.Append(" where ID in (" + @ids + ")  ");
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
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
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns the number of deleted rows. A result of 0 covers both no match and caught
            // errors.
            try
            {
                // where is inserted verbatim after WHERE. A blank value leaves a bare WHERE, so
                // the delete fails and 0 is returned.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AlipayLog_Sys ");
                strSql.Append(string.Format(string.Format(" where {0} ", @where)));
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.AlipayLog_Sys GetModel(Guid Id)
        {
            // Queries the row with the bound Id and maps each column onto a new model. It returns
            // null when no row exists or when any step throws, including a Parse failure.
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, CustomerId, Buyer_email, OrderNo, ProceedsId, Buyer_pay_amount, Out_trade_no, Total_amount, Trade_no, LogDate, Msg, Code, Total_fee, CreateTime  ");
                strSql.Append("  from AlipayLog_Sys ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                BraveRel.Model.AlipayLog_Sys model = new BraveRel.Model.AlipayLog_Sys();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column renders as an empty string through DBNull.ToString. Each check
                    // skips parsing in that case and keeps the model's default, so a NULL
                    // ProceedsId, for example, leaves model.ProceedsId unassigned.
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
                    // Text columns are copied directly, so a NULL column becomes an empty string.
                    model.Buyer_email = ds.Tables[0].Rows[0]["Buyer_email"].ToString();
                    model.OrderNo = ds.Tables[0].Rows[0]["OrderNo"].ToString();
                    if (ds.Tables[0].Rows[0]["ProceedsId"].ToString() != "")
                    {
                        model.ProceedsId = long.Parse(ds.Tables[0].Rows[0]["ProceedsId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Buyer_pay_amount"].ToString() != "")
                    {
                        model.Buyer_pay_amount = decimal.Parse(ds.Tables[0].Rows[0]["Buyer_pay_amount"].ToString());
                    }
                    model.Out_trade_no = ds.Tables[0].Rows[0]["Out_trade_no"].ToString();
                    if (ds.Tables[0].Rows[0]["Total_amount"].ToString() != "")
                    {
                        model.Total_amount = decimal.Parse(ds.Tables[0].Rows[0]["Total_amount"].ToString());
                    }
                    model.Trade_no = ds.Tables[0].Rows[0]["Trade_no"].ToString();
                    if (ds.Tables[0].Rows[0]["LogDate"].ToString() != "")
                    {
                        model.LogDate = DateTime.Parse(ds.Tables[0].Rows[0]["LogDate"].ToString());
                    }
                    model.Msg = ds.Tables[0].Rows[0]["Msg"].ToString();
                    model.Code = ds.Tables[0].Rows[0]["Code"].ToString();
                    model.Total_fee = ds.Tables[0].Rows[0]["Total_fee"].ToString();
                    // CreateTime is read back here even though Update never changes it, so it
                    // reflects the value stored at insert.
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    return model;
                }
                else
                {
                    // When no row matches, the method returns null rather than an empty model.
                    return null;
                }
            }
            catch (Exception ex)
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
            // Selects all columns. A blank strWhere returns every row of the table. A null
            // strWhere throws in Trim, and the catch returns null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM AlipayLog_Sys ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Tables[0] holds the single result set of this select.
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Composes "select [top N] fields FROM AlipayLog_Sys [where] order by ...". For
            // example, top 10, fields "Id,Msg", a blank where and orderBy "CreateTime desc" give
            // "select  top 10 Id,Msg FROM  AlipayLog_Sys  order by CreateTime desc". A top of 0 or
            // below leaves out TOP, so all matching rows come back.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  AlipayLog_Sys ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // orderBy is required because it is always appended. A blank value makes the query
                // fail, and null is returned.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Delegates paging to GetListByPager on a fresh BaseDal, reading all columns. Counts
            // must also be assigned on the error path, so it becomes 0 next to the null table.
            try
            {
                return NewBaseDal.GetListByPager("AlipayLog_Sys", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

		/// <summary>
		///  获取指定参数的数据列表
		/// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Does the same paging with a column list supplied by the caller, which is passed to
            // the helper unchanged.
            try
            {
                return NewBaseDal.GetListByPager("AlipayLog_Sys", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

		#endregion
		#endregion
	}
}
