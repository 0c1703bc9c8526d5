/*
 * Reads and writes rows of the ShoppingCartShareRecord table through the query helpers inherited
 * from BaseDal. Each method builds SQL text, binds typed parameters when it takes an Id or a
 * model, and hands the text to Exists, ExecuteSqlTran, Query or GetListByPager. Overloads without
 * a SqlTransaction forward null for it, so both forms of a call run the same SQL. Every overload
 * that builds SQL catches exceptions, passes them to ExceptionHandler.HandleException and returns
 * false, 0 or null, so callers see a failed call the same way as a miss. Where, set, ids, field
 * and order strings are pasted into the SQL as given, so they must already be valid SQL fragments.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using BraveRel.Model;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
	/// <summary>
    /// ShoppingCartShareRecord DAL
    /// </summary>
    public class ShoppingCartShareRecord : BaseDal
    {
		#region 基础方法
        /// <summary>
        /// 构造
        /// </summary>
        public ShoppingCartShareRecord():base(null)
        { }

        /// <summary>
        /// 构造
        /// </summary>
        public ShoppingCartShareRecord(string dbname)
            : base(dbname)
        { }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="Id">实体ID</param>
        /// <returns>是否存在</returns>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts rows whose key equals the given Id and lets the inherited Exists turn that
            // count into a bool; any exception is reported and becomes false, the same answer as a
            // missing row.
            try{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ShoppingCartShareRecord");
                strSql.Append(" where ");
                                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                return Exists(tran, strSql.ToString(),parameters);
            }catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
         }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            try{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ShoppingCartShareRecord");
                // A null where makes Trim throw, which the catch turns into false; a blank where
                // skips the filter, so the count covers the whole table.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // This overload always runs outside any transaction, because it passes no
                // SqlTransaction to the base.
                return Exists(strSql.ToString(), null);
            }catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ShoppingCartShareRecord model)
        {
            // Forwards with a null transaction, so the insert runs through the same code path as
            // the transactional overload.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ShoppingCartShareRecord model, SqlTransaction tran)
        {
            try{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ShoppingCartShareRecord(");
                // Id is part of the column list, so the caller must set a unique Id on the model
                // before calling; CreateTime is also taken from the model rather than from the
                // database.
                strSql.Append("Id,ManufacturersId,AccountId,ProductJsonStr,Type,CreateTime");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@AccountId,@ProductJsonStr,@Type,@CreateTime");
                strSql.Append(") ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AccountId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductJsonStr", SqlDbType.NVarChar,-1),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.AccountId;
                parameters[3].Value = model.ProductJsonStr;
                parameters[4].Value = model.Type;
                parameters[5].Value = model.CreateTime;

                // True only when the execution reports at least one affected row; a reported 0
                // gives false without calling the exception handler.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                      return true;
                }
                return false;
            }catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShoppingCartShareRecord model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShoppingCartShareRecord model, SqlTransaction tran)
        {
            try{
                StringBuilder strSql = new StringBuilder();
                // Id is set to its own value and CreateTime is left out, so an update never
                // changes the key or the original creation time.
                strSql.Append("update ShoppingCartShareRecord set ");
                                strSql.Append(" Id = @Id , ");
                                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                                strSql.Append(" AccountId = @AccountId , ");
                                strSql.Append(" ProductJsonStr = @ProductJsonStr , ");
                                strSql.Append(" Type = @Type  ");
                            strSql.Append(" where ");
                                strSql.Append(" Id = @Id  ");
                // The five parameters line up with the placeholders above; a placeholder added
                // without a matching parameter makes the command throw, and the catch turns that
                // into false.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AccountId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductJsonStr", SqlDbType.NVarChar,-1),
					new SqlParameter("@Type", SqlDbType.Int,4)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.AccountId;
                parameters[3].Value = model.ProductJsonStr;
                parameters[4].Value = model.Type;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                      return true;
                }
                return false;
            }catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
         /// <summary>
        /// 更新一条数据，根据条件
        /// </summary>
        public virtual bool Update(string setAttSql,string where)
        {
            // Passes a null transaction to the three-argument overload.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据，根据条件
        /// </summary>
        public virtual bool Update(string setAttSql,string where, SqlTransaction tran)
        {
            try{
                // Both fragments are inserted verbatim, for example setAttSql "Type = 2" and where
                // "Id = 5" give "UPDATE ShoppingCartShareRecord  SET Type = 2 WHERE Id = 5"; an
                // empty where leaves "WHERE " with nothing after it, the command fails and the
                // method returns false.
                string strsql = string.Format("UPDATE ShoppingCartShareRecord  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strsql) > 0)
                {
                      return true;
                }
                return false;
            }catch(Exception ex)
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
            try{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ShoppingCartShareRecord ");
                // Deletes by key; true when the row existed and was removed, false when no row had
                // that Id.
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                      return true;
                }
                return false;
            }catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
        /// 删除一条或多条数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }
		/// <summary>
        /// 删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ShoppingCartShareRecord ");
                // ids must be a comma-separated list such as "1,2,3", giving "where ID in
                // (1,2,3)"; an empty string gives "in ()", which fails and yields false, and the
                // result is true when any listed row was deleted.
                strSql.Append(" where ID in ("+ids+")  ");

                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                      return true;
                }
                return false;
            }catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }
		/// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ShoppingCartShareRecord ");
                // Unlike the other deletes this returns the affected-row count from
                // ExecuteSqlTran; an exception returns 0, which looks the same as matching
                // nothing.
                strSql.Append(string.Format(" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
            }catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

       
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ShoppingCartShareRecord GetModel(long Id)
        {
            
            try{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, AccountId, ProductJsonStr, Type, CreateTime  ");
                            strSql.Append("  from ShoppingCartShareRecord ");
                            strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

				// The model is created before the query but is returned only when a row comes
				// back.
				BraveRel.Model.ShoppingCartShareRecord model=new BraveRel.Model.ShoppingCartShareRecord();
                DataSet ds= Query(strSql.ToString(),parameters);
                // Id is the key, so at most one row is expected; an empty result returns null.
                if(ds.Tables[0].Rows.Count>0){
					
					// A database NULL read through ToString gives an empty string, so each guarded
					// column keeps the model's default when the stored value is NULL.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
                        model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
                        // The Guid is rebuilt from its string form rather than cast from the
                        // column value.
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["AccountId"].ToString()!="")
					{
                        model.AccountId = new Guid(ds.Tables[0].Rows[0]["AccountId"].ToString());
					}
					// ProductJsonStr has no guard, so a NULL column becomes an empty string
					// instead of null.
					model.ProductJsonStr=ds.Tables[0].Rows[0]["ProductJsonStr"].ToString();
					if(ds.Tables[0].Rows[0]["Type"].ToString()!="")
					{
                        model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
                        // The date goes through ToString and DateTime.Parse, a round trip that
                        // depends on the current culture's date format.
                        model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    

                    return model;
                }
                else
                {
                    return null;
                }
            }catch (Exception ex)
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
            
            try{
                StringBuilder strSql = new StringBuilder();
                // Returns every column; a null strWhere throws on Trim and the method returns
                // null.
                strSql.Append("select * ");
                strSql.Append(" FROM ShoppingCartShareRecord ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 查询数据，返回指定条数数据集
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // TOP is added only for a positive count, so 0 or a negative number returns all
                // matching rows.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" "+fileNames+" FROM  ShoppingCartShareRecord ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // orderBy is always appended, for example top 10, fileNames "Id,Type", strWhere ""
                // and orderBy "CreateTime desc" give "select  top 10 Id,Type FROM
                // ShoppingCartShareRecord  order by CreateTime desc"; an empty orderBy leaves a
                // bare "order by" and the call returns null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
         /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere,string orderBy,int pageSize, int pageIndex, out int Counts)
        {
            
            try{
                // Paging and the total count come from the inherited GetListByPager with all
                // columns; on an exception Counts is set to 0 because an out parameter must be
                // assigned before returning.
                return GetListByPager("ShoppingCartShareRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }

        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try{
                // Same as the overload above, but only the columns named in fldName are selected.
                return GetListByPager("ShoppingCartShareRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
