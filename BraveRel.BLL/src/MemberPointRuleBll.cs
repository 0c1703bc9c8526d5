/*
 * Decides whether member-point thresholds apply to an agency customer for flash sales,
 * crowdfunding and product visibility, and whether the customer's points clear them. The
 * Guid-based IsSetting overloads load the customer through CustomerData and the manufacturer's
 * released rule through the inherited GetModel, then hand both to the level-and-rule overloads,
 * which do the actual check. A threshold is reported only for customers at level 2 or 3 whose
 * matching per-level flag is set on the rule. The Suffice methods compare TotalPoint strictly
 * above the threshold, and treat a zero threshold or a null customer as passing.
 */
using System;
using LitJson;

using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类MemberPointRule 的摘要说明。
	/// </summary>
	public class MemberPointRuleBll:MemberPointRule
	{
        /// <summary>
        /// Kept so that helper objects created later, such as CustomerData, read from the same
        /// database as this instance; it is empty after the default constructor.
        /// </summary>
        private string _dbName;
        MemberPointRuleDal _dal;
        /// <summary>
        /// Created afresh on each Guid-based IsSetting call rather than in the constructors.
        /// </summary>
        CustomerData customerBll;
        public MemberPointRuleBll()
		{
            _dbName = "";
            this._dal = new MemberPointRuleDal();
		}

		public MemberPointRuleBll(string dbName):base(dbName)
		{
            _dbName = dbName;
            this._dal = new MemberPointRuleDal(dbName);
		}

        /// <summary>
        /// 检查限时抢购是否显示
        /// </summary>
        /// <param name="manuId">生产企业id</param>
        /// <param name="customerId">代理商对象id</param>
        /// <param name="threshold">限时抢购设置门槛</param>
        public bool IsShowFlashSale(Guid manuId, Guid quarazoId, Guid customerId,out int threshold)
        {
            // Delegates entirely to the data layer; threshold is whatever the data layer writes
            // out.
            return _dal.IsShowFlashSale(manuId, quarazoId, customerId,out threshold);
        }

        /// <summary>
        /// 检查限时抢购是否显示
        /// </summary>
        /// <param name="pointRuleItem">积分规则对象</param>
        /// <param name="customerItem">代理商对象</param>
        public bool IsShowFlashSale(Model.MemberPointRule pointRuleItem, Model.CustomerData customerItem, out int threshold)
        {
            // Set first so the out value is 0 on every path that does not reach the rule.
            threshold = 0;
            // If either object is null, or the customer's ManufacturersId equals its ParentId, no
            // restriction applies and control falls through to true.
            if (pointRuleItem != null && customerItem != null && customerItem.ManufacturersId != customerItem.ParentId)
            {
                threshold = pointRuleItem.FlashSaleThreshold;
                // Only levels 2 and 3 with their flag set are gated. For example, TotalPoint 100
                // against FlashSaleThreshold 100 returns false because the comparison is strict.
                // Other levels, or a cleared flag, fall through to true while threshold still
                // carries the rule's value.
                if (customerItem.LevelNum == 2 && pointRuleItem.FlashSaleAgencyTwo)
                {
                    return customerItem.TotalPoint > pointRuleItem.FlashSaleThreshold;
                }
                else if (customerItem.LevelNum == 3 && pointRuleItem.FlashSaleAgencyThree)
                {
                    return customerItem.TotalPoint > pointRuleItem.FlashSaleThreshold;
                }
            }
            // Reached for every case not gated above, so a missing rule or customer means the
            // flash sale shows.
            return true;
        }

        /// <summary>
        /// 检查是否设置了商品可见的积分门槛
        /// </summary>
        public bool IsSettingFlashSaleThreshold(Guid manuId, Guid affidataId, out int threshold)
        {
            threshold = 0;
            bool isSetting = false;
            // When affidataId equals manuId no lookup happens, and the result is false with
            // threshold 0.
            if (manuId != affidataId)
            {
                customerBll = new CustomerData(_dbName);
                Model.CustomerData customer = customerBll.GetModel(affidataId);
                if (customer != null)
                {
                    int levelNum = customer.LevelNum;
                    // Selects the manufacturer's released rule. A null rule from GetModel is
                    // handled by the overload that receives it.
                    string wheres = string.Format("ManufacturersId = '{0}' and Release = 1", manuId);
                    Model.MemberPointRule rule = GetModel(wheres);
                    isSetting = IsSettingFlashSaleThreshold(levelNum, rule, out threshold);
                }
            }
            return isSetting;
        }

        /// <summary>
        /// 检查是否设置了商品可见的积分门槛
        /// </summary>
        public bool IsSettingFlashSaleThreshold(int AgencyLevelNum, Model.MemberPointRule rule, out int threshold)
        {
            threshold = 0;
            bool isSetting = false;
            // Levels other than 2 and 3 never get a threshold.
            if (AgencyLevelNum == 2 || AgencyLevelNum == 3)
            {
                // A zero threshold counts as not set, even when the level flag is on.
                if (rule != null && rule.FlashSaleThreshold != 0)
                {
                    // Because && binds tighter than ||, this reads (level 2 and
                    // FlashSaleAgencyTwo) or (level 3 and FlashSaleAgencyThree). Example: level 3,
                    // threshold 500 and FlashSaleAgencyThree true give true with threshold 500.
                    if (AgencyLevelNum == 2 && rule.FlashSaleAgencyTwo || AgencyLevelNum == 3 && rule.FlashSaleAgencyThree)
                    {
                        isSetting = true;
                        threshold = rule.FlashSaleThreshold;
                    }
                }
            }
            return isSetting;
        }

        /// <summary>
        /// 检查众筹是否设置积分门槛
        /// </summary>
        public bool IsSettingCrowdfundingThreshold(Guid manuId, Guid affidataId, out int threshold)
        {
            threshold = 0;
            bool isSetting = false;
            // Same lookup as the flash-sale variant, but the rule is then checked against the
            // crowdfunding fields.
            if (manuId != affidataId)
            {
                customerBll = new CustomerData(_dbName);
                Model.CustomerData customer = customerBll.GetModel(affidataId);
                if (customer != null)
                {
                    int levelNum = customer.LevelNum;
                    string wheres = string.Format("ManufacturersId = '{0}' and Release = 1", manuId);
                    Model.MemberPointRule rule = GetModel(wheres);
                    isSetting = IsSettingCrowdfundingThreshold(levelNum, rule, out threshold);
                }
            }
            return isSetting;
        }

        /// <summary>
        /// 检查众筹是否设置积分门槛
        /// </summary>
        public bool IsSettingCrowdfundingThreshold(int AgencyLevelNum, Model.MemberPointRule rule, out int threshold)
        {
            threshold = 0;
            bool isSetting = false;
            if (AgencyLevelNum == 2 || AgencyLevelNum == 3)
            {
                // CrowdfundingThreshold 0 means not set, the same as in the flash-sale check.
                if (rule != null && rule.CrowdfundingThreshold != 0)
                {
                    if (AgencyLevelNum == 2 && rule.CrowdfundingTwo || AgencyLevelNum == 3 && rule.CrowdfundingThree)
                    {
                        isSetting = true;
                        threshold = rule.CrowdfundingThreshold;
                    }
                }
            }
            return isSetting;
        }

        /// <summary>
        /// 是否满足限时抢购积分门槛
        /// </summary>
        public bool IsSufficeFlashSaleThreshold(Model.CustomerData customer, int threshold)
        {
            // Defaults to true, so a null customer or a zero threshold never blocks.
            bool isSuffice = true;
            if (customer != null && threshold != 0)
            {
                // Strict comparison: points equal to the threshold do not suffice, so 200 points
                // against 200 gives false.
                isSuffice = customer.TotalPoint > threshold;
            }
            return isSuffice;
        }

        /// <summary>
        /// 检查是否满足商品可见积分门槛
        /// </summary>
        public bool IsSufficeProductThreshold(Model.CustomerData customer, int threshold)
        {
            // Same rule as IsSufficeFlashSaleThreshold, applied to the product-visibility
            // threshold.
            bool isSuffice = true;
            if (customer != null && threshold != 0)
            {
                isSuffice = customer.TotalPoint > threshold;
            }
            return isSuffice;
        }
    }
}
