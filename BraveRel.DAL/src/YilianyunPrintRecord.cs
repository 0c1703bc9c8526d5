/*
 * Reads and writes rows of the YilianyunPrintRecord table, each tying an Id to an order id and
 * number, a Guid reference, printed content and a creation time. Unlike the authorization DAL,
 * every statement runs through the inherited BaseDal methods on this same instance, so the
 * database name given to the constructor decides where they go. Id-based methods use typed
 * SqlParameters, while the where, set, id-list, column and order-by overloads splice caller text
 * into the SQL. Each error goes to ExceptionHandler.HandleException and is replaced by false, 0 or
 * null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:YilianyunPrintRecord
	/// </summary>
	public class YilianyunPrintRecord:BaseDal
	{   
		/// <summary>
		/// Hands null to BaseDal as the database name; the overload below passes a caller-chosen
		/// name instead.
		/// </summary>
		public YilianyunPrintRecord()
          : base(null)
        { }
        public YilianyunPrintRecord(string dbname)
            : base(dbname)
        { }


		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
			{
			// Counts rows with this Id through the inherited Exists, passing the optional
			// transaction unchanged.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from YilianyunPrintRecord");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // An error is reported and then treated the same as not found.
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from YilianyunPrintRecord");
			// A null where throws and yields false; a blank one counts the whole table; any other
			// text follows where verbatim.
			if (where.Trim() != "")
			{
				strSql.Append(" where "+where);
			}
			return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.YilianyunPrintRecord model)
		{
			// Forwards a null transaction to the overload below.
			return Add(model, null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.YilianyunPrintRecord model, SqlTransaction tran)
		{
			try
			{
			// Id is named in the insert, so the caller must set it on the model.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into YilianyunPrintRecord(");
			strSql.Append("Id,OrderId,OrderNo,QuarazoDataId,PrintConent,CreateTime");
			strSql.Append(") values (");
			strSql.Append("@Id,@OrderId,@OrderNo,@QuarazoDataId,@PrintConent,@CreateTime");
			strSql.Append(") ");
			// PrintConent has size -1, which ADO.NET uses for nvarchar(max); QuarazoDataId goes in
			// as a UniqueIdentifier from the model's Guid.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar,50),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PrintConent", SqlDbType.NVarChar,-1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.OrderId;
			parameters[2].Value = model.OrderNo;
			parameters[3].Value = model.QuarazoDataId;
			parameters[4].Value = model.PrintConent;
			parameters[5].Value = model.CreateTime;
			// True only when ExecuteSqlTran reports a positive count.
			if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.YilianyunPrintRecord model)
		{
			return Update(model, null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.YilianyunPrintRecord model, SqlTransaction tran)
		{
			try
			{
			// CreateTime is absent from the SET list and parameters, so an update keeps the
			// creation time written by Add; Id is set to its own value and also selects the row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update YilianyunPrintRecord set ");
			strSql.Append(" Id = @Id , ");
			strSql.Append(" OrderId = @OrderId , ");
			strSql.Append(" OrderNo = @OrderNo , ");
			strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
			strSql.Append(" PrintConent = @PrintConent  ");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar,50),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PrintConent", SqlDbType.NVarChar,-1)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.OrderId;
			parameters[2].Value = model.OrderNo;
			parameters[3].Value = model.QuarazoDataId;
			parameters[4].Value = model.PrintConent;
			// False means no row had model.Id or the statement failed.
			if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
				// Both fragments enter the SQL verbatim, e.g. setAttSql "OrderNo = 'A1'" with
				// where "OrderId = 8"; an empty where leaves a bare WHERE and the call returns
				// false. The two-argument ExecuteSqlTran is used since there are no parameters.
				string strSql = string.Format("UPDATE YilianyunPrintRecord  SET {0} WHERE {1}", setAttSql, where);
				if (ExecuteSqlTran(tran, strSql) > 0)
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
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
			strSql.Append("delete from YilianyunPrintRecord ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// Deletes the row with this Id and returns false if none matched.
			if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
				strSql.Append("delete from YilianyunPrintRecord ");
				// ids must be a comma-separated list of numbers, e.g. "4,5" gives "where ID in
				// (4,5)"; true once at least one listed row is deleted.
				strSql.Append(" where ID in ("+ids+")  ");
				if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}

/// <summary>
		/// 根据条件来删除一条或多条数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where, null);
		}

		/// <summary>
		/// 根据条件来删除一条或多条数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from YilianyunPrintRecord ");
				// The condition follows where as given, and the row count is returned; 0 covers
				// both no match and a caught error.
				strSql.Append(string.Format(" where {0} ", where));
				return ExecuteSqlTran(tran, strSql.ToString());
			}
			catch (Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return 0;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.YilianyunPrintRecord GetModel(long Id)
		{
			
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, OrderId, OrderNo, QuarazoDataId, PrintConent, CreateTime  ");
			strSql.Append("  from YilianyunPrintRecord ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			BraveRel.Model.YilianyunPrintRecord model=new BraveRel.Model.YilianyunPrintRecord();
			DataSet ds=Query(strSql.ToString(),parameters);
			// Only the first returned row is mapped; with no row the result is null.
			if(ds.Tables[0].Rows.Count>0)
			{
				// These empty-string checks skip NULL columns, since DBNull.ToString() returns an
				// empty string, leaving model defaults.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["OrderId"].ToString()!="")
				{
					model.OrderId=long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
				}
				model.OrderNo=ds.Tables[0].Rows[0]["OrderNo"].ToString();
				if(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString()!="")
				{
					// Guid.Parse reads the text form that ToString() produced from the
					// UniqueIdentifier column.
					model.QuarazoDataId= Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
				}
				// NULL content becomes an empty string rather than null.
				model.PrintConent=ds.Tables[0].Rows[0]["PrintConent"].ToString();
				if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
				strSql.Append(" FROM YilianyunPrintRecord ");
				// A null strWhere throws and returns null; a blank one selects the whole table.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
				// top of 0 or below drops TOP; fileNames and orderBy are inserted verbatim, and
				// order by is always added, so orderBy cannot be empty.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}

				strSql.Append(" " + fileNames + " FROM  YilianyunPrintRecord ");

				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                // Paging and the total count come from the inherited GetListByPager over all
                // columns.
                return GetListByPager("YilianyunPrintRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // Counts must be assigned before leaving, so a failure reports zero rows.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 按逗号分割字段名获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // fldName is the comma-separated column list handed to GetListByPager in place of
                // every column.
                return GetListByPager("YilianyunPrintRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
		#endregion  BasicMethod


	}
}
