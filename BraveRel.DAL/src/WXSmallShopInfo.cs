/*
 * Maps rows of the WXSmallShopInfo table to and from Model.WXSmallShopInfo objects: existence
 * checks, inserts, updates, deletes, single-row reads, and plain or paged list queries. Each
 * overload without a SqlTransaction forwards to its transactional twin with null. Every statement
 * goes to helpers inherited from BaseDal (Exists, ExecuteSqlTran, Query, GetListByPager), which
 * are bound to the database name given to the constructor. Each method that runs SQL catches any
 * exception, passes it to ExceptionHandler.HandleException and returns false, 0 or null, so
 * callers see failure only through the return value. Id-based and model-based methods use
 * SqlParameters, while the where, set, id-list and column arguments are spliced into the statement
 * text as given.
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
	/// 数据访问类:小程序门店信息
	/// </summary>
	public class WXSmallShopInfo:BaseDal
	{

        #region  BasicMethod

        /// <summary>
        /// Passes null as the database name to BaseDal; use the string overload when the summary's
        /// named-database case applies.
        /// </summary>
        public WXSmallShopInfo() : base(null) { }

        /// <summary>
        /// 指定数据库操作 需要调用此方法
        /// </summary>
        public WXSmallShopInfo(string dbname)
            : base(dbname)
        {
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
			    // Counts rows with the given Id and lets the inherited Exists(sql, parameters)
			    // turn that count into a bool; BigInt with size 8 matches the 8-byte long.
			    strSql.Append("select count(1) from WXSmallShopInfo");
			    strSql.Append(" where ");
			    strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters ={
					new SqlParameter("@Id", SqlDbType.BigInt,8)		};
			    parameters[0].Value = Id;

			    return Exists(strSql.ToString(),parameters);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // A database error also yields false, so callers cannot tell it apart from a
                // missing row.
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
			    strSql.Append("select count(1) from WXSmallShopInfo");
			    // An empty or whitespace where counts the whole table; a null where throws on
			    // Trim, is caught below, and returns false.
			    if(where.Trim()!="")
			    {
			    	strSql.Append(" where "+where);
			    }
			    return Exists(strSql.ToString(), null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(Model.WXSmallShopInfo model)
		{
			// Runs the insert with a null transaction.
			return Add(model,null);
		}
        /// <summary>
        /// 增加一条数据（事务处理）
        /// </summary>
        public virtual bool Add(Model.WXSmallShopInfo model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into WXSmallShopInfo(");
                // The column list, the values list and the parameter array below must stay in the
                // same order, because values are assigned by array index. Id is written from the
                // model rather than generated by this statement.
                strSql.Append("Id,Phone,Linkman,Other,Description,SortNumber,CreateTime,ManufacturersId,CustomerId,ShopName,ShopAddress,Longitude,Latitude,BusinessHours");
                strSql.Append(") values (");
                strSql.Append("@Id,@Phone,@Linkman,@Other,@Description,@SortNumber,@CreateTime,@ManufacturersId,@CustomerId,@ShopName,@ShopAddress,@Longitude,@Latitude,@BusinessHours");
                strSql.Append(") ");
                SqlParameter[] parameters ={
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Phone", SqlDbType.VarChar,20),
					new SqlParameter("@Linkman", SqlDbType.VarChar,100),
					new SqlParameter("@Other", SqlDbType.VarChar,500),
					new SqlParameter("@Description", SqlDbType.Text),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ShopName", SqlDbType.VarChar,50),
					new SqlParameter("@ShopAddress", SqlDbType.VarChar,200),
					new SqlParameter("@Longitude", SqlDbType.VarChar,50),
					new SqlParameter("@Latitude", SqlDbType.VarChar,50),
					new SqlParameter("@BusinessHours", SqlDbType.VarChar,50)};
                // Indexes are positional: index 6 is CreateTime here, whereas Update has no
                // CreateTime and shifts every later index down by one.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Phone;
                parameters[2].Value = model.Linkman;
                parameters[3].Value = model.Other;
                parameters[4].Value = model.Description;
                parameters[5].Value = model.SortNumber;
                parameters[6].Value = model.CreateTime;
                parameters[7].Value = model.ManufacturersId;
                parameters[8].Value = model.CustomerId;
                parameters[9].Value = model.ShopName;
                parameters[10].Value = model.ShopAddress;
                // A null or empty Longitude or Latitude is stored as "0"; for example, a model
                // with Longitude "" inserts "0". Update has no such default and writes the model
                // value as it is.
                parameters[11].Value = string.IsNullOrEmpty(model.Longitude) ? "0" : model.Longitude;
                parameters[12].Value = string.IsNullOrEmpty(model.Latitude) ? "0" : model.Latitude;
                parameters[13].Value = model.BusinessHours;
                // Success means the insert affected at least one row.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
		public virtual bool Update(Model.WXSmallShopInfo model)
		{
			// Runs the full-row update with a null transaction.
			return Update(model,null);
		}

        /// <summary>
        /// 更新一条数据（事务处理）
        /// </summary>
        public virtual bool Update(Model.WXSmallShopInfo model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update WXSmallShopInfo set ");
                // Id is set to @Id and also matched by @Id in the WHERE clause, so the key never
                // changes. CreateTime is absent from the SET list, so an update keeps the stored
                // creation time.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" Phone = @Phone , ");
                strSql.Append(" Linkman = @Linkman , ");
                strSql.Append(" Other = @Other , ");
                strSql.Append(" Description = @Description , ");
                strSql.Append(" SortNumber = @SortNumber , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" ShopName = @ShopName , ");
                strSql.Append(" ShopAddress = @ShopAddress , ");
                strSql.Append(" Longitude = @Longitude , ");
                strSql.Append(" Latitude = @Latitude , ");
                strSql.Append(" BusinessHours = @BusinessHours  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters ={
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Phone", SqlDbType.VarChar,20),
					new SqlParameter("@Linkman", SqlDbType.VarChar,100),
					new SqlParameter("@Other", SqlDbType.VarChar,500),
					new SqlParameter("@Description", SqlDbType.Text),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ShopName", SqlDbType.VarChar,50),
					new SqlParameter("@ShopAddress", SqlDbType.VarChar,200),
					new SqlParameter("@Longitude", SqlDbType.VarChar,50),
					new SqlParameter("@Latitude", SqlDbType.VarChar,50),
					new SqlParameter("@BusinessHours", SqlDbType.VarChar,50)};
                // Values follow the 13-entry array above; CreateTime is skipped, so
                // ManufacturersId sits at index 6 here but at 7 in Add.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Phone;
                parameters[2].Value = model.Linkman;
                parameters[3].Value = model.Other;
                parameters[4].Value = model.Description;
                parameters[5].Value = model.SortNumber;
                parameters[6].Value = model.ManufacturersId;
                parameters[7].Value = model.CustomerId;
                parameters[8].Value = model.ShopName;
                parameters[9].Value = model.ShopAddress;
                parameters[10].Value = model.Longitude;
                parameters[11].Value = model.Latitude;
                parameters[12].Value = model.BusinessHours;
                // Returns false when no row has model.Id.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
            // Runs the free-form update with a null transaction.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据（事物）
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted verbatim. For example, setAttSql "SortNumber = 1"
                // and where "Id = 5" give "UPDATE WXSmallShopInfo  SET SortNumber = 1 WHERE Id =
                // 5".
                string strSql = string.Format("UPDATE WXSmallShopInfo  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                return false;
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
		public virtual bool Delete(long Id)
		{
			
			// Runs the delete with a null transaction.
			return Delete(Id,null);
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WXSmallShopInfo ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters ={
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                // Returns false when no row had that Id, as well as after an exception.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
			// Runs the batch delete with a null transaction.
			return DeleteList(ids,null);
		}

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WXSmallShopInfo ");
                // ids must be a comma-separated list of literals. For example, "3,7,9" yields
                // "where ID in (3,7,9)", and the method returns true if any of those rows was
                // deleted.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                return false;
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
            // Runs the conditional delete with a null transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WXSmallShopInfo ");
                // Unlike Exists and GetList, where is not checked for emptiness, so callers must
                // always supply a condition.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the number of deleted rows, which is 0 both when nothing matched and
                // after a caught exception.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return 0;
            }
        }

        public virtual int SqlExecute(string sqlstr)
        {
            try
            {
                // Executes the given statement text with no transaction and returns its
                // affected-row count, or 0 after an exception.
                return ExecuteSqlTran(null, sqlstr.ToString());
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual Model.WXSmallShopInfo GetModel(long Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, Phone, Linkman, Other, Description, SortNumber, CreateTime, ManufacturersId, CustomerId, ShopName, ShopAddress, Longitude, Latitude, BusinessHours  ");
                strSql.Append("  from WXSmallShopInfo ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters ={
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is filled only when the query returns a row; otherwise the method
                // returns null instead.
                Model.WXSmallShopInfo model = new Model.WXSmallShopInfo();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first returned row is read.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column converts to "", so these checks leave the model's default
                    // value in place; string columns become "" rather than null.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    model.Phone = ds.Tables[0].Rows[0]["Phone"].ToString();
                    model.Linkman = ds.Tables[0].Rows[0]["Linkman"].ToString();
                    model.Other = ds.Tables[0].Rows[0]["Other"].ToString();
                    model.Description = ds.Tables[0].Rows[0]["Description"].ToString();
                    if (ds.Tables[0].Rows[0]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // Parses the text form produced by ToString, so both conversions use the
                        // current culture.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    model.ShopName = ds.Tables[0].Rows[0]["ShopName"].ToString();
                    model.ShopAddress = ds.Tables[0].Rows[0]["ShopAddress"].ToString();
                    model.Longitude = ds.Tables[0].Rows[0]["Longitude"].ToString();
                    model.Latitude = ds.Tables[0].Rows[0]["Latitude"].ToString();
                    model.BusinessHours = ds.Tables[0].Rows[0]["BusinessHours"].ToString();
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
                // Both a missing row and an exception give null, so callers must null-check the
                // result.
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
                // Selects all columns, so the table's shape follows the database schema.
                strSql.Append("select * ");
                strSql.Append(" FROM WXSmallShopInfo ");
                // An empty or whitespace strWhere returns every row; a null strWhere throws and
                // the method returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Returns only the first table of the DataSet that Query produces.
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
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less omits TOP and returns all matching rows. For example, top 10,
                // fileNames "Id,ShopName" and orderBy "SortNumber" produce "select  top 10
                // Id,ShopName FROM  WXSmallShopInfo  order by SortNumber".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  WXSmallShopInfo ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The ORDER BY is appended unconditionally, so callers must always pass a column
                // in orderBy.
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
        /// 分页获取数据列表及记录总数
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // strWhere is passed through SQLHelper.whereSQLFilterKeyWord before paging; the
                // overload with fldName below sends strWhere without this step.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Uses "*" for the column list; Counts is filled by GetListByPager, and the
                // summary describes it as the total record count.
                return GetListByPager("WXSmallShopInfo", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // The out parameter must be assigned on every path, so the failure path sets
                // Counts to 0 and returns null.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表及记录总数
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // fldName chooses the returned columns, and paging, ordering and Counts are
                // handled by GetListByPager as in the overload above.
                return GetListByPager("WXSmallShopInfo", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // As above, a failure sets Counts to 0 and returns null instead of a table.
                Counts = 0;
                return null;
            }
        }

        #endregion  BasicMethod
    }
}
