/*
 * Reads and writes rows of the InvoiceRecord table for the model class of the same name. The class
 * derives from BaseDal, constructed with the "WelleLixDB_Sys" name, and sends its queries through
 * NewBaseDal, which builds a separate BaseDal for each call. Each write operation pairs a short
 * form with a transaction-taking form, which the short form calls with null. Add maps unset dates
 * to NULL, Update leaves CreateTime untouched, and GetModel builds its result through the public
 * DataRowToModel. Failures inside the try blocks are logged through
 * ExceptionHandler.HandleException and become false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:InvoiceRecord
	/// </summary>
	public class InvoiceRecord : BaseDal
	{
		/// <summary>
		/// 默认构造数据库连接
		/// </summary>
		public BaseDal NewBaseDal
		{
			// Returns a new BaseDal on every read, so no instance is shared between calls.
			get { return new BaseDal("WelleLixDB_Sys"); }
		}
		public InvoiceRecord() : base("WelleLixDB_Sys") { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Lets BaseDal.Exists judge the count of rows with this Id, and tran may be null to
			// run outside a transaction. The catch returns false, so a failure reads the same as a
			// missing row.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from InvoiceRecord");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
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
			// A blank or whitespace-only where counts the whole table. A null where throws on
			// Trim, is caught, and gives false. No transaction can be passed to this overload.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from InvoiceRecord");
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				return NewBaseDal.Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.InvoiceRecord model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.InvoiceRecord model, SqlTransaction tran)
		{
			// Inserts all 23 columns as typed parameters. Values are assigned by index, so the
			// bracketed column list, the value list and the parameter array must stay in the same
			// order. Returns true when a row was inserted, and false on any failure after logging
			// it.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into InvoiceRecord(");
				strSql.Append("[Id],[ManufacturersId],[CustomerId],[OrderNo],[SMSRechargeId],[Title],[TaxesNo],[InvoiceContent],[InvoiceAmount],[Recipients],[Mobile],[Province],[City],[Area],[Adress],[State],[Release],[Remark],[Creater],[CreateTime],[Modifier],[ModifierDate],[InvoiceType]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@OrderNo,@SMSRechargeId,@Title,@TaxesNo,@InvoiceContent,@InvoiceAmount,@Recipients,@Mobile,@Province,@City,@Area,@Adress,@State,@Release,@Remark,@Creater,@CreateTime,@Modifier,@ModifierDate,@InvoiceType");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar),
					new SqlParameter("@SMSRechargeId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@TaxesNo", SqlDbType.NVarChar),
					new SqlParameter("@InvoiceContent", SqlDbType.NVarChar),
					new SqlParameter("@InvoiceAmount", SqlDbType.Decimal,9),
					new SqlParameter("@Recipients", SqlDbType.NVarChar),
					new SqlParameter("@Mobile", SqlDbType.NVarChar),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Adress", SqlDbType.NVarChar),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.NVarChar),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@InvoiceType", SqlDbType.Int,4)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.OrderNo;
				parameters[4].Value = model.SMSRechargeId;
				parameters[5].Value = model.Title;
				parameters[6].Value = model.TaxesNo;
				parameters[7].Value = model.InvoiceContent;
				parameters[8].Value = model.InvoiceAmount;
				parameters[9].Value = model.Recipients;
				parameters[10].Value = model.Mobile;
				parameters[11].Value = model.Province;
				parameters[12].Value = model.City;
				parameters[13].Value = model.Area;
				parameters[14].Value = model.Adress;
				parameters[15].Value = model.State;
				parameters[16].Value = model.Release;
				parameters[17].Value = model.Remark;
				parameters[18].Value = model.Creater;
				// DateTime.MinValue is the default of an unset DateTime and lies below the range
				// that SQL Server's datetime type accepts. An unset CreateTime or ModifierDate is
				// therefore stored as NULL instead.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[19].Value = model.CreateTime;
				}
				else
				{
					parameters[19].Value = DBNull.Value;
				}
				parameters[20].Value = model.Modifier;
				if (model.ModifierDate != DateTime.MinValue)
				{
					parameters[21].Value = model.ModifierDate;
				}
				else
				{
					parameters[21].Value = DBNull.Value;
				}
				parameters[22].Value = model.InvoiceType;
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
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
		public virtual bool Update(BraveRel.Model.InvoiceRecord model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.InvoiceRecord model, SqlTransaction tran)
		{
			// Rewrites every column except Id and CreateTime of the row whose Id matches model.Id,
			// so the stored creation time survives an update. Id is the last parameter here, so
			// every index is shifted by one compared with Add. Keep the indices in step with this
			// array rather than copying them from Add.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update InvoiceRecord set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [OrderNo] = @OrderNo , ");
				strSql.Append(" [SMSRechargeId] = @SMSRechargeId , ");
				strSql.Append(" [Title] = @Title , ");
				strSql.Append(" [TaxesNo] = @TaxesNo , ");
				strSql.Append(" [InvoiceContent] = @InvoiceContent , ");
				strSql.Append(" [InvoiceAmount] = @InvoiceAmount , ");
				strSql.Append(" [Recipients] = @Recipients , ");
				strSql.Append(" [Mobile] = @Mobile , ");
				strSql.Append(" [Province] = @Province , ");
				strSql.Append(" [City] = @City , ");
				strSql.Append(" [Area] = @Area , ");
				strSql.Append(" [Adress] = @Adress , ");
				strSql.Append(" [State] = @State , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [Creater] = @Creater , ");
				strSql.Append(" [Modifier] = @Modifier , ");
				strSql.Append(" [ModifierDate] = @ModifierDate , ");
				strSql.Append(" [InvoiceType] = @InvoiceType ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar),
					new SqlParameter("@SMSRechargeId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@TaxesNo", SqlDbType.NVarChar),
					new SqlParameter("@InvoiceContent", SqlDbType.NVarChar),
					new SqlParameter("@InvoiceAmount", SqlDbType.Decimal,9),
					new SqlParameter("@Recipients", SqlDbType.NVarChar),
					new SqlParameter("@Mobile", SqlDbType.NVarChar),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Adress", SqlDbType.NVarChar),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@Modifier", SqlDbType.NVarChar),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@InvoiceType", SqlDbType.Int,4),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.OrderNo;
				parameters[3].Value = model.SMSRechargeId;
				parameters[4].Value = model.Title;
				parameters[5].Value = model.TaxesNo;
				parameters[6].Value = model.InvoiceContent;
				parameters[7].Value = model.InvoiceAmount;
				parameters[8].Value = model.Recipients;
				parameters[9].Value = model.Mobile;
				parameters[10].Value = model.Province;
				parameters[11].Value = model.City;
				parameters[12].Value = model.Area;
				parameters[13].Value = model.Adress;
				parameters[14].Value = model.State;
				parameters[15].Value = model.Release;
				parameters[16].Value = model.Remark;
				parameters[17].Value = model.Creater;
				parameters[18].Value = model.Modifier;
				// As in Add, an unset ModifierDate becomes NULL. Updating with such a model clears
				// any stored modification date on the row.
				if (model.ModifierDate != DateTime.MinValue)
				{
					parameters[19].Value = model.ModifierDate;
				}
				else
				{
					parameters[19].Value = DBNull.Value;
				}
				parameters[20].Value = model.InvoiceType;
				parameters[21].Value = model.Id;
				// Returns true only when a row with this Id existed. An unknown Id affects no rows
				// and gives false, the same as a failure.
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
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
			// Places setAttSql after SET and where after WHERE, and runs the result through the
			// ExecuteSqlTran overload that takes no parameters. For example, "State=1" and
			// "OrderNo='A1'" give "UPDATE InvoiceRecord SET State=1 WHERE OrderNo='A1'". Nothing
			// here drops an empty WHERE, so both fragments must be complete.
			try
			{
				string sqlStr = string.Format("UPDATE InvoiceRecord SET {0} WHERE {1}", setAttSql, where);
				return NewBaseDal.ExecuteSqlTran(tran, sqlStr) > 0;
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
		public virtual bool Delete(Guid Id)
		{
			return Delete(Id, null);
		}
		/// <summary>
		/// 带事务的删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
			// Removes the row by key. A false result covers both an absent Id and a logged
			// failure.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from InvoiceRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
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
			// Inserts ids verbatim into IN ( ), so it must already be a comma-separated list of
			// SQL literals comparable with the Id column. An empty list produces invalid SQL,
			// which ends in false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from InvoiceRecord ");
				strSql.Append(" where Id in (" + ids + ")  ");
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0;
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
			// Returns the number of rows removed. A result of 0 cannot distinguish a non-matching
			// condition from a logged failure.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from InvoiceRecord ");
				strSql.Append(string.Format(" where {0} ", where));
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.InvoiceRecord GetModel(Guid Id)
		{
			// Uses select * so the row carries every column DataRowToModel reads. Returns null
			// when no row has this Id or when the query or the conversion fails.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from InvoiceRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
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
		public virtual BraveRel.Model.InvoiceRecord DataRowToModel(DataRow row)
		{
			// Starts from a default model, so a null row returns an empty model rather than null.
			// This method has no catch. A missing column makes the DataRow indexer throw
			// ArgumentException, and bad text makes a Parse call throw; both exceptions reach the
			// caller.
			BraveRel.Model.InvoiceRecord model = new BraveRel.Model.InvoiceRecord();
			if (row != null)
			{
				// The null checks pass for database NULLs, because those arrive as DBNull.Value
				// rather than null. The empty-text test is what skips them, since DBNull converts
				// to an empty string.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				// Text columns have no empty-text test, so a NULL column sets the property to an
				// empty string.
				if (row["OrderNo"] != null)
				{
					model.OrderNo = row["OrderNo"].ToString();
				}
				if (row["SMSRechargeId"] != null && row["SMSRechargeId"].ToString() != "")
				{
					model.SMSRechargeId = Guid.Parse(row["SMSRechargeId"].ToString());
				}
				if (row["Title"] != null)
				{
					model.Title = row["Title"].ToString();
				}
				if (row["TaxesNo"] != null)
				{
					model.TaxesNo = row["TaxesNo"].ToString();
				}
				if (row["InvoiceContent"] != null)
				{
					model.InvoiceContent = row["InvoiceContent"].ToString();
				}
				if (row["InvoiceAmount"] != null && row["InvoiceAmount"].ToString() != "")
				{
					model.InvoiceAmount = decimal.Parse(row["InvoiceAmount"].ToString());
				}
				if (row["Recipients"] != null)
				{
					model.Recipients = row["Recipients"].ToString();
				}
				if (row["Mobile"] != null)
				{
					model.Mobile = row["Mobile"].ToString();
				}
				if (row["Province"] != null && row["Province"].ToString() != "")
				{
					model.Province = int.Parse(row["Province"].ToString());
				}
				if (row["City"] != null && row["City"].ToString() != "")
				{
					model.City = int.Parse(row["City"].ToString());
				}
				if (row["Area"] != null && row["Area"].ToString() != "")
				{
					model.Area = int.Parse(row["Area"].ToString());
				}
				if (row["Adress"] != null)
				{
					model.Adress = row["Adress"].ToString();
				}
				if (row["State"] != null && row["State"].ToString() != "")
				{
					model.State = int.Parse(row["State"].ToString());
				}
				// A bit column converts to "True" or "False", which the lowercase test matches,
				// and "1" is also read as true. Any other non-empty text gives false, and NULL
				// leaves the default.
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["Creater"] != null)
				{
					model.Creater = row["Creater"].ToString();
				}
				// Dates are parsed back from their ToString text, and both ToString and Parse use
				// the current culture.
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["Modifier"] != null)
				{
					model.Modifier = row["Modifier"].ToString();
				}
				if (row["ModifierDate"] != null && row["ModifierDate"].ToString() != "")
				{
					model.ModifierDate = DateTime.Parse(row["ModifierDate"].ToString());
				}
				if (row["InvoiceType"] != null && row["InvoiceType"].ToString() != "")
				{
					model.InvoiceType = int.Parse(row["InvoiceType"].ToString());
				}
			}
			return model;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			// Returns the first table of select * over the raw condition, and a blank strWhere
			// returns the whole table. A null strWhere or a failed query gives null.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM InvoiceRecord ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
			// A top of zero or less leaves out TOP, and fileNames is the column list. ORDER BY is
			// always appended, so orderBy must not be empty. Example: top 5, fileNames "*",
			// strWhere "" and orderBy "CreateTime desc" build "select  top 5 * FROM InvoiceRecord
			// order by CreateTime desc".
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM InvoiceRecord ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				strSql.Append(" order by " + orderBy);
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
			// Paging and the total row count both come from BaseDal.GetListByPager. On failure
			// Counts is set to 0 because an out parameter must be assigned on every path.
			try
			{
				return NewBaseDal.GetListByPager("InvoiceRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
			// Works like the overload above, except that fldName chooses the columns instead of
			// all of them.
			try
			{
				return NewBaseDal.GetListByPager("InvoiceRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
