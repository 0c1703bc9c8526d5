/*
 * Business layer for promotion schemes. Generic paged queries come from the PromotionMainData
 * base, while cascaded delete, cascaded update and counting go to a PromotionMainDataDal.
 * GetActivityPromotionList reads one page of promotions through the base GetModelList. It then
 * fills display-only fields on each item (image URL, state label, formatted dates) before
 * returning the list.
 */
using System;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;


namespace BraveRel.BLL
{
    /// <summary>
    ///PromotionMainDataBll
    /// </summary>
    public class PromotionMainDataBll : PromotionMainData
    {
        /// <summary>
        /// Data-access object for the cascaded delete, cascaded update and count calls; each
        /// constructor creates it, and when a dbkey is given it receives the same key as the base.
        /// </summary>
        PromotionMainDataDal promotionMainDal;
        public PromotionMainDataBll()
        {
            this.promotionMainDal = new PromotionMainDataDal();
        }

        /// <summary>
        /// dbkey goes to both the base model and the DAL, so list queries and DAL calls run against
        /// the same database key.
        /// </summary>
        public PromotionMainDataBll(string dbkey)
            : base(dbkey)
        {
            this.promotionMainDal = new PromotionMainDataDal(dbkey);
        }


        /// <summary>
        /// 删除促销方案主档及促销资料
        ///</summary>
        ///<param name="id">促销方案主档MID</param>
        /// <returns></returns>
        public bool DeleteWithSeries(Guid id)
        {
            // Delegates directly; the returned bool is whatever the DAL reports for removing the
            // scheme and its promotion data.
            return promotionMainDal.DeleteWithSeries(id);
        }

        /// <summary>
        ///UpdateWithPromotion
        ///</summary>
        /// <param name="item">更新的促销方案</param>
        /// <returns></returns>
        public bool UpdateWithPromotion(BraveRel.Model.PromotionMainData item)
        {
            return promotionMainDal.UpdateWithPromotion(item);
        }

        /// <summary>
        /// 获取促销主档总数
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <returns></returns>
        public int GetPromotionMainCount(string strWhere)
        {
            return promotionMainDal.GetPromotionMainCount(strWhere);
        }

        /// <summary>
        /// 获取促销活动列表
        /// </summary>
        /// <param name="mid">制造商ID</param>
        /// <param name="affidataId">二级经销商ID</param>
        /// <param name="pageIndex">分页页码</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="counts">总的数量</param>
        /// <returns>返回促销列表</returns>
        public List<BraveRel.Model.PromotionMainData> GetActivityPromotionList(Guid mid, Guid affidataId, int pageIndex, int pageSize, out int counts)
        {          
            // The filter puts affidataId, not mid, into ManufacturersId and keeps states 1 through
            // 3, so rows with State 4 are not part of this result.
            var where = "1=1";
            where += string.Format(" AND [ManufacturersId]='{0}'", affidataId);
            where += string.Format(" AND State between 1 and 3 ");
            // Lower State values sort first, then newest CreateTime within each state, e.g. every
            // state 1 row comes before any state 2 row.
            var orderby = $"State, [CreateTime] DESC";
            counts = 0;
             
            // counts is overwritten through this out parameter with the total number of matching
            // rows across all pages, not the size of the returned page.
            var result = GetModelList(where, orderby, pageSize, pageIndex, out counts);

            foreach (var item in result)
            {
                //处理图片路径
                if (string.IsNullOrEmpty(item.TitleImg))
                {
                    // Items without a title image get one shared placeholder image path.
                    item.TitleImg = "/Content/images/adimg.png";
                }
                else
                {
                    // Otherwise the stored file name is nested under mid, affidataId, the
                    // PromotionManage attachment category name and the promotion Id, e.g.
                    // /Upload/{mid}/{affidataId}/PromotionManage/{Id}/banner.jpg.
                    item.TitleImg = $"/Upload/{mid}/{affidataId}/{AttachmentCategory.PromotionManage}/{item.Id}/{item.TitleImg}";
                }
                //活动状态

                var state = string.Empty;
                // Maps State to a display label: 1 in progress, 2 not started, 3 and 4 ended; any
                // other value leaves the label as an empty string.
                switch (item.State)
                {
                    case 1: state = "进行中"; break;
                    case 2: state = "未开始"; break;
                    case 3: state = "已结束"; break;
                    case 4: state = "已结束"; break;
                }

                item.StateName = state;
                // Both dates use the LongDatePoint pattern; ActivityTimeStr joins the same two
                // formatted strings with "~" to give one range text.
                item.BeginTimeStr = Comm.Transform.TimeToString(item.BeginTime, TimeTransCategory.LongDatePoint);
                item.EndTimeStr = Comm.Transform.TimeToString(item.EndTime, TimeTransCategory.LongDatePoint);
                item.ActivityTimeStr = $"{ Comm.Transform.TimeToString(item.BeginTime, TimeTransCategory.LongDatePoint)}~{ Comm.Transform.TimeToString(item.EndTime, TimeTransCategory.LongDatePoint)}";
            }
            return result;

        }
    }
}
