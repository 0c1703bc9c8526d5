/*
 * Reads and writes rows of the PromotionRuleData table, mapping them to
 * BraveRel.Model.PromotionRuleData through the query and execution helpers inherited from BaseDal.
 * Overloads without a transaction forward null to their transaction-taking twin, which builds the
 * SQL and runs it with ExecuteSqlTran, Query, Exists or GetListByPager. Id-based calls bind the
 * long Id as a BigInt parameter, while the where, set, field, order and id-list arguments are
 * concatenated into the statement text. Each database method catches its exceptions, reports them
 * through ExceptionHandler.HandleException and returns false, 0 or null in place of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;			
using System.Web;
using BraveRel.Redis;
using Newtonsoft.Json;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:PromotionRuleData
	/// </summary>
	public class PromotionRuleData:BaseDal
	{   
		/// <summary>
		/// Passes null as the database name to BaseDal; the overload below passes the caller's name
		/// instead.
		/// </summary>
		public PromotionRuleData()
            : base(null)
		{}
        #region BaseMethod
        public PromotionRuleData(string dbname)
            : base(dbname)
        {
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
		    // Counts rows with the given Id, joining the caller's transaction when one is passed;
		    // errors are reported and read as false, the same as no match.
		    try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from PromotionRuleData");
			    strSql.Append(" where ");
			    				strSql.Append(" Id = @Id");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(),parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
		    // A blank or whitespace-only where counts the whole table, so the result is true
		    // whenever any row exists; a null where throws in Trim and is caught as false.
		    try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from PromotionRuleData");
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
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.PromotionRuleData model)
		{
            // Runs without a transaction by passing null to the overload below.
            return Add(model, null);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.PromotionRuleData model, SqlTransaction tran)
        {
            // Writes all eight columns including the caller-supplied Id, so the model must carry
            // its Id before Add; true means the base call reported at least one affected row.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into PromotionRuleData(");
                strSql.Append("Id,PromotionId,PromotionRule,Condition,Privilege,Gifts,Release,SpeciesCount");
                strSql.Append(") values (");
                strSql.Append("@Id,@PromotionId,@PromotionRule,@Condition,@Privilege,@Gifts,@Release,@SpeciesCount");
                strSql.Append(") ");

                // Size -1 on Gifts maps to nvarchar(max); the index assignments below must follow
                // this array order.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@PromotionId", SqlDbType.BigInt,8),
					new SqlParameter("@PromotionRule", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.Decimal,9),
					new SqlParameter("@Privilege", SqlDbType.Decimal,9),
					new SqlParameter("@Gifts", SqlDbType.NVarChar,-1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@SpeciesCount", SqlDbType.Decimal,9)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.PromotionId;
                parameters[2].Value = model.PromotionRule;
                parameters[3].Value = model.Condition;
                parameters[4].Value = model.Privilege;
                parameters[5].Value = model.Gifts;
                parameters[6].Value = model.Release;
                parameters[7].Value = model.SpeciesCount;
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
		public virtual bool Update(BraveRel.Model.PromotionRuleData model)
		{
           return Update(model, null);
		}


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.PromotionRuleData model, SqlTransaction tran)
        {
            // Overwrites every column of the row whose Id equals model.Id; Id also appears in the
            // SET list, but with the same value used in the where clause, so the key does not
            // change.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update PromotionRuleData set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" PromotionId = @PromotionId , ");
                strSql.Append(" PromotionRule = @PromotionRule , ");
                strSql.Append(" Condition = @Condition , ");
                strSql.Append(" Privilege = @Privilege , ");
                strSql.Append(" Gifts = @Gifts , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" SpeciesCount = @SpeciesCount  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id ");

                // Parameters bind by name, so the single @Id entry at index 0 serves both the SET
                // list and the where clause.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@PromotionId", SqlDbType.BigInt,8),
					new SqlParameter("@PromotionRule", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.Decimal,9),
					new SqlParameter("@Privilege", SqlDbType.Decimal,9),
					new SqlParameter("@Gifts", SqlDbType.NVarChar,-1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@SpeciesCount", SqlDbType.Decimal,9)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.PromotionId;
                parameters[2].Value = model.PromotionRule;
                parameters[3].Value = model.Condition;
                parameters[4].Value = model.Privilege;
                parameters[5].Value = model.Gifts;
                parameters[6].Value = model.Release;
                parameters[7].Value = model.SpeciesCount;
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
            try
            {
                // Both fragments are inserted as given: setAttSql "Release = 0" with where
                // "PromotionId = 7" gives UPDATE PromotionRuleData  SET Release = 0 WHERE
                // PromotionId = 7, and the result is true only when at least one row changed.
                string sql = string.Format("UPDATE PromotionRuleData  SET {0} WHERE {1}", setAttSql, where);

                if (ExecuteSqlTran(tran, sql) > 0)
                {
                    return true;
                }
                return false;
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
        public virtual bool Delete(long Id)
        {
            return Delete(Id, null);
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                // Deletes by the BigInt Id parameter; false means either no row had that Id or the
                // statement failed.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from PromotionRuleData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 批量删除记录
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }

        /// <summary>
        /// 批量删除记录
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                // ids goes into IN (...) unchanged, so it must be a comma-separated list of
                // numeric ids: "3,8,12" becomes where ID in (3,8,12).
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from PromotionRuleData ");
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // Returns the affected row count from the base call; 0 is returned both when
                // nothing matched and after a caught failure.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from PromotionRuleData ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));

                return ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.PromotionRuleData GetModel(long Id)
		{
		    try
            {
			    StringBuilder strSql=new StringBuilder();
                // Lists the eight columns explicitly and maps the first matching row inline below.
                strSql.Append("select Id, PromotionId, PromotionRule, Condition, Privilege, Gifts, Release, SpeciesCount  ");
			    strSql.Append("  from PromotionRuleData ");
			    strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				// The model is created before the query, but null is returned instead when no row
				// has the Id or when anything fails.
				BraveRel.Model.PromotionRuleData model=new BraveRel.Model.PromotionRuleData();
				DataSet ds=Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					
					// An empty ToString result means DBNull, so that field keeps the model's
					// default; non-empty values are parsed, and a parse error is caught below and
					// returns null.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["PromotionId"].ToString()!="")
					{
						model.PromotionId=long.Parse(ds.Tables[0].Rows[0]["PromotionId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["PromotionRule"].ToString()!="")
					{
						model.PromotionRule=int.Parse(ds.Tables[0].Rows[0]["PromotionRule"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Condition"].ToString()!="")
					{
						model.Condition=decimal.Parse(ds.Tables[0].Rows[0]["Condition"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Privilege"].ToString()!="")
					{
						model.Privilege=decimal.Parse(ds.Tables[0].Rows[0]["Privilege"].ToString());
					}
					// Gifts is copied without a check, so a NULL column becomes an empty string
					// rather than null.
					model.Gifts=ds.Tables[0].Rows[0]["Gifts"].ToString();
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						// The bit column's ToString gives "True" or "False", matched
						// case-insensitively; "1" also counts as true and any other text as false.
						if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					if(ds.Tables[0].Rows[0]["SpeciesCount"].ToString()!="")
					{
						model.SpeciesCount=decimal.Parse(ds.Tables[0].Rows[0]["SpeciesCount"].ToString());
					}
					return model;
				}
				else
				{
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
		    try
            {
                StringBuilder strSql = new StringBuilder();
			    strSql.Append("select * ");
			    strSql.Append(" FROM PromotionRuleData ");
                // An empty or whitespace where returns the whole table as the first table of the
                // base Query result, or null after a failure.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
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
		public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
		{
		    try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select ");
			    // A top of zero or less omits TOP; for top 10, fileNames "Id,Gifts", where
			    // "Release = 1" and orderBy "Id", the text is select  top 10 Id,Gifts FROM
			    // PromotionRuleData  where Release = 1 order by Id. order by is always added, so
			    // an empty orderBy makes the query fail and return null.
			    if(top>0)
			    {
				    strSql.Append(" top "+top);
			    }
                strSql.Append(" " + fileNames + " FROM  PromotionRuleData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
		    try
            {
                // Delegates paging over all columns to the base GetListByPager; on failure Counts
                // is set to 0 because an out parameter must be assigned before returning.
                return this.GetListByPager("PromotionRuleData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
		}

        /// <summary>
        /// Same paging as above, but only the columns named in fldName are returned, and a failure
        /// likewise yields null with Counts of 0.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return this.GetListByPager("PromotionRuleData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

		#endregion  BasicMethod
        #endregion  BaseMethod
	}
}
