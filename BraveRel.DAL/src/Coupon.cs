/*
 * Reads and writes rows of the Coupon table for the BraveRel.Model.Coupon entity, through the
 * query and execute helpers inherited from BaseDal. Single-row methods bind every value as a typed
 * SqlParameter. The string-condition overloads paste caller text straight into the SQL. Each write
 * has an overload without a transaction that forwards null for the SqlTransaction, so both paths
 * share one implementation. Every method catches its own exceptions, passes them to
 * ExceptionHandler.HandleException and returns false, 0 or null, so a failed query looks the same
 * to callers as "no row" or "nothing changed".
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL {
	/// <summary>
	/// 数据访问类:Coupon
	/// </summary>
	public class Coupon : BaseDal {
		#region  构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public Coupon()
			: base(null) {
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbname">系统数据库连接对象</param>
		public Coupon(string dbname)
			: base(dbname) {
		}
		#endregion

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id) {
			// Counts rows whose Id matches and hands the SQL and its parameter to the inherited
			// Exists(string, SqlParameter[]). A false result therefore means either that no such
			// coupon exists or that the query threw and was logged.
			try {
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from Coupon");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				// BigInt with size 8 matches the 64-bit long Id, so the value is bound without
				// narrowing.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				return Exists(strSql.ToString(), parameters);
			} catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where) {
			// The condition text is appended exactly as given after " where ". A blank or
			// whitespace-only condition drops the WHERE, so the check becomes "does Coupon have
			// any row at all". A null condition throws at Trim inside the try and yields false.
			try {
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from Coupon");
				if (where.Trim() != "") {
					strSql.Append(" where " + where);
				}
				// No parameters are passed because the condition arrives as literal SQL text.
				return Exists(strSql.ToString(), null);
			} catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Coupon model) {
			// Delegates with a null transaction; whatever ExecuteSqlTran does without a
			// transaction applies here.
			return Add(model, null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Coupon model, SqlTransaction tran) {
			// Inserts all 41 columns, including Id, so the caller must set model.Id before the
			// call; no generated key is read back. Returns true only when ExecuteSqlTran reports
			// at least one affected row.
			try {
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into Coupon(");
				// The column list, the @-name list below and the parameters array must stay in the
				// same order and the same count. Adding a column means touching all three and
				// adding one more Value assignment at the matching index.
				strSql.Append("Id,ManufacturersId,CouponCode,CouponName,NominalValue,Discount,Threshold,EffectiveTimeBegin,EffectiveTimeEnd,IsAllowOverlayCoupon,IsAllowOverlaySales,IsAllowNewUser,TotalQty,TotalLeadQty,MaxQty,PutTimeBegin,PutTimeEnd,PutType,IsPopup,Creater,CreateTime,Modifier,UpdateTime,IsCusOpen,LevelIds,AttributionAreaIds,CustomerIds,IsProductOpen,CategoryIds,BrandIds,LabelIds,ProductIds,Type,ApplyTo,State,Release,AgencyIds,IsAcross,IsOnlinePayment,IsAcrossAllowOverlaySales,CustomerScope");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CouponCode,@CouponName,@NominalValue,@Discount,@Threshold,@EffectiveTimeBegin,@EffectiveTimeEnd,@IsAllowOverlayCoupon,@IsAllowOverlaySales,@IsAllowNewUser,@TotalQty,@TotalLeadQty,@MaxQty,@PutTimeBegin,@PutTimeEnd,@PutType,@IsPopup,@Creater,@CreateTime,@Modifier,@UpdateTime,@IsCusOpen,@LevelIds,@AttributionAreaIds,@CustomerIds,@IsProductOpen,@CategoryIds,@BrandIds,@LabelIds,@ProductIds,@Type,@ApplyTo,@State,@Release,@AgencyIds,@IsAcross,@IsOnlinePayment,@IsAcrossAllowOverlaySales,@CustomerScope");
				strSql.Append(") ");

				// NVarChar with size -1 is the SqlClient convention for an nvarchar(max)
				// parameter; the VarChar(50) and NVarChar(10) sizes cap how much of each string is
				// sent.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CouponCode", SqlDbType.VarChar,50),
					new SqlParameter("@CouponName", SqlDbType.VarChar,50),
					new SqlParameter("@NominalValue", SqlDbType.Decimal,9),
					new SqlParameter("@Discount", SqlDbType.Decimal,5),
					new SqlParameter("@Threshold", SqlDbType.Decimal,9),
					new SqlParameter("@EffectiveTimeBegin", SqlDbType.DateTime),
					new SqlParameter("@EffectiveTimeEnd", SqlDbType.DateTime),
					new SqlParameter("@IsAllowOverlayCoupon", SqlDbType.Bit,1),
					new SqlParameter("@IsAllowOverlaySales", SqlDbType.Bit,1),
					new SqlParameter("@IsAllowNewUser", SqlDbType.Bit,1),
					new SqlParameter("@TotalQty", SqlDbType.Int,4),
					new SqlParameter("@TotalLeadQty", SqlDbType.Int,4),
					new SqlParameter("@MaxQty", SqlDbType.Int,4),
					new SqlParameter("@PutTimeBegin", SqlDbType.DateTime),
					new SqlParameter("@PutTimeEnd", SqlDbType.DateTime),
					new SqlParameter("@PutType", SqlDbType.Int,4),
					new SqlParameter("@IsPopup", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@IsCusOpen", SqlDbType.Bit,1),
					new SqlParameter("@LevelIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@AttributionAreaIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@CustomerIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@IsProductOpen", SqlDbType.Bit,1),
					new SqlParameter("@CategoryIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@BrandIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@LabelIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@ProductIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ApplyTo", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@AgencyIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@IsAcross", SqlDbType.Bit,1),
					new SqlParameter("@IsOnlinePayment", SqlDbType.Bit,1),
					new SqlParameter("@IsAcrossAllowOverlaySales", SqlDbType.Bit,1),
					new SqlParameter("@CustomerScope", SqlDbType.NVarChar,10)};
				// Indexes follow the array order above, 0 through 40. For example, index 19 is
				// Creater and index 20 is CreateTime, and the last index, 40, is CustomerScope.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CouponCode;
				parameters[3].Value = model.CouponName;
				parameters[4].Value = model.NominalValue;
				parameters[5].Value = model.Discount;
				parameters[6].Value = model.Threshold;
				parameters[7].Value = model.EffectiveTimeBegin;
				parameters[8].Value = model.EffectiveTimeEnd;
				parameters[9].Value = model.IsAllowOverlayCoupon;
				parameters[10].Value = model.IsAllowOverlaySales;
				parameters[11].Value = model.IsAllowNewUser;
				parameters[12].Value = model.TotalQty;
				parameters[13].Value = model.TotalLeadQty;
				parameters[14].Value = model.MaxQty;
				parameters[15].Value = model.PutTimeBegin;
				parameters[16].Value = model.PutTimeEnd;
				parameters[17].Value = model.PutType;
				parameters[18].Value = model.IsPopup;
				parameters[19].Value = model.Creater;
				parameters[20].Value = model.CreateTime;
				parameters[21].Value = model.Modifier;
				parameters[22].Value = model.UpdateTime;
				parameters[23].Value = model.IsCusOpen;
				parameters[24].Value = model.LevelIds;
				parameters[25].Value = model.AttributionAreaIds;
				parameters[26].Value = model.CustomerIds;
				parameters[27].Value = model.IsProductOpen;
				parameters[28].Value = model.CategoryIds;
				parameters[29].Value = model.BrandIds;
				parameters[30].Value = model.LabelIds;
				parameters[31].Value = model.ProductIds;
				parameters[32].Value = model.Type;
				parameters[33].Value = model.ApplyTo;
				parameters[34].Value = model.State;
				parameters[35].Value = model.Release;
				parameters[36].Value = model.AgencyIds;
				parameters[37].Value = model.IsAcross;
				parameters[38].Value = model.IsOnlinePayment;
				parameters[39].Value = model.IsAcrossAllowOverlaySales;
				parameters[40].Value = model.CustomerScope;

				// Zero affected rows and an exception both end as false, so callers cannot tell
				// them apart.
				if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0) {
					return true;
				} else {
					return false;
				}
			} catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Coupon model) {
			// Same as the transactional overload with a null transaction.
			return Update(model, null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Coupon model, SqlTransaction tran) {
			// Overwrites every column except CreateTime on the row whose Id equals model.Id. Id
			// appears in the SET list too, but it is set to the same value it is matched on, so
			// the key does not change. Returns false when no row has that Id.
			try {
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update Coupon set ");
				strSql.Append(" Id = @Id , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" CouponCode = @CouponCode , ");
				strSql.Append(" CouponName = @CouponName , ");
				strSql.Append(" NominalValue = @NominalValue , ");
				strSql.Append(" Discount = @Discount , ");
				strSql.Append(" Threshold = @Threshold , ");
				strSql.Append(" EffectiveTimeBegin = @EffectiveTimeBegin , ");
				strSql.Append(" EffectiveTimeEnd = @EffectiveTimeEnd , ");
				strSql.Append(" IsAllowOverlayCoupon = @IsAllowOverlayCoupon , ");
				strSql.Append(" IsAllowOverlaySales = @IsAllowOverlaySales , ");
				strSql.Append(" IsAllowNewUser = @IsAllowNewUser , ");
				strSql.Append(" TotalQty = @TotalQty , ");
				strSql.Append(" TotalLeadQty = @TotalLeadQty , ");
				strSql.Append(" MaxQty = @MaxQty , ");
				strSql.Append(" PutTimeBegin = @PutTimeBegin , ");
				strSql.Append(" PutTimeEnd = @PutTimeEnd , ");
				strSql.Append(" PutType = @PutType , ");
				strSql.Append(" IsPopup = @IsPopup , ");
				strSql.Append(" Creater = @Creater , ");
				// CreateTime is intentionally absent between Creater and Modifier, so the stored
				// creation time survives every update.
				strSql.Append(" Modifier = @Modifier , ");
				strSql.Append(" UpdateTime = @UpdateTime , ");
				strSql.Append(" IsCusOpen = @IsCusOpen , ");
				strSql.Append(" LevelIds = @LevelIds , ");
				strSql.Append(" AttributionAreaIds = @AttributionAreaIds , ");
				strSql.Append(" CustomerIds = @CustomerIds , ");
				strSql.Append(" IsProductOpen = @IsProductOpen , ");
				strSql.Append(" CategoryIds = @CategoryIds , ");
				strSql.Append(" BrandIds = @BrandIds , ");
				strSql.Append(" LabelIds = @LabelIds , ");
				strSql.Append(" ProductIds = @ProductIds , ");
				strSql.Append(" Type = @Type , ");
				strSql.Append(" ApplyTo = @ApplyTo , ");
				strSql.Append(" State = @State , ");
				strSql.Append(" Release = @Release ,  ");
				strSql.Append(" AgencyIds = @AgencyIds , ");
				strSql.Append(" IsAcross = @IsAcross , ");
				strSql.Append(" IsOnlinePayment = @IsOnlinePayment , ");
				strSql.Append(" IsAcrossAllowOverlaySales = @IsAcrossAllowOverlaySales, ");
				strSql.Append(" CustomerScope = @CustomerScope ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");

				// Holds 40 entries, one fewer than Add, because there is no @CreateTime parameter.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CouponCode", SqlDbType.VarChar,50),
					new SqlParameter("@CouponName", SqlDbType.VarChar,50),
					new SqlParameter("@NominalValue", SqlDbType.Decimal,9),
					new SqlParameter("@Discount", SqlDbType.Decimal,5),
					new SqlParameter("@Threshold", SqlDbType.Decimal,9),
					new SqlParameter("@EffectiveTimeBegin", SqlDbType.DateTime),
					new SqlParameter("@EffectiveTimeEnd", SqlDbType.DateTime),
					new SqlParameter("@IsAllowOverlayCoupon", SqlDbType.Bit,1),
					new SqlParameter("@IsAllowOverlaySales", SqlDbType.Bit,1),
					new SqlParameter("@IsAllowNewUser", SqlDbType.Bit,1),
					new SqlParameter("@TotalQty", SqlDbType.Int,4),
					new SqlParameter("@TotalLeadQty", SqlDbType.Int,4),
					new SqlParameter("@MaxQty", SqlDbType.Int,4),
					new SqlParameter("@PutTimeBegin", SqlDbType.DateTime),
					new SqlParameter("@PutTimeEnd", SqlDbType.DateTime),
					new SqlParameter("@PutType", SqlDbType.Int,4),
					new SqlParameter("@IsPopup", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@IsCusOpen", SqlDbType.Bit,1),
					new SqlParameter("@LevelIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@AttributionAreaIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@CustomerIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@IsProductOpen", SqlDbType.Bit,1),
					new SqlParameter("@CategoryIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@BrandIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@LabelIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@ProductIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ApplyTo", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@AgencyIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@IsAcross", SqlDbType.Bit,1),
					new SqlParameter("@IsOnlinePayment", SqlDbType.Bit,1),
					new SqlParameter("@IsAcrossAllowOverlaySales", SqlDbType.Bit,1),
					new SqlParameter("@CustomerScope", SqlDbType.NVarChar,10)
                };
				// From index 20 onward these indexes are one lower than in Add. Here 20 is
				// Modifier, while in Add 20 is CreateTime, so copying assignment lines between the
				// two methods would shift every later value onto the wrong column.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CouponCode;
				parameters[3].Value = model.CouponName;
				parameters[4].Value = model.NominalValue;
				parameters[5].Value = model.Discount;
				parameters[6].Value = model.Threshold;
				parameters[7].Value = model.EffectiveTimeBegin;
				parameters[8].Value = model.EffectiveTimeEnd;
				parameters[9].Value = model.IsAllowOverlayCoupon;
				parameters[10].Value = model.IsAllowOverlaySales;
				parameters[11].Value = model.IsAllowNewUser;
				parameters[12].Value = model.TotalQty;
				parameters[13].Value = model.TotalLeadQty;
				parameters[14].Value = model.MaxQty;
				parameters[15].Value = model.PutTimeBegin;
				parameters[16].Value = model.PutTimeEnd;
				parameters[17].Value = model.PutType;
				parameters[18].Value = model.IsPopup;
				parameters[19].Value = model.Creater;
				parameters[20].Value = model.Modifier;
				parameters[21].Value = model.UpdateTime;
				parameters[22].Value = model.IsCusOpen;
				parameters[23].Value = model.LevelIds;
				parameters[24].Value = model.AttributionAreaIds;
				parameters[25].Value = model.CustomerIds;
				parameters[26].Value = model.IsProductOpen;
				parameters[27].Value = model.CategoryIds;
				parameters[28].Value = model.BrandIds;
				parameters[29].Value = model.LabelIds;
				parameters[30].Value = model.ProductIds;
				parameters[31].Value = model.Type;
				parameters[32].Value = model.ApplyTo;
				parameters[33].Value = model.State;
				parameters[34].Value = model.Release;
				parameters[35].Value = model.AgencyIds;
				parameters[36].Value = model.IsAcross;
				parameters[37].Value = model.IsOnlinePayment;
				parameters[38].Value = model.IsAcrossAllowOverlaySales;
				parameters[39].Value = model.CustomerScope;

				// A model whose Id matches no row updates nothing and returns false, just as an
				// exception does.
				if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0) {
					return true;
				} else {
					return false;
				}
			} catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}

		/// <summary>
		/// Forwards to the transactional overload with a null transaction.
		/// </summary>
		public virtual bool Update(string setAttSql, string where) {
			return Update(setAttSql, where, null);
		}

		/// <summary>
		/// Both fragments are placed verbatim into the statement. For example, setAttSql "State =
		/// 1" and where "Id = 5" give "UPDATE Coupon  SET State = 1 WHERE Id = 5". WHERE is always
		/// emitted, so an empty where produces invalid SQL, the execute throws, and false is
		/// returned.
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran) {
			try {
				string strSql = String.Format("UPDATE Coupon  SET {0} WHERE {1}", setAttSql, where);
				// Uses the ExecuteSqlTran overload without parameters because all values are
				// already in the text.
				if (ExecuteSqlTran(tran, strSql) > 0) {
					return true;
				} else {
					return false;
				}
			} catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}


		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id) {
			// Forwards with a null transaction.
			return Delete(Id, null);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran) {
			// Deletes the single row matched by the bound Id. Returns true only if a row was
			// removed.
			try {
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from Coupon ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0) {
					return true;
				} else {
					return false;
				}
			} catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids) {
			// Forwards with a null transaction.
			return DeleteList(ids, null);
		}

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran) {
			// Takes a comma-separated id list and binds each entry as its own BigInt parameter
			// inside an IN clause.
			try {
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from Coupon ");
				// Splitting an empty string still yields one empty element, which the parse below
				// rejects.
				string[] idArray = ids.Split(',');
				SqlParameter[] parameters = new SqlParameter[idArray.Length];
				StringBuilder names = new StringBuilder();
				for (int i = 0; i < idArray.Length; i++) {
					if (i > 0) {
						names.Append(",");
					}
					// Names are numbered by position, so three ids produce "@Id0,@Id1,@Id2".
					names.Append("@Id" + i);
					parameters[i] = new SqlParameter("@Id" + i, SqlDbType.BigInt, 8);
					// Whitespace is trimmed first, then single quotes. For example, "1, '2',3"
					// yields 1, 2 and 3. Any piece that is not a valid long, such as the empty
					// tail of "1,2,", throws before any SQL runs, so nothing is deleted and false
					// is returned.
					parameters[i].Value = long.Parse(idArray[i].Trim().Trim('\''));
				}
				strSql.Append(" where ID in (" + names.ToString() + ")  ");
				// True as soon as at least one listed id existed; ids that match no row are not
				// reported.
				if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0) {
					return true;
				} else {
					return false;
				}
			} catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}

		/// <summary>
		/// Forwards with a null transaction.
		/// </summary>
		public virtual int DeleteByWhere(string where) {
			return DeleteByWhere(where, null);
		}

		/// <summary>
		/// Returns the affected-row count from ExecuteSqlTran. Zero can mean either that no row
		/// matched or that an exception was logged. The condition is inserted verbatim and WHERE is
		/// always present, so an empty condition makes the statement fail.
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran) {
			try {
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from Coupon ");
				strSql.Append(String.Format(string.Format(" where {0} ", where)));
				return ExecuteSqlTran(tran, strSql.ToString());
			} catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return 0;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.Coupon GetModel(long Id) {
			// Selects the 41 mapped columns explicitly and copies the first returned row into a
			// new model. Returns null both when no row matches and when anything throws, including
			// a parse failure on any single column.
			try {
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select Id, ManufacturersId, CouponCode, CouponName, NominalValue, Discount, Threshold, EffectiveTimeBegin, EffectiveTimeEnd, IsAllowOverlayCoupon, IsAllowOverlaySales, IsAllowNewUser, TotalQty, TotalLeadQty, MaxQty, PutTimeBegin, PutTimeEnd, PutType, IsPopup, Creater, CreateTime, Modifier, UpdateTime, IsCusOpen, LevelIds, AttributionAreaIds, CustomerIds, IsProductOpen, CategoryIds, BrandIds, LabelIds, ProductIds, Type, ApplyTo, State, Release , AgencyIds, IsAcross, IsOnlinePayment, IsAcrossAllowOverlaySales, CustomerScope  ");
				strSql.Append("  from Coupon ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				// The model is built before querying but is only returned when a row exists.
				BraveRel.Model.Coupon model = new BraveRel.Model.Coupon();
				DataSet ds = Query(strSql.ToString(), parameters);
				// Only Rows[0] is read; any further rows are ignored.
				if (ds.Tables[0].Rows.Count > 0) {
					// A NULL column converts to "" through ToString, so these checks skip NULLs
					// and leave the model's default value for that property.
					if (ds.Tables[0].Rows[0]["ID"].ToString() != "") {
						model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "") {
						model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					// Unlike numeric fields, string columns have no check, so a NULL becomes ""
					// rather than null on the model.
					model.CouponCode = ds.Tables[0].Rows[0]["CouponCode"].ToString();
					model.CouponName = ds.Tables[0].Rows[0]["CouponName"].ToString();
					if (ds.Tables[0].Rows[0]["NominalValue"].ToString() != "") {
						model.NominalValue = decimal.Parse(ds.Tables[0].Rows[0]["NominalValue"].ToString());
					}
					if (ds.Tables[0].Rows[0]["Discount"].ToString() != "") {
						model.Discount = decimal.Parse(ds.Tables[0].Rows[0]["Discount"].ToString());
					}
					if (ds.Tables[0].Rows[0]["Threshold"].ToString() != "") {
						model.Threshold = decimal.Parse(ds.Tables[0].Rows[0]["Threshold"].ToString());
					}
					if (ds.Tables[0].Rows[0]["EffectiveTimeBegin"].ToString() != "") {
						// The date is rendered with ToString and parsed back with DateTime.Parse,
						// both using the current culture, so the value round-trips through text.
						model.EffectiveTimeBegin = DateTime.Parse(ds.Tables[0].Rows[0]["EffectiveTimeBegin"].ToString());
					}
					if (ds.Tables[0].Rows[0]["EffectiveTimeEnd"].ToString() != "") {
						model.EffectiveTimeEnd = DateTime.Parse(ds.Tables[0].Rows[0]["EffectiveTimeEnd"].ToString());
					}
					if (ds.Tables[0].Rows[0]["IsAllowOverlayCoupon"].ToString() != "") {
						// The text "1", or "true" in any letter case, maps to true, and any other
						// non-empty text maps to false. A bit column arrives as a bool whose
						// ToString is "True", which the ToLower comparison accepts.
						if ((ds.Tables[0].Rows[0]["IsAllowOverlayCoupon"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAllowOverlayCoupon"].ToString().ToLower() == "true")) {
							model.IsAllowOverlayCoupon = true;
						} else {
							model.IsAllowOverlayCoupon = false;
						}
					}
					if (ds.Tables[0].Rows[0]["IsAllowOverlaySales"].ToString() != "") {
						if ((ds.Tables[0].Rows[0]["IsAllowOverlaySales"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAllowOverlaySales"].ToString().ToLower() == "true")) {
							model.IsAllowOverlaySales = true;
						} else {
							model.IsAllowOverlaySales = false;
						}
					}
					if (ds.Tables[0].Rows[0]["IsAllowNewUser"].ToString() != "") {
						if ((ds.Tables[0].Rows[0]["IsAllowNewUser"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAllowNewUser"].ToString().ToLower() == "true")) {
							model.IsAllowNewUser = true;
						} else {
							model.IsAllowNewUser = false;
						}
					}
					if (ds.Tables[0].Rows[0]["TotalQty"].ToString() != "") {
						model.TotalQty = int.Parse(ds.Tables[0].Rows[0]["TotalQty"].ToString());
					}
					if (ds.Tables[0].Rows[0]["TotalLeadQty"].ToString() != "") {
						model.TotalLeadQty = int.Parse(ds.Tables[0].Rows[0]["TotalLeadQty"].ToString());
					}
					if (ds.Tables[0].Rows[0]["MaxQty"].ToString() != "") {
						model.MaxQty = int.Parse(ds.Tables[0].Rows[0]["MaxQty"].ToString());
					}
					if (ds.Tables[0].Rows[0]["PutTimeBegin"].ToString() != "") {
						model.PutTimeBegin = DateTime.Parse(ds.Tables[0].Rows[0]["PutTimeBegin"].ToString());
					}
					if (ds.Tables[0].Rows[0]["PutTimeEnd"].ToString() != "") {
						model.PutTimeEnd = DateTime.Parse(ds.Tables[0].Rows[0]["PutTimeEnd"].ToString());
					}
					if (ds.Tables[0].Rows[0]["PutType"].ToString() != "") {
						model.PutType = int.Parse(ds.Tables[0].Rows[0]["PutType"].ToString());
					}
					if (ds.Tables[0].Rows[0]["IsPopup"].ToString() != "") {
						if ((ds.Tables[0].Rows[0]["IsPopup"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPopup"].ToString().ToLower() == "true")) {
							model.IsPopup = true;
						} else {
							model.IsPopup = false;
						}
					}
					model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
					if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "") {
						model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					model.Modifier = ds.Tables[0].Rows[0]["Modifier"].ToString();
					if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "") {
						model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
					}
					if (ds.Tables[0].Rows[0]["IsCusOpen"].ToString() != "") {
						if ((ds.Tables[0].Rows[0]["IsCusOpen"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsCusOpen"].ToString().ToLower() == "true")) {
							model.IsCusOpen = true;
						} else {
							model.IsCusOpen = false;
						}
					}
					// These id-list columns are stored and returned as the raw text held in the
					// column; no splitting happens here.
					model.LevelIds = ds.Tables[0].Rows[0]["LevelIds"].ToString();
					model.AttributionAreaIds = ds.Tables[0].Rows[0]["AttributionAreaIds"].ToString();
					model.CustomerIds = ds.Tables[0].Rows[0]["CustomerIds"].ToString();
					if (ds.Tables[0].Rows[0]["IsProductOpen"].ToString() != "") {
						if ((ds.Tables[0].Rows[0]["IsProductOpen"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsProductOpen"].ToString().ToLower() == "true")) {
							model.IsProductOpen = true;
						} else {
							model.IsProductOpen = false;
						}
					}
					model.CategoryIds = ds.Tables[0].Rows[0]["CategoryIds"].ToString();
					model.BrandIds = ds.Tables[0].Rows[0]["BrandIds"].ToString();
					model.LabelIds = ds.Tables[0].Rows[0]["LabelIds"].ToString();
					model.ProductIds = ds.Tables[0].Rows[0]["ProductIds"].ToString();
					if (ds.Tables[0].Rows[0]["Type"].ToString() != "") {
						model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
					}
					if (ds.Tables[0].Rows[0]["ApplyTo"].ToString() != "") {
						model.ApplyTo = int.Parse(ds.Tables[0].Rows[0]["ApplyTo"].ToString());
					}
					if (ds.Tables[0].Rows[0]["State"].ToString() != "") {
						model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
					}
					if (ds.Tables[0].Rows[0]["Release"].ToString() != "") {
						if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true")) {
							model.Release = true;
						} else {
							model.Release = false;
						}
					}
					model.AgencyIds = ds.Tables[0].Rows[0]["AgencyIds"].ToString();
					if (ds.Tables[0].Rows[0]["IsAcross"].ToString() != "") {
						if ((ds.Tables[0].Rows[0]["IsAcross"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAcross"].ToString().ToLower() == "true")) {
							model.IsAcross = true;
						} else {
							model.IsAcross = false;
						}
					}
					if (ds.Tables[0].Rows[0]["IsOnlinePayment"].ToString() != "") {
						if ((ds.Tables[0].Rows[0]["IsOnlinePayment"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsOnlinePayment"].ToString().ToLower() == "true")) {
							model.IsOnlinePayment = true;
						} else {
							model.IsOnlinePayment = false;
						}
					}
					if (ds.Tables[0].Rows[0]["IsAcrossAllowOverlaySales"].ToString() != "") {
						if ((ds.Tables[0].Rows[0]["IsAcrossAllowOverlaySales"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAcrossAllowOverlaySales"].ToString().ToLower() == "true")) {
							model.IsAcrossAllowOverlaySales = true;
						} else {
							model.IsAcrossAllowOverlaySales = false;
						}
					}
					model.CustomerScope = ds.Tables[0].Rows[0]["CustomerScope"].ToString();
					// Returned only after all columns are copied; any exception above skips this
					// and yields null.
					return model;
				} else {
					return null;
				}
			} catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere) {
			// Returns every column of matching rows from the first table of the DataSet. A blank
			// condition returns the whole table, and a null one throws at Trim and yields null.
			try {
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM Coupon ");
				if (strWhere.Trim() != "") {
					strSql.Append(" where " + strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
			} catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return null;
			}
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy) {
			// Builds a select with an optional row limit, a caller-chosen column list and a sort.
			// For example, top 10, fileNames "Id,CouponName", strWhere "State=1" and orderBy "Id
			// desc" give "select  top 10 Id,CouponName FROM  Coupon  where State=1 order by Id
			// desc". A top of 0 or less omits TOP and returns all matches.
			try {
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
				if (top > 0) {
					strSql.Append(" top " + top);
				}
				// fileNames is inserted as the select list, so it must be "*" or a valid
				// comma-separated column list.
				strSql.Append(" " + fileNames + " FROM  Coupon ");

				if (strWhere.Trim() != "") {
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always appended, so orderBy must be non-empty; otherwise the query
				// fails and null is returned.
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
			} catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return null;
			}
		}

		/// <summary>
		/// Runs the condition through SQLHelper.whereSQLFilterKeyWord, then asks the inherited
		/// GetListByPager for one page of all columns. The total match count comes back through
		/// Counts. The catch sets Counts to 0 because an out parameter must be assigned on every
		/// path.
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) {
			try {
				strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
				return base.GetListByPager("Coupon", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			} catch (Exception exp) {
				ExceptionHandler.HandleException(exp);
				Counts = 0;
				return null;
			}
		}

		/// <summary>
		/// Same paging call as the overload above, but the caller picks the columns with fldName,
		/// and strWhere is passed on without the SQLHelper.whereSQLFilterKeyWord step.
		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) {

			try {

				return base.GetListByPager("Coupon", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			} catch (Exception exp) {

				ExceptionHandler.HandleException(exp);
				// Counts must be assigned before leaving through the catch; 0 pairs with the null
				// result.
				Counts = 0;
				return null;
			}
		}
		#endregion  BasicMethod
	}
}
