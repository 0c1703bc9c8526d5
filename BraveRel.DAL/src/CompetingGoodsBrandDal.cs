/*
 * Handles data access for competing-goods brand rows and their multi-level category relation rows,
 * following the same pattern as BrandDataDal but writing the CompetingGoodsBrand table. Relation
 * rows still go to the MultiLevelBrand table through MultiLevelBrandDal, and the view query reads
 * View_Brand_MultiLevelBrand. The add and delete methods open a private connection and transaction
 * and pass it to both the base-class call and the relation DAL, so both tables change together or
 * not at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model;
using BraveRel.Redis;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:CompetingGoodsBrand
    /// </summary>	
    public class CompetingGoodsBrandDal : CompetingGoodsBrand
    {
        #region CompetingGoodsBrand(竞品品脾表)

        #region 品牌多级分类关系
            /// <summary>
            /// Relation-table access object, used only with a transaction passed in, which ties
            /// relation writes to the brand write.
            /// </summary>
            private MultiLevelBrandDal mlBrandDal = new MultiLevelBrandDal();
        #endregion

        public CompetingGoodsBrandDal()
        { }
        public CompetingGoodsBrandDal(string dbkey)
            : base(dbkey)
        {
        }

        #region 扩展
        /// <summary>
        /// 排序
        /// </summary>
        public bool UpdateSort(long id)
        {
            // Every CompetingGoodsBrand row moves back by one, then the chosen row takes
            // orderIndex 0 and sorts first. Example: rows at 0, 1, 2 with the third chosen end at
            // 1, 2, 0.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"
            UPDATE CompetingGoodsBrand SET orderIndex = orderIndex + 1  
            UPDATE CompetingGoodsBrand SET orderIndex = 0 WHERE id = @id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt)};
            parameters[0].Value = id;
            // Returns true when ExecuteSql reports a positive value for the two-statement batch.
            return ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 获得竞品品牌(对照表)
        /// </summary>
        /// <returns></returns>
        public DataTable GetListFromView(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT * ");
                strSql.Append(" FROM [View_Brand_MultiLevelBrand] ");
                // The filter goes through the keyword filter only when it is non-empty; otherwise
                // all view rows are returned. Failures are logged and yield null.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                    strSql.Append(" WHERE " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

        #region 添加级删除方法
        /// <summary>
        /// 添加竞品品牌级品牌多级分类关系表(普通插入方式)
        /// </summary>
        /// <returns></returns>
        public bool AddWithMultiLevel(BraveRel.Model.CompetingGoodsBrand item, List<BraveRel.Model.MultiLevelBrand> mlList)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // The commit depends only on nothing throwing, because the Add results are
                        // not used. A null mlList throws, which rolls back the brand insert, so
                        // false is returned.
                        Add(item, sqlTran);
                        for (int i = 0; i < mlList.Count; i++)
                        {
                            mlBrandDal.Add(mlList[i], sqlTran);
                        }
                        sqlTran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        sqlTran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 添加竞品品牌级品牌多级分类关系表(批量插入方式)
        /// </summary>
        /// <returns></returns>
        public bool AddWithMultiLevelBulkCopy(BraveRel.Model.CompetingGoodsBrand item, List<BraveRel.Model.MultiLevelBrand> mlList)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // The base Add must report success before the relation batch runs. A false
                        // result from either step rolls back everything, while a null or empty
                        // list commits the brand row alone.
                        result = Add(item, sqlTran);
                        if (mlList != null && mlList.Count > 0 && result)
                        {
                            DataTable table = BraveRel.Comm.DataTableHelper.ListToDataTable(mlList);     //将集合转换成DataTable
                            result = ExecuteSqlBatchTran(table, "MultiLevelBrand", sqlTran);
                        }
                        if (result)
                            sqlTran.Commit();
                        else
                            sqlTran.Rollback();
                    }
                    catch (Exception ex)
                    {
                        // Reset so that an exception after a successful Add still returns false.
                        result = false;
                        ExceptionHandler.HandleException(ex);
                        sqlTran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }


        /// <summary>
        /// 删除竞品品牌级品牌多级分类关系表(普通删除)
        /// </summary>
        public bool DeleteWithMultiLevel(long id)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // Deletes the brand row, then all MultiLevelBrand rows whose ManuBrandId
                        // equals the numeric id, in one transaction; an exception in either step
                        // undoes both.
                        Delete(id, sqlTran);
                        mlBrandDal.DeleteByWhere(String.Format("[ManuBrandId]={0}", id), sqlTran);
                        sqlTran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        sqlTran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }
        #endregion

        #region 新增-扩展方法
        public int GetOrderIndexMax(string wheres)
        {
            // Passes the table, the OrderIndex column and the unfiltered condition string to
            // GetIntMax.
            return GetIntMax("CompetingGoodsBrand", "OrderIndex", wheres);
        }
        #endregion
        #endregion

    }
}
