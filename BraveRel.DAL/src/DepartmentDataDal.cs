/*
 * Data access for DepartmentData rows, built on the inherited ConnectionString, Delete, ExecuteSql
 * and GetIntMax. It deletes a list of ids in one transaction, moves a node to the front of its
 * level, and reads the largest OrderIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// 数据层部门设置的方法
    /// </summary>
    public class DepartmentDataDal : DepartmentData
    {
        /// <summary>
        /// 构造
        /// </summary>
        public DepartmentDataDal() { }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="dbname">数据库连接字符串</param>
        public DepartmentDataDal(string dbname) : base(dbname) { }

        /// <summary>
        /// 删掉节点及其子节点
        /// </summary>
        /// <param name="idList">节点id列表</param>
        /// <returns></returns>
        public bool DeleteOwnAndChild(List<Int64> idList)
        {
            bool flag = false;
            using (SqlConnection con = new SqlConnection(ConnectionString))
            {
                con.Open();
                using (SqlTransaction transaction = con.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < idList.Count(); i++)
                        {
                            // Every delete runs on the same transaction, so the list is committed
                            // or rolled back as a whole.
                            Delete(idList[i], transaction);
                        }
                        transaction.Commit();
                        // An empty list commits nothing and still returns true.
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        // Any failure is passed to the handler before rollback, and flag stays
                        // false.
                        ExceptionHandler.HandleException(ex);
                        transaction.Rollback();
                    }
                }

                con.Close();
            }

            return flag;
        }

        /// <summary>
        /// 上下级调序
        /// </summary>
        /// <param name="id">节点</param>
        /// <returns>是否有行被更新</returns>
        public bool UpdateSort(long id)
        {
            StringBuilder builder = new StringBuilder();
            // All rows sharing the node's levelNum, the node included, are pushed down by one
            // before the node is set to 0. Example: orders 0, 1, 2 with the node at 2 become 1, 2,
            // 0. An unknown id matches no rows.
            builder.Append(@"
        UPDATE DepartmentData SET orderIndex = orderIndex + 1 WHERE levelNum =(SELECT levelNum From DepartmentData WHERE id = @id)  
        UPDATE DepartmentData SET orderIndex = 0 WHERE id = @id");
            SqlParameter[] param =
            {
                new SqlParameter("@id",SqlDbType.BigInt)
            };
            param[0].Value = id;
            return ExecuteSql(builder.ToString(), param) > 0;
        }

        /// <summary>
        /// 拿到最大的orderIndex 
        /// </summary>
        /// <param name="wheres">条件</param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            // The wheres text is passed unchanged as the filter for the maximum.
            return GetIntMax("DepartmentData", "OrderIndex", wheres);
        }
    }
}
