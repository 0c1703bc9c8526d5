/*
 * Reads and writes rows of the AlipayConfig table and converts them to and from
 * BraveRel.Model.AlipayConfig. Each row is keyed by a GUID and holds Alipay settings such as app
 * and seller ids, key texts, a sign type and int flags, tied to a ManufacturersId. Most write
 * methods come in pairs: the shorter one forwards with a null SqlTransaction to the overload that
 * builds the SQL and calls the BaseDal helpers Exists, ExecuteSqlTran, Query or GetListByPager.
 * Key-based methods bind typed parameters, whereas where clauses, id lists, column lists and
 * order-by text are pasted into the statement unchanged. The SQL-building methods catch every
 * exception, report it and return false, 0 or null.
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
    /// Derives from BaseDal, whose helpers run all the SQL here. Every public method is virtual, so
    /// a subclass can replace single operations.
    /// </summary>
    public  class AlipayConfig : BaseDal
    {

        #region  构造函数
        /// <summary>
        /// Passes null as the database name, leaving the connection choice to BaseDal; the overload
        /// below forwards a caller-chosen name.
        /// </summary>
        public AlipayConfig()
            : base(null)
        {
        }

        public AlipayConfig(string dbname)
            : base(dbname)
        {
        }
        #endregion

        #region  BasicMethod

        #region  ExistsMethod
        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid AlipayConfigId, SqlTransaction tran = null)
		{
			// tran defaults to null and is handed straight to the base Exists, together with a
			// count of rows with this AlipayConfigId.
			try
			{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AlipayConfig");
                strSql.Append(" where ");
                strSql.Append(" AlipayConfigId = @AlipayConfigId  ");
                SqlParameter[] parameters = {
                        	new SqlParameter("@AlipayConfigId", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = AlipayConfigId;

                return Exists(tran, strSql.ToString(), parameters);
            }
			catch(Exception ex)
            {
                // A failed query and a missing row both come back as false; the exception is only
                // reported, not rethrown.
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)	//多条件
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AlipayConfig");
                // A blank where counts the whole table unfiltered, and a null where throws in
                // Trim, which the catch turns into false. Example: where "Iseffective = 1" gives
                // "select count(1) from AlipayConfig where Iseffective = 1".
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		#endregion  ExistsMethod

		#region  AddMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AlipayConfig model)
		{
			// Runs the insert with a null transaction through the overload below.
			return Add(model,null); 
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AlipayConfig model, SqlTransaction tran) 
		{
			try
			{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into AlipayConfig(");
                // The column list and the values list are matched by position, so a new column
                // must be added at the same place in both lists and in the parameter array below.
                strSql.Append("AlipayConfigId,ManufacturersId,Pid,AppId,Seller_id,Private_key,Alipay_public_key,MD5_key,Sign_type,Anti_phishing_key,Exter_invoke_ip,Remark,CreateDate,Creater,Iseffective,Type");
                strSql.Append(") values (");
                strSql.Append("@AlipayConfigId,@ManufacturersId,@Pid,@AppId,@Seller_id,@Private_key,@Alipay_public_key,@MD5_key,@Sign_type,@Anti_phishing_key,@Exter_invoke_ip,@Remark,@CreateDate,@Creater,@Iseffective,@Type");
                strSql.Append(") ");

                // The three key texts, Private_key, Alipay_public_key and MD5_key, are bound as
                // Text with no size. The two ids are UniqueIdentifier, Iseffective and Type are
                // Int, and the rest are sized character types such as NVarChar 500 or NChar 10.
                SqlParameter[] parameters = {
                         new SqlParameter("@AlipayConfigId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Pid", SqlDbType.NVarChar,500),
					new SqlParameter("@AppId", SqlDbType.VarChar,50),
					new SqlParameter("@Seller_id", SqlDbType.NVarChar,500),
					new SqlParameter("@Private_key", SqlDbType.Text),
					new SqlParameter("@Alipay_public_key", SqlDbType.Text),
					new SqlParameter("@MD5_key", SqlDbType.Text),
					new SqlParameter("@Sign_type", SqlDbType.NChar,10),
					new SqlParameter("@Anti_phishing_key", SqlDbType.NVarChar,500),
					new SqlParameter("@Exter_invoke_ip", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@CreateDate", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Iseffective", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4)
                                            };

                // Indexes 0 to 15 must follow the declaration order above; swapping two would
                // store one field's value in another column.
                parameters[0].Value = model.AlipayConfigId;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Pid;
                parameters[3].Value = model.AppId;
                parameters[4].Value = model.Seller_id;
                parameters[5].Value = model.Private_key;
                parameters[6].Value = model.Alipay_public_key;
                parameters[7].Value = model.MD5_key;
                parameters[8].Value = model.Sign_type;
                parameters[9].Value = model.Anti_phishing_key;
                parameters[10].Value = model.Exter_invoke_ip;
                parameters[11].Value = model.Remark;
                parameters[12].Value = model.CreateDate;
                parameters[13].Value = model.Creater;
                parameters[14].Value = model.Iseffective;
                parameters[15].Value = model.Type;

                // Any affected-row count above 0 gives true. Zero rows and a caught exception both
                // give false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        #endregion  AddMethod

        #region  UpdateMethod
        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AlipayConfig model)
		{
			// Forwards with a null transaction to the overload that builds the statement.
			return Update(model,null); 
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AlipayConfig model,SqlTransaction tran)
		{
			try
			{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update AlipayConfig set ");
                // AlipayConfigId is set to itself because the where clause uses the same
                // parameter, so the key stays fixed. Every other column, CreateDate and Creater
                // included, is overwritten from the model, so an edited model should start from
                // GetModel to keep those values.
                strSql.Append(" AlipayConfigId = @AlipayConfigId , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Pid = @Pid , ");
                strSql.Append(" AppId = @AppId , ");
                strSql.Append(" Seller_id = @Seller_id , ");
                strSql.Append(" Private_key = @Private_key , ");
                strSql.Append(" Alipay_public_key = @Alipay_public_key , ");
                strSql.Append(" MD5_key = @MD5_key , ");
                strSql.Append(" Sign_type = @Sign_type , ");
                strSql.Append(" Anti_phishing_key = @Anti_phishing_key , ");
                strSql.Append(" Exter_invoke_ip = @Exter_invoke_ip , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" CreateDate = @CreateDate , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Iseffective = @Iseffective , ");
                strSql.Append(" Type = @Type  ");
                strSql.Append(" where ");
                strSql.Append(" AlipayConfigId = @AlipayConfigId  ");

                // These are the same sixteen parameters as in Add, in the same order, and the
                // index assignments below rely on it.
                SqlParameter[] parameters = {
                        	new SqlParameter("@AlipayConfigId", SqlDbType.UniqueIdentifier,16),
                        	new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                        	new SqlParameter("@Pid", SqlDbType.NVarChar,500),
                        	new SqlParameter("@AppId", SqlDbType.VarChar,50),
                        	new SqlParameter("@Seller_id", SqlDbType.NVarChar,500),
                        	new SqlParameter("@Private_key", SqlDbType.Text),
                        	new SqlParameter("@Alipay_public_key", SqlDbType.Text),
                        	new SqlParameter("@MD5_key", SqlDbType.Text),
                        	new SqlParameter("@Sign_type", SqlDbType.NChar,10),
                        	new SqlParameter("@Anti_phishing_key", SqlDbType.NVarChar,500),
                        	new SqlParameter("@Exter_invoke_ip", SqlDbType.NVarChar,50),
                        	new SqlParameter("@Remark", SqlDbType.NVarChar,500),
                        	new SqlParameter("@CreateDate", SqlDbType.DateTime),
                        	new SqlParameter("@Creater", SqlDbType.NVarChar,50),
                        	new SqlParameter("@Iseffective", SqlDbType.Int,4),
                        	new SqlParameter("@Type", SqlDbType.Int,4)};
                parameters[0].Value = model.AlipayConfigId;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Pid;
                parameters[3].Value = model.AppId;
                parameters[4].Value = model.Seller_id;
                parameters[5].Value = model.Private_key;
                parameters[6].Value = model.Alipay_public_key;
                parameters[7].Value = model.MD5_key;
                parameters[8].Value = model.Sign_type;
                parameters[9].Value = model.Anti_phishing_key;
                parameters[10].Value = model.Exter_invoke_ip;
                parameters[11].Value = model.Remark;
                parameters[12].Value = model.CreateDate;
                parameters[13].Value = model.Creater;
                parameters[14].Value = model.Iseffective;
                parameters[15].Value = model.Type;

                // rows = 0 means no row had model.AlipayConfigId, reported as false.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			return Update(setAttSql,where,null); 
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
			{
                // Both fragments are inserted unchanged. For example, setAttSql "Iseffective = 0"
                // with where "Type = 2" gives "UPDATE AlipayConfig  SET Iseffective = 0 WHERE Type
                // = 2", which may change many rows and still returns just true. An empty where
                // yields invalid SQL and ends in false.
                string strSql = string.Format("UPDATE AlipayConfig  SET {0} WHERE {1}", setAttSql, where);
                // An empty parameter array is passed because the statement has no placeholders.
                int rows = ExecuteSqlTran(tran, strSql, new SqlParameter[0]);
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
        #endregion  UpdateMethod

        #region  DeleteMethod

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid AlipayConfigId)
        {
            return Delete(AlipayConfigId, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid AlipayConfigId, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AlipayConfig ");
                // Removes the row whose key matches; false when none matched or the delete failed.
                strSql.Append(" where AlipayConfigId=@AlipayConfigId ");
                SqlParameter[] parameters = {
					new SqlParameter("@AlipayConfigId", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = AlipayConfigId;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AlipayConfig ");
                // ids is pasted into the IN list as is, so each GUID must be a quoted SQL literal,
                // with literals separated by commas. Unquoted GUIDs cause a syntax error that ends
                // in false.
                strSql.Append(" where AlipayConfigId in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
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
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AlipayConfig ");
                // The formatted clause goes through string.Format a second time as a format
                // string, so a where containing { or } throws FormatException, and the catch
                // returns 0.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the number of deleted rows; 0 also stands for a caught failure.
                return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        #endregion  DeleteMethod

        #region  GetModel
        /// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.AlipayConfig GetModel(Guid AlipayConfigId)
		{
			
			try
			{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select AlipayConfigId, ManufacturersId, Pid, AppId, Seller_id, Private_key, Alipay_public_key, MD5_key, Sign_type, Anti_phishing_key, Exter_invoke_ip, Remark, CreateDate, Creater, Iseffective, Type  ");
                strSql.Append("  from AlipayConfig ");
                strSql.Append(" where AlipayConfigId=@AlipayConfigId ");
                SqlParameter[] parameters = {
					new SqlParameter("@AlipayConfigId", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = AlipayConfigId;

                // The model is created before the query but returned only when a row is found;
                // with no row the result is null.
                BraveRel.Model.AlipayConfig model = new BraveRel.Model.AlipayConfig();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read, so if several rows share the key the rest are
                // ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    //返回第一行
                    if( ds.Tables[0].Rows[0]["AlipayConfigId"].ToString()!="")
                    {
                        // A DBNull column becomes an empty string through ToString, so GUID, date
                        // and int fields are parsed only when present and otherwise keep the model
                        // defaults. A malformed value throws, and the method returns null.
                        model.AlipayConfigId = Guid.Parse( ds.Tables[0].Rows[0]["AlipayConfigId"].ToString());
                    }
                    if( ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
                    {
                        model.ManufacturersId = Guid.Parse( ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                        // String columns are copied without a check, so a DBNull value arrives as
                        // an empty string, never null.
                        model.Pid = ds.Tables[0].Rows[0]["Pid"].ToString();
                        model.AppId = ds.Tables[0].Rows[0]["AppId"].ToString();
                        model.Seller_id = ds.Tables[0].Rows[0]["Seller_id"].ToString();
                        model.Private_key = ds.Tables[0].Rows[0]["Private_key"].ToString();
                        model.Alipay_public_key = ds.Tables[0].Rows[0]["Alipay_public_key"].ToString();
                        model.MD5_key = ds.Tables[0].Rows[0]["MD5_key"].ToString();
                        // Sign_type is bound as NChar 10, a fixed-length type, so a
                        // three-character value comes back ten characters long, padded with seven
                        // spaces.
                        model.Sign_type = ds.Tables[0].Rows[0]["Sign_type"].ToString();
                        model.Anti_phishing_key = ds.Tables[0].Rows[0]["Anti_phishing_key"].ToString();
                        model.Exter_invoke_ip = ds.Tables[0].Rows[0]["Exter_invoke_ip"].ToString();
                        model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if( ds.Tables[0].Rows[0]["CreateDate"].ToString()!="")
                    {
                        // The date passes through its default string form, which drops fractions
                        // of a second, so 08:15:30.250 is read back as 08:15:30.
                        model.CreateDate = DateTime.Parse(ds.Tables[0].Rows[0]["CreateDate"].ToString());
                    }
                        model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if( ds.Tables[0].Rows[0]["Iseffective"].ToString()!="")
                    {
                        // Iseffective and Type are parsed back to int only when the column is not
                        // null; otherwise the model default stays.
                        model.Iseffective = int.Parse(ds.Tables[0].Rows[0]["Iseffective"].ToString());
                    }
                    if( ds.Tables[0].Rows[0]["Type"].ToString()!="")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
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

        #endregion  GetModel
        
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try
			{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM AlipayConfig ");
                // A blank strWhere returns every row and column; a null strWhere throws in Trim
                // and the method returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the returned DataSet is used.
                return Query(strSql.ToString()).Tables[0];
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
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try
			{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // TOP is written only when top > 0. For example, top 1, fileNames "*", strWhere
                // "Iseffective = 1" and orderBy "CreateDate desc" give "select  top 1 * FROM
                // AlipayConfig  where Iseffective = 1 order by CreateDate desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  AlipayConfig ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
			    // order by is appended unconditionally, so an empty orderBy leaves invalid SQL and
			    // the method returns null.
			    strSql.Append(" order by " + orderBy);
			    return Query(strSql.ToString()).Tables[0];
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
        public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            try
            {
                // All columns are requested; the base GetListByPager does the paging and sets
                // Counts to the total it finds.
                return GetListByPager("AlipayConfig", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts must be assigned before this out-parameter method returns, so failure
                // sets it to 0 next to the null table.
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
                // fldName is handed to the pager as the column list in place of "*"; the other
                // arguments pass through unchanged.
                return GetListByPager("AlipayConfig", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
