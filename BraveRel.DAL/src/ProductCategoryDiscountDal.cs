/*
 * Replaces the stored discount rows for one level inside a single SQL transaction: rows matching
 * the first item's LevelId are deleted, then every item in the list is added on that same
 * transaction. A failed add or any exception rolls back both the delete and the adds, so the level
 * keeps its old rows.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:ProductCategoryDiscount
    /// </summary>
    public class ProductCategoryDiscountDal : ProductCategoryDiscount
    {
        private string _dbName;
        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        public ProductCategoryDiscountDal()
            : base()
        {
            _dbName = "";
        }

        /// <summary>
        /// 带入某个数据库的构造方法
        /// </summary>
        public ProductCategoryDiscountDal(string dbname)
            : base(dbname)
        {
            _dbName = dbname;
        }
        #endregion

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool DeleteAndAdd(List<Model.ProductCategoryDiscount> list)
        {
            // An empty or null list counts as success and opens no connection, so existing rows
            // stay untouched.
            if (list == null || list.Count == 0) return true;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Only list[0].LevelId picks the rows to delete, so items carrying other
                        // LevelIds are added without their old rows being removed.
                        DeleteByWhere(string.Format("LevelId={0}", list[0].LevelId), trans);
                        foreach (var item in list)
                        {
                            if (!Add(item, trans))
                            {
                                // Rolling back here also undoes the delete above.
                                trans.Rollback();
                                return false;
                            }
                        }
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        // The exception is handed on rather than rethrown, so callers only see
                        // false.
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }

    }
}
