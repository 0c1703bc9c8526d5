/*
 * Adds to the ProductSpecValue access class a lookup of the largest OrderIndex and batch add and
 * delete methods. The batch methods open their own connection and transaction, pass the
 * transaction to the base class's per-row Add or Delete, and commit only when every row succeeds.
 * On any exception they roll back, report the error through ExceptionHandler and return false, so
 * a batch is stored either completely or not at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// ProductSpecValue数据访问类
    /// 包含扩展方法
    /// </summary>
    public class ProductSpecValueDal : ProductSpecValue
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProductSpecValueDal()
            : base()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbName">数据库的Key，用于指向指定数据库的连接对象</param>
        public ProductSpecValueDal(string dbName)
            : base(dbName)
        { }
        /// <summary>
        /// 获取当个规格值下排序号的最大值
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>当个规格值下排序号的最大值</returns>
        public int GetValueOrderIndexMax(string where)
        {
            // Delegates to the base GetIntMax over the OrderIndex column of the ProductSpecValue
            // table. The where text is passed through unchanged, so it must be a valid SQL
            // condition.
            return GetIntMax("ProductSpecValue", "OrderIndex", where);
        }

        /// <summary>
        /// 添加一组规格数据
        /// </summary>
        /// <param name="specValueList">规格数据项集合</param>
        /// <returns></returns>
        public bool AddByList(List<Model.ProductSpecValue> specValueList)
        {
            bool success = false;
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnectionString))
            {
                conn.Open();
                using (System.Data.SqlClient.SqlTransaction trans = conn.BeginTransaction())
                {

                    try
                    {
                        // A null list throws here inside the try, so it is caught and the method
                        // returns false. An empty list commits an empty transaction and returns
                        // true.
                        int count = specValueList.Count(); ;
                        for (int i = 0; i < count; i++)
                        {
                            // Passing trans ties each insert to this connection's transaction. A
                            // failure on the third item therefore also undoes the first two.
                            Add(specValueList[i], trans);
                        }
                        trans.Commit();
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return success;
        }

        /// <summary>
        /// 根据ID集合删除一组相关数据
        /// </summary>
        /// <param name="idList">规格数据ID集合</param>
        /// <returns></returns>
        public bool DeleteByList(List<Int64> idList)
        {
            bool success = false;
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnectionString))
            {
                conn.Open();
                using (System.Data.SqlClient.SqlTransaction trans = conn.BeginTransaction())
                {

                    try
                    {
                        // The same rules apply as for AddByList: a null list gives false, and an
                        // empty list commits nothing and gives true.
                        int count = idList.Count();
                        for (int i = 0; i < count; i++)
                        {
                            // Each delete runs inside the shared transaction, so a failure partway
                            // rolls back the rows already deleted.
                            Delete(idList[i], trans);
                        }
                        trans.Commit();
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return success;
        }

    }
}
