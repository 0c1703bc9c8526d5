/*
 * Reads and writes rows of the ProSKUData table for the matching model type, keying single-row
 * work on the bigint Id column. Each method builds SQL text and hands it to the BaseDal helper
 * that NewBaseDal returns. Keyed methods bind model values through typed SqlParameters. The
 * string-based Exists, Update, DeleteList, DeleteByWhere and GetList overloads splice caller text
 * straight into the statement. Overloads without a SqlTransaction pass null to their transactional
 * versions, so both paths run the same SQL. Failures go to ExceptionHandler.HandleException and
 * come back as false, 0 or null rather than an exception.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using System.Data.Common;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProSKUData
	/// </summary>
	public class ProSKUData:BaseDal
	{
        /// <summary>
        /// Passes null to the BaseDal constructor. The data methods below never call this base
        /// instance and go through NewBaseDal instead.
        /// </summary>
        public ProSKUData()
            : base(null)
		{}
        /// <summary>
        /// Builds a fresh BaseDal from the same name argument on every read. Each method therefore
        /// works on its own helper instance, and no helper state carries from one call to the next.
        /// </summary>
        private BaseDal NewBaseDal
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
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
				// The count query, the typed parameter and the helper call all sit inside one try,
				// so any failure along the way ends in the catch below.
				try
                {
                    StringBuilder strSql = new StringBuilder();
                    // Counts the rows whose Id matches. tran is forwarded unchanged and stays null
                    // when the caller gives none.
                    strSql.Append("select count(1) from ProSKUData");
                    strSql.Append(" where ");
                    strSql.Append(" Id = @Id  ");
                    // The Int64 argument is bound as a BigInt parameter of size 8 instead of being
                    // written into the SQL text.
                    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                    parameters[0].Value = Id;

                    return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
				}
			catch(System.Exception ex)
			{
                // Every failure, including one raised by the helper, becomes false. A caller
                // cannot tell a missing row from an error.
                ExceptionHandler.HandleException(ex);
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
                strSql.Append("select count(1) from ProSKUData");
                // A blank or all-space filter drops the WHERE clause, so the count covers the
                // whole table. A null filter throws at Trim and returns false from the catch. For
                // example, "SKUQty > 0" gives "select count(1) from ProSKUData where SKUQty > 0".
                if (where.Trim() != "")
                { 
                    strSql.Append(" where " + where); 
                }

                // No parameters are passed, so any values must already be written into the filter
                // text.
                return NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProSKUData model)
		{
			// Forwards a null transaction, so the insert runs without one.
			return this.Add(model,null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProSKUData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProSKUData(");
                // The column names and the @ placeholders must stay in the same order as the
                // parameter array, because the assignments below go by array index.
                strSql.Append("Id,ManufacturersId,QuarazoDataId,SKUQty,Release,BeginTime,EndTime,Remark");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@QuarazoDataId,@SKUQty,@Release,@BeginTime,@EndTime,@Remark");
                strSql.Append(") ");
                // Sizes follow the column types: 8 for bigint, 16 for uniqueidentifier and 4 for
                // int. Remark is limited to 300 characters.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SKUQty", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@BeginTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,300)};
                // Index 0 is Id and index 7 is Remark. Reordering the array without the
                // assignments would put values on the wrong parameters.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.QuarazoDataId;
                parameters[3].Value = model.SKUQty;
                parameters[4].Value = model.Release;
                parameters[5].Value = model.BeginTime;
                parameters[6].Value = model.EndTime;
                parameters[7].Value = model.Remark;

                // The insert counts as done only when the helper reports more than zero rows.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProSKUData model)
		{
			return this.Update(model,null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProSKUData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Every column is overwritten from the model. Fields left at their defaults in the
                // model replace the stored values.
                strSql.Append("update ProSKUData set ");
                // Id is set to the value it is matched on in the WHERE clause, so the row keeps
                // its key and this method cannot move a row to another Id.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" SKUQty = @SKUQty , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" BeginTime = @BeginTime , ");
                strSql.Append(" EndTime = @EndTime , ");
                strSql.Append(" Remark = @Remark  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SKUQty", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@BeginTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,300)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.QuarazoDataId;
                parameters[3].Value = model.SKUQty;
                parameters[4].Value = model.Release;
                parameters[5].Value = model.BeginTime;
                parameters[6].Value = model.EndTime;
                parameters[7].Value = model.Remark;

                // When no row has model.Id, zero rows change and the result is false.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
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
            // Forwards a null transaction to the overload below.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // For example, setAttSql "SKUQty = 5" and where "Id = 3" give "UPDATE ProSKUData
                // SET SKUQty = 5 WHERE Id = 3". That statement may change any number of rows.
                string sql = string.Format("UPDATE ProSKUData  SET {0} WHERE {1}", setAttSql, where);
                // An empty parameter array is sent, so both texts must carry literal values.
                SqlParameter[] parameters = {};
                if (NewBaseDal.ExecuteSqlTran(tran, sql, parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id)
		{
			// Forwards a null transaction to the overload below.
			return Delete(Id,null);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProSKUData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // false covers both the case where no row had that Id and the case of an error.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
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
			// Forwards a null transaction to the overload below.
			return this.DeleteList(ids,null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProSKUData ");
                // ids is placed in the IN list as-is. For example, "1,2,3" gives "where ID in
                // (1,2,3)". The method returns true if any listed row was removed.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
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
                strSql.Append("delete from ProSKUData ");
                // where is required here. An empty string leaves a bare WHERE, which SQL Server
                // rejects, and the catch then returns 0.
                strSql.Append(string.Format(" where {0} ", where));
                // The helper's count is returned directly, so 0 means either no match or a
                // failure.
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProSKUData GetModel(Int64 Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, QuarazoDataId, SKUQty, Release, BeginTime, EndTime, Remark  ");
                strSql.Append("  from ProSKUData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.ProSKUData model = new BraveRel.Model.ProSKUData();
                // Only the first row of the first table is mapped; any further rows are ignored.
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A DBNull column turns into an empty string through ToString. Each empty
                    // check therefore leaves the model's default in place for a null column.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SKUQty"].ToString() != "")
                    {
                        model.SKUQty = int.Parse(ds.Tables[0].Rows[0]["SKUQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Release becomes true for "1" or for "true" in any casing. A bit column
                        // reads back as "True", which lowercases to a match. Any other non-empty
                        // text gives false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["BeginTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text that the column's ToString produced. Both
                        // steps use the current culture, so the round trip stays consistent within
                        // a process.
                        model.BeginTime = DateTime.Parse(ds.Tables[0].Rows[0]["BeginTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["EndTime"].ToString() != "")
                    {
                        model.EndTime = DateTime.Parse(ds.Tables[0].Rows[0]["EndTime"].ToString());
                    }
                    // Remark is copied without a check, so a null Remark comes back as an empty
                    // string.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    return model;
                }
                else
                {
                    // No matching row returns null, the same value an exception produces.
                    return null;
                }
            }
            catch (System.Exception ex)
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
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ProSKUData ");
                // A blank filter returns every row with all columns. A null filter throws at Trim
                // and returns null from the catch.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the result set is returned.
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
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
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less leaves out the TOP clause. For example, top 10 with
                // fileNames "Id,SKUQty" starts the statement as "select  top 10 Id,SKUQty FROM
                // ProSKUData".
                if (top > 0)
                {
                    strSql.Append(" top " + top.ToString());
                }
                strSql.Append(" " + fileNames + " FROM  ProSKUData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must name at least one column for the
                // statement to run.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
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
            try
            {
                // Paging is handed to the helper with the table name and "*" as the column list.
                // Counts is filled by that call.
                return NewBaseDal.GetListByPager("ProSKUData",
                   "*", strWhere, orderBy, pageSize,
                   pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter, so the catch must assign it before returning. 0 with
                // a null table marks the failure.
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
                // Same paging path as the overload above, except that the caller picks the columns
                // through fldName.
                return NewBaseDal.GetListByPager("ProSKUData",
                   fldName, strWhere, orderBy, pageSize,
                   pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
		#endregion  BasicMethod
	}
}
