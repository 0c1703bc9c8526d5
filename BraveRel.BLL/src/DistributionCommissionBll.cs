/*
 * Business layer for distribution commission settings. Most members forward straight to
 * DistributionCommissionDal, which does the reading and saving. Level saving goes to LevelDataBll,
 * and the profit-sharing check goes to WXPayBll; both are built per call with the same _dbName.
 * GetDistributionProductIncome checks its inputs and turns the DAL table into models.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;
namespace BraveRel.BLL
{
    public class DistributionCommissionBll : DistributionCommission
    {

        private string _dbName;
        DistributionCommissionDal _dal;
        /// <summary>
        /// Created on each SaveWithMid call and null before the first one.
        /// </summary>
        private LevelDataBll levelBll;
   
        public DistributionCommissionBll()
        {
            _dbName = string.Empty;
            _dal = new DistributionCommissionDal();
        }

        public DistributionCommissionBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            _dal = new DistributionCommissionDal(dbName);
        }

        /// <summary>
        /// 更新分销佣金设置和分销等级
        /// </summary>
        /// <param name="modelParam"></param>
        /// <param name="lDelLevelId"></param>
        /// <param name="lToLevelId"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public bool UpdateDistributionCommission(BraveRel.Model.DistributionCommission modelParam, long lDelLevelId, long lToLevelId, out string strMsg)
        {
            // strMsg is whatever message the DAL sets.
            return _dal.UpdateDistributionCommission(modelParam, lDelLevelId, lToLevelId, out strMsg);
        }

        /// <summary>
        /// 保存分销设置
        /// </summary>
        /// <returns></returns>
        public bool SaveDistributionCommission(BraveRel.Model.DistributionCommission moCommission, List<Model.DistributionLevel> listLevel, List<Model.DistributionUpgrade> upgradeList)
        {
            // Commission settings, levels and upgrade rules are handed to the DAL together in a
            // single call.
            return _dal.SaveDistributionCommission(moCommission,listLevel,upgradeList);
        }

        /// <summary>
        /// 保存分销设置开关
        /// </summary>
        /// <param name="modelParam"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public bool SaveCommissionSwitch(BraveRel.Model.DistributionCommission modelParam, out string strMsg)
        {
            return _dal.SaveCommissionSwitch(modelParam, out strMsg);
        }

        /// <summary>
        /// 商品分销收益
        /// </summary>
        /// <param name="strProductId"></param>
        /// <param name="gQuarazoDataId"></param>
        /// <param name="gCustomerId"></param>
        /// <returns></returns>
        public IList<Model.DistributionCommission> GetDistributionProductIncome(string strProductId, Guid gQuarazoDataId, Guid gCustomerId)
        {
            // Returns null, not an empty list, for a blank product id, an empty Guid, or a result
            // with no rows, so callers must check for null.
            if (string.IsNullOrEmpty(strProductId) || gQuarazoDataId == Guid.Empty || gCustomerId == Guid.Empty)
            {
                return null;
            }
            DataTable _dtResult = _dal.GetDistributionProductIncome(strProductId, gQuarazoDataId, gCustomerId);
            if (_dtResult != null && _dtResult.Rows.Count > 0)
            {
                return Comm.DataTableHelper.DataTableToList<BraveRel.Model.DistributionCommission>(_dtResult);
            }
            return null;
        }
        #region 佣金设置关联等级
        /// <summary>
        /// 当前等级是否启用分销
        /// </summary>
        /// <returns></returns>
        public bool GetCommissionLevelIsUse(long LevelId)
        {
            return _dal.GetCommissionLevelIsUse(LevelId);
        }

        /// <summary>
        /// 保存分销等级信息（供应商后台-分销等级）
        /// </summary>
        /// <returns></returns>
        public bool SaveWithMid(Model.LevelData modelLevelData, bool isUpdate, Guid manufacturersId = new Guid(), string userAccount = "")
        {
            levelBll = new LevelDataBll(_dbName);
            return levelBll.SaveWithMid(modelLevelData, isUpdate, manufacturersId, userAccount);

        }
        #endregion

        #region 检测当前供应商有没有分账权限

        /// <summary>
        /// 判断供应商是否开通了订单分账
        /// 供应商身份=》多次失败=》关闭订单分账
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public bool CheckProfitshare(System.Guid manuId, System.Guid affidataId)
        {
            WXPayBll _wxpaybll = new WXPayBll(_dbName);
            // A failed query does not throw here: its message is passed to ExceptionHandler, and
            // false is returned.
            ReturnData rData = _wxpaybll.WxProfitsharingQueryOrderRatio(manuId, affidataId);
            if (!rData.Result)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(rData.Message);
            }

            return rData.Result;
        }

        #endregion

    }
}
