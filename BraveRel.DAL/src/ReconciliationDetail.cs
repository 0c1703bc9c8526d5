/*
 * Reads and writes rows of the ReconciliationDetail table by building SQL here and running it
 * through the BaseDal helpers Exists, ExecuteSqlTran, Query and GetListByPager. Most write methods
 * come in pairs: the overload without a transaction passes null to the one that takes a
 * SqlTransaction, so callers can group several writes. Fixed-shape statements bind values as typed
 * SqlParameters. The where, set, field-list and order-by overloads paste caller text straight into
 * the statement. Each method that builds SQL catches any exception, hands it to
 * ExceptionHandler.HandleException and returns false, 0 or null, so a caller sees failure only
 * through that return value.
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
	/// 数据访问类:ReconciliationDetail
	/// </summary>
	public class ReconciliationDetail:BaseDal
	{   
		/// <summary>
		/// Hands null to the base constructor in place of a database name, while the overload below
		/// passes the caller's name through unchanged.
		/// </summary>
		public ReconciliationDetail()
            : base(null)
		{}
        public ReconciliationDetail(string dbname)
            : base(dbname)
        {
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{ try{
			// Counts rows whose key equals Id and lets the base Exists turn that count into a
			// bool, inside the caller's transaction when one is given.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from ReconciliationDetail");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
            }
            catch (Exception er)
            {
                ExceptionHandler.HandleException(er);
                // A failed query also yields false, so "no such row" and "query error" look the
                // same to the caller.
                return false;
            }
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{ try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from ReconciliationDetail");
			// A blank filter drops the where clause so the count covers the whole table; a null
			// filter throws here and ends in the catch returning false.
			if (where.Trim()!="")
			    {
					strSql.Append(" where "+where);
				}
			// This overload runs with no transaction, unlike the keyed Exists above.
			return Exists(strSql.ToString(), null);
            }
            catch (Exception er)
            {
                ExceptionHandler.HandleException(er);
                return false;
            }
		}
		

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ReconciliationDetail model)
		{
			// Forwards with a null transaction.
			return Add(model,null);	
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ReconciliationDetail model,SqlTransaction tran)
		{ try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into ReconciliationDetail(");
			strSql.Append("Id,ReconciliationId,BillDate,BusinessType,BeforeAmount,AfterAmount,BackAmount,ReceiveAmount,Summary");
			strSql.Append(") values (");
			strSql.Append("@Id,@ReconciliationId,@BillDate,@BusinessType,@BeforeAmount,@AfterAmount,@BackAmount,@ReceiveAmount,@Summary");
			strSql.Append(") ");
			
			// Parameter positions must match the index assignments below. Id is bound from the
			// model, so the caller supplies the key rather than the database generating it.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ReconciliationId", SqlDbType.BigInt,8),
					new SqlParameter("@BillDate", SqlDbType.DateTime),
					new SqlParameter("@BusinessType", SqlDbType.NVarChar,20),
					new SqlParameter("@BeforeAmount", SqlDbType.Money,8),
					new SqlParameter("@AfterAmount", SqlDbType.Money,8),
					new SqlParameter("@BackAmount", SqlDbType.Money,8),
					new SqlParameter("@ReceiveAmount", SqlDbType.Money,8),
					new SqlParameter("@Summary", SqlDbType.NVarChar,200)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ReconciliationId;
			parameters[2].Value = model.BillDate;
			parameters[3].Value = model.BusinessType;
			parameters[4].Value = model.BeforeAmount;
			parameters[5].Value = model.AfterAmount;
			parameters[6].Value = model.BackAmount;
			parameters[7].Value = model.ReceiveAmount;
			parameters[8].Value = model.Summary;
            // ExecuteSqlTran returns the affected row count, so a one-row insert gives 1 and true;
            // zero rows or any exception give false.
            if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
            }
            catch (Exception er)
            {

                ExceptionHandler.HandleException(er);
                return false;
            }
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ReconciliationDetail model)
		{
			// Forwards with a null transaction.
			return Update(model,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ReconciliationDetail model,SqlTransaction tran)
		{ try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update ReconciliationDetail set ");
			// Id is set to the same @Id the where clause matches on, so the key itself can't be
			// changed here. A model whose Id matches no row updates nothing and returns false.
			strSql.Append(" Id = @Id , ");
			strSql.Append(" ReconciliationId = @ReconciliationId , ");
			strSql.Append(" BillDate = @BillDate , ");
			strSql.Append(" BusinessType = @BusinessType , ");
			strSql.Append(" BeforeAmount = @BeforeAmount , ");
			strSql.Append(" AfterAmount = @AfterAmount , ");
			strSql.Append(" BackAmount = @BackAmount , ");
			strSql.Append(" ReceiveAmount = @ReceiveAmount , ");
			strSql.Append(" Summary = @Summary  ");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ReconciliationId", SqlDbType.BigInt,8),
					new SqlParameter("@BillDate", SqlDbType.DateTime),
					new SqlParameter("@BusinessType", SqlDbType.NVarChar,20),
					new SqlParameter("@BeforeAmount", SqlDbType.Money,8),
					new SqlParameter("@AfterAmount", SqlDbType.Money,8),
					new SqlParameter("@BackAmount", SqlDbType.Money,8),
					new SqlParameter("@ReceiveAmount", SqlDbType.Money,8),
					new SqlParameter("@Summary", SqlDbType.NVarChar,200)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ReconciliationId;
			parameters[2].Value = model.BillDate;
			parameters[3].Value = model.BusinessType;
			parameters[4].Value = model.BeforeAmount;
			parameters[5].Value = model.AfterAmount;
			parameters[6].Value = model.BackAmount;
			parameters[7].Value = model.ReceiveAmount;
			parameters[8].Value = model.Summary;
            if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

            }
            catch (Exception er)
            {

                ExceptionHandler.HandleException(er);
                return false;
            }
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			// Forwards with a null transaction.
			return Update(setAttSql,where,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where,SqlTransaction tran)
		{try{
			// Both arguments go in as raw SQL text. For example, setAttSql "Summary='x'" and where
			// "Id=5" give "UPDATE ReconciliationDetail  SET Summary='x' WHERE Id=5". An empty
			// where leaves a bare WHERE, which fails and returns false.
			string strSql = string.Format("UPDATE ReconciliationDetail "+
			                              " SET {0} "+
			                              "WHERE {1}", setAttSql, where);
			if (this.ExecuteSqlTran(tran, strSql) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
			}
            catch (Exception er)
            {

                ExceptionHandler.HandleException(er);
                return false;
            }
        }
 
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Forwards with a null transaction.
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
                strSql.Append("delete from ReconciliationDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // True only when a row with this Id was actually removed.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception er)
            {
                ExceptionHandler.HandleException(er);
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards with a null transaction.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {

                // Each comma-separated piece becomes its own typed parameter. For "3, 7,12" the
                // pieces are trimmed and parsed to @Id0=3, @Id1=7 and @Id2=12, giving "where ID in
                // (@Id0,@Id1,@Id2)". An empty or non-numeric piece, such as after a trailing
                // comma, makes long.Parse throw before any SQL runs, so nothing is deleted and the
                // result is false.
                string[] idList = ids.Split(',');
                SqlParameter[] parameters = new SqlParameter[idList.Length];
                StringBuilder idNames = new StringBuilder();
                for (int i = 0; i < idList.Length; i++)
                {
                    parameters[i] = new SqlParameter("@Id" + i, SqlDbType.BigInt, 8);
                    parameters[i].Value = long.Parse(idList[i].Trim());
                    // The comma goes before every name but the first, so the list has no leading
                    // or trailing separator.
                    if (i > 0)
                    {
                        idNames.Append(",");
                    }
                    idNames.Append("@Id" + i);
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReconciliationDetail ");
                strSql.Append(" where ID in (" + idNames.ToString() + ")  ");
                // True when at least one of the listed rows was deleted, even if some ids matched
                // nothing.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception er)
            {
                ExceptionHandler.HandleException(er);
                return false;
            }
        }


        /// <summary>
        /// 批量删除符合条件数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 批量删除符合条件数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReconciliationDetail ");
                // The where text is required. Without it the statement ends in a bare "where" and
                // fails.
                strSql.Append(string.Format(" where {0} ",where));

                // Returns the number of rows deleted. Both "no match" and "error" show up as 0.
                return this.ExecuteSqlTran(tran, strSql.ToString());

               
            }
            catch (Exception er)
            {
                ExceptionHandler.HandleException(er);
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ReconciliationDetail GetModel(long Id)
		{try{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, ReconciliationId, BillDate, BusinessType, BeforeAmount, AfterAmount, BackAmount, ReceiveAmount, Summary  ");
			strSql.Append("  from ReconciliationDetail ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// The model is filled only when a row comes back. Otherwise null is returned, so
			// callers must check for null before use.
			BraveRel.Model.ReconciliationDetail model=new BraveRel.Model.ReconciliationDetail();
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// A DBNull column converts to an empty string, so each numeric or date field is
				// parsed only when the text is non-empty and otherwise keeps the model's default
				// value.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ReconciliationId"].ToString()!="")
				{
					model.ReconciliationId=long.Parse(ds.Tables[0].Rows[0]["ReconciliationId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["BillDate"].ToString()!="")
				{
					// The date travels as text and is parsed back under the current culture's
					// format.
					model.BillDate=DateTime.Parse(ds.Tables[0].Rows[0]["BillDate"].ToString());
				}
				// String columns are copied without a check, so a DBNull BusinessType becomes an
				// empty string rather than null.
				model.BusinessType=ds.Tables[0].Rows[0]["BusinessType"].ToString();
				if(ds.Tables[0].Rows[0]["BeforeAmount"].ToString()!="")
				{
					model.BeforeAmount=decimal.Parse(ds.Tables[0].Rows[0]["BeforeAmount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["AfterAmount"].ToString()!="")
				{
					model.AfterAmount=decimal.Parse(ds.Tables[0].Rows[0]["AfterAmount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["BackAmount"].ToString()!="")
				{
					model.BackAmount=decimal.Parse(ds.Tables[0].Rows[0]["BackAmount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ReceiveAmount"].ToString()!="")
				{
					model.ReceiveAmount=decimal.Parse(ds.Tables[0].Rows[0]["ReceiveAmount"].ToString());
				}
				// A DBNull Summary likewise becomes an empty string.
				model.Summary=ds.Tables[0].Rows[0]["Summary"].ToString();
				return model;
			}
			else
			{
				return null;
			}
			}
            catch (Exception er)
            {

                ExceptionHandler.HandleException(er);
                return null;
            }
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual System.Data.DataTable GetList(string strWhere)
		{
                      
			try
            {
                StringBuilder strSql = new StringBuilder();
                // Returns every column. A blank filter returns the whole table, and a null filter
                // throws and yields null.
                strSql.Append("select * ");
                strSql.Append(" FROM ReconciliationDetail ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];


            }
            catch (Exception er)
            {
                ExceptionHandler.HandleException(er);
                return null;
            }
        }
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual System.Data.DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less omits TOP so all matching rows come back. For example, top
                // 10, fileNames "Id,Summary", an empty filter and orderBy "BillDate desc" build
                // "select  top 10 Id,Summary FROM  ReconciliationDetail  order by BillDate desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }

                strSql.Append(" " + fileNames + " FROM  ReconciliationDetail ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order clause is always appended, so an empty orderBy leaves a dangling
                // "order by", the query fails and null is returned.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];

            }
            catch (Exception er)
            {
                ExceptionHandler.HandleException(er);
                return null;
            }
        }

        /// <summary>
        /// 分页显示列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total count are left to the base GetListByPager over all columns.
                // The catch must still assign Counts because it is an out parameter, so it sets it
                // to 0 alongside the null result.
                return GetListByPager("ReconciliationDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception er)
            {
                ExceptionHandler.HandleException(er);
                Counts = 0;
                return null;
            }

        }
        /// <summary>
        /// 分页显示列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the paged overload above, but only the caller-listed columns in fldName
                // are selected.
                return GetListByPager("ReconciliationDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception er)
            {
                ExceptionHandler.HandleException(er);
                Counts = 0;
                return null;
            }

        }
		#endregion  BasicMethod
	}
}
