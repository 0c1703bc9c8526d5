/*
 * Stores inventory count bills as a header plus detail lines written in one transaction. AddBill
 * saves both, UpdateBill replaces every detail line, and DeleteBill removes the header and its
 * lines. Each write returns false after rolling back on a failed step or an exception. The paged
 * read passes its filter through SQLHelper.whereSQLFilterKeyWord before querying
 * View_StockInventory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class StockInventoryDal : StockInventory
    {
        /// <summary>
        /// Detail helper shared by all bill methods, built with the parameterless constructor.
        /// </summary>
        StockInventoryDetail stockInventoryDetail = new StockInventoryDetail();
        public StockInventoryDal()
        {
        }
        public StockInventoryDal(string dbname)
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
                // The filter goes through SQLHelper.whereSQLFilterKeyWord before paging. On an
                // error the method logs, sets Counts to 0 and returns null.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("View_StockInventory", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 添加单据
        /// </summary>
        /// <param name="item"></param>
        /// <param name="mList"></param>
        /// <returns></returns>
        public bool AddBill(Model.StockInventory item, List<Model.StockInventoryDetail> mList)
        {
            bool flag = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The header goes first, then each detail line. The first failed Add rolls
                        // everything back, and an empty list saves just the header.
                        flag = Add(item, trans);
                        if (!flag)
                        {
                            trans.Rollback();
                            return flag;
                        }

                        for (int i = 0; i < mList.Count; i++)
                        {
                            flag = stockInventoryDetail.Add(mList[i], trans);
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
                        // flag is forced to false here, so an exception after some successful Adds
                        // still returns false.
                        flag = false;
                    }
                }
                conn.Close();
            }
            return flag;
        }

        /// <summary>
        /// 修改盘点单
        /// </summary>
        /// <param name="item"></param>
        /// <param name="mList"></param>
        /// <returns></returns>
        public bool UpdateBill(Model.StockInventory item, List<Model.StockInventoryDetail> mList)
        {
            bool flag = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        flag = Update(item, trans);
                        if (!flag)
                        {
                            trans.Rollback();
                            return flag;
                        }

                        // Existing lines of the bill are deleted and rebuilt from mList inside the
                        // same transaction, so a failed Add leaves the old lines in place.
                        stockInventoryDetail.DeleteByWhere(string.Format("billid='{0}'", item.Id), trans);
                        for (int i = 0; i < mList.Count; i++)
                        {
                            flag = stockInventoryDetail.Add(mList[i], trans);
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
                        flag = false;
                    }
                }
                conn.Close();
            }
            return flag;
        }

        /// <summary>
        /// 删除盘点单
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
                        flag = Delete(id, trans);
                        if (!flag)
                        {
                            trans.Rollback();
                            return flag;
                        }

                        // Detail lines are removed only after the header delete succeeds, and both
                        // commit together.
                        stockInventoryDetail.DeleteByWhere(string.Format("[billid]='{0}'", id), trans);

                        trans.Commit();
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        flag = false;
                    }
                }
                conn.Close();
            }
            return flag;
        }
    }
}
