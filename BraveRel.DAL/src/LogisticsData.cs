/*
 * Stores and loads shipment records of the LogisticsData table, moving all twenty columns between
 * SQL rows and BraveRel.Model.LogisticsData through the BaseDal helpers the class inherits. Keyed
 * methods bind typed SqlParameters on Id. The string overloads paste caller-built where, set,
 * id-list, field and order fragments directly into the command text. Each method that takes a
 * SqlTransaction can also run without one, through a default argument or an overload that passes
 * null, so a caller can put several writes in one transaction it owns. Errors go to
 * ExceptionHandler and come back as false, 0 or null, the same values callers get when nothing
 * matched.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// The class keeps no fields of its own. Each method builds a command and hands it to inherited
    /// BaseDal helpers.
    /// </summary>
    public class LogisticsData : BaseDal
    {
        /// <summary>
        /// Passes a null database name to BaseDal. The second constructor forwards the caller's
        /// name instead.
        /// </summary>
        public LogisticsData()
            : base(null)
        { }
        public LogisticsData(string dbname)
            : base(dbname)
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                // Counts rows with this Id. No Exists overload declared in this class takes three
                // arguments, so the call below reaches the inherited method along with the
                // optional transaction.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LogisticsData");
                strSql.Append(" where ");
                                strSql.Append(" Id = @Id  ");
                                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // An error is reported and answered with false, the same answer as a missing row.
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
                strSql.Append("select count(1) from LogisticsData");
                // A blank where checks the table as a whole. A null where throws inside the try
                // and gives false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // No overload here matches two arguments, so this call resolves to the inherited
                // Exists with no parameters.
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
        public virtual bool Add(BraveRel.Model.LogisticsData model)
        {
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LogisticsData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into LogisticsData(");
                // Id is among the twenty written columns, so the caller supplies the key. The
                // column list, the value list and the parameter array are matched by position and
                // must change together.
                strSql.Append("Id,OrderId,WarehouseId,OutputNo,LogisticsCompany,LogisticsNo,Remark,State,OutputTime,ShipmentsTime,Release,StockRoomId,Volume,PrintCount,MergeOutputId,BatchNumberId,PackageCount,ReceiveTime,SupplierOrderId,ShipmentVoucherImg");
                strSql.Append(") values (");
                strSql.Append("@Id,@OrderId,@WarehouseId,@OutputNo,@LogisticsCompany,@LogisticsNo,@Remark,@State,@OutputTime,@ShipmentsTime,@Release,@StockRoomId,@Volume,@PrintCount,@MergeOutputId,@BatchNumberId,@PackageCount,@ReceiveTime,@SupplierOrderId,@ShipmentVoucherImg");
                strSql.Append(") ");

                // DateTime parameters carry no size and Decimal ones are declared with 9. Strings
                // are capped at 50 characters, except Remark at 1000 and ShipmentVoucherImg at
                // 200, and SqlParameter cuts longer text to those sizes.
                SqlParameter[] parameters = {
					
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@WarehouseId", SqlDbType.BigInt,8),
					new SqlParameter("@OutputNo", SqlDbType.NVarChar,50),
					new SqlParameter("@LogisticsCompany", SqlDbType.BigInt,8),
					new SqlParameter("@LogisticsNo", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@OutputTime", SqlDbType.DateTime),
					new SqlParameter("@ShipmentsTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@StockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Volume", SqlDbType.Decimal,9),
					new SqlParameter("@PrintCount", SqlDbType.Int,4),
					new SqlParameter("@MergeOutputId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BatchNumberId", SqlDbType.BigInt,8),
					new SqlParameter("@PackageCount", SqlDbType.Decimal,9),
					new SqlParameter("@ReceiveTime", SqlDbType.DateTime),
					new SqlParameter("@SupplierOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ShipmentVoucherImg", SqlDbType.NVarChar,200)};
                // Values are assigned by index, so parameters[n] must match the n-th entry above.
                // Any model property the caller left unset is stored with its default.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.OrderId;
                parameters[2].Value = model.WarehouseId;
                parameters[3].Value = model.OutputNo;
                parameters[4].Value = model.LogisticsCompany;
                parameters[5].Value = model.LogisticsNo;
                parameters[6].Value = model.Remark;
                parameters[7].Value = model.State;
                parameters[8].Value = model.OutputTime;
                parameters[9].Value = model.ShipmentsTime;
                parameters[10].Value = model.Release;
                parameters[11].Value = model.StockRoomId;
                parameters[12].Value = model.Volume;
                parameters[13].Value = model.PrintCount;
                parameters[14].Value = model.MergeOutputId;
                parameters[15].Value = model.BatchNumberId;
                parameters[16].Value = model.PackageCount;
                parameters[17].Value = model.ReceiveTime;
                parameters[18].Value = model.SupplierOrderId;
                parameters[19].Value = model.ShipmentVoucherImg;

                // Returns true when a row was inserted. A database error is caught below and also
                // yields false.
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
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LogisticsData model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LogisticsData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update LogisticsData set ");
                                // Id is assigned to itself because it is also the WHERE key. The
                                // other nineteen columns are overwritten with the model's values,
                                // so a partly filled model resets the rest.
                                strSql.Append(" Id = @Id , ");
                                strSql.Append(" OrderId = @OrderId , ");
                                strSql.Append(" WarehouseId = @WarehouseId , ");
                                strSql.Append(" OutputNo = @OutputNo , ");
                                strSql.Append(" LogisticsCompany = @LogisticsCompany , ");
                                strSql.Append(" LogisticsNo = @LogisticsNo , ");
                                strSql.Append(" Remark = @Remark , ");
                                strSql.Append(" State = @State , ");
                                strSql.Append(" OutputTime = @OutputTime , ");
                                strSql.Append(" ShipmentsTime = @ShipmentsTime , ");
                                strSql.Append(" Release = @Release , ");
                                strSql.Append(" StockRoomId = @StockRoomId , ");
                                strSql.Append(" Volume = @Volume , ");
                                strSql.Append(" PrintCount = @PrintCount , ");
                                strSql.Append(" MergeOutputId = @MergeOutputId , ");
                                strSql.Append(" BatchNumberId = @BatchNumberId , ");
                                strSql.Append(" PackageCount = @PackageCount , ");
                                strSql.Append(" ReceiveTime = @ReceiveTime , ");
                                strSql.Append(" SupplierOrderId = @SupplierOrderId , ");
                                strSql.Append(" ShipmentVoucherImg = @ShipmentVoucherImg  ");
                                strSql.Append(" where ");
                                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@WarehouseId", SqlDbType.BigInt,8),
					new SqlParameter("@OutputNo", SqlDbType.NVarChar,50),
					new SqlParameter("@LogisticsCompany", SqlDbType.BigInt,8),
					new SqlParameter("@LogisticsNo", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@OutputTime", SqlDbType.DateTime),
					new SqlParameter("@ShipmentsTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@StockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Volume", SqlDbType.Decimal,9),
					new SqlParameter("@PrintCount", SqlDbType.Int,4),
					new SqlParameter("@MergeOutputId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BatchNumberId", SqlDbType.BigInt,8),
					new SqlParameter("@PackageCount", SqlDbType.Decimal,9),
					new SqlParameter("@ReceiveTime", SqlDbType.DateTime),
					new SqlParameter("@SupplierOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ShipmentVoucherImg", SqlDbType.NVarChar,200)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.OrderId;
                parameters[2].Value = model.WarehouseId;
                parameters[3].Value = model.OutputNo;
                parameters[4].Value = model.LogisticsCompany;
                parameters[5].Value = model.LogisticsNo;
                parameters[6].Value = model.Remark;
                parameters[7].Value = model.State;
                parameters[8].Value = model.OutputTime;
                parameters[9].Value = model.ShipmentsTime;
                parameters[10].Value = model.Release;
                parameters[11].Value = model.StockRoomId;
                parameters[12].Value = model.Volume;
                parameters[13].Value = model.PrintCount;
                parameters[14].Value = model.MergeOutputId;
                parameters[15].Value = model.BatchNumberId;
                parameters[16].Value = model.PackageCount;
                parameters[17].Value = model.ReceiveTime;
                parameters[18].Value = model.SupplierOrderId;
                parameters[19].Value = model.ShipmentVoucherImg;

                // Zero affected rows, meaning no record with model.Id, returns false.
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
                // Fragments are inserted as written. For example, setAttSql "State=2,
                // PrintCount=PrintCount+1" with where "Id=42" gives "UPDATE LogisticsData  SET
                // State=2, PrintCount=PrintCount+1 WHERE Id=42". Quoting and validity are left to
                // the caller.
                string strSql = string.Format("UPDATE LogisticsData  SET {0} WHERE {1}", setAttSql, where);
                // Returns true if any row matched, however many rows were changed.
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
                ExceptionHandler.HandleException(ex);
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
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LogisticsData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Returns false when no record has this Id or when the delete fails.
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
            return DeleteList(ids, null);
        }
        /// <summary>
        ///列表删除一条记录
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LogisticsData ");
                // ids must be a comma-separated key list pasted into IN. For example, "11,12"
                // gives "where ID in (11,12)". An empty list makes the statement invalid, and the
                // catch returns false.
                strSql.Append(" where ID in (" + ids + ")  ");

                // Succeeds once at least one listed Id existed. Missing ids are not reported.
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
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LogisticsData ");
                // No blank check is made, so an empty where leaves a bare "where", which fails and
                // returns 0. Otherwise the fragment alone decides which rows are removed.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));

                // Returns the number of deleted rows, so callers can see how many records the
                // condition removed.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // 0 on failure is indistinguishable from a condition that matched nothing.
                return 0;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LogisticsData GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The columns are named explicitly and in model order, so each row lookup below
                // finds its field.
                strSql.Append("select Id, OrderId, WarehouseId, OutputNo, LogisticsCompany, LogisticsNo, Remark, State, OutputTime, ShipmentsTime, Release, StockRoomId, Volume, PrintCount, MergeOutputId, BatchNumberId, PackageCount, ReceiveTime, SupplierOrderId, ShipmentVoucherImg  ");
                strSql.Append("  from LogisticsData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.LogisticsData model = new BraveRel.Model.LogisticsData();
                // Returns null when the Id is absent or the query fails. Otherwise only the first
                // row is mapped.
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull becomes an empty string under ToString, so each value-typed column is
                    // parsed only when non-empty and otherwise keeps the model's default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["WarehouseId"].ToString() != "")
                    {
                        model.WarehouseId = long.Parse(ds.Tables[0].Rows[0]["WarehouseId"].ToString());
                    }
                    // String columns are copied through ToString, so a NULL becomes an empty
                    // string, not null.
                    model.OutputNo = ds.Tables[0].Rows[0]["OutputNo"].ToString();
                    if (ds.Tables[0].Rows[0]["LogisticsCompany"].ToString() != "")
                    {
                        model.LogisticsCompany = long.Parse(ds.Tables[0].Rows[0]["LogisticsCompany"].ToString());
                    }
                    model.LogisticsNo = ds.Tables[0].Rows[0]["LogisticsNo"].ToString();
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OutputTime"].ToString() != "")
                    {
                        // Dates, like the decimals further down, are read back by parsing their
                        // text form, and both ToString and Parse use the current culture.
                        model.OutputTime = DateTime.Parse(ds.Tables[0].Rows[0]["OutputTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ShipmentsTime"].ToString() != "")
                    {
                        model.ShipmentsTime = DateTime.Parse(ds.Tables[0].Rows[0]["ShipmentsTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Release arrives as a Boolean whose text is "True", which the lower-case
                        // test matches. "1" is also accepted, and any other text sets false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["StockRoomId"].ToString() != "")
                    {
                        // StockRoomId and MergeOutputId are read from their text form with
                        // Guid.Parse.
                        model.StockRoomId = Guid.Parse(ds.Tables[0].Rows[0]["StockRoomId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Volume"].ToString() != "")
                    {
                        model.Volume = decimal.Parse(ds.Tables[0].Rows[0]["Volume"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PrintCount"].ToString() != "")
                    {
                        model.PrintCount = int.Parse(ds.Tables[0].Rows[0]["PrintCount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MergeOutputId"].ToString() != "")
                    {
                        model.MergeOutputId = Guid.Parse(ds.Tables[0].Rows[0]["MergeOutputId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BatchNumberId"].ToString() != "")
                    {
                        model.BatchNumberId = long.Parse(ds.Tables[0].Rows[0]["BatchNumberId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PackageCount"].ToString() != "")
                    {
                        model.PackageCount = decimal.Parse(ds.Tables[0].Rows[0]["PackageCount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ReceiveTime"].ToString() != "")
                    {
                        model.ReceiveTime = DateTime.Parse(ds.Tables[0].Rows[0]["ReceiveTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SupplierOrderId"].ToString() != "")
                    {
                        model.SupplierOrderId = long.Parse(ds.Tables[0].Rows[0]["SupplierOrderId"].ToString());
                    }
                    // ShipmentVoucherImg is the last of the twenty columns. A NULL here becomes an
                    // empty string.
                    model.ShipmentVoucherImg = ds.Tables[0].Rows[0]["ShipmentVoucherImg"].ToString();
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
                strSql.Append(" FROM LogisticsData ");
                // An empty or whitespace strWhere fetches every row. A null strWhere throws and
                // returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
                // A top of 0 or less omits TOP and returns every match. For example, top 5,
                // fileNames "Id,LogisticsNo", where "State=1" and orderBy "OutputTime desc" build
                // "select  top 5 Id,LogisticsNo FROM  LogisticsData  where State=1 order by
                // OutputTime desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  LogisticsData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always emitted, so an empty orderBy breaks the statement and the
                // method returns null.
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
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Passes the table name, all columns, the condition, the order and the page
                // numbers to the inherited GetListByPager, which also fills Counts. strWhere goes
                // through unchanged, with no keyword filter.
                return GetListByPager("LogisticsData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts must be set on every path because it is an out parameter, so a failure
                // reports 0 along with a null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Pages the same way, but returns only the columns named in fldName.
                return GetListByPager("LogisticsData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion
    }
}
