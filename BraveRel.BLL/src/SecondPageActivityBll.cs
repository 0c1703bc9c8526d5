/*
 * Business logic for pinned flash-sale activities, layered on the SecondPageActivity model with a
 * data-access object that shares its database key. Ending an activity loads it, requires the Start
 * state through IsAllowEnd, then writes the Over state together with the end and update times.
 * Other state changes, cascaded deletion with floors and drafts, and paged listing are passed
 * straight to the data-access layer.
 */
using System;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 置顶秒杀活动
    /// </summary>
    public class SecondPageActivityBll : SecondPageActivity
    {
        private string _dbName;
        private SecondPageActivityDal Dal;
      
        /// <summary>
        /// 置顶秒杀活动
        /// </summary>
        public SecondPageActivityBll()
        {
            _dbName = "";
            Dal = new SecondPageActivityDal();
       
        }
        
        public SecondPageActivityBll(string dbKey) : base(dbKey)
        {
            _dbName = dbKey;
            Dal = new SecondPageActivityDal(_dbName);
        }
        /// <summary>
        /// 置顶秒杀活动活动结束
        /// </summary>
        public bool ActivityEnd(long activityId)
        {
            var activity = GetModel(activityId);
            // A missing record or a non-positive Id means there is nothing to end.
            if (activity == null||activity.Id<=0)
                return false;

            // Only an activity in the Start state may be ended; every other state returns false.
            if (!IsAllowEnd(activity.State))
                return false;
            
            // EndTime and UpdateTime both take the same DateTime.Now value through the repeated
            // {1} placeholder.
            return Dal.Update(string.Format(" State={0},EndTime='{1}',UpdateTime='{1}'", (int)SeckillActivityState.Over, DateTime.Now)
                   , " Id=" +activityId);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool DeleteWithSeries(long activityId, List<Model.SecondPageFloor> floorList, List<Model.SecondPageFloorDraft> floorDraftList)
        {
            return Dal.DeleteWithSeries(activityId, floorList, floorDraftList);
        }

        /// <summary>
        /// 是否允许活动结束
        /// </summary>
        public bool IsAllowEnd(int couponState)
        {
            // ActivityEnd passes the activity's State here, and only SeckillActivityState.Start is
            // accepted.
            if (couponState == (int)SeckillActivityState.Start)
                return true;
            return false;
        }

        /// <summary>
        /// 设置为开始
        /// </summary>
        public bool SetStart(long activityId)
        {
            return Dal.SetStart(activityId);
        }

        /// <summary>
        /// 设置为关闭
        /// </summary>
        public bool SetClose(long activityId)
        {

            return Dal.SetClose(activityId);
        }

        /// <summary>
        /// 分页获取置顶秒杀活动列表
        /// </summary>
        public IList<Model.SecondPageActivity> GetSecondPageActivityInfoPage(string where, string orderby,
            int pageSize, int pageIndex, out int count)
        {
            // Preset to 0 because the try block may fail before the DAL assigns it.
            count = 0;
            IList<Model.SecondPageActivity> list = new List<Model.SecondPageActivity>();
            try
            {
                list = Comm.DataTableHelper.DataTableToList<Model.SecondPageActivity>(Dal.GetSecondPageActivityInfoPage(where, orderby, pageSize, pageIndex, out count));
            }
            catch (Exception ex)
            {
                // Any failure in the query or conversion is handed to ExceptionHandler, and an
                // empty list is returned instead of an exception.
                Comm.ExceptionHandler.HandleException(ex);
            }
            return list;
        }




    }

   
}
