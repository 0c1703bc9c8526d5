/*
 * Reads and writes rows of the EDRecharge table as BraveRel.Model.EDRecharge objects, following
 * the same pattern as the package data class but with no base class of its own. Each method builds
 * its SQL, takes a new BaseDal from NewBaseDal and runs the statement, optionally inside a
 * caller's SqlTransaction; the overloads without one pass null. Failures are sent to
 * ExceptionHandler.HandleException and turned into false, null or 0, except in Add, which throws
 * again after handling. Statements built only from caller text pass an empty SqlParameter array
 * instead of parameters.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:EDRecharge
	/// </summary>
	public class EDRecharge
	{
		public EDRecharge()
		{}
        /// <summary>
        /// A new BaseDal with a fixed name is built on every read; nothing is cached between calls.
        /// </summary>
        BaseDal NewBaseDal
        {
            get
            {
                return new BaseDal("WelleLixDB_Sys");
            }
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from EDRecharge");
                strSql.Append(" where ");
                // Id is matched through a UniqueIdentifier parameter rather than spliced into the
                // text.
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // tran is passed through as given; it defaults to null when the caller has no
                // transaction.
                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
			{
				// Any error is reported to the handler and then reads as "not found".
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return false;
            }
		}
        /// <summary>
        /// 是否存在该记录,根据条件
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from EDRecharge");
                // Blank or whitespace-only where counts the whole table; a null where throws on
                // Trim and ends as false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // The condition is plain text, so null is passed for the parameter array.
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
        public virtual bool Add(BraveRel.Model.EDRecharge model)
		{
            // Delegates with a null transaction.
            return Add(model,null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.EDRecharge model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into EDRecharge(");
                // The column list, the placeholders and the parameters array share one order,
                // indexes 0 (Id) to 10 (Release); the assignments below rely on it.
                strSql.Append("Id,ManufacturersId,CustomerId,EDOrderNo,RechargeMoney,RechargeQty,Creater,CreatedDate,State,InvoiceState,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@EDOrderNo,@RechargeMoney,@RechargeQty,@Creater,@CreatedDate,@State,@InvoiceState,@Release");
                strSql.Append(") ");
                // Sizes follow the column types: 16 for GUIDs, 50 for VarChar, 4 for Int, 1 for
                // Bit.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@EDOrderNo", SqlDbType.VarChar,50),
					new SqlParameter("@RechargeMoney", SqlDbType.Decimal,9),
					new SqlParameter("@RechargeQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@InvoiceState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)                    
                    };
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.EDOrderNo;
                parameters[4].Value = model.RechargeMoney;
                parameters[5].Value = model.RechargeQty;
                parameters[6].Value = model.Creater;
                parameters[7].Value = model.CreatedDate;
                parameters[8].Value = model.State;
                parameters[9].Value = model.InvoiceState;
                parameters[10].Value = model.Release;
                // True only when ExecuteSqlTran reports at least one inserted row.
                if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
                // Unlike the other methods here, the exception is reported and then thrown again,
                // so callers of Add must catch it themselves.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                throw ex;
            }
        }
       

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.EDRecharge model)
		{
            // Delegates with a null transaction.
            return Update(model,null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.EDRecharge model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update EDRecharge set ");
                // Id is set from @Id, the same value the WHERE matches, so the key stays put;
                // every other column, including Creater and CreatedDate, is overwritten from the
                // model.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" EDOrderNo = @EDOrderNo , ");
                strSql.Append(" RechargeMoney = @RechargeMoney , ");
                strSql.Append(" RechargeQty = @RechargeQty , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" CreatedDate = @CreatedDate , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" InvoiceState = @InvoiceState , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@EDOrderNo", SqlDbType.VarChar,50),
					new SqlParameter("@RechargeMoney", SqlDbType.Decimal,9),
					new SqlParameter("@RechargeQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@InvoiceState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)                    
                    };
                // Assignments follow the array order above; reordering one requires reordering the
                // other.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.EDOrderNo;
                parameters[4].Value = model.RechargeMoney;
                parameters[5].Value = model.RechargeQty;
                parameters[6].Value = model.Creater;
                parameters[7].Value = model.CreatedDate;
                parameters[8].Value = model.State;
                parameters[9].Value = model.InvoiceState;
                parameters[10].Value = model.Release;
                // Zero affected rows, such as for an Id that does not exist, gives false.
                if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
		/// 更新一表数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Delegates with a null transaction.
            return Update(setAttSql,where,null);
        }
        /// <summary>
		/// 更新一表数据
		/// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
		
            try
            {
                // Both parts go in as written, e.g. setAttSql = "State=2" and where =
                // "InvoiceState=0" give "UPDATE EDRecharge  SET State=2 WHERE InvoiceState=0";
                // values inside them must already be SQL literals.
                string strSql = string.Format("UPDATE EDRecharge  SET {0} WHERE {1}", setAttSql, where);
                // An empty parameter array is passed because the statement carries no
                // placeholders.
                if (NewBaseDal.ExecuteSqlTran(tran,strSql, new SqlParameter[0]) > 0)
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
		public virtual bool Delete(Guid Id)
		{
            // Delegates with a null transaction.
            return Delete(Id,null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from EDRecharge ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // Removing an Id that is not present affects no rows and returns false.
                if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
                strSql.Append("delete from EDRecharge ");
                // ids is placed inside IN (...) verbatim, so it must be a comma list of quoted
                // literals, e.g. "'guid-1','guid-2'"; an empty string makes the statement fail,
                // which ends as false.
                strSql.Append(" where ID in (" + ids + ")  ");
                // True if any listed row was deleted, even when some ids matched nothing.
                if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(), new SqlParameter[0]) > 0)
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
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Delegates with a null transaction.
            return DeleteByWhere(where,null);
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from EDRecharge ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // The affected-row count is returned directly, e.g. 2 deleted rows gives 2.
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // 0 on failure looks the same as a where that matched no rows.
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.EDRecharge GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				// Columns are listed explicitly so that every name read back below is present in
				// the result.
				strSql.Append("select Id, ManufacturersId, CustomerId, EDOrderNo, RechargeMoney, RechargeQty, Creater, CreatedDate, State, InvoiceState, Release  ");
				strSql.Append("  from EDRecharge ");
                strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

				// The model is created up front but returned only if a row is found.
				BraveRel.Model.EDRecharge model=new BraveRel.Model.EDRecharge();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
				// Only the first row of the first table is read.
				if(ds.Tables[0].Rows.Count>0)
				{
                    // DBNull.ToString gives an empty string, so NULL in a non-string column leaves
                    // the model's default; string columns such as EDOrderNo and Creater receive
                    // the empty string instead.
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
					model.EDOrderNo=ds.Tables[0].Rows[0]["EDOrderNo"].ToString();
                    if (ds.Tables[0].Rows[0]["RechargeMoney"].ToString() != "")
                    {
                        model.RechargeMoney = decimal.Parse(ds.Tables[0].Rows[0]["RechargeMoney"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RechargeQty"].ToString() != "")
                    {
                        model.RechargeQty = int.Parse(ds.Tables[0].Rows[0]["RechargeQty"].ToString());
                    }
					model.Creater=ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreatedDate"].ToString() != "")
                    {
                        model.CreatedDate = DateTime.Parse(ds.Tables[0].Rows[0]["CreatedDate"].ToString());
                    }
                    // State and InvoiceState are read as plain ints and keep their defaults when
                    // NULL.
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["InvoiceState"].ToString() != "")
                    {
                        model.InvoiceState = int.Parse(ds.Tables[0].Rows[0]["InvoiceState"].ToString());
                    }
                    // A bit column arrives as a bool with text "True" or "False"; "1" or any
                    // casing of "true" gives true, and other non-empty text gives false.
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

				    return model;
				}
				else
				{
					// No row with this Id gives null, not an empty model.
					return null;
				}
			}
			catch (Exception ex)
			{
				// Query and parse errors also return null, so null means either "not found" or
				// failure.
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
				// select * returns all columns; only the first table of the DataSet is returned.
				strSql.Append("select * ");
				strSql.Append(" FROM EDRecharge ");
				// Blank where means no filter; a null where throws on Trim and ends as null.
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
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // top of 0 or less omits TOP; e.g. top = 5, fileNames = "Id,EDOrderNo", strWhere =
                // "State=1", orderBy = "CreatedDate desc" give "select  top 5 Id,EDOrderNo FROM
                // EDRecharge  where State=1 order by CreatedDate desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  EDRecharge ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always appended, so orderBy must name at least one sort column.
                strSql.Append(" order by " + orderBy);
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
            try
            {
                // Paging is done by BaseDal.GetListByPager over all columns; Counts is filled by
                // that call.
                return NewBaseDal.GetListByPager("EDRecharge", "*", strWhere,  orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned before the method can return from the catch.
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
                // Same as the overload above but with the caller's field list instead of "*".
                return NewBaseDal.GetListByPager("EDRecharge", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // Assigned because the out parameter must be set on the failure path too.
                Counts = 0;
                return null;
            }
        }
        #endregion  BasicMethod
	}
}
