/*
 * Reads and writes rows of the SalesPresell table as BraveRel.Model.SalesPresell objects, building
 * T-SQL text and handing it to the BaseDal helpers Exists, ExecuteSqlTran, Query and
 * GetListByPager. Most write methods come in pairs: the short overload passes a null
 * SqlTransaction to the long one, which forwards the transaction so several writes can share one.
 * Keyed operations bind Id and entity fields as typed SqlParameters, while the string-based
 * overloads append caller text straight into the statement. Except DeleteByWhere, which rethrows,
 * each method that catches sends the exception to ExceptionHandler.HandleException and returns
 * false, null or a zero count, so callers can't tell a failure from an empty result.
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
    /// 数据访问类:SalesPresell
    /// </summary>
    public class SalesPresell : BaseDal
    {
        /// <summary>
        /// The parameterless form passes null as the database name to BaseDal, so whatever BaseDal
        /// does with a null name decides which database is used.
        /// </summary>
        public SalesPresell()
            : base(null) { }

        /// <summary>
        /// Passes the given database name to BaseDal, which is what lets one DAL class target
        /// different databases.
        /// </summary>
        public SalesPresell(string dbname)
            : base(dbname) { }

        #region BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Any exception from building or running the query is handled below and reported as
            // false, the same answer as "no such row".
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SalesPresell");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The type and size here, BigInt and 8, match the long Id key used by every keyed
                // statement in this class.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Both the SQL text and the transaction go to the BaseDal Exists overload, which
                // turns the count(1) result into the bool returned here; a null tran leaves it to
                // run outside any transaction.
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// Checks for any row that matches a raw predicate; an empty or blank predicate counts the
        /// whole table, so this answers whether the table holds any row at all.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SalesPresell");
                // A null where makes Trim throw NullReferenceException, which the catch turns into
                // false; only a non-blank predicate adds a WHERE clause.
                if (where.Trim() != "")
                {
                    // The predicate is appended as-is, so it must be a complete T-SQL condition
                    // over SalesPresell columns, for example "State = 1 and ProductId = 42".
                    strSql.Append(" where " + @where);
                }
                // This overload takes no transaction, so the count runs outside any transaction
                // the caller may have open.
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
        public virtual bool Add(BraveRel.Model.SalesPresell model)
        {
            // Convenience overload: a null transaction makes the insert run on its own.
            return Add(model, null);
        }
        public virtual bool Add(BraveRel.Model.SalesPresell model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SalesPresell(");
                // The column list, the value list below and the parameter array must keep the same
                // 43 entries in the same order, because values are bound by array index, not by
                // name lookup.
                strSql.Append("Id,ManufacturersId,Title,ProductId,UnitId,Conversion,StartTime,EndTime,PresellPrice,OpenType,IsOpen,LevelIds,AttributionAreaIds,CustomerIds,PrevueTime,TotalNumber,SoldQty,BrushesQty,VirtualQty,MinOrderCount,MaxOrderCount,PaymentMethod,EarnestMoney,TailingPeriod,IsRefundable,DeliveryDays,State,ApplyTo,Type,CreateTime,Creator,UpdateTime,Verifier,VerifierDate,ShipmentsStartTime,ShipmentsEndTime,OrderIndex,AutoCancelType,IsAcross,IsAgencyOpen,AgencyIds,PointThreshold,CustomerScope");
                strSql.Append(") values (");
                // Id is inserted from the model, so the caller must supply a unique key; the
                // statement does not let the database generate one.
                strSql.Append("@Id,@ManufacturersId,@Title,@ProductId,@UnitId,@Conversion,@StartTime,@EndTime,@PresellPrice,@OpenType,@IsOpen,@LevelIds,@AttributionAreaIds,@CustomerIds,@PrevueTime,@TotalNumber,@SoldQty,@BrushesQty,@VirtualQty,@MinOrderCount,@MaxOrderCount,@PaymentMethod,@EarnestMoney,@TailingPeriod,@IsRefundable,@DeliveryDays,@State,@ApplyTo,@Type,@CreateTime,@Creator,@UpdateTime,@Verifier,@VerifierDate,@ShipmentsStartTime,@ShipmentsEndTime,@OrderIndex,@AutoCancelType,@IsAcross,@IsAgencyOpen,@AgencyIds,@PointThreshold,@CustomerScope");
                strSql.Append(") ");


                // Sizes follow the column definitions: -1 on NVarChar and VarChar means a
                // max-length column, Title is capped at 20 characters and Creator at 50.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.VarChar,20),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@StartTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@PresellPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OpenType", SqlDbType.Int,4),
					new SqlParameter("@IsOpen", SqlDbType.Bit,1),
					new SqlParameter("@LevelIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@AttributionAreaIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@CustomerIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@PrevueTime", SqlDbType.DateTime),
					new SqlParameter("@TotalNumber", SqlDbType.Decimal,9),
					new SqlParameter("@SoldQty", SqlDbType.Decimal,9),
					new SqlParameter("@BrushesQty", SqlDbType.Decimal,9),
					new SqlParameter("@VirtualQty", SqlDbType.Decimal,9),
					new SqlParameter("@MinOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@MaxOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@PaymentMethod", SqlDbType.Int,4),
					new SqlParameter("@EarnestMoney", SqlDbType.Decimal,9),
					new SqlParameter("@TailingPeriod", SqlDbType.Int,4),
					new SqlParameter("@IsRefundable", SqlDbType.Bit,1),
					new SqlParameter("@DeliveryDays", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@ApplyTo", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creator", SqlDbType.VarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Verifier", SqlDbType.VarChar,50),
					new SqlParameter("@VerifierDate", SqlDbType.DateTime),
					new SqlParameter("@ShipmentsStartTime", SqlDbType.DateTime),
					new SqlParameter("@ShipmentsEndTime", SqlDbType.DateTime),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@AutoCancelType", SqlDbType.Int,4),
					new SqlParameter("@IsAcross", SqlDbType.Bit,1),
					new SqlParameter("@IsAgencyOpen", SqlDbType.Int,4),
					new SqlParameter("@AgencyIds", SqlDbType.VarChar,-1),
					new SqlParameter("@PointThreshold", SqlDbType.Int,4),
					new SqlParameter("@CustomerScope", SqlDbType.NVarChar,10)};
                // Each index below matches the position of its parameter in the array above;
                // inserting a column in the middle means renumbering every later line.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Title;
                parameters[3].Value = model.ProductId;
                parameters[4].Value = model.UnitId;
                parameters[5].Value = model.Conversion;
                parameters[6].Value = model.StartTime;
                parameters[7].Value = model.EndTime;
                parameters[8].Value = model.PresellPrice;
                parameters[9].Value = model.OpenType;
                parameters[10].Value = model.IsOpen;
                parameters[11].Value = model.LevelIds;
                parameters[12].Value = model.AttributionAreaIds;
                parameters[13].Value = model.CustomerIds;
                parameters[14].Value = model.PrevueTime;
                parameters[15].Value = model.TotalNumber;
                parameters[16].Value = model.SoldQty;
                parameters[17].Value = model.BrushesQty;
                parameters[18].Value = model.VirtualQty;
                parameters[19].Value = model.MinOrderCount;
                parameters[20].Value = model.MaxOrderCount;
                parameters[21].Value = model.PaymentMethod;
                parameters[22].Value = model.EarnestMoney;
                parameters[23].Value = model.TailingPeriod;
                parameters[24].Value = model.IsRefundable;
                parameters[25].Value = model.DeliveryDays;
                parameters[26].Value = model.State;
                parameters[27].Value = model.ApplyTo;
                parameters[28].Value = model.Type;
                parameters[29].Value = model.CreateTime;
                parameters[30].Value = model.Creator;
                parameters[31].Value = model.UpdateTime;
                parameters[32].Value = model.Verifier;
                parameters[33].Value = model.VerifierDate;
                parameters[34].Value = model.ShipmentsStartTime;
                parameters[35].Value = model.ShipmentsEndTime;
                parameters[36].Value = model.OrderIndex;
                parameters[37].Value = model.AutoCancelType;
                parameters[38].Value = model.IsAcross;
                parameters[39].Value = model.IsAgencyOpen;
                parameters[40].Value = model.AgencyIds;
                parameters[41].Value = model.PointThreshold;
                // CustomerScope is the last of 43 parameters, index 42, which closes the list that
                // opens with Id at index 0.
                parameters[42].Value = model.CustomerScope;

                // An ExecuteSqlTran result above zero is read as the row having been written; zero
                // or less returns false without raising anything.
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
                // A duplicate Id or an over-long Title would raise a SqlException here, which ends
                // up as false like any other failure.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SalesPresell model)
        {
            // Convenience overload: a null transaction makes the update run on its own.
            return Update(model, null);
        }
        /// <summary>
        /// Overwrites every column of the row whose Id equals model.Id except CreateTime, so the
        /// model must be fully loaded, for example through GetModel, or unset fields overwrite
        /// stored values.
        /// </summary>
        public virtual bool Update(BraveRel.Model.SalesPresell model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SalesPresell set ");
                // Id is set to the same @Id value used in the WHERE clause, so the key of the row
                // never changes through this method.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Title = @Title , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" UnitId = @UnitId , ");
                strSql.Append(" Conversion = @Conversion , ");
                strSql.Append(" StartTime = @StartTime , ");
                strSql.Append(" EndTime = @EndTime , ");
                strSql.Append(" PresellPrice = @PresellPrice , ");
                strSql.Append(" OpenType = @OpenType , ");
                strSql.Append(" IsOpen = @IsOpen , ");
                strSql.Append(" LevelIds = @LevelIds , ");
                strSql.Append(" AttributionAreaIds = @AttributionAreaIds , ");
                strSql.Append(" CustomerIds = @CustomerIds , ");
                strSql.Append(" PrevueTime = @PrevueTime , ");
                strSql.Append(" TotalNumber = @TotalNumber , ");
                strSql.Append(" SoldQty = @SoldQty , ");
                strSql.Append(" BrushesQty = @BrushesQty , ");
                strSql.Append(" VirtualQty = @VirtualQty , ");
                strSql.Append(" MinOrderCount = @MinOrderCount , ");
                strSql.Append(" MaxOrderCount = @MaxOrderCount , ");
                strSql.Append(" PaymentMethod = @PaymentMethod , ");
                strSql.Append(" EarnestMoney = @EarnestMoney , ");
                strSql.Append(" TailingPeriod = @TailingPeriod , ");
                strSql.Append(" IsRefundable = @IsRefundable , ");
                strSql.Append(" DeliveryDays = @DeliveryDays , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" ApplyTo = @ApplyTo , ");
                // CreateTime is left out of the SET list, which keeps the stored creation time
                // whatever value the model carries.
                strSql.Append(" Type = @Type , ");
                strSql.Append(" Creator = @Creator , ");
                strSql.Append(" UpdateTime = @UpdateTime , ");
                strSql.Append(" Verifier = @Verifier , ");
                strSql.Append(" VerifierDate = @VerifierDate , ");
                strSql.Append(" ShipmentsStartTime = @ShipmentsStartTime , ");
                strSql.Append(" ShipmentsEndTime = @ShipmentsEndTime , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" AutoCancelType = @AutoCancelType , ");
                strSql.Append(" IsAcross = @IsAcross , ");
                strSql.Append(" IsAgencyOpen = @IsAgencyOpen , ");
                strSql.Append(" AgencyIds = @AgencyIds , ");
                strSql.Append(" PointThreshold = @PointThreshold , ");
                strSql.Append(" CustomerScope = @CustomerScope  ");
                strSql.Append(" where ");
                // Only the row with this Id is touched; if no row matches, zero rows change and
                // the method returns false.
                strSql.Append(" Id = @Id  ");
                // This array has 42 entries, one fewer than in Add, because there is no
                // @CreateTime parameter.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.VarChar,20),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@StartTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@PresellPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OpenType", SqlDbType.Int,4),
					new SqlParameter("@IsOpen", SqlDbType.Bit,1),
					new SqlParameter("@LevelIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@AttributionAreaIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@CustomerIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@PrevueTime", SqlDbType.DateTime),
					new SqlParameter("@TotalNumber", SqlDbType.Decimal,9),
					new SqlParameter("@SoldQty", SqlDbType.Decimal,9),
					new SqlParameter("@BrushesQty", SqlDbType.Decimal,9),
					new SqlParameter("@VirtualQty", SqlDbType.Decimal,9),
					new SqlParameter("@MinOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@MaxOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@PaymentMethod", SqlDbType.Int,4),
					new SqlParameter("@EarnestMoney", SqlDbType.Decimal,9),
					new SqlParameter("@TailingPeriod", SqlDbType.Int,4),
					new SqlParameter("@IsRefundable", SqlDbType.Bit,1),
					new SqlParameter("@DeliveryDays", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@ApplyTo", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Creator", SqlDbType.VarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Verifier", SqlDbType.VarChar,50),
					new SqlParameter("@VerifierDate", SqlDbType.DateTime),
					new SqlParameter("@ShipmentsStartTime", SqlDbType.DateTime),
					new SqlParameter("@ShipmentsEndTime", SqlDbType.DateTime),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@AutoCancelType", SqlDbType.Int,4),
					new SqlParameter("@IsAcross", SqlDbType.Bit,1),
					new SqlParameter("@IsAgencyOpen", SqlDbType.Int,4),
					new SqlParameter("@AgencyIds", SqlDbType.VarChar,-1),
					new SqlParameter("@PointThreshold", SqlDbType.Int,4),
					new SqlParameter("@CustomerScope", SqlDbType.NVarChar,10)};
                // Indexes line up with the array above; from Creator on they are one lower than in
                // Add, so Creator is 29 here and 30 there.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Title;
                parameters[3].Value = model.ProductId;
                parameters[4].Value = model.UnitId;
                parameters[5].Value = model.Conversion;
                parameters[6].Value = model.StartTime;
                parameters[7].Value = model.EndTime;
                parameters[8].Value = model.PresellPrice;
                parameters[9].Value = model.OpenType;
                parameters[10].Value = model.IsOpen;
                parameters[11].Value = model.LevelIds;
                parameters[12].Value = model.AttributionAreaIds;
                parameters[13].Value = model.CustomerIds;
                parameters[14].Value = model.PrevueTime;
                parameters[15].Value = model.TotalNumber;
                parameters[16].Value = model.SoldQty;
                parameters[17].Value = model.BrushesQty;
                parameters[18].Value = model.VirtualQty;
                parameters[19].Value = model.MinOrderCount;
                parameters[20].Value = model.MaxOrderCount;
                parameters[21].Value = model.PaymentMethod;
                parameters[22].Value = model.EarnestMoney;
                parameters[23].Value = model.TailingPeriod;
                parameters[24].Value = model.IsRefundable;
                parameters[25].Value = model.DeliveryDays;
                parameters[26].Value = model.State;
                parameters[27].Value = model.ApplyTo;
                parameters[28].Value = model.Type;
                parameters[29].Value = model.Creator;
                parameters[30].Value = model.UpdateTime;
                parameters[31].Value = model.Verifier;
                parameters[32].Value = model.VerifierDate;
                parameters[33].Value = model.ShipmentsStartTime;
                parameters[34].Value = model.ShipmentsEndTime;
                parameters[35].Value = model.OrderIndex;
                parameters[36].Value = model.AutoCancelType;
                parameters[37].Value = model.IsAcross;
                parameters[38].Value = model.IsAgencyOpen;
                parameters[39].Value = model.AgencyIds;
                parameters[40].Value = model.PointThreshold;
                parameters[41].Value = model.CustomerScope;

                // Returns true when at least one row was updated; with Id as the key that means
                // exactly the targeted row.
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
                // A failed update reports false, the same as a missing row.
                return false;
            }
        }

        /// <summary>
        /// 自定义更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Convenience overload: a null transaction makes the custom update run on its own.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// Runs a free-form update where both the SET list and the condition are raw T-SQL text
        /// supplied by the caller.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // For example setAttSql "State = 2, UpdateTime = getdate()" with where "Id = 5"
                // gives "UPDATE SalesPresell  SET State = 2, UpdateTime = getdate() WHERE Id = 5";
                // an empty where leaves "WHERE " with nothing after it, which the database
                // rejects.
                var sql = string.Format("UPDATE SalesPresell  SET {0} WHERE {1}", setAttSql, where);

                // No parameters are passed, so every value must already be written into the two
                // strings; true means at least one row changed.
                if (ExecuteSqlTran(tran, sql) > 0)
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
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Convenience overload: a null transaction makes the delete run on its own.
            return Delete(Id, null);
        }
        /// <summary>
        /// Deletes the single row with the given Id and returns true only when a row was actually
        /// removed.
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SalesPresell ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                // Binding Id as a BigInt parameter keeps the key a typed value rather than text in
                // the statement.
                parameters[0].Value = Id;

                // Deleting an Id that does not exist affects zero rows and returns false, so false
                // covers both "not found" and an error.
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
            // Convenience overload: a null transaction makes the batch delete run on its own.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// Deletes every row whose Id appears in a comma-separated list and returns true when at
        /// least one row was removed.
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SalesPresell ");
                // The list goes inside IN(...) verbatim, for example "3,5,8" gives "where ID in
                // (3,5,8)"; an empty string gives "in ()", which the database rejects, so the
                // method returns false.
                strSql.Append(" where ID in (" + ids + ")  ");

                // Success means any row was deleted, so a list where only some Ids exist still
                // returns true.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Convenience overload: a null transaction makes the conditional delete run on its
            // own.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// Unlike the other writes, this returns the ExecuteSqlTran result as an int and lets
        /// exceptions escape after they are logged.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SalesPresell ");
                // The inner Format puts where into " where {0} " and the outer Format then parses
                // that result as a format string, so a brace in where, such as "Title = '{x}'",
                // raises FormatException.
                strSql.Append(string.Format(string.Format((" where {0} "), where)));

                // An empty where leaves "delete from SalesPresell  where  ", which the database
                // rejects, so the exception below is rethrown instead of deleting every row.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // After HandleException runs, the same exception object is thrown on, so callers
                // of this method must catch it themselves.
                throw ex;
            }
        }
        #endregion  BasicMethod
        #region  ExtensionMethod

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SalesPresell GetModel(long Id)
        {
            // A missing row and a failure both come back as null, so callers must null-check
            // before using the result.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, Title, ProductId, UnitId, Conversion, StartTime, EndTime, PresellPrice, OpenType, IsOpen, LevelIds, AttributionAreaIds, CustomerIds, PrevueTime, TotalNumber, SoldQty, BrushesQty, VirtualQty, MinOrderCount, MaxOrderCount, PaymentMethod, EarnestMoney, TailingPeriod, IsRefundable, DeliveryDays, State, ApplyTo, Type, CreateTime, Creator, UpdateTime, Verifier, VerifierDate, ShipmentsStartTime, ShipmentsEndTime, OrderIndex, AutoCancelType, IsAcross, IsAgencyOpen, AgencyIds, PointThreshold, CustomerScope  ");
                strSql.Append("  from SalesPresell ");
                strSql.Append(" where Id=@Id ");
                // Only Id is bound; the select names each column so the reads below can look them
                // up by name.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query runs but is only returned when a row is
                // found.
                BraveRel.Model.SalesPresell model = new BraveRel.Model.SalesPresell();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Id is the key, so at most one row is expected and only Rows[0] is read.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString() gives an empty string, so each non-empty check skips NULL
                    // columns and leaves the model's default value in place.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        // Values go through ToString and Parse rather than a cast, so each text
                        // form must parse back, for example "42" to 42L.
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    // String columns are copied without a check, so a NULL Title becomes an empty
                    // string rather than null.
                    model.Title = ds.Tables[0].Rows[0]["Title"].ToString();
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(ds.Tables[0].Rows[0]["UnitId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Conversion"].ToString() != "")
                    {
                        model.Conversion = decimal.Parse(ds.Tables[0].Rows[0]["Conversion"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["StartTime"].ToString() != "")
                    {
                        model.StartTime = DateTime.Parse(ds.Tables[0].Rows[0]["StartTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["EndTime"].ToString() != "")
                    {
                        model.EndTime = DateTime.Parse(ds.Tables[0].Rows[0]["EndTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PresellPrice"].ToString() != "")
                    {
                        model.PresellPrice = decimal.Parse(ds.Tables[0].Rows[0]["PresellPrice"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OpenType"].ToString() != "")
                    {
                        model.OpenType = int.Parse(ds.Tables[0].Rows[0]["OpenType"].ToString());
                    }
                    // Bit columns come back as bool, whose text is "True" or "False"; the test
                    // below accepts "1" or any casing of "true", so "True" becomes true and
                    // everything else false.
                    if (ds.Tables[0].Rows[0]["IsOpen"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsOpen"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsOpen"].ToString().ToLower() == "true"))
                        {
                            model.IsOpen = true;
                        }
                        else
                        {
                            model.IsOpen = false;
                        }
                    }
                    // LevelIds, AttributionAreaIds and CustomerIds are kept as raw text exactly as
                    // stored, with NULL mapped to an empty string.
                    model.LevelIds = ds.Tables[0].Rows[0]["LevelIds"].ToString();
                    model.AttributionAreaIds = ds.Tables[0].Rows[0]["AttributionAreaIds"].ToString();
                    model.CustomerIds = ds.Tables[0].Rows[0]["CustomerIds"].ToString();
                    if (ds.Tables[0].Rows[0]["PrevueTime"].ToString() != "")
                    {
                        model.PrevueTime = DateTime.Parse(ds.Tables[0].Rows[0]["PrevueTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["TotalNumber"].ToString() != "")
                    {
                        model.TotalNumber = decimal.Parse(ds.Tables[0].Rows[0]["TotalNumber"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SoldQty"].ToString() != "")
                    {
                        model.SoldQty = decimal.Parse(ds.Tables[0].Rows[0]["SoldQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BrushesQty"].ToString() != "")
                    {
                        model.BrushesQty = decimal.Parse(ds.Tables[0].Rows[0]["BrushesQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["VirtualQty"].ToString() != "")
                    {
                        model.VirtualQty = decimal.Parse(ds.Tables[0].Rows[0]["VirtualQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MinOrderCount"].ToString() != "")
                    {
                        model.MinOrderCount = decimal.Parse(ds.Tables[0].Rows[0]["MinOrderCount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MaxOrderCount"].ToString() != "")
                    {
                        model.MaxOrderCount = decimal.Parse(ds.Tables[0].Rows[0]["MaxOrderCount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PaymentMethod"].ToString() != "")
                    {
                        model.PaymentMethod = int.Parse(ds.Tables[0].Rows[0]["PaymentMethod"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["EarnestMoney"].ToString() != "")
                    {
                        model.EarnestMoney = decimal.Parse(ds.Tables[0].Rows[0]["EarnestMoney"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["TailingPeriod"].ToString() != "")
                    {
                        model.TailingPeriod = int.Parse(ds.Tables[0].Rows[0]["TailingPeriod"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsRefundable"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsRefundable"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsRefundable"].ToString().ToLower() == "true"))
                        {
                            model.IsRefundable = true;
                        }
                        else
                        {
                            model.IsRefundable = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["DeliveryDays"].ToString() != "")
                    {
                        model.DeliveryDays = int.Parse(ds.Tables[0].Rows[0]["DeliveryDays"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ApplyTo"].ToString() != "")
                    {
                        model.ApplyTo = int.Parse(ds.Tables[0].Rows[0]["ApplyTo"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    // CreateTime is read here even though Update never writes it, so it shows the
                    // value set by Add.
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Creator = ds.Tables[0].Rows[0]["Creator"].ToString();
                    if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                    }
                    model.Verifier = ds.Tables[0].Rows[0]["Verifier"].ToString();
                    if (ds.Tables[0].Rows[0]["VerifierDate"].ToString() != "")
                    {
                        model.VerifierDate = DateTime.Parse(ds.Tables[0].Rows[0]["VerifierDate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ShipmentsStartTime"].ToString() != "")
                    {
                        model.ShipmentsStartTime = DateTime.Parse(ds.Tables[0].Rows[0]["ShipmentsStartTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ShipmentsEndTime"].ToString() != "")
                    {
                        model.ShipmentsEndTime = DateTime.Parse(ds.Tables[0].Rows[0]["ShipmentsEndTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["AutoCancelType"].ToString() != "")
                    {
                        model.AutoCancelType = int.Parse(ds.Tables[0].Rows[0]["AutoCancelType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsAcross"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsAcross"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAcross"].ToString().ToLower() == "true"))
                        {
                            model.IsAcross = true;
                        }
                        else
                        {
                            model.IsAcross = false;
                        }
                    }
                    // IsAgencyOpen is an int column despite its name and is parsed as a number,
                    // not with the true/false test used for the bit columns.
                    if (ds.Tables[0].Rows[0]["IsAgencyOpen"].ToString() != "")
                    {
                        model.IsAgencyOpen = int.Parse(ds.Tables[0].Rows[0]["IsAgencyOpen"].ToString());
                    }
                    model.AgencyIds = ds.Tables[0].Rows[0]["AgencyIds"].ToString();
                    if (ds.Tables[0].Rows[0]["PointThreshold"].ToString() != "")
                    {
                        model.PointThreshold = int.Parse(ds.Tables[0].Rows[0]["PointThreshold"].ToString());
                    }
                    // CustomerScope is only read when the result contains that column; without the
                    // column the model keeps its default value.
                    if (ds.Tables[0].Columns.Contains("CustomerScope"))
                    {
                        model.CustomerScope = ds.Tables[0].Rows[0]["CustomerScope"].ToString();
                    }

                    // Fields whose columns were NULL keep whatever defaults
                    // BraveRel.Model.SalesPresell gives them.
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
                // Parse failures, such as text that does not parse as a date in the current
                // culture, end up here and return null like a missing row.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // Returns every column of the matching rows as the first table of the DataSet from
            // Query, or null if anything fails.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM SalesPresell ");
                // A blank predicate returns the whole table; a null one throws in Trim and the
                // catch returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table is returned, which is the one this single select fills.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        ///  获取指定行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Builds "select [top N] <fields> FROM SalesPresell [where ...] order by ..." from its
            // four parts.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // TOP is only added for a positive count, so 0 or a negative value returns all
                // matching rows.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the raw column list, for example "Id, Title" or "*", and must not
                // be empty or the select has no columns.
                strSql.Append(" " + fileNames + " FROM  SalesPresell ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must name at least one column; for
                // example top 10, "Id, Title", "State = 1" and "Id desc" gives "select  top 10 Id,
                // Title FROM  SalesPresell  where State = 1 order by Id desc".
                strSql.Append(" order by " + orderBy);
                // Returns the first table from Query, or null through the catch if the built SQL
                // fails.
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
            // Returns one page of all columns and sets Counts from BaseDal.GetListByPager; the
            // paging rules, such as whether pageIndex starts at 0 or 1, are defined there.
            try
            {
                // The verbatim "*" selects all columns; table name, filter, ordering and page
                // settings are passed through unchanged.
                return base.GetListByPager("SalesPresell", @"*",
                          strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the error path sets Counts
                // to 0 before returning null.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// Same paging as the overload above, but with a caller-chosen column list in place of "*".
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // fldName is passed as the column list, for example "Id, Title, State", so only
                // those columns come back in each page.
                return base.GetListByPager("SalesPresell", fldName,
                           strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // As above, a failure reports zero total rows and a null table.
                Counts = 0;
                return null;
            }
        }
        #endregion  ExtensionMethod
    }
}
