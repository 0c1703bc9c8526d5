/*
 * Maps BraveRel.Model.VisitRecords objects to rows of the VisitRecords table, keyed by a Guid Id,
 * through existence checks, insert, update, delete, single-row load, and list or paged queries.
 * Every statement goes through the methods this class inherits from BaseDal, called on this same
 * instance, which was built either with null or with the dbname given to the second constructor.
 * Methods build SQL text, bind typed parameters for keys and model fields, and pass on an optional
 * SqlTransaction, null when the caller has none. Any exception is handed to
 * ExceptionHandler.HandleException and turned into false, 0 or null.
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
	/// 数据访问类:VisitRecords
	/// </summary>
	public class VisitRecords : BaseDal
	{
        /// <summary>
        /// Holds the name given to the dbname constructor; the parameterless constructor leaves it
        /// null.
        /// </summary>
        public string _dbName { get; set; }

        /// <summary>
        /// Hands null to BaseDal; the inherited methods used below then run on that base.
        /// </summary>
        public VisitRecords()
            : base(null)
        { }

        /// <summary>
        /// The same name goes both to BaseDal and to _dbName.
        /// </summary>
        public VisitRecords(string dbname)
            : base(dbname)
        {
            _dbName = dbname;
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
                strSql.Append("select count(1) from VisitRecords");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The Guid key is bound as a UniqueIdentifier parameter, so the value never enters
                // the SQL text.
                SqlParameter[] parameters = {
			new SqlParameter("@Id", SqlDbType.UniqueIdentifier)			};
                parameters[0].Value = Id;

                // Calls the inherited Exists on this instance with the caller's transaction, null
                // by default.
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // Errors go to the handler and become false, so false may mean either absence or
                // failure.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);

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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from VisitRecords");
                // A blank condition counts every row; a null where throws inside the try and ends
                // as false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // The second argument is the parameter array, passed as null because the condition
                // already carries its values as text.
                return Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.VisitRecords model)
		{
			// Forwards a null transaction to the two-argument overload.
			return Add(model,null);
		}
		/// <summary>
		/// 增加一条数据(L层事务处理)
		/// </summary>
		public virtual bool Add(BraveRel.Model.VisitRecords model, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into VisitRecords(");
                // Eighteen columns are inserted; a new column needs a name here, a placeholder in
                // the values list and a parameter in the array below.
                strSql.Append("Id,ManufacturersId,CustomerId,Release,CreateTime,Creater,Modifier,UpdateTime,VisitTime,VisitAddress,VisitImg,VisitState,SignbackTime,PlanId,VisitCustomerId,QuarazoDataId,PlanTime,Remark ");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@Release,@CreateTime,@Creater,@Modifier,@UpdateTime,@VisitTime,@VisitAddress,@VisitImg,@VisitState,@SignbackTime,@PlanId,@VisitCustomerId,@QuarazoDataId,@PlanTime,@Remark ");
                strSql.Append(") ");

                // Id comes from the model, so the caller supplies the new key; VisitAddress and
                // VisitImg are bound as NVarChar(150) and Remark as NVarChar(200).
                SqlParameter[] parameters = {
			new SqlParameter("@Id", SqlDbType.UniqueIdentifier),
			new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@Release", SqlDbType.Bit,1),
			new SqlParameter("@CreateTime", SqlDbType.DateTime),
			new SqlParameter("@Creater", SqlDbType.UniqueIdentifier),
			new SqlParameter("@Modifier", SqlDbType.UniqueIdentifier),
			new SqlParameter("@UpdateTime", SqlDbType.DateTime),
			new SqlParameter("@VisitTime", SqlDbType.DateTime),
			new SqlParameter("@VisitAddress", SqlDbType.NVarChar,150),
			new SqlParameter("@VisitImg", SqlDbType.NVarChar,150),
			new SqlParameter("@VisitState", SqlDbType.Int),
			new SqlParameter("@SignbackTime", SqlDbType.DateTime),
			new SqlParameter("@PlanId", SqlDbType.BigInt,8),
			new SqlParameter("@VisitCustomerId", SqlDbType.UniqueIdentifier),
			new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier),
			new SqlParameter("@PlanTime", SqlDbType.DateTime),
			new SqlParameter("@Remark", SqlDbType.NVarChar,200)};
                // Values are set by index, so indexes 0 to 17 must follow the declaration order of
                // the array; inserting an entry there shifts every later index here.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.Release;
                parameters[4].Value = model.CreateTime;
                parameters[5].Value = model.Creater;
                parameters[6].Value = model.Modifier;
                parameters[7].Value = model.UpdateTime;
                parameters[8].Value = model.VisitTime;
                parameters[9].Value = model.VisitAddress;
                parameters[10].Value = model.VisitImg;
                parameters[11].Value = model.VisitState;
                parameters[12].Value = model.SignbackTime;
                parameters[13].Value = model.PlanId;
                parameters[14].Value = model.VisitCustomerId;
                parameters[15].Value = model.QuarazoDataId;
                parameters[16].Value = model.PlanTime;
                parameters[17].Value = model.Remark;

                // The row count from the inherited ExecuteSqlTran decides the result; anything
                // above zero is success.
                int result = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (result > 0)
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
		public virtual bool Update(BraveRel.Model.VisitRecords model)
		{
			// Forwards a null transaction to the two-argument overload.
			return Update(model,null);
		}
		/// <summary>
		/// 更新一条数据(L层事务处理)
		/// </summary>
        public virtual bool Update(BraveRel.Model.VisitRecords model, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                // All eighteen columns are rewritten, including CreateTime and Creater, so the
                // model must carry every stored value, for example as loaded by GetModel; a field
                // left at its default overwrites the stored one.
                strSql.Append("update VisitRecords set ");
                // Id is set to the same value the where clause matches, so the key does not
                // change.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" CreateTime = @CreateTime , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" UpdateTime = @UpdateTime , ");
                strSql.Append(" VisitTime = @VisitTime , ");
                strSql.Append(" VisitAddress = @VisitAddress , ");
                strSql.Append(" VisitImg = @VisitImg , ");
                strSql.Append(" VisitState = @VisitState , ");
                strSql.Append(" SignbackTime = @SignbackTime , ");
                strSql.Append(" PlanId = @PlanId , ");
                strSql.Append(" VisitCustomerId = @VisitCustomerId , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" PlanTime = @PlanTime ,");
                strSql.Append(" Remark = @Remark ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Same eighteen parameters as Add in the same order, so indexes 0 to 17 below
                // match those in Add.
                SqlParameter[] parameters = {
			new SqlParameter("@Id", SqlDbType.UniqueIdentifier),
			new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@Release", SqlDbType.Bit,1),
			new SqlParameter("@CreateTime", SqlDbType.DateTime),
			new SqlParameter("@Creater", SqlDbType.UniqueIdentifier),
			new SqlParameter("@Modifier", SqlDbType.UniqueIdentifier),
			new SqlParameter("@UpdateTime", SqlDbType.DateTime),
			new SqlParameter("@VisitTime", SqlDbType.DateTime),
			new SqlParameter("@VisitAddress", SqlDbType.NVarChar,150),
			new SqlParameter("@VisitImg", SqlDbType.NVarChar,150),
			new SqlParameter("@VisitState", SqlDbType.Int),
			new SqlParameter("@SignbackTime", SqlDbType.DateTime),
			new SqlParameter("@PlanId", SqlDbType.BigInt,8),
			new SqlParameter("@VisitCustomerId", SqlDbType.UniqueIdentifier),
			new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier),
			new SqlParameter("@PlanTime", SqlDbType.DateTime),
			new SqlParameter("@Remark", SqlDbType.NVarChar,200)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.Release;
                parameters[4].Value = model.CreateTime;
                parameters[5].Value = model.Creater;
                parameters[6].Value = model.Modifier;
                parameters[7].Value = model.UpdateTime;
                parameters[8].Value = model.VisitTime;
                parameters[9].Value = model.VisitAddress;
                parameters[10].Value = model.VisitImg;
                parameters[11].Value = model.VisitState;
                parameters[12].Value = model.SignbackTime;
                parameters[13].Value = model.PlanId;
                parameters[14].Value = model.VisitCustomerId;
                parameters[15].Value = model.QuarazoDataId;
                parameters[16].Value = model.PlanTime;
                parameters[17].Value = model.Remark;

                // False when no row has model.Id, as well as after an error.
                int result = ExecuteSqlTran(tran, strSql.ToString(), parameters);

                if (result > 0)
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
        /// Forwards a null transaction to the raw-SQL update.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // setAttSql and where are pasted in as raw SQL, e.g. "VisitState = 2" and "PlanId
                // = 8" give "UPDATE VisitRecords  SET VisitState = 2 WHERE PlanId = 8"; there is
                // no empty-where branch, so a condition is always needed.
                string strSql = string.Format("UPDATE VisitRecords  SET {0} WHERE {1}", setAttSql, where);

                // No parameters are bound; the inherited ExecuteSqlTran gets only the text and the
                // transaction.
                int result = ExecuteSqlTran(tran, strSql);
                if (result > 0)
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
                // ExceptionHandler resolves to BraveRel.Comm.ExceptionHandler through the using
                // directive, the same handler the other methods name in full.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			// Forwards a null transaction to the two-argument overload.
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
                strSql.Append("delete from VisitRecords ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier)			};
                parameters[0].Value = Id;

                // True only when a row with this Guid existed and was removed.
                int result = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (result > 0)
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
            // Forwards a null transaction to the two-argument overload.
            return DeleteList(ids, null);
		}
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from VisitRecords ");
                // ids is inserted verbatim into the IN list; since keys here are Guids, each entry
                // has to be written as a quoted SQL string literal, with entries separated by
                // commas.
                strSql.Append(" where ID in (" + ids + ")  ");
                // True if at least one listed record was deleted.
                int result = ExecuteSqlTran(tran, strSql.ToString());
                if (result > 0)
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

        public virtual int DeleteByWhere(string where)
        {
            // Forwards a null transaction to the two-argument overload.
            return DeleteByWhere(where, null);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from VisitRecords ");
                // where is always wrapped as " where {0} " with no check for an empty condition,
                // so one is required.
                strSql.Append(string.Format(@" where {0} ", where));
                // The affected-row count is returned so callers can see how many rows went; 0 also
                // covers errors.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.VisitRecords GetModel(Guid Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                // With select * the named reads below throw inside the try, and the method returns
                // null, if any of those columns is renamed or dropped; extra columns are ignored.
                strSql.Append("select *  ");
                strSql.Append("  from VisitRecords ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier)			};
                parameters[0].Value = Id;

                // The model is created before the query but is returned only when a row comes
                // back.
                BraveRel.Model.VisitRecords model = new BraveRel.Model.VisitRecords();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row of the first table is read.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // NULL columns read as "" through ToString, so each Guid, date and number is
                    // parsed only when non-empty and otherwise keeps the model's default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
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
                    if (ds.Tables[0].Rows[0]["VisitTime"].ToString() != "")
                    {
                        model.VisitTime = DateTime.Parse(ds.Tables[0].Rows[0]["VisitTime"].ToString());
                    }
                    // VisitAddress and VisitImg are copied as text, so NULL becomes an empty
                    // string rather than null.
                    model.VisitAddress = ds.Tables[0].Rows[0]["VisitAddress"].ToString();
                    model.VisitImg = ds.Tables[0].Rows[0]["VisitImg"].ToString();
                    if (ds.Tables[0].Rows[0]["VisitState"].ToString() != "")
                    {
                        model.VisitState = int.Parse(ds.Tables[0].Rows[0]["VisitState"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SignbackTime"].ToString() != "")
                    {
                        model.SignbackTime = DateTime.Parse(ds.Tables[0].Rows[0]["SignbackTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PlanId"].ToString() != "")
                    {
                        model.PlanId = long.Parse(ds.Tables[0].Rows[0]["PlanId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["VisitCustomerId"].ToString() != "")
                    {
                        model.VisitCustomerId = Guid.Parse(ds.Tables[0].Rows[0]["VisitCustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Creater"].ToString() != "")
                    {
                        model.Creater = Guid.Parse(ds.Tables[0].Rows[0]["Creater"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Modifier"].ToString() != "")
                    {
                        model.Modifier = Guid.Parse(ds.Tables[0].Rows[0]["Modifier"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Accepts "1" or any casing of "true"; a bit value reads as "True" and so
                        // sets true, and any other non-empty text sets false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    if (ds.Tables[0].Rows[0]["PlanTime"].ToString() != "")
                    {
                        model.PlanTime = DateTime.Parse(ds.Tables[0].Rows[0]["PlanTime"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    return model;
                }
                else
                {
                    // Returns null for an unknown Id, as it does after an error.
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
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM VisitRecords ");
                // A blank condition returns every row; a null strWhere throws inside the try and
                // ends as null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the inherited Query result is returned.
                return Query(strSql.ToString()).Tables[0];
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
		public virtual DataTable GetList(int top,string fileNames, string strWhere,string orderBy)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or below omits TOP; e.g. top 0, "*", "VisitState=1" and "VisitTime
                // desc" build "select  * FROM  VisitRecords  where VisitState=1 order by VisitTime
                // desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }

                strSql.Append(" " + fileNames + " FROM  VisitRecords ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must name at least one column.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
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
                // Delegates to the inherited GetListByPager with the table name and all columns;
                // Counts is set by that call.
                return GetListByPager("VisitRecords", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the error path sets Counts
                // to 0.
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
                // Same as the previous overload, with the column list given by fldName.
                return GetListByPager("VisitRecords", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

		#endregion  BasicMethod
	}
}
