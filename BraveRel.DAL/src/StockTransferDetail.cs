/*
 * Reads and writes rows of the StockTransferDetail table (Id, StockTransferId, ProductId, Qty,
 * Description) for the BraveRel.Model.StockTransferDetail entity. The single-row methods bind
 * their values through SqlParameter, while the condition-based methods splice caller text straight
 * into the SQL. Each write comes in a pair: the short overload passes a null transaction to the
 * longer one, which hands the SQL to ExecuteSqlTran from BaseDal. The methods that do the work
 * wrap it in try/catch, pass any exception to ExceptionHandler.HandleException and return false, 0
 * or null instead of throwing, so to a caller a failure looks the same as a missing row or zero
 * affected rows.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:StockTransferDetail
	/// </summary>
	public class StockTransferDetail : BaseDal
	{
		/// <summary>
		/// Passes null to BaseDal as the database name; the overload below passes the caller's
		/// dbname instead.
		/// </summary>
		public StockTransferDetail():base(null){}
        public StockTransferDetail(string dbname) : base(dbname) { }

		#region  BasicMethod
       
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Counts matches on the primary key; how that count becomes the returned bool is
                // decided by the base Exists(sql, parameters).
                strSql.Append("select count(1) from StockTransferDetail");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                return Exists(strSql.ToString(), parameters);
            }
            catch (Exception ex) 
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}


        /// <summary>
        /// 根据条件判断记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                strSql.Append("select count(1) from StockTransferDetail");
                // The where text is appended as raw SQL after the keyword, e.g. "ProductId = 7"
                // gives "select count(1) from StockTransferDetail where ProductId = 7"; blank or
                // whitespace text counts every row, and a null where throws inside the try, so the
                // result is false.
                if (where.Trim() != "") strSql.Append(" where " + where);

                return Exists(strSql.ToString(),null);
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
		public virtual bool Add(BraveRel.Model.StockTransferDetail model)
		{
		    // Runs with a null transaction; the two-argument overload does the insert.
		    return  Add(model, null);
		}


        /// <summary>
        /// 记录数据变化的事务增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockTransferDetail model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into StockTransferDetail(");
                strSql.Append("Id,StockTransferId,ProductId,Qty,Description");
                strSql.Append(") values (");
                strSql.Append("@Id,@StockTransferId,@ProductId,@Qty,@Description");
                strSql.Append(") ");

                // Parameter order matches the column list above and the values are filled by index
                // below, so adding a column means changing all three places together.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StockTransferId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Qty", SqlDbType.Decimal,9),
					new SqlParameter("@Description", SqlDbType.VarChar,50)};

                parameters[0].Value = model.Id;
                parameters[1].Value = model.StockTransferId;
                parameters[2].Value = model.ProductId;
                parameters[3].Value = model.Qty;
                parameters[4].Value = model.Description;

                // True only if at least one row was affected; tran, possibly null, is passed
                // unchanged to ExecuteSqlTran.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.StockTransferDetail model)
		{
		    return  Update(model, null);
		}


        /// <summary>
        /// 记录数据变化的事务更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockTransferDetail model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update StockTransferDetail set ");
                // Id is set to its own value and also used as the key, so this rewrites the row
                // whose Id equals model.Id and never changes the key.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" StockTransferId = @StockTransferId , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" Qty = @Qty , ");
                strSql.Append(" Description = @Description  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StockTransferId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Qty", SqlDbType.Decimal,9),
					new SqlParameter("@Description", SqlDbType.VarChar,50)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.StockTransferId;
                parameters[2].Value = model.ProductId;
                parameters[3].Value = model.Qty;
                parameters[4].Value = model.Description;

                // Returns false when no row has model.Id, since zero affected rows fails the
                // check.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }



        /// <summary>
        /// 根据条件修改实体对象信息
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings are inserted as given, e.g. setAttSql "Qty = 5" and where
                // "ProductId = 7" give "UPDATE StockTransferDetail  SET Qty = 5 WHERE ProductId =
                // 7"; any values must already be written into the text because the parameter array
                // below is empty.
                string sql = string.Format("UPDATE StockTransferDetail  SET {0} WHERE {1}", setAttSql, where);

                SqlParameter[] parameters = { };

                if (ExecuteSqlTran(tran, sql, parameters) > 0)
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
                ExceptionHandler.HandleException(ex);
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
        /// 记录数据变化的事务删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from StockTransferDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;


                // False means either no row had this Id or nothing was affected for another
                // reason; exceptions land in the catch instead.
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
        /// 记录数据变化的事务批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from StockTransferDetail ");
                // ids is placed between the parentheses as written, so it must be a
                // comma-separated list of SQL literals, with each Guid written as a quoted
                // literal; this call uses the ExecuteSqlTran overload without parameters.
                strSql.Append(" where ID in (" + ids + ")  ");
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
                ExceptionHandler.HandleException(ex);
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
        /// 记录数据变化的事务根据条件删除数据
        /// </summary>
         public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from StockTransferDetail ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the affected-row count itself rather than a bool, so 0 covers both no
                // matching row and a caught exception.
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
		public virtual BraveRel.Model.StockTransferDetail GetModel(Guid Id)
		{
				
		    try {
              StringBuilder strSql=new StringBuilder();
               strSql.Append("select Id, StockTransferId, ProductId, Qty, Description  ");
			strSql.Append("  from StockTransferDetail ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = Id;

					// The model is created before the query but returned only when a row comes
					// back; no match gives null.
					BraveRel.Model.StockTransferDetail model=new BraveRel.Model.StockTransferDetail();
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// DBNull.ToString() yields an empty string, so each check leaves the new model's
				// own value in place when the column is NULL instead of failing in the parse.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id= new Guid(ds.Tables[0].Rows[0]["Id"].ToString());				}
				if(ds.Tables[0].Rows[0]["StockTransferId"].ToString()!="")
				{
					model.StockTransferId=long.Parse(ds.Tables[0].Rows[0]["StockTransferId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ProductId"].ToString()!="")
				{
					model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Qty"].ToString()!="")
				{
					model.Qty=decimal.Parse(ds.Tables[0].Rows[0]["Qty"].ToString());
				}
				// Description is copied without a check, so a NULL column becomes an empty string.
				model.Description=ds.Tables[0].Rows[0]["Description"].ToString();
				return model;
			}
			else
			{
				return null;
			}
			}
            catch (Exception ex)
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
				
		    try {
              StringBuilder strSql=new StringBuilder();
               strSql.Append("select * ");
			strSql.Append(" FROM StockTransferDetail ");
			// Same rule as Exists(string): blank text returns all rows, and every column is
			// selected.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Only the first table of the returned DataSet is used.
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
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
				
		    try {
              StringBuilder strSql=new StringBuilder();
               strSql.Append("select ");
			// A top of 0 or less leaves out the TOP clause and returns every matching row; top 10
			// with fileNames "Id, Qty" gives "select  top 10 Id, Qty FROM  StockTransferDetail"
			// followed by the filter and sort.
			if(top>0)
			{
				strSql.Append(" top "+top);
			}
			strSql.Append(" "+ fileNames + " FROM  StockTransferDetail ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order by clause is always appended, so orderBy must name at least one column or
			// expression.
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
		/// 获得前几行数据
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy,int pageSize, int pageIndex, out int Counts)
        {
              try {
                // The table name, the column list "*", filter, sort and page values go to
                // GetListByPager in BaseDal, which assigns Counts.
                return GetListByPager("StockTransferDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be assigned on every path, so the catch sets
                // it to 0 before returning null.
                Counts = 0;
                return null;
            }
		}
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Unlike the overload above, strWhere passes through
                // SQLHelper.whereSQLFilterKeyWord before use, and the caller picks the columns
                // with fldName.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("StockTransferDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
