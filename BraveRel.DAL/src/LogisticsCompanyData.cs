/*
 * Reads and writes rows of the LogisticsCompanyData table, mapping each row to and from
 * BraveRel.Model.LogisticsCompanyData through the BaseDal helpers the class inherits. The keyed
 * methods bind typed SqlParameters on Id. The string overloads paste caller-built where, set,
 * id-list, field and order fragments straight into the SQL text. Each method that takes a
 * SqlTransaction can also run without one, through a default argument or an overload that passes
 * null, so a caller can group several writes in a transaction it owns. Except InsertExecuteSql,
 * each command or query reports its exceptions to ExceptionHandler and returns false, 0 or null,
 * so those results can mean failure as well as no rows.
 */
#region namespace

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.Redis;

#endregion


namespace BraveRel.DAL{
	/// <summary>
	/// 数据访问类:LogisticsCompanyData
	/// </summary>
	public class LogisticsCompanyData:BaseDal
    {
		#region 构造函数
        /// <summary>
        /// Both constructors only forward a database name to BaseDal. This one passes null, so how
        /// a missing name is handled is up to the base class.
        /// </summary>
        public LogisticsCompanyData():base(null)
		{
		}
        public LogisticsCompanyData(string dbname) : base(dbname) { }
		#endregion


		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public  virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
            try
            {
                // The count is bound through @Id and passed, with the optional transaction, to the
                // inherited Exists, which turns it into true or false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LogisticsCompanyData");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return base.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception e)
            {
                // A failed query is reported and answered with false, so callers cannot tell a
                // missing row from a database error.
                ExceptionHandler.HandleException(e);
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
                strSql.Append("select count(1) from LogisticsCompanyData");
                // A blank or whitespace-only where leaves the count over the whole table. A null
                // where throws inside the try and ends as false.
                if (where.Trim() != "")
                {
                    // The fragment is appended as written. For example, "Code='A1'" gives "select
                    // count(1) from LogisticsCompanyData where Code='A1'".
                    strSql.Append(" where " + where);
                }
                return base.Exists(strSql.ToString(), null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        public virtual bool InsertExecuteSql(string sql)
        {
            // Runs a statement built by the caller through the inherited ExecuteSql and returns
            // true when at least one row was affected. There is no try/catch here, so exceptions,
            // including one from a null sql, reach the caller.
            if (this.ExecuteSql(sql.ToString()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LogisticsCompanyData model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual  bool Add(BraveRel.Model.LogisticsCompanyData model, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into LogisticsCompanyData(");
                // Id is in the column list, so the caller must set the key before inserting. The
                // column list, the value list and the parameter array below are matched by
                // position, so they must change together.
                strSql.Append("Id,ManufacturersId,Name,Code,Linkman,Linkphone,Address,OrderIndex,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@Name,@Code,@Linkman,@Linkphone,@Address,@OrderIndex,@Release");
                strSql.Append(") ");
                // The declared sizes cap the values: SqlParameter cuts longer strings to 50
                // characters, or to 100 for Address.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Code", SqlDbType.NVarChar,50),
					new SqlParameter("@Linkman", SqlDbType.NVarChar,50),
					new SqlParameter("@Linkphone", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,100),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Values are assigned by index, so parameters[n] must stay aligned with the n-th
                // column named above.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.Code;
                parameters[4].Value = model.Linkman;
                parameters[5].Value = model.Linkphone;
                parameters[6].Value = model.Address;
                parameters[7].Value = model.OrderIndex;
                parameters[8].Value = model.Release;

                // Success means a row was inserted. A database error is caught below and also
                // yields false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LogisticsCompanyData model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LogisticsCompanyData model,SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update LogisticsCompanyData set ");
                // Id is both set and matched, so it is rewritten with its own value and cannot be
                // changed here. Every other column is overwritten with whatever the model holds,
                // defaults included.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" Code = @Code , ");
                strSql.Append(" Linkman = @Linkman , ");
                strSql.Append(" Linkphone = @Linkphone , ");
                strSql.Append(" Address = @Address , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Code", SqlDbType.NVarChar,50),
					new SqlParameter("@Linkman", SqlDbType.NVarChar,50),
					new SqlParameter("@Linkphone", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,100),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.Code;
                parameters[4].Value = model.Linkman;
                parameters[5].Value = model.Linkphone;
                parameters[6].Value = model.Address;
                parameters[7].Value = model.OrderIndex;
                parameters[8].Value = model.Release;

                // When no row has model.Id, zero rows are affected and the result is false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return this.Update(setAttSql,where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // Both fragments are spliced in as written. For example, setAttSql "Release=0"
                // with where "Id=7" gives "UPDATE LogisticsCompanyData  SET Release=0 WHERE Id=7",
                // so the caller owns the quoting and validity of the SQL.
                string cmdText = string.Format("UPDATE LogisticsCompanyData  SET {0} WHERE {1}", setAttSql, where);

                // Returns true when the WHERE matched at least one row, however many rows it
                // changed.
                if (this.ExecuteSqlTran(tran, cmdText) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id)
		{
			return Delete(Id, null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LogisticsCompanyData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Returns false when no row carries that Id, as it also does on error.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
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
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LogisticsCompanyData ");
                // ids goes inside IN (...) as it stands, so it must be a comma-separated key list.
                // For example, "3,5,8" gives "where ID in (3,5,8)". An empty string yields invalid
                // SQL, which is caught and returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                // Returns true once any listed row is deleted. Ids that had no row are not
                // reported.
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return this.DeleteByWhere(where, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LogisticsCompanyData ");
                // Unlike Exists and GetList, this method makes no blank check: an empty where
                // leaves a bare "where", which fails and returns 0.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the number of deleted rows rather than a flag.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // 0 here looks the same as a condition that matched nothing.
                return 0;
            }
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public  virtual BraveRel.Model.LogisticsCompanyData GetModel(Int64 Id)
		{
            try
            {

                StringBuilder strSql = new StringBuilder();
                // The columns are named explicitly, so each field lookup in the mapping below
                // finds its column.
                strSql.Append("select Id, ManufacturersId, Name, Code, Linkman, Linkphone, Address, OrderIndex, Release  ");
                strSql.Append("  from LogisticsCompanyData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.LogisticsCompanyData model = new BraveRel.Model.LogisticsCompanyData();
                // The model is created up front but returned only when a row comes back. Otherwise
                // the result is null, which is also the result on failure.
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is mapped, whatever the row count.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column arrives as DBNull, whose ToString is empty. These checks
                    // therefore skip Parse and keep the model's default for NULL values.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        // ManufacturersId is rebuilt from its text form by the Guid constructor.
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    // Text columns are copied through ToString, so a NULL becomes an empty string,
                    // not null.
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    model.Code = ds.Tables[0].Rows[0]["Code"].ToString();
                    model.Linkman = ds.Tables[0].Rows[0]["Linkman"].ToString();
                    model.Linkphone = ds.Tables[0].Rows[0]["Linkphone"].ToString();
                    model.Address = ds.Tables[0].Rows[0]["Address"].ToString();
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column arrives as a Boolean whose text is "True", which matches
                        // after ToLower. "1" is also accepted, and any other text sets false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                strSql.Append(" FROM LogisticsCompanyData ");
                // A blank strWhere returns every row and column. A null strWhere throws and yields
                // null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                // A top of zero or below drops the TOP clause and returns every match. For
                // example, top 10, fileNames "Id,Name", where "Release=1" and orderBy "OrderIndex"
                // build "select  top 10 Id,Name FROM  LogisticsCompanyData  where Release=1 order
                // by OrderIndex".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  LogisticsCompanyData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always added, so an empty orderBy breaks the statement and the
                // method returns null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
		}
		/// <summary>
		/// 获取复杂分页列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Only this paging overload passes strWhere through
                // SQLHelper.whereSQLFilterKeyWord before GetListByPager. The fldName overload
                // below hands it on unchanged.
                strWhere = BraveRel.Comm.SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("LogisticsCompanyData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // Counts is an out parameter and must be set on every path, so a failure reports 0
                // along with a null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获取复杂分页列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Pages like the overload above, but selects only the caller-chosen fldName
                // columns, and its strWhere skips the keyword filter.
                return GetListByPager("LogisticsCompanyData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }

        #endregion  BasicMethod

	}
}
