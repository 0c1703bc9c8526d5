/*
 * Reads and writes rows of the DistributionCommission table on SQL Server, mapping them to and
 * from BraveRel.Model.DistributionCommission objects. Each public method builds a SQL string and
 * hands it to helpers inherited from BaseDal: Exists for counts, ExecuteSqlTran for inserts,
 * updates and deletes, Query for reads, and GetListByPager for paging. Overloads without a
 * SqlTransaction pass null to the overload that takes one, so a caller can group several writes by
 * passing the same transaction. Every method catches any exception, passes it to
 * ExceptionHandler.HandleException and returns a neutral value (false, 0 or null), so callers see
 * failures only as those values. Methods keyed by Id bind it as a parameter, while the
 * string-based methods put caller text into the SQL as it stands.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;
namespace BraveRel.DAL {
	/// <summary>
	/// 分销佣金数据访问类:DistributionCommission
	/// </summary>
	public class DistributionCommission:BaseDal
	{
		#region 构造函数
		/// <summary>
		/// Passes null as the database name to BaseDal.
		/// </summary>
		public DistributionCommission() : base(null) {

		}

		/// <summary>
		/// Forwards the given database name to BaseDal unchanged.
		/// </summary>
		public DistributionCommission(string dbname) : base(dbname) {
			
		}
		#endregion

		/// <summary>
		/// 根据条件判断是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id) {
			try {
				// Counts rows with the given Id; BaseDal.Exists turns the count into the bool that
				// is returned.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DistributionCommission");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt, 8) };
				parameters[0].Value = Id;
				return Exists(strSql.ToString(),parameters);
			}catch(Exception ex) {
				ExceptionHandler.HandleException(ex);
				// A false result can mean either that no row matched or that the query failed.
				return false;
			}
		}


		public virtual bool Exists(string where) {
			try {
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DistributionCommission");
				// A null where throws here and ends in the catch, so the method returns false. A
				// blank or whitespace-only where adds no filter, so the count covers the whole
				// table and the result is true whenever any row exists.
				if(where.Trim()!="") {
					// The where text is put into the SQL as it stands, so it must be a complete,
					// valid condition such as "CustomerId='…' and Release=1".
					strSql.Append(" where "+where);
				}
				return Exists(strSql.ToString(), null);
			} catch(Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionCommission model) {
			// Passes a null transaction to the two-argument overload.
			return Add(model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionCommission model,SqlTransaction tran) {
			try{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into DistributionCommission(");
				// Id is written from the model like every other column, so the caller must set a
				// usable key before calling Add.
				strSql.Append("Id,ManufacturersId,CustomerId,Switch,Title,DistributionLevel,Type,OrderAmount,OneRecruitState,TwoRecruitState,LevelOne,LevelTwo,IsOneself,IsCheck,CheckDays,IsTiming,TimingDays,Remark,Release,Creater,CreateTime,Modifier,UpdateTime,IsSumAll,IsUpgradeCondition,IsUpgradePay,IsPayOne,PayOnePercent");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@Switch,@Title,@DistributionLevel,@Type,@OrderAmount,@OneRecruitState,@TwoRecruitState,@LevelOne,@LevelTwo,@IsOneself,@IsCheck,@CheckDays,@IsTiming,@TimingDays,@Remark,@Release,@Creater,@CreateTime,@Modifier,@UpdateTime,@IsSumAll,@IsUpgradeCondition,@IsUpgradePay,@IsPayOne,@PayOnePercent");
				strSql.Append(") ");
				// Each parameter is filled by its position in this array, so the order here must
				// match the value assignments below. Adding or removing a column means changing
				// the column list, the values list, this array and the indices together.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt, 8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier, 16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 16),
					new SqlParameter("@Switch", SqlDbType.Bit, 1),
					new SqlParameter("@Title", SqlDbType.VarChar, 50),
					new SqlParameter("@DistributionLevel", SqlDbType.Int, 4),
					new SqlParameter("@Type", SqlDbType.Int, 4),
					new SqlParameter("@OrderAmount", SqlDbType.Decimal, 9),
					new SqlParameter("@OneRecruitState", SqlDbType.Int, 4),
					new SqlParameter("@TwoRecruitState", SqlDbType.Int, 4),
					new SqlParameter("@LevelOne", SqlDbType.Decimal, 9),
					new SqlParameter("@LevelTwo", SqlDbType.Decimal, 9),
					new SqlParameter("@IsOneself", SqlDbType.Bit, 1),
					new SqlParameter("@IsCheck", SqlDbType.Bit, 1),
					new SqlParameter("@CheckDays", SqlDbType.Int, 4),
					new SqlParameter("@IsTiming", SqlDbType.Bit, 1),
					new SqlParameter("@TimingDays", SqlDbType.Int, 4),
					new SqlParameter("@Remark", SqlDbType.VarChar, 50),
					new SqlParameter("@Release", SqlDbType.Bit, 1),
					new SqlParameter("@Creater", SqlDbType.VarChar, 50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar, 50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@IsSumAll", SqlDbType.Bit, 1),
					new SqlParameter("@IsUpgradeCondition", SqlDbType.Bit, 1),
					new SqlParameter("@IsUpgradePay", SqlDbType.Bit, 1),
					new SqlParameter("@IsPayOne", SqlDbType.Bit, 1),
					new SqlParameter("@PayOnePercent", SqlDbType.Decimal, 9)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.Switch;
				parameters[4].Value = model.Title;
				parameters[5].Value = model.DistributionLevel;
				parameters[6].Value = model.Type;
				parameters[7].Value = model.OrderAmount;
				parameters[8].Value = model.OneRecruitState;
				parameters[9].Value = model.TwoRecruitState;
				parameters[10].Value = model.LevelOne;
				parameters[11].Value = model.LevelTwo;
				parameters[12].Value = model.IsOneself;
				parameters[13].Value = model.IsCheck;
				parameters[14].Value = model.CheckDays;
				parameters[15].Value = model.IsTiming;
				parameters[16].Value = model.TimingDays;
				parameters[17].Value = model.Remark;
				parameters[18].Value = model.Release;
				parameters[19].Value = model.Creater;
				parameters[20].Value = model.CreateTime;
				parameters[21].Value = model.Modifier;
				parameters[22].Value = model.UpdateTime;
				parameters[23].Value = model.IsSumAll;
				parameters[24].Value = model.IsUpgradeCondition;
				parameters[25].Value = model.IsUpgradePay;
				parameters[26].Value = model.IsPayOne;
				parameters[27].Value = model.PayOnePercent;

				// ExecuteSqlTran receives the transaction, which may be null.
				int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
				// True only if the insert reported at least one affected row.
				return (rows > 0);
			}catch(Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionCommission model) {
			// Passes a null transaction to the two-argument overload.
			return Update(model,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionCommission model,SqlTransaction tran) {
			try{
				StringBuilder strSql=new StringBuilder();
				// Writes every column except CreateTime, so the stored creation time stays as it
				// was. Id is set to its own value and also serves as the key.
				strSql.Append("update DistributionCommission set ");
				strSql.Append(" Id = @Id , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" CustomerId = @CustomerId , ");
				strSql.Append(" Switch = @Switch , ");
				strSql.Append(" Title = @Title , ");
				strSql.Append(" DistributionLevel = @DistributionLevel , ");
				strSql.Append(" Type = @Type , ");
				strSql.Append(" OrderAmount = @OrderAmount , ");
				strSql.Append(" OneRecruitState = @OneRecruitState , ");
				strSql.Append(" TwoRecruitState = @TwoRecruitState , ");
				strSql.Append(" LevelOne = @LevelOne , ");
				strSql.Append(" LevelTwo = @LevelTwo , ");
				strSql.Append(" IsOneself = @IsOneself , ");
				strSql.Append(" IsCheck = @IsCheck , ");
				strSql.Append(" CheckDays = @CheckDays , ");
				strSql.Append(" IsTiming = @IsTiming , ");
				strSql.Append(" TimingDays = @TimingDays , ");
				strSql.Append(" Remark = @Remark , ");
				strSql.Append(" Release = @Release , ");
				strSql.Append(" Creater = @Creater , ");
				strSql.Append(" Modifier = @Modifier , ");
				strSql.Append(" UpdateTime = @UpdateTime , ");
				strSql.Append(" IsSumAll = @IsSumAll , ");
				strSql.Append(" IsUpgradeCondition = @IsUpgradeCondition , ");
				strSql.Append(" IsUpgradePay = @IsUpgradePay , ");
				strSql.Append(" IsPayOne = @IsPayOne , ");
				strSql.Append(" PayOnePercent = @PayOnePercent  ");
				strSql.Append(" where ");
				// Only the row whose Id equals model.Id is changed. If there is no such row, rows
				// is 0 and the method returns false.
				strSql.Append(" Id = @Id  ");

                // This array lacks @CreateTime, so from Modifier on each index is one lower than
                // in Add. For example, Modifier is at 20 here but at 21 in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt, 8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier, 16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 16),
					new SqlParameter("@Switch", SqlDbType.Bit, 1),
					new SqlParameter("@Title", SqlDbType.VarChar, 50),
					new SqlParameter("@DistributionLevel", SqlDbType.Int, 4),
					new SqlParameter("@Type", SqlDbType.Int, 4),
					new SqlParameter("@OrderAmount", SqlDbType.Decimal, 9),
					new SqlParameter("@OneRecruitState", SqlDbType.Int, 4),
					new SqlParameter("@TwoRecruitState", SqlDbType.Int, 4),
					new SqlParameter("@LevelOne", SqlDbType.Decimal, 9),
					new SqlParameter("@LevelTwo", SqlDbType.Decimal, 9),
					new SqlParameter("@IsOneself", SqlDbType.Bit, 1),
					new SqlParameter("@IsCheck", SqlDbType.Bit, 1),
					new SqlParameter("@CheckDays", SqlDbType.Int, 4),
					new SqlParameter("@IsTiming", SqlDbType.Bit, 1),
					new SqlParameter("@TimingDays", SqlDbType.Int, 4),
					new SqlParameter("@Remark", SqlDbType.VarChar, 50),
					new SqlParameter("@Release", SqlDbType.Bit, 1),
					new SqlParameter("@Creater", SqlDbType.VarChar, 50),
					new SqlParameter("@Modifier", SqlDbType.VarChar, 50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@IsSumAll", SqlDbType.Bit, 1),
					new SqlParameter("@IsUpgradeCondition", SqlDbType.Bit, 1),
					new SqlParameter("@IsUpgradePay", SqlDbType.Bit, 1),
					new SqlParameter("@IsPayOne", SqlDbType.Bit, 1),
					new SqlParameter("@PayOnePercent", SqlDbType.Decimal, 9)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.Switch;
				parameters[4].Value = model.Title;
				parameters[5].Value = model.DistributionLevel;
				parameters[6].Value = model.Type;
				parameters[7].Value = model.OrderAmount;
				parameters[8].Value = model.OneRecruitState;
				parameters[9].Value = model.TwoRecruitState;
				parameters[10].Value = model.LevelOne;
				parameters[11].Value = model.LevelTwo;
				parameters[12].Value = model.IsOneself;
				parameters[13].Value = model.IsCheck;
				parameters[14].Value = model.CheckDays;
				parameters[15].Value = model.IsTiming;
				parameters[16].Value = model.TimingDays;
				parameters[17].Value = model.Remark;
				parameters[18].Value = model.Release;
				parameters[19].Value = model.Creater;
				parameters[20].Value = model.Modifier;
				// UpdateTime is written from the model as given.
				parameters[21].Value = model.UpdateTime;
				parameters[22].Value = model.IsSumAll;
				parameters[23].Value = model.IsUpgradeCondition;
				parameters[24].Value = model.IsUpgradePay;
				parameters[25].Value = model.IsPayOne;
				parameters[26].Value = model.PayOnePercent;

				int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
				return (rows > 0);
			} catch(Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}

		public virtual bool Update(string setAttSql, string where) {
			// Passes a null transaction to the three-argument overload.
			return Update(setAttSql, where,null);
		}
		public virtual bool Update(string setAttSql, string where,SqlTransaction tran) {
			try {
				// Both strings are put into the SQL as they stand. For example, setAttSql
				// "Release=1" and where "Id=5" give "UPDATE DistributionCommission  SET Release=1
				// WHERE Id=5". An empty where leaves "WHERE " with nothing after it, the statement
				// fails, and the method returns false.
				string StrSql = string.Format("UPDATE DistributionCommission  SET {0} WHERE {1}", setAttSql, where);
				int rows = ExecuteSqlTran(tran, StrSql);
				// True when at least one row was changed.
				return (rows > 0);
			}  catch(Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id) {
			// Passes a null transaction to the two-argument overload.
			return Delete(Id,null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran) {
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from DistributionCommission ");
				// The key is bound as a BigInt parameter, so the Id is not put into the SQL text.
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt, 8)			};
				parameters[0].Value = Id;

				int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
				// False either when no row had this Id or when the delete failed.
				return (rows > 0);
			}catch(Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids) {
			// Passes a null transaction to the two-argument overload.
			return DeleteList(ids,null);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran) {
			try {
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DistributionCommission ");
				// ids must be a comma-separated list written as SQL. For example, "3,7,9" becomes
				// "where ID in (3,7,9)". An empty string gives "in ()", the statement fails, and
				// the method returns false.
				strSql.Append(" where ID in (" + ids + ")  ");
				int rows = ExecuteSqlTran(tran, strSql.ToString());
				// True if at least one listed row was deleted, even when some of the other ids
				// were not found.
				return (rows > 0);
			} catch(Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}

		public virtual int DeleteByWhere(string where) {
			// Passes a null transaction to the two-argument overload.
			return DeleteByWhere(where,null);
		}
		public virtual int DeleteByWhere(string where, SqlTransaction tran) {
			try {
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DistributionCommission ");
				// The condition is required. An empty where leaves " where  " with no condition,
				// so the statement fails and 0 is returned.
				strSql.Append(string.Format(" where {0} ",where));
				// Returns the number of deleted rows rather than a bool.
				return ExecuteSqlTran(tran, strSql.ToString());
			} catch(Exception ex) {
				ExceptionHandler.HandleException(ex);
				// A 0 here cannot be told apart from a successful delete that matched no rows.
				return 0;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.DistributionCommission GetModel(long Id) {
			try{
				StringBuilder strSql=new StringBuilder();
				// Lists the same 28 columns, in the same order, as the insert in Add.
				strSql.Append("select Id, ManufacturersId, CustomerId, Switch, Title, DistributionLevel, Type, OrderAmount, OneRecruitState, TwoRecruitState, LevelOne, LevelTwo, IsOneself, IsCheck, CheckDays, IsTiming, TimingDays, Remark, Release, Creater, CreateTime, Modifier, UpdateTime, IsSumAll, IsUpgradeCondition, IsUpgradePay, IsPayOne, PayOnePercent  ");
				strSql.Append("  from DistributionCommission ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt, 8)			};
				parameters[0].Value = Id;

				// The model is created before the query, so any column read below as empty keeps
				// the model's default value.
				BraveRel.Model.DistributionCommission model=new BraveRel.Model.DistributionCommission();
				DataSet ds=Query(strSql.ToString(),parameters);
				// Only the first returned row is mapped.
				if(ds.Tables[0].Rows.Count>0) {
					// A database NULL comes back as DBNull, whose ToString is "", so each of these
					// checks skips NULL columns.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="") {
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="") {
						model.ManufacturersId=Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="") {
						model.CustomerId=Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Switch"].ToString()!="") {
						// A bit column is read as a bool whose text is "True" or "False". The
						// check also accepts "1", so "True", "true" and "1" all map to true, and
						// any other non-empty text maps to false.
						if((ds.Tables[0].Rows[0]["Switch"].ToString()=="1")||(ds.Tables[0].Rows[0]["Switch"].ToString().ToLower()=="true")) {
							model.Switch=true;
						} else {
							model.Switch=false;
						}
					}
					// Text columns are copied without a check, so a NULL Title becomes "" rather
					// than null.
					model.Title=ds.Tables[0].Rows[0]["Title"].ToString();
					if(ds.Tables[0].Rows[0]["DistributionLevel"].ToString()!="") {
						model.DistributionLevel=int.Parse(ds.Tables[0].Rows[0]["DistributionLevel"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Type"].ToString()!="") {
						model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
					}
					if(ds.Tables[0].Rows[0]["OrderAmount"].ToString()!="") {
						model.OrderAmount=decimal.Parse(ds.Tables[0].Rows[0]["OrderAmount"].ToString());
					}
					if(ds.Tables[0].Rows[0]["OneRecruitState"].ToString()!="") {
						model.OneRecruitState=int.Parse(ds.Tables[0].Rows[0]["OneRecruitState"].ToString());
					}
					if(ds.Tables[0].Rows[0]["TwoRecruitState"].ToString()!="") {
						model.TwoRecruitState=int.Parse(ds.Tables[0].Rows[0]["TwoRecruitState"].ToString());
					}
					if(ds.Tables[0].Rows[0]["LevelOne"].ToString()!="") {
						model.LevelOne=decimal.Parse(ds.Tables[0].Rows[0]["LevelOne"].ToString());
					}
					if(ds.Tables[0].Rows[0]["LevelTwo"].ToString()!="") {
						model.LevelTwo=decimal.Parse(ds.Tables[0].Rows[0]["LevelTwo"].ToString());
					}
					if(ds.Tables[0].Rows[0]["IsOneself"].ToString()!="") {
						if((ds.Tables[0].Rows[0]["IsOneself"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsOneself"].ToString().ToLower()=="true")) {
							model.IsOneself=true;
						} else {
							model.IsOneself=false;
						}
					}
					if(ds.Tables[0].Rows[0]["IsCheck"].ToString()!="") {
						if((ds.Tables[0].Rows[0]["IsCheck"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsCheck"].ToString().ToLower()=="true")) {
							model.IsCheck=true;
						} else {
							model.IsCheck=false;
						}
					}
					if(ds.Tables[0].Rows[0]["CheckDays"].ToString()!="") {
						model.CheckDays=int.Parse(ds.Tables[0].Rows[0]["CheckDays"].ToString());
					}
					if(ds.Tables[0].Rows[0]["IsTiming"].ToString()!="") {
						if((ds.Tables[0].Rows[0]["IsTiming"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsTiming"].ToString().ToLower()=="true")) {
							model.IsTiming=true;
						} else {
							model.IsTiming=false;
						}
					}
					if(ds.Tables[0].Rows[0]["TimingDays"].ToString()!="") {
						model.TimingDays=int.Parse(ds.Tables[0].Rows[0]["TimingDays"].ToString());
					}
					model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="") {
						if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true")) {
							model.Release=true;
						} else {
							model.Release=false;
						}
					}
					model.Creater=ds.Tables[0].Rows[0]["Creater"].ToString();
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="") {
						// The date is turned into text and parsed back, both using the current
						// culture.
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					model.Modifier=ds.Tables[0].Rows[0]["Modifier"].ToString();
					if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="") {
						model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
					}
					if(ds.Tables[0].Rows[0]["IsSumAll"].ToString()!="") {
						if((ds.Tables[0].Rows[0]["IsSumAll"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsSumAll"].ToString().ToLower()=="true")) {
							model.IsSumAll=true;
						} else {
							model.IsSumAll=false;
						}
					}
					if(ds.Tables[0].Rows[0]["IsUpgradeCondition"].ToString()!="") {
						if((ds.Tables[0].Rows[0]["IsUpgradeCondition"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsUpgradeCondition"].ToString().ToLower()=="true")) {
							model.IsUpgradeCondition=true;
						} else {
							model.IsUpgradeCondition=false;
						}
					}
					if(ds.Tables[0].Rows[0]["IsUpgradePay"].ToString()!="") {
						if((ds.Tables[0].Rows[0]["IsUpgradePay"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsUpgradePay"].ToString().ToLower()=="true")) {
							model.IsUpgradePay=true;
						} else {
							model.IsUpgradePay=false;
						}
					}
					if(ds.Tables[0].Rows[0]["IsPayOne"].ToString()!="") {
						if((ds.Tables[0].Rows[0]["IsPayOne"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsPayOne"].ToString().ToLower()=="true")) {
							model.IsPayOne=true;
						} else {
							model.IsPayOne=false;
						}
					}
					if(ds.Tables[0].Rows[0]["PayOnePercent"].ToString()!="") {
						model.PayOnePercent=decimal.Parse(ds.Tables[0].Rows[0]["PayOnePercent"].ToString());
					}
					// The mapped model is returned only when a row was found.
					return model;
				} else {
					// A null result means that no row has this Id. The same null is also returned
					// when an exception occurs.
					return null;
				}
			}catch(Exception ex) {
				ExceptionHandler.HandleException(ex);
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere) {
			try {
				StringBuilder strSql = new StringBuilder();
				// Returns every column, so the result follows the table's column set.
				strSql.Append("select * ");
				strSql.Append(" FROM DistributionCommission ");
				// A null strWhere throws here and the catch returns null. A blank strWhere returns
				// the whole table.
				if(strWhere.Trim() != "") {
					strSql.Append(" where " + strWhere);
				}
				// Only the first table of the DataSet returned by Query is used.
				return Query(strSql.ToString()).Tables[0];
			}  catch(Exception ex) {
				ExceptionHandler.HandleException(ex);
				return null;
			}
		}
			/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames, string strWhere,string orderBy) {
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// A top of zero or less leaves out TOP and returns all matching rows.
				if (top > 0) {
					strSql.Append(" top " + top);
				}
				// fileNames is a column list put in as it stands, such as "Id,Title" or "*".
				strSql.Append(" " + fileNames + " FROM  DistributionCommission ");
				if(strWhere.Trim()!="") {
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always added, so orderBy must not be empty. For example, top 5,
				// fileNames "Id,Title", strWhere "Release=1" and orderBy "Id desc" give "select
				// top 5 Id,Title FROM  DistributionCommission  where Release=1 order by Id desc".
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
			}catch(Exception ex) {
				ExceptionHandler.HandleException(ex);
				return null;
			}
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) {
			try {
				// Selects all columns. The paging, the ordering and the total count in Counts are
				// all produced by BaseDal.GetListByPager from these arguments.
				return GetListByPager("DistributionCommission", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			} catch(Exception ex) {
				ExceptionHandler.HandleException(ex);
				// Counts is an out parameter, so it must be set on this path too. It is reset to 0
				// to go with the null result.
				Counts = 0;
				return null;
			}
		}


		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) {
			try {
				// Same as the previous overload, except that the caller chooses the columns
				// through fldName.
				return GetListByPager("DistributionCommission", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}catch(Exception ex) {
				ExceptionHandler.HandleException(ex);
				// On failure Counts is 0 and the table is null, so callers should check for null
				// before reading rows.
				Counts = 0;
				return null;
			}
		}
	}
}
