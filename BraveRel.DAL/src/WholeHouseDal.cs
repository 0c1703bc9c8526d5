/*
 * Handles whole-house sets: a paged read from a view, and a delete that removes a set along with
 * the rows stored under it in one transaction. The delete builds a DAL for each related table from
 * the same database name and passes each delete the shared transaction. So the deletes either all
 * commit or all roll back.
 */
using System;
using BraveRel.Model;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class WholeHouseDal : WholeHouse
    {
        /// <summary>
        /// Database name handed to each related DAL in DeleteWithSeries; the parameterless
        /// constructor leaves it empty.
        /// </summary>
        private string _dbName;

        public WholeHouseDal() : base()
        {
            _dbName = "";
        }

        public WholeHouseDal(string dbkey) : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 获取设置的产品尺寸价格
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
                // Reads one page of View_WholeHouseList with all columns; on an exception Counts
                // is 0 and the result is null.
                return this.GetListByPager("View_WholeHouseList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;

            }
        }

        /// <summary>
        /// 级联删除
        /// </summary>
        /// <param name="wId"></param>
        /// <returns></returns>
        public bool DeleteWithSeries(long wId)
        {
            
            WholeHouseImage imageDal = new WholeHouseImage(_dbName);
            WholeHousePackage packageDal = new WholeHousePackage(_dbName);
            WholeHouseProduct productDal = new WholeHouseProduct(_dbName);
            WholeHouseProductArea areaDal = new WholeHouseProductArea(_dbName);
            Product_level_wholehouse_mid levelmidDal = new Product_level_wholehouse_mid(_dbName);

            bool result = false;
            using (SqlConnection con = new SqlConnection(this.ConnectionString))
            {
                con.Open();
                using (SqlTransaction tran = con.BeginTransaction())
                {
                    try
                    {
                        // The set row and its images, level links and products are all removed by
                        // WId within the transaction.
                        this.Delete(wId, tran);
                        imageDal.DeleteByWhere(string.Format("[WId]={0}", wId), tran);
                        levelmidDal.DeleteByWhere(string.Format("[WId]={0}", wId), tran);
                        productDal.DeleteByWhere(string.Format("[WId]={0}", wId), tran);
                        
                        // Packages are keyed by ProductAreaId, not WId, so the set's area ids are
                        // read before the areas are deleted. For example, areas with Id 5 and 7
                        // lead to deleting packages where ProductAreaId is 5 and then 7.
                        DataTable areaList = areaDal.GetList(string.Format("[WId]={0}", wId));
                        if (areaList != null && areaList.Rows.Count > 0)
                        {
                            for (int i = 0; i < areaList.Rows.Count; i++)
                            {
                                // Rows with an empty Id, or an Id that converts to 0 or less, are
                                // skipped and get no package delete.
                                if (areaList.Rows[i]["Id"].ToString() != "")
                                {
                                    long areaId = Transform.TransInt64(areaList.Rows[i]["Id"].ToString());
                                    if (areaId > 0)
                                    {
                                        packageDal.DeleteByWhere(string.Format("[ProductAreaId]={0}", areaId), tran);
                                    }
                                }
                            }
                            // Areas are deleted only when the list has rows, after all their
                            // packages are gone.
                            areaDal.DeleteByWhere(string.Format("[WId]={0}", wId), tran);
                        }
                        //操作成功
                        tran.Commit();
                        // result becomes true only after the commit; any exception rolls back
                        // every delete above and the method returns false.
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        //出现异常
                        tran.Rollback();
                    }
                }
                con.Close();
            }
            return result;
        }
    }
}
