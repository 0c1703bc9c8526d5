/*
 * Gives SupplierProductCustomItemData a replace-all write for one product, using the inherited
 * DeleteByWhere and Add inside a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:SupplierProductCustomItemData
    /// </summary>
    public class SupplierProductCustomItemDataDal : SupplierProductCustomItemData
    {
        public SupplierProductCustomItemDataDal()
        { }

        public SupplierProductCustomItemDataDal(string dbName)
            : base(dbName)
        { }

        /// <summary>
        /// Deletes every row with this ProductId, then adds each list item as given, all on one
        /// transaction, so an exception keeps the old rows and returns false. An empty list just
        /// clears the product's rows.
        /// </summary>
        public bool DeleteAndAdd(List<Model.SupplierProductCustomItemData> list, long productId)
        {
            bool isSuccess = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        DeleteByWhere(string.Format("[ProductId]={0}", productId), tran);
                        for (int i = 0; i < list.Count(); i++)
                        {
                            Add(list[i], tran);
                        }
                        tran.Commit();
                        isSuccess = true;
                    }
                    catch (Exception ex)
                    {
                        Comm.ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
                conn.Close();
            }
            return isSuccess;
        }
    }
}
