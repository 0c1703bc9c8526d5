/*
 * Reads and writes rows of the CustomerServiceData table as BraveRel.Model.CustomerServiceData
 * objects. It builds SQL text and hands it to the query and execute helpers inherited from
 * BaseDal. Keyed operations bind typed SqlParameters. The filter, SET, id-list, column and
 * ordering arguments of the other methods are spliced into the SQL text exactly as given. Each
 * overload without a SqlTransaction forwards null to its transactional form, so every statement is
 * written once. Each data method catches all exceptions, hands them to
 * ExceptionHandler.HandleException and returns false, 0 or null, so the return value alone does
 * not separate a failure from an empty or zero result.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:CustomerServiceData
    /// </summary>
    public class CustomerServiceData : BaseDal
    {
        /// <summary>
        /// Passes null to the BaseDal constructor; what database that selects is decided there.
        /// </summary>
        public CustomerServiceData()
            : base(null)
        { }
        /// <summary>
        /// Passes the given database name through to BaseDal unchanged.
        /// </summary>
        public CustomerServiceData(string dbname)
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
			StringBuilder strSql=new StringBuilder();
			// Counts rows with the given key; tran defaults to null, so callers outside a
			// transaction can leave it out.
			strSql.Append("select count(1) from CustomerServiceData");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			// The key is bound as a BigInt parameter rather than written into the SQL text.
			parameters[0].Value = Id;

			// The count query, its parameter and the optional transaction all go to the base
			// Exists overload, which produces the bool.
			return Exists(tran, strSql.ToString(),parameters);
			}
			catch(Exception ex)
			{
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from CustomerServiceData");
                // An empty or all-space filter drops the WHERE clause, so the count covers the
                // whole table; a null filter throws at Trim, and the catch turns that into false.
                if (where.Trim() != "")
                {
                    // The filter is appended verbatim, e.g. "Release=1" gives "select count(1)
                    // from CustomerServiceData where Release=1".
                    strSql.Append(" where "+where);
                }
                // This path takes no transaction; null is passed as the second argument of the
                // base Exists.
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
        public virtual bool Add(BraveRel.Model.CustomerServiceData model)
        {
		    // Forwards with a null transaction, so the insert runs on its own.
		    return this.Add( model, null);
        }
		/// <summary>
		/// 增加一条数据(事务)
        /// </summary>
		public virtual bool Add(BraveRel.Model.CustomerServiceData model,SqlTransaction tran)
		{

            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("insert into CustomerServiceData(");
			    // Id is in the column list, so the caller must supply the key value in the model.
			    strSql.Append("Id,QuarazoDataId,Name,ServiceType,ServiceNo,OrderIndex,WXImg,Release,CreateTime");
			    strSql.Append(") values (");
			    strSql.Append("@Id,@QuarazoDataId,@Name,@ServiceType,@ServiceNo,@OrderIndex,@WXImg,@Release,@CreateTime");
			    strSql.Append(") ");

			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@ServiceType", SqlDbType.Int,4),
					new SqlParameter("@ServiceNo", SqlDbType.NVarChar,100),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@WXImg", SqlDbType.NVarChar,50),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
			    // Each value is assigned by array index, so this order must match the order of the
			    // parameter array above.
			    parameters[0].Value = model.Id;
			    parameters[1].Value = model.QuarazoDataId;
			    parameters[2].Value = model.Name;
			    parameters[3].Value = model.ServiceType;
			    parameters[4].Value = model.ServiceNo;
			    parameters[5].Value = model.OrderIndex;
			    parameters[6].Value = model.WXImg;
			    parameters[7].Value = model.Release;
			    parameters[8].Value = model.CreateTime;

                // True only when ExecuteSqlTran returns a number above zero; tran may be null for
                // a standalone insert.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0) 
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
                // Any exception is reported to the shared handler and becomes false.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.CustomerServiceData model)
        {
            // Forwards with a null transaction.
            return this.Update(model,null);
        }

        /// <summary>
        /// 更新一条数据(事务)
        /// </summary>
        public virtual bool Update(BraveRel.Model.CustomerServiceData model,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update CustomerServiceData set ");
                // Id is set from the same @Id parameter that the WHERE clause matches, so the key
                // never changes through this method.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" ServiceType = @ServiceType , ");
                strSql.Append(" ServiceNo = @ServiceNo , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" WXImg = @WXImg , ");
                // CreateTime is missing from the SET list, so the stored creation time is kept
                // whatever the model holds.
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@ServiceType", SqlDbType.Int,4),
					new SqlParameter("@ServiceNo", SqlDbType.NVarChar,100),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@WXImg", SqlDbType.NVarChar,50),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.QuarazoDataId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.ServiceType;
                parameters[4].Value = model.ServiceNo;
                parameters[5].Value = model.OrderIndex;
                parameters[6].Value = model.WXImg;
                parameters[7].Value = model.Release;

                // A result of zero gives false, the same value an exception produces.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
            // Forwards with a null transaction.
            return this.Update(setAttSql, where,null);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted as written; e.g. setAttSql "Release=0" and where
                // "Id=5" give "UPDATE CustomerServiceData  SET Release=0 WHERE Id=5". WHERE is
                // always emitted, so an empty where produces invalid SQL and ends in the catch.
                string strSql = string.Format("UPDATE CustomerServiceData  SET {0} WHERE {1}",setAttSql, where);

                // An empty parameter array is passed because every value is already in the text.
                if (this.ExecuteSqlTran(tran, strSql, new SqlParameter[0]) > 0)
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
            // Forwards with a null transaction.
            return this.Delete(Id,null);
		}
        
        /// <summary>
        /// 删除一条数据(事务)
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from CustomerServiceData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // False when ExecuteSqlTran returns zero, as well as on an exception.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
            // Forwards with a null transaction.
            return this.DeleteList(ids, null);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from CustomerServiceData ");
                // ids is placed inside IN as given, e.g. "3,7,9" becomes "where ID in (3,7,9)"; an
                // empty string produces "in ()", which SQL Server rejects, so the call ends in the
                // catch and returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                // True when the result is above zero, even if only some of the listed ids were
                // present.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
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
        public virtual int DeleteByWhere(String where)
        {
            // Forwards with a null transaction.
            return this.DeleteByWhere(where,null);
        }
        public virtual int DeleteByWhere(String where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from CustomerServiceData ");
                // There is no empty check here, unlike in Exists and GetList, so an empty
                // condition leaves a bare WHERE.
                strSql.Append(string.Format(@" where {0} ", where));
                // Unlike the bool-returning deletes, the raw integer from ExecuteSqlTran is
                // returned; 0 is also what the catch returns.
                return this.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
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
		public virtual BraveRel.Model.CustomerServiceData GetModel(long Id)
		{
			try
            {
			StringBuilder strSql=new StringBuilder();
			// Columns are named explicitly, so every name read from the row below is present in
			// the result.
			strSql.Append("select Id, QuarazoDataId, Name, ServiceType, ServiceNo, OrderIndex, WXImg, Release, CreateTime  ");
			strSql.Append("  from CustomerServiceData ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			BraveRel.Model.CustomerServiceData model=new BraveRel.Model.CustomerServiceData();
			// Reads run through Query without a transaction; the first table of the DataSet holds
			// the matching rows.
			DataSet ds=Query(strSql.ToString(),parameters);
			// If there is no row, null is returned; only the first row is used.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL column turns into "" through ToString, so each check keeps the model's
				// default for NULL instead of failing in Parse.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString()!="")
				{
					model.QuarazoDataId=Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
				}
				// String columns are copied without a check, so a NULL becomes "".
				model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
				if(ds.Tables[0].Rows[0]["ServiceType"].ToString()!="")
				{
					model.ServiceType=int.Parse(ds.Tables[0].Rows[0]["ServiceType"].ToString());
				}
				model.ServiceNo=ds.Tables[0].Rows[0]["ServiceNo"].ToString();
				if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
				{
					model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
				}
				model.WXImg=ds.Tables[0].Rows[0]["WXImg"].ToString();
				if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
				{
					// A bit value's text is "True" or "False", so the lowercased comparison
					// matches it; "1" covers a numeric form, and any other non-empty text gives
					// false.
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
					model.Release=true;
					}
					else
					{
						model.Release=false;
					}
				}
				if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					// Parsed from the text form of the stored value.
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
				return model;
			}
			else
			{
				return null;
			}
			}
			catch(Exception ex)
			{
                // Errors and "not found" both come back as null.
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
			    strSql.Append(" FROM CustomerServiceData ");
                // A whitespace-only filter returns all rows; a null filter throws at Trim and
                // returns null through the catch.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where "+strWhere);
                }
                // Only the first table of the DataSet is returned.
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
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
            try
            {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A top of zero or less leaves out TOP, so every matching row is returned.
			if(top>0)
			{
				strSql.Append(" top "+top);
			}
            // fileNames is the column list placed verbatim after SELECT, e.g. "*" or "Id,Name".
            strSql.Append(" "+fileNames+" FROM  CustomerServiceData ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// ORDER BY is always emitted, so orderBy must be non-empty; top 5, "Id,Name",
			// "Release=1" and "OrderIndex" give "select  top 5 Id,Name FROM  CustomerServiceData
			// where Release=1 order by OrderIndex".
			strSql.Append(" order by " + orderBy);
			return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
			{
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return null;
			}
		}
        /// <summary>
        /// 获取总数及分页获取记录 返回DataTable
        /// </summary>
        /// <param name="strWhere">查询区条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总数</param>
        /// <returns>DataTable</returns>
		public virtual DataTable GetList(string strWhere, string orderBy,int pageSize,int pageIndex,out int Counts)
		{
            try
            {
                // The base GetListByPager does the paging and fills Counts, selecting all columns;
                // the arguments pass through unchanged.
                return base.GetListByPager("CustomerServiceData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the catch sets Counts to 0
                // alongside the null table.
                Counts = 0;
                return null;
            }
		}
        /// <summary>
        /// 获取总数及分页获取记录 返回DataTable
        /// </summary>
        /// <param name="fldName">查询列名</param>
        /// <param name="strWhere">查询区条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总数</param>
        /// <returns>DataTable</returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the previous overload, but the caller chooses the column list.
                return base.GetListByPager("CustomerServiceData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
