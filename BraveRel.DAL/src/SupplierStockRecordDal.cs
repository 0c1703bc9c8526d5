/*
 * Lists supplier stock movement records page by page and writes a single movement record inside a
 * transaction the caller owns. Both InsertStockRecord overloads build one SQL batch. The batch
 * first reads the current FactQty from SupplierStock for the same customer, room and product into
 * @oldVal, then inserts a SupplierStockRecord row with that value as OldStockQty. The overloads
 * differ only in how the StockQty column is filled: with the given quantity, or with the old value
 * combined with it through an operator. Neither overload commits or rolls back. Failures are
 * logged and reported as false.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class SupplierStockRecordDal : SupplierStockRecord
    {
        private string _dbName = "";
        public SupplierStockRecordDal() {}
        public SupplierStockRecordDal(string dbname):base(dbname)
        {
            _dbName = dbname;
        }

        Model.StockRecord stockInDetail = new Model.StockRecord();

        /// <summary>
        /// 查询库存流水
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // strWhere passes through SQLHelper.whereSQLFilterKeyWord before GetListByPager.
                // orderBy is passed as given.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("View_SupplierStockRecordList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(object value)
        {
            // Doubles each single quote so the text can sit inside a quoted SQL literal; for
            // example, it's becomes it''s. A null value becomes an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 插入库存日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool InsertStockRecord(Model.SupplierStockRecord model, SqlTransaction tran)
        {
            try
            {
                // A CreateTime in year 1900 or earlier, such as the default DateTime value, is
                // treated as unset and replaced with the current local time.
                if (model.CreateTime.Year <= 1900)
                {
                    model.CreateTime = DateTime.Now;
                }

                /*操作前数量*/
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append("DECLARE @oldVal DECIMAL(16,2) ");
                // If no SupplierStock row matches, @oldVal stays NULL, and ISNULL turns it into 0
                // in the inserted row.
                strBuilder.Append(string.Format("SELECT @oldVal=FactQty FROM SupplierStock WHERE  CustomerId='{0}' and RoomId='{1}' and ProductId={2} ",
                        model.CustomerId, model.StockRoomId, model.ProductId));

                strBuilder.Append("INSERT INTO ");
                strBuilder.Append("[SupplierStockRecord]([Id],[ManufacturersId],[CustomerId],[CreateTime],[ProductId],[StockRoomId],[StockQty],[OldStockQty],[Type],[Remark],[Source],[Creater],[OrderNo]) ");
                // Id and ProductId are written without quotes, while ManufacturersId, CustomerId,
                // CreateTime and StockRoomId are quoted. Only Remark, Creater and OrderNo pass
                // through EscapeSqlText.
                strBuilder.Append(string.Format("VALUES({0},'{1}','{2}','{3}',{4},",
                    model.Id, model.ManufacturersId, model.CustomerId, model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss:fff"), model.ProductId));
                strBuilder.Append(string.Format("'{0}',{1},ISNULL(@oldVal,0),{2},'{3}',{4},'{5}','{6}')",
                    model.StockRoomId, model.StockQty, model.Type, EscapeSqlText(model.Remark), model.Source, EscapeSqlText(model.Creater), EscapeSqlText(model.OrderNo)
                    ));

                int result = 1;
                QueryTran(strBuilder.ToString(), tran);
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    ExceptionHandler.HandleException(string.Format("记录库存失败。商品Id：【{0}】，数量：【{1}】，备注：", model.ProductId, model.StockQty) + model.Remark);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(string.Format("记录库存失败。商品Id：【{0}】，数量：【{1}】", model.ProductId, model.StockQty) + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 插入库存日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="strSymbol">运算符</param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool InsertStockRecord(Model.SupplierStockRecord model, string strSymbol, SqlTransaction trans)
        {
            try
            {
                if (model.CreateTime.Year <= 1900)
                {
                    model.CreateTime = DateTime.Now;
                }

                /*操作前数量*/
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append("DECLARE @oldVal DECIMAL(16,2) ");
                strBuilder.Append(string.Format("SELECT @oldVal=FactQty FROM SupplierStock WHERE CustomerId='{0}' and RoomId='{1}' and ProductId={2} ",
                    model.CustomerId, model.StockRoomId, model.ProductId));

                strBuilder.Append("INSERT INTO ");
                strBuilder.Append("[SupplierStockRecord]([Id],[ManufacturersId],[CustomerId],[CreateTime],[ProductId],[StockRoomId],[StockQty],[OldStockQty],[Type],[Remark],[Source],[Creater],[OrderNo]) ");
                strBuilder.Append(string.Format("VALUES({0},'{1}','{2}','{3}',{4},", model.Id, model.ManufacturersId, model.CustomerId, model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss:fff"), model.ProductId));
                // StockQty is written as the expression (old value) strSymbol (quantity). Example:
                // with strSymbol "-", a current FactQty of 20 and a model.StockQty of 5, the row
                // stores 15 as StockQty and 20 as OldStockQty. strSymbol is inserted verbatim, so
                // it must be a valid SQL arithmetic operator.
                strBuilder.Append(string.Format("'{0}',(ISNULL(@oldVal,0)){1}({2}),ISNULL(@oldVal,0),{3},'{4}',{5},'{6}','{7}')",
                    model.StockRoomId, strSymbol, model.StockQty, model.Type, EscapeSqlText(model.Remark), model.Source, EscapeSqlText(model.Creater), EscapeSqlText(model.OrderNo)
                    ));

                // ExecuteSqlTran runs the batch on the caller's transaction. A count above 0
                // counts as success. Otherwise the product, quantity and remark are logged and
                // false is returned.
                int result = ExecuteSqlTran(trans, strBuilder.ToString());
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    ExceptionHandler.HandleException(string.Format("记录库存失败。商品Id：【{0}】，数量：【{1}】，备注：", model.ProductId,model.StockQty) + model.Remark);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged with the product, quantity and message, then turned into
                // false. Rolling back is left to the caller, who owns trans.
                ExceptionHandler.HandleException(string.Format("记录库存失败。商品Id：【{0}】，数量：【{1}】", model.ProductId, model.StockQty) + ex.Message);
                return false;
            }
        }
        
    }
}
