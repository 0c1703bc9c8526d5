/*
 * Reads and writes rows of the SecondPageActivity table as BraveRel.Model.SecondPageActivity
 * objects. Each statement is built here and run through the inherited BaseDal helpers Exists,
 * ExecuteSqlTran, Query and GetListByPager. Each overload without a SqlTransaction passes null to
 * the overload that takes one, so every operation has a single implementation. Methods keyed on Id
 * bind it as a BigInt parameter, while the where, set, id-list, field and order strings are
 * spliced into the SQL exactly as given. GetModel fetches one row and hands it to DataRowToModel,
 * which turns column text back into typed properties. Apart from DataRowToModel, every method with
 * a try block reports exceptions to ExceptionHandler.HandleException and returns false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SecondPageActivity
	/// </summary>
	public class SecondPageActivity : BaseDal
	{
		/// <summary>
		/// Both constructors pass their argument to BaseDal unchanged; the parameterless one passes
		/// null as dbname.
		/// </summary>
		public SecondPageActivity() : base(null) { }
		public SecondPageActivity(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts the rows whose Id equals the key and hands that query, with the optional
			// transaction, to the inherited Exists overload. A caught exception returns false,
			// which a caller cannot tell apart from a missing row.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from SecondPageActivity");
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
			// The where keyword and the condition are added only when the text is not blank, so an
			// empty string counts the whole table. A null where throws on Trim, and the catch
			// turns that into false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from SecondPageActivity");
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
		public virtual bool Add(BraveRel.Model.SecondPageActivity model)
		{
			// Forwards a null transaction to the overload below, which builds and runs the insert.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SecondPageActivity model, SqlTransaction tran)
		{
			try
			{
				// Id is not in the column list, so this method never writes the key. The trailing
				// select @@IDENTITY runs in the same batch, but only whether ExecuteSqlTran's
				// result is positive reaches the caller, and model.Id is left unchanged.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into SecondPageActivity(");
				strSql.Append("[ManufacturersId],[Title],[ShortTile],[BeginTime],[EndTime],[State],[CreateTime],[UpdateTime],[Release],[Color],[ShareBgImg],[PageBgImg],[IsAcross],[IsAgencyOpen],[AgencyIds],[CustomerScope],[ShareQRCodeUrl],[ShareBgImgKey],[ShareBgImgUrl],[ShareBgImgOldName],[PageBgImgKey],[PageBgImgUrl],[PageBgImgOldName],[SmallQRCodeUrl],[SmallQRCodeName]");
				strSql.Append(") values (");
				strSql.Append("@ManufacturersId,@Title,@ShortTile,@BeginTime,@EndTime,@State,@CreateTime,@UpdateTime,@Release,@Color,@ShareBgImg,@PageBgImg,@IsAcross,@IsAgencyOpen,@AgencyIds,@CustomerScope,@ShareQRCodeUrl,@ShareBgImgKey,@ShareBgImgUrl,@ShareBgImgOldName,@PageBgImgKey,@PageBgImgUrl,@PageBgImgOldName,@SmallQRCodeUrl,@SmallQRCodeName");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				// SQL binds these parameters by name, but the values below are set by array index.
				// Adding or removing a column therefore means editing the column list, the value
				// list, this array and every later index together.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@ShortTile", SqlDbType.NVarChar),
					new SqlParameter("@BeginTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Color", SqlDbType.NVarChar),
					new SqlParameter("@ShareBgImg", SqlDbType.NVarChar),
					new SqlParameter("@PageBgImg", SqlDbType.NVarChar),
					new SqlParameter("@IsAcross", SqlDbType.Bit,1),
					new SqlParameter("@IsAgencyOpen", SqlDbType.Int,4),
					new SqlParameter("@AgencyIds", SqlDbType.NVarChar),
					new SqlParameter("@CustomerScope", SqlDbType.NVarChar),
					new SqlParameter("@ShareQRCodeUrl", SqlDbType.NVarChar),
					new SqlParameter("@ShareBgImgKey", SqlDbType.NVarChar),
					new SqlParameter("@ShareBgImgUrl", SqlDbType.NVarChar),
					new SqlParameter("@ShareBgImgOldName", SqlDbType.NVarChar),
					new SqlParameter("@PageBgImgKey", SqlDbType.NVarChar),
					new SqlParameter("@PageBgImgUrl", SqlDbType.NVarChar),
					new SqlParameter("@PageBgImgOldName", SqlDbType.NVarChar),
					new SqlParameter("@SmallQRCodeUrl", SqlDbType.NVarChar),
					new SqlParameter("@SmallQRCodeName", SqlDbType.NVarChar)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.Title;
				parameters[2].Value = model.ShortTile;
				// DateTime.MinValue is what an unset DateTime property holds, and
				// SqlDbType.DateTime cannot represent it. Such a value is sent as NULL instead.
				// For example, a model whose BeginTime was never set inserts NULL into BeginTime.
				// EndTime, CreateTime and UpdateTime follow the same rule below.
				if (model.BeginTime != DateTime.MinValue)
				{
					parameters[3].Value = model.BeginTime;
				}
				else
				{
					parameters[3].Value = DBNull.Value;
				}
				if (model.EndTime != DateTime.MinValue)
				{
					parameters[4].Value = model.EndTime;
				}
				else
				{
					parameters[4].Value = DBNull.Value;
				}
				parameters[5].Value = model.State;
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[6].Value = model.CreateTime;
				}
				else
				{
					parameters[6].Value = DBNull.Value;
				}
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[7].Value = model.UpdateTime;
				}
				else
				{
					parameters[7].Value = DBNull.Value;
				}
				parameters[8].Value = model.Release;
				parameters[9].Value = model.Color;
				parameters[10].Value = model.ShareBgImg;
				parameters[11].Value = model.PageBgImg;
				parameters[12].Value = model.IsAcross;
				parameters[13].Value = model.IsAgencyOpen;
				parameters[14].Value = model.AgencyIds;
				parameters[15].Value = model.CustomerScope;
				parameters[16].Value = model.ShareQRCodeUrl;
				parameters[17].Value = model.ShareBgImgKey;
				parameters[18].Value = model.ShareBgImgUrl;
				parameters[19].Value = model.ShareBgImgOldName;
				parameters[20].Value = model.PageBgImgKey;
				parameters[21].Value = model.PageBgImgUrl;
				parameters[22].Value = model.PageBgImgOldName;
				parameters[23].Value = model.SmallQRCodeUrl;
				parameters[24].Value = model.SmallQRCodeName;
				// Reports success when ExecuteSqlTran returns a positive number; a caught
				// exception returns false.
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
		public virtual bool Update(BraveRel.Model.SecondPageActivity model)
		{
			// Forwards a null transaction to the transactional Update below.
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SecondPageActivity model, SqlTransaction tran)
		{
			try
			{
				// Every column except CreateTime is overwritten from the model, so the creation
				// time keeps its inserted value. Any other property the caller left unset is
				// written too. Load the model in full, for example with GetModel, before changing
				// and saving it.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update SecondPageActivity set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [Title] = @Title , ");
				strSql.Append(" [ShortTile] = @ShortTile , ");
				strSql.Append(" [BeginTime] = @BeginTime , ");
				strSql.Append(" [EndTime] = @EndTime , ");
				strSql.Append(" [State] = @State , ");
				strSql.Append(" [UpdateTime] = @UpdateTime , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [Color] = @Color , ");
				strSql.Append(" [ShareBgImg] = @ShareBgImg , ");
				strSql.Append(" [PageBgImg] = @PageBgImg , ");
				strSql.Append(" [IsAcross] = @IsAcross , ");
				strSql.Append(" [IsAgencyOpen] = @IsAgencyOpen , ");
				strSql.Append(" [AgencyIds] = @AgencyIds , ");
				strSql.Append(" [CustomerScope] = @CustomerScope , ");
				strSql.Append(" [ShareQRCodeUrl] = @ShareQRCodeUrl , ");
				strSql.Append(" [ShareBgImgKey] = @ShareBgImgKey , ");
				strSql.Append(" [ShareBgImgUrl] = @ShareBgImgUrl , ");
				strSql.Append(" [ShareBgImgOldName] = @ShareBgImgOldName , ");
				strSql.Append(" [PageBgImgKey] = @PageBgImgKey , ");
				strSql.Append(" [PageBgImgUrl] = @PageBgImgUrl , ");
				strSql.Append(" [PageBgImgOldName] = @PageBgImgOldName , ");
				strSql.Append(" [SmallQRCodeUrl] = @SmallQRCodeUrl , ");
				strSql.Append(" [SmallQRCodeName] = @SmallQRCodeName ");
				strSql.Append(" where Id = @Id ");
				// CreateTime has no parameter here, so the indexes differ from Add: UpdateTime is
				// index 6 here but 7 in Add, and the key @Id comes last at index 24.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@ShortTile", SqlDbType.NVarChar),
					new SqlParameter("@BeginTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Color", SqlDbType.NVarChar),
					new SqlParameter("@ShareBgImg", SqlDbType.NVarChar),
					new SqlParameter("@PageBgImg", SqlDbType.NVarChar),
					new SqlParameter("@IsAcross", SqlDbType.Bit,1),
					new SqlParameter("@IsAgencyOpen", SqlDbType.Int,4),
					new SqlParameter("@AgencyIds", SqlDbType.NVarChar),
					new SqlParameter("@CustomerScope", SqlDbType.NVarChar),
					new SqlParameter("@ShareQRCodeUrl", SqlDbType.NVarChar),
					new SqlParameter("@ShareBgImgKey", SqlDbType.NVarChar),
					new SqlParameter("@ShareBgImgUrl", SqlDbType.NVarChar),
					new SqlParameter("@ShareBgImgOldName", SqlDbType.NVarChar),
					new SqlParameter("@PageBgImgKey", SqlDbType.NVarChar),
					new SqlParameter("@PageBgImgUrl", SqlDbType.NVarChar),
					new SqlParameter("@PageBgImgOldName", SqlDbType.NVarChar),
					new SqlParameter("@SmallQRCodeUrl", SqlDbType.NVarChar),
					new SqlParameter("@SmallQRCodeName", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.Title;
				parameters[2].Value = model.ShortTile;
				if (model.BeginTime != DateTime.MinValue)
				{
					parameters[3].Value = model.BeginTime;
				}
				else
				{
					parameters[3].Value = DBNull.Value;
				}
				if (model.EndTime != DateTime.MinValue)
				{
					parameters[4].Value = model.EndTime;
				}
				else
				{
					parameters[4].Value = DBNull.Value;
				}
				parameters[5].Value = model.State;
				// Applies the same MinValue-to-NULL rule as Add, and only for UpdateTime, since
				// CreateTime is never updated.
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[6].Value = model.UpdateTime;
				}
				else
				{
					parameters[6].Value = DBNull.Value;
				}
				parameters[7].Value = model.Release;
				parameters[8].Value = model.Color;
				parameters[9].Value = model.ShareBgImg;
				parameters[10].Value = model.PageBgImg;
				parameters[11].Value = model.IsAcross;
				parameters[12].Value = model.IsAgencyOpen;
				parameters[13].Value = model.AgencyIds;
				parameters[14].Value = model.CustomerScope;
				parameters[15].Value = model.ShareQRCodeUrl;
				parameters[16].Value = model.ShareBgImgKey;
				parameters[17].Value = model.ShareBgImgUrl;
				parameters[18].Value = model.ShareBgImgOldName;
				parameters[19].Value = model.PageBgImgKey;
				parameters[20].Value = model.PageBgImgUrl;
				parameters[21].Value = model.PageBgImgOldName;
				parameters[22].Value = model.SmallQRCodeUrl;
				parameters[23].Value = model.SmallQRCodeName;
				parameters[24].Value = model.Id;
				// True only when ExecuteSqlTran's result is positive; a caught exception returns
				// false.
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
			// Forwards a null transaction to the overload below.
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 带事务的更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
			{
				// Both strings go into the statement verbatim. For example, setAttSql "[State] =
				// 1" with where "Id = 5" gives UPDATE SecondPageActivity SET [State] = 1 WHERE Id
				// = 5. An empty where leaves a bare WHERE, which is not valid SQL.
				string sqlStr = string.Format("UPDATE SecondPageActivity SET {0} WHERE {1}", setAttSql, where);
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
			// Forwards a null transaction to the overload below.
			return Delete(Id, null);
		}
		/// <summary>
		/// 带事务的删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			try
			{
				// Deletes by key using a bound BigInt parameter, so only the row with that Id is
				// targeted.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from SecondPageActivity ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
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
				// ids goes into the IN list unchanged, so it must already be a comma-separated
				// list of numbers. For example, "3,7,9" produces where Id in (3,7,9).
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from SecondPageActivity ");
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
				// Unlike the other deletes, this returns ExecuteSqlTran's result itself, or 0 when
				// an exception is caught. The condition is inserted as given, so an empty one
				// leaves a bare where.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from SecondPageActivity ");
				strSql.Append(string.Format(" where {0} ", where));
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
		public virtual BraveRel.Model.SecondPageActivity GetModel(long Id)
		{
			try
			{
				// select * is needed because DataRowToModel reads every mapped column by name and
				// would throw on one that is missing.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from SecondPageActivity ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Only the first row of the first table is mapped. The method returns null both
				// when no row matches and when the query throws.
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
		public virtual BraveRel.Model.SecondPageActivity DataRowToModel(DataRow row)
		{
			// This method has no try/catch, so a missing column or text that fails to parse throws
			// to the caller. A null row yields a new model with every property at its default.
			BraveRel.Model.SecondPageActivity model = new BraveRel.Model.SecondPageActivity();
			if (row != null)
			{
				// A NULL column comes back as DBNull.Value, whose ToString is empty, so the
				// empty-string check skips NULLs and leaves typed properties at their defaults.
				// Text columns below check only for null, so NULL text becomes an empty string.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["Title"] != null)
				{
					model.Title = row["Title"].ToString();
				}
				if (row["ShortTile"] != null)
				{
					model.ShortTile = row["ShortTile"].ToString();
				}
				if (row["BeginTime"] != null && row["BeginTime"].ToString() != "")
				{
					model.BeginTime = DateTime.Parse(row["BeginTime"].ToString());
				}
				if (row["EndTime"] != null && row["EndTime"].ToString() != "")
				{
					model.EndTime = DateTime.Parse(row["EndTime"].ToString());
				}
				if (row["State"] != null && row["State"].ToString() != "")
				{
					model.State = int.Parse(row["State"].ToString());
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["UpdateTime"] != null && row["UpdateTime"].ToString() != "")
				{
					model.UpdateTime = DateTime.Parse(row["UpdateTime"].ToString());
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// A bit column read as bool prints as "True" or "False". The test accepts "1"
					// or any casing of "true", so "True" sets Release to true, while "False" or
					// "0" sets it to false. IsAcross below uses the same rule.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				if (row["Color"] != null)
				{
					model.Color = row["Color"].ToString();
				}
				if (row["ShareBgImg"] != null)
				{
					model.ShareBgImg = row["ShareBgImg"].ToString();
				}
				if (row["PageBgImg"] != null)
				{
					model.PageBgImg = row["PageBgImg"].ToString();
				}
				if (row["IsAcross"] != null && row["IsAcross"].ToString() != "")
				{
					if ((row["IsAcross"].ToString() == "1") || (row["IsAcross"].ToString().ToLower() == "true"))
					{
						model.IsAcross = true;
					}
					else
					{
						model.IsAcross = false;
					}
				}
				if (row["IsAgencyOpen"] != null && row["IsAgencyOpen"].ToString() != "")
				{
					model.IsAgencyOpen = int.Parse(row["IsAgencyOpen"].ToString());
				}
				if (row["AgencyIds"] != null)
				{
					model.AgencyIds = row["AgencyIds"].ToString();
				}
				if (row["CustomerScope"] != null)
				{
					model.CustomerScope = row["CustomerScope"].ToString();
				}
				if (row["ShareQRCodeUrl"] != null)
				{
					model.ShareQRCodeUrl = row["ShareQRCodeUrl"].ToString();
				}
				if (row["ShareBgImgKey"] != null)
				{
					model.ShareBgImgKey = row["ShareBgImgKey"].ToString();
				}
				if (row["ShareBgImgUrl"] != null)
				{
					model.ShareBgImgUrl = row["ShareBgImgUrl"].ToString();
				}
				if (row["ShareBgImgOldName"] != null)
				{
					model.ShareBgImgOldName = row["ShareBgImgOldName"].ToString();
				}
				if (row["PageBgImgKey"] != null)
				{
					model.PageBgImgKey = row["PageBgImgKey"].ToString();
				}
				if (row["PageBgImgUrl"] != null)
				{
					model.PageBgImgUrl = row["PageBgImgUrl"].ToString();
				}
				if (row["PageBgImgOldName"] != null)
				{
					model.PageBgImgOldName = row["PageBgImgOldName"].ToString();
				}
				if (row["SmallQRCodeUrl"] != null)
				{
					model.SmallQRCodeUrl = row["SmallQRCodeUrl"].ToString();
				}
				if (row["SmallQRCodeName"] != null)
				{
					model.SmallQRCodeName = row["SmallQRCodeName"].ToString();
				}
			}
			// Always returns a model object, even when the row was null.
			return model;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try
			{
				// An empty strWhere returns the whole table. Null is returned only when an
				// exception is caught, for example a null strWhere failing on Trim.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM SecondPageActivity ");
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
				// A top of 0 or less omits TOP and returns every match, and fileNames becomes the
				// select list. For example, top 5, "Id,Title", "State=1" and "Id desc" build
				// select top 5 Id,Title FROM SecondPageActivity where State=1 order by Id desc.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM SecondPageActivity ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// order by is always appended, so callers must pass a non-empty orderBy.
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
				// Paging and the total count come from the inherited GetListByPager with all
				// columns. When it throws, Counts is set to 0 so the out parameter is still
				// assigned before null is returned.
				return GetListByPager("SecondPageActivity", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
			try
			{
				// Same as the overload above, except fldName supplies the select list instead of
				// every column.
				return GetListByPager("SecondPageActivity", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
