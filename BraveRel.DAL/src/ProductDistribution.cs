/*
 * Reads and writes rows of the ProductDistribution table, which ties a ProductId to manufacturer
 * and customer GUIDs and a Release flag. Every method first builds its SQL text and then runs it
 * through NewBaseDal, which constructs a fresh BaseDal from the name SupplyDB instead of using the
 * inherited instance. Single-row operations bind typed SqlParameters keyed on the bigint Id, while
 * where, ids, field-list and order arguments are appended to the SQL as raw text. Each method
 * catches every exception, hands it to ExceptionHandler.HandleException and returns false, 0 or
 * null, so a caller cannot tell a failure from an empty result.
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
    /// 数据访问类:ProductDistribution
    /// </summary>
    public class ProductDistribution : BaseDal
    {
        /// <summary>
        /// 初始化供应商数据库链接
        /// </summary>
        public BaseDal NewBaseDal
        {
            // Every read of this property constructs a new BaseDal and caches none. Each method
            // below reads it exactly once per call.
            get
            {
                return new BaseDal("SupplyDB");
            }
        }

        #region  框架自动生成代码

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
        	try{
				StringBuilder strSql=new StringBuilder();
				// Counts the rows carrying this Id. Turning that count into a bool is left to
				// BaseDal.Exists, which also receives the optional transaction.
				strSql.Append("select count(1) from ProductDistribution");
				strSql.Append(" where ");
                   				strSql.Append(" Id = @Id  ");
                  				SqlParameter[] param ={
					new SqlParameter("@Id", SqlDbType.BigInt,8)
			};
						param[0].Value = Id;

				return NewBaseDal.Exists(tran, strSql.ToString(),param);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				// A false result therefore covers a failed query as well as a missing row.
				return false;
			}
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
        	try{
            	StringBuilder strSql=new StringBuilder();           	
				strSql.Append("select count(1) from ProductDistribution");
				// A null where throws on Trim, which lands in the catch and yields false. A blank
				// or whitespace where drops the clause, so the count then covers the whole table.
				if (where.Trim() != "")
				{
				    strSql.Append(" where " + where);
				}
				return NewBaseDal.Exists(strSql.ToString());
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductDistribution model)
        {
            // Delegates with a null transaction. How ExecuteSqlTran runs without one is decided
            // inside BaseDal.
            return Add(model,null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductDistribution model,SqlTransaction tran)
        {
        	try{
				StringBuilder strSql=new StringBuilder();
            	strSql.Append("insert into ProductDistribution(");			
            	strSql.Append("Id,ManufacturersId,ProductId,CustomerId,Release");
            	strSql.Append(") values (");
            	strSql.Append("@Id,@ManufacturersId,@ProductId,@CustomerId,@Release");
            	strSql.Append(") ");            
			// The array order fixes the indexes used below: 0 Id, 1 ManufacturersId, 2 ProductId,
			// 3 CustomerId, 4 Release. Adding a column means changing the column list, the value
			// list, this array and the assignments together.
			SqlParameter[] param ={
			 new SqlParameter("@Id", SqlDbType.BigInt,8),
			 new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
			 new SqlParameter("@ProductId", SqlDbType.BigInt,8),
			 new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
			 new SqlParameter("@Release", SqlDbType.Bit,1)};
			// The Id comes from the caller and is not generated here, so the model must already
			// carry its key before the insert.
			param[0].Value = model.Id;
			param[1].Value = model.ManufacturersId;
			param[2].Value = model.ProductId;
			param[3].Value = model.CustomerId;
			param[4].Value = model.Release;

			int rows=NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),param);
			// True only when the insert reports at least one affected row.
			if (rows > 0)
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
				return false;;
			}
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductDistribution model)
        {
            return Update(model,null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductDistribution model,SqlTransaction tran)
        {
        	try{
				StringBuilder strSql=new StringBuilder();
            	strSql.Append("update ProductDistribution set ");
                           	// Id is set to @Id while the row is also located by @Id, so this
                           	// overload never changes a row's key. Every other column is
                           	// overwritten from the model, including any left at its default.
                           	strSql.Append(" Id = @Id , ");                                    	strSql.Append(" ManufacturersId = @ManufacturersId , ");                                    	strSql.Append(" ProductId = @ProductId , ");                                    	strSql.Append(" CustomerId = @CustomerId , ");                                    	strSql.Append(" Release = @Release  ");            	            	strSql.Append(" where ");
                  				strSql.Append(" Id = @Id  ");
                  				SqlParameter[] param ={
			 new SqlParameter("@Id", SqlDbType.BigInt,8),
			 new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
			 new SqlParameter("@ProductId", SqlDbType.BigInt,8),
			 new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
			 new SqlParameter("@Release", SqlDbType.Bit,1)};
						param[0].Value = model.Id;
			param[1].Value = model.ManufacturersId;
			param[2].Value = model.ProductId;
			param[3].Value = model.CustomerId;
			param[4].Value = model.Release;

			int rows=NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),param);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				// False both when no row has model.Id and when the statement fails.
				return false;
			}
            }
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
        }

        /// <summary>
        /// 按照where做为条件进行更新操作
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where,null);
        }

        /// <summary>
        /// 按照where做为条件进行更新操作
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try{
                // Both fragments are inserted verbatim. For example, setAttSql "Release = 1" with
                // where "ProductId = 5" gives UPDATE ProductDistribution SET Release = 1 WHERE
                // ProductId = 5. An empty where leaves a bare WHERE, the statement fails, and the
                // catch returns false.
                string sql = string.Format(@"UPDATE ProductDistribution  SET {0} WHERE {1}", setAttSql, where);
				int rows=NewBaseDal.ExecuteSqlTran(tran,sql);
				if (rows > 0)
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
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return Delete(Id,null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
        	try{
				StringBuilder strSql=new StringBuilder();
				// Deletes at most the rows matching the given Id. The result is false when none
				// matched.
				strSql.Append("delete from ProductDistribution ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] param ={
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				param[0].Value = Id;


				int rows=NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),param);
				if (rows > 0)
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
				return false;;
			}
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids,null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids ,SqlTransaction tran)
        {
        	try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from ProductDistribution ");
				// ids is a comma-separated list placed inside the parentheses, so "3,7,9" gives
				// where ID in (3,7,9). An empty string produces in (), which fails and returns
				// false through the catch. True means at least one row was removed, not that every
				// listed id existed.
				strSql.Append(" where ID in ("+ids+")  ");
            	int rows=NewBaseDal.ExecuteSqlTran(tran,strSql.ToString());
				if (rows > 0)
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
        /// <summary>
        /// 根据where表达式删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where,null);
        }
        /// <summary>
        /// 根据where表达式删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
        	try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from ProductDistribution ");
				// The inner Format builds " where X ", and the outer Format then parses that
				// result again as a format string. A where containing braces is therefore read as
				// format items, and a mismatched brace throws FormatException, which the catch
				// turns into 0.
				strSql.Append(string.Format(string.Format(" where {0} ", where)));


				// Returns the affected row count, so 0 can mean no match or a caught failure.
				return NewBaseDal.ExecuteSqlTran(tran,strSql.ToString());				
            }
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return 0;;
			}
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ProductDistribution GetModel(long Id)
        {
        	try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, ManufacturersId, ProductId, CustomerId, Release  ");			
				strSql.Append("  from ProductDistribution ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] param ={
					new SqlParameter("@Id", SqlDbType.BigInt,8)
			};
			param[0].Value = Id;


				BraveRel.Model.ProductDistribution model=new BraveRel.Model.ProductDistribution();
				DataSet ds=NewBaseDal.Query(strSql.ToString(),param);
				// Only the first returned row is mapped, and any further rows are ignored.
				if(ds.Tables[0].Rows.Count>0)
				{
					 																										// A DBNull value gives an empty string from
					 																										// ToString, so a NULL column is skipped and the
					 																										// model keeps its default value for that property.
					 																										if(ds.Tables[0].Rows[0]["Id"].ToString() != "")
                				{
					model.Id= long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                				{
					model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                				{
					model.ProductId= long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                				{
					model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
                				{
					// A bit column arrives as a bool whose text is True or False, matched here
					// after ToLower. A text value of 1 is also read as true, and anything else
					// non-empty becomes false.
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
					model.Release= true;
					}
					else
					{
						 model.Release= false;
					}
				}
																		return model;
				}
				else
				{
					// Null is returned when no row matches, and the catch below also returns null
					// when the query fails.
					return null;
				}
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return null ;
			}
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
        	try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM ProductDistribution ");
				// A null strWhere throws on Trim and the method returns null. A blank one returns
				// every row with all columns.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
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
        	try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// For example, top 10, fileNames "Id,ProductId", strWhere "Release=1" and orderBy
				// "Id desc" give select top 10 Id,ProductId FROM ProductDistribution where
				// Release=1 order by Id desc. A top of 0 or less omits the TOP clause entirely.
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				strSql.Append(" "+fileNames+" FROM  ProductDistribution ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// The order by clause is always appended, so an empty orderBy leaves a dangling
				// order by, the query fails, and the method returns null.
				strSql.Append(" order by "+orderBy);
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return null;;
			}
		}
        #endregion

        #region  自定义扩展方法

        /// <summary>
        /// 列表获取
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {

                // Paging is handled entirely by GetListByPager on the SupplyDB instance, with all
                // columns selected. Counts receives whatever total that call reports.
                return NewBaseDal.GetListByPager("ProductDistribution", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter, so it must be assigned on this path too. Zero here
                // accompanies the null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 列表获取
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {

                // fldName is passed as the column list in place of "*". The other arguments go to
                // the pager unchanged.
                return NewBaseDal.GetListByPager("ProductDistribution", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
