/*
 * Reads and writes rows of the ProductCategoryDiscount table and maps them to and from the
 * BraveRel.Model.ProductCategoryDiscount entity, with the statements themselves run by the
 * inherited BaseDal helpers Exists, ExecuteSqlTran, Query and GetListByPager. Most operations come
 * in pairs: a short overload passes a null transaction to a fuller overload, which builds the SQL
 * text and its parameters. Every method with a body catches any exception, hands it to
 * ExceptionHandler.HandleException and returns false, 0 or null instead of throwing, so callers
 * must check the result. Caller-supplied conditions, column lists and sort clauses are placed into
 * the SQL text as given.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Web;
using BraveRel.Comm;
using BraveRel.Model;
using Newtonsoft.Json;
namespace BraveRel.DAL
{
	/// <summary>
	/// Keeps no fields of its own, so every call builds a fresh command text and parameter array.
	/// The parameterless constructor uses BaseDal's default setup, and the string constructor
	/// passes a database name through to BaseDal.
	/// </summary>
	public class ProductCategoryDiscount : BaseDal
	{
        #region 构造函数
        /// <summary>
        /// 主构造函数
        /// </summary>
        public ProductCategoryDiscount() : base()
        {

        }
        /// <summary>
        /// 根据指定的数据库连接字符串，初始化SqlHelper类的新实例
        /// 一般用于多库
        /// </summary>
        public ProductCategoryDiscount(string dbname) : base(dbname)
        {

        }
        #endregion  构造函数
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录,根据主键
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The Id goes in as a typed BigInt parameter rather than as text, and the inherited
			// Exists(tran, sql, parameters) turns the count into a bool. Because the catch also
			// returns false, false can mean either that no row matched or that the query failed.
			try
			{
			     StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ProductCategoryDiscount");
				strSql.Append(" where ");
						strSql.Append(" Id = @Id  ");			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);

			}catch(Exception ex) {

			  ExceptionHandler.HandleException(ex);
			  return false;
			 }

		}
        /// <summary>
        /// 是否存在该记录，根据查询条件
        /// </summary>
        public virtual bool Exists(string where)
        {
            // A null where makes Trim throw, which the catch turns into false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ProductCategoryDiscount");
                // An empty or whitespace-only condition adds no filter, so the count covers the
                // whole table and the result is true whenever any row exists. For example,
                // "LevelId = 3" gives "select count(1) from ProductCategoryDiscount where LevelId
                // = 3".
                if (where.Trim() != "")
                {

                    strSql.Append(" where " + where);

                }
                // The condition is already inline, so no parameter array is passed.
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
        public virtual bool Add(BraveRel.Model.ProductCategoryDiscount model)
		{
		  // Passing null as the transaction selects the same insert path as the transactional
		  // overload.
		  return Add(model, null);

		}
        /// <summary>
        /// 增加一条数据，根据指定的事务
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductCategoryDiscount model, SqlTransaction tran)
        {
            try
            {
                // Id is part of the insert column list, so the caller must supply a key value; the
                // table does not generate it here.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProductCategoryDiscount(");
                strSql.Append("Id,ManufacturersId,LevelId,CategoryId,DiscountRatio,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@LevelId,@CategoryId,@DiscountRatio,@Release");
                strSql.Append(") ");
                // The array order must match the index assignments below, with 0 for Id through 5
                // for Release; adding a column means extending the SQL, this array and the
                // assignments together.
                SqlParameter[] parameters = {
                        new SqlParameter("@Id", SqlDbType.BigInt,8),
                        new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                        new SqlParameter("@LevelId", SqlDbType.BigInt,8),
                        new SqlParameter("@CategoryId", SqlDbType.BigInt,8),
                        new SqlParameter("@DiscountRatio", SqlDbType.Decimal,9),
                        new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.LevelId;
                parameters[3].Value = model.CategoryId;
                parameters[4].Value = model.DiscountRatio;
                parameters[5].Value = model.Release;


                
				
                                // Success means the count returned by ExecuteSqlTran is positive;
                                // a count of zero gives false.
                                if(ExecuteSqlTran(tran, strSql.ToString(), parameters)>0)
				    return true;
                else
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
        public virtual bool Update(BraveRel.Model.ProductCategoryDiscount model)
		{
		 return Update(model, null);
		}
        /// <summary>
        /// 更新一条数据,根据指定的事务
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductCategoryDiscount model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ProductCategoryDiscount set ");
                // Id is set from the same @Id that the where clause matches, so the key never
                // changes. Only the row whose Id equals model.Id is rewritten, and all five other
                // columns are overwritten with the entity's values. If no row has that Id, the
                // count is 0 and the method returns false.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" LevelId = @LevelId , ");
                strSql.Append(" CategoryId = @CategoryId , ");
                strSql.Append(" DiscountRatio = @DiscountRatio , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
						new SqlParameter("@Id", SqlDbType.BigInt,8),
						new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@LevelId", SqlDbType.BigInt,8),
						new SqlParameter("@CategoryId", SqlDbType.BigInt,8),
						new SqlParameter("@DiscountRatio", SqlDbType.Decimal,9),
						new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.LevelId;
                parameters[3].Value = model.CategoryId;
                parameters[4].Value = model.DiscountRatio;
                parameters[5].Value = model.Release;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                    return true;
                else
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
        /// 更新一条数据,根据指定的事务
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {

                // Both fragments are inserted verbatim. For example, setAttSql "Release = 1" and
                // where "CategoryId = 5" give "UPDATE ProductCategoryDiscount  SET Release = 1
                // WHERE CategoryId = 5". The method returns true if at least one row changed,
                // however many that is. Unlike GetList, there is no empty check here, so where
                // must be a real condition.
                string strSql = String.Format("UPDATE ProductCategoryDiscount  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                return false;
            }

        }


        /// <summary>
        /// 根据Id，删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
		{
		   return Delete(Id, null);
		}

        /// <summary>
        /// 根据Id，删除一条数据，根据指定的事务
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductCategoryDiscount ");
                // The key is bound as a parameter. A missing Id deletes nothing and so returns
                // false, not an error.
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                    return true;
                else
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
        /// 批量删除数据，根据指定的事务
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductCategoryDiscount ");
                // ids must be a comma-separated list of key values. For example, "3,7,9" gives
                // "where ID in (3,7,9)", and the method returns true when at least one of those
                // rows was removed.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                return false;
            }

        }

        /// <summary>
        /// 根据条件删除表记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除表记录，根据指定的事务
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductCategoryDiscount ");
                strSql.Append(String.Format(" where {0} ", where));
                // This returns the affected-row count itself rather than a bool, so callers can
                // see how many rows went. A failure also returns 0, which cannot be told apart
                // from "nothing matched".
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
        public virtual BraveRel.Model.ProductCategoryDiscount GetModel(long Id)
		{
			try
			{
			     StringBuilder strSql=new StringBuilder();
				 strSql.Append("select Id, ManufacturersId, LevelId, CategoryId, DiscountRatio, Release  ");
				strSql.Append("  from ProductCategoryDiscount ");
				strSql.Append(" where Id=@Id "); 
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;


				// The entity is created before the query but is returned only when a row comes
				// back. With no row, or on any exception, the result is null.
				BraveRel.Model.ProductCategoryDiscount model=new BraveRel.Model.ProductCategoryDiscount();
				DataSet ds=Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					                // Each column is read through its string form.
					                // DBNull.ToString() yields an empty string, so a NULL column
					                // is skipped and the property keeps its default value.
					                if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
                {
                    model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
                {
                    // The uniqueidentifier column is converted to a Guid by parsing its text form.
                    model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                }
                if(ds.Tables[0].Rows[0]["LevelId"].ToString()!="")
                {
                    model.LevelId=long.Parse(ds.Tables[0].Rows[0]["LevelId"].ToString());
                }
                if(ds.Tables[0].Rows[0]["CategoryId"].ToString()!="")
                {
                    model.CategoryId=long.Parse(ds.Tables[0].Rows[0]["CategoryId"].ToString());
                }
                if(ds.Tables[0].Rows[0]["DiscountRatio"].ToString()!="")
                {
                    model.DiscountRatio=decimal.Parse(ds.Tables[0].Rows[0]["DiscountRatio"].ToString());
                }
                if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
                {
                    // The column's text form is accepted as "1" or as "true" in any case. A bit
                    // column renders as "True" or "False", which ToLower normalizes; any other
                    // text sets false.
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
			}catch(Exception ex) {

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
			     StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
			    strSql.Append(" FROM ProductCategoryDiscount ");
				if(strWhere.Trim()!="")
				{
				    // An empty or whitespace filter returns every row of the table, and a null
				    // filter ends in the catch with null. Only the first table of the returned
				    // DataSet is used.
				    strSql.Append(" where " + strWhere);
				}
				return Query(strSql.ToString()).Tables[0];

			}catch(Exception ex) {

			  ExceptionHandler.HandleException(ex);
			 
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
			     StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// A top of 0 or less adds no TOP clause, so all matching rows come back.
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				// fileNames is the raw select list, such as "Id,DiscountRatio" or "*". With top 5,
				// an empty filter and orderBy "Id desc", the text is "select  top 5
				// Id,DiscountRatio FROM  ProductCategoryDiscount  order by Id desc".
				strSql.Append(" "+fileNames+" FROM  ProductCategoryDiscount ");
				if(strWhere.Trim()!="")
				{
				    strSql.Append(" where "+strWhere);
				}
				// The order by clause is always appended, so orderBy must hold a valid sort
				// expression even when no particular order is needed.
				strSql.Append(" order by " + orderBy);

				return Query(strSql.ToString()).Tables[0];
					
			}catch(Exception ex) {

			  ExceptionHandler.HandleException(ex);
			 
			  return null;
			 }
		}
		/// <summary>
        /// 分页获取数据列表
        /// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy,  int pageSize,int pageIndex,out int Counts)
        {
        try{
            // This selects all columns and leaves paging and the total count to the inherited
            // GetListByPager.
            return GetListByPager("ProductCategoryDiscount", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
		}
        catch (Exception ex)
        {
            ExceptionHandler.HandleException(ex);
            // An out parameter must be assigned on every return path, so the failure path reports
            // a total of zero alongside a null table.
            Counts = 0;
          return null;         }
        }
		/// <summary>
        /// 分页获取数据列表
        /// </summary>
		public virtual DataTable GetList(string fldName,string strWhere,string orderBy,int pageSize, int pageIndex,out int Counts)
        {
            try
            {
                // This is the same as the overload above except that the caller chooses the column
                // list.
                return GetListByPager("ProductCategoryDiscount", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
