/*
 * Pushes product QR records to a set of agencies by calling the Proc_ProductQR_Push stored
 * procedure once per agency, all inside one transaction on one connection. The product ids are
 * joined into a single comma-separated string, and every call sends that same string together with
 * the manufacturer id. If any call throws, the exception goes to ExceptionHandler, the transaction
 * is rolled back and the method returns false.
 */
using BraveRel.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class ProductQRDal : ProductQR
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ProductQRDal()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbName">数据库的Key，用于指向指定数据库的连接对象</param>
        public ProductQRDal(string dbName)
            : base(dbName)
        { }

        /// <summary>
        /// 批量添加商品的二维码
        /// </summary>
        /// <param name="productIdList"></param>
        /// <param name="agencyIdList"></param>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public bool BatchAddProductQR(List<long> productIdList, List<Guid> agencyIdList, Guid manufacturersId) {
            // A null or empty list on either side returns false before any connection is opened.
            // It also ensures the id string built below is never empty when its trailing comma is
            // cut.
            if (productIdList == null || productIdList.Count <= 0 || agencyIdList == null || agencyIdList.Count <= 0) return false;
            string productIds = "";
            productIdList.ForEach((proId) =>
            {
                productIds = productIds + proId.ToString() + ",";
            });
            // Drops the trailing comma the loop leaves behind. For ids 5 and 9 the loop builds
            // "5,9," and this line turns it into "5,9".
            productIds = productIds.Substring(0, productIds.Length - 1);
            bool Success = false;
            if(agencyIdList.Count>0)
            {
                using(SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd=new SqlCommand();
                    cmd.Connection = conn;
                    conn.Open();
                    using(SqlTransaction trans=conn.BeginTransaction())
                    {
                        try
                        {
                            cmd.Transaction = trans;
                            // One command object is reused for every agency, and each run is
                            // enlisted in trans. Either every agency receives the products or,
                            // after a rollback, none does.
                            for (int i = 0; i < agencyIdList.Count; i++)
                            {
                                cmd.CommandText = "Proc_ProductQR_Push";
                                cmd.CommandType = CommandType.StoredProcedure;
                                // The command is reused, so the previous agency's parameters are
                                // removed first. Without this they would stay on the command
                                // alongside the new ones.
                                cmd.Parameters.Clear();
                                SqlParameter[] parameter = new SqlParameter[3] { 
                                new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier,100),
                                new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier,100),
                                new SqlParameter("@ProductIds",SqlDbType.VarChar,1000000)
                                };
                                parameter[0].Value = manufacturersId;
                                parameter[1].Value = agencyIdList[i];
                                parameter[2].Value = productIds;
                                foreach (SqlParameter p in parameter)
                                {
                                    cmd.Parameters.Add(p);
                                }
                                cmd.ExecuteNonQuery();
                            }
                            
                            // Commit is reached only after every agency's call has succeeded.
                            // Success stays false on any exception.
                            trans.Commit();
                            Success = true;
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);
                            trans.Rollback();
                        }
                    }
                    conn.Close();
                }
            }
            return Success;
        }
    }
}
