/*
 * Reads stock inventory bills and their details page by page from views, and writes a bill header
 * together with its detail lines. AddBill, UpdateBill and DeleteBill each open a connection, start
 * a transaction and rebuild stockInventoryDetailDal for _dbName. Each changes the header first and
 * the details after it. On the first failed step or exception, each rolls back and returns false.
 * Details belong to a header through the billid column.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    public class SupplierStockInventoryDal : SupplierStockInventory
    {
        /// <summary>
        /// Kept from the constructor so every SupplierStockInventoryDetail created here reaches the
        /// same database as this header accessor.
        /// </summary>
        private string _dbName = "";
        public SupplierStockInventoryDal() { }

        public SupplierStockInventoryDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// Shared by the bill methods and replaced at the start of each one.
        /// </summary>
        SupplierStockInventoryDetail stockInventoryDetailDal;

        /// <summary>
        /// 获取单头列表数据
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
                // GetListByView passes strWhere through SQLHelper.whereSQLFilterKeyWord before
                // paging. GetDetailList below passes its filter to GetListByPager as given.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("View_SupplierStockInventory", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is set to 0 because an out parameter must be assigned before returning
                // null.
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// 获取单据详情列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetDetailList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("View_SupplierStockInventoryDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 新增单据及详情
        /// </summary>
        /// <param name="item"></param>
        /// <param name="mList"></param>
        /// <returns></returns>
        public bool AddBill(Model.SupplierStockInventory item, List<Model.SupplierStockInventoryDetail> mList)
        {
            bool result = false;
       
            stockInventoryDetailDal = new SupplierStockInventoryDetail(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The header insert runs first. Its result is kept in result, so a false
                        // value is what the method returns after the rollback.
                        result = this.Add(item, trans);
                        if (!result)
                        {
                            trans.Rollback();
                            return result;
                        }

                        // An empty mList commits the header with no details. A null mList throws
                        // at Count inside the try, so the header insert is rolled back and false
                        // is returned.
                        for (int i = 0; i < mList.Count; i++)
                        {
                            result = stockInventoryDetailDal.Add(mList[i], trans);
                            if (!result)
                            {
                                trans.Rollback();
                                return result;
                            }
                        }
                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged before Rollback is attempted, so it is recorded
                        // even if the rollback itself throws.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        result = false;

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 更新单据及详情
        /// </summary>
        /// <param name="item"></param>
        /// <param name="mList"></param>
        /// <returns></returns>
        public bool UpdateBill(Model.SupplierStockInventory item, List<Model.SupplierStockInventoryDetail> mList)
        {
            bool result = false;
            
            stockInventoryDetailDal = new SupplierStockInventoryDetail(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The header update runs first. If it reports false, no details are
                        // deleted.
                        result = this.Update(item, trans);
                        if (!result)
                        {
                            trans.Rollback();
                            return result;
                        }

                        
                        //清空原数据
                        stockInventoryDetailDal.DeleteByWhere(string.Format("billid='{0}'", item.Id), trans);
                        // The old details were deleted just above by billid equal to item.Id, so
                        // this loop rebuilds the full detail set from mList. A false Add rolls
                        // back both the header update and that deletion.
                        for (int i = 0; i < mList.Count; i++)
                        {
                            result = stockInventoryDetailDal.Add(mList[i], trans);
                            if (!result)
                            {
                                trans.Rollback();
                                return result;
                            }
                        }

                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        result = false;

                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 删除单据及详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteBill(Guid id)
        {
            bool result = false;
            stockInventoryDetailDal = new SupplierStockInventoryDetail(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // If the header delete reports false, the details are left in place and
                        // false is returned.
                        result = this.Delete(id, trans);
                        if (!result)
                        {
                            trans.Rollback();
                            return result;
                        }
                        // Detail rows with billid equal to id are deleted in the same transaction,
                        // so the header and its details are removed together on commit.
                        stockInventoryDetailDal.DeleteByWhere(string.Format("[billid]='{0}'", id), trans);

                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        result = false;

                    }
                }
            }

            return result;
        }
    }
}
