/*
 * Saves courier company rows while keeping a single default per ManufacturersId and QuarazoDataId
 * pair. The add and edit paths each open their own connection and transaction. When the row is
 * marked default, they clear the other defaults first, then write the row through the inherited
 * Add or Update that takes the transaction. They commit only if both steps succeed.
 */
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Comm;

namespace BraveRel.BLL
{
	/// <summary>
	///快递公司表
	/// </summary>
	public class KdLogisticsCompanyBll : KdLogisticsCompany
    {
        /// <summary>
        /// Recreated on each call; it supplies the connection string and runs the default-clearing
        /// statement inside the transaction.
        /// </summary>
        BaseDal baseDal = null;
        /// <summary>
        /// 编辑方法
        /// </summary>
        public bool TranUpdate(BraveRel.Model.KdLogisticsCompany model)
        {
            // Keeps at most one default courier per ManufacturersId and QuarazoDataId. Clearing the
            // other defaults and saving this row share one transaction, so neither step commits
            // without the other.
            var success = true;
            baseDal = new BaseDal(null);
            using (SqlConnection conn = new SqlConnection(baseDal.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                try
                {
                    // Only a row being made default clears the others; saving a non-default row
                    // leaves existing defaults as they are.
                    if (model.IsDefault)
                    {
                        //修改默认
                        SqlParameter[] parameter = new SqlParameter[]{
                            new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier),
                            new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                            new SqlParameter("@Id",SqlDbType.BigInt)};
                        parameter[0].Value = model.ManufacturersId;
                        parameter[1].Value = model.QuarazoDataId;
                        parameter[2].Value = model.Id;
                        // The row's own Id is excluded. Zero rows affected is not a failure,
                        // because there may be no other default; only a negative result aborts.
                        if (baseDal.ExecuteSqlTran(tran, "Update KdLogisticsCompany set IsDefault=0 where ManufacturersId=@ManufacturersId and QuarazoDataId=@QuarazoDataId and Id <> @Id", parameter)<0)
                        {
                            tran.Rollback();
                            // Returning inside the using block still disposes the connection after
                            // the rollback.
                            return false;
                        }
                    }
                    if (!Update(model,tran))
                    {
                        tran.Rollback();
                        return false;
                    }
                    tran.Commit();
                }
                catch
                {
                    // Any exception rolls back and reports false instead of propagating.
                    success = false;
                    tran.Rollback();
                }
            }
            return success;
        }

        /// <summary>
        /// Same sequence as TranUpdate but inserts a new row; it returns true only after the
        /// commit.
        /// </summary>
        public bool TranAdd(BraveRel.Model.KdLogisticsCompany model)
        {
            var success = true;
            baseDal = new BaseDal(null);
            using (SqlConnection conn = new SqlConnection(baseDal.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                try
                {
                    if (model.IsDefault)
                    {
                        //修改默认
                        SqlParameter[] parameter = new SqlParameter[]{
                            new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier),
                            new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier)};
                        parameter[0].Value = model.ManufacturersId;
                        parameter[1].Value = model.QuarazoDataId;
                        // No Id filter is needed here, since the new row is not inserted until
                        // after this update.
                        if (baseDal.ExecuteSqlTran(tran, "Update KdLogisticsCompany set IsDefault=0 where ManufacturersId=@ManufacturersId and QuarazoDataId=@QuarazoDataId", parameter)<0)
                        {
                            tran.Rollback();
                            return false;
                        }
                    }
                    if (!Add(model,tran))
                    {
                        tran.Rollback();
                        return false;
                    }
                    tran.Commit();
                }
                catch
                {
                    success = false;
                    tran.Rollback();
                }
            }
            return success;
        }
    }
}
