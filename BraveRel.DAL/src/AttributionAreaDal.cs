/*
 * Maintains AttributionAreaData rows with the inherited data methods. It deletes a list of ids
 * inside one transaction, moves a row to the top of its level's order, reads the largest
 * OrderIndex and bulk-loads a DataTable into the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Comm;
using System.Text;

namespace BraveRel.DAL
{
    /// <summary>
    /// 归属地表
    /// </summary>
    public class AttributionAreaDal : AttributionAreaData
    {
        public AttributionAreaDal()
        {
        }

        public AttributionAreaDal(string dbkey)
            : base(dbkey)
        {

        }

        /// <summary>
        ///删除本级及下级数据
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public bool DeleteOwnAndChild(List<long> idList)
        {
            bool result = false;
            // One connection and one transaction cover all deletes, so either every id in idList
            // is removed or, on any exception, none are.
            using (SqlConnection sqlconnection = new SqlConnection(ConnectionString))
            {
                sqlconnection.Open();
                using (SqlTransaction sqltran = sqlconnection.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < idList.Count(); i++)
                        {
                            // Deletes run in list order through the inherited Delete with the
                            // shared transaction; an empty list commits nothing and returns true.
                            Delete(idList[i], sqltran);
                        }
                        sqltran.Commit();
                        result = true;
                    }
                    catch
                    {
                        // The exception is swallowed after rollback; the caller only sees false.
                        sqltran.Rollback();
                    }
                }
                sqlconnection.Close();
            }
            return result;
        }

        /// <summary>
        /// 修改归属地置顶 UPDATE_0
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateSort(long id)
        {
            StringBuilder strSql = new StringBuilder();
            // Every row with the same levelNum as the target, the target included, moves down by
            // one, then the target is set to 0 and sorts first. Example: orderIndex 0, 1, 2 on one
            // level; pinning the third gives 1, 2, 0. Swapping the two statements would leave the
            // target at 1.
            strSql.Append(@"
        UPDATE AttributionAreaData SET orderIndex = orderIndex + 1 WHERE levelNum =(SELECT levelNum From AttributionAreaData WHERE id = @id)  
        UPDATE AttributionAreaData SET orderIndex = 0 WHERE id = @id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt)};
            parameters[0].Value = id;
            int iResult = ExecuteSql(strSql.ToString(), parameters);
            return iResult > 0 ? true : false;
        }

        /// <summary>
        /// 获取最大的排序字段OrderIndex_处理数据库SQL注入
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            return GetIntMax("AttributionAreaData", "OrderIndex", wheres);
        }

        /// <summary>
        /// 批量插入DataTable数据
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool InsertByDataTable(DataTable dt)
        {
            using (SqlConnection sqlConn = new SqlConnection(this.ConnectionString))
            {
                try
                {
                    // No column mappings are set, so SqlBulkCopy matches the DataTable's columns
                    // to the table's by position; dt must list them in the table's column order.
                    SqlBulkCopy sqlBC = new SqlBulkCopy(sqlConn);

                    sqlBC.DestinationTableName = "AttributionAreaData";
                    // All rows are sent in a single batch.
                    sqlBC.BatchSize = dt.Rows.Count;
                    sqlConn.Open();
                    sqlBC.WriteToServer(dt);
                    sqlConn.Close();
                    return true;
                }
                catch (Exception ex)
                {
                    sqlConn.Close();
                    // The failure is logged as a labelled message followed by the exception, and
                    // reported as false.
                    ExceptionHandler.HandleException("InsertByDataTable插入表错误信息：");
                    ExceptionHandler.HandleException(ex);
                    return false;
                }
            }
        }
    }
}
