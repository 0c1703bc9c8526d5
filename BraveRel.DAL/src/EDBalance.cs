/*
 * Reads and writes rows of the EDBalance table through a BaseDal that the private NewBaseDal
 * property creates for the "WelleLixDB_Sys" key on every access. Each method assembles SQL text,
 * binds typed parameters for the key or the model's columns where it has them, and delegates to
 * BaseDal's Exists, ExecuteSqlTran, Query or GetListByPager. Add, Update, Delete, DeleteList and
 * DeleteByWhere each have a wrapper that passes null as the SqlTransaction. Each database method
 * catches every exception, reports it to Comm.ExceptionHandler and returns false, 0 or null, so a
 * failure looks the same to the caller as "nothing found" or "nothing changed".
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:EDBalance
	/// </summary>
    public class EDBalance : BaseDal
	{
        /// <summary>
        /// Calls the parameterless base constructor. Every query below goes through NewBaseDal
        /// rather than through this inherited instance.
        /// </summary>
        public EDBalance()
            : base()
		{}

        /// <summary>
        /// Private, and each read constructs a new BaseDal for the "WelleLixDB_Sys" key, so no
        /// instance is shared between method calls.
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
 			// Counts rows whose Id equals the bound @Id and lets BaseDal.Exists turn the count
 			// into a bool. tran, null by default, is passed through unchanged.
 			try
            {
                StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from EDBalance");
			    strSql.Append(" where ");
			    strSql.Append(" Id = @Id  ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			    parameters[0].Value = Id;

			    return NewBaseDal.Exists(tran, strSql.ToString(),parameters);
            }
            catch(Exception ex)
            {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                // Any exception is reported and then read as "no such record".
                return false;
            }
		}


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
 			// The where text is appended as raw SQL after WHERE, so it must be a whole predicate.
 			// A blank string asks whether the table has any rows at all, and a null string throws
 			// in Trim and returns false.
 			try
            {
                StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from EDBalance");
			    if(where.Trim()!="")
			    {
				    strSql.Append(" where "+where);
			    }

			    // Null is passed for the parameter array because any values must already be
			    // written into the where text.
			    return NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch(Exception ex)
            {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.EDBalance model)
		{
            // Forwards to the transactional overload with null for the transaction argument.
            return Add(model, null);
		}

        /// <summary>
        /// Inserts all eleven columns in one INSERT. The column list, the @ names and the
        /// Parameters indexes share one order and must change together. Creater and Modifier are
        /// bound as VarChar(50), not NVarChar.
        /// </summary>
        public virtual bool Add(BraveRel.Model.EDBalance model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into EDBalance(");
                strSql.Append("Id,ManufacturersId,CustomerId,InvoiceRecordId,TotalQty,SurplusQty,Creater,CreatedDate,Modifier,ModifierDate,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@InvoiceRecordId,@TotalQty,@SurplusQty,@Creater,@CreatedDate,@Modifier,@ModifierDate,@Release");
                strSql.Append(") ");

                SqlParameter[] Parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InvoiceRecordId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TotalQty", SqlDbType.Int,4),
					new SqlParameter("@SurplusQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Values come straight from the model; nothing here fills defaults or compares
                // SurplusQty with TotalQty.
                Parameters[0].Value = model.Id;
                Parameters[1].Value = model.ManufacturersId;
                Parameters[2].Value = model.CustomerId;
                Parameters[3].Value = model.InvoiceRecordId;
                Parameters[4].Value = model.TotalQty;
                Parameters[5].Value = model.SurplusQty;
                Parameters[6].Value = model.Creater;
                Parameters[7].Value = model.CreatedDate;
                Parameters[8].Value = model.Modifier;
                Parameters[9].Value = model.ModifierDate;
                Parameters[10].Value = model.Release;

                // True only when ExecuteSqlTran reports at least one affected row; zero rows or an
                // exception give false.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), Parameters) > 0)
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
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.EDBalance model)
		{
            // Forwards to the transactional overload with null for the transaction argument.
            return Update(model, null);
		}

        /// <summary>
        /// Rewrites all eleven columns of the row whose Id equals model.Id, including Creater and
        /// CreatedDate. The model must therefore carry the original creation values, or they are
        /// overwritten. Id is set to itself, so the key does not change.
        /// </summary>
        public virtual bool Update(BraveRel.Model.EDBalance model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update EDBalance set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" InvoiceRecordId = @InvoiceRecordId , ");
                strSql.Append(" TotalQty = @TotalQty , ");
                strSql.Append(" SurplusQty = @SurplusQty , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" CreatedDate = @CreatedDate , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" ModifierDate = @ModifierDate , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] Parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InvoiceRecordId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TotalQty", SqlDbType.Int,4),
					new SqlParameter("@SurplusQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // The parameter order and indexes are the same as in Add, so the two arrays can be
                // kept in step line by line.
                Parameters[0].Value = model.Id;
                Parameters[1].Value = model.ManufacturersId;
                Parameters[2].Value = model.CustomerId;
                Parameters[3].Value = model.InvoiceRecordId;
                Parameters[4].Value = model.TotalQty;
                Parameters[5].Value = model.SurplusQty;
                Parameters[6].Value = model.Creater;
                Parameters[7].Value = model.CreatedDate;
                Parameters[8].Value = model.Modifier;
                Parameters[9].Value = model.ModifierDate;
                Parameters[10].Value = model.Release;

                // A missing row gives false, the same result as a caught exception.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), Parameters) > 0)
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
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 部分记录更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards to the transactional overload with null for the transaction argument.
            return Update(setAttSql, where, null);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both pieces are raw SQL joined by string.Format. For example, setAttSql
                // "SurplusQty = SurplusQty - 1" and where "Id = '…'" give UPDATE EDBalance  SET
                // SurplusQty = SurplusQty - 1 WHERE Id = '…'. WHERE is always written, so an empty
                // where makes the statement invalid and returns false.
                string strSql = string.Format("UPDATE EDBalance  SET {0} WHERE {1}", setAttSql, where);
                if (NewBaseDal.ExecuteSqlTran(tran, strSql) > 0)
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
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
            // Forwards to the transactional overload with null for the transaction argument.
            return Delete(Id, null);
		}

        /// <summary>
        /// Deletes by the bound Id and returns true only when a row was removed, so an Id that is
        /// not present gives false.
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from EDBalance ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] Parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                Parameters[0].Value = Id;

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), Parameters) > 0)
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
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }



        public virtual bool DeleteList(string ids)
        {
            // Forwards to the transactional overload with null for the transaction argument.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            // ids goes verbatim inside IN ( ), so it must be a comma-separated list of already
            // quoted uniqueidentifier literals. An empty string yields IN ( ), which fails and
            // returns false. True means at least one row was deleted, not that every listed id
            // was.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from EDBalance ");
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
            catch (Exception ex)
            {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        public virtual int DeleteByWhere(string where)
        {
            // Forwards to the transactional overload with null for the transaction argument.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据查询条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns ExecuteSqlTran's result as the deleted-row count, or 0 after an exception,
            // so 0 covers both "nothing matched" and "failed". The where text is raw SQL placed
            // after an always-present WHERE.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from EDBalance ");
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.EDBalance GetModel(Guid Id)
		{
            // Loads the row with the bound Id into a new model. The result is null when no row
            // matches and also when an exception is caught.
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, CustomerId, InvoiceRecordId, TotalQty, SurplusQty, Creater, CreatedDate, Modifier, ModifierDate, Release  ");
                strSql.Append("  from EDBalance ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] Parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                Parameters[0].Value = Id;

                BraveRel.Model.EDBalance model = new BraveRel.Model.EDBalance();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), Parameters);
                // Only the first row of the first result table is used.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column arrives as DBNull with an empty ToString, so the check keeps
                    // the model's default instead of letting the Guid constructor or Parse throw.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = new Guid(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["InvoiceRecordId"].ToString() != "")
                    {
                        model.InvoiceRecordId = new Guid(ds.Tables[0].Rows[0]["InvoiceRecordId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["TotalQty"].ToString() != "")
                    {
                        model.TotalQty = int.Parse(ds.Tables[0].Rows[0]["TotalQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SurplusQty"].ToString() != "")
                    {
                        model.SurplusQty = int.Parse(ds.Tables[0].Rows[0]["SurplusQty"].ToString());
                    }
                    // Creater and Modifier are copied without a check, so NULL becomes an empty
                    // string.
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreatedDate"].ToString() != "")
                    {
                        // DateTime.Parse reads the text that ToString wrote under the same current
                        // culture.
                        model.CreatedDate = DateTime.Parse(ds.Tables[0].Rows[0]["CreatedDate"].ToString());
                    }
                    model.Modifier = ds.Tables[0].Rows[0]["Modifier"].ToString();
                    if (ds.Tables[0].Rows[0]["ModifierDate"].ToString() != "")
                    {
                        model.ModifierDate = DateTime.Parse(ds.Tables[0].Rows[0]["ModifierDate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // The bit value comes back as a bool whose ToString is "True", which the
                        // lower-cased comparison matches; "1" is accepted too. Other non-empty
                        // text sets false, and NULL leaves the default.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // Reached only when a row was found; every column has been copied or left at
                    // its model default.
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // Returns every column of the rows matching the raw where text, or the whole table
            // when strWhere is blank. A null strWhere throws in Trim and comes back as null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM EDBalance ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
               
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Builds select [top n] fileNames FROM  EDBalance [where ...] order by orderBy, and a
            // top of 0 or less returns all matches. For example, top=5, fileNames="Id,SurplusQty",
            // strWhere="" and orderBy="CreatedDate desc" give select  top 5 Id,SurplusQty FROM
            // EDBalance  order by CreatedDate desc.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  EDBalance ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must be a non-empty column list; an
                // empty one makes the statement invalid and the method returns null.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                //写日志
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
                // Paging is left entirely to BaseDal.GetListByPager, with this table name and
                // every column selected.
                return NewBaseDal.GetListByPager("EDBalance", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned on every path, so after an exception Counts
                // is set to 0 alongside the null table.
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
                // Same as the overload above, except that fldName is passed through as the column
                // list.
                return NewBaseDal.GetListByPager("EDBalance", fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                // Counts is set to 0 here because an out parameter has to be assigned even when
                // GetListByPager throws.
                Counts = 0;
                return null;
            }
        }
		#endregion
	}
}
