/*
 * Answers service calls for shipment tracking and for customer, level and staff lists. Each list
 * method builds a SQL filter string piece by piece and passes it to a business-layer GetModelList.
 * User text in the filter goes through EscapeSql. The method then fills display fields such as
 * level name, address text or department name on each row, and returns the rows as JSON. Missing
 * inputs or no matches give an empty string. The tracking method loads a shipment and its carrier,
 * signs a JSON parameter with an MD5 digest, posts it through CreatePostHttpResponse, and wraps
 * the parsed reply in a ReturnData.
 */
using LitJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using System.Xml;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.WebService.RequestModel;
using CustomerData = BraveRel.Model.CustomerData;
using DepartmentData = BraveRel.Model.DepartmentData;
using LevelData = BraveRel.Model.LevelData;
using StaffData = BraveRel.Model.StaffData;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {
        /// <summary>
        /// 查询物流
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="logisticsId"></param>
        /// <returns></returns>
        public string GetLogisticsTrackJson(string dbkey, string logisticsId, string sysUserId)
        {
            // On success, ReturnObj carries the parsed tracking reply and Message carries a
            // comma-joined summary of the shipment.
            ReturnData result = new ReturnData();
            // Declared outside the try so the catch can log whatever carrier name was read before
            // a failure; it stays empty if the failure comes earlier.
            string logisticsCompanyName = string.Empty; //快递公司名
            try
            {
                // The Trim calls run on each argument before any test, so a null argument throws,
                // and the catch then returns an empty string. The literal text "undefined" is
                // rejected as a dbkey, just like a blank one.
                if (string.IsNullOrEmpty(dbkey.Trim())||(dbkey.Trim()=="undefined") ||  string.IsNullOrEmpty(logisticsId.Trim()) || string.IsNullOrEmpty(sysUserId.Trim()))
                {
                    return string.Empty;
                }
                // A missing shipment, or one whose LogisticsCompany is 0, skips the lookup and
                // falls through to the empty-string return.
                var logisticsModel = new BLL.LogisticsData(dbkey).GetModel(Transform.TransInt64(logisticsId));//物流模型
                if (logisticsModel != null && logisticsModel.LogisticsCompany != 0)
                {
                    var Com = "";//快递编码
                    var Phone = "";//手机号
                    // The carrier row is found through a filter on its Id, built from the
                    // shipment's LogisticsCompany value.
                    var _logisticsCompanyModel = new BLL.LogisticsCompanyData(dbkey).GetModel(string.Format(" Id='{0}'", logisticsModel.LogisticsCompany.ToString().Trim()));
                    logisticsCompanyName = _logisticsCompanyModel.Name; //快递公司名
                    if (_logisticsCompanyModel != null)
                    {
                        Com = _logisticsCompanyModel.Code;//Com根据数据表LogisticsCompanyData获得
                    }
                    // For the carrier code "shunfeng", or a carrier whose name contains the given
                    // text, the shipment's trimmed Remark is sent as the phone value. For every
                    // other carrier, phone stays empty.
                    if ((Com == "shunfeng") || (logisticsCompanyName.Contains("顺丰")))
                    {
                        Phone = logisticsModel.Remark.Trim();
                    }
                    string url = "http://poll.kuaidi100.com/poll/query.do";
                    Encoding charset = Encoding.GetEncoding("utf-8");
                    var Num = logisticsModel.LogisticsNo;
                    // The from and to fields are always empty. This exact string is both posted
                    // and hashed below, so any change to it changes the signature too.
                    string param = "{\"com\":\"" + Com + "\",\"num\":\"" + Num + "\",\"from\":\"" + "" + "\",\"to\":\"" + "" + "\",\"phone\":\"" + Phone + "\"}";//请求参数
                    string customer = "YOUR_KUAIDI100_CUSTOMER_ID";//生成key的供应商id
                    string key = "YOUR_KUAIDI100_KEY";//key
                    MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
                    // The signature input is param, then key, then customer, joined in that order
                    // and encoded as UTF-8.
                    byte[] t = Encoding.GetEncoding("UTF-8").GetBytes(param + key + customer);
                    byte[] md5Bytes = MD5.ComputeHash(t);
                    string sign = "";
                    // Each of the 16 digest bytes becomes two lowercase hex digits; a byte of 0x0A
                    // gives "0a". The result is a 32-character string.
                    for (int i = 0; i < md5Bytes.Length; i++)
                    {
                        sign += md5Bytes[i].ToString("x2");
                    }
                    // The hex string is upper-cased before sending, so "0a" becomes "0A".
                    string sign_ = sign.ToUpper();
                    // The three form fields are joined by CreatePostHttpResponse in the
                    // dictionary's enumeration order.
                    IDictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("param", param);
                    parameters.Add("customer", customer);
                    parameters.Add("sign", sign_);
                    string str;
                    // The response, its stream and the reader are disposed in reverse order once
                    // the whole body has been read into str.
                    using (HttpWebResponse response = CreatePostHttpResponse(url, parameters, charset))
                    using (Stream stream = response.GetResponseStream())
                    using (StreamReader streamReader = new StreamReader(stream))
                    {
                        str = streamReader.ReadToEnd();
                    }
                    // The reply body is parsed as ExpressStack<Data> and wrapped in a ResultItem
                    // before the whole ReturnData is serialized.
                    ExpressStack<Data> r = JsonConvert.DeserializeObject<ExpressStack<Data>>(str);
                    result.ReturnObj = new ResultItem<ExpressStack<Data>>(r);
                    // Joins ship time, carrier name and tracking number with commas, giving
                    // "time,name,number".
                    result.Message = (logisticsModel.ShipmentsTime + "," + logisticsCompanyName + "," + logisticsModel.LogisticsNo);
                    return JsonConvert.SerializeObject(result);
                }
                return string.Empty;

            }
            catch (Exception ex)
            {
                // Any failure is logged with the carrier name and the caller's user Guid, then
                // turned into an empty string. This covers failed lookups, network errors and bad
                // reply JSON.
                ExceptionHandler.HandleException("物流跟踪", logisticsCompanyName, Transform.TransGuid(sysUserId), "获取物流跟踪信息异常：" + ex.Message + ex.Source);
                return string.Empty;
            }
        }


        /// <summary>
        /// Accepts a server certificate only when the SSL policy check reports no errors at all.
        /// </summary>
        private bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Sends a form-encoded POST over HTTP 1.0 and returns the response, which the caller must
        /// dispose. This method also sets ServicePointManager.ServerCertificateValidationCallback
        /// on every call. That setting is global, so it applies to all later HTTPS requests in the
        /// AppDomain. HttpWebRequest.GetResponse throws WebException for error status codes, so
        /// callers see an exception rather than an error response.
        /// </summary>
        public HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters, Encoding charset)
        {
            HttpWebRequest request = null;
            //HTTPSQ请求  
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            request = WebRequest.Create(url) as HttpWebRequest;
            request.ProtocolVersion = HttpVersion.Version10;

            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.UserAgent = DefaultUserAgent;

            //如果需要POST数据  
            if (!(parameters == null || parameters.Count == 0))
            {
                StringBuilder buffer = new StringBuilder();
                int i = 0;
                // Pairs are written as key=value with & between them, and values are used as they
                // are. For example, param=x and customer=y become "param=x&customer=y".
                foreach (string key in parameters.Keys)
                {
                    if (i > 0)
                    {
                        buffer.AppendFormat("&{0}={1}", key, parameters[key]);
                    }
                    else
                    {
                        buffer.AppendFormat("{0}={1}", key, parameters[key]);
                    }
                    i++;
                }
                // The body is encoded with the caller's charset before being written to the
                // request stream.
                byte[] data = charset.GetBytes(buffer.ToString());
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            return request.GetResponse() as HttpWebResponse;
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside a quoted SQL literal; "a'b" becomes
        /// "a''b". A null value comes back as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 客户列表
        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="staffId"></param>
        /// <param name="IsManu"></param>
        /// <param name="seachName"></param>
        /// <returns></returns>
        string ICustomerOrder.GetCustomerList(string dbkey, string manufacturersId, string staffId, bool IsManu, string seachName, bool isContainDisLevel)
        {
            // Missing ids return early, so the same test inside the try below always passes.
            if (string.IsNullOrEmpty(manufacturersId) || string.IsNullOrEmpty(dbkey))
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            try
            {
                if (!string.IsNullOrEmpty(manufacturersId) && !string.IsNullOrEmpty(dbkey))
                {
                    // Finds the manufacturer's released level whose LevelCode is distribution. Its
                    // Id is used to leave distributor customers out of the list.
                    LevelData DisModel = new LevelDataBll(dbkey).GetModel(string.Format("ManufacturersId='{0}' AND LevelCode='distribution' AND Release=1 ", EscapeSql(manufacturersId)));
                    sb.Append(string.Format(" ParentId='{0}' and Release=1 ", EscapeSql(manufacturersId)));
                    // Distributor-level customers are left out only when isContainDisLevel is
                    // false and the manufacturer has such a level.
                    if (DisModel != null && !isContainDisLevel)
                    {
                        sb.Append(string.Format(" and LevelId <>'{0}' ", DisModel.Id));
                    }

                    if (!string.IsNullOrEmpty(seachName))
                    {
                        // The same escaped term is matched as a substring against customer name,
                        // contact name and contact phone.
                        sb.Append(string.Format(" and (CustomerName like '%{0}%' or LinkmanName like '%{1}%' or LinkmanPhone like '%{2}%') ", EscapeSql(seachName), EscapeSql(seachName), EscapeSql(seachName)));
                    }
                    //默认所有可查看下级客户
                    if (!string.IsNullOrEmpty(staffId))
                    {
                        // Guid.Parse throws for a staffId that is not a Guid, and the catch then
                        // returns an empty string. The visibility filter from
                        // GetQuarazoStaffSearchStr is wrapped in a subquery over CustomerData.
                        string afffFilter = new CustomerDataBll(dbkey).GetQuarazoStaffSearchStr(Guid.Parse(staffId), true);
                        sb.Append(string.Format(" and Id in(select Id from CustomerData where {0}) ", afffFilter));
                    }
                    int recount = 0;
                    // The page size is fixed at 100 and the page at 1, newest first, so at most
                    // 100 customers come back. The total count in recount is not used here.
                    List<CustomerData> customerList = new CustomerDataBll(dbkey).GetModelList(sb.ToString(), @" createTime desc", 100, 1, out recount);
                    if (customerList != null && customerList.Count > 0)
                    {
                        BLL.LevelData levelBll = new BLL.LevelData(dbkey);
                        LevelData levelModel = null;
                        // All levels for the manufacturer are loaded once and matched in memory,
                        // rather than queried per customer.
                        List<LevelData> levelList = levelBll.GetModelList(string.Format("ManufacturersId='{0}'", EscapeSql(manufacturersId)));
                        for (int i = 0; i < customerList.Count; i++)
                        {

                            levelModel = levelList.Where(s => s.Id == customerList[i].LevelId).ToList().FirstOrDefault();
                            customerList[i].CustomerLevel = levelModel != null ? levelModel.Name : string.Empty;
                            // The address joins the names of the province, city and area codes
                            // with no separator.
                            customerList[i].Address = GetXmlRegion.GetRegionName("province", customerList[i].Province.ToString()) + GetXmlRegion.GetRegionName("city", customerList[i].City.ToString()) + GetXmlRegion.GetRegionName("area", customerList[i].Area.ToString());
                        }
                        return JsonConvert.SerializeObject(customerList);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return string.Empty;
            }
            // Reached when the query finds no customers.
            return string.Empty;
        }
        #endregion

        #region 分页列表
        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="staffId"></param>
        /// <param name="customerId"></param>
        /// <param name="seachName"></param>
        /// <param name="areaId"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="flag">//默认过滤分销商数据; 1:分销业务单据选择客户列表 (如果指定的客户ID是分销商,则开单时不过滤)</param>
        /// <returns></returns>


        string ICustomerOrder.GetCustomerPageList(string dbkey, string manufacturersId, string customerId, string staffId, string seachName, string areaId, string startDate, string endDate, string leveId, int flag, int pagesize, int pageindex, string isCoo)
        {
            // This method has no try/catch. Bad Guid, number or date text throws straight to the
            // caller.
            CustomerDataBll customerBll = new CustomerDataBll(dbkey);
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(manufacturersId) && !string.IsNullOrEmpty(dbkey))
            {
                LevelData DisModel = new LevelDataBll(dbkey).GetModel(string.Format("ManufacturersId='{0}' AND LevelCode='distribution' AND Release=1 ", EscapeSql(manufacturersId)));
                sb.Append(string.Format(" ParentId='{0}' and Release=1 ", EscapeSql(manufacturersId)));
                // flag 0 leaves out distributor-level customers. flag 1 keeps a distributor only
                // when its Deposit, with null treated as 0, is above 0. Any other flag value
                // applies no distributor filter.
                if (DisModel != null && flag == 0)
                {
                    sb.Append(string.Format(" and LevelId <>'{0}' ", DisModel.Id));
                }
                if (flag == 1 && DisModel != null)
                {
                    sb.Append(string.Format(" and (LevelId <>'{0}' or (LevelId ='{0}' and isnull(Deposit,0)>0 )) ", DisModel.Id)); //过滤掉余额为0的分销商;
                }

                if (!string.IsNullOrEmpty(areaId))
                {
                    var areaStr = new StringBuilder();
                    // long.Parse and Guid.Parse throw on malformed text. The Ids of the areas
                    // returned by GetChild are joined with commas, such as "3,7,9".
                    var list = new AttributionAreaDataBll(dbkey).GetChild(long.Parse(areaId), Guid.Parse(manufacturersId));
                    for (int i = 0; i < list.Count(); i++)
                    {
                        areaStr.Append(list[i].Id);
                        if (i < list.Count() - 1)
                        {
                            areaStr.Append(",");
                        }
                    }
                    // An empty area list adds no area condition, so every area still matches.
                    if (!string.IsNullOrEmpty(areaStr.ToString()))
                    {
                        sb.AppendFormat(" AND [AttributionAreaId] IN ({0})", areaStr);
                    }
                }

                // "UpdateFC" acts as a marker value rather than search text. It limits rows to
                // staff-type accounts and is kept out of the text search below.
                if ("UpdateFC".Equals(seachName))
                {
                    sb.Append(string.Format(" and AccountType={0} ", (int)AccountTypeEnum.StaffAccount));
                }
                if (!string.IsNullOrEmpty(leveId))
                {
                    sb.Append(string.Format(" and levelId='{0}'  ", EscapeSql(leveId)));
                }
                if (!string.IsNullOrEmpty(seachName) && !seachName.Equals("UpdateFC"))
                {
                    // A single escaped term is reused through {0} against four columns: phone,
                    // contact name, customer name and account.
                    sb.Append(string.Format(" and ([LinkmanPhone] like '%{0}%' OR [LinkmanName] like '%{0}%' OR [CustomerName] like '%{0}%' OR [Account] like '%{0}%') ", EscapeSql(seachName)));
                }
                if (!string.IsNullOrEmpty(customerId))
                {
                    sb.Append(string.Format(" and Id ='{0}'", EscapeSql(customerId)));
                }
                int cooperation;
                // The cooperation filter applies only when isCoo parses as an int; a null
                // IsCooperation counts as 0.
                if (!string.IsNullOrEmpty(isCoo) && int.TryParse(isCoo, out cooperation))
                {
                    sb.Append(string.Format(" and ISNULL(IsCooperation,0) = {0}", cooperation));
                }
                // With both dates, the upper bound moves one day past endDate, so rows created
                // during the end day itself still fall inside BETWEEN. Convert.ToDateTime throws
                // on text it cannot read.
                if (!string.IsNullOrEmpty(endDate) && !string.IsNullOrEmpty(startDate))
                {
                    sb.Append(string.Format(" and (CreateTime between CONVERT(varchar(100),'{0}', 23) and CONVERT(varchar(100),'{1}', 23) ) ", Convert.ToDateTime(startDate).ToString("yyyy-MM-dd"), Convert.ToDateTime(endDate).AddDays(1).ToString("yyyy-MM-dd")));
                }
                else
                {
                    // With a single date, the date part of CreateTime is compared as yyyy-MM-dd
                    // text. That format sorts in the same order as the dates it stands for.
                    if (!string.IsNullOrEmpty(startDate))
                    {
                        sb.Append(string.Format(" and (CONVERT(varchar(100),CreateTime, 23)>='{0}')", Convert.ToDateTime(startDate).ToString("yyyy-MM-dd")));
                    }
                    if (!string.IsNullOrEmpty(endDate))
                    {
                        sb.Append(string.Format(" and (CONVERT(varchar(100),CreateTime, 23)<='{0}')", Convert.ToDateTime(endDate).ToString("yyyy-MM-dd")));
                    }
                }

                //默认所有可查看下级客户
                if (!string.IsNullOrEmpty(staffId))
                {
                    string afffFilter = customerBll.GetQuarazoStaffSearchStr(Guid.Parse(staffId), true);
                    sb.Append(string.Format(" and Id in(select Id from CustomerData where {0}) ", afffFilter));
                    //过滤掉非员工分配的客户
                    sb.Append(string.Format(" and (StaffAccount is null or StaffAccount<>'{0}') ", staffId));
                    //非标准版本的权限 检测是否有查询所有客户的权限
                    bool isCheckPower = new Account().isCheckPower(dbkey, manufacturersId, (int)EnumCheckAccountIsHaveAccount.SearchAllCustomerData);
                    if (isCheckPower)
                    {
                        string dataFilter = GetDatafilter(dbkey, manufacturersId);
                        // isCheckPower is already true inside this block, so only the filter text
                        // decides. The filter limits rows to released customers whose ParentId is
                        // in the returned list.
                        if (!string.IsNullOrEmpty(dataFilter) & isCheckPower)
                        {
                            sb.AppendFormat(" and [Release]=1 AND [ParentId] in ({0})", dataFilter);  //非标准客户数据过滤
                        }
                    }
                }
                int recount = 0;
                // Rows come back paged by pagesize and pageindex, newest first, and recount
                // receives the total matching count.
                List<CustomerData> customerList = customerBll.GetModelList(sb.ToString(), @" createTime desc", pagesize, pageindex, out recount);
                BLL.LevelData levelBll = new BLL.LevelData(dbkey);
                LevelData levelModel = null;
                CustomerAssignmentRecordBll assignCusRecordBll = new CustomerAssignmentRecordBll(dbkey);
                if (customerList != null && customerList.Count > 0)
                {
                    // The permission is checked once, using the first row's ManufacturersId, and
                    // the answer is applied to every row.
                    bool isShow = new AccountBll().NonStandardCheckPower(customerList[0].ManufacturersId, (int)NonStandardCustomFilete.NonStandardCustomFilete);
                    for (int i = 0; i < customerList.Count; i++)
                    {
                        // Rows in the distributor level are marked with the distributor account
                        // type; all other rows get 0.
                        customerList[i].DisUserType = DisModel != null && customerList[i].LevelId == DisModel.Id ? (int)AccountTypeEnum.DistributorAccount : 0;
                        // The total count is copied onto each row so the client can read it from
                        // any row of the page.
                        customerList[i].Recount = recount;
                        // Formatting to a date string and parsing it back drops the time of day,
                        // leaving midnight.
                        customerList[i].CreateTime = Convert.ToDateTime(customerList[i].CreateTime.ToString("yyyy-MM-dd"));
                        // Unlike the unpaged list, the level here is fetched with one lookup per
                        // customer.
                        levelModel = levelBll.GetModel(customerList[i].LevelId);
                        customerList[i].CustomerLevel = levelModel != null ? levelModel.Name : string.Empty;
                        // When the province code has no name, the whole address is left empty
                        // instead of showing partial text.
                        if (!string.IsNullOrEmpty(GetXmlRegion.GetRegionName("province", customerList[i].Province.ToString())))
                        {
                            customerList[i].Address = GetXmlRegion.GetRegionName("province", customerList[i].Province.ToString()) + GetXmlRegion.GetRegionName("city", customerList[i].City.ToString()) + GetXmlRegion.GetRegionName("area", customerList[i].Area.ToString());
                        }
                        else
                        {
                            customerList[i].Address = string.Empty;
                        }
                        //获取是否有未读的指派客户信息
                        if (isShow)
                        {
                            customerList[i].IsNotReadAssignmentCustomer = assignCusRecordBll.IsNotReadAssignmentCustomer(customerList[i].Id);
                            customerList[i].IsExistsOrder = customerBll.IsExistsOrder(customerList[i].Id);
                        }
                    }
                    // Output is indented, and dates are formatted through the converter from
                    // GetFormatDateForm.
                    return JsonConvert.SerializeObject(customerList, Newtonsoft.Json.Formatting.Indented, GetFormatDateForm());
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Takes a JSON parameter object and always returns a serialized ReturnData. Result becomes
        /// true only when the query finishes without an exception.
        /// </summary>
        public string GetCustomerPageList(string searchParam)
        {
            ReturnData rd = new ReturnData() { Message = "成功" };
            try
            {
                CustomerServiceCustomerParameter p = JsonConvert.DeserializeObject<CustomerServiceCustomerParameter>(searchParam);
                // The database name is resolved from the manufacturer id. An empty name means the
                // id is unknown, and the reply says so with Result false.
                var dbStr = new AccountBll().GetDbName(Transform.TransGuid(p.ManufacturersId));
                if (string.IsNullOrEmpty(dbStr))
                {
                    rd.Message = "mId无效";
                    return JsonConvert.SerializeObject(rd);
                }
                var customerBll = new CustomerDataBll(dbStr);
                var levelBll = new LevelDataBll(dbStr);
                int recount = 0;
                string orderBy = "[CreateTime] DESC";
                StringBuilder sb = new StringBuilder();
                // The base filter keeps customers of this manufacturer that are not banned and are
                // released.
                sb.AppendFormat("ManufacturersId='{0}' AND IsBan=0 AND Release=1", EscapeSql(Convert.ToString(p.ManufacturersId)));
                if (!string.IsNullOrEmpty(p.Search))
                {
                    // Quote doubling is done inline here, the same way EscapeSql does it.
                    sb.AppendFormat(" AND CustomerName LIKE '%{0}%'", p.Search.Replace("'", "''"));
                }
                // Type 0 or below adds no filter. Type 2 selects IsMultiLevel=1, and any other
                // positive Type selects IsMultiLevel=0; Type 1 gives 0.
                if (p.Type > 0)
                {
                    sb.AppendFormat(" AND IsMultiLevel={0} ", p.Type == 2 ? 1 : 0);
                }
                // Unless IsAllLevel is set, only customers whose ParentId equals QuarazoDataId are
                // returned.
                if (!p.IsAllLevel)
                {
                    sb.AppendFormat(" AND ParentId='{0}' ", EscapeSql(Convert.ToString(p.QuarazoDataId)));
                }
                var customerList = customerBll.GetModelList(sb.ToString(), orderBy, p.PageSize, p.PageIndex, out recount);
                if (customerList != null && customerList.Count > 0)
                {
                    // The distinct level ids of the page go into one IN query; ids 4, 4 and 7 give
                    // "Id IN (4,7)". Each customer then takes its level name from that list in
                    // memory.
                    var leveData = levelBll.GetModelList(string.Format("Id IN ({0})", string.Join(",", customerList.Select(t => t.LevelId).Distinct())));
                    foreach (var cus in customerList)
                    {
                        var le = leveData.FirstOrDefault(t => t.Id == cus.LevelId);
                        cus.LevelName = le != null ? le.Name : "";
                    }
                }
                rd.Result = true;
                // ReturnObj holds whatever GetModelList returned, which can be empty, while Result
                // is already true.
                rd.ReturnObj = customerList;
            }
            catch (Exception ex)
            {
                // After an exception, Result stays false and the reply carries this message
                // instead of rows.
                rd.Message = "查询异常";
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(rd, Newtonsoft.Json.Formatting.Indented, GetFormatDateForm());
        }

        #endregion
        /// <summary>
        /// 获取级别列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetLevelDataList(string dbkey, string manufacturersId, string systemUserId, int userType, int flag)
        {
            if (!string.IsNullOrEmpty(manufacturersId) && !string.IsNullOrEmpty(dbkey))
            {
                string levelIds = string.Empty;
                // Only staff accounts are narrowed by their stored LevelIds. Other user types, and
                // staff with no LevelIds, see every released level.
                if (userType == (int)AccountTypeEnum.StaffAccount)
                {
                    StaffData staffModel = new BLL.StaffData(dbkey).GetModel(Transform.TransGuid(systemUserId));
                    if (staffModel != null && !string.IsNullOrEmpty(staffModel.LevelIds))
                    {
                        levelIds = staffModel.LevelIds;
                    }
                }
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("  ManufacturersId='{0}'  and Release=1", EscapeSql(manufacturersId)));
                if (!string.IsNullOrEmpty(levelIds))
                {
                    // The stored LevelIds text is placed directly inside the IN list, so it must
                    // already be a comma-separated list of ids.
                    sb.Append(string.Format(" and  Id in ({0})", levelIds));
                }
                // Levels whose LevelCode is distribution are dropped. A null LevelCode is compared
                // as empty text, so those levels are kept.
                if (flag == (int)EnumNoDisCustomerFilter.FilterDisCustomer)
                {
                    sb.Append(string.Format(" and  isnull(LevelCode,'') <> 'distribution' "));
                }
                // Levels are sorted by OrderIndex in memory after the query.
                var levelList = new BLL.LevelData(dbkey).GetModelList(sb.ToString()).OrderBy(a => a.OrderIndex).ToList();
                if (levelList != null && levelList.Count > 0)
                {
                    return JsonConvert.SerializeObject(levelList);
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// 根据厂家ID获取员工数据
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="ManufacturersId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetStaffData(string dbkey, string ManufacturersId, string seachWhere)
        {
            if (!string.IsNullOrEmpty(ManufacturersId) && !string.IsNullOrEmpty(dbkey))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format(" ParentId='{0}' and Release=1", EscapeSql(ManufacturersId)));
                if (!string.IsNullOrEmpty(seachWhere))
                {
                    // The escaped term is matched as a substring of the staff Name.
                    sb.Append(string.Format(" and (Name like '%{0}%' or Name like '%{1}%' or Name like '%{2}%') ", EscapeSql(seachWhere), EscapeSql(seachWhere), EscapeSql(seachWhere)));
                }
                // Staff are listed newest first by CreateTime.
                List<StaffData> staffDataList = new BLL.StaffData(dbkey).GetModelList(sb.ToString()).OrderByDescending(a => a.CreateTime).ToList();
                DepartmentDataBll departBll = new DepartmentDataBll(dbkey);
                if (staffDataList != null && staffDataList.Count > 0)
                {
                    foreach (var item in staffDataList)
                    {
                        item.DepartmentName = string.Empty;
                        // A DepartmentId of 0 means no department, so DepartmentName stays empty.
                        // Otherwise one department lookup runs per staff row.
                        if (item.DepartmentId != 0)
                        {
                            DepartmentData departModel = departBll.GetModel(item.DepartmentId);
                            if (departModel != null)
                            {
                                item.DepartmentName = departModel.Name;
                            }
                        }
                    }
                    return JsonConvert.SerializeObject(staffDataList);
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// 根据用户账号获取员工数据
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="systemUserId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetStaffDataByPower(string dbkey, string systemUserId, string seachWhere)
        {
            Guid ManufacturersId = Guid.Empty;
            Guid accid = Guid.Empty;
            // An empty or non-Guid systemUserId, or an empty dbkey, returns an empty string
            // without any lookup.
            if (!string.IsNullOrEmpty(systemUserId) && Guid.TryParse(systemUserId, out accid) && !string.IsNullOrEmpty(dbkey))
            {
                AccountBll accBll = new AccountBll();
                LoginData accModel = accBll.GetAccountInfo(accid);
                if (accModel != null)
                {
                    // The company id depends on the account type. A manufacturer account uses its
                    // ManufacturersId, a staff account its ParentId, and any other type its own
                    // Id.
                    if (accModel.Type == (int)AccountTypeEnum.ManuAccount)
                    {
                        ManufacturersId = accModel.ManufacturersId;
                    }
                    else if (accModel.Type == (int)AccountTypeEnum.StaffAccount)
                    {
                        ManufacturersId = accModel.ParentId;
                    }
                    else
                    {
                        ManufacturersId = accModel.Id;
                    }
                    StringBuilder sb = new StringBuilder();
                    sb.Append(string.Format(" ParentId='{0}' and Release=1", ManufacturersId));
                    // For a staff account there are three cases. With no DepartmentIds and no
                    // CustomerIds, only the staff member sees themselves. With no DepartmentIds
                    // but some CustomerIds, no extra limit applies. With DepartmentIds set, the
                    // staff member sees themselves plus staff in the allowed departments.
                    if (accModel.Type == (int)AccountTypeEnum.StaffAccount)
                    {
                        StaffData staffModel = new StaffDataBll(dbkey).GetModel(accid);
                        if (staffModel != null)
                        {
                            if (string.IsNullOrEmpty(staffModel.DepartmentIds))
                            {
                                if (string.IsNullOrEmpty(staffModel.CustomerIds))
                                {
                                    sb.AppendFormat(" and Id = '{0}'", accid);
                                }
                            }
                            else
                            {
                                StringBuilder str = new StringBuilder();  //员工部门或者个人的可查看员工权限
                                str.AppendFormat(" Id = '{0}' ", accid);
                                if (staffModel.DepartmentIds == "all")
                                {
                                    // The value "all" allows every staff member who has any
                                    // department.
                                    str.Append(" or DepartmentId > 0 ");
                                }
                                else
                                {
                                    // Both sides are wrapped in commas so a partial id does not
                                    // match. For DepartmentIds "3,12", id 12 finds ",12," in
                                    // ",3,12,", while id 1 does not find ",1,".
                                    str.AppendFormat(" or (DepartmentId > 0 and charindex(',' + ltrim(DepartmentId) + ',', ',{0},')> 0) ", staffModel.DepartmentIds);
                                }
                                // The string always starts with the self condition, so this test
                                // always passes.
                                if (!string.IsNullOrEmpty(str.ToString()))
                                {
                                    sb.AppendFormat("and ({0})", str.ToString());
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(seachWhere))
                    {
                        sb.Append(string.Format(" and (Name like '%{0}%' or Name like '%{1}%' or Name like '%{2}%') ", EscapeSql(seachWhere), EscapeSql(seachWhere), EscapeSql(seachWhere)));
                    }
                    List<StaffData> staffDataList = new BLL.StaffData(dbkey).GetModelList(sb.ToString()).OrderByDescending(a => a.CreateTime).ToList();
                    DepartmentDataBll departBll = new DepartmentDataBll(dbkey);
                    if (staffDataList != null && staffDataList.Count > 0)
                    {
                        foreach (var item in staffDataList)
                        {
                            item.DepartmentName = string.Empty;
                            if (item.DepartmentId != 0)
                            {
                                DepartmentData departModel = departBll.GetModel(item.DepartmentId);
                                if (departModel != null)
                                {
                                    item.DepartmentName = departModel.Name;
                                }
                            }
                        }
                        return JsonConvert.SerializeObject(staffDataList);
                    }
                }
            }
            return string.Empty;

        }

        /// <summary>
        /// Returns an empty string for missing arguments; otherwise the result comes from
        /// GetMenuStrWithArea for this manufacturer.
        /// </summary>
        string ICustomerOrder.GetAreaList(string dbkey, string ManufacturersId)
        {
            if (string.IsNullOrEmpty(ManufacturersId) || string.IsNullOrEmpty(dbkey))
            {
                return string.Empty;
            }
            return GetMenuStrWithArea(dbkey, ManufacturersId);
        }
    }
}
