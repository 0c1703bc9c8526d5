/*
 * Writes stock movement rows and reads them back. Each insert builds one T-SQL batch. The batch
 * first reads the current FactQty from Stock into @oldVal, looking it up either by customer, room
 * and product or by a stock Id. It then inserts a StockRecord row that keeps that value as
 * OldStockQty. Overloads differ in the lookup key, in whether they run on a caller's
 * SqlTransaction, and in how StockQty is formed. Errors are logged through ExceptionHandler and
 * come back as false or null, never as exceptions. Paged listing and in/out totals both read
 * View_StockRecordList.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类：StockRecordDal
    /// </summary>
    public class StockRecordDal : StockRecord
    {
        /// <summary>
        /// Set from the constructor argument; the same name is also handed to the base constructor.
        /// </summary>
        private string _dbName;
        StockRecord stockInDetail = new StockRecord();
        public StockRecordDal()
        {
            _dbName = "";
        }

        /// <summary>
        /// The base class gets the database name and provides the inherited query helpers called
        /// below, such as ExecuteSql, ExecuteSqlTran, QueryTran, Query and GetListByPager.
        /// </summary>
        public StockRecordDal(string dbname)
            : base(dbname)
        {
            _dbName = dbname;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, for example
        /// O'Brien becomes O''Brien; null becomes an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        #region StockRecordDal Members
        /// <summary>
        /// 添加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool InsertStockRecordTran(Model.StockRecord model, SqlTransaction tran)
        {
            try
            {
                // An unset DateTime (year 1) or any date up to 1900 is replaced with the current
                // local time before it goes into the SQL text.
                if (model.CreateTime.Year <= 1900)
                {
                    model.CreateTime = DateTime.Now;
                }
                StringBuilder strSql = new StringBuilder();
                // DECIMAL(16,2) rounds the stock quantity read from Stock to two decimals before
                // it is stored as OldStockQty.
                strSql.Append("DECLARE @oldVal DECIMAL(16,2) ");

                // If no Stock row matches, @oldVal stays NULL, and the ISNULL below turns it into
                // 0; if several rows match, @oldVal takes one of their values.
                strSql.Append(string.Format("SELECT @oldVal=FactQty FROM Stock WHERE  CustomerId='{0}' and RoomId='{1}' and ProductId={2} ", SqlText(model.CustomerId), SqlText(model.StockRoomId), model.ProductId));
                strSql.Append("INSERT INTO ");
                strSql.Append("[StockRecord]([Id],[ManufacturersId],[CustomerId],[CreateTime],[ProductId],[StockRoomId],[StockQty],[OldStockQty],[Type],[Remark],[Source],[Creater],[OrderNo]) ");
                strSql.Append(string.Format("VALUES({0},'{1}','{2}','{3}',{4},", model.Id, SqlText(model.ManufacturersId), SqlText(model.CustomerId), model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss:fff"), model.ProductId));
                // Unlike the other overloads, this one writes model.StockQty into the StockQty
                // column exactly as given, with no arithmetic against the old quantity.
                strSql.Append(string.Format("'{0}',{1},ISNULL(@oldVal,0),{2},'{3}',{4},'{5}','{6}')", SqlText(model.StockRoomId), model.StockQty, model.Type, SqlText(model.Remark), model.Source, SqlText(model.Creater), SqlText(model.OrderNo)));


                int result = 1;
                // Runs inside the caller's transaction, so the caller must commit or roll it back.
                QueryTran(strSql.ToString(), tran);
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    ExceptionHandler.HandleException("记录库存失败。商品Id：【" + model.ProductId + "】，数量：【" + model.StockQty + "】，备注：" + model.Remark);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are swallowed after logging; a false return is the only sign of
                // failure, so callers must check it.
                ExceptionHandler.HandleException("记录库存失败。商品Id：【" + model.ProductId + "】，数量：【" + model.StockQty + "】" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 增加库存记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertStockRecord(Model.StockRecord model, string strSymbol)
        {
            try
            {
                if (model.CreateTime.Year <= 1900)
                {
                    model.CreateTime = DateTime.Now;
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("DECLARE @oldVal DECIMAL(16,2) ");

                // Looks up the current quantity by customer, room and product, so these three
                // model fields must match the Stock row.
                strSql.Append(string.Format("SELECT @oldVal=FactQty FROM Stock WHERE  CustomerId='{0}' and RoomId='{1}' and ProductId={2} ", SqlText(model.CustomerId), SqlText(model.StockRoomId), model.ProductId));
                strSql.Append("INSERT INTO ");
                strSql.Append("[StockRecord]([Id],[ManufacturersId],[CustomerId],[CreateTime],[ProductId],[StockRoomId],[StockQty],[OldStockQty],[Type],[Remark],[Source],[Creater],[OrderNo]) ");
                strSql.Append(string.Format("VALUES({0},'{1}','{2}','{3}',{4},", model.Id, SqlText(model.ManufacturersId), SqlText(model.CustomerId), model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss:fff"), model.ProductId));
                // strSymbol is placed between the old and given quantities. For example, old
                // FactQty 10, strSymbol "-" and StockQty 3 give StockQty (10)-(3)=7 and
                // OldStockQty 10.
                strSql.Append(string.Format("'{0}',(ISNULL(@oldVal,0)){1}({2}),ISNULL(@oldVal,0),{3},'{4}',{5},'{6}','{7}')", SqlText(model.StockRoomId), strSymbol, model.StockQty, model.Type, SqlText(model.Remark), model.Source, SqlText(model.Creater), SqlText(model.OrderNo)));

                // ExecuteSql's integer result is compared with zero; a result of 0 counts as
                // failure and is logged with the remark.
                int result = ExecuteSql(strSql.ToString());
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    ExceptionHandler.HandleException("记录库存失败。商品Id：【" + model.ProductId + "】，数量：【" + model.StockQty + "】，备注：" + model.Remark);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException("记录库存失败。商品Id：【" + model.ProductId + "】，数量：【" + model.StockQty + "】" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 增加库存记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertStockRecord(Model.StockRecord model, Guid stockId, string strSymbol)
        {
            try
            {
                if (model.CreateTime.Year <= 1900)
                {
                    model.CreateTime = DateTime.Now;
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("DECLARE @oldVal DECIMAL(16,2) ");

                // Looks up the Stock row by its Id rather than by customer, room and product; the
                // model's CustomerId and StockRoomId are still written into the new row unchanged.
                strSql.Append(string.Format("SELECT @oldVal=FactQty FROM Stock WHERE Id='{0}' ", stockId));
                strSql.Append("INSERT INTO ");
                strSql.Append("[StockRecord]([Id],[ManufacturersId],[CustomerId],[CreateTime],[ProductId],[StockRoomId],[StockQty],[OldStockQty],[Type],[Remark],[Source],[Creater],[OrderNo]) ");
                strSql.Append(string.Format("VALUES({0},'{1}','{2}','{3}',{4},", model.Id, SqlText(model.ManufacturersId), SqlText(model.CustomerId), model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss:fff"), model.ProductId));
                strSql.Append(string.Format("'{0}',(ISNULL(@oldVal,0)){1}({2}),ISNULL(@oldVal,0),{3},'{4}',{5},'{6}','{7}')", SqlText(model.StockRoomId), strSymbol, model.StockQty, model.Type, SqlText(model.Remark), model.Source, SqlText(model.Creater), SqlText(model.OrderNo)));

                int result = ExecuteSql(strSql.ToString());
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    ExceptionHandler.HandleException("记录库存失败。商品Id：【" + model.ProductId + "】，数量：【" + model.StockQty + "】，备注：" + model.Remark);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException("记录库存失败。商品Id：【" + model.ProductId + "】，数量：【" + model.StockQty + "】" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 增加库存记录
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertStockRecord(SqlTransaction trans, Model.StockRecord model, string strSymbol)
        {
            try
            {
                if (model.CreateTime.Year <= 1900)
                {
                    model.CreateTime = DateTime.Now;
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("DECLARE @oldVal DECIMAL(16,2) ");

                // Same lookup and arithmetic as the non-transactional overload with strSymbol, run
                // through ExecuteSqlTran on the supplied transaction.
                strSql.Append(string.Format("SELECT @oldVal=FactQty FROM Stock WHERE CustomerId='{0}' and RoomId='{1}' and ProductId={2} ", SqlText(model.CustomerId), SqlText(model.StockRoomId), model.ProductId));
                strSql.Append("INSERT INTO ");
                strSql.Append("[StockRecord]([Id],[ManufacturersId],[CustomerId],[CreateTime],[ProductId],[StockRoomId],[StockQty],[OldStockQty],[Type],[Remark],[Source],[Creater],[OrderNo]) ");
                strSql.Append(string.Format("VALUES({0},'{1}','{2}','{3}',{4},", model.Id, SqlText(model.ManufacturersId), SqlText(model.CustomerId), model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss:fff"), model.ProductId));
                strSql.Append(string.Format("'{0}',(ISNULL(@oldVal,0)){1}({2}),ISNULL(@oldVal,0),{3},'{4}',{5},'{6}','{7}')", SqlText(model.StockRoomId), strSymbol, model.StockQty, model.Type, SqlText(model.Remark), model.Source, SqlText(model.Creater), SqlText(model.OrderNo)));

                int result = ExecuteSqlTran(trans, strSql.ToString());
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    ExceptionHandler.HandleException("记录库存失败。商品Id：【" + model.ProductId + "】，数量：【" + model.StockQty + "】，备注：" + model.Remark);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException("记录库存失败。商品Id：【" + model.ProductId + "】，数量：【" + model.StockQty + "】" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 增加库存记录
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="model"></param>
        /// <param name="stockId"></param>
        /// <returns></returns>
        public bool InsertStockRecord(SqlTransaction trans, Model.StockRecord model, Guid stockId, string strSymbol)
        {
            try
            {
                if (model.CreateTime.Year <= 1900)
                {
                    model.CreateTime = DateTime.Now;
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("DECLARE @oldVal DECIMAL(16,2) ");

                // The Id-keyed lookup inside a transaction, so the Stock read and the insert share
                // the caller's transaction.
                strSql.Append(string.Format("SELECT @oldVal=FactQty FROM Stock WHERE Id='{0}' ", stockId));
                strSql.Append("INSERT INTO ");
                strSql.Append("[StockRecord]([Id],[ManufacturersId],[CustomerId],[CreateTime],[ProductId],[StockRoomId],[StockQty],[OldStockQty],[Type],[Remark],[Source],[Creater],[OrderNo]) ");
                strSql.Append(string.Format("VALUES({0},'{1}','{2}','{3}',{4},", model.Id, SqlText(model.ManufacturersId), SqlText(model.CustomerId), model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss:fff"), model.ProductId));
                strSql.Append(string.Format("'{0}',(ISNULL(@oldVal,0)){1}({2}),ISNULL(@oldVal,0),{3},'{4}',{5},'{6}','{7}')", SqlText(model.StockRoomId), strSymbol, model.StockQty, model.Type, SqlText(model.Remark), model.Source, SqlText(model.Creater), SqlText(model.OrderNo)));


                int result = ExecuteSqlTran(trans, strSql.ToString());

                if (result > 0)
                {
                    return true;
                }
                else
                {
                    ExceptionHandler.HandleException("记录库存失败。商品Id：【" + model.ProductId + "】，数量：【" + model.StockQty + "】，备注：" + model.Remark);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException("记录库存失败。商品Id：【" + model.ProductId + "】，数量：【" + model.StockQty + "】" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="fldName"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetList(string fldName, string strWhere, String orderBy, int pageSize, int pageIndex, out int Counts)
        {

            try
            {
                // The caller's where clause is passed through SQLHelper.whereSQLFilterKeyWord
                // before it is handed to the pager.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Paging, counting and ordering are delegated to GetListByPager against
                // View_StockRecordList; Counts receives the total row count.
                DataTable ds = GetListByPager("View_StockRecordList", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);

                return ds;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned on every path, so a failure reports zero rows
                // and returns null.
                Counts = 0;
                return null;
            }
        }

        ///<summary>
        ///合计库存
        ///</summary>
        #region 合计库存
        public DataTable GetStockRecordSum(string strWhere)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT ");
                // Each row's change is the gap between OldStockQty and StockQty. For example, old
                // 10 and new 7 add 3 to StockOutQty, while old 5 and new 8 add 3 to StockInQty.
                strSql.Append(" SUM(CASE WHEN OldStockQty>StockQty THEN OldStockQty-StockQty ELSE 0 END) StockOutQty,");
                strSql.Append(" SUM(CASE WHEN OldStockQty<StockQty THEN StockQty-OldStockQty ELSE 0 END) StockInQty ");
                strSql.Append(" FROM View_StockRecordList ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    // Without a filter the sums cover the whole view.
                    strSql.Append(" WHERE " + strWhere);
                }
                // Yields one result row per ManufacturersId, without the id column itself, so
                // several groups give several unlabeled rows.
                strSql.Append(" GROUP BY ManufacturersId");
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

        #endregion  BasicMethod
    }
}
