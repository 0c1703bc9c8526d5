/*
 * Reads and writes rows of the AttachmentData table, mapping each row to and from
 * BraveRel.Model.AttachmentData through a fixed list of thirteen columns. Most methods build a SQL
 * string, hand it to a BaseDal helper (Exists, ExecuteSqlTran, Query or GetListByPager) and turn
 * the outcome into a bool, a row count, a model or a DataTable. Overloads without a SqlTransaction
 * forward null, so the caller decides whether an operation joins an open transaction. Inside the
 * try blocks an exception goes to ExceptionHandler.HandleException and is replaced by false, 0 or
 * null, so callers see a failure the same way as a missing row.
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
	/// 数据访问类:AttachmentData
	/// </summary>
	public class AttachmentData:BaseDal
	{
		/// <summary>
		/// The parameterless constructor gives BaseDal a null database name, while the string
		/// overload passes the caller's name through; how either is resolved is left to BaseDal.
		/// </summary>
		public AttachmentData()
            : base(null)
		{}
        public AttachmentData(string dbname)
            : base(dbname)
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Id travels as a BigInt parameter rather than as spliced text, and tran, which
            // defaults to null, goes to the base Exists so the lookup can run inside an open
            // transaction.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AttachmentData");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch(Exception ex)
            {
                // Any failure, such as a lost connection, also comes back as false, so false means
                // either no row or an error.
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
                strSql.Append("select count(1) from AttachmentData");
                // A null where throws on Trim and is caught below, giving false; a blank where
                // drops the clause, so the count covers the whole table.
                if (where.Trim() != "")
                {
                    // The where text is appended as is after the keyword, so it must be a complete
                    // SQL predicate such as "ItemId = 5".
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
        /// Passes the statement straight to BaseDal.ExecuteSql with no try block, so unlike the
        /// other methods here an exception reaches the caller.
        /// </summary>
        public virtual int executeSql(string SQLString)
        {
            return ExecuteSql(SQLString);
        }
        public virtual bool Add(BraveRel.Model.AttachmentData model)
        {
            return Add(model, null);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AttachmentData model,SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into AttachmentData(");
                // Id is written explicitly, so model.Id must be set before the insert; this column
                // order must stay aligned with the values list, the parameter array and the index
                // assignments below.
                strSql.Append("Id,IsDefault,IsWaterMark,IsMatch,RelativePath,SaveName,OldName,Size,Category,ItemId,OrderIndex,Release,ManufacturersId");
                strSql.Append(") values (");
                strSql.Append("@Id,@IsDefault,@IsWaterMark,@IsMatch,@RelativePath,@SaveName,@OldName,@Size,@Category,@ItemId,@OrderIndex,@Release,@ManufacturersId");
                strSql.Append(") ");

                // Each parameter's position in this array is the index used by the Value
                // assignments, so adding a column means extending the column list, the values
                // list, this array and the assignments together.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
					new SqlParameter("@IsWaterMark", SqlDbType.Bit,1),
					new SqlParameter("@IsMatch", SqlDbType.Bit,1),
					new SqlParameter("@RelativePath", SqlDbType.NVarChar,500),
					new SqlParameter("@SaveName", SqlDbType.NVarChar,200),
					new SqlParameter("@OldName", SqlDbType.NVarChar,200),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@ItemId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.IsDefault;
                parameters[2].Value = model.IsWaterMark;
                parameters[3].Value = model.IsMatch;
                parameters[4].Value = model.RelativePath;
                parameters[5].Value = model.SaveName;
                parameters[6].Value = model.OldName;
                parameters[7].Value = model.Size;
                parameters[8].Value = model.Category;
                parameters[9].Value = model.ItemId;
                parameters[10].Value = model.OrderIndex;
                parameters[11].Value = model.Release;
                parameters[12].Value = model.ManufacturersId;
                // The result of ExecuteSqlTran is read as an affected-row count: one inserted row
                // gives 1 and true, and zero gives false.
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
        public virtual bool Update(BraveRel.Model.AttachmentData model)
        {
            return Update(model, null);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AttachmentData model,SqlTransaction tran)
		{
			try
			{
			// Id is both set and matched, so it keeps its value; every other column of the row
			// whose Id equals model.Id is rewritten, and model properties left at their defaults
			// overwrite the stored values.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update AttachmentData set ");
			strSql.Append(" Id = @Id , ");
			strSql.Append(" IsDefault = @IsDefault , ");
			strSql.Append(" IsWaterMark = @IsWaterMark , ");
			strSql.Append(" IsMatch = @IsMatch , ");
			strSql.Append(" RelativePath = @RelativePath , ");
			strSql.Append(" SaveName = @SaveName , ");
			strSql.Append(" OldName = @OldName , ");
			strSql.Append(" Size = @Size , ");
			strSql.Append(" Category = @Category , ");
			strSql.Append(" ItemId = @ItemId , ");
			strSql.Append(" OrderIndex = @OrderIndex , ");
			strSql.Append(" Release = @Release , ");
			strSql.Append(" ManufacturersId = @ManufacturersId  ");
			strSql.Append(" where ");
            strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
					new SqlParameter("@IsWaterMark", SqlDbType.Bit,1),
					new SqlParameter("@IsMatch", SqlDbType.Bit,1),
					new SqlParameter("@RelativePath", SqlDbType.NVarChar,500),
					new SqlParameter("@SaveName", SqlDbType.NVarChar,200),
					new SqlParameter("@OldName", SqlDbType.NVarChar,200),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@ItemId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.IsDefault;
			parameters[2].Value = model.IsWaterMark;
			parameters[3].Value = model.IsMatch;
			parameters[4].Value = model.RelativePath;
			parameters[5].Value = model.SaveName;
			parameters[6].Value = model.OldName;
			parameters[7].Value = model.Size;
			parameters[8].Value = model.Category;
			parameters[9].Value = model.ItemId;
			parameters[10].Value = model.OrderIndex;
			parameters[11].Value = model.Release;
			parameters[12].Value = model.ManufacturersId;
            // When no row has model.Id the count is 0 and the method returns false; it does not
            // fall back to an insert.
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
                // setAttSql and where are inserted as raw SQL text, e.g. "Release = 1" and "ItemId
                // = 7" give "UPDATE AttachmentData  SET Release = 1 WHERE ItemId = 7"; true means
                // at least one row changed.
                string strSql = string.Format(@"UPDATE AttachmentData  SET {0} WHERE {1}", setAttSql, where);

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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AttachmentData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                // Returns false both when no row had this Id and, through the catch, on an error.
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
                strSql.Append("delete from AttachmentData ");
                // ids is a comma-separated list placed inside IN, e.g. "3,8,12" becomes " where ID
                // in (3,8,12)"; true once at least one listed row is removed.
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
                strSql.Append("delete from AttachmentData ");
                // Unlike Exists and GetList, the where keyword is always written, so where must
                // hold a predicate; the raw affected-row count is returned, and 0 also stands for
                // an error.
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
		public virtual BraveRel.Model.AttachmentData GetModel(long Id)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, IsDefault, IsWaterMark, IsMatch, RelativePath, SaveName, OldName, Size, Category, ItemId, OrderIndex, Release, ManufacturersId  ");
			strSql.Append("  from AttachmentData ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// The model is created before the query but is only returned when a row is found; no
			// row gives null.
			BraveRel.Model.AttachmentData model=new BraveRel.Model.AttachmentData();
			DataSet ds= Query(strSql.ToString(),parameters);
				// Only the first row of the result is mapped.
				if(ds.Tables[0].Rows.Count>0)
				{
					// DBNull.ToString() is the empty string, so each "" check skips a NULL column
					// and leaves the model's default for that property.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["IsDefault"].ToString()!="")
					{
					// A bit column comes back as a bool whose ToString is "True" or "False";
					// lowering it matches "true", "1" covers a numeric form, and any other text
					// gives false.
					if((ds.Tables[0].Rows[0]["IsDefault"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsDefault"].ToString().ToLower()=="true"))
					{
						model.IsDefault=true;
					}
					else
					{
						model.IsDefault=false;
					}
					}
					if(ds.Tables[0].Rows[0]["IsWaterMark"].ToString()!="")
					{
					if((ds.Tables[0].Rows[0]["IsWaterMark"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsWaterMark"].ToString().ToLower()=="true"))
					{
						model.IsWaterMark=true;
					}
					else
					{
						model.IsWaterMark=false;
					}
					}
					if(ds.Tables[0].Rows[0]["IsMatch"].ToString()!="")
					{
					if((ds.Tables[0].Rows[0]["IsMatch"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsMatch"].ToString().ToLower()=="true"))
					{
						model.IsMatch=true;
					}
					else
					{
						model.IsMatch=false;
					}
					}
					// String columns are copied without a check, so a NULL becomes "" rather than
					// null.
					model.RelativePath=ds.Tables[0].Rows[0]["RelativePath"].ToString();
					model.SaveName=ds.Tables[0].Rows[0]["SaveName"].ToString();
					model.OldName=ds.Tables[0].Rows[0]["OldName"].ToString();
					if(ds.Tables[0].Rows[0]["Size"].ToString()!="")
					{
						model.Size=long.Parse(ds.Tables[0].Rows[0]["Size"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Category"].ToString()!="")
					{
						model.Category=int.Parse(ds.Tables[0].Rows[0]["Category"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ItemId"].ToString()!="")
					{
						model.ItemId=long.Parse(ds.Tables[0].Rows[0]["ItemId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
						model.Release=true;
					}
					else
					{
						model.Release=false;
					}
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						// The uniqueidentifier value is parsed back from its string form with
						// Guid.Parse.
						model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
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
                // null here signals an error, while the else branch above also returns null for a
                // missing row.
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
				strSql.Append(" FROM AttachmentData ");
				// A null strWhere throws on Trim and ends in the catch, returning null; a blank
				// one selects every row with all columns.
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
                // A top of 0 or less omits TOP so all matches come back; e.g. top 10, fileNames
                // "Id,SaveName", strWhere "Release=1" and orderBy "OrderIndex" give "select  top
                // 10 Id,SaveName FROM  AttachmentData  where Release=1 order by OrderIndex".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
				strSql.Append(" "+fileNames+" FROM  AttachmentData ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// The order by clause is always appended, so orderBy must name at least one
				// column.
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
				// Paging and the total row count are left to BaseDal.GetListByPager with all
				// columns selected; on error Counts is set to 0 and the table is null.
				return GetListByPager("AttachmentData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
                // Same as the overload above, except that the selected columns come from fldName.
                return GetListByPager("AttachmentData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
