/*
 * Replaces a product's custom items: in one transaction it deletes every row for the product id,
 * inserts the supplied list, and commits only if no step throws.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class ProductCustomItemDataDal : ProductCustomItemData
    {

        #region 构造函数

        public ProductCustomItemDataDal() { }
        public ProductCustomItemDataDal(string dbName) : base(dbName) { }

        #endregion

        #region 方法

        /// <summary>
        /// Returns true only after commit. On an exception it rolls back, so the old rows remain.
        /// An empty list leaves the product with no rows, and a null list throws and is rolled
        /// back.
        /// </summary>
        public bool DeleteAndAdd(List<Model.ProductCustomItemData> list, long productId)
        {
            bool flag = false;

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlTransaction sqlTran = conn.BeginTransaction();
                try
                { 
                    DeleteByWhere(string.Format("[ProductId]={0}", productId), sqlTran);
                    for (int i = 0; i < list.Count(); i++)
                    {
                        Add(list[i], sqlTran);
                    }
                    sqlTran.Commit();
                flag = true;
                }
                catch (Exception e)
                {
                    ExceptionHandler.HandleException(e);
                    sqlTran.Rollback();
                }
            }
            return flag;
        }

        #endregion
    }
}
