/*
 * Reads and writes rows of the KdLogisticsCompany table, whose twenty columns appear in the same
 * order in the insert, the update and the single-row select. The work goes through the BaseDal
 * helpers Exists, ExecuteSqlTran, Query and GetListByPager. Id-keyed methods bind typed
 * SqlParameters, while the string overloads splice caller text for set lists, conditions, id
 * lists, column lists and ordering directly into the SQL. Each overload without a transaction
 * forwards to the one that takes it, passing null. GetModel turns the first result row back into a
 * model by parsing each column to its property type. Every exception is passed to
 * Comm.ExceptionHandler and mapped to false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:KdLogisticsCompany
	/// </summary>
	public class KdLogisticsCompany : BaseDal
	{
		#region  构造
        /// <summary>
        /// The parameterless constructor passes null to BaseDal in place of a database name; the
        /// string overload passes the caller's name through.
        /// </summary>
        public KdLogisticsCompany() : base(null) { }
        public KdLogisticsCompany(string dbname) : base(dbname) { }

        #endregion  构造

        #region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from KdLogisticsCompany");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Id is bound as an 8-byte BigInt, and the optional transaction, null by default,
                // reaches the base Exists unchanged.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return this.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // A failed check is reported and returned as false, the same value as a missing
                // row.
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		} 
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// This condition-based check has no transaction overload; it always calls the base
			// Exists with null as the second argument.
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from KdLogisticsCompany");
                // An empty or whitespace-only where counts all rows; a null where throws on Trim
                // and the catch answers false.
                if (where.Trim() != "")
                {
                    // The text is spliced in as-is, e.g. CompanyCode='AB' and IsDefault=1 gives
                    // select count(1) from KdLogisticsCompany where CompanyCode='AB' and
                    // IsDefault=1.
                    strSql.Append(" where " + where);
                }
                return this.Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.KdLogisticsCompany model)
		{
			// Passes null for the transaction, so the insert runs on its own.
			return Add(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.KdLogisticsCompany model, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into KdLogisticsCompany(");
                // The column list, the value placeholders and the parameter array all hold the
                // same twenty entries in the same order. Id comes from the model, so the caller
                // must supply a unique one.
                strSql.Append("Id,ManufacturersId,Account,Name,CompanyName,CompanyCode,CustomerName,CustomerPwd,MonthCode,SendSite,ExpType,PayType,LogisticId,QuarazoDataId,IsDefault,SpecType,IsSonMother,IsNotice,StartTime,EndTime");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@Account,@Name,@CompanyName,@CompanyCode,@CustomerName,@CustomerPwd,@MonthCode,@SendSite,@ExpType,@PayType,@LogisticId,@QuarazoDataId,@IsDefault,@SpecType,@IsSonMother,@IsNotice,@StartTime,@EndTime");
                strSql.Append(") ");

                // Sized parameters declare their length, such as 10 for CompanyCode and 50 for
                // most text fields. ExpType, SpecType, StartTime and EndTime are NVarChar with no
                // size given.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@Account", SqlDbType.NVarChar,50),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@CompanyName", SqlDbType.NVarChar,50),
					new SqlParameter("@CompanyCode", SqlDbType.NVarChar,10),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerPwd", SqlDbType.NVarChar,50),
					new SqlParameter("@MonthCode", SqlDbType.NVarChar,50),
					new SqlParameter("@SendSite", SqlDbType.NVarChar,50),
					new SqlParameter("@ExpType", SqlDbType.NVarChar),
					new SqlParameter("@PayType", SqlDbType.Int),
					new SqlParameter("@LogisticId", SqlDbType.BigInt),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@IsDefault", SqlDbType.Bit),
					new SqlParameter("@SpecType", SqlDbType.NVarChar),
					new SqlParameter("@IsSonMother", SqlDbType.Bit),
					new SqlParameter("@IsNotice", SqlDbType.Int),
					new SqlParameter("@StartTime", SqlDbType.NVarChar),
					new SqlParameter("@EndTime", SqlDbType.NVarChar)};
                // Indexes 0 to 19 must match the array order above. StartTime and EndTime go in as
                // strings, not as date types.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Account;
                parameters[3].Value = model.Name;
                parameters[4].Value = model.CompanyName;
                parameters[5].Value = model.CompanyCode;
                parameters[6].Value = model.CustomerName;
                parameters[7].Value = model.CustomerPwd;
                parameters[8].Value = model.MonthCode;
                parameters[9].Value = model.SendSite;
                parameters[10].Value = model.ExpType;
                parameters[11].Value = model.PayType;
                parameters[12].Value = model.LogisticId;
                parameters[13].Value = model.QuarazoDataId;
                parameters[14].Value = model.IsDefault;
                parameters[15].Value = model.SpecType;
                parameters[16].Value = model.IsSonMother;
                parameters[17].Value = model.IsNotice;
                parameters[18].Value = model.StartTime;
                parameters[19].Value = model.EndTime;

                // True only when at least one row was inserted; zero rows or any exception gives
                // false.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.KdLogisticsCompany model)
        {
            // Forwards with a null transaction.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.KdLogisticsCompany model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update KdLogisticsCompany set ");
                // Unlike the JoinIntroduce update, every column is written from the model,
                // including Id set to its own value. The model should therefore carry every
                // current value, for example one loaded through GetModel.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Account = @Account , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" CompanyName = @CompanyName , ");
                strSql.Append(" CompanyCode = @CompanyCode , ");
                strSql.Append(" CustomerName = @CustomerName , ");
                strSql.Append(" CustomerPwd = @CustomerPwd , ");
                strSql.Append(" MonthCode = @MonthCode , ");
                strSql.Append(" SendSite = @SendSite , ");
                strSql.Append(" ExpType = @ExpType ,  ");
                strSql.Append(" PayType = @PayType , ");
                strSql.Append(" LogisticId = @LogisticId , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" IsDefault = @IsDefault , ");
                strSql.Append(" SpecType = @SpecType , ");
                strSql.Append(" IsSonMother = @IsSonMother , ");
                strSql.Append(" IsNotice = @IsNotice , ");
                strSql.Append(" StartTime = @StartTime , ");
                strSql.Append(" EndTime = @EndTime ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The same twenty parameters as Add; @Id serves both the set list and the where
                // clause.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@Account", SqlDbType.NVarChar,50),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@CompanyName", SqlDbType.NVarChar,50),
					new SqlParameter("@CompanyCode", SqlDbType.NVarChar,10),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerPwd", SqlDbType.NVarChar,50),
					new SqlParameter("@MonthCode", SqlDbType.NVarChar,50),
					new SqlParameter("@SendSite", SqlDbType.NVarChar,50),
					new SqlParameter("@ExpType", SqlDbType.NVarChar),
					new SqlParameter("@PayType", SqlDbType.Int),
					new SqlParameter("@LogisticId", SqlDbType.BigInt),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@IsDefault", SqlDbType.Bit),
					new SqlParameter("@SpecType", SqlDbType.NVarChar),
					new SqlParameter("@IsSonMother", SqlDbType.Bit),
					new SqlParameter("@IsNotice", SqlDbType.Int),
					new SqlParameter("@StartTime", SqlDbType.NVarChar),
					new SqlParameter("@EndTime", SqlDbType.NVarChar)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Account;
                parameters[3].Value = model.Name;
                parameters[4].Value = model.CompanyName;
                parameters[5].Value = model.CompanyCode;
                parameters[6].Value = model.CustomerName;
                parameters[7].Value = model.CustomerPwd;
                parameters[8].Value = model.MonthCode;
                parameters[9].Value = model.SendSite;
                parameters[10].Value = model.ExpType;
                parameters[11].Value = model.PayType;
                parameters[12].Value = model.LogisticId;
                parameters[13].Value = model.QuarazoDataId;
                parameters[14].Value = model.IsDefault;
                parameters[15].Value = model.SpecType;
                parameters[16].Value = model.IsSonMother;
                parameters[17].Value = model.IsNotice;
                parameters[18].Value = model.StartTime;
                parameters[19].Value = model.EndTime;

                // An Id that matches no row updates nothing and returns false.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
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
            try
            {
                // Both arguments are inserted verbatim, e.g. setAttSql IsDefault=0 and where Id=12
                // give UPDATE KdLogisticsCompany  SET IsDefault=0 WHERE Id=12. WHERE is always
                // written, so where must not be empty.
                string sql = string.Format("UPDATE KdLogisticsCompany  SET {0} WHERE {1}", setAttSql, where);
                int rows = ExecuteSqlTran(tran, sql);
                // Any positive affected-row count gives true, so an update matching several rows
                // also returns true.
                if (rows > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			// Forwards with a null transaction.
			return Delete(Id, null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from KdLogisticsCompany ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Returns false when no row carries the Id.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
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
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from KdLogisticsCompany ");
                // ids goes straight into the IN list, e.g. 4,9 becomes where ID in (4,9); the list
                // must not be empty, or the statement errors and false is returned.
                strSql.Append(" where ID in (" + ids + ")  ");

                int rows = ExecuteSqlTran(tran, strSql.ToString());
                // True when at least one listed row was deleted, even if other listed ids did not
                // exist.
                if (rows > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 根据条件删除
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where, null);
		}
		/// <summary>
		/// 根据条件删除
		/// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
           try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from KdLogisticsCompany ");
                // Unlike GetList, there is no empty check here, so where must be a real condition.
                strSql.Append(string.Format(" where {0} ", where));
                // Returns the affected-row count; the catch returns 0 too, so 0 also stands for a
                // caught error.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.KdLogisticsCompany GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id,ManufacturersId,Account,Name,CompanyName,CompanyCode,CustomerName,CustomerPwd,MonthCode,SendSite,ExpType,PayType,LogisticId,QuarazoDataId,IsDefault,SpecType,IsSonMother,IsNotice,StartTime,EndTime  ");
                strSql.Append("  from KdLogisticsCompany ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created ahead of the query and dropped when no row matches.
                BraveRel.Model.KdLogisticsCompany model = new BraveRel.Model.KdLogisticsCompany();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only row 0 of the first table is mapped into the model.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Numeric and Guid columns are parsed only when their text is non-empty. NULL
                    // comes back as DBNull with an empty ToString, which leaves the model default
                    // in place.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    // QuarazoDataId is parsed with Guid.Parse like ManufacturersId. Text that is
                    // not a Guid throws, and the whole lookup returns null.
                    if (ds.Tables[0].Rows[0]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
                    }
                    // String columns are copied directly, so a NULL becomes an empty string rather
                    // than null.
                    model.Account = ds.Tables[0].Rows[0]["Account"].ToString();
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    model.CompanyName = ds.Tables[0].Rows[0]["CompanyName"].ToString();
                    model.CompanyCode = ds.Tables[0].Rows[0]["CompanyCode"].ToString();
                    model.CustomerName = ds.Tables[0].Rows[0]["CustomerName"].ToString();
                    model.CustomerPwd = ds.Tables[0].Rows[0]["CustomerPwd"].ToString();
                    model.MonthCode = ds.Tables[0].Rows[0]["MonthCode"].ToString();
                    model.SendSite = ds.Tables[0].Rows[0]["SendSite"].ToString();
                    model.ExpType = ds.Tables[0].Rows[0]["ExpType"].ToString();
                    if (ds.Tables[0].Rows[0]["PayType"].ToString() != "")
                    {
                        // PayType and LogisticId use int.Parse and long.Parse to match their Int
                        // and BigInt bindings; a value out of range for the type throws, and the
                        // lookup returns null.
                        model.PayType = int.Parse(ds.Tables[0].Rows[0]["PayType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LogisticId"].ToString() != "")
                    {
                        model.LogisticId = long.Parse(ds.Tables[0].Rows[0]["LogisticId"].ToString());
                    }
                    model.SpecType = ds.Tables[0].Rows[0]["SpecType"].ToString();
                    if (ds.Tables[0].Rows[0]["IsDefault"].ToString() != "")
                    {
                        // Accepts either "1" or a case-insensitive "true". A bit column read
                        // through ADO.NET is a bool whose ToString is True, which lowercases to
                        // true and sets the property; False sets it to false.
                        if ((ds.Tables[0].Rows[0]["IsDefault"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsDefault"].ToString().ToLower() == "true"))
                        {
                            model.IsDefault = true;
                        }
                        else
                        {
                            model.IsDefault = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsSonMother"].ToString() != "")
                    {
                        // Same rule as IsDefault. A NULL leaves IsSonMother at the model default
                        // instead of forcing false.
                        if ((ds.Tables[0].Rows[0]["IsSonMother"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSonMother"].ToString().ToLower() == "true"))
                        {
                            model.IsSonMother = true;
                        }
                        else
                        {
                            model.IsSonMother = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsNotice"].ToString() != "")
                    {
                        // IsNotice is an integer here, matching its Int binding in Add and Update,
                        // not a bool like the other flags.
                        model.IsNotice = int.Parse(ds.Tables[0].Rows[0]["IsNotice"].ToString());
                    }
                    // StartTime and EndTime are read back as plain text without any date parsing.
                    model.StartTime = ds.Tables[0].Rows[0]["StartTime"].ToString();
                    model.EndTime = ds.Tables[0].Rows[0]["EndTime"].ToString();

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Parse or query failures are reported and returned as null, the same as a missing
                // row.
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM KdLogisticsCompany ");
                // An empty condition returns every row and column; a null strWhere throws and
                // gives null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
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
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    // A non-positive top leaves out TOP. For example, top 10, fileNames Id,Name,
                    // strWhere IsDefault=1 and orderBy Id give select  top 10 Id,Name FROM
                    // KdLogisticsCompany  where IsDefault=1 order by Id.
                    strSql.Append(" top " + top);
                }
                strSql.Append(" "+ fileNames + " FROM  KdLogisticsCompany ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always added, so orderBy must not be empty, or the query fails and
                // null is returned.
                strSql.Append(" order by " + orderBy);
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
                // The condition goes to GetListByPager unchanged with all columns selected; the
                // JoinIntroduce counterpart first runs it through SQLHelper.whereSQLFilterKeyWord.
                return GetListByPager("KdLogisticsCompany", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // The out parameter Counts must be assigned on every path, so a failure sets it to
                // 0 alongside a null table.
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
                // fldName replaces * as the column list passed to GetListByPager, e.g.
                // Id,Name,CompanyCode.
                return GetListByPager("KdLogisticsCompany", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Same failure contract as the overload above: Counts is 0 and the table is null.
                Counts = 0;
                return null;
            }
        }

		#endregion  BasicMethod
	}
}
