/*
 * Inserts a batch of ShareData rows on one connection and transaction, so the batch is stored
 * whole or not at all.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class ShareDataDal : ShareData
    {
        public ShareDataDal() : base() { }
        public ShareDataDal(string dbName) : base(dbName) { }

        public bool BatchAdd(List<Model.ShareData> list)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlt = conn.BeginTransaction())
                {
                    try
                    {
                        // Each Add joins the shared transaction; an empty list commits nothing and
                        // returns true, and the first failure is logged, rolls back every earlier
                        // insert and yields false.
                        foreach (var item in list)
                        {
                            this.Add(item, sqlt);
                        }
                        result = true;

                        sqlt.Commit();
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        sqlt.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }
    }
}
