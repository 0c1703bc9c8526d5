/*
 * Records a finished customer visit and reads visit conclusions back. AddConclusion turns one
 * conclusion into three objects: the conclusion itself, a new released visit plan set for the
 * conclusion's NextVisitTime with its reminder settings, and an unvisited record whose PlanId and
 * PlanTime point at that plan. All three go to the data layer in one call. QueryConclusion builds
 * a filter from the manufacturer, the QuarazoDataId and the optional ids, then maps the returned
 * table to view models. Both methods build a fresh data access object from the inherited _dbName
 * before using the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// Inherits from VisitConclusion, which supplies the _dbName that both methods pass to the data
    /// layer.
    /// </summary>
    public class VisitConclusionBll : VisitConclusion
    {
        /// <summary>
        /// Created on each call, using the _dbName held by the base class.
        /// </summary>
        private VisitConclusionDal visitConclusionDal;


        public VisitConclusionBll()
        {
        }

        /// <summary>
        /// dbName goes to the base constructor, so data access objects built later use that
        /// database.
        /// </summary>
        public VisitConclusionBll(string dbName)
            : base(dbName)
        {
        }


        /// <summary>
        /// 拜访已经总结-添加拜访记录
        /// </summary>
        /// <returns></returns>
        public bool AddConclusion(BraveRel.Model.VisitConclusion item)
        {
            // Plan and record are stamped with the current time. A RemindTime of DateTime.MinValue
            // is stored as TimeHelper.SqlMinTime instead, and the unset update, signback and visit
            // times use the same value.
            visitConclusionDal = new VisitConclusionDal(_dbName);

            //修改 拜访计划表
            BraveRel.Model.VisitPlan plan = new BraveRel.Model.VisitPlan()
            {
                Id = Comm.GetRandomId.CreateModelId(),
                Creater = item.Creater,
                CreateTime = DateTime.Now,
                CustomerId = item.CustomerId,
                IntervalUnit = item.IntervalUnit,
                IsRemind = item.IsRemind,
                IsVisit = 0,
                ManufacturersId = item.ManufacturersId,
                PlanContent = "",
                RemindInterval = item.RemindInterval,
                Release = true,
                VisitCustomerId = item.VisitCustomerId,
                VisitTime = item.NextVisitTime,
                LastRemindTime = DateTime.Now,
                RemindTime = ((item.RemindTime == DateTime.MinValue) ? TimeHelper.SqlMinTime : item.RemindTime),
                UpdateTime = TimeHelper.SqlMinTime,
                Modifier = Guid.Empty,
                QuarazoDataId = item.QuarazoDataId,

            };

            //添加拜访记录表
            BraveRel.Model.VisitRecords record = new BraveRel.Model.VisitRecords()
            {
                Id = Guid.NewGuid(),
                ManufacturersId = item.ManufacturersId,
                CustomerId = item.CustomerId,
                Creater = item.Creater,
                CreateTime = DateTime.Now,
                PlanId = plan.Id,
                Release = true,
                VisitCustomerId = item.VisitCustomerId,
                VisitState = 0,
                UpdateTime = TimeHelper.SqlMinTime,
                Modifier = Guid.Empty,
                SignbackTime = TimeHelper.SqlMinTime,
                VisitTime = TimeHelper.SqlMinTime,
                QuarazoDataId = item.QuarazoDataId,
                PlanTime = plan.VisitTime,
            };

            // The conclusion, plan and record are all handed to a single data layer call.
            return visitConclusionDal.AddConclusion(item, plan, record);
        }

        /// <summary>
        /// 拜访已总结-查询
        /// </summary>
        /// <returns></returns>
        public IList<VisitConclusionModel> QueryConclusion(QueryConclusionDto dto)
        {
            visitConclusionDal = new VisitConclusionDal(_dbName);

            // Results are always limited to released rows of this manufacturer and affiliate. A
            // Guid.Empty id or recordId adds no filter.
            string where = " and Release = 1";
            where += string.Format(" and ManufacturersId = '{0}'", dto.param.ManufacturersId);
            where += string.Format(" and QuarazoDataId = '{0}'", dto.param.QuarazoDataId);
            if (dto.id != Guid.Empty)
                where += string.Format(" and Id = '{0}'", dto.id);
            if (dto.recordId != Guid.Empty)
                where += string.Format(" and VisitRecordId = '{0}'", dto.recordId);
            
            DataTable dt = visitConclusionDal.QueryConclusion(where);
            // The table is mapped by the shared DataTableHelper rather than by a hand-written
            // per-column conversion.
            return DataTableHelper.DataTableToList<VisitConclusionModel>(dt);
        }

    }
}
