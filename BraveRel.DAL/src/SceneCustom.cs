/*
 * Gives data access to the SceneCustom table: existence checks, insert, update, delete and list
 * queries, each built as SQL text and run through a BaseDal created with a fixed name. Methods
 * that take a SqlTransaction do the work, and the overloads without one pass null to them. Every
 * public method catches its own exceptions, hands them to Comm.ExceptionHandler.HandleException
 * and returns false, 0 or null, so callers cannot tell a failure from an empty or unmatched
 * result. Methods given an Id bind it as a BigInt parameter, while those given where, set, id-list
 * or column text splice it straight into the statement.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SceneCustom
	/// </summary>
	public class SceneCustom : BaseDal
    {
         /// <summary>
         /// Builds a new BaseDal on every read instead of keeping one, so the instance passed to
         /// base in the constructor is never what the queries here run through.
         /// </summary>
         BaseDal NewBaseDal
         {
             get { return new BaseDal("WelleLixDB_Sys"); 
             }
         }

         /// <summary>
         /// Passes null to the base constructor; all database work goes through NewBaseDal instead.
         /// </summary>
         public SceneCustom() : base(null)
         {
         }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id)
		{
			try
			{
			    // Produces "select count(1) from SceneCustom where Id = @Id", so the result
			    // depends only on whether a row with that Id exists.
			    StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from SceneCustom");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
							parameters[0].Value = Id;

				return NewBaseDal.Exists(strSql.ToString(),parameters);
			}
			catch (Exception ex)
			{
			    Comm.ExceptionHandler.HandleException(ex);
			    // A failed query reports false, the same as a missing record.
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
				strSql.Append("select count(1) from SceneCustom");
                // A blank or whitespace-only filter drops the where clause, so the count covers
                // the whole table; a null filter throws here and ends in the catch, returning
                // false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
				return NewBaseDal.Exists(strSql.ToString(), null);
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
		public virtual  bool Add(BraveRel.Model.SceneCustom model)
		{
			 // Runs without a transaction by passing null to the overload below.
			 return Add(model, null);
		}
        /// <summary>
        /// 增加一条数据（使用本事务）
        /// </summary>
        public virtual bool Add(BraveRel.Model.SceneCustom model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SceneCustom(");
                strSql.Append("Id,ManufacturersId,SceneId,IsHide,UpdateTime");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@SceneId,@IsHide,@UpdateTime");
                strSql.Append(") ");

                // Parameter positions 0 to 4 must stay in the same order as the assignments below
                // and the column list above.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SceneId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsHide", SqlDbType.Bit,1),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.SceneId;
                parameters[3].Value = model.IsHide;
                parameters[4].Value = model.UpdateTime;

                // Succeeds only when the insert reports at least one affected row.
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
           
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SceneCustom model)
		{
		    // Runs without a transaction by passing null to the overload below.
		    return Update(model, null);	
		}
        /// <summary>
        /// 更新一条数据（使用本事务）
        /// </summary>
        public virtual bool Update(BraveRel.Model.SceneCustom model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SceneCustom set ");
                // Id is both set and matched on, so it is written back to its own value and the
                // row is chosen by model.Id.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" SceneId = @SceneId , ");
                strSql.Append(" IsHide = @IsHide , ");
                strSql.Append(" UpdateTime = @UpdateTime  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SceneId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsHide", SqlDbType.Bit,1),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.SceneId;
                parameters[3].Value = model.IsHide;
                parameters[4].Value = model.UpdateTime;

                // Returns false when no row has model.Id, as well as when the statement fails.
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
             
        }





        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {

                // Both arguments are placed in as given; for example setAttSql "IsHide = 1" and
                // where "Id = 5" give "UPDATE SceneCustom  SET IsHide = 1 WHERE Id = 5".
                string strSql = string.Format("UPDATE SceneCustom  SET {0} WHERE {1}", setAttSql, where);

                // True if the statement touched at least one row.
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }


		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
		
			// Runs without a transaction by passing null to the overload below.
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
                strSql.Append("delete from SceneCustom ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // False when no row with this Id existed, as well as on failure.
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
        /// 批量删除数据（使用本事务）
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SceneCustom ");
                // ids is placed in unchanged, so it must be a comma-separated list of values the
                // ID column accepts; for example "3,7,9" gives "where ID in (3,7,9)".
                strSql.Append(" where ID in (" + ids + ")  ");
                // True when at least one of the listed rows was deleted, even if others were
                // missing.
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
             
        }


        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// Unlike the other deletes, returns the affected row count rather than a flag.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SceneCustom ");
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // 0 here is the same value returned when the filter simply matched nothing.
                return 0;
            }
        }



		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SceneCustom GetModel(long Id)
		{
			
			try
			{
			    StringBuilder strSql = new StringBuilder();
				strSql.Append("select Id, ManufacturersId, SceneId, IsHide, UpdateTime  ");
				strSql.Append("  from SceneCustom ");
				strSql.Append(" where Id=@Id ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
							parameters[0].Value = Id;

				// The model is created before the query but only returned when a row is found.
				BraveRel.Model.SceneCustom model=new BraveRel.Model.SceneCustom();
				DataSet ds=NewBaseDal.Query(strSql.ToString(),parameters);
				// Only the first row is read; an Id is expected to match at most one row.
				if(ds.Tables[0].Rows.Count>0)
				{
																						// Each column is converted through its string form,
																						// and an empty string, which is what a database null
																						// gives, leaves that property at its default value.
																						if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
																																if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse( ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
																																if(ds.Tables[0].Rows[0]["SceneId"].ToString()!="")
					{
						model.SceneId= Guid.Parse( ds.Tables[0].Rows[0]["SceneId"].ToString());
					}
																																if(ds.Tables[0].Rows[0]["IsHide"].ToString()!="")
					{
						// Accepts "1" or any casing of "true" as hidden; any other non-empty text
						// sets IsHide to false.
						if((ds.Tables[0].Rows[0]["IsHide"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsHide"].ToString().ToLower()=="true"))
						{
						model.IsHide=true;
						}
						else
						{
							model.IsHide=false;
						}
					}
																																if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
					{
						model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
					}
																		
					return model;
				}
				else
				{
					// No matching row gives null, the same value a failed query gives.
					return null;
				}
			}
			catch (Exception ex)
			{
			    Comm.ExceptionHandler.HandleException(ex);
			    return null;
			}
		}
		

		/// <summary>
		/// 获得列表数据
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			
			try
			{
			    StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM SceneCustom ");
				// A blank filter returns every row of the table; a null filter throws and ends in
				// the catch, returning null.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
			}
			catch (Exception ex)
			{
			    Comm.ExceptionHandler.HandleException(ex);
			    return null;
			}
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string  strWhere,string orderBy)
		{
			try
			{
			    StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
			    // A top of zero or below leaves out TOP and returns all matching rows.
			    if(top>0)
				{
					strSql.Append(" top "+top);
				}
				// fileNames is the select list as given, for example "Id,SceneId"; with top 10,
				// empty strWhere and orderBy "UpdateTime desc" the text reads "select  top 10
				// Id,SceneId FROM  SceneCustom  order by UpdateTime desc".
				strSql.Append(" "+fileNames+" FROM  SceneCustom ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// The order by clause is added in every case, so orderBy has to be supplied.
				strSql.Append(" order by " + orderBy);
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
			}
			catch (Exception ex)
			{
			    Comm.ExceptionHandler.HandleException(ex);
			    return null;
			}
		}


		/// <summary>
        /// 获得数据列表（分页）
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex,out Int32 Counts)
		{
			try
			{
                // Paging is handed to GetListByPager over all columns; Counts receives the count
                // it reports.
                return NewBaseDal.GetListByPager("SceneCustom", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception ex)
			{
			    Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned before returning, so the catch sets Counts to
                // 0 alongside the null result.
                Counts = 0;
			    return null;
			}
		}

		/// <summary>
		/// 获得数据列表（分页）
		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex,out Int32 Counts)
		{
			try
			{
                // Same paging as the overload above, but with a caller-chosen column list in place
                // of "*".
                return NewBaseDal.GetListByPager("SceneCustom", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception ex)
			{
			    Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
			    return null;
			}
		}
		#endregion  BasicMethod
	}
}
