/*
 * Reads and writes rows of the ProductLabelData table on top of BaseDal, whose Exists,
 * ExecuteSqlTran, Query and GetListByPager helpers run the SQL built here. Each write method has a
 * short overload that passes a null transaction to a longer one taking a SqlTransaction, so
 * callers can group several writes in one transaction. Queries keyed by Id bind the Id as a
 * SqlParameter, while where, set, order and field-list arguments are placed into the SQL text as
 * given, so callers must pass valid SQL fragments. Each method that builds SQL catches exceptions,
 * hands them to Comm.ExceptionHandler.HandleException, and returns false, 0 or null instead of
 * throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProductLabelData
	/// </summary>
	public class ProductLabelData:BaseDal
	{
	    /// <summary>
	    /// The parameterless constructor passes null as the database name to BaseDal; the other
	    /// passes the caller's name through unchanged.
	    /// </summary>
	    public  ProductLabelData() : base(null)
        {
        }
        public  ProductLabelData(string dbname):base(dbname)
        {
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{

		    // Counts rows whose Id matches and lets the base Exists decide the answer, running
		    // inside tran when one is given. A false result can mean either that no such row
		    // exists or that an error was handled in the catch below.
		    try
		    {
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("select count(1) from ProductLabelData");
		        strSql.Append(" where ");
		        strSql.Append(" Id = @Id  ");
		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
		        parameters[0].Value = Id;

		        return Exists(tran, strSql.ToString(),parameters);
		    }

		    catch (Exception ex)
		    {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
		    }
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string  @where)
		{
		    // The where text is appended after " where " exactly as passed; blank or
		    // whitespace-only text drops the clause, so the count covers the whole table. A null
		    // argument makes Trim throw, which the catch turns into false.
		    try
		    {
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("select count(1) from ProductLabelData");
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
		public virtual bool Add(BraveRel.Model.ProductLabelData model)
		{
		    return Add(model, null);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductLabelData model, SqlTransaction tran)
		{

		    // Every column is inserted, Id included, so the caller must set model.Id before
		    // calling; no key is generated or read back here.
		    try
		    {
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("insert into ProductLabelData(");
		        // The column list, the value placeholders and the parameters array share one
		        // order, and the Value assignments below go by array index, so adding a column
		        // means changing all four in step.
		        strSql.Append("Id,ManufacturersId,Name,OrderIndex,Release,CustomerId,IsAgency");
		        strSql.Append(") values (");
		        strSql.Append("@Id,@ManufacturersId,@Name,@OrderIndex,@Release,@CustomerId,@IsAgency");
		        strSql.Append(") ");
		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@IsAgency", SqlDbType.Bit)};
		        parameters[0].Value = model.Id;
		        parameters[1].Value = model.ManufacturersId;
		        parameters[2].Value = model.Name;
		        parameters[3].Value = model.OrderIndex;
		        parameters[4].Value = model.Release;
		        parameters[5].Value = model.CustomerId;
		        parameters[6].Value = model.IsAgency;

		        // True only when at least one row was written; an exception during the insert also
		        // ends in false through the catch.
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
		public virtual bool Update(BraveRel.Model.ProductLabelData model)
		{
		    return Update(model, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductLabelData model, SqlTransaction tran)
		{

		    // The row is found by model.Id, and Id is also assigned to itself in the SET list, so
		    // this overload cannot change a row's key; a model whose Id matches no row updates
		    // nothing and returns false.
		    try
		    {
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("update ProductLabelData set ");
		        strSql.Append(" Id = @Id , ");
		        strSql.Append(" ManufacturersId = @ManufacturersId , ");
		        strSql.Append(" Name = @Name , ");
		        strSql.Append(" OrderIndex = @OrderIndex , ");
		        strSql.Append(" Release = @Release,  ");
		        strSql.Append(" CustomerId = @CustomerId,  ");
		        strSql.Append(" IsAgency = @IsAgency ");
		        strSql.Append(" where ");
		        strSql.Append(" Id = @Id  ");
		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@IsAgency", SqlDbType.Bit)};
		        parameters[0].Value = model.Id;
		        parameters[1].Value = model.ManufacturersId;
		        parameters[2].Value = model.Name;
		        parameters[3].Value = model.OrderIndex;
		        parameters[4].Value = model.Release;
		        parameters[5].Value = model.CustomerId;
		        parameters[6].Value = model.IsAgency;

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
		    return Update(setAttSql, @where, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string @where, SqlTransaction tran)
		{

		    try
		    {
		        // Both fragments go into the statement unchanged: setAttSql "Name = N'Box'" with
		        // where "Id = 5" gives "UPDATE ProductLabelData  SET Name = N'Box' WHERE Id = 5".
		        // WHERE is always written, so where must hold a condition. Returns true when any
		        // row changed.
		        string sqlStr = string.Format("UPDATE ProductLabelData  SET {0} WHERE {1}", setAttSql, @where);

		        int rows = ExecuteSqlTran(tran, sqlStr);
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
		        strSql.Append("delete from ProductLabelData ");
		        strSql.Append(" where Id=@Id ");
		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
		        parameters[0].Value = Id;

		        // False when no row had that Id as well as when an error was handled.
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
		        strSql.Append("delete from ProductLabelData ");
		        // ids is a comma-separated list placed inside IN (...): "3,7,9" yields "where ID
		        // in (3,7,9)". Returns true if at least one listed row was deleted, not only when
		        // all were.
		        strSql.Append(" where ID in (" + ids + ")  ");
		        int rows = ExecuteSqlTran(tran, strSql.ToString());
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
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Unlike the boolean deletes, this returns the affected row count; 0 comes back both
            // when nothing matched and when an exception was handled. The where text is always
            // added after " where ", so it may not be empty.
            try
            {
                StringBuilder strSql = new StringBuilder();

                strSql.Append("delete from ProductLabelData ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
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
		public virtual BraveRel.Model.ProductLabelData GetModel(long Id)
		{

		    try
		    {
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("select Id, ManufacturersId, Name, OrderIndex, Release ,CustomerId,IsAgency ");
		        strSql.Append("  from ProductLabelData ");
		        strSql.Append(" where Id=@Id ");
		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
		        parameters[0].Value = Id;

		        // The model is created before the query but returned only when a row is found; no
		        // row gives null, as does any exception, including a failed parse below.
		        Model.ProductLabelData model=new Model.ProductLabelData();
		        DataSet ds = Query(strSql.ToString(),parameters);
		        if(ds.Tables[0].Rows.Count>0)
		        {
		                            // Each column is read through ToString, where a database NULL
		                            // gives "" and the field keeps the model's default; non-empty
		                            // text is parsed to the field's type.
		                            if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
		            {
                        model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
		            }
		            if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
		            {
                        model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
		            }
					model.Name= ds.Tables[0].Rows[0]["Name"].ToString();
		            if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
		            {
                        model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
		            }
		            if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
		            {
		                // Release becomes true for "1" or for "true" in any letter case, and false
		                // for any other non-empty text.
		                if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
		                {
		                    model.Release=true;
		                }
		                else
		                {
		                    model.Release=false;
		                }
		            }
		            // CustomerId and IsAgency are read only when the result table has those
		            // columns; otherwise those fields keep their defaults.
		            if(ds.Tables[0].Columns.Contains("CustomerId"))
		            {
		                if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="") 
		                {
                            model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
		                }
		            }
		            if(ds.Tables[0].Columns.Contains("IsAgency"))
		            {
		                if(ds.Tables[0].Rows[0]["IsAgency"].ToString()!="")
		                {
		                    // bool.Parse accepts only "True" or "False" in any letter case and
		                    // throws on other text, which sends the method to the catch and a null
		                    // result.
		                    model.IsAgency=bool.Parse(ds.Tables[0].Rows[0]["IsAgency"].ToString());
		                }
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
		        // Selects every column; strWhere follows the same rule as Exists(string): blank
		        // means no filter, and null ends in the catch with a null table.
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("select * ");
		        strSql.Append(" FROM ProductLabelData ");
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
				// TOP is added only for a positive top, so 0 or a negative value returns all
				// matching rows. Example: top 5, fileNames "Id,Name", strWhere "" and orderBy
				// "OrderIndex" give "select  top 5 Id,Name FROM  ProductLabelData  order by
				// OrderIndex".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
		       	strSql.Append(" "+fileNames+" FROM  ProductLabelData ");
		        if(strWhere.Trim()!="")
		        {
		            strSql.Append(" where "+strWhere);
		        }
		        // ORDER BY is always written, so orderBy must name at least one column.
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
		        // Paging and the total count come from BaseDal's GetListByPager with this table
		        // name and all columns; pageSize and pageIndex are passed through unchanged.
		        return GetListByPager("ProductLabelData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
		    }
		    catch (Exception ex)
		    {
		        Comm.ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned on every path, so a failure reports zero rows
                // along with a null table.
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
                // Works like the previous overload, with fldName choosing the columns instead of
                // "*".
                return GetListByPager("ProductLabelData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
