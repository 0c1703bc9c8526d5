/*
 * Data access for the WxSmallPayAuthLog table. Each method that runs SQL builds one statement,
 * hands it to a BaseDal taken from NewBaseDal, and turns the result into a bool, a row count, a
 * model, a DataTable or null. NewBaseDal builds a new BaseDal bound to the name "WelleLixDB_Sys"
 * on every access, so these methods go through that object rather than the one this class
 * inherits. Single-row operations bind their values through typed SqlParameter arrays, while the
 * string-taking overloads paste caller text straight into the statement. Overloads without a
 * SqlTransaction forward null for it. Every SQL-running method catches any exception, passes it to
 * ExceptionHandler.HandleException and returns false, 0 or null instead of throwing.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:WxSmallPayAuthLog
	/// </summary>
	public class WxSmallPayAuthLog:BaseDal
	{
        /// <summary>
        /// 库连接
        /// </summary>
        protected BaseDal NewBaseDal { get { return new BaseDal("WelleLixDB_Sys"); } }
        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            // True only when BaseDal.Exists reports a match for Id. A handled exception also gives
            // false, so false alone does not prove the row is absent.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WxSmallPayAuthLog");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id ");
                // Size 8 is the byte length of a SQL bigint, the column type that the long Id is
                // bound as.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                #region MyRegion
                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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
                strSql.Append("select count(1) from WxSmallPayAuthLog");
                // A blank or whitespace-only where counts over the whole table with no filter. A
                // null where throws on Trim, is caught below and yields false.
                if (where.Trim() != "")
                {
                    // The condition is appended as raw SQL text, so it must already be a complete
                    // predicate with its literals quoted, e.g. "PayOrderNo = 'A1'".
                    strSql.Append(" where " + where);
                }
                #region MyRegion
                return NewBaseDal.Exists(strSql.ToString(), null);
                #endregion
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
		public virtual bool Add(BraveRel.Model.WxSmallPayAuthLog model)
		{
            // Forwards null for tran, so the insert runs without a caller-supplied transaction.
            return Add(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Add(BraveRel.Model.WxSmallPayAuthLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The column list, the values list, the parameters array and the Value assignments
                // below all share the same thirteen-item order. Adding a column means editing all
                // four in step.
                strSql.Append("insert into WxSmallPayAuthLog(");
                strSql.Append("Id,ManufacturersId,QuarazoDataId,CreateTime,Creater,Type,Remark,AuthRemark,PaymentAmount,PaymentRemark,PaymentType,TransactionId,PayOrderNo");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@QuarazoDataId,@CreateTime,@Creater,@Type,@Remark,@AuthRemark,@PaymentAmount,@PaymentRemark,@PaymentType,@TransactionId,@PayOrderNo");
                strSql.Append(") ");

                // Id is inserted from the model rather than generated here, so the caller supplies
                // the key value. Remark uses size -1, which is how nvarchar(max) is declared, and
                // Money with size 8 carries PaymentAmount as a decimal.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,-1),
					new SqlParameter("@AuthRemark", SqlDbType.NVarChar,100),
					new SqlParameter("@PaymentAmount", SqlDbType.Money,8),
					new SqlParameter("@PaymentRemark", SqlDbType.NVarChar,2000),
					new SqlParameter("@PaymentType", SqlDbType.Int,4),
					new SqlParameter("@TransactionId", SqlDbType.NVarChar,50),
					new SqlParameter("@PayOrderNo", SqlDbType.NVarChar,50)};
                // Values are assigned by index, so index 3 is CreateTime here. The Update
                // parameters array is shorter and its indexes differ from these.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.QuarazoDataId;
                parameters[3].Value = model.CreateTime;
                parameters[4].Value = model.Creater;
                parameters[5].Value = model.Type;
                parameters[6].Value = model.Remark;
                parameters[7].Value = model.AuthRemark;
                parameters[8].Value = model.PaymentAmount;
                parameters[9].Value = model.PaymentRemark;
                parameters[10].Value = model.PaymentType;
                parameters[11].Value = model.TransactionId;
                parameters[12].Value = model.PayOrderNo;
                #region MyRegion
                // Success means ExecuteSqlTran reported at least one affected row. Zero affected
                // rows and handled exceptions both give false.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                #endregion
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
		public virtual bool Update(BraveRel.Model.WxSmallPayAuthLog model)
		{
            // Forwards null for tran.
            return Update(model, null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WxSmallPayAuthLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The SET list covers every column except CreateTime, so an update keeps the
                // stored creation time whatever the model holds. Id is written back with the same
                // value it is matched on.
                strSql.Append("update WxSmallPayAuthLog set ");
                strSql.Append("Id = @Id , ");
                strSql.Append("ManufacturersId = @ManufacturersId , ");
                strSql.Append("QuarazoDataId = @QuarazoDataId , ");
                strSql.Append("Creater = @Creater , ");
                strSql.Append("Type = @Type , ");
                strSql.Append("Remark = @Remark , ");
                strSql.Append("AuthRemark = @AuthRemark , ");
                strSql.Append("PaymentAmount = @PaymentAmount , ");
                strSql.Append("PaymentRemark = @PaymentRemark , ");
                strSql.Append("PaymentType = @PaymentType , ");
                strSql.Append("TransactionId = @TransactionId , ");
                strSql.Append("PayOrderNo = @PayOrderNo  ");
                strSql.Append("where ");
                strSql.Append("Id = @Id ");

                // There are twelve parameters, one fewer than in Add because CreateTime is absent.
                // From index 3 on, positions are shifted by one compared with Add: Creater is
                // index 3 here and index 4 there.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,-1),
					new SqlParameter("@AuthRemark", SqlDbType.NVarChar,100),
					new SqlParameter("@PaymentAmount", SqlDbType.Money,8),
					new SqlParameter("@PaymentRemark", SqlDbType.NVarChar,2000),
					new SqlParameter("@PaymentType", SqlDbType.Int,4),
					new SqlParameter("@TransactionId", SqlDbType.NVarChar,50),
					new SqlParameter("@PayOrderNo", SqlDbType.NVarChar,50)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.QuarazoDataId;
                parameters[3].Value = model.Creater;
                parameters[4].Value = model.Type;
                parameters[5].Value = model.Remark;
                parameters[6].Value = model.AuthRemark;
                parameters[7].Value = model.PaymentAmount;
                parameters[8].Value = model.PaymentRemark;
                parameters[9].Value = model.PaymentType;
                parameters[10].Value = model.TransactionId;
                parameters[11].Value = model.PayOrderNo;
                #region MyRegion
                // An Id with no matching row affects nothing and gives false without any error.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                #endregion
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="setAttSql">set内容sql</param>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards null for tran.
            return Update(setAttSql,where, null);
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted verbatim. For example, setAttSql "PaymentType = 2"
                // and where "Id = 10" give "UPDATE WxSmallPayAuthLog  SET PaymentType = 2 WHERE Id
                // = 10". An empty where leaves WHERE with nothing after it, which SQL Server
                // rejects, so the call ends in the catch and returns false.
                string updateSql = string.Format(@"UPDATE WxSmallPayAuthLog  SET {0} WHERE {1}", setAttSql, where);
                #region MyRegion
                // Uses the ExecuteSqlTran overload without parameters, so nothing is bound and all
                // values must already be in the text.
                if (NewBaseDal.ExecuteSqlTran(tran, updateSql) > 0)
                {
                    return true;
                }
                #endregion
                return false;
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
            // Forwards null for tran.
            return Delete(Id, null);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WxSmallPayAuthLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                // True only when the delete removed at least one row, so a missing Id returns
                // false.
                parameters[0].Value = Id;
                #region MyRegion
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                #endregion
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        ///  批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards null for tran.
            return DeleteList(ids, null);
        }
        /// <summary>
        ///  批量删除数据
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WxSmallPayAuthLog ");
                // ids is placed inside IN (...) as written, so it must be a comma-separated list
                // of numeric Ids such as "3,7,9". An empty string gives "in ()", a syntax error
                // that is caught and returns false. Any single match is enough to make the
                // affected count above zero and return true.
                strSql.Append(" where ID in (" + ids + ")  ");
                #region MyRegion
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                #endregion
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards null for tran.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WxSmallPayAuthLog ");
                // The inner Format places where after the keyword. The outer Format, with an empty
                // argument array, then reads that result as a format string again. A literal brace
                // in where must therefore be doubled, and a placeholder such as {0} throws
                // FormatException, which the catch turns into 0.
                strSql.Append(string.Format(string.Format(" where {0} ", where), new object[0]));
                #region MyRegion
                // Returns the affected count as given, unlike the bool-returning deletes. A result
                // of 0 means either nothing matched or an error was handled.
                int result = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
                #endregion
                return result;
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
        public virtual BraveRel.Model.WxSmallPayAuthLog GetModel(long Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select 	Id, ManufacturersId, QuarazoDataId, CreateTime, Creater, Type, Remark, AuthRemark, PaymentAmount, PaymentRemark, PaymentType, TransactionId, PayOrderNo 	");
                strSql.Append("  from WxSmallPayAuthLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but is returned only when a row exists.
                BraveRel.Model.WxSmallPayAuthLog model = new BraveRel.Model.WxSmallPayAuthLog();

                #region MyRegion
                // GetModel takes no SqlTransaction and calls Query without one.
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                #endregion

                // Only the first row is read. Since Id is matched by equality, a second row would
                // need a duplicate Id.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column comes back as DBNull, whose ToString is empty, so these checks
                    // skip parsing and leave the model's default value in place. Text columns such
                    // as Creater skip the check, so they become "" rather than null when the
                    // column is NULL.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    model.AuthRemark = ds.Tables[0].Rows[0]["AuthRemark"].ToString();
                    if (ds.Tables[0].Rows[0]["PaymentAmount"].ToString() != "")
                    {
                        // Both the ToString above and decimal.Parse use the current culture's
                        // number format, so the money text round-trips under one culture.
                        model.PaymentAmount = decimal.Parse(ds.Tables[0].Rows[0]["PaymentAmount"].ToString());
                    }
                    model.PaymentRemark = ds.Tables[0].Rows[0]["PaymentRemark"].ToString();
                    if (ds.Tables[0].Rows[0]["PaymentType"].ToString() != "")
                    {
                        model.PaymentType = int.Parse(ds.Tables[0].Rows[0]["PaymentType"].ToString());
                    }
                    model.TransactionId = ds.Tables[0].Rows[0]["TransactionId"].ToString();
                    model.PayOrderNo = ds.Tables[0].Rows[0]["PayOrderNo"].ToString();

                    return model;
                }
                // No row for this Id gives null, the same value as a handled error.
                return null;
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
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM WxSmallPayAuthLog ");
                // A blank strWhere returns the whole table. select * yields the columns in the
                // table's own order, not the order listed in GetModel.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                #region MyRegion
                // Only the first table of the DataSet is returned. After a handled exception the
                // caller gets null rather than an empty table.
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
                #endregion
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
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less drops the TOP clause and returns every matching row. For
                // example, top 5, fileNames "Id,PayOrderNo", strWhere "" and orderBy "CreateTime
                // desc" build "select  top 5 Id,PayOrderNo FROM  WxSmallPayAuthLog  order by
                // CreateTime desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  WxSmallPayAuthLog ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must not be blank. An empty value leaves
                // "order by" with nothing after it, the query fails and null is returned.
                strSql.Append(" order by " + orderBy);
                #region MyRegion
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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
                #region MyRegion
                // Paging is left to BaseDal.GetListByPager with all columns. strWhere, orderBy,
                // pageSize and pageIndex are passed unchanged, and Counts takes the value that
                // call assigns.
                return NewBaseDal.GetListByPager("WxSmallPayAuthLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the catch sets Counts to 0
                // alongside the null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(String fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                #region MyRegion
                // Same as the overload above, but with the caller's column list instead of *.
                return NewBaseDal.GetListByPager("WxSmallPayAuthLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


	}
}
