/*
 * Stores stock-in bills as a header plus detail lines written in one transaction. AddBill also
 * writes a stock-log row per line when the bill belongs to an order, and StockInBill saves without
 * any log. UpdateBill replaces every detail line, and DeleteBill removes the header and its lines.
 * Exceptions are passed to ExceptionHandler and rolled back. Paged and export reads run over
 * database views.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class StockInDal : StockIn
    {
        /// <summary>
        /// Detail helper shared by all bill methods. It is built with the parameterless constructor
        /// whichever constructor created this instance.
        /// </summary>
        StockInDetail stockInDetail = new StockInDetail();
        public StockInDal()
        {
        }
        public StockInDal(string dbname)
            : base(dbname)
        {
        }
        /// <summary>
        /// 得到分页数据（不用存储过程）
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总条数</param>
        /// <returns></returns>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Pages over View_StockIn selecting all columns. On an error it logs, sets Counts
                // to 0 and returns null.
                return GetListByPager("View_StockIn", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 添加单据（订单改仓库也可以使用）
        /// </summary>
        /// <param name="item"></param>
        /// <param name="mList"></param>
        /// <returns></returns>
        public bool AddBill(Model.StockIn item, List<Model.StockInDetail> mList, int source = 2)
        {
            bool flag = false;
            // A null header, or a null or empty detail list, returns false before any connection
            // is opened.
            if (item == null || mList == null || mList.Count <= 0) return false;

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The header is written first. If Add reports false, the transaction is
                        // rolled back and nothing is kept.
                        flag = Add(item, trans);
                        if (!flag)
                        {
                            trans.Rollback();
                            return flag;
                        }

                        #region 增加库存记录
                        // Stock-log rows are only written when the bill is linked to an order,
                        // that is when OrderId is above 0.
                        if (item.OrderId > 0)
                        {
                            StockRecordDal sRecordDal = new StockRecordDal();
                            for (int i = 0; i < mList.Count; i++)
                            {
                                Model.StockRecord model = new Model.StockRecord();
                                model.Id = GetRandomId.CreateModelId();
                                // Both ManufacturersId and CustomerId of the log take the bill's
                                // CustomerId.
                                model.ManufacturersId = item.CustomerId;
                                model.CustomerId = item.CustomerId;
                                model.CreateTime = DateTime.Now;
                                model.ProductId = mList[i].ProductId;
                                model.StockRoomId = mList[i].RoomId;
                                // Each log row takes the line's Qty with OldStockQty 0, and
                                // InsertStockRecord receives "+" with it.
                                model.StockQty = mList[i].Qty;
                                model.OldStockQty = 0;

                                model.Type = 2;
                                model.Remark = "订单入库";
                                model.Source = source;
                                model.Creater = item.CreateMan;
                                // The first line whose log fails reports its order id, product and
                                // quantity, then rolls back the header and every earlier log.
                                bool srFlag = sRecordDal.InsertStockRecord(trans, model, "+");
                                if (!srFlag)
                                {
                                    ExceptionHandler.HandleException(string.Format("订单入库，记录库存失败。订单Id：【{0}】，商品名称：【{1}】，入库数量：【{2}】", item.OrderId, mList[i].ProductIdStr, model.StockQty));
                                    trans.Rollback();
                                    return false;
                                }
                            }
                        }
                        #endregion

                        // Detail lines are added last. Any failing line rolls back the header and
                        // the logs too.
                        for (int i = 0; i < mList.Count; i++)
                        {
                            flag = stockInDetail.Add(mList[i], trans);
                            if (!flag)
                            {
                                trans.Rollback();
                                return flag;
                            }
                        }
                        trans.Commit();
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged before the rollback, and the method returns
                        // whatever flag held when the exception was thrown.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return flag;
        }

        /// <summary>
        /// 保存单据（系统那里保存入库单据使用）
        /// </summary>
        /// <param name="item"></param>
        /// <param name="mList"></param>
        /// <returns></returns>
        public bool StockInBill(Model.StockIn item, List<Model.StockInDetail> mList, int source = 2)
        {
            // Same header-then-details save as AddBill, but with no input checks and no stock-log
            // rows. An empty list saves just the header.
            bool flag = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        flag = Add(item, trans);
                        if (!flag)
                        {
                            trans.Rollback();
                            return flag;
                        }

                        for (int i = 0; i < mList.Count; i++)
                        {
                            flag = stockInDetail.Add(mList[i], trans);
                            if (!flag)
                            {
                                trans.Rollback();
                                return flag;
                            }
                        }
                        trans.Commit();
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return flag;
        }

        /// <summary>
        /// 修改入库单据
        /// </summary>
        /// <param name="item"></param>
        /// <param name="mList"></param>
        /// <returns></returns>
        public bool UpdateBill(Model.StockIn item, List<Model.StockInDetail> mList)
        {
            bool flag = false;
            if (item == null || mList == null || mList.Count <= 0) return false;

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The header is updated first, and a false result rolls back.
                        flag = Update(item, trans);
                        if (!flag)
                        {
                            trans.Rollback();
                            return flag;
                        }

                        StockInDetail delDetail = new StockInDetail();
                        // All existing lines of the bill are deleted and the lines in mList are
                        // added again in the same transaction. Example: a bill with 3 lines and a
                        // list of 2 ends with those 2, and if any Add fails the old 3 remain.
                        delDetail.DeleteByWhere(string.Format("billid='{0}'", item.Id), trans);

                        for (int i = 0; i < mList.Count; i++)
                        {
                            flag = delDetail.Add(mList[i], trans);
                            if (!flag)
                            {
                                trans.Rollback();
                                return flag;
                            }
                        }
                        trans.Commit();
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return flag;
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteBill(Guid id)
        {
            bool flag = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The header is deleted first, and only if that succeeds are the detail
                        // lines with this bill id deleted.
                        flag = Delete(id, trans);
                        if (!flag)
                        {
                            trans.Rollback();
                            return flag;
                        }

                        stockInDetail.DeleteByWhere(string.Format("[billid]='{0}'", id), trans);
                        
                        trans.Commit();
                        flag =  true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return flag;
        }

        /// <summary>
        /// 入库单导出
        /// </summary>
        /// <param name="top">上传记录数</param>
        /// <param name="fileNames">字段名字。中间逗号分开</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <returns></returns>
        public DataTable GetExportDataList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                // Builds the query as text: "select", an optional TOP, the given column list, then
                // FROM View_StockInExport.
                StringBuilder builder = new StringBuilder();
                builder.Append("select ");
                // A top of 0 or less leaves out TOP and returns every matching row.
                if (top > 0)
                {
                    builder.Append(" top " + top);
                }
                //返回指定字段
                builder.Append(" " + fileNames + " FROM  View_StockInExport ");

                // A where or order string that is empty after Trim leaves out that clause. A null
                // string throws here, and the catch returns null.
                if (strWhere.Trim() != "")
                {
                    builder.Append(" where " + strWhere);
                }
                if (orderBy.Trim() != "")
                {
                    builder.Append(" order by " + orderBy);
                }
                // Only the first table of the query result is returned.
                return Query(builder.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
