/*
 * Maps one SupplierOrder table row to and from a BraveRel.Model.SupplierOrder, and runs inserts,
 * updates, deletes, lookups and lists against that table. Each method builds its SQL text, binds
 * values to typed SqlParameter objects where it has them, and hands the statement to methods
 * inherited from BaseDal: Exists, ExecuteSqlTran, Query or GetListByPager. Most writes have a pair
 * of overloads, and the one without a transaction passes null for it. Every method catches its own
 * exceptions, sends them to ExceptionHandler.HandleException, and returns false, 0 or null, so
 * callers see a failure and a "not found" as the same result.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:SupplierOrder
    /// </summary>
    public class SupplierOrder:BaseDal
    {
        /// <summary>
        /// The parameterless constructor passes null to BaseDal as the database name.
        /// </summary>
        public SupplierOrder()
        : base(null)
		{}
        /// <summary>
        /// Passes the given database name on to BaseDal.
        /// </summary>
        public SupplierOrder(string dbname)
        : base(dbname)
        { }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts the rows whose Id matches and leaves the decision to the inherited Exists.
            // The optional transaction is passed along, so the check can see rows written earlier
            // in the same transaction.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SupplierOrder");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The Id is bound as a BigInt parameter rather than written into the SQL text.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // An exception returns false, so a failed query cannot be told apart from a
                // missing row.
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
                strSql.Append("select count(1) from SupplierOrder");
                // A blank or whitespace-only filter counts the whole table. A null filter throws
                // on Trim, the catch handles it, and the method returns false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                // No parameters are passed, because the filter arrives as finished SQL text.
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
        public virtual bool Add(BraveRel.Model.SupplierOrder model)
        {
            // Runs the insert outside any caller transaction by passing null.
            return this.Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierOrder model, SqlTransaction tran)
        {
            try
            {
                // The column list includes Id, so the caller must set model.Id before inserting.
                // The insert has to name the columns in the same order as the values list below
                // it.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SupplierOrder(");
                strSql.Append("Id,ManufacturersId,SupplierId,OrderId,ReceiveAddressId,SupplierOrderNo,NewSumPrice,PurchaseType,FeedbackState,EstimatedTime,Remark,Release,CreateTime,Creater,OrderState,PaymentState,RoomId,IsSupplyOrder,PurchaseShipmentId,OriginalSumPrice,IsDeliverOrder,DeliverPackageQty,DeliverLogisticState,DeliverPrintCount");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@SupplierId,@OrderId,@ReceiveAddressId,@SupplierOrderNo,@NewSumPrice,@PurchaseType,@FeedbackState,@EstimatedTime,@Remark,@Release,@CreateTime,@Creater,@OrderState,@PaymentState,@RoomId,@IsSupplyOrder,@PurchaseShipmentId,@OriginalSumPrice,@IsDeliverOrder,@DeliverPackageQty,@DeliverLogisticState,@DeliverPrintCount");
                strSql.Append(") ");
                // The array order is what the index assignments below depend on. For example,
                // index 12 is @CreateTime here, but in the Update array index 12 is @Creater.
                // OrderId has size -1, which SqlClient treats as nvarchar(max).
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.NVarChar,-1),
					new SqlParameter("@ReceiveAddressId", SqlDbType.BigInt,8),
					new SqlParameter("@SupplierOrderNo", SqlDbType.NVarChar,50),
					new SqlParameter("@NewSumPrice", SqlDbType.Money,8),
					new SqlParameter("@PurchaseType", SqlDbType.Int,4),
					new SqlParameter("@FeedbackState", SqlDbType.Int,4),
					new SqlParameter("@EstimatedTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@OrderState", SqlDbType.Int,4),
					new SqlParameter("@PaymentState", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsSupplyOrder", SqlDbType.Bit,1),
					new SqlParameter("@PurchaseShipmentId", SqlDbType.BigInt,8),
					new SqlParameter("@OriginalSumPrice", SqlDbType.Money,8),
					new SqlParameter("@IsDeliverOrder", SqlDbType.Bit,1),
					new SqlParameter("@DeliverPackageQty", SqlDbType.Int,4),
					new SqlParameter("@DeliverLogisticState", SqlDbType.Int,4),
					new SqlParameter("@DeliverPrintCount", SqlDbType.Int,4)};
                // Each index must match the parameter declared at the same position in the array.
                // A shifted index would bind a value to the wrong column, or would fail the type
                // conversion.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.SupplierId;
                parameters[3].Value = model.OrderId;
                parameters[4].Value = model.ReceiveAddressId;
                parameters[5].Value = model.SupplierOrderNo;
                parameters[6].Value = model.NewSumPrice;
                parameters[7].Value = model.PurchaseType;
                parameters[8].Value = model.FeedbackState;
                parameters[9].Value = model.EstimatedTime;
                parameters[10].Value = model.Remark;
                parameters[11].Value = model.Release;
                parameters[12].Value = model.CreateTime;
                parameters[13].Value = model.Creater;
                parameters[14].Value = model.OrderState;
                parameters[15].Value = model.PaymentState;
                parameters[16].Value = model.RoomId;
                parameters[17].Value = model.IsSupplyOrder;
                parameters[18].Value = model.PurchaseShipmentId;
                parameters[19].Value = model.OriginalSumPrice;
                parameters[20].Value = model.IsDeliverOrder;
                parameters[21].Value = model.DeliverPackageQty;
                parameters[22].Value = model.DeliverLogisticState;
                parameters[23].Value = model.DeliverPrintCount;

                // The method reports success only when ExecuteSqlTran returns a positive count.
                // Zero gives false without an exception.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                // An error is reported as false, the same as an insert that affected nothing.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierOrder model)
        {
            // Updates outside a transaction by passing null.
            return this.Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierOrder model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SupplierOrder set ");
                // Id is in the SET list and also in the WHERE clause, and both read the same @Id
                // parameter. The key is written back as itself, so this method cannot move a row
                // to a new Id.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" SupplierId = @SupplierId , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" ReceiveAddressId = @ReceiveAddressId , ");
                strSql.Append(" SupplierOrderNo = @SupplierOrderNo , ");
                strSql.Append(" NewSumPrice = @NewSumPrice , ");
                strSql.Append(" PurchaseType = @PurchaseType , ");
                strSql.Append(" FeedbackState = @FeedbackState , ");
                strSql.Append(" EstimatedTime = @EstimatedTime , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Release = @Release , ");
                // CreateTime is not in the SET list, so an update keeps the creation time the row
                // was stored with, whatever model.CreateTime holds.
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" OrderState = @OrderState , ");
                strSql.Append(" PaymentState = @PaymentState , ");
                strSql.Append(" RoomId = @RoomId , ");
                strSql.Append(" IsSupplyOrder = @IsSupplyOrder , ");
                strSql.Append(" PurchaseShipmentId = @PurchaseShipmentId , ");
                strSql.Append(" OriginalSumPrice = @OriginalSumPrice , ");
                strSql.Append(" IsDeliverOrder = @IsDeliverOrder , ");
                strSql.Append(" DeliverPackageQty = @DeliverPackageQty , ");
                strSql.Append(" DeliverLogisticState = @DeliverLogisticState , ");
                strSql.Append(" DeliverPrintCount = @DeliverPrintCount  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array has 23 entries against Add's 24, because @CreateTime is not here.
                // Every entry after @Release sits one index lower than in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.NVarChar,-1),
					new SqlParameter("@ReceiveAddressId", SqlDbType.BigInt,8),
					new SqlParameter("@SupplierOrderNo", SqlDbType.NVarChar,50),
					new SqlParameter("@NewSumPrice", SqlDbType.Money,8),
					new SqlParameter("@PurchaseType", SqlDbType.Int,4),
					new SqlParameter("@FeedbackState", SqlDbType.Int,4),
					new SqlParameter("@EstimatedTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@OrderState", SqlDbType.Int,4),
					new SqlParameter("@PaymentState", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsSupplyOrder", SqlDbType.Bit,1),
					new SqlParameter("@PurchaseShipmentId", SqlDbType.BigInt,8),
					new SqlParameter("@OriginalSumPrice", SqlDbType.Money,8),
					new SqlParameter("@IsDeliverOrder", SqlDbType.Bit,1),
					new SqlParameter("@DeliverPackageQty", SqlDbType.Int,4),
					new SqlParameter("@DeliverLogisticState", SqlDbType.Int,4),
					new SqlParameter("@DeliverPrintCount", SqlDbType.Int,4)};
                // These indices follow this method's array, not Add's. For example, Creater goes
                // to index 12 here and to index 13 in Add.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.SupplierId;
                parameters[3].Value = model.OrderId;
                parameters[4].Value = model.ReceiveAddressId;
                parameters[5].Value = model.SupplierOrderNo;
                parameters[6].Value = model.NewSumPrice;
                parameters[7].Value = model.PurchaseType;
                parameters[8].Value = model.FeedbackState;
                parameters[9].Value = model.EstimatedTime;
                parameters[10].Value = model.Remark;
                parameters[11].Value = model.Release;
                parameters[12].Value = model.Creater;
                parameters[13].Value = model.OrderState;
                parameters[14].Value = model.PaymentState;
                parameters[15].Value = model.RoomId;
                parameters[16].Value = model.IsSupplyOrder;
                parameters[17].Value = model.PurchaseShipmentId;
                parameters[18].Value = model.OriginalSumPrice;
                parameters[19].Value = model.IsDeliverOrder;
                parameters[20].Value = model.DeliverPackageQty;
                parameters[21].Value = model.DeliverLogisticState;
                parameters[22].Value = model.DeliverPrintCount;

                // A positive count means at least one row with this Id was rewritten. No matching
                // row gives false.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// Partial update without a transaction.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// Updates chosen columns of the rows that match a raw condition, inside the caller's
        /// transaction if one is given.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings are placed into the SQL as they are. With setAttSql "OrderState=2"
                // and where "Id=5", the statement is "UPDATE SupplierOrder  SET OrderState=2 WHERE
                // Id=5". The WHERE keyword is always emitted, so where must contain a condition.
                string updateStr = string.Format("UPDATE SupplierOrder  SET {0} WHERE {1}", setAttSql, where);
                // An empty parameter array is passed because all values are already in the text.
                if (this.ExecuteSqlTran(tran, updateStr, new SqlParameter[] { }) > 0)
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
            // Deletes outside a transaction by passing null.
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
                strSql.Append("delete from SupplierOrder ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                // The Id is bound as a BigInt parameter, so only the row with that key is
                // targeted.
                parameters[0].Value = Id;
                // Returns true only if ExecuteSqlTran reports a positive count. An Id with no row
                // gives false.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// 删除一批数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {

            // Batch delete outside a transaction by passing null.
            return DeleteList(ids, null);
        }

        /// <summary>
        /// 删除一批数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierOrder ");
                // ids is placed between the parentheses as it is, so it must be a non-empty,
                // comma-separated list of values. For example, "3,7,9" becomes "where ID in
                // (3,7,9)".
                strSql.Append(" where ID in (" + ids + ")  ");
                // A positive count gives true even if only some of the listed ids existed.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[] { })>0)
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
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where )
        {
            // Conditional delete outside a transaction by passing null.
            return this.DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierOrder ");
                // The condition is formatted into " where {0} ", and the result is then used as a
                // format string a second time. A condition that contains "{" or "}" can therefore
                // throw a FormatException, which the catch turns into 0.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the count from ExecuteSqlTran directly, so callers get a number rather
                // than a bool.
                return this.ExecuteSqlTran(tran, strSql.ToString(),new SqlParameter[]{ });
               
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An error returns 0, the same value as a delete that matched no rows.
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierOrder GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Reads the same 24 columns that Add writes, named explicitly so each one can be
                // looked up by name below.
                strSql.Append("select Id, ManufacturersId, SupplierId, OrderId, ReceiveAddressId, SupplierOrderNo, NewSumPrice, PurchaseType, FeedbackState, EstimatedTime, Remark, Release, CreateTime, Creater, OrderState, PaymentState, RoomId, IsSupplyOrder, PurchaseShipmentId, OriginalSumPrice, IsDeliverOrder, DeliverPackageQty, DeliverLogisticState, DeliverPrintCount  ");
                strSql.Append("  from SupplierOrder ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query, but it is only returned when a row comes
                // back.
                BraveRel.Model.SupplierOrder model = new BraveRel.Model.SupplierOrder();
                // This lookup calls Query without a transaction argument, so it takes no part in a
                // caller's transaction.
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read. Id is the filter, so at most one row is expected.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column is a DBNull, whose ToString is "". The empty-string check
                    // leaves the model's default value in place instead of calling Parse on "".
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = new Guid(ds.Tables[0].Rows[0]["SupplierId"].ToString());
                    }
                    // String columns are copied without a check, so a NULL OrderId becomes ""
                    // rather than null.
                    model.OrderId = ds.Tables[0].Rows[0]["OrderId"].ToString();
                    if (ds.Tables[0].Rows[0]["ReceiveAddressId"].ToString() != "")
                    {
                        model.ReceiveAddressId = long.Parse(ds.Tables[0].Rows[0]["ReceiveAddressId"].ToString());
                    }
                    model.SupplierOrderNo = ds.Tables[0].Rows[0]["SupplierOrderNo"].ToString();
                    if (ds.Tables[0].Rows[0]["NewSumPrice"].ToString() != "")
                    {
                        model.NewSumPrice = decimal.Parse(ds.Tables[0].Rows[0]["NewSumPrice"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PurchaseType"].ToString() != "")
                    {
                        model.PurchaseType = int.Parse(ds.Tables[0].Rows[0]["PurchaseType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["FeedbackState"].ToString() != "")
                    {
                        model.FeedbackState = int.Parse(ds.Tables[0].Rows[0]["FeedbackState"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["EstimatedTime"].ToString() != "")
                    {
                        model.EstimatedTime = DateTime.Parse(ds.Tables[0].Rows[0]["EstimatedTime"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    // Bit columns are read through their text form. For example, a true bit prints
                    // as "True", which lowercases to "true" and sets the flag. "1" is also
                    // accepted, and any other non-empty text gives false.
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["OrderState"].ToString() != "")
                    {
                        model.OrderState = int.Parse(ds.Tables[0].Rows[0]["OrderState"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PaymentState"].ToString() != "")
                    {
                        model.PaymentState = int.Parse(ds.Tables[0].Rows[0]["PaymentState"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RoomId"].ToString() != "")
                    {
                        model.RoomId = new Guid(ds.Tables[0].Rows[0]["RoomId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsSupplyOrder"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsSupplyOrder"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSupplyOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsSupplyOrder = true;
                        }
                        else
                        {
                            model.IsSupplyOrder = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["PurchaseShipmentId"].ToString() != "")
                    {
                        model.PurchaseShipmentId = long.Parse(ds.Tables[0].Rows[0]["PurchaseShipmentId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OriginalSumPrice"].ToString() != "")
                    {
                        model.OriginalSumPrice = decimal.Parse(ds.Tables[0].Rows[0]["OriginalSumPrice"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsDeliverOrder"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsDeliverOrder"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsDeliverOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsDeliverOrder = true;
                        }
                        else
                        {
                            model.IsDeliverOrder = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["DeliverPackageQty"].ToString() != "")
                    {
                        model.DeliverPackageQty = int.Parse(ds.Tables[0].Rows[0]["DeliverPackageQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DeliverLogisticState"].ToString() != "")
                    {
                        model.DeliverLogisticState = int.Parse(ds.Tables[0].Rows[0]["DeliverLogisticState"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DeliverPrintCount"].ToString() != "")
                    {
                        model.DeliverPrintCount = int.Parse(ds.Tables[0].Rows[0]["DeliverPrintCount"].ToString());
                    }
                    // Every column above was parsed without an exception, so the filled model is
                    // returned.
                    return model;
                }
                else
                {
                    // No matching row gives null, which callers cannot tell apart from the null
                    // returned on an error.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // A parse or query failure returns null after it has been handled.
                ExceptionHandler.HandleException(ex);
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
                // Selects every column, so the DataTable shape follows the table definition rather
                // than a fixed list.
                strSql.Append("select * ");
                strSql.Append(" FROM SupplierOrder ");
                // A blank filter returns the whole table. A null filter throws on Trim and the
                // method returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the DataSet is returned.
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
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less leaves out the TOP clause and returns every matching row.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is inserted as the select list as it is, so it must name valid columns
                // or be "*".
                strSql.Append(" " + fileNames + " FROM  SupplierOrder ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must not be empty or the statement is
                // incomplete.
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
        /// 获取分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy,int pageSize, int pageIndex,out int Counts)
        {
            try
            {
                // Paging is done by GetListByPager over all columns. Counts comes from that call.
                return this.GetListByPager("SupplierOrder", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every return path, so Counts is set to 0
                // before the null return.
                Counts = 0;
                return null;
            }

        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the paged overload above, except that the caller chooses the columns
                // through fldName.
                return this.GetListByPager("SupplierOrder", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is set to 0 on failure, which satisfies the out contract together with
                // the null table.
                Counts = 0;
                return null;
            }

        }
        #endregion  BasicMethod
    }
}
