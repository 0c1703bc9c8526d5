/*
 * Provides data access for second-page activity records on top of the inherited base class's
 * Delete, Update, DeleteByWhere and paging helpers. DeleteWithSeries removes an activity together
 * with its floors, floor details and their draft copies inside one transaction. SetStart and
 * SetClose write a state value through Update, and the paging query reads from a view. Errors go
 * to ExceptionHandler and are reported to callers through the return value instead of being
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class SecondPageActivityDal : SecondPageActivity
    {
        /// <summary>
        /// Holds the key given to the constructor, or an empty string for the parameterless one, so
        /// that the floor DALs built in DeleteWithSeries use the same database key.
        /// </summary>
        private string _dbName;
        private SecondPageFloorDal floorDal;
        private SecondPageFloorDetailDal floorDetailDal;
        private SecondPageFloorDraftDal floorDraftDal;
        private SecondPageFloorDetailDraftDal floorDetailDraftDal;

        public SecondPageActivityDal() : base() { _dbName = ""; }
        public SecondPageActivityDal(string dbKey) : base(dbKey) { _dbName = dbKey; }

        public bool DeleteWithSeries(long activityId, List<Model.SecondPageFloor> floorList, List<Model.SecondPageFloorDraft> floorDraftList)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlt = conn.BeginTransaction())
                {
                    try
                    {

                        // The four floor DALs are created on each call and kept in fields, and
                        // every delete below is passed sqlt, so all the deletes commit or roll
                        // back together.
                        floorDal = new SecondPageFloorDal(this._dbName);
                        floorDetailDal = new SecondPageFloorDetailDal(this._dbName);
                        floorDraftDal = new SecondPageFloorDraftDal(this._dbName);
                        floorDetailDraftDal = new SecondPageFloorDetailDraftDal(this._dbName);

                        //删除活动表
                        this.Delete(activityId, sqlt);
                        //删除相应的楼层表
                        floorDal.DeleteByWhere(string.Format(" ActivityId='{0}' ", activityId), sqlt);
                        //删除相应的楼层明细表
                        if (floorList != null && floorList.Count > 0)
                        {
                            // For example, floors with Id 3 and 8 give "3,8", so the filter
                            // becomes " FloorId in (3,8)". The null-and-count check above keeps an
                            // empty "in ()" list from being built.
                            var floorIds = string.Join(",", floorList.Select(x => x.Id).ToList());
                            floorDetailDal.DeleteByWhere(string.Format(" FloorId in ({0})", floorIds), sqlt);
                        }

                        //删除相应的草稿楼层表
                        floorDraftDal.DeleteByWhere(string.Format(" ActivityId='{0}' ", activityId), sqlt);
                        //删除相应的草稿楼层明细表
                        if (floorDraftList != null && floorDraftList.Count > 0)
                        {
                            var floorDraftIds = string.Join(",", floorDraftList.Select(x => x.Id).ToList());
                            floorDetailDraftDal.DeleteByWhere(string.Format(" FloorId in ({0})", floorDraftIds), sqlt);
                        }

                        // result becomes true only after Commit succeeds. An exception from any
                        // step is handled and rolled back, and the method returns false.
                        sqlt.Commit();
                        result = true;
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

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="activityId"></param>
        /// <returns></returns>
        public bool SetStart(long activityId)
        {
            // Writes State 1 for the given ID and returns whatever Update reports.
            return this.Update(string.Format("State='{0}'", 1), string.Format("ID={0}", activityId));
        }

        /// <summary>
        /// 暂停
        /// </summary>
        /// <param name="activityId"></param>
        /// <returns></returns>
        public bool SetClose(long activityId)
        {
            // Writes State 2, the paused state named in the summary.
            return this.Update(string.Format("State='{0}'", 2), string.Format("ID={0}", activityId));
        }


        /// <summary>
        /// 二级页面（资讯、活动）信息
        /// </summary>
        /// <param name="strWhere">strWhere="ID='1'"</param>
        /// <param name="orderBy">orderBy="orderindex desc"</param>
        /// <param name="pageSize">pageSize=15</param>
        /// <param name="pageIndex">pageIndex=1</param>
        /// <param name="Counts">Counts输出总条数</param>
        /// <returns></returns>
        public DataTable GetSecondPageActivityInfoPage(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Pages over View_SecondPageActivity selecting every column, and Counts receives
                // the total row count from GetListByPager.
                return GetListByPager("View_SecondPageActivity", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // On failure Counts is set to 0 and null is returned, so callers must check the
                // table for null before using it.
                Counts = 0;
                return null;
            }
        }
    }
}
