/*
 * Reads and writes rows of the SupplierOrder table, plus related AttachmentData rows and the
 * View_SOrderList view, by building SQL text and passing it to a BaseDal created for the
 * "SupplyDB" connection. The basic methods bind typed values as SqlParameters. Methods that take
 * where, set, field or order-by strings insert that text straight into the statement. Every method
 * catches its own exceptions, sends them to Comm.ExceptionHandler.HandleException and returns
 * false, 0, null or an empty result instead of throwing. The multi-step methods open one
 * connection and transaction, pass that transaction to the single-row methods, roll back on the
 * first false result and commit only at the end.
 */
using BraveRel.Model;
using BraveRel.Model.Enum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:SupplyOrderDal
    /// </summary>
    public class SupplyOrderDal
    {
        /// <summary>
        /// 采购
        /// </summary>
        BaseDal NewBaseDal { get { return new BaseDal("SupplyDB"); } }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts rows whose Id equals the bound BigInt parameter. The optional transaction is
            // passed through to BaseDal.Exists, so callers that own a transaction can run this
            // check inside it.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SupplierOrder");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Every use of NewBaseDal constructs a new BaseDal for "SupplyDB", so no BaseDal
                // state is kept between calls or between methods of this class.
                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception exs)
            {
                // Any failure, such as a lost connection, is reported as false, so a caller cannot
                // tell an error apart from a missing row.
                Comm.ExceptionHandler.HandleException(exs);
                return false;
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where text is appended exactly as given, after " where ". A blank or
            // whitespace-only string counts the whole table. A null string throws at Trim, and the
            // catch turns that into false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SupplierOrder");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // No parameters are passed, so the where text must hold literal values, not
                // @names.
                return NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.SupplierOrder model)
        {
            // Runs the insert with no transaction and hands a null transaction to BaseDal.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.SupplierOrder model, SqlTransaction tran)
        {
            // Inserts all 18 columns, including Id and CreateTime, so the caller must set the key
            // and the creation time on the model before calling.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SupplierOrder(");
                // The column list, the value list, the parameter array and the index assignments
                // below must stay in the same order. Adding a column means editing all four.
                strSql.Append("Id,ManufacturersId,SupplierId,OrderId,ReceiveAddressId,SupplierOrderNo,NewSumPrice,PurchaseType,FeedbackState,EstimatedTime,Remark,Release,CreateTime,Creater,OrderState,PaymentState,RoomId,PurchaseShipmentId");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@SupplierId,@OrderId,@ReceiveAddressId,@SupplierOrderNo,@NewSumPrice,@PurchaseType,@FeedbackState,@EstimatedTime,@Remark,@Release,@CreateTime,@Creater,@OrderState,@PaymentState,@RoomId,@PurchaseShipmentId");
                strSql.Append(") ");
                // OrderId is declared NVarChar with size -1, which means max length. Elsewhere in
                // this class it is used as a comma-separated id list, for example inside "ItemId
                // in (...)".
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
					new SqlParameter("@PurchaseShipmentId", SqlDbType.BigInt,8)};
                // Values are assigned by position. Index i must match the i-th SqlParameter
                // declared above, or a value will be sent under the wrong name and type.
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
                parameters[17].Value = model.PurchaseShipmentId;

                // Succeeds only if BaseDal reports more than zero affected rows.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.SupplierOrder model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.SupplierOrder model, SqlTransaction tran)
        {
            // Rewrites every column except CreateTime for the row with the model's Id, so the
            // stored creation time is kept. Assigning Id = @Id sets the key to the same value it
            // is matched on.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SupplierOrder set ");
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
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" OrderState = @OrderState , ");
                strSql.Append(" PaymentState = @PaymentState , ");
                strSql.Append(" RoomId = @RoomId , ");
                strSql.Append(" PurchaseShipmentId = @PurchaseShipmentId  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array has 17 entries because CreateTime is left out. From Creater onward,
                // each index is one lower than in Add: Creater is 12 here and 13 in Add.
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
					new SqlParameter("@PurchaseShipmentId", SqlDbType.BigInt,8)};
                // Index positions must follow the 17-entry array above, not the 18-entry array
                // used by Add.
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
                parameters[16].Value = model.PurchaseShipmentId;
                // Returns false when no row has the model's Id, because zero rows are affected.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Runs without a transaction. The two strings are the raw SET and WHERE clauses.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Both fragments go into the statement unchanged. For example,
            // Update("PaymentState=2", "Id=5") produces "UPDATE SupplierOrder  SET PaymentState=2
            // WHERE Id=5". An empty where string leaves "WHERE" with nothing after it, which SQL
            // Server rejects; the catch then returns false.
            try
            {
                string strSql = string.Format("UPDATE SupplierOrder  SET {0} WHERE {1}", setAttSql, where);
                if (NewBaseDal.ExecuteSqlTran(tran, strSql) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Deletes by key with no transaction.
            return Delete(Id, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            // Deletes the row whose Id matches the bound parameter. Returns false when no row was
            // removed or when an error occurs.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierOrder ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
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
            // Builds one BigInt parameter for each comma-separated id, so the ids never appear in
            // the SQL text themselves.
            try
            {
                string[] idList = ids.Split(',');
                string[] names = new string[idList.Length];
                SqlParameter[] parameters = new SqlParameter[idList.Length];
                for (int i = 0; i < idList.Length; i++)
                {
                    // For the input "3, 7", the names become @Id0 and @Id1, the values become 3
                    // and 7, and the clause becomes "where ID in (@Id0,@Id1)".
                    names[i] = "@Id" + i;
                    parameters[i] = new SqlParameter(names[i], SqlDbType.BigInt, 8);
                    // Each piece is trimmed and then parsed. An empty piece, such as the one left
                    // by a trailing comma in "3,", or any non-numeric piece makes long.Parse
                    // throw. The catch returns false before any SQL runs.
                    parameters[i].Value = long.Parse(idList[i].Trim());
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierOrder ");
                strSql.Append(" where ID in (" + string.Join(",", names) + ")  ");
                // Returns true if at least one row was deleted, even when some of the listed ids
                // did not exist.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns the affected row count from BaseDal. The where text is inserted raw. Because
            // a failure also returns 0, an error looks the same as a filter that matched nothing.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierOrder ");
                strSql.Append(string.Format(" where {0} ", where));

                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual Model.SupplierOrder GetModel(long Id)
        {
            // Loads one SupplierOrder by Id. Returns null when no row matches or when any step
            // throws.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, SupplierId, OrderId, ReceiveAddressId, SupplierOrderNo, NewSumPrice, PurchaseType, FeedbackState, EstimatedTime, Remark, Release, CreateTime, Creater, OrderState, PaymentState, RoomId ,PurchaseShipmentId ");
                strSql.Append("  from SupplierOrder ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                Model.SupplierOrder model = new Model.SupplierOrder();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column turns into "" through DBNull.ToString(). The != "" checks
                    // therefore leave the model's default value on NULL and parse only real
                    // values.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = Guid.Parse(ds.Tables[0].Rows[0]["SupplierId"].ToString());
                    }
                    // Text columns are copied without a check, so a NULL OrderId, SupplierOrderNo,
                    // Remark or Creater becomes an empty string, not null.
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
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // The bit column reaches this point as text. Either "1" or "true" in any
                        // letter case gives true, and any other non-empty text gives false.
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
                        model.RoomId = Guid.Parse(ds.Tables[0].Rows[0]["RoomId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PurchaseShipmentId"].ToString() != "")
                    {
                        model.PurchaseShipmentId = long.Parse(ds.Tables[0].Rows[0]["PurchaseShipmentId"].ToString());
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
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // Returns every column of the matching rows. A blank filter returns the whole table. A
            // null filter throws at Trim, and the catch returns null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM SupplierOrder ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Builds a query with an optional TOP clause, a caller-given column list, an optional
            // filter and a required sort order.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // TOP is added only when top is positive, so 0 or a negative value returns all
                // matching rows.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  SupplierOrder ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended. For example, top=10, fileNames="Id,OrderState",
                // strWhere="OrderState=1" and orderBy="CreateTime desc" produce "select  top 10
                // Id,OrderState FROM  SupplierOrder  where OrderState=1 order by CreateTime desc".
                // An empty orderBy leaves an incomplete clause, and the catch returns null.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Paging is handed to BaseDal.GetListByPager with all columns. Counts receives the
            // value that the pager sets.
            try
            {
                return NewBaseDal.GetListByPager("SupplierOrder", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned on every path, so on failure it is set to 0
                // alongside the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Works the same as the overload above, but takes a caller-chosen column list instead
            // of "*".
            try
            {
                return NewBaseDal.GetListByPager("SupplierOrder", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion  BasicMethod



        /// <summary>
        /// 生成采购单
        /// </summary>
        public bool SavePurchaseShipment(List<Model.SupplierOrder> list, List<Model.SupplierOrderConnectInfo> connectInfoList)
        {
            // Saves a whole purchase batch on one connection and one transaction: orders, their
            // detail lines, the attachment rows and the contact records. Any step that reports
            // false rolls back and returns false at once. Only a run in which every step succeeds
            // reaches Commit.
            bool result = false;

            // These are the data-access classes from this namespace, named after their models.
            // detailDal and infoDal take the shared transaction on each Add.
            AttachmentDataDal dataDal = new AttachmentDataDal();
            SupplierOrderDetail detailDal = new SupplierOrderDetail();

            SupplierOrderConnectInfo infoDal = new SupplierOrderConnectInfo();
            // The connection string comes from BaseDal. The using blocks dispose the transaction
            // and the connection on every exit, including the early returns.
            using (SqlConnection con = new SqlConnection(this.NewBaseDal.ConnectionString))
            {
                con.Open();
                using (SqlTransaction tran = con.BeginTransaction())
                {
                    try
                    {
                        //新增供应单
                        foreach (Model.SupplierOrder item in list)
                        {
                            //主档
                            //isToCancel 是生成采购单时取消的供应单  
                            if (item.IsToCancel)
                            {
                                // An order marked IsToCancel already exists. It is rewritten
                                // through Update(model, tran), keeping its CreateTime, and then
                                // skips the insert, detail and attachment steps through continue.
                                if (!this.Update(item, tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            // New orders are inserted with the Id already set on the model.
                            if (!this.Add(item, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                            //明细档
                            foreach (Model.SupplierOrderDetail detailItem in item.DetailList)
                            {
                                if (!detailDal.Add(detailItem, tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                            //删除原生产单附件
                            string attWhere = string.Format(" Category = '{0}' and ItemId in ({1}) ", (int)AttachmentDataCategory.SupplierOrder, item.OrderId);
                            if (dataDal.Exists(attWhere))
                            {
                                // The matching attachment rows are copied into attTable before the
                                // DELETE runs. This order is needed because ExecuteSqlBatchTran
                                // then writes those copied rows back into AttachmentData.
                                // Reversing the two steps would leave nothing to write.
                                DataTable attTable = dataDal.GetList(attWhere);
                                NewBaseDal.ExecuteSql("DELETE FROM AttachmentData WHERE " + attWhere + " ");
                                //添加采购单附件
                                if (!NewBaseDal.ExecuteSqlBatchTran(attTable, "AttachmentData"))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                        }

                        //删除采购单附件
                        string att2Where = string.Format(" Category = '{0}' and ItemId = '{1}' ", (int)AttachmentDataCategory.SupplierOrder, list[0].PurchaseShipmentId);
                        if (dataDal.Exists(att2Where))
                        {
                            // Uses the same copy, delete and rewrite sequence as the per-order
                            // attachments, but keyed by the purchase shipment id instead of the
                            // order ids.
                            DataTable attTable = dataDal.GetList(att2Where);
                            NewBaseDal.ExecuteSql("DELETE FROM AttachmentData WHERE " + att2Where + " ");
                            if (!NewBaseDal.ExecuteSqlBatchTran(attTable, "AttachmentData"))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }

                        //插入联络人信息
                        foreach (Model.SupplierOrderConnectInfo item in connectInfoList)
                        {
                            if (!infoDal.Add(item, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }

                        // This point is reached only when every order, detail line, attachment
                        // step and contact insert has succeeded. result becomes true only after
                        // Commit returns.
                        tran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged first and the transaction is then rolled back.
                        // result stays false.
                        Comm.ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 保存供应单附件
        /// </summary>
        public bool SaveOrderAttachment(long OrderId)
        {
            // Rewrites the attachment rows for one order id, but only when some SupplierOrder row
            // refers to that id.
            bool result = false;
            using (SqlConnection con = new SqlConnection(NewBaseDal.ConnectionString))
            {
                con.Open();
                using (SqlTransaction tran = con.BeginTransaction())
                {
                    try
                    {
                        // CharIndex is a substring test on the OrderId text. For example, 15 is
                        // found in an OrderId of "12,15".
                        string createWhere = string.Format(" CharIndex('{0}',[OrderId]) > 0 ", OrderId);
                        // When no order matches, nothing is changed, yet the empty transaction
                        // still commits and the method returns true.
                        if (this.Exists(createWhere))
                        {
                            AttachmentDataDal dataDal = new AttachmentDataDal();
                            //删除原生产单附件
                            string attWhere = string.Format(" Category = '{0}' and ItemId = '{1}' ", (int)AttachmentDataCategory.SupplierOrder, OrderId);
                            if (dataDal.Exists(attWhere))
                            {
                                // Copies the matching rows first, deletes them, then writes the
                                // copy back. If the write-back fails, the transaction is rolled
                                // back.
                                DataTable attTable = dataDal.GetList(attWhere);
                                NewBaseDal.ExecuteSql("DELETE FROM AttachmentData WHERE " + attWhere + " ");
                                //添加采购单附件
                                if (!NewBaseDal.ExecuteSqlBatchTran(attTable, "AttachmentData"))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                        }
                        tran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        Comm.ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 取消供应单
        /// </summary>
        /// <param name="orderId">供应单ID</param>
        public bool CancelOrder2(long orderId)
        {
            // Marks one order as cancelled in two tables inside one transaction.
            bool result = false;
            SupplierOrderDetail detailDal = new SupplierOrderDetail();
            using (SqlConnection con = new SqlConnection(NewBaseDal.ConnectionString))
            {
                con.Open();
                using (SqlTransaction tran = con.BeginTransaction())
                {
                    try
                    {
                        // The SupplierOrder filter puts quotes around the id and compares OrderId
                        // as text. The detail filter, on the next line, compares it as a number.
                        this.Update(string.Format("FeedbackState={0}", (int)SupplyOrderStateEnum.CANCEL), string.Format("OrderId='{0}'", orderId), tran);
                        // Neither Update result is checked. This class's Update catches its own
                        // exceptions and returns false, so the method reports true whenever Commit
                        // succeeds, even if no rows changed.
                        detailDal.Update(string.Format("State={0}", (int)SupplyOrderDetailStateEnum.CANCEL), string.Format("OrderId={0}", orderId), tran);
                        tran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        Comm.ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获得供应单列表
        /// </summary>
        public DataTable GetOrderList(string strWhere, string orderBy)
        {
            // Reads from View_SOrderList. Starting the filter with "WHERE 1=1" lets the optional
            // filter always be joined with " and ".
            try
            {
                var strSql = new StringBuilder();
                strSql.Append("select * from View_SOrderList WHERE 1=1 ");
                // Uses string.IsNullOrEmpty rather than Trim, so a null filter or sort order is
                // simply skipped here instead of throwing.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" and " + strWhere);
                }
                if (!string.IsNullOrEmpty(orderBy))
                {
                    strSql.Append(" ORDER BY " + orderBy);
                }
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获得供应单列表 分页
        /// </summary>
        public DataTable GetOrderList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Runs the same paging call as the table version, but over View_SOrderList with all
            // columns.
            try
            {
                return NewBaseDal.GetListByPager("View_SOrderList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 采购单支付统计
        /// </summary>
        public Model.SupplierOrder GetOrderMoney(string strWhere)
        {
            // Totals NewSumPrice, WaitCheckMoney and PayMoney over the filtered view rows, then
            // maps the single result row onto a SupplierOrder.
            Model.SupplierOrder result = null;
            try
            {
                StringBuilder strSql = new StringBuilder(@"SELECT SUM(NewSumPrice) NewSumPrice,SUM(WaitCheckMoney) WaitCheckMoney,SUM(PayMoney) PayMoney FROM [View_SOrderList]");
                if (!string.IsNullOrEmpty(strWhere))
                {
					strSql.AppendFormat(" WHERE {0}", strWhere);
				}
                // SUM without GROUP BY always returns exactly one row, even when no rows match; in
                // that case each sum is NULL. The row-count check therefore passes whenever the
                // query itself succeeds.
                DataTable dt = NewBaseDal.Query(strSql.ToString()).Tables[0];
                if (dt.Rows.Count > 0)
                {
					result = Comm.DataTableHelper.DataRowToModel<Model.SupplierOrder>(dt.Rows[0]);
				}
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
            return result;
        }

        /// <summary>
        /// Updates a ProceedsData row and the order's PaymentState together in one transaction. The
        /// transaction commits only if both updates report true. For example, PaymentState 2 and Id
        /// 5 produce the SET "PaymentState=2" and the WHERE "Id=5". Only PaymentState and Id are
        /// read from orderItem.
        /// </summary>
        public bool UpdateOrderPaymentState(Model.ProceedsData proceedItem, Model.SupplierOrder orderItem)
        {
			ProceedsDataDal proceedDal = new ProceedsDataDal();
			using (SqlConnection con = new SqlConnection(NewBaseDal.ConnectionString))
            {
                con.Open();
                using (SqlTransaction tran = con.BeginTransaction())
                {
                    try
                    {
						if (!proceedDal.Update(proceedItem, tran))
						{
							tran.Rollback();
							return false;
						}
						if (!this.Update(string.Format("PaymentState={0}", orderItem.PaymentState), string.Format("Id={0}",  orderItem.Id), tran))
						{
							tran.Rollback();
							return false;
						}
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
						// Rolls back before logging, then falls through to return false.
						tran.Rollback();
						Comm.ExceptionHandler.HandleException(ex);
                    }
                }
            }
			return false;
		}

        /// <summary>
        /// 获取供应单附件
        /// </summary>
        /// <param name="OrderId">供应单ID</param>
        public DataTable GetSupplierOrderAttachment(string OrderId)
        {
            // Uses the same one-parameter-per-id approach as DeleteList, with names @ItemId0,
            // @ItemId1 and so on. The category is inserted as an integer literal. Rows come back
            // ordered by ItemId and then OrderIndex.
            try
            {
                string[] idList = OrderId.Split(',');
                string[] names = new string[idList.Length];
                SqlParameter[] parameters = new SqlParameter[idList.Length];
                for (int i = 0; i < idList.Length; i++)
                {
                    names[i] = "@ItemId" + i;
                    parameters[i] = new SqlParameter(names[i], SqlDbType.BigInt, 8);
                    parameters[i].Value = long.Parse(idList[i].Trim());
                }
                string sql = string.Format(@"select *
                    from AttachmentData
                    where Category = {1} and ItemId in ({0})
                    Order By ItemId, OrderIndex"
                    , string.Join(",", names), (int)AttachmentDataCategory.SupplierOrder);
                return NewBaseDal.Query(sql, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // On failure, such as a non-numeric id, this returns an empty DataTable rather
                // than null, so callers can read Rows without a null check.
                return new DataTable();
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool AttachmentExists(long Id)
        {
            // Checks the AttachmentData table, not SupplierOrder, for a row with the given Id.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AttachmentData");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return NewBaseDal.Exists(strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        #region 获取部品采购信息

        /// <summary>
        /// Lists ordered products by joining detail lines to their order and their product, with
        /// the newest orders first. The raw filter may refer to columns from any of the three
        /// tables. The LEFT JOINs keep detail lines that have no matching order or product; those
        /// columns come back as NULL.
        /// </summary>
        public List<Model.Order_product_mid> GetProductChart(string wheres)
        {
            var result = new List<Model.Order_product_mid>();
            try
            {
                string sql = string.Format(@"SELECT ProductId,Price,OrderCount,
                                            ProductData.Name PName, ProductCode, ModelNum, ProductData.ImgName, ProductData.CustomerId ProductCustomerId
                                            FROM SupplierOrderDetail
                                            LEFT JOIN SupplierOrder ON SupplierOrder.Id = SupplierOrderId
                                            LEFT JOIN ProductData ON ProductData.Id = ProductId WHERE {0} ORDER BY SupplierOrder.CreateTime DESC", wheres);

                DataTable dt = NewBaseDal.Query(sql).Tables[0];
                // Returns an empty list, not null, when nothing matches or when the query throws.
                if (dt != null && dt.Rows.Count > 0)
                {
                    result = Comm.DataTableHelper.DataTableToList<Model.Order_product_mid>(dt).ToList();
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// Selects only four columns, ordered oldest first by CreateTime, so only those properties
        /// are read from the database. Returns an empty list on no rows or on error.
        /// </summary>
        public List<Model.SupplierOrder> GetOrderChart(string wheres)
        {
            var result = new List<Model.SupplierOrder>();
            try
            {
                string sql = string.Format(@"SELECT NewSumPrice,FeedbackState,CreateTime,SupplierId FROM SupplierOrder WHERE {0} ORDER BY [CreateTime]", wheres);

                DataTable dt = NewBaseDal.Query(sql).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    result = Comm.DataTableHelper.DataTableToList<Model.SupplierOrder>(dt).ToList();
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        #endregion
    }
}
