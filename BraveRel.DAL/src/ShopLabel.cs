/*
 * Maps the ShopLabel table to BraveRel.Model.ShopLabel objects. Each method builds one SQL
 * statement and hands it to the inherited BaseDal helpers Exists, ExecuteSqlTran, Query and
 * GetListByPager. Every write operation comes as a pair whose short overload forwards a null
 * transaction, so callers can put a write inside an existing SqlTransaction. Id lookups bind Id as
 * a BigInt parameter, while where, set, id-list, column and order arguments go into the SQL text
 * as given. The methods that build SQL catch exceptions, pass them to
 * ExceptionHandler.HandleException, and return false, 0 or null instead of throwing.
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
    /// ShopLabel DAL
    /// </summary>
    public class ShopLabel : BaseDal
    {
		#region 基础方法
        /// <summary>
        /// 构造
        /// </summary>
        public ShopLabel():base(null)
        { }

        /// <summary>
        /// 构造
        /// </summary>
        public ShopLabel(string dbname)
            : base(dbname)
        { }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="Id">实体ID</param>
        /// <returns>是否存在</returns>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts rows with the given Id and passes the optional transaction to the base Exists
            // together with the parameterised query. Any exception is reported as false, so false
            // covers both "no such row" and "query failed".
            try{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ShopLabel");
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
                strSql.Append("select count(1) from ShopLabel");
                // A blank or whitespace-only condition drops the where clause, so the count covers
                // the whole table. A null where throws on Trim inside the try, and the catch turns
                // that into false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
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
        public virtual bool Add(BraveRel.Model.ShopLabel model)
        {
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ShopLabel model, SqlTransaction tran)
        {
            try{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ShopLabel(");
                // Id is written from the model rather than generated here. The column list, the
                // placeholder list and the parameter array below share one order, and
                // parameters[i].Value must stay aligned with the i-th entry.
                strSql.Append("Id,ManufacturersId,Name,LabelColor,LabelOpacity,OrderIndex,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@Name,@LabelColor,@LabelOpacity,@OrderIndex,@Release");
                strSql.Append(") ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@LabelColor", SqlDbType.NVarChar,50),
					new SqlParameter("@LabelOpacity", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.LabelColor;
                parameters[4].Value = model.LabelOpacity;
                parameters[5].Value = model.OrderIndex;
                parameters[6].Value = model.Release;

                // The tran argument, null or not, goes straight to ExecuteSqlTran. The insert
                // counts as done only when the helper returns more than zero.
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
        public virtual bool Update(BraveRel.Model.ShopLabel model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShopLabel model, SqlTransaction tran)
        {
            try{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ShopLabel set ");
                                // Id is set to @Id while the where clause matches on the same @Id,
                                // so the key is rewritten with its own value. This method cannot
                                // change a row's Id, and a model whose Id has no row updates
                                // nothing and returns false.
                                strSql.Append(" Id = @Id , ");
                                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                                strSql.Append(" Name = @Name , ");
                                strSql.Append(" LabelColor = @LabelColor , ");
                                strSql.Append(" LabelOpacity = @LabelOpacity , ");
                                strSql.Append(" OrderIndex = @OrderIndex , ");
                                strSql.Append(" Release = @Release  ");
                            strSql.Append(" where ");
                                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@LabelColor", SqlDbType.NVarChar,50),
					new SqlParameter("@LabelOpacity", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.LabelColor;
                parameters[4].Value = model.LabelOpacity;
                parameters[5].Value = model.OrderIndex;
                parameters[6].Value = model.Release;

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
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据，根据条件
        /// </summary>
        public virtual bool Update(string setAttSql,string where, SqlTransaction tran)
        {
            try{
                // Both fragments are inserted as given. For setAttSql "Release=1" and where "Id=5"
                // the statement is "UPDATE ShopLabel  SET Release=1 WHERE Id=5". The where is not
                // optional here: an empty string leaves a bare WHERE, the statement fails and the
                // method returns false.
                string strsql = string.Format("UPDATE ShopLabel  SET {0} WHERE {1}", setAttSql, where);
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
                strSql.Append("delete from ShopLabel ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Returns false both when no row has that Id and when an exception was caught.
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
                strSql.Append("delete from ShopLabel ");
                // ids is placed inside the IN list as given, so it has to be a comma-separated
                // list of values. For example, "3,7,9" gives "where ID in (3,7,9)". The result is
                // true when at least one listed row was deleted, not only when all were.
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
            return DeleteByWhere(where, null);
        }
		/// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ShopLabel ");
                // Unlike Exists and GetList, there is no blank check, so where must hold a
                // condition.
                strSql.Append(string.Format(" where {0} ", where));
                // The count from ExecuteSqlTran is returned unchanged. A 0 means either nothing
                // matched or an exception was caught below.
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
        public virtual BraveRel.Model.ShopLabel GetModel(long Id)
        {
            
            try{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, Name, LabelColor, LabelOpacity, OrderIndex, Release  ");
                            strSql.Append("  from ShopLabel ");
                            strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

				BraveRel.Model.ShopLabel model=new BraveRel.Model.ShopLabel();
                // Only the first row of the first table is mapped, even if the query returns more.
                DataSet ds= Query(strSql.ToString(),parameters);
                if(ds.Tables[0].Rows.Count>0){
					
					// A DBNull column converts to an empty string through ToString, so each empty
					// check leaves the model's default value in place for a NULL column.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
                        model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					// The string columns are copied without a check, so a NULL here becomes an
					// empty string rather than null.
					model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
					model.LabelColor=ds.Tables[0].Rows[0]["LabelColor"].ToString();
					model.LabelOpacity=ds.Tables[0].Rows[0]["LabelOpacity"].ToString();
					if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
					{
                        model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
					// A bit value read through ToString gives "True" or "False". Lowering the text
					// makes "True" match, and "1" covers a numeric form. Any other non-empty text
					// sets false.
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
                    // No matching row yields null, the same as a caught exception, so callers
                    // cannot tell the two apart from the result.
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
                strSql.Append("select * ");
                strSql.Append(" FROM ShopLabel ");
                // strWhere must not be null: Trim would throw, and the catch returns null instead
                // of a table. Blank text returns every row.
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
                // A top of 0 or less means no row limit. With top 5, fileNames "Id,Name", strWhere
                // "Release=1" and orderBy "OrderIndex", the SQL becomes "select  top 5 Id,Name
                // FROM  ShopLabel  where Release=1 order by OrderIndex".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" "+fileNames+" FROM  ShopLabel ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order by clause is always appended, so orderBy must name at least one column
                // or the statement fails and null is returned.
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
                // Paging is left to the base GetListByPager with every column selected. pageSize
                // and pageIndex pass through unchanged, and Counts receives whatever that helper
                // reports.
                return GetListByPager("ShopLabel", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the catch sets Counts to 0
                // before returning null.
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
                // Same as the overload above, but with the caller's column list in place of "*".
                return GetListByPager("ShopLabel", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
