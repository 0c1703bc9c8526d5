/*
 * Reads and writes rows of the ProductAgencyErrorGain table (columns Id, ManufacturersId,
 * ProductId and CreateTime) by building SQL text and handing it to the BaseDal helpers Exists,
 * ExecuteSqlTran, Query and GetListByPager. Each write comes as a pair of overloads: the short one
 * forwards a null transaction, and the long one takes a SqlTransaction so that several writes can
 * share it. Model values and the Id key are bound as typed parameters. The where, set, ids, field
 * and order-by arguments are joined into the statement text exactly as given. Every method catches
 * its own exceptions, passes them to Comm.ExceptionHandler.HandleException and returns false, 0 or
 * null instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProductAgencyErrorGain
	/// </summary>
	public class ProductAgencyErrorGain : BaseDal
	{
        /// <summary>
        /// The parameterless constructor calls the BaseDal constructor without a database name,
        /// while the second constructor forwards the caller's dbname.
        /// </summary>
        public ProductAgencyErrorGain() : base()
        { }
        public ProductAgencyErrorGain(string dbname) : base(dbname)
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public  virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The count query and the optional transaction are passed to the base Exists. A false
			// result can mean either that no row has this Id or that the query threw and the
			// exception was handled below.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ProductAgencyErrorGain");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)
				};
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
		public  virtual bool Exists(string where)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ProductAgencyErrorGain");
				// A blank or whitespace-only where counts the whole table. A null where throws on
				// Trim, is handled in the catch and gives false. The where text is a predicate
				// without the keyword, for example "ProductId = 12".
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				// This uses the base Exists overload that takes no transaction, so the count runs
				// outside any caller transaction.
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
		public virtual bool Add(BraveRel.Model.ProductAgencyErrorGain model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductAgencyErrorGain model, SqlTransaction tran)
		{
			try
			{

				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into ProductAgencyErrorGain(");
				// Id is written from the model rather than generated here, so the caller must
				// assign a unique Id before inserting. CreateTime is written only by this insert,
				// because the model Update leaves it out.
				strSql.Append("Id,ManufacturersId,ProductId,CreateTime");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@ProductId,@CreateTime");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.ProductId;
				parameters[3].Value = model.CreateTime;

				// The result is true once ExecuteSqlTran reports at least one affected row. A
				// duplicate Id or any other SQL error goes to the catch and returns false.
				if (ExecuteSqlTran(tran, strSql.ToString(),parameters)>0)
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
		public virtual bool Update(BraveRel.Model.ProductAgencyErrorGain model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductAgencyErrorGain model, SqlTransaction tran)
		{
			try
			{

				StringBuilder strSql=new StringBuilder();
				strSql.Append("update ProductAgencyErrorGain set ");
				
				// The row is found by Id, and ManufacturersId and ProductId are overwritten.
				// CreateTime is not in the SET list, so the time stored at insert is kept. If no
				// row has model.Id, zero rows change and the method returns false.
				strSql.Append(" Id = @Id , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" ProductId = @ProductId  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.ProductId;

				if (ExecuteSqlTran(tran, strSql.ToString(),parameters)>0)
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
        /// 更新一列数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一列数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // setAttSql is the body of the SET clause, for example "ProductId = 5,
                // ManufacturersId = NULL", and where is a predicate without the keyword. Both are
                // inserted verbatim. The WHERE keyword is always written, so where must not be
                // empty.
                string strSql = string.Format("UPDATE ProductAgencyErrorGain  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                return false;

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

				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from ProductAgencyErrorGain ");
				// At most the one row keyed by Id is removed. Deleting an Id that is not present
				// returns false rather than throwing.
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)
				};
				parameters[0].Value = Id;

				if (ExecuteSqlTran(tran, strSql.ToString(),parameters)>0)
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

				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from ProductAgencyErrorGain ");
				// ids is a comma-separated list of numeric Ids: "3,7,9" builds "where ID in
				// (3,7,9)". The result is true if any of them was deleted. An empty ids gives "in
				// ()", which the server rejects, so the catch returns false.
				strSql.Append(" where ID in ("+ids+")  ");
				if (ExecuteSqlTran(tran, strSql.ToString())>0)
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
        /// Unlike the bool-returning deletes, this returns the row count from ExecuteSqlTran, so a
        /// caller can see how many rows matched. The catch returns 0, so 0 covers both "nothing
        /// matched" and a handled error.
        /// </summary>
        public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere( where , null);
		}
        /// <summary>
        /// 根据条件查询删除表数据
        /// </summary>
        /// <param name="where">删除的查询条件</param>
        /// <param name="tran">处理事务</param>
        /// <returns>删除的行数</returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductAgencyErrorGain ");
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
		public virtual BraveRel.Model.ProductAgencyErrorGain GetModel(long Id)
		{
			
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, ManufacturersId, ProductId, CreateTime  ");
				strSql.Append("  from ProductAgencyErrorGain ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)
				};
				parameters[0].Value = Id;

				BraveRel.Model.ProductAgencyErrorGain model=new BraveRel.Model.ProductAgencyErrorGain();
				// The lookup runs through Query without a transaction, and only the first row of
				// the first table is read.
				DataSet ds=Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					// A NULL column becomes an empty string through DBNull.ToString. Each field is
					// therefore parsed only when the column holds a value, and otherwise keeps the
					// default of the freshly constructed model.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ProductId"].ToString()!="")
					{
						model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					return model;
				}
				else
				{
					// null means no row has this Id. The catch below also returns null, so a
					// caller cannot tell a missing row from a failed query.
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
				strSql.Append(" FROM ProductAgencyErrorGain ");
				// A blank strWhere selects every row. The result is the first table of the DataSet
				// returned by Query.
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
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// A top of 0 or less omits the TOP clause, so all matching rows are returned. For
				// example, top 10 with fileNames "Id, ProductId" builds "select  top 10 Id,
				// ProductId FROM  ProductAgencyErrorGain ".
				if(top>0)
				{
					strSql.Append(" top "+top.ToString());
				}
				strSql.Append(" "+fileNames+ " FROM  ProductAgencyErrorGain ");	
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// The order by clause is appended unconditionally, so orderBy must name at least
				// one column, such as "CreateTime desc".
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
		/// 获得查询分页数据
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Paging, the total count and ordering are delegated to the base GetListByPager
				// with all columns selected. The catch sets Counts to 0, so the out parameter is
				// assigned on every path.
				return GetListByPager("ProductAgencyErrorGain", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception ex)
			{
				Comm.ExceptionHandler.HandleException(ex);
				Counts = 0;
				return null;
			}
		}


        /// <summary>
        /// This works like the overload above, but fldName chooses the returned columns instead of
        /// "*".
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("ProductAgencyErrorGain", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
