/*
 * Reads and writes rows of the WeixPublicNum table through this instance's own inherited BaseDal
 * members (Exists, ExecuteSqlTran, Query, GetListByPager). The database therefore depends on the
 * name given to the constructor. Write methods have twins that pass a null transaction. Errors are
 * logged through ExceptionHandler.HandleException and reported as false, 0 or null. GetModel reads
 * four columns (AccessToken, JSTicket, AccessExpires, JSAccessExpires) that Add and Update never
 * write, so those values keep whatever the row already holds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:WeixPublicNum
	/// </summary>
	public class WeixPublicNum:BaseDal
	{
	    /// <summary>
	    /// Passes null to BaseDal; what that selects is decided by the base class.
	    /// </summary>
	    public WeixPublicNum():base(null)
		{}
		/// <summary>
		/// dbname goes to BaseDal and so governs every inherited Exists, Query, ExecuteSqlTran and
		/// GetListByPager call in this class.
		/// </summary>
		public WeixPublicNum(string dbname):base(dbname)
		{}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id)
		{
            // Counts rows with the given Id through a parameterized query. Size 8 is the byte
            // length of a bigint.
            try
            {
            
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from WeixPublicNum");
			strSql.Append(" where ");
						strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// This two-argument call resolves to the inherited Exists(string, SqlParameter[]), not
			// to an overload here. Adding a matching two-argument Exists to this class would
			// capture it and recurse.
			return Exists(strSql.ToString(),parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

        /// <summary>
        /// The where text is raw SQL. Blank text counts the whole table. Null throws on Trim and
        /// yields false.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WeixPublicNum");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // The null parameter array goes to the inherited overload, because this class
                // declares no two-argument Exists.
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
		public virtual bool Add(BraveRel.Model.WeixPublicNum model)
		{
			// Same insert with null passed as the transaction.
			return Add(model,null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WeixPublicNum model, SqlTransaction tran)
		{
			// Inserts the Id explicitly, so the caller must choose it. Returns true only when more
			// than zero rows are affected.
			try
			{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into WeixPublicNum(");
			// Column names, value placeholders and parameter indexes 0 to 7 must stay aligned;
			// values are assigned by position.
			strSql.Append("Id,ManufacturersId,CustomerId,PublicName,AppId,Uin,Appsecret,CreateDate");
			strSql.Append(") values (");
			strSql.Append("@Id,@ManufacturersId,@CustomerId,@PublicName,@AppId,@Uin,@Appsecret,@CreateDate");
			strSql.Append(") ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PublicName", SqlDbType.VarChar,50),
					new SqlParameter("@AppId", SqlDbType.NVarChar,100),
					new SqlParameter("@Uin", SqlDbType.NVarChar,50),
					new SqlParameter("@Appsecret", SqlDbType.NVarChar,500),
					new SqlParameter("@CreateDate", SqlDbType.DateTime)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.PublicName;
			parameters[4].Value = model.AppId;
			parameters[5].Value = model.Uin;
			parameters[6].Value = model.Appsecret;
			parameters[7].Value = model.CreateDate;

			int iResult=ExecuteSqlTran(tran,strSql.ToString(),parameters);
            if (iResult > 0)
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
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WeixPublicNum model)
		{
            // Same update with null passed as the transaction.
            return Update(model,null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.WeixPublicNum model, SqlTransaction tran)
		{
			// Sets all eight insert columns, including CreateDate, and matches on Id, which is
			// also set to its own value. The four token and expiry columns are left untouched. A
			// missing Id gives 0 rows and false.
			try
			{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update WeixPublicNum set ");
			strSql.Append(" Id = @Id , ");
			strSql.Append(" ManufacturersId = @ManufacturersId , ");
			strSql.Append(" CustomerId = @CustomerId , ");
			strSql.Append(" PublicName = @PublicName , ");
			strSql.Append(" AppId = @AppId , ");
			strSql.Append(" Uin = @Uin , ");
			strSql.Append(" Appsecret = @Appsecret , ");
			strSql.Append(" CreateDate = @CreateDate  ");
			strSql.Append(" where ");
						strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PublicName", SqlDbType.VarChar,50),
					new SqlParameter("@AppId", SqlDbType.NVarChar,100),
					new SqlParameter("@Uin", SqlDbType.NVarChar,50),
					new SqlParameter("@Appsecret", SqlDbType.NVarChar,500),
					new SqlParameter("@CreateDate", SqlDbType.DateTime)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.PublicName;
			parameters[4].Value = model.AppId;
			parameters[5].Value = model.Uin;
			parameters[6].Value = model.Appsecret;
			parameters[7].Value = model.CreateDate;

            int iResult = ExecuteSqlTran(tran, strSql.ToString(), parameters);
            if (iResult > 0)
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
		/// Same raw update with null passed as the transaction.
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return Update(setAttSql, where,null);
		}

		/// <summary>
		/// Splices setAttSql and where verbatim. For example, "PublicName='a'" and "Id=5" give
		/// "UPDATE WeixPublicNum  SET PublicName='a' WHERE Id=5". An empty where produces invalid
		/// SQL, which is logged and returns false.
		/// </summary>
		public virtual bool Update(string setAttSql,string where, SqlTransaction tran)
		{
            try
            {
                string sSql = string.Format("UPDATE WeixPublicNum  SET {0} WHERE {1}", setAttSql, where);

                int iResult = ExecuteSqlTran(tran, sSql, new SqlParameter[]{});
                if (iResult > 0)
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
		public virtual bool Delete(long Id)
		{
			// Same delete with null passed as the transaction.
			return Delete(Id,null);
		}

		/// <summary>
		/// Deletes by Id. Returns false both when nothing matched and on an exception.
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from WeixPublicNum ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			int iResult=ExecuteSqlTran(tran,strSql.ToString(),parameters);
            if (iResult > 0)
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
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
            return DeleteList(ids,null);
		}


        /// <summary>
        /// ids is inserted as text into the IN list. Numeric ids are written bare: "3,7,12" gives
        /// "where ID in (3,7,12)". Returns true when at least one row was deleted.
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from WeixPublicNum ");
			strSql.Append(" where ID in ("+ids+")  ");

            int iResult = ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[] { });
            if (iResult > 0)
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

		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where,null);
		}

		/// <summary>
		/// Returns the affected-row count. A caught exception also returns 0, so callers cannot
		/// tell it from "no match".
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from WeixPublicNum ");
			strSql.Append(string.Format(" where {0} ", where));

			return ExecuteSqlTran(tran,strSql.ToString(),new SqlParameter[]{});
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
				return 0;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WeixPublicNum GetModel(long Id)
		{
			// Loads the first matching row, or returns null when none exists or an exception is
			// caught. Id, the Guids and CreateDate are parsed only when their text is non-empty,
			// so NULLs keep the model defaults.
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, ManufacturersId, CustomerId, PublicName, AppId, Uin, Appsecret, CreateDate, AccessToken, JSTicket, AccessExpires, JSAccessExpires  ");
			strSql.Append("  from WeixPublicNum ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			BraveRel.Model.WeixPublicNum model=new BraveRel.Model.WeixPublicNum();
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// DBNull converts to "", which is what this check detects before parsing.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
				{
					model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
				}
				model.PublicName= ds.Tables[0].Rows[0]["PublicName"].ToString();
				model.AppId= ds.Tables[0].Rows[0]["AppId"].ToString();
				model.Uin= ds.Tables[0].Rows[0]["Uin"].ToString();
				model.Appsecret= ds.Tables[0].Rows[0]["Appsecret"].ToString();
				if(ds.Tables[0].Rows[0]["CreateDate"].ToString()!="")
				{
					model.CreateDate=DateTime.Parse(ds.Tables[0].Rows[0]["CreateDate"].ToString());
				}									
                // These four columns are copied as strings. AccessExpires and JSAccessExpires are
                // not parsed into dates or numbers here, and NULL becomes "".
                model.AccessToken = ds.Tables[0].Rows[0]["AccessToken"].ToString();
                model.JSTicket = ds.Tables[0].Rows[0]["JSTicket"].ToString();
                model.AccessExpires = ds.Tables[0].Rows[0]["AccessExpires"].ToString();
                model.JSAccessExpires = ds.Tables[0].Rows[0]["JSAccessExpires"].ToString();
				return model;
			}
			else
			{
				return null;
			}
			}
			catch(Exception ex)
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
			// Runs select * with an optional raw where clause. A null strWhere throws on Trim and
			// returns null.
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM WeixPublicNum ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return Query(strSql.ToString()).Tables[0];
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
        public virtual DataTable GetList(int top,string fileNames, string strWhere,string orderBy)
		{
			// A top of 0 or less omits TOP. For example, top 5, fileNames "Id,AppId", where "" and
			// orderBy "Id" give "select  top 5 Id,AppId FROM  WeixPublicNum  order by Id". An
			// empty orderBy leaves a bare "order by", which fails and returns null.
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(top>0)
			{
				strSql.Append(" top "+top);
			}
			strSql.Append(" "+fileNames+" FROM  WeixPublicNum ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + orderBy);
			return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
				return null;
			}
		}
		/// <summary>
		/// 获得分页数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Delegates paging over all columns to the inherited GetListByPager, which sets
                // Counts. The catch assigns 0 because the out parameter must be set on every path.
                return GetListByPager("WeixPublicNum","*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获得分页数据列表(包括字段名参数)
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the paged overload above, with the caller's column list in place of "*".
                return GetListByPager("WeixPublicNum", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
