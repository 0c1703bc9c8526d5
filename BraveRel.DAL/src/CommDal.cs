/*
 * Closes promotion and presale activities by updating each given PromotionData and SalesPresell
 * record inside one SQL transaction. Per-table DALs are built on every call with the stored
 * database name and receive the shared transaction. Any failed update or exception rolls back all
 * updates made in the call and returns false.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 通用方法
    /// </summary>
    public class CommDal : BaseDal
    {
        /// <summary>
        /// Database name handed to the per-table DALs; the base class itself is constructed with
        /// null by both constructors.
        /// </summary>
        string _dbName;
        PromotionDataDal promotionDal;
        SalesPresellDal salespresellDal;
        public CommDal()
            : base(null)
        {
            _dbName = "";
        }
        public CommDal(string dbName)
            : base(null)
        {
            _dbName = dbName;
        }
        /// <summary>
        /// 修该促销状态
        /// </summary>
        /// <param name="promotionList"></param>
        /// <param name="salespresellList"></param>
        /// <param name="crowdfundingList"></param>
        /// <returns></returns>
        public bool CloseActivity(List<BraveRel.Model.PromotionData> promotionList, List<BraveRel.Model.SalesPresell> salespresellList, List<object> crowdfundingList)
        {
            promotionDal = new PromotionDataDal(_dbName);
            salespresellDal = new SalesPresellDal(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // Promotions are updated before presales. The first Update that returns
                        // false rolls back every earlier update in this call and returns false at
                        // once.
                        foreach (BraveRel.Model.PromotionData item in promotionList)
                        {
                            if (!promotionDal.Update(item, sqlTran))
                            {
                                sqlTran.Rollback();
                                return false;
                            }
                        }
                        foreach (BraveRel.Model.SalesPresell item in salespresellList)
                        {
                            if (!salespresellDal.Update(item, sqlTran))
                            {
                                sqlTran.Rollback();
                                return false;
                            }
                        }
                        sqlTran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Null lists and any thrown error end up here. The rollback runs before
                        // logging, and false is returned.
                        sqlTran.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }
    }
}
