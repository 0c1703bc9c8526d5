/*
 * Agency-side promotion lookups. Each method builds a ProductDataBll or PromotionDataBll on the
 * stored database name per call and passes the work to it. Only GetOrderPromotion adds logic of
 * its own, pairing an order's full-reduction rules with the promotion of the first rule.
 */
using System;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 经销商活动业务处理类
    /// </summary>
    public class PromotionAgencyBll
    {
        private string _dbName;
        ProductDataBll productBll;
        PromotionDataBll promotionBll;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PromotionAgencyBll()
        {
            _dbName = "";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PromotionAgencyBll(string dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// 获取订单的活动信息（该订单如果参与了满减活动，则返回第一个满减的活动信息，经销商通过活动id获取经销商的活动）
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="orderId"></param>
        public Tuple<bool, Model.PromotionData, IList<Model.PromotionRuleData>> GetOrderPromotion(Guid affidataId, Guid customerId, long orderId)
        {
            promotionBll = new PromotionDataBll(_dbName);
            //返回标记该订单是否参加满减活动
            bool isPromotionSale = false;
            // Stays null unless at least one rule comes back.
            Model.PromotionData model = null;

            //先选适合该订单的满减活动
            IList<Model.PromotionRuleData> list = promotionBll.GetOrderPromotionList(customerId, affidataId, true, out isPromotionSale, orderId);

            //如果有满减活动则得到第一个满减活动的编号
            if (list != null && list.Count > 0)
            {
                // Only the first rule's PromotionId is used to load the promotion; any further
                // rules are returned in the list but not looked up.
                model = promotionBll.GetModel(list[0].PromotionId);
            }
            // The flag comes from GetOrderPromotionList's out parameter, and the list is returned
            // as received, which may be null.
            return Tuple.Create(isPromotionSale, model, list);
        }

        /// <summary>
        /// 商品相关的累计满赠和多次满赠的活动，商品界面多少囤(订单加入时调用)
        /// </summary>
        /// <param name="affidataId">网站编号</param>
        /// <param name="customerId">会员编号</param>
        /// <param name="productIds">商品编号，多个用,分隔，例如388,424</param>
        /// <param name="isRepeated">需要判断的是否为重复促销</param>
        public IList<Model.ProductData> GetProductPromotionList(Guid affidataId, Guid customerId, string productIds, bool isRepeated = false)
        {
            productBll = new ProductDataBll(_dbName);
            // The values 1, 1, the Repeated promotion type and a final false are fixed here; only
            // the site, customer, product ids and isRepeated come from the caller.
            return productBll.GetProductPromotionList(affidataId, customerId, 1, 1, (int)ProductPromotionType.Repeated, productIds, isRepeated, false);
        }

        /// <summary>
        /// 从订单详情 足不出户团活动判断标记
        /// </summary>
        /// <param name="orderItem">订单实体</param>
        /// <returns></returns>
        public Model.OrderData PromotionCalculation(Guid manufacturersId,Guid affidataId, Guid customerId, Model.OrderData orderItem)
        {
            promotionBll = new PromotionDataBll(_dbName);
            // The order object is handed over, and whatever PromotionDataBll returns comes back
            // unchanged.
            return promotionBll.PromotionCalculation(manufacturersId,affidataId, customerId, orderItem);
        }
    }
}
