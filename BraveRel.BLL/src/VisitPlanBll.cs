/*
 * Business logic for visit plans and their reminders. AddPlan pairs each incoming plan with a new
 * VisitRecords row and passes both lists to VisitPlanDal together. QueryPlan builds a WHERE
 * fragment for released plans and maps the rows to VisitPlanModel. PlanRemind selects due plans,
 * resolves a phone number for each, saves the new LastRemindTime values and then sends one SMS
 * batch. Every method builds its own DAL or BLL objects from _dbName, so nothing carries over
 * between calls.
 */
using System;
using BraveRel.DAL;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 拜访计划
    /// </summary>
    public class VisitPlanBll : VisitPlan
    {
        /// <summary>
        /// These fields are assigned inside the methods that use them, not in the constructors, and
        /// hold nothing that a later call relies on.
        /// </summary>
        private VisitPlanDal visitPlanDal;
        private StaffDataBll staffDataBll;
        private CustomerDataBll customerBll;
        private SMSBll smsbll;
        private BaseDal baseDal;
        public VisitPlanBll() { }

        public VisitPlanBll(string dbName) : base(dbName) { }
        /// <summary>
        /// 添加计划
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public bool AddPlan(List<Model.VisitPlan> itemList)
        {
            visitPlanDal = new VisitPlanDal(_dbName);
            List<Model.VisitRecords> visitRecordsList = new List<Model.VisitRecords>();
            // An empty itemList still reaches the DAL, with two empty lists; the result is
            // whatever VisitPlanDal.AddPlan returns.
            foreach (var item in itemList)
            {
                // Each record links to its plan through PlanId = item.Id, so plan ids must already
                // be set; VisitState starts at 0, the update, sign-back and visit times start at
                // TimeHelper.SqlMinTime, and PlanTime copies the plan's VisitTime.
                visitRecordsList.Add(new Model.VisitRecords()
                {
                    Id = Guid.NewGuid(),
                    ManufacturersId = item.ManufacturersId,
                    CustomerId = item.CustomerId,
                    Creater = item.Creater,
                    CreateTime = DateTime.Now,
                    PlanId = item.Id,
                    Release = true,
                    VisitCustomerId = item.VisitCustomerId,
                    VisitState = 0,
                    UpdateTime = TimeHelper.SqlMinTime,
                    Modifier = Guid.Empty,
                    SignbackTime = TimeHelper.SqlMinTime,
                    VisitTime = TimeHelper.SqlMinTime,
                    QuarazoDataId = item.QuarazoDataId,
                    PlanTime=item.VisitTime
                });
            }
            return visitPlanDal.AddPlan(itemList,visitRecordsList);
        }
        /// <summary>
        /// 查询计划
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public IList<VisitPlanModel> QueryPlan(QueryPlanDto dto)
        {

            visitPlanDal = new VisitPlanDal(_dbName);
            // Release = 1 and the manufacturer, QuarazoDataId and customer filters are always
            // added; only visitTime and id are optional.
            string strWhere = " and Release = 1";
            strWhere += string.Format(" and ManufacturersId = '{0}'",dto.param.ManufacturersId);
            strWhere += string.Format(" and QuarazoDataId = '{0}'", dto.param.QuarazoDataId);
            strWhere += string.Format(" and CustomerId = '{0}'", dto.param.CustomerId);
            if (!dto.visitTime.IsNullOrEmpty())
            {
                // SQL Server CONVERT style 23 renders VisitTime as yyyy-mm-dd, so dto.visitTime
                // matches only when its ToString() has exactly that form; single quotes are
                // doubled before it is inlined.
                strWhere += " and CONVERT(varchar(100), VisitTime, 23)='" + dto.visitTime.ToString().Replace("'", "''") + "' ";
            }
            // An id of 0 or less leaves out the Id filter and returns every matching plan.
            if (dto.id>0)
            {
                 strWhere+=string.Format(" and Id = {0} ", dto.id);
            }
            return DataTableHelper.DataTableToList<VisitPlanModel>(visitPlanDal.QueryPlan(strWhere));

        }

        /// <summary>
        /// 计划执行提醒
        /// </summary>
        public void PlanRemind(Guid mid)
        {
            // A probe query against VisitPlan runs first; any exception from it is rethrown to the
            // caller before any other object is created.
            try
            {
                var dbsubNews = new BaseDal(_dbName);
                dbsubNews.GetSingle("select top 1 Id from VisitPlan");
            }
            catch
            {
                throw;
            }

            visitPlanDal = new VisitPlanDal(_dbName);
            staffDataBll = new StaffDataBll(_dbName);
            customerBll = new CustomerDataBll(_dbName);
            // Account manager phones are read through a BaseDal on a fixed database name, not on
            // _dbName.
            baseDal = new BaseDal("WelleLixDB_Sys");
            List<Model.VisitPlan> visitPlanList = new List<Model.VisitPlan>();
            List<PlanRemind> planReminds = new List<PlanRemind>();
            // Due plans are not yet visited, have reminders on, were last reminded before their
            // visit time, and have a RemindTime that has been reached.
            var table = visitPlanDal.QueryPlan(" AND IsVisit=0 AND IsRemind=1 AND LastRemindTime<VisitTime AND RemindTime<=GetDate()");
            if (table.Rows.Count > 0)
            {
                var planLst = DataTableHelper.DataTableToList<VisitPlanModel>(table);
                var cids = planLst.Select(c => c.CustomerId).Distinct().ToList();
                // Builds an IN list such as ('a','b') from the distinct CustomerId values; the
                // same list serves both the staff and the customer lookup, because a plan's
                // CustomerId may be either. The table has at least one row here, so the list is
                // never empty.
                string csw = "(";
                foreach (var id in cids)
                {
                    csw += string.Format("'{0}',",id);
                }
                csw = csw.TrimEnd(',') + ")"; 
                var staffLst = staffDataBll.GetModelList(" Id in " + csw);
                var customerLst = customerBll.GetModelList(" Id in " + csw);
                foreach (var planItem in planLst)
                {
                    string phone = "";
                    // Phone order: staff phone first. If none and CustomerId equals QuarazoDataId,
                    // the customer's linkman phone is used. If that customer is also missing and
                    // the id equals ManufacturersId, the phone of account manager mid is used. Any
                    // other plan is skipped.
                    var staff = staffLst.FirstOrDefault(c => c.Id == planItem.CustomerId);
                    if (staff == null)
                    {
                        if (planItem.CustomerId != planItem.QuarazoDataId)
                            continue;
                        var customer = customerLst.FirstOrDefault(c => c.Id == planItem.CustomerId);
                        if (customer == null)
                        {
                            if (planItem.CustomerId != planItem.ManufacturersId)
                                continue;
                            var objphone = baseDal.GetSingle(string.Format("select Phone from AccountManager where Id='{0}'", mid));
                            if (objphone == null)
                                continue;
                            phone = objphone.ToString();
                        }
                        else
                            phone = customer.LinkmanPhone;
                    }
                    else
                        phone = staff.Phone;
                    if (!phone.IsNullOrEmpty())
                    {
                        // With IntervalUnit 1, RemindInterval is compared directly as minutes; any
                        // other unit multiplies it by 60, e.g. RemindInterval 2 gives 120. A
                        // reminder is queued only once that many minutes have passed since
                        // LastRemindTime.
                        var minutes = planItem.IntervalUnit == 1 ? planItem.RemindInterval : planItem.RemindInterval * 60;
                        if ((DateTime.Now - planItem.LastRemindTime).TotalMinutes >= minutes)
                        {
                            // Only the in-memory item is stamped here, and UpdateList saves it;
                            // plans without a phone are never stamped, so they qualify again on
                            // the next run.
                            planItem.LastRemindTime = DateTime.Now;
                            visitPlanList.Add(planItem);
                            planReminds.Add(new PlanRemind() {
                                manufacturersId = planItem.ManufacturersId,
                                affidataId = planItem.QuarazoDataId,
                                name = planItem.CustomerName,
                                time = planItem.VisitTime.ToString("yyyy-MM-dd HH:mm"),
                                phone = phone
                            });
                        }
                    }
                }
                if(visitPlanList.Count > 0)
                {
                    // Plans are saved before any SMS is sent. If the update fails, no SMS goes
                    // out. If the SMS call fails, the new LastRemindTime stays saved and the
                    // failure is only logged.
                    bool result = visitPlanDal.UpdateList(visitPlanList);//更新最近拜访提醒时间
                    if (result)
                    {
                        smsbll = new SMSBll(_dbName);
                        var smsResult = smsbll.VisitPlanSMS(planReminds);//拜访短信提醒
                        if (!smsResult.Result)
                        {
                            ExceptionHandler.HandleException("拜访计划提醒短信发送失败，操作时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            return;
                        }
                    }
                    else
                        ExceptionHandler.HandleException("拜访计划提醒更新失败，操作时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
        }
        /// <summary>
        /// 删除拜访计划
        /// </summary>
        /// <returns></returns>
        public bool DeletePlan(long id)
        {
            // Returns the result of VisitPlanDal.DeletePlan for that id.
            return new VisitPlanDal(_dbName).DeletePlan(id);
        }
    }
}
