/*
 * Reads and writes rows of the ProductPermission table, which links a ManufacturersId, CustomerId,
 * ProductId, AreaId, LevelId and Type under a Guid Id. Each method builds SQL text and hands it to
 * BaseDal helpers: Exists, ExecuteSqlTran, Query or GetListByPager. Methods that match on Id use
 * typed SqlParameters. The where, set, id-list, field and order-by overloads paste caller text
 * straight into the statement. Every method catches its own exceptions, passes them to
 * Comm.ExceptionHandler.HandleException and returns false, 0 or null, so a caller cannot tell an
 * error from "no matching row".
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProductPermissionDal
	/// </summary>    
	public class ProductPermissionDal:BaseDal
	{
	    /// <summary>
	    /// Passes a null database name to BaseDal.
	    /// </summary>
	    public  ProductPermissionDal() : base(null)
        {
        }
        /// <summary>
        /// dbname is handed unchanged to BaseDal, which holds the connection details every method
        /// here uses.
        /// </summary>
        public  ProductPermissionDal(string dbname):base(dbname)
        {
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id)
		{

		    try
		    {
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("select count(1) from ProductPermission");
		        strSql.Append(" where ");
		        strSql.Append(" Id = @Id  ");
		        // The 16 given with UniqueIdentifier is the byte size of a Guid; bigint parameters
		        // use 8 and int uses 4.
		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
		        parameters[0].Value = Id;

		        // Goes to the BaseDal Exists(sql, parameters) overload rather than recursing,
		        // because the argument types differ from both overloads in this class.
		        return Exists(strSql.ToString(),parameters);
		    }

		    catch (Exception ex)
		    {
                // A false here does not mean the row is absent, only that the check failed.
                Comm.ExceptionHandler.HandleException(ex);
                return false;
		    }
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string  @where)
		{
		    try
		    {
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("select count(1) from ProductPermission");
		        // An all-blank where counts the whole table. A null where throws on Trim, is
		        // caught, and gives false.
		        if (@where.Trim() != "")
		        {
		            strSql.Append(" where " + @where);
		        }
		        return Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.ProductPermission model)
		{
		    // The overloads without a transaction pass a null tran to the full overload. The same
		    // pattern is used for Update, Delete and DeleteList.
		    return Add(model, null);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductPermission model, SqlTransaction tran)
		{

		    try
		    {
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("insert into ProductPermission(");
		        // All seven columns are inserted. Id comes from the model, so the caller must set
		        // it before calling Add.
		        strSql.Append("Id,ManufacturersId,ProductId,CustomerId,AreaId,LevelId,Type");
		        strSql.Append(") values (");
		        strSql.Append("@Id,@ManufacturersId,@ProductId,@CustomerId,@AreaId,@LevelId,@Type");
		        strSql.Append(") ");
		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AreaId", SqlDbType.BigInt,8),
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4)};
		        // The array positions must keep matching the order of the SqlParameter
		        // declarations above. Reordering one list without the other binds values to the
		        // wrong names.
		        parameters[0].Value = model.Id;
		        parameters[1].Value = model.ManufacturersId;
		        parameters[2].Value = model.ProductId;
		        parameters[3].Value = model.CustomerId;
		        parameters[4].Value = model.AreaId;
		        parameters[5].Value = model.LevelId;
		        parameters[6].Value = model.Type;

		        int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
		        // True only when the insert affected at least one row. A failed insert, such as a
		        // duplicate Id, is caught below and also returns false.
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
		public virtual bool Update(BraveRel.Model.ProductPermission model)
		{
		    return Update(model, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductPermission model, SqlTransaction tran)
		{

		    try
		    {
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("update ProductPermission set ");
		        // Id is set to the same @Id that the where clause matches on, so the row keeps its
		        // Id and every other column is overwritten from the model.
		        strSql.Append(" Id = @Id , ");
		        strSql.Append(" ManufacturersId = @ManufacturersId , ");
		        strSql.Append(" ProductId = @ProductId , ");
		        strSql.Append(" CustomerId = @CustomerId , ");
		        strSql.Append(" AreaId = @AreaId , ");
		        strSql.Append(" LevelId = @LevelId , ");
		        strSql.Append(" Type = @Type  ");
		        strSql.Append(" where ");
		        strSql.Append(" Id = @Id  ");
		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AreaId", SqlDbType.BigInt,8),
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4)};
		        parameters[0].Value = model.Id;
		        parameters[1].Value = model.ManufacturersId;
		        parameters[2].Value = model.ProductId;
		        parameters[3].Value = model.CustomerId;
		        parameters[4].Value = model.AreaId;
		        parameters[5].Value = model.LevelId;
		        parameters[6].Value = model.Type;

		        // Any model field left at its default is written as that default, not skipped.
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
		public virtual bool Update(string setAttSql, string @where)
		{
		    // setAttSql and where are inserted verbatim into the statement.
		    return Update(setAttSql, @where, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string @where, SqlTransaction tran)
		{

		    try
		    {
		        // Example: setAttSql "Type = 2" and where "LevelId = 5" give "UPDATE
		        // ProductPermission  SET Type = 2 WHERE LevelId = 5". An empty where leaves "WHERE
		        // " with nothing after it, the execution throws, and false is returned.
		        string sqlStr = string.Format("UPDATE ProductPermission  SET {0} WHERE {1}", setAttSql, @where);

		        int rows = ExecuteSqlTran(tran, sqlStr);
		        // True when at least one row matched, so one call may update many rows.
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
		public virtual bool Delete(Guid Id)
		{
		    return Delete(Id, null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id, SqlTransaction tran)
		{

		    try
		    {
		        StringBuilder strSql = new StringBuilder();
		        strSql.Append("delete from ProductPermission ");
		        strSql.Append(" where Id=@Id ");
		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
		        parameters[0].Value = Id;

		        // Returns true only when a row with this Id existed and was removed.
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
		    // ids is pasted inside IN ( ), so it must already be SQL literal text. Since Id is a
		    // uniqueidentifier, that means each Guid in single quotes, separated by commas.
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
		        strSql.Append("delete from ProductPermission ");
		        strSql.Append(" where ID in (" + ids + ")  ");
		        int rows = ExecuteSqlTran(tran, strSql.ToString());
		        // True if at least one of the listed rows was deleted, even when others were not
		        // found.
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
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike the other delete methods, this returns the affected row count rather than a
            // bool.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                strSql.Append("delete from ProductPermission ");
                // The formatted text is itself used as a format string by the outer string.Format.
                // A where containing { or } therefore throws FormatException, which is caught, and
                // 0 is returned.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // An empty where leaves a bare " where ", the statement fails, and the catch
                // returns 0.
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
		public virtual BraveRel.Model.ProductPermission GetModel(Guid Id)
		{

		    try
		    {
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("select Id, ManufacturersId, ProductId, CustomerId, AreaId, LevelId, Type  ");
		        strSql.Append("  from ProductPermission ");
		        strSql.Append(" where Id=@Id ");
		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
		        parameters[0].Value = Id;

		        // The model is created before the query runs, but it is returned only when a row
		        // is found.
		        Model.ProductPermission model=new Model.ProductPermission();
		        DataSet ds = Query(strSql.ToString(),parameters);
		        // Only the first row is read. Id is matched by equality, so at most one row is
		        // expected.
		        if(ds.Tables[0].Rows.Count>0)
		        {
		                            // A database NULL converts to an empty string, so each empty
		                            // column is skipped and its model property keeps its default
		                            // value.
		                            if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
		            {
                        // Each value is round-tripped through its string form and parsed back to
                        // the property type.
                        model.Id= Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
		            }
		            if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
		            {
                        model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
		            }
		            if(ds.Tables[0].Rows[0]["ProductId"].ToString()!="")
		            {
                        model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
		            }
		            if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
		            {
                        model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
		            }
		            if(ds.Tables[0].Rows[0]["AreaId"].ToString()!="")
		            {
                        model.AreaId=long.Parse(ds.Tables[0].Rows[0]["AreaId"].ToString());
		            }
		            if(ds.Tables[0].Rows[0]["LevelId"].ToString()!="")
		            {
                        model.LevelId=long.Parse(ds.Tables[0].Rows[0]["LevelId"].ToString());
		            }
		            if(ds.Tables[0].Rows[0]["Type"].ToString()!="")
		            {
                        model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
		            }
		                    
		                    
		        return model;
		        }
		        else
		        {
		            // No matching row and a caught error both return null.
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
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{

		    try
		    {
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("select * ");
		        strSql.Append(" FROM ProductPermission ");
		        // An all-blank strWhere returns the whole table with all columns.
		        if(strWhere.Trim()!="")
		        {
		            strSql.Append(" where "+strWhere);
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
		/// 获得前面行数据列表
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
		{

		    try
		    {
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("select ");
				// A top of zero or less omits the TOP clause, so all matching rows are returned.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
		       	// fileNames is the column list as raw SQL text, for example "Id, Type". It must
		       	// not be empty.
		       	strSql.Append(" "+fileNames+" FROM  ProductPermission ");
		        if(strWhere.Trim()!="")
		        {
		            strSql.Append(" where "+strWhere);
		        }
		        // The order-by clause is always appended. Example: top 10, fileNames "Id,Type",
		        // strWhere "Type=1" and orderBy "Id" give "select  top 10 Id,Type FROM
		        // ProductPermission  where Type=1 order by Id". An empty orderBy fails and returns
		        // null.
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
		/// 获取所有数据
		/// </summary>
		/// <param name="strWhere"></param>
		/// <param name="orderBy"></param>
		/// <param name="pageSize"></param>
		/// <param name="pageIndex"></param>
		/// <returns></returns>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
		    try
		    {
		        // Paging and the total Counts are worked out by BaseDal's GetListByPager for this
		        // table, selecting every column.
		        return GetListByPager("ProductPermission", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
		    }
		    catch (Exception ex)
		    {
		        Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the error path sets Counts
                // to 0 alongside the null table.
                Counts = 0;
                return null;
		    }
		}

        /// <summary>
        /// 获取所有数据的指定字段
        /// </summary>
        /// <param name="fldName">字段名</param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, except the selected columns come from fldName
                // instead of "*".
                return GetListByPager("ProductPermission", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
