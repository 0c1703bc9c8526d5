/*
 * Declares a public statistics contract, and every member returns a string. Each chart member
 * takes dbkey, parentId, userId and userType, then beginTime and endTime, then filter strings, and
 * ends with pageIndex before pageSize. That final order is the reverse of most paged members
 * elsewhere, yet swapping the two compiles.
 */
namespace BraveRel.WebService
{
    public interface IStatistics
    {
        string GetHomeData(string dbkey, string parentId, string userId, int userType);

        /// <summary>
        /// Adds a final bool isOrderByDesc that the other chart members do not take.
        /// </summary>
        string GetOrderChartData(string dbkey, string parentId, string userId, int userType, string beginTime, string endTime, string levelId, string areaId, string customerId,string agencyId, int pageIndex, int pageSize,bool isOrderByDesc);

        string GetCustomerChartData(string dbkey, string parentId, string userId, int userType, string beginTime, string endTime, string levelId, string areaId, string customerId, string agencyId, int pageIndex, int pageSize);

        string GetAreaChartData(string dbkey, string parentId, string userId, int userType, string beginTime, string endTime, string levelId, string areaId, string customerId, string agencyId, int pageIndex, int pageSize);

        /// <summary>
        /// GetProductChartData and GetCategoryChartData add categoryId after areaId.
        /// </summary>
        string GetProductChartData(string dbkey, string parentId, string userId, int userType, string beginTime, string endTime, string levelId, string areaId, string categoryId, string customerId, string agencyId, int pageIndex, int pageSize);

        string GetCategoryChartData(string dbkey, string parentId, string userId, int userType, string beginTime, string endTime, string levelId, string areaId, string categoryId, string customerId, string agencyId, int pageIndex, int pageSize);

        /// <summary>
        /// Omits levelId and customerId, so it takes the fewest filters of the chart members.
        /// </summary>
        string GetStaffChartData(string dbkey, string parentId, string userId, int userType, string beginTime, string endTime, string areaId, string agencyId, int pageIndex, int pageSize);
    }
}
