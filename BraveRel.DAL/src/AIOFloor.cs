/*
 * Maps AIOFloor rows to and from BraveRel.Model.AIOFloor through the BaseDal helpers Exists,
 * ExecuteSqlTran, Query and GetListByPager. Each method builds its SQL text, fills SqlParameter
 * values from the model or an id, and passes both to one of those helpers. Overloads without a
 * SqlTransaction forward null, so the same code runs alone or inside a caller's transaction. Every
 * method except DataRowToModel catches exceptions, hands them to ExceptionHandler.HandleException
 * and returns false, 0 or null instead, so those values can mean either no match or a failed call.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:AIOFloor
	/// </summary>
	public class AIOFloor : BaseDal
	{
		/// <summary>
		/// Both constructors hand a database name to BaseDal; the parameterless one passes null.
		/// </summary>
		public AIOFloor() : base(null) { }
		public AIOFloor(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
			{
				// Counts rows with this Id through the transaction-aware BaseDal.Exists; the count
				// is turned into a bool there.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from AIOFloor");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				return Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// A caught failure is reported as false, the same answer as a missing row.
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
				strSql.Append("select count(1) from AIOFloor");
				// A where of only spaces counts every row; a null where throws on Trim and the
				// catch returns false. The text goes in as written, e.g. "Type = 2" gives select
				// count(1) from AIOFloor where Type = 2.
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				return Exists(strSql.ToString(), null);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AIOFloor model)
		{
			// Passes a null transaction so the insert runs on its own.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AIOFloor model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into AIOFloor(");
				// Id is left out of the column list, and the batch ends with select @@IDENTITY.
				// The method only returns whether ExecuteSqlTran's result is above zero, so the
				// new Id is not handed back to the caller.
				strSql.Append("[Id2],[FileUploadKey],[ManufacturersId],[IsMainPage],[Type],[Name],[TemplateId],[SortNumber],[CreateTime]");
				strSql.Append(") values (");
				strSql.Append("@Id2,@FileUploadKey,@ManufacturersId,@IsMainPage,@Type,@Name,@TemplateId,@SortNumber,@CreateTime");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				// The order of this array must match the index assignments below; index 8 is
				// CreateTime.
				SqlParameter[] parameters = {
					new SqlParameter("@Id2", SqlDbType.NVarChar),
					new SqlParameter("@FileUploadKey", SqlDbType.NVarChar),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsMainPage", SqlDbType.Bit,1),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.NVarChar),
					new SqlParameter("@TemplateId", SqlDbType.Int,4),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
				parameters[0].Value = model.Id2;
				parameters[1].Value = model.FileUploadKey;
				parameters[2].Value = model.ManufacturersId;
				parameters[3].Value = model.IsMainPage;
				parameters[4].Value = model.Type;
				parameters[5].Value = model.Name;
				parameters[6].Value = model.TemplateId;
				parameters[7].Value = model.SortNumber;
				// DateTime.MinValue marks an unset time: a model created with new and no
				// CreateTime sends DBNull, so the row gets NULL in CreateTime.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[8].Value = model.CreateTime;
				}
				else
				{
					parameters[8].Value = DBNull.Value;
				}
				// True only when ExecuteSqlTran reports a result above zero; a caught exception
				// gives false.
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AIOFloor model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AIOFloor model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the set list, so this update never changes it, and Id only
				// selects the row.
				strSql.Append("update AIOFloor set ");
				strSql.Append(" [Id2] = @Id2 , ");
				strSql.Append(" [FileUploadKey] = @FileUploadKey , ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [IsMainPage] = @IsMainPage , ");
				strSql.Append(" [Type] = @Type , ");
				strSql.Append(" [Name] = @Name , ");
				strSql.Append(" [TemplateId] = @TemplateId , ");
				strSql.Append(" [SortNumber] = @SortNumber ");
				strSql.Append(" where Id = @Id ");
				// @Id comes last (index 8) because it is used only in the where clause.
				SqlParameter[] parameters = {
					new SqlParameter("@Id2", SqlDbType.NVarChar),
					new SqlParameter("@FileUploadKey", SqlDbType.NVarChar),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsMainPage", SqlDbType.Bit,1),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.NVarChar),
					new SqlParameter("@TemplateId", SqlDbType.Int,4),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.Id2;
				parameters[1].Value = model.FileUploadKey;
				parameters[2].Value = model.ManufacturersId;
				parameters[3].Value = model.IsMainPage;
				parameters[4].Value = model.Type;
				parameters[5].Value = model.Name;
				parameters[6].Value = model.TemplateId;
				parameters[7].Value = model.SortNumber;
				parameters[8].Value = model.Id;
				// False means either no row had that Id or the statement failed.
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 带事务的更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
			{
				// Both strings are inserted as written: setAttSql "SortNumber = 3" and where "Id =
				// 12" give UPDATE AIOFloor SET SortNumber = 3 WHERE Id = 12. WHERE is always
				// emitted, so where must not be empty.
				string sqlStr = string.Format("UPDATE AIOFloor SET {0} WHERE {1}", setAttSql, where);
				return ExecuteSqlTran(tran, sqlStr) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
		/// 带事务的删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from AIOFloor ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// True when ExecuteSqlTran reports a result above zero, so deleting a missing Id
				// gives false.
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
		/// 带事务的批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from AIOFloor ");
				// ids is a comma-separated list placed inside IN: "4,8,15" yields where Id in
				// (4,8,15). An empty string gives in (), which fails and returns false.
				strSql.Append(" where Id in (" + ids + ")  ");
				return ExecuteSqlTran(tran, strSql.ToString()) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 根据条件删除
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where, null);
		}
		/// <summary>
		/// 带事务的根据条件删除
		/// </summary>
		/// <returns>返回受影响的行数</returns>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from AIOFloor ");
				strSql.Append(string.Format(" where {0} ", where));
				// Returns ExecuteSqlTran's result as the affected-row count; 0 also stands for a
				// caught failure.
				return ExecuteSqlTran(tran, strSql.ToString());
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return 0;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.AIOFloor GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// select * is needed because DataRowToModel reads every column by name.
				strSql.Append("select * from AIOFloor ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				// Only the first row is mapped; no match returns null, as does a caught failure.
				if (ds.Tables[0].Rows.Count > 0)
				{
					return DataRowToModel(ds.Tables[0].Rows[0]);
				}
				else
				{
					return null;
				}
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return null;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.AIOFloor DataRowToModel(DataRow row)
		{
			// There is no try/catch here: a missing column or a value that fails to parse
			// propagates to the caller, and GetModel catches it. A null row yields a model with
			// default values.
			BraveRel.Model.AIOFloor model = new BraveRel.Model.AIOFloor();
			if (row != null)
			{
				// DataRow gives DBNull, not null, for a NULL cell, so these null checks pass for
				// any present column; DBNull.ToString() is empty, so NULL Id2, FileUploadKey and
				// Name become "".
				if (row["Id2"] != null)
				{
					model.Id2 = row["Id2"].ToString();
				}
				if (row["FileUploadKey"] != null)
				{
					model.FileUploadKey = row["FileUploadKey"].ToString();
				}
				// The empty-string test is what skips NULL numeric, Guid and date cells, leaving
				// the model's defaults.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["IsMainPage"] != null && row["IsMainPage"].ToString() != "")
				{
					// A bit column reads as "True" or "False", so ToLower matches "true"; "1"
					// covers integer-typed values. Any other non-empty text sets false.
					if ((row["IsMainPage"].ToString() == "1") || (row["IsMainPage"].ToString().ToLower() == "true"))
					{
						model.IsMainPage = true;
					}
					else
					{
						model.IsMainPage = false;
					}
				}
				if (row["Type"] != null && row["Type"].ToString() != "")
				{
					model.Type = int.Parse(row["Type"].ToString());
				}
				if (row["Name"] != null)
				{
					model.Name = row["Name"].ToString();
				}
				if (row["TemplateId"] != null && row["TemplateId"].ToString() != "")
				{
					model.TemplateId = int.Parse(row["TemplateId"].ToString());
				}
				if (row["SortNumber"] != null && row["SortNumber"].ToString() != "")
				{
					model.SortNumber = int.Parse(row["SortNumber"].ToString());
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					// The DateTime is turned into text and parsed back with the current culture's
					// format; the default text form has no fractions of a second, so they are
					// lost.
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
			}
			return model;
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
				strSql.Append(" FROM AIOFloor ");
				// A blank strWhere returns the whole table; a null one throws on Trim and the
				// catch returns null.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
				// top of 0 or less adds no limit, so every matching row is returned.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				// fileNames is the select list as written, e.g. "Id, Name". order by is always
				// appended, so orderBy must name at least one column.
				strSql.Append(" " + fileNames + " FROM AIOFloor ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return null;
			}
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		/// <param name="Counts">总条数</param>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Paging and the total count are left to BaseDal.GetListByPager, given this table
				// and all columns.
				return GetListByPager("AIOFloor", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An out parameter must be assigned before returning, so the failure path sets
				// Counts to 0.
				Counts = 0;
				return null;
			}
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		/// <param name="Counts">总条数</param>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Same as the overload above, but fldName chooses the columns.
				return GetListByPager("AIOFloor", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				Counts = 0;
				return null;
			}
		}
		#endregion  BasicMethod
	}
}
