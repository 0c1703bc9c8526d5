/*
 * Reads and writes the WXSmallAttachment table as BraveRel.Model.WXSmallAttachment objects,
 * running SQL text through the inherited BaseDal helpers Exists, ExecuteSqlTran, Query and
 * GetListByPager. Most write methods come in pairs: the short form passes a null transaction to a
 * transactional form, which builds the statement and hands the transaction on. Typed values travel
 * as SqlParameters. Caller-supplied where, set, ids, column and order text is concatenated into
 * the SQL as given. Each method that builds SQL catches any exception, passes it to
 * ExceptionHandler.HandleException and answers false, 0 or null. GetModel runs its first matching
 * row through DataRowToModel.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:WXSmallAttachment
	/// </summary>
	public class WXSmallAttachment : BaseDal
	{
		/// <summary>
		/// Hands null to the BaseDal constructor as the database name; the overload below forwards
		/// a caller-given dbname instead.
		/// </summary>
		public WXSmallAttachment() : base(null) { }
		public WXSmallAttachment(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The transaction argument defaults to null, so callers outside a transaction can omit
			// it. It goes to the BaseDal Exists overload ahead of the SQL, with Id bound as a
			// BigInt parameter.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from WXSmallAttachment");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				return Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
				strSql.Append("select count(1) from WXSmallAttachment");
				// A blank or whitespace-only where counts the whole table. A null where throws on
				// Trim inside the try, so the catch returns false.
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
		public virtual bool Add(BraveRel.Model.WXSmallAttachment model)
		{
			// Supplies a null transaction, so all insert logic lives in the overload below.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WXSmallAttachment model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into WXSmallAttachment(");
				strSql.Append("[ManufacturersId],[SaveName],[OldName],[Size],[Type],[Category],[ItemId],[SortNumber],[CreateTime],[LinkUrl],[Describe],[DetailId],[DetailType],[PicUrl],[DetailName]");
				strSql.Append(") values (");
				strSql.Append("@ManufacturersId,@SaveName,@OldName,@Size,@Type,@Category,@ItemId,@SortNumber,@CreateTime,@LinkUrl,@Describe,@DetailId,@DetailType,@PicUrl,@DetailName");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				// SqlClient binds these by parameter name, but the Value assignments below go by
				// array index. Adding or moving a column means keeping the array order and the
				// indexes in step; for example, index 8 must remain @CreateTime for the null
				// handling below.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SaveName", SqlDbType.NVarChar),
					new SqlParameter("@OldName", SqlDbType.NVarChar),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@ItemId", SqlDbType.BigInt,8),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@LinkUrl", SqlDbType.NVarChar),
					new SqlParameter("@Describe", SqlDbType.NVarChar),
					new SqlParameter("@DetailId", SqlDbType.NVarChar),
					new SqlParameter("@DetailType", SqlDbType.Int,4),
					new SqlParameter("@PicUrl", SqlDbType.NVarChar),
					new SqlParameter("@DetailName", SqlDbType.NVarChar)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.SaveName;
				parameters[2].Value = model.OldName;
				parameters[3].Value = model.Size;
				parameters[4].Value = model.Type;
				parameters[5].Value = model.Category;
				parameters[6].Value = model.ItemId;
				parameters[7].Value = model.SortNumber;
				// DateTime.MinValue (year 1) lies below the start of the SQL Server datetime range
				// in 1753. An unset CreateTime is therefore sent as DBNull and stored as NULL, so
				// the insert does not fail on an out-of-range date.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[8].Value = model.CreateTime;
				}
				else
				{
					parameters[8].Value = DBNull.Value;
				}
				parameters[9].Value = model.LinkUrl;
				parameters[10].Value = model.Describe;
				parameters[11].Value = model.DetailId;
				parameters[12].Value = model.DetailType;
				parameters[13].Value = model.PicUrl;
				parameters[14].Value = model.DetailName;
				// Gives true only when ExecuteSqlTran returns a positive number. Zero or less
				// gives false, and so does any exception, through the catch.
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
		public virtual bool Update(BraveRel.Model.WXSmallAttachment model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WXSmallAttachment model, SqlTransaction tran)
		{
			try
			{
				// The SET list covers every column except Id and CreateTime. The creation time
				// stored by Add is kept, and model.Id picks the row to change.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update WXSmallAttachment set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [SaveName] = @SaveName , ");
				strSql.Append(" [OldName] = @OldName , ");
				strSql.Append(" [Size] = @Size , ");
				strSql.Append(" [Type] = @Type , ");
				strSql.Append(" [Category] = @Category , ");
				strSql.Append(" [ItemId] = @ItemId , ");
				strSql.Append(" [SortNumber] = @SortNumber , ");
				strSql.Append(" [LinkUrl] = @LinkUrl , ");
				strSql.Append(" [Describe] = @Describe , ");
				strSql.Append(" [DetailId] = @DetailId , ");
				strSql.Append(" [DetailType] = @DetailType , ");
				strSql.Append(" [PicUrl] = @PicUrl , ");
				strSql.Append(" [DetailName] = @DetailName ");
				strSql.Append(" where Id = @Id ");
				// Follows the SET list order, with @Id appended last at index 14. The index
				// assignments below must match this order.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SaveName", SqlDbType.NVarChar),
					new SqlParameter("@OldName", SqlDbType.NVarChar),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@ItemId", SqlDbType.BigInt,8),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@LinkUrl", SqlDbType.NVarChar),
					new SqlParameter("@Describe", SqlDbType.NVarChar),
					new SqlParameter("@DetailId", SqlDbType.NVarChar),
					new SqlParameter("@DetailType", SqlDbType.Int,4),
					new SqlParameter("@PicUrl", SqlDbType.NVarChar),
					new SqlParameter("@DetailName", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.SaveName;
				parameters[2].Value = model.OldName;
				parameters[3].Value = model.Size;
				parameters[4].Value = model.Type;
				parameters[5].Value = model.Category;
				parameters[6].Value = model.ItemId;
				parameters[7].Value = model.SortNumber;
				parameters[8].Value = model.LinkUrl;
				parameters[9].Value = model.Describe;
				parameters[10].Value = model.DetailId;
				parameters[11].Value = model.DetailType;
				parameters[12].Value = model.PicUrl;
				parameters[13].Value = model.DetailName;
				parameters[14].Value = model.Id;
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
				// Both fragments are pasted in verbatim. For example, setAttSql "SortNumber=2" and
				// where "Id=10" give UPDATE WXSmallAttachment SET SortNumber=2 WHERE Id=10. An
				// empty where leaves a bare WHERE, the statement fails, and the catch returns
				// false.
				string sqlStr = string.Format("UPDATE WXSmallAttachment SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from WXSmallAttachment ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Id is the only criterion, so at most the row with that key is removed. The bool
				// is simply whether ExecuteSqlTran returned above zero.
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
				strSql.Append("delete from WXSmallAttachment ");
				// ids is a comma-separated list placed inside IN as given. For example, "3,7,9"
				// gives where Id in (3,7,9). An empty string yields in (), which the database
				// rejects, so the result is false.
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
				strSql.Append("delete from WXSmallAttachment ");
				// The where has no blank check here, unlike Exists and GetList, so the caller must
				// always supply a condition.
				strSql.Append(string.Format(" where {0} ", where));
				// Returns the raw ExecuteSqlTran number instead of a bool. Because the catch also
				// returns 0, a caller cannot tell a failure from a zero result.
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
		public virtual BraveRel.Model.WXSmallAttachment GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from WXSmallAttachment ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Only Rows[0] is mapped. An empty result returns null, the same value the catch
				// returns on an exception.
				DataSet ds = Query(strSql.ToString(), parameters);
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
		public virtual BraveRel.Model.WXSmallAttachment DataRowToModel(DataRow row)
		{
			// This method has no try/catch, so a parse failure or a missing column throws straight
			// to the caller; when called from GetModel, it lands in GetModel's catch. A null row
			// yields a model holding only default values.
			BraveRel.Model.WXSmallAttachment model = new BraveRel.Model.WXSmallAttachment();
			if (row != null)
			{
				// The DataRow indexer returns DBNull.Value, not null, for a SQL NULL, and
				// DBNull.ToString() is empty. The empty-string test is what skips NULL numbers and
				// dates. Every column named here must exist in the row's table, or the indexer
				// throws.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				// Text columns get only the null test, so a SQL NULL arrives as an empty string
				// rather than leaving the property null.
				if (row["SaveName"] != null)
				{
					model.SaveName = row["SaveName"].ToString();
				}
				if (row["OldName"] != null)
				{
					model.OldName = row["OldName"].ToString();
				}
				if (row["Size"] != null && row["Size"].ToString() != "")
				{
					model.Size = long.Parse(row["Size"].ToString());
				}
				if (row["Type"] != null && row["Type"].ToString() != "")
				{
					model.Type = int.Parse(row["Type"].ToString());
				}
				if (row["Category"] != null && row["Category"].ToString() != "")
				{
					model.Category = int.Parse(row["Category"].ToString());
				}
				if (row["ItemId"] != null && row["ItemId"].ToString() != "")
				{
					model.ItemId = long.Parse(row["ItemId"].ToString());
				}
				if (row["SortNumber"] != null && row["SortNumber"].ToString() != "")
				{
					model.SortNumber = int.Parse(row["SortNumber"].ToString());
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					// The date is turned into text and parsed back, both with the current culture,
					// so the round trip depends on that culture's date format.
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["LinkUrl"] != null)
				{
					model.LinkUrl = row["LinkUrl"].ToString();
				}
				if (row["Describe"] != null)
				{
					model.Describe = row["Describe"].ToString();
				}
				if (row["DetailId"] != null)
				{
					model.DetailId = row["DetailId"].ToString();
				}
				if (row["DetailType"] != null && row["DetailType"].ToString() != "")
				{
					model.DetailType = int.Parse(row["DetailType"].ToString());
				}
				if (row["PicUrl"] != null)
				{
					model.PicUrl = row["PicUrl"].ToString();
				}
				if (row["DetailName"] != null)
				{
					model.DetailName = row["DetailName"].ToString();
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
				strSql.Append(" FROM WXSmallAttachment ");
				// A blank strWhere returns every row. A null strWhere throws and the catch returns
				// null.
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
				// A top of zero or below omits TOP and returns all matches. For example, top 5,
				// fileNames "Id,SaveName", strWhere "ItemId=3" and orderBy "SortNumber" give
				// select  top 5 Id,SaveName FROM WXSmallAttachment  where ItemId=3 order by
				// SortNumber.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM WXSmallAttachment ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is appended unconditionally, so orderBy must name at least one column.
				// If it is empty, the statement fails and null comes back.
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
				// Delegates paging to GetListByPager with the table name and every column. That
				// call fills Counts.
				return GetListByPager("WXSmallAttachment", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An out parameter must be assigned on every path, so the catch sets Counts to 0
				// alongside the null table.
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
				// Same as the overload above, except that fldName chooses the returned columns.
				return GetListByPager("WXSmallAttachment", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
