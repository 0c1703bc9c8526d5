/*
 * Serves home-page figures and paged chart datasets as JSON strings through the IStatistics
 * interface of an ASMX web service. Every method follows the same path: create business-layer
 * objects for the given dbkey, resolve a data owner id from the user type through
 * GetQuarazoDataId, and, for user type 3 only, fetch a search fragment from CustomerDataBll that
 * narrows results to that user. The parsed ids, dates and paging values then go to HomePageBll,
 * VisitRecordsDal or ChartBll, and the result is serialized with Newtonsoft.Json. No state is
 * shared between calls, since each method builds its own business-layer instances.
 */
using System;
using System.Web;
using System.Web.Script.Serialization;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.WebService
{
    /// <summary>
    /// StatisticsService 的摘要说明
    /// </summary>
    [System.Web.Services.WebService(Namespace = "http://tempuri.org/")]
    [System.Web.Services.WebServiceBinding(ConformsTo = System.Web.Services.WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class StatisticsService : IStatistics
    {
        #region 统计信息接口
        /// <summary>
        /// Builds the home-page summary from two SQL condition strings assembled here, then
        /// overlays today's clock-in figures from the visit records before serializing the whole
        /// object.
        /// </summary>
        string IStatistics.GetHomeData(string dbkey, string parentId, string userId, int userType)
        {
            var customerBll = new CustomerDataBll(dbkey);
            var homeBll = new HomePageBll(dbkey);
            // The visit records are read through the data-access layer directly, not through a
            // business-layer class.
            var visitBll = new DAL.VisitRecordsDal(dbkey);

            var id = BraveRel.Comm.Transform.TransGuid(userId);
            // For user types 2 and 3 dataId is parentId, for 1 and 4 it is userId, and for any
            // other type it is Guid.Empty.
            var dataId = GetQuarazoDataId(userType, Transform.TransGuid(parentId), id);

            // "1=1" is the neutral default, so the conditions below still end in a valid predicate
            // after "AND {2}" when no staff restriction applies.
            string searchOrder = "1=1", searchCustomer = "1=1";
            //员工只能查看自己名下的客户
            if (userType == 3)
            {
                // The false variant is inserted directly into the order condition.
                searchOrder = customerBll.GetQuarazoStaffSearchStr(id, false);
                // The true variant is used inside a subquery over [CustomerData], so it must be a
                // predicate on that table's columns.
                searchCustomer = customerBll.GetQuarazoStaffSearchStr(id, true);
            }

            // Keeps released orders of this owner whose OrderState is not 7. For dataId P and no
            // restriction, the condition becomes "[Release]=1 AND [ManufacturersId]='P' AND
            // [OrderState]!=7 AND 1=1".
            var orderCondition = string.Format("[Release]=1 AND [ManufacturersId]='{0}' AND [OrderState]!={1} AND {2}", dataId, 7, searchOrder);
            // Keeps released rows of this owner with State 1 whose CustomerId appears in the
            // customer subquery, which is narrowed by searchCustomer.
            var customerCondition = string.Format("[Release]=1 AND [ManufacturersId]='{0}' AND [State]={1} " +
                "AND [CustomerId] IN (SELECT [Id] FROM [CustomerData] WHERE {2})", dataId, 1, searchCustomer);

            // The two conditions are passed in this order, orders first and customers second.
            var homePage = homeBll.GetHomePageData(orderCondition, customerCondition);
            //今日拜访
            var result = visitBll.DayClockIn(Transform.TransGuid(parentId));
            // When the query returns null or no rows, DayClockIn and StaffCount keep whatever
            // GetHomePageData set.
            if (result != null && result.Rows.Count > 0)
            {
                // Only the first row is read. Both counts are stored as strings taken from the
                // ClockInCount and TotalCount columns.
                homePage.DayClockIn = result.Rows[0]["ClockInCount"].ToString();
                homePage.StaffCount = result.Rows[0]["TotalCount"].ToString();
            }
            // The object is serialized by Newtonsoft.Json rather than by the JavaScriptSerializer
            // namespace imported above.
            return Newtonsoft.Json.JsonConvert.SerializeObject(homePage);
        }
        #endregion

        #region 统计图接口
        /// <summary>
        /// 获取订单图表数据
        /// </summary>
        string IStatistics.GetOrderChartData(string dbkey, string parentId, string userId, int userType,
            string beginTime, string endTime, string levelId, string areaId, string customerId, string agencyId,
            int pageIndex, int pageSize, bool isOrderByDesc)
        {
            var customerBll = new CustomerDataBll(dbkey);
            var chartBll = new ChartBll(dbkey);

            var id = BraveRel.Comm.Transform.TransGuid(userId);
            // Every chart method resolves the owner id the same way as GetHomeData.
            var dataId = GetQuarazoDataId(userType, Transform.TransGuid(parentId), id);
            // Unlike GetHomeData, the chart methods default the search fragment to an empty string
            // instead of "1=1".
            string searchStr = string.Empty;
            //员工只能查看自己名下的客户
            if (userType == 3)
            {
                searchStr = customerBll.GetQuarazoStaffSearchStr(id, false);
            }

            // Both dates are converted with TimeHelper.SqlMinTime as the second argument, the
            // level and area ids are converted to Int64, and the customer and agency ids are
            // converted to Guid. isOrderByDesc and paging are forwarded, and paging is switched
            // on.
            return Newtonsoft.Json.JsonConvert.SerializeObject(chartBll.GetOrderChartData(searchStr,
                            Transform.TransDateTime(beginTime, TimeHelper.SqlMinTime),
                            Transform.TransDateTime(endTime, TimeHelper.SqlMinTime),
                            dataId, Transform.TransInt64(levelId), Transform.TransInt64(areaId),
                            Transform.TransGuid(customerId), Transform.TransGuid(agencyId),
                            isOrderByDesc, pageIndex, pageSize, isUsePage: true));
        }

        /// <summary>
        /// 获取客户拜访图表数据
        /// </summary>
        string IStatistics.GetCustomerChartData(string dbkey, string parentId, string userId, int userType,
            string beginTime, string endTime, string levelId, string areaId, string customerId, string agencyId,
            int pageIndex, int pageSize)
        {
            var customerBll = new CustomerDataBll(dbkey);
            var chartBll = new ChartBll(dbkey);

            var id = BraveRel.Comm.Transform.TransGuid(userId);
            var dataId = GetQuarazoDataId(userType, Transform.TransGuid(parentId), id);
            // This chart takes both fragments: searchStr for order-side filtering and
            // searchCustomer for customer-side filtering.
            string searchStr = string.Empty, searchCustomer = string.Empty;
            //员工只能查看自己名下的客户
            if (userType == 3)
            {
                searchStr = customerBll.GetQuarazoStaffSearchStr(id, false);
                searchCustomer = customerBll.GetQuarazoStaffSearchStr(id, true);
            }
            // Same conversions as the order chart, but without a sort flag.
            return Newtonsoft.Json.JsonConvert.SerializeObject(chartBll.GetCustomerChartData(searchStr, searchCustomer,
                Transform.TransDateTime(beginTime, TimeHelper.SqlMinTime),
                Transform.TransDateTime(endTime, TimeHelper.SqlMinTime),
                dataId, Transform.TransInt64(levelId), Transform.TransInt64(areaId),
                Transform.TransGuid(customerId), Transform.TransGuid(agencyId),
                pageIndex, pageSize, isUsePage: true));
        }

        /// <summary>
        /// 获取按区域统计订单图表数据
        /// </summary>
        string IStatistics.GetAreaChartData(string dbkey, string parentId, string userId, int userType,
            string beginTime, string endTime, string levelId, string areaId, string customerId, string agencyId,
            int pageIndex, int pageSize)
        {
            var customerBll = new CustomerDataBll(dbkey);
            var chartBll = new ChartBll(dbkey);

            // The agency id is converted before the owner is resolved. Only the order of the calls
            // differs from the other methods.
            var agncId = Transform.TransGuid(agencyId);
            var id = BraveRel.Comm.Transform.TransGuid(userId);
            var dataId = GetQuarazoDataId(userType, Transform.TransGuid(parentId), id);
            string searchStr = string.Empty;
            //员工只能查看自己名下的客户
            if (userType == 3)
            {
                searchStr = customerBll.GetQuarazoStaffSearchStr(id, false);
            }
            // The area chart takes no customer id. The agency Guid is passed as the only party
            // filter.
            return Newtonsoft.Json.JsonConvert.SerializeObject(chartBll.GetOrderAreaChartData(searchStr,
                Transform.TransDateTime(beginTime, TimeHelper.SqlMinTime),
                Transform.TransDateTime(endTime, TimeHelper.SqlMinTime),
                dataId, Transform.TransInt64(levelId), Transform.TransInt64(areaId),
                agncId, pageIndex, pageSize, isUsePage: true));
        }

        /// <summary>
        /// 获取产品统计图表数据
        /// </summary>
        string IStatistics.GetProductChartData(string dbkey, string parentId, string userId, int userType,
            string beginTime, string endTime, string levelId, string areaId, string categoryId, string customerId, string agencyId,
            int pageIndex, int pageSize)
        {
            var customerBll = new CustomerDataBll(dbkey);
            var chartBll = new ChartBll(dbkey);

            var agncId = Transform.TransGuid(agencyId);
            var id = BraveRel.Comm.Transform.TransGuid(userId);
            var dataId = GetQuarazoDataId(userType, Transform.TransGuid(parentId), id);
            string searchStr = string.Empty;
            //员工只能查看自己名下的客户
            if (userType == 3)
            {
                searchStr = customerBll.GetQuarazoStaffSearchStr(id, false);
            }
            // categoryId is forwarded as the raw string without conversion. No isUsePage argument
            // is given here, unlike the order, customer and area charts.
            return Newtonsoft.Json.JsonConvert.SerializeObject(chartBll.GetProductChartData(searchStr,
                Transform.TransDateTime(beginTime, TimeHelper.SqlMinTime),
                Transform.TransDateTime(endTime, TimeHelper.SqlMinTime),
                dataId, Transform.TransInt64(levelId), Transform.TransInt64(areaId), categoryId,
                Transform.TransGuid(customerId), agncId, pageIndex, pageSize));
        }

        /// <summary>
        /// 获取产品分类统计图表数据
        /// </summary>
        string IStatistics.GetCategoryChartData(string dbkey, string parentId, string userId, int userType,
            string beginTime, string endTime, string levelId, string areaId, string categoryId, string customerId, string agencyId,
            int pageIndex, int pageSize)
        {
            var customerBll = new CustomerDataBll(dbkey);
            var chartBll = new ChartBll(dbkey);

            var agncId = Transform.TransGuid(agencyId);
            var id = BraveRel.Comm.Transform.TransGuid(userId);
            var dataId = GetQuarazoDataId(userType, Transform.TransGuid(parentId), id);
            string searchStr = string.Empty;
            //员工只能查看自己名下的客户
            if (userType == 3)
            {
                searchStr = customerBll.GetQuarazoStaffSearchStr(id, false);
            }
            // The trailing true is passed positionally, where the other charts name it isUsePage.
            return Newtonsoft.Json.JsonConvert.SerializeObject(chartBll.GetProductCategoryChartData(searchStr,
                Transform.TransDateTime(beginTime, TimeHelper.SqlMinTime),
                Transform.TransDateTime(endTime, TimeHelper.SqlMinTime),
                dataId, Transform.TransInt64(levelId), Transform.TransInt64(areaId), categoryId,
                Transform.TransGuid(customerId), agncId, pageIndex, pageSize, true));
        }

        /// <summary>
        /// 获取按员工统计订单图表数据
        /// </summary>
        string IStatistics.GetStaffChartData(string dbkey, string parentId, string userId, int userType,
            string beginTime, string endTime, string areaId, string staffIds,
            int pageIndex, int pageSize)
        {
            var customerBll = new CustomerDataBll(dbkey);
            var chartBll = new ChartBll(dbkey);

            var id = BraveRel.Comm.Transform.TransGuid(userId);
            var dataId = GetQuarazoDataId(userType, Transform.TransGuid(parentId), id);
            string searchStr = string.Empty;
            //员工只能查看自己名下的客户
            if (userType == 3)
            {
                searchStr = customerBll.GetQuarazoStaffSearchStr(id, false);
            }
            // The staff chart takes no level, customer or agency filters. staffIds goes through
            // unparsed, and areaId is the only converted id.
            return Newtonsoft.Json.JsonConvert.SerializeObject(chartBll.GetOrderStaffChartData(searchStr,
                Transform.TransDateTime(beginTime, TimeHelper.SqlMinTime),
                Transform.TransDateTime(endTime, TimeHelper.SqlMinTime),
                dataId, Transform.TransInt64(areaId), staffIds,
                pageIndex, pageSize, isUsePage: true));
        }
        #endregion

        /// <summary>
        /// Maps the caller's type to the owner id used as [ManufacturersId] and in the chart
        /// queries. For example, with userType 3, parentId P and userId U, it returns P.
        /// </summary>
        private Guid GetQuarazoDataId(int userType, Guid parentId, Guid userId)
        {
            Guid dataId = Guid.Empty;
            switch (userType)
            {
                // Types 1 and 4 use the caller's own id as the owner.
                case 1: //商家管理员
                case 4:  //商家员工
                    dataId = userId;
                    break;
                // Types 2 and 3 use the parent id as the owner. Type 3 is also the only type that
                // gets the staff search fragment in the callers.
                case 2: //代理商管理员
                case 3:
                    dataId = parentId;
                    break;
            }
            // Any type other than 1–4 falls through the switch, so Guid.Empty is returned.
            return dataId;
        }
    }
}
