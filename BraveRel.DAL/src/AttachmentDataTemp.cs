/*
 * Reads and writes rows of the AttachmentDataTemp table, mapping them to and from
 * BraveRel.Model.AttachmentDataTemp through nine columns keyed by a Guid Id. Its methods follow
 * the same pattern as the AttachmentData class: build SQL text, hand it to a BaseDal helper and
 * convert the result into a bool, count, model or DataTable, with transaction-less overloads
 * forwarding null. The column set and types differ: ItemId is text, Category, OrderIndex and
 * Release are 64-bit numbers, and names are sent as VarChar. Exceptions raised in the worker
 * overloads go to ExceptionHandler.HandleException and are answered with false, 0 or null.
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
	/// 数据访问类:AttachmentDataTemp
	/// </summary>
	public class AttachmentDataTemp:BaseDal
	{
		/// <summary>
		/// As in the other data class, the parameterless constructor hands BaseDal a null database
		/// name and the string overload passes a caller-chosen one.
		/// </summary>
		public AttachmentDataTemp()
            : base(null)
		{}
        public AttachmentDataTemp(string dbname)
            : base(dbname)
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // Id is sent as a UniqueIdentifier parameter, and tran, which defaults to null, lets
            // the check join an open transaction.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AttachmentDataTemp");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch(Exception ex)
            {
                // Errors also produce false, so false cannot tell a missing row from a failure.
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
                strSql.Append("select count(1) from AttachmentDataTemp");
                // A blank where counts the whole table; a null where throws on Trim and is caught
                // as false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // This base Exists overload is called without a transaction.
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
        public virtual bool Add(BraveRel.Model.AttachmentDataTemp model)
        {
            return Add(model, null);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AttachmentDataTemp model,SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into AttachmentDataTemp(");
                // Id is a Guid supplied by the caller, not generated here; the column order must
                // match the values list and the parameter indexes.
                strSql.Append("Id,ManufacturersId,SaveName,OldName,Size,Category,ItemId,OrderIndex,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@SaveName,@OldName,@Size,@Category,@ItemId,@OrderIndex,@Release");
                strSql.Append(") ");

                // Types follow this table's columns: names as VarChar(200), ItemId as VarChar(50),
                // and Category, OrderIndex and Release as BigInt; each array index must match the
                // Value assignment below it.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SaveName", SqlDbType.VarChar,200),
					new SqlParameter("@OldName", SqlDbType.VarChar,200),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@Category", SqlDbType.BigInt,8),
					new SqlParameter("@ItemId", SqlDbType.VarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.BigInt,8),
					new SqlParameter("@Release", SqlDbType.BigInt,8)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.SaveName;
                parameters[3].Value = model.OldName;
                parameters[4].Value = model.Size;
                parameters[5].Value = model.Category;
                parameters[6].Value = model.ItemId;
                parameters[7].Value = model.OrderIndex;
                parameters[8].Value = model.Release;
                // The ExecuteSqlTran result is read as an affected-row count, so one inserted row
                // gives true.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        public virtual bool Update(BraveRel.Model.AttachmentDataTemp model)
        {
            return Update(model, null);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AttachmentDataTemp model,SqlTransaction tran)
		{
			try
			{
			// Id is set to itself, so the other eight columns of the row whose Id equals model.Id
			// are overwritten; when no row matches, the count is 0 and the method returns false.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update AttachmentDataTemp set ");
			strSql.Append(" Id = @Id , ");
			strSql.Append(" ManufacturersId = @ManufacturersId , ");
			strSql.Append(" SaveName = @SaveName , ");
			strSql.Append(" OldName = @OldName , ");
			strSql.Append(" Size = @Size , ");
			strSql.Append(" Category = @Category , ");
			strSql.Append(" ItemId = @ItemId , ");
			strSql.Append(" OrderIndex = @OrderIndex , ");
			strSql.Append(" Release = @Release  ");
			strSql.Append(" where ");
            strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SaveName", SqlDbType.VarChar,200),
					new SqlParameter("@OldName", SqlDbType.VarChar,200),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@Category", SqlDbType.BigInt,8),
					new SqlParameter("@ItemId", SqlDbType.VarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.BigInt,8),
					new SqlParameter("@Release", SqlDbType.BigInt,8)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.SaveName;
			parameters[3].Value = model.OldName;
			parameters[4].Value = model.Size;
			parameters[5].Value = model.Category;
			parameters[6].Value = model.ItemId;
			parameters[7].Value = model.OrderIndex;
			parameters[8].Value = model.Release;
            if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings are raw SQL, e.g. "Release = 1" and "ItemId = 'A1'" give "UPDATE
                // AttachmentDataTemp  SET Release = 1 WHERE ItemId = 'A1'"; ItemId is text here,
                // so literals compared with it need quotes.
                string strSql = string.Format(@"UPDATE AttachmentDataTemp  SET {0} WHERE {1}", setAttSql, where);

                if (ExecuteSqlTran(tran, strSql) > 0)
                    return true;
                else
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
		public virtual bool Delete(Guid Id)
		{
            return Delete(Id, null);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AttachmentDataTemp ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;
                // false covers both a missing Id and an error caught below.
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
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AttachmentDataTemp ");
                // Because Id is a uniqueidentifier, each entry in ids must be a quoted Guid
                // literal, separated by commas; true once at least one row is removed.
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
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AttachmentDataTemp ");
                // The where keyword is always written, so where must hold a predicate; the raw
                // affected-row count is returned, with 0 also meaning an error.
                strSql.Append(string.Format(@" where {0} ", where));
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
		public virtual BraveRel.Model.AttachmentDataTemp GetModel(Guid Id)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, ManufacturersId, SaveName, OldName, Size, Category, ItemId, OrderIndex, Release  ");
			strSql.Append("  from AttachmentDataTemp ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = Id;

			// The new model is returned only if the query finds a row; otherwise the method
			// returns null.
			BraveRel.Model.AttachmentDataTemp model=new BraveRel.Model.AttachmentDataTemp();
			DataSet ds= Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					// An empty ToString marks a NULL column and leaves the default; otherwise
					// Guid.Parse reads the uniqueidentifier's string form.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id= Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					// Names are copied directly, so a NULL becomes "".
					model.SaveName=ds.Tables[0].Rows[0]["SaveName"].ToString();
					model.OldName=ds.Tables[0].Rows[0]["OldName"].ToString();
					if(ds.Tables[0].Rows[0]["Size"].ToString()!="")
					{
						model.Size=long.Parse(ds.Tables[0].Rows[0]["Size"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Category"].ToString()!="")
					{
						// Category is parsed with long.Parse to match its BigInt column.
						model.Category=long.Parse(ds.Tables[0].Rows[0]["Category"].ToString());
					}
					// ItemId is a text column here, so it is copied without parsing, and NULL
					// becomes "".
					model.ItemId=ds.Tables[0].Rows[0]["ItemId"].ToString();
					if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=long.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						// Release is stored as a number rather than a flag, so a stored 1 becomes
						// 1 through long.Parse.
						model.Release=long.Parse(ds.Tables[0].Rows[0]["Release"].ToString());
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
                ExceptionHandler.HandleException(ex);
                // null is returned for errors as well as for a missing row.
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
				strSql.Append(" FROM AttachmentDataTemp ");
				// A blank strWhere returns every row; a null one throws on Trim and ends in the
				// catch with null.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+ strWhere);
				}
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
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
                // A top of 0 or less leaves out TOP, returning every matching row.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
				strSql.Append(" "+fileNames+" FROM  AttachmentDataTemp ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// The order by clause is always added, so orderBy must name at least one column.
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
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Paging and the total count are left to GetListByPager with all columns; on error
				// Counts is 0 and the table is null.
				return GetListByPager("AttachmentDataTemp", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same paging call as above, but fldName chooses the selected columns.
                return GetListByPager("AttachmentDataTemp", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
