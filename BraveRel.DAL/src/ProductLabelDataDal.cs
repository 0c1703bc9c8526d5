/*
 * Reads and writes product label rows, keeping each label and its multi-level label rows
 * consistent by writing both inside one SQL transaction. The class inherits the connection string
 * and the basic Add, Delete, ExecuteSql, Query, ExecuteSqlBatchTran and GetIntMax helpers from its
 * ProductLabelData base. Each transactional method follows the same pattern: open its own
 * connection, begin a transaction, run the steps, commit on success and roll back on failure.
 * Exceptions are passed to ExceptionHandler and never rethrown, so callers only see a false or
 * null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class ProductLabelDataDal : ProductLabelData
    {
        /// <summary>
        /// Shared child-row helper; its Add and DeleteByWhere receive this class's transaction, so
        /// label and multi-level rows commit or roll back together.
        /// </summary>
        MultiLevelLabelDal mlLabelDal = new MultiLevelLabelDal();

        public ProductLabelDataDal()
            : base()
        {
        }

        public ProductLabelDataDal(string dbkey)
            : base(dbkey)
        {

        }


        /// <summary>
        /// 根据ID 更新排序
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateSort(long id)
        {
            StringBuilder strSql = new StringBuilder();
            // Both statements run in one batch. The first raises every row's OrderIndex by one,
            // and the second puts the chosen row at 0, moving it to the front. For example, rows
            // at 0, 1, 2 with the target at 2 become 1, 2, 0. Reversing the statements would leave
            // the target at 1.
            strSql.Append(@"
        UPDATE [ProductLabelData] SET [OrderIndex] = [OrderIndex] + 1
        UPDATE [ProductLabelData] SET [OrderIndex] = 0 WHERE [Id] = @id");
            SqlParameter[] parameters ={
                new SqlParameter("@id",SqlDbType.BigInt)};
            parameters[0].Value = id;
            int rows = ExecuteSql(strSql.ToString(),parameters);
            // Success means only that ExecuteSql reported a positive row count for the batch.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据条件查询组合视图
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetListFromView(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT * ");
                strSql.Append(" FROM [View_Label_MultiLevelLabel] ");
                // A null or empty strWhere reads the whole view; otherwise the text is appended
                // after WHERE unchanged, so the caller must pass a complete SQL condition.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" WHERE " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Callers must check for null before reading rows.
                return null;
            }
        }


        /// <summary>
        /// 添加产品贴标和多标签
        /// 标签数据和多标签数据-->事务处理
        /// </summary>
        /// <param name="item">产品标签实体</param>
        /// <param name="mlList">产品多标签数据列表</param>
        /// <returns></returns>
        public bool AddWithMultiLevel(Model.ProductLabelData item, List<Model.MultiLevelLabel> mlList)
        {
            bool result = false;
            using (SqlConnection connection = new SqlConnection(this.ConnectionString))
            {
                connection.Open();
                using (SqlTransaction trans = connection.BeginTransaction())
                {
                    try
                    {
                        //插入产品贴标数据
                        this.Add(item, trans);
                        // The bool results of Add are ignored here; only an exception causes a
                        // rollback. A null mlList throws inside the try, which rolls back the
                        // label and returns false.
                        for (int i = 0; i < mlList.Count; i++)
                        {
                            //批量插入产品贴标多标签数据
                            mlLabelDal.Add(mlList[i], trans);
                        }
                        trans.Commit();//提交
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        Comm.ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                connection.Close();
            }
            return result;
        }

        /// <summary>
        /// 添加产品贴标和多标签
        /// 标签数据和多标签数据-->事务处理
        /// </summary>
        /// <param name="item">产品标签实体</param>
        /// <param name="mlList">产品多标签数据列表</param>
        /// <returns></returns>
        public bool AddWithMultiLevelBulkCopy(Model.ProductLabelData item, List<Model.MultiLevelLabel> mlList)
        {
            // Unlike AddWithMultiLevel, the decision depends on bool results. If the label Add
            // returns false, the children are skipped and the transaction is rolled back. A null
            // or empty mlList commits the label alone.
            bool result = false;
            using (SqlConnection connection = new SqlConnection(this.ConnectionString))
            {
                connection.Open();
                using (SqlTransaction trans = connection.BeginTransaction())
                {
                    try
                    {
                        //插入产品贴标数据
                        result = this.Add(item, trans);
                        //批量插入产品贴标多标签数据
                        if (mlList != null && mlList.Count > 0 && result)
                        {
                            // The child list is turned into a DataTable and sent in one batch call
                            // for the MultiLevelLabel table, on the same transaction as the label
                            // insert.
                            DataTable dt = Comm.DataTableHelper.ListToDataTable(mlList);
                            result = this.ExecuteSqlBatchTran(dt, "MultiLevelLabel", trans);
                        }
                        if (result)
                        {
                            trans.Commit();//提交
                        }
                        else
                        {
                            trans.Rollback();//回滚
                        }
                    }
                    catch (Exception ex)
                    {
                        result = false;
                        Comm.ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                connection.Close();
            }
            return result;
        }

        /// <summary>
        /// 根据ID  删除产品贴标和多标签
        /// 标签数据和多标签数据-->事务处理
        /// </summary>
        /// <param name="id">{@long}产品标签Id</param>
        /// <returns></returns>
        public bool DeleteWithMultiLevel(long id)
        {
            // Deletes the label and then every child whose ManuLabelId equals the id; for id 42
            // the child condition is "[ManuLabelId]=42". Either step throwing undoes both.
            bool result = false;
            using (SqlConnection connection = new SqlConnection(this.ConnectionString))
            {
                connection.Open();
                using (SqlTransaction trans = connection.BeginTransaction())
                {
                    try
                    {
                        //删除产品贴标数据
                        this.Delete(id, trans);
                        //根据贴标ID删除产品贴标多标签数据
                        mlLabelDal.DeleteByWhere(string.Format("[ManuLabelId]={0}", id),trans);
                        trans.Commit();//提交
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        Comm.ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                connection.Close ();
            }
            return result;
        }

        /// <summary>
        /// 得到当前最大排序索引号
        /// </summary>       
        public int GetOrderIndexMax(string wheres)
        {
            // The wheres text is passed straight to GetIntMax to limit which ProductLabelData rows
            // are considered.
            return GetIntMax("ProductLabelData", "OrderIndex", wheres);
        }
    }
}
