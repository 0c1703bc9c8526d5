/*
 * Reads and writes product packing records together with their multi-level packing rows. Reads go
 * through the View_Packing_MultiLevelPacking view, with or without paging. The write methods pair
 * each packing-row change with the matching multi-level rows in one SQL transaction, so both
 * commit or both roll back. UpdateSort and GetOrderIndexMax maintain the OrderIndex column used
 * for ordering.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 商品包装资料
    /// </summary>
    public class ProductPackingDataDal : ProductPackingData
    {
        /// <summary>
        /// Built with the same database name as this instance, and given the shared transaction by
        /// the write methods.
        /// </summary>
        private MultiLevelPackingDal mlPackingDal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProductPackingDataDal()
        {
            mlPackingDal = new MultiLevelPackingDal();
        }

        public ProductPackingDataDal(string dbname)
            : base(dbname)
        {
            mlPackingDal = new MultiLevelPackingDal(dbname);
        }
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateSort(long id)
        {
            StringBuilder strSql = new StringBuilder();
            // Shifts every row's orderIndex up by one, then sets the chosen row to 0 so it sorts
            // first. Example: rows at 0, 1, 2; choosing the row at 2 gives 1, 2, 0.
            strSql.Append(@"
            UPDATE ProductPackingData SET orderIndex = orderIndex + 1  
            UPDATE ProductPackingData SET orderIndex = 0 WHERE id = @id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt)};
            parameters[0].Value = id;

            // Returns true when the batch reports any affected rows.
            return ExecuteSql(strSql.ToString(), parameters) > 0;
        }
        /// <summary>
        /// 获取序列号最大值
        /// </summary>
        /// <param name="wheres">筛选条件</param>
        /// <returns>序列号最大值</returns>
        public int GetOrderIndexMax(string wheres)
        {
            // Delegates to the base helper for the largest OrderIndex among rows matching wheres.
            return GetIntMax("ProductPackingData", "OrderIndex", wheres);
        }

        /// <summary>
        /// 产品包装资料与关联层包装信息视图
        /// </summary>
        /// <returns></returns>
        public DataTable GetListFromView(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT * ");
                strSql.Append(" FROM [View_Packing_MultiLevelPacking] ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    // strWhere is appended verbatim, so the caller must supply a complete SQL
                    // condition.
                    strSql.Append(" WHERE " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Any failure is logged and returns null rather than an empty table.
                return null;
            }
        }
        /// <summary>
        /// 带分页的查询产品包装资料/多层级包装列表
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">返回数据源总数</param>
        /// <returns>查询产品包装资料/多层级包装列表</returns>
        public DataTable GetListFromView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("View_Packing_MultiLevelPacking", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // On failure Counts is set to 0 and null is returned.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 添加新记录
        /// </summary>
        /// <param name="item">添加新记录数据</param>
        /// <param name="mlList">多级关系集合</param>
        /// <returns>是否添加成功</returns>
        public bool AddWithMultiLevel(BraveRel.Model.ProductPackingData item, List<BraveRel.Model.MultiLevelPacking> mlList)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Rollback happens only on an exception, and the boolean results of the
                        // Add calls are not consulted. A null mlList throws inside the try, which
                        // rolls back the packing row too. An empty list saves only the packing
                        // row.
                        Add(item, trans);
                        for (int y = 0; y < mlList.Count; y++)
                        {
                            mlPackingDal.Add(mlList[y], trans);
                        }
                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 删除多层级包装记录
        /// </summary>
        /// <param name="id">索引编号</param>
        /// <returns>是否删除成功</returns>
        public bool DeleteWithMultiLevel(long id)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        Delete(id, trans);
                        // Removes every multi-level row whose ManuPackingId is the deleted id, in
                        // the same transaction, so an exception in either delete rolls back both.
                        mlPackingDal.DeleteByWhere(string.Format("[ManuPackingId]={0}", id), trans);
                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }
    }
}
