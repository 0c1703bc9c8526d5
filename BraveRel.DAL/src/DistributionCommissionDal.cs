/*
 * Writes and reads distribution commission settings for a manufacturer and customer, using stored
 * procedures or a single database transaction. Both update methods send one stored procedure an
 * operation name plus matching parameters. They read back an output error message and the
 * procedure's return value, and treat any return value above zero as success. The save method runs
 * the commission row, the customer level ratio, the distribution levels and optional upgrade rules
 * on one connection and one transaction, so a failed step rolls back the earlier ones. The read
 * methods log failures through ExceptionHandler and return null or false instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;

using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;

namespace BraveRel.DAL
{
	/// <summary>
	/// 对应表名 : DistributionCommission未找到说明
	/// </summary>
	public class DistributionCommissionDal : DistributionCommission
	{
        /// <summary>
        /// Database name passed on to the other data classes this one creates; only the constructor
        /// that takes a name sets it, so after the parameterless constructor it stays null.
        /// </summary>
        private string _dbName;

        public DistributionCommissionDal() { }

        public DistributionCommissionDal(string dbname)
            : base(dbname)
        {
            // Kept alongside the base call so helper data classes built later use the same
            // database.
            _dbName = dbname;
        }

        /// <summary>
        /// 编辑结算设置
        /// </summary>
        /// <param name="modelParam">分销设置信息</param>
        /// <param name="lDelLevelId">删除的会员等级Id</param>
        /// <param name="lToLevelId">转移的会员等级Id</param>
        /// <returns></returns>
        public bool UpdateDistributionCommission(BraveRel.Model.DistributionCommission modelParam, long lDelLevelId, long lToLevelId, out string strMsg)
        {
            // Cleared first so callers get an empty message when the procedure reports none.
            strMsg = string.Empty;
            bool result = false;

            try
            {
                // The order of this array matters: the value assignments below address each
                // parameter by index, so an inserted entry would shift every later assignment.
                SqlParameter[] sqlParams = new SqlParameter[]
                {
                    new SqlParameter("@Operate", SqlDbType.VarChar, 50),
                    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
                    new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier),
                    new SqlParameter("@Id",SqlDbType.BigInt),
                    new SqlParameter("@Title", SqlDbType.VarChar, 50),
                    new SqlParameter("@DistributionLevel",SqlDbType.Int),
                    new SqlParameter("@Type", SqlDbType.Int),
                    new SqlParameter("@OrderAmount", SqlDbType.Decimal),
                    new SqlParameter("@LevelItem", SqlDbType.Xml),
                    new SqlParameter("@CustomerLevelRatio",SqlDbType.Decimal),
                    new SqlParameter("@IsOneself",SqlDbType.Bit),
                    new SqlParameter("@IsCheck",SqlDbType.Bit),
                    new SqlParameter("@CheckDays",SqlDbType.Int),
                    new SqlParameter("@IsTiming",SqlDbType.Bit),
                    new SqlParameter("@TimingDays",SqlDbType.Int),
                    new SqlParameter("@Modifier", SqlDbType.VarChar, 50),
                    new SqlParameter("@UpdateTime", SqlDbType.DateTime),
                    new SqlParameter("@Switch", SqlDbType.Bit),
                    new SqlParameter("@ErrorInfo",SqlDbType.NVarChar, 100),
                    new SqlParameter("@ReturnValue", SqlDbType.Int),
                    new SqlParameter("@CustomerLevelId", SqlDbType.BigInt),
                    new SqlParameter("@DelLevelId", SqlDbType.BigInt),
                    new SqlParameter("@ToLevelId", SqlDbType.BigInt),
                    new SqlParameter("@IsDisabledAllTwoLevel",SqlDbType.Bit),
                    new SqlParameter("@OneRecruitState",SqlDbType.Int),
                    new SqlParameter("@TwoRecruitState",SqlDbType.Int),
                    new SqlParameter("@IsSumAll",SqlDbType.Bit),
                    new SqlParameter("@IsUpgradeCondition",SqlDbType.Bit),
                    new SqlParameter("@IsUpgradePay",SqlDbType.Bit),
                    new SqlParameter("@IsPayOne",SqlDbType.Bit),
                    new SqlParameter("@PayOnePercent",SqlDbType.Decimal),
                    new SqlParameter("@UpgradeItem",SqlDbType.Xml)
                };

                // Chooses the full update path inside the shared procedure; SaveCommissionSwitch
                // calls the same procedure with "updateSwitch".
                sqlParams[0].Value = "update";
                sqlParams[1].Value = modelParam.ManufacturersId;
                sqlParams[2].Value = modelParam.CustomerId;
                sqlParams[3].Value = modelParam.Id;
                sqlParams[4].Value = modelParam.Title;
                sqlParams[5].Value = modelParam.DistributionLevel;
                sqlParams[6].Value = modelParam.Type;
                sqlParams[7].Value = modelParam.OrderAmount;
                sqlParams[8].Value = modelParam.LevelItem;
                sqlParams[9].Value = modelParam.CustomerLevelRatio;
                sqlParams[10].Value = modelParam.IsOneself;
                sqlParams[11].Value = modelParam.IsCheck;
                sqlParams[12].Value = modelParam.CheckDays;
                sqlParams[13].Value = modelParam.IsTiming;
                sqlParams[14].Value = modelParam.TimingDays;
                sqlParams[15].Value = modelParam.Modifier;
                sqlParams[16].Value = modelParam.UpdateTime;
                sqlParams[17].Value = modelParam.Switch;
                // The procedure writes its error text here; it gets no input value.
                sqlParams[18].Direction = System.Data.ParameterDirection.Output;
                // Captures the procedure's RETURN code, which decides the method's result below.
                sqlParams[19].Direction = System.Data.ParameterDirection.ReturnValue;
                sqlParams[20].Value = modelParam.CustomerLevelId;
                sqlParams[21].Value = lDelLevelId;
                sqlParams[22].Value = lToLevelId;
                sqlParams[23].Value = modelParam.IsDisabledAllTwoLevel;
                sqlParams[24].Value = modelParam.OneRecruitState;
                sqlParams[25].Value = modelParam.TwoRecruitState;
                sqlParams[26].Value = modelParam.IsSumAll;
                sqlParams[27].Value = modelParam.IsUpgradeCondition;
                sqlParams[28].Value = modelParam.IsUpgradePay;
                sqlParams[29].Value = modelParam.IsPayOne;
                sqlParams[30].Value = modelParam.PayOnePercent;
                sqlParams[31].Value = modelParam.UpgradeItem;

                // The connection is opened locally and disposed before the output parameters are
                // read; the parameter objects keep their values after disposal.
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    if (conn.State == ConnectionState.Closed)
                        conn.Open();

                    using (SqlCommand sqlComm = BuildQueryCommand(conn, "Proc_DistributionCommission_Update", sqlParams))
                    {
                        sqlComm.CommandType = System.Data.CommandType.StoredProcedure;
                        // A longer timeout than the switch update, which keeps the default.
                        sqlComm.CommandTimeout = 180;
                        sqlComm.ExecuteNonQuery();
                    }
                }

                // A null or DBNull error output becomes an empty string rather than a "null" text.
                strMsg = (sqlParams[18].Value != null && sqlParams[18].Value != DBNull.Value ? Convert.ToString(sqlParams[18].Value) : string.Empty);
                // A return value of 1 gives true; 0, a negative value or DBNull (treated as 0)
                // gives false.
                if ((sqlParams[19].Value != null && sqlParams[19].Value != DBNull.Value ? Convert.ToInt32(sqlParams[19].Value) : 0) > 0)
                {
                    result = true;
                }

                return result;
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // Exceptions are logged and turned into a message with a fixed prefix, so callers
                // only see false plus strMsg.
                strMsg = "异常：" + e.Message;
                return result;
            }
        }

        /// <summary>
        /// 保存分销 结算设置
        /// </summary>
        /// <param name="moCommission"></param>
        /// <param name="listLevel"></param>
        /// <returns></returns>
        public bool SaveDistributionCommission(BraveRel.Model.DistributionCommission moCommission, List<BraveRel.Model.DistributionLevel> listLevel, List<BraveRel.Model.DistributionUpgrade> upgradeList)
        {
            // Built before the connection opens; it only runs work later through the shared
            // transaction.
            DistributionUpgradeDal dbUpgrade = new DistributionUpgradeDal(_dbName);

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == System.Data.ConnectionState.Closed)
                    conn.Open();

                // Every write below passes this transaction, so they commit or roll back together.
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // On this first failure the method returns without an explicit rollback;
                        // disposing the uncommitted transaction at the end of the using block
                        // rolls it back.
                        if (!this.Add(moCommission, sqlTran))
                            return false;

                        // Copies the commission's customer level ratio into the DiscountRatio of
                        // the level row whose Id is CustomerLevelId, inside the same transaction.
                        if (!new LevelData(_dbName).Update(string.Format("DiscountRatio={0}", moCommission.CustomerLevelRatio), string.Format("Id={0}", moCommission.CustomerLevelId), sqlTran))
                        {
                            sqlTran.Rollback();
                            return false;
                        }

                        // One DistributionLevel instance inserts every level in the list; an empty
                        // list inserts none and still commits.
                        DistributionLevel bllLevel = new DistributionLevel(_dbName);
                        foreach (BraveRel.Model.DistributionLevel moLevel in listLevel)
                        {
                            if (!bllLevel.Add(moLevel, sqlTran))
                            {
                                sqlTran.Rollback();
                                return false;
                            }                           

                            // Upgrade rules are saved only for levels whose LevelNum is 1, and
                            // only when the matching switch on the commission is on.
                            if (moLevel.LevelNum == 1)
                            {
                                // Picks the first upgrade entry of the condition type tied to this
                                // level's Id; the IsUpgradeCondition check comes first, so no
                                // lookup or insert happens when it is off.
                                if (moCommission.IsUpgradeCondition && !dbUpgrade.Add(upgradeList.FirstOrDefault(t => t.Type == (int)UpgradeType.UpgradeCondition && t.LevelId == moLevel.Id), sqlTran))
                                {
                                    sqlTran.Rollback();
                                    return false;
                                }

                                // Same lookup for the pay type, controlled by IsUpgradePay
                                // independently of the condition rule.
                                if (moCommission.IsUpgradePay && !dbUpgrade.Add(upgradeList.FirstOrDefault(t => t.Type == (int)UpgradeType.UpgradePay && t.LevelId == moLevel.Id), sqlTran))
                                {
                                    sqlTran.Rollback();
                                    return false;
                                }
                            }
                        }

                        // Reached only after every insert and update succeeded.
                        sqlTran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Any exception from a step is logged, the work is rolled back, and false
                        // is returned.
                        ExceptionHandler.HandleException(ex);
                        sqlTran.Rollback();
                        return false;
                    }
                    finally
                    {
                        // Runs on every exit path, including the early returns, before the using
                        // blocks dispose the transaction and connection.
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 编辑开启/关闭分销设置
        /// </summary>
        /// <param name="modelParam">分销设置信息</param>
        /// <returns></returns>
        public bool SaveCommissionSwitch(BraveRel.Model.DistributionCommission modelParam, out string strMsg)
        {
            strMsg = string.Empty;
            bool result = false;

            try
            {
                // A shorter parameter set for the same procedure as the full update, covering only
                // the switch and audit fields.
                SqlParameter[] sqlParams = new SqlParameter[]
                {
                    new SqlParameter("@Operate", SqlDbType.VarChar, 50),
                    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
                    new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier),
                    new SqlParameter("@Id",SqlDbType.BigInt),
                    new SqlParameter("@Modifier", SqlDbType.VarChar, 50),
                    new SqlParameter("@UpdateTime", SqlDbType.DateTime),
                    new SqlParameter("@Switch", SqlDbType.Bit),
                    new SqlParameter("@ErrorInfo",SqlDbType.NVarChar, 100),
                    new SqlParameter("@ReturnValue", SqlDbType.Int)
                };

                // Selects the switch-only branch of Proc_DistributionCommission_Update.
                sqlParams[0].Value = "updateSwitch";
                sqlParams[1].Value = modelParam.ManufacturersId;
                sqlParams[2].Value = modelParam.CustomerId;
                sqlParams[3].Value = modelParam.Id;
                sqlParams[4].Value = modelParam.Modifier;
                sqlParams[5].Value = modelParam.UpdateTime;
                sqlParams[6].Value = modelParam.Switch;
                // Output error text and return value sit at indexes 7 and 8 here, unlike 18 and 19
                // in the full update.
                sqlParams[7].Direction = System.Data.ParameterDirection.Output;
                sqlParams[8].Direction = System.Data.ParameterDirection.ReturnValue;

                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    if (conn.State == ConnectionState.Closed)
                        conn.Open();

                    using (SqlCommand sqlComm = BuildQueryCommand(conn, "Proc_DistributionCommission_Update", sqlParams))
                    {
                        sqlComm.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlComm.ExecuteNonQuery();
                    }
                }

                strMsg = (sqlParams[7].Value != null && sqlParams[7].Value != DBNull.Value ? Convert.ToString(sqlParams[7].Value) : string.Empty);
                // As in the full update, only a return value above zero counts as success; DBNull
                // counts as 0.
                if ((sqlParams[8].Value != null && sqlParams[8].Value != DBNull.Value ? Convert.ToInt32(sqlParams[8].Value) : 0) > 0)
                {
                    result = true;
                }

                return result;
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // Logged, then reported through strMsg with the same prefix as the full update.
                strMsg = "异常：" + e.Message;
                return result;
            }
        }

        /// <summary>
        /// 获取分销产品分佣
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistributionProductIncome(string strProductId, Guid gQuarazoDataId, Guid gCustomerId)
        {
            try
            {
                SqlParameter[] sqlParams = new SqlParameter[]
                {
                    new SqlParameter("@ProductIds",SqlDbType.VarChar,8000),
                    new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                    new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier)
                };

                // The product ids go as one varchar of up to 8000 characters rather than one
                // parameter per id.
                sqlParams[0].Value = strProductId;
                sqlParams[1].Value = gQuarazoDataId;
                sqlParams[2].Value = gCustomerId;

                // A null or empty id list is only logged with the two Guids for tracing; the
                // procedure still runs.
                if (string.IsNullOrEmpty(strProductId))
                {
                    try
                    {
                        // Wrapped in its own empty catch so a failure while logging cannot stop
                        // the query.
                        ExceptionHandler.HandleException(
                            string.Format("Proc_Distribution_ProductIncome : QuarazoDataId:{0} CustomerId:{1}", gQuarazoDataId, gCustomerId));
                    }
                    catch { }
                }

                // The procedure's result is reduced to its first table; any later tables are
                // ignored.
                DataSet ds = RunProcedureOutDataSet("Proc_Distribution_ProductIncome", sqlParams);
                if (ds != null && ds.Tables.Count > 0)
                {
                    return ds.Tables[0];
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
            }

            // Reached when the DataSet is null, has no tables, or an exception was logged, so
            // callers must handle null.
            return null;
        }

        /// <summary>
        /// 判断会员等级是否已经被绑定
        /// </summary>
        /// <param name="LevelId"></param>
        /// <returns></returns>
        public bool GetCommissionLevelIsUse(long LevelId)
        {
            try
            {
                // True when any distribution member row with this level Id and Release=1 exists.
                return new DistributionMemberDal(_dbName).Exists(string.Format("DistributionLevelId={0} AND Release=1", LevelId));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            // An exception also yields false, so a failed check looks the same as an unused level.
            return false;
        }
	}
}
