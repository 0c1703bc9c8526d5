/*
 * Reads and writes rows of the LiveProductWX table, which ties a bigint Id and ProductId to
 * GoodsId, AuditId, an integer AuditState and a Release flag. The partial class calls the
 * inherited BaseDal members on itself, and overloads without a SqlTransaction forward null to the
 * transactional ones. Single-row operations use typed parameters. Conditions, column lists and SET
 * fragments are inserted as raw SQL text. DeleteList differs: it rebuilds its id list from parsed
 * numbers. GetModel maps its row inline with its own column list. Exceptions go to
 * ExceptionHandler.HandleException and become false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using System.Collections.Generic;
namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:LiveProductWX
    /// </summary>
    public partial class LiveProductWX: BaseDal
    {
        /// <summary>
        /// Calls the parameterless BaseDal constructor, so the database used is whatever BaseDal
        /// picks by default.
        /// </summary>
        public LiveProductWX(): base(){}
		/// <summary>
		/// Lets the caller choose the database for every method of this instance.
		/// </summary>
		public LiveProductWX(string dbname) : base(dbname){}
        #region BasicMethod
        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LiveProductWX");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Runs through the inherited Exists, inside tran when one is given.
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary> 
        /// 是否存在记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LiveProductWX");
                // A blank where counts all rows. A null where throws on Trim, which the catch
                // turns into false.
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
		public virtual bool Add(BraveRel.Model.LiveProductWX model)
		{
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveProductWX model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into LiveProductWX(");
                // Id is part of the insert and comes from the model, so the caller must assign a
                // value that is not already in use. Nothing is read back from the database.
                strSql.Append("Id,ProductId,GoodsId,AuditId,AuditState,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ProductId,@GoodsId,@AuditId,@AuditState,@Release");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@GoodsId", SqlDbType.Int,4),
					new SqlParameter("@AuditId", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ProductId;
                parameters[2].Value = model.GoodsId;
                parameters[3].Value = model.AuditId;
                parameters[4].Value = model.AuditState;
                parameters[5].Value = model.Release;

                // True only when the insert reports at least one affected row.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
		public virtual bool Update(BraveRel.Model.LiveProductWX model)
		{
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveProductWX model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update LiveProductWX set ");
                // Id is set to @Id, the same value used in the WHERE clause, so the key itself
                // never changes through this method.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" GoodsId = @GoodsId , ");
                strSql.Append(" AuditId = @AuditId , ");
                strSql.Append(" AuditState = @AuditState , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Parameter order matches the SET list. The index-based assignments below rely on
                // that order.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@GoodsId", SqlDbType.Int,4),
					new SqlParameter("@AuditId", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ProductId;
                parameters[2].Value = model.GoodsId;
                parameters[3].Value = model.AuditId;
                parameters[4].Value = model.AuditState;
                // Release is sent as a bool into a Bit parameter, and the other fields are sent as
                // their model values without null checks.
                parameters[5].Value = model.Release;

                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                // Both fragments are used verbatim, for example ("AuditState = 2", "ProductId =
                // 8") gives UPDATE LiveProductWX  SET AuditState = 2 WHERE ProductId = 8. An empty
                // where fails on the server and returns false.
                var sql = string.Format("UPDATE LiveProductWX  SET {0} WHERE {1}", setAttSql, where);

                if (this.ExecuteSqlTran(tran, sql) > 0)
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveProductWX ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                // Each comma-separated piece is trimmed and parsed as a long, then reformatted.
                // For example, " 5, 12" becomes "5,12".
                var idList = new List<string>();
                foreach (var id in ids.Split(','))
                {
                    // A piece that is not a number, including an empty one from "5,", throws a
                    // FormatException before any SQL runs. The catch then returns false and
                    // nothing is deleted.
                    idList.Add(long.Parse(id.Trim()).ToString());
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveProductWX ");
                // Because every piece was rebuilt from a long, the IN list holds only integers.
                strSql.Append(" where ID in (" + string.Join(",", idList) + ")  ");
                if (this.ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(String where)
        {
            return DeleteByWhere(where, null);
        }


        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(String where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveProductWX ");
                strSql.Append(string.Format(" where {0} ", where));
                // Returns the count of deleted rows. A return of 0 covers both "no match" and a
                // caught failure.
                return this.ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.LiveProductWX GetModel(long Id)
		{
			
                try
                {
                    StringBuilder strSql = new StringBuilder();
                    // The columns are named explicitly, so the mapping below depends on exactly
                    // these six.
                    strSql.Append("select Id, ProductId, GoodsId, AuditId, AuditState, Release  ");
                    strSql.Append("  from LiveProductWX ");
                    strSql.Append(" where Id=@Id ");
                    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                    parameters[0].Value = Id;


                    BraveRel.Model.LiveProductWX model = new BraveRel.Model.LiveProductWX();
                    // The lookup runs without a transaction.
                    DataSet ds = Query(strSql.ToString(), parameters);
					// With no matching row the method returns null. Otherwise only the first row
					// is read.
					if(ds.Tables[0].Rows.Count>0)
					{
					    // A NULL column converts to an empty string through DBNull.ToString(), so
					    // it is skipped and the model default stays.
					    if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
						{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["ProductId"].ToString()!="")
						{
						model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["GoodsId"].ToString()!="")
						{
						model.GoodsId=int.Parse(ds.Tables[0].Rows[0]["GoodsId"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["AuditId"].ToString()!="")
						{
						model.AuditId=int.Parse(ds.Tables[0].Rows[0]["AuditId"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["AuditState"].ToString()!="")
						{
						model.AuditState=int.Parse(ds.Tables[0].Rows[0]["AuditState"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
						{
						    // A bit column arrives as a bool whose ToString() is "True", which the
						    // lower-case test accepts. "1" covers values stored as numbers or
						    // text. Any other non-empty value sets false, while NULL leaves the
						    // default untouched.
						    if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
						    {
							    model.Release=true;
					    	}
                            else
                            {
							    model.Release=false;
                            }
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

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM LiveProductWX ");
                // A blank strWhere returns the whole table. A null one throws on Trim and the
                // result is null.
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
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less omits TOP and every matching row is returned. For example,
                // top = 20 gives "select  top 20 ...".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }

                strSql.Append(" " + fileNames + " FROM  LiveProductWX ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is appended in every case, so orderBy must name a column or the query
                // fails and null is returned.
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
                // The inherited GetListByPager does the paging and fills Counts with the total.
                // Here the method supplies the table name and "*".
                return GetListByPager("LiveProductWX", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter, so the failure path still assigns it and reports 0.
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
                // Same as the overload above, but fldName lets the caller narrow the selected
                // columns.
                return GetListByPager("LiveProductWX", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion
    }
}
