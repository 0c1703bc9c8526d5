/*
 * Data access for the YilianyunPrintSetting table: it builds SQL text and hands it to the BaseDal
 * helpers (Exists, ExecuteSqlTran, Query, GetListByPager) to check, insert, update, delete and
 * read rows. Key-based methods bind typed SqlParameters; the string-based overloads splice caller
 * text into the statement as written. Each overload without a SqlTransaction forwards null to its
 * transactional twin, so a caller can group several writes under one transaction by passing the
 * same tran. Every method that runs SQL catches exceptions, reports them to ExceptionHandler and
 * returns false, 0 or null instead of throwing.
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
	/// 数据访问类:YilianyunPrintSetting
	/// </summary>
	public class YilianyunPrintSetting:BaseDal
	{   
		/// <summary>
		/// Passes null as the database name to BaseDal; how BaseDal resolves that is decided there.
		/// </summary>
		public YilianyunPrintSetting()
          : base(null)
        { }
        /// <summary>
        /// Passes dbname through to BaseDal so the same queries can target another database.
        /// </summary>
        public YilianyunPrintSetting(string dbname)
            : base(dbname)
        { }


		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from YilianyunPrintSetting");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id ");
			// The BigInt size 8 matches the 8-byte long key held in Id.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// Calls BaseDal's Exists with the built count query; the result comes from there.
			return Exists(strSql.ToString(),parameters);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // A failure is reported and then read as "not found", so callers cannot tell an
                // error from a missing row.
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
			strSql.Append("select count(1) from YilianyunPrintSetting");
			// A blank or whitespace-only filter counts the whole table; a null filter throws here,
			// which the catch turns into false.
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
		public virtual bool Add(BraveRel.Model.YilianyunPrintSetting model)
		{
			// Null means no transaction is passed to the insert.
			return Add(model, null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.YilianyunPrintSetting model, SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into YilianyunPrintSetting(");
			// Id is inserted explicitly, so the caller must set model.Id before calling Add.
			strSql.Append("Id,QuarazoDataId,Machine_Code,IsDefault,PrintName,CreateTime");
			strSql.Append(") values (");
			strSql.Append("@Id,@QuarazoDataId,@Machine_Code,@IsDefault,@PrintName,@CreateTime");
			strSql.Append(") ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Machine_Code", SqlDbType.NVarChar,50),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
					new SqlParameter("@PrintName", SqlDbType.NVarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
			// Parameter indexes follow the order of the array above, so adding a column means
			// keeping both lists in the same order.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.QuarazoDataId;
			parameters[2].Value = model.Machine_Code;
			parameters[3].Value = model.IsDefault;
			parameters[4].Value = model.PrintName;
			parameters[5].Value = model.CreateTime;
			// True only when ExecuteSqlTran reports at least one affected row.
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
		public virtual bool Update(BraveRel.Model.YilianyunPrintSetting model)
		{
			return Update(model, null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.YilianyunPrintSetting model, SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update YilianyunPrintSetting set ");
			// Setting Id to @Id writes back the same value the where clause matches on, so the key
			// does not change.
			strSql.Append(" Id = @Id , ");
			strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
			strSql.Append(" Machine_Code = @Machine_Code , ");
			strSql.Append(" IsDefault = @IsDefault , ");
			strSql.Append(" PrintName = @PrintName  ");
			strSql.Append(" where ");
			// The row is found by all three of Id, QuarazoDataId and Machine_Code, so only
			// IsDefault and PrintName are changed, and CreateTime is left as it is; if any key
			// value differs from the stored row, nothing matches and the method returns false.
			strSql.Append(" Id = @Id and  ");
			strSql.Append(" QuarazoDataId = @QuarazoDataId and  ");
			strSql.Append(" Machine_Code = @Machine_Code  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Machine_Code", SqlDbType.NVarChar,50),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
					new SqlParameter("@PrintName", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.QuarazoDataId;
			parameters[2].Value = model.Machine_Code;
			parameters[3].Value = model.IsDefault;
			parameters[4].Value = model.PrintName;
			// Zero affected rows, such as when no row matches all three keys, gives false.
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
				// Both fragments are inserted verbatim, for example setAttSql "IsDefault=0" and
				// where "Machine_Code='A1'" give UPDATE YilianyunPrintSetting  SET IsDefault=0
				// WHERE Machine_Code='A1'.
				string strSql = string.Format("UPDATE YilianyunPrintSetting  SET {0} WHERE {1}", setAttSql, where);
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
			// Null means no transaction is passed to the delete.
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
			strSql.Append("delete from YilianyunPrintSetting ");
			// Deletes by Id alone, unlike Update, which matches three columns.
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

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
				strSql.Append("delete from YilianyunPrintSetting ");
				// ids is placed inside the parentheses as given, so it must already be a
				// comma-separated list such as "3,7,12".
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
				strSql.Append("delete from YilianyunPrintSetting ");
				// where is required: the clause is always emitted, so an empty string leaves
				// "where" with no condition.
				strSql.Append(string.Format(" where {0} ", where));
				// Returns the affected-row count from ExecuteSqlTran, while a failure returns 0
				// from the catch.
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
		public virtual BraveRel.Model.YilianyunPrintSetting GetModel(long Id)
		{
			
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, QuarazoDataId, Machine_Code, IsDefault, PrintName, CreateTime  ");
			strSql.Append("  from YilianyunPrintSetting ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			BraveRel.Model.YilianyunPrintSetting model=new BraveRel.Model.YilianyunPrintSetting();
			DataSet ds=Query(strSql.ToString(),parameters);
			// Only the first returned row is mapped; an Id match yields at most one row if Id is
			// unique.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database null turns into an empty string through ToString, so each such check
				// leaves the model's default value in place.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString()!="")
				{
					model.QuarazoDataId= Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
				}
				// String columns are copied without a null check, so a database null becomes an
				// empty string.
				model.Machine_Code=ds.Tables[0].Rows[0]["Machine_Code"].ToString();
				if(ds.Tables[0].Rows[0]["IsDefault"].ToString()!="")
				{
					// Accepts both "1" and the bool text "True", since a bit column read back as a
					// bool prints as "True" or "False".
					if((ds.Tables[0].Rows[0]["IsDefault"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsDefault"].ToString().ToLower()=="true"))
					{
					model.IsDefault=true;
					}
					else
					{
						model.IsDefault=false;
					}
				}
				model.PrintName=ds.Tables[0].Rows[0]["PrintName"].ToString();
				// DateTime.Parse reads the value's own string form, so it depends on the current
				// culture's date format.
				if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
				return model;
			}
			else
			{
				// Null means no row has this Id; the catch also returns null, so null can mean an
				// error too.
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
				strSql.Append(" FROM YilianyunPrintSetting ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// select * returns every column, and the first table of the DataSet holds the
				// result.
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
				// top 0 or less leaves out the TOP clause, so all matching rows are returned; top
				// 10 gives "select  top 10 ...".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}

				// fileNames is the column list as written, for example "Id,PrintName" or "*".
				strSql.Append(" " + fileNames + " FROM  YilianyunPrintSetting ");

				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// order by is always appended, so orderBy must hold a valid sort expression.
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
                // Paging, row counting and the output Counts are all done by BaseDal's
                // GetListByPager over every column.
                return GetListByPager("YilianyunPrintSetting", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // The out parameter must be set before leaving the method, so an error gives
                // Counts 0 and a null table.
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
                // Same as the paged GetList above, but only the comma-separated columns in fldName
                // are returned.
                return GetListByPager("YilianyunPrintSetting", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
