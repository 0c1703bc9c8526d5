/*
 * Records a print or reprint of a shipping order as an EDLog entry and passes the matching
 * LogisticsData row, updated with carrier and tracking number, to the same DAL call. AddLog builds
 * the log from its arguments, fills three optional fields from the JSON properties passed in,
 * looks up the carrier record for the manufacturer, and hands both objects to EDLogDal.AddLog.
 * GetEdLogList pages through stored logs and maps the DataTable to EDLogModel objects.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using BraveRel.BLL;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 扩展类
    /// </summary>
    public class EDLogBll : EDLog
    {
        private EDLogDal edLogDal = new EDLogDal();

        private EDBalanceBll edBalanceBll = new EDBalanceBll();
        /// <summary>
        /// LogisticsData and KdLogisticsCompany are used here only through their GetModel lookups.
        /// </summary>
        private LogisticsData logisticsDataBll = new LogisticsData();
        private KdLogisticsCompany kdLogisticsCompanyBll = new KdLogisticsCompany();
        private LogisticsCompanyDataBll logisticsCompanyDataBll = new LogisticsCompanyDataBll();
        /// <summary>
        /// 添加打印记录
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="mid">厂商ID</param>
        /// <param name="aid">客户ID</param>
        /// <param name="customerId">实际ID</param>
        /// <param name="LogisticsCompanyCode">物流公司</param>
        /// <param name="stockNo">客户编码</param>
        /// <param name="payType">运费支付方式</param>
        /// <param name="subCodes">内部单号</param>
        /// <param name="printType">操作类型（1为打印，2为重新获取单号）</param>
        /// <returns></returns>
        public bool AddLog(string orderId, string orderNo, Guid mid, Guid aid, Guid customerId, string LogisticsCompanyCode,
        string stockNo, List<JToken> jTokens, string printNo, int payType, string subCodes, int printType, long logisticsId)
        {
            // QuarazoDataId takes aid while CustomerId takes customerId. PrintTime is local server
            // time.
            var item = new BraveRel.Model.EDLog
            {
                Id = Guid.NewGuid(),
                CustomerId = customerId,
                ManufacturersId = mid,
                LogisticsCompany = LogisticsCompanyCode,
                OrderNo = orderNo,
                OrderId = orderId,
                PrintTime = DateTime.Now,
                StockNo = stockNo,
                OrderCode = printNo,
                PayType = payType,
                QuarazoDataId = aid,
                SubOrderCodes = subCodes,
                PrintType = printType
            };
            // Each token is read as a JSON property, and its name picks the field while its first
            // child gives the string value; for example, a property named LogisticCode with value
            // "ABC" sets item.LogisticCode to "ABC". Other names are ignored.
            foreach (var jToken in jTokens)
            {
                // A token that cannot be converted to a JProperty or whose value isn't readable as
                // a string throws, and the empty catch skips just that token so the log is still
                // built.
                try
                {
                    switch (jToken.ToObject<JProperty>().Name)
                    {
                        case "MarkDestination":
                            item.MarkDestination = jToken.First.Value<string>();
                            break;

                        case "KDNOrderCode":
                            item.KDNOrderCode = jToken.First.Value<string>();
                            break;

                        case "LogisticCode":
                            item.LogisticCode = jToken.First.Value<string>();
                            break;
                    }
                }
                catch
                {
                }
            }
            // Single quotes are doubled before the code is placed inside the quoted SQL filters
            // below, and a null code becomes an empty string.
            string safeCompanyCode = (LogisticsCompanyCode ?? "").Replace("'", "''");
            kdLogisticsCompanyBll.GetModel($"ManufacturersId='{mid}' AND QuarazoDataId='{aid}' AND CompanyCode='{safeCompanyCode}'  ");
            //exsit
            BraveRel.Model.LogisticsData logisticsData = logisticsDataBll.GetModel($" Id=" + logisticsId);
            // When no LogisticsData row matches logisticsId, null is passed on to the DAL
            // unchanged.
            if (logisticsData != null)
            {
                BraveRel.Model.LogisticsCompanyData logisticsCompany = logisticsCompanyDataBll.GetModel($"ManufacturersId='{mid}' AND Code='{safeCompanyCode}' AND Release=1  ");
                // A missing or unreleased carrier record sets LogisticsCompany to 0 rather than
                // failing. The tracking number copied is whatever LogisticCode the tokens
                // supplied, or its default if no token set it.
                logisticsData.LogisticsCompany = logisticsCompany == null ? 0 : logisticsCompany.Id;
                logisticsData.LogisticsNo = item.LogisticCode;
            }

            return edLogDal.AddLog(item, logisticsData);
        }

        /// <summary>
        /// 查询打印列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public IList<EDLogModel> GetEdLogList(string strWhere, int pageIndex, int pageSize, out int count)
        {
            // This method takes pageIndex before pageSize but passes pageSize first to the DAL,
            // and count is assigned by the DAL.
            return Comm.DataTableHelper.DataTableToList<EDLogModel>(edLogDal.GetEDLogList(strWhere, pageSize, pageIndex, out count));
        }
    }
}
